/*
 * Certificate row; AFS.Get_Copy_Type hashes PC_NO with Certificate and compares the result to CT.
 */
namespace Entity
{
    public class Certificates
    {
        public int CustID { get; set; }
        public string CT { get; set; }
        public string PC_NO { get; set; }
        public string Certificate { get; set; }
    }
}
