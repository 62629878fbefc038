using System.Linq;

namespace VALLEVEX.Scale
{
    /// <summary>
    /// The layout of weighing-scale barcodes, from the SCALE setting: a two-character prefix, then
    /// the item code (the C positions), the amount (P) and a check digit (X).
    /// </summary>
    public static class Tools
    {
        public static Entity.SCALECODE getCodeStructure()
        {
            string s = AppSetting.SCALECODE;
            return new Entity.SCALECODE { SECTION = s.Substring(0, 2), CodeStart = s.IndexOf('C'), CODECLENTH = s.Count(c => c == 'C') };
        }
    }
}
