namespace ZalveRix.Items
{
    /// <summary>
    /// Carries the item picked in frmItemSearch back to the screen that opened it; the code stays
    /// empty when the search is closed without a pick.
    /// </summary>
    public class cMessenger
    {
        public string Item_Code = "";
        public int Expiration;
    }
}
