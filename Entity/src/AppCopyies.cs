/*
 * A copy id paired with its description text, both as plain values.
 */
namespace Entity
{
    public class AppCopyies
    {
        public int Copy_ID { get; set; }
        public string Copy_Desc { get; set; }
    }
}
