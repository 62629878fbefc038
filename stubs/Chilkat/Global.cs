// Stand-in for Chilkat (not served by NuGet). It holds no licence: any unlock code gives the
// library's trial mode (UnlockStatus 1), never a purchased unlock (2).
namespace Chilkat
{
    public class Global
    {
        public string LastErrorText { get; private set; } = "";
        public int UnlockStatus { get; private set; }

        public bool UnlockBundle(string bundleUnlockCode)
        {
            UnlockStatus = 1;
            LastErrorText = "No purchased unlock code: trial mode.";
            return true;
        }
    }
}
