/*
 * One user action log entry: user, machine, action id, form title and note.
 */
namespace Entity
{
    public class UserLogs
    {
        public int UserID { get; set; }
        public string MCNO { get; set; }
        public int Action_ID { get; set; }
        public string Form_Title { get; set; }
        public string LogNote { get; set; }
    }
}
