/*
 * Pairs a machine number with a PC number string.
 */
namespace Entity
{
    public class Machines
    {
        public int MCNO { get; set; }
        public string PC_NO { get; set; }
    }
}
