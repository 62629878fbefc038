/*
 * Carries one account's row of balances, with its ID, number, name and an ISMAIN flag, as three
 * credit/debit decimal pairs.
 */
using System.ComponentModel.DataAnnotations;

namespace Entity.Accounting
{
    public class TrailBalance
    {
        public int Account_ID { get; set; }
        
        public bool ISMAIN { get; set; }
        
        public int Account_Number { get; set; }

        public string Account_Name { get; set; }

        /// <summary>
        /// Amounts come in credit and debit pairs under the prefixes F, T and B, each side held as
        /// its own decimal.
        /// </summary>
        public decimal FCr { get; set; }

        public decimal FDb { get; set; }
        
        public decimal TCr { get; set; }

        public decimal TDb { get; set; }
        
        public decimal BCr { get; set; }

        public decimal BDb { get; set; }
    }
}
