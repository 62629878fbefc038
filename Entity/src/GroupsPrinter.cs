/*
 * Maps a group id to the name of a printer.
 */
namespace Entity
{
    public class GroupsPrinter
    {
        public int Group_ID { get; set; }
        public string Printer_Name { get; set; }
    }
}
