using System;

namespace ZATCA.Entity
{
    /// <summary>
    /// Output of VALLEVEX.CSR.Create. pk holds base64 of the key's JWK text, which Certificate.Load(CSR)
    /// decodes before loading.
    /// </summary>
    [Serializable]
    public class CSR
    {
        public String mcid { get; set; }
        public String csr { get; set; }
        public String Cer { get; set; }
        public String pk { get; set; }
        public String sec { get; set; }
        /// <summary>
        /// Type of the System 0-Only Simplified, 1-Only Standard, 2-Both
        /// </summary>
        public int SYSINVTYPE { get; set; }
    }
}
