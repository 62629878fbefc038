/*
 * A warehouse number with its description.
 */
namespace Entity
{
    public class wherehouses
    {
        public int wh_no { get; set; }
        public string wh_desc { get; set; }
    }
}
