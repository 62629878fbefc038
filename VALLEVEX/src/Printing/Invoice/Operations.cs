namespace VALLEVEX.Printing.Invoice
{
    /// <summary>
    /// Operation_ID values the templates name; the same numbers their twin templates test.
    /// </summary>
    public enum Operations
    {
        PurPur_Return = 1,
        MOD = 2,
        Sales = 3,
        SalesReturn = 4,
        Quotation = 7,
        Subscription = 20,
    }

    public enum Operation
    {
        Purchas = 3,
        Purchase_Return = 4,
        Purchase_Request = 7,
        Transfere_Request = 13,
        Salary = 20,
    }
}
