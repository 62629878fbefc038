/*
 * Per-machine day record; MCNO is a string here but an int in POCLSPRD.
 */
namespace Entity
{
    public class PODAY
    {
        public string MCNO { get; set; }
        public int shftYEAR { get; set; }
        public int shftDAY { get; set; }
        public int ISSDAT { get; set; }
        public int CLOSED { get; set; }
    }
}
