namespace VALLEVEX.Tools
{
    public static class Accounting
    {
        /// <summary>
        /// مدين (debit) or دائن (credit) for a balance; CrSign is the sign ('-' or '+') that a credit
        /// balance carries. A zero balance has no description.
        /// </summary>
        public static string getBalanceDesc(char CrSign, decimal Balance)
        {
            if (Balance == 0)
                return "";
            return (Balance < 0 ? '-' : '+') == CrSign ? "دائن" : "مدين";
        }
    }
}
