/*
 * Scale code layout: section, start position and code length.
 */
namespace Entity
{
    public class SCALECODE
    {
        public string SECTION { get; set; }
        public int CodeStart { get; set; }
        public int CODECLENTH { get; set; }
    }
}
