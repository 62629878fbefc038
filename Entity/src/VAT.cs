namespace Entity
{
    public class VAT
    {
        /// <summary>
        /// The shop's VAT settings, published by AppSetting.Load_Settings.
        /// </summary>
        public static VAT VATOBJ { get; set; }
        public bool ISVAT { get; set; }
        public bool ALLITMVAT { get; set; }
        public string VATNO { get; set; }
        public decimal VATPER { get; set; }
    }
}
