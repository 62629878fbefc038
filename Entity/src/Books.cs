/*
 * Links an operation id to a book id and a company number.
 */
namespace Entity
{
    public class Books
    {
        public int Operation_ID { get; set; }
        public int Book_ID { get; set; }
        public int Company_NO { get; set; }
    }
}
