namespace SyvaVex.DBCreator.Properties {
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("SyvaVex.DBCreator.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap download16 {
            get {
                object obj = ResourceManager.GetObject("download16");
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap exit32 {
            get {
                object obj = ResourceManager.GetObject("exit32");
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap wisIcon32 {
            get {
                object obj = ResourceManager.GetObject("wisIcon32");
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
