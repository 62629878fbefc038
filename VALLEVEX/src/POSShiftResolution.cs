namespace VALLEVEX
{
    /// <summary>
    /// The outcome of opening or checking a POS shift: the shift to work in, or why there is none.
    /// </summary>
    public class POSShiftResolution
    {
        public bool Success { get; set; }
        public int Shift { get; set; }
        public int ShiftDay { get; set; }
        public int ShiftYear { get; set; }
        public int ShiftIssueDate { get; set; }
        public string Message { get; set; }
    }
}
