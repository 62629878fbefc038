namespace VALLEVEX.Printing.Invoice
{
    /// <summary>
    /// Values of the A4PHD setting: the header an A4 page starts with.
    /// </summary>
    public class SPrintingHD
    {
        public const int Default = 0, a45 = 1, Blank = 2, Print = 3;
    }
}
