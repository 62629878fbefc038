/*
 * Holds FL text, its SH hash and a VALID flag, checked by VALLEVEX.AFS.
 */
namespace Entity
{
    public class AFS
    {
        public string FL { get; set; }
        public string SH { get; set; }
        public bool VALID { get; set; }
    }
}
