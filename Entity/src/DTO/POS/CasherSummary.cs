namespace Entity.DTO.POS
{
    public class CasherSummary
    {
        public decimal Cash { get; set; }
        public decimal Card { get; set; }
        public decimal Transfer { get; set; }

        /// <summary>
        /// The net of the box: nothing assigns it, so it is the sum of the three payment kinds.
        /// </summary>
        public decimal Total => Cash + Card + Transfer;
    }
}
