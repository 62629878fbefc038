/*
 * Max and Min integers for a MOVMNT code and machine number.
 */
namespace Entity
{
    public class MaxMin
    {
        public int Max { get; set; }
        public int Min { get; set; }
        public int MOVMNT { get; set; }
        public int MCNO { get; set; }
    }
}
