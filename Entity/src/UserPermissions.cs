/*
 * Form permission row; AFS.FilterApplication keeps or drops it by frmID, and the Can_ flags give
 * save, edit, delete, search and print rights.
 */
namespace Entity
{
    public class UserPermissions
    {
        public int frmID { get; set; }
        public string frmName { get; set; }
        public int frmOptions { get; set; }
        public bool Can_Save { get; set; }
        public bool Can_Edit { get; set; }
        public bool Can_Delete { get; set; }
        public bool Can_Search { get; set; }
        public bool Can_Print { get; set; }
    }
}
