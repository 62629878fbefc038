/*
 * Per-machine shift record with year, day, status and ISSDAT as integers.
 */
namespace Entity
{
    public class POCLSPRD
    {
        public int MCNO { get; set; }
        public int Shift { get; set; }
        public int shftYEAR { get; set; }
        public int shftDAY { get; set; }
        public int Status { get; set; }
        public int ISSDAT { get; set; }
    }
}
