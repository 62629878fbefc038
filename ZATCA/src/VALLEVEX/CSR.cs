/*
 * Builds a signed certificate request with a newly generated secp256k1 key. Create needs a
 * template CSR.csr under cCookies.AppPath that loads, parses and has an extension request. It then
 * assembles a custom extension set, signs the request and returns an Entity.CSR with base64 csr
 * and pk, while its other fields keep their defaults. Any failed step returns null.
 */
namespace ZATCA.VALLEVEX
{
    public class CSR
    {
        public Entity.CSR Create(string PCID, string CompanyDivision, string DeviceName,
           string City, string VATNO, string CompanyName,
           int SysInvType = 1)
        {
            ZATCA.Entity.CSR csr = new Entity.CSR();
            // SysInvType values outside 0 to 2 keep this default.
            string _ca = "1100"; // All
            switch (SysInvType)
            {
                case 0:
                    _ca = "0100";
                    break;
                case 1:
                    _ca = "1000";
                    break;
                case 2:
                    _ca = "1100";
                    break;
            }
     Chilkat.StringBuilder strB = new Chilkat.StringBuilder();
            // Each of these three checks returns null on failure, so a missing or malformed
            // template stops the request before any key is made.
            bool I = strB.LoadFile(cCookies.AppPath + "\\CSR.csr", "utf-8");
            if (!I) return null;
            Chilkat.Csr csrObj = new Chilkat.Csr();
            I = csrObj.LoadCsrPem(strB.GetAsString());
            if (!I) return null;
            Chilkat.Xml certExt = new Chilkat.Xml();
            I = csrObj.GetExtensionRequest(certExt);
            if (!I) return null;
            string certName = "ZATCA-Code-Signing";
            // Is_Simulation is true for every ZatcaAPI value except 2, so Developer mode also gets
            // this name.
            if (cCookies.Is_Simulation())
                certName = "PREZATCA-Code-Signing";
            // The extension is written as Chilkat ASN.1 XML: a set of two sequences, each an OID
            // followed by its value.
            Chilkat.Xml newExt = new Chilkat.Xml();
            newExt.Tag = "set";
            newExt.UpdateChildContent("sequence|sequence|oid", "1.3.6.1.4.1.311.20.2");
            newExt.UpdateChildContent("sequence|sequence|asnOctets|printable", certName);

            newExt.UpdateChildContent("sequence|sequence[1]|oid", "2.5.29.17");
            // Tag 4, marked constructed, makes this context-specific element the container for the
            // attribute sets added below.
            newExt.UpdateAttrAt("sequence|sequence[1]|asnOctets|sequence|contextSpecific", true, "tag", "4");
            newExt.UpdateAttrAt("sequence|sequence[1]|asnOctets|sequence|contextSpecific", true, "constructed", "1");

            // Five OID and UTF-8 pairs follow. In order, they hold a fixed prefix joined with
            // PCID, then VATNO, _ca, City and a fixed string.
            newExt.UpdateChildContent("sequence|sequence[1]|asnOctets|sequence|contextSpecific|sequence|set|sequence|oid", "2.5.4.4");
            newExt.UpdateChildContent("sequence|sequence[1]|asnOctets|sequence|contextSpecific|sequence|set|sequence|utf8", "1-melteRo|2-V01|3-" + PCID);

            newExt.UpdateChildContent("sequence|sequence[1]|asnOctets|sequence|contextSpecific|sequence|set[1]|sequence|oid", "0.9.2342.19200300.100.1.1");
            newExt.UpdateChildContent("sequence|sequence[1]|asnOctets|sequence|contextSpecific|sequence|set[1]|sequence|utf8", VATNO);

            newExt.UpdateChildContent("sequence|sequence[1]|asnOctets|sequence|contextSpecific|sequence|set[2]|sequence|oid", "2.5.4.12");
            newExt.UpdateChildContent("sequence|sequence[1]|asnOctets|sequence|contextSpecific|sequence|set[2]|sequence|utf8", _ca);

            newExt.UpdateChildContent("sequence|sequence[1]|asnOctets|sequence|contextSpecific|sequence|set[3]|sequence|oid", "2.5.4.26");
            newExt.UpdateChildContent("sequence|sequence[1]|asnOctets|sequence|contextSpecific|sequence|set[3]|sequence|utf8", City);

            newExt.UpdateChildContent("sequence|sequence[1]|asnOctets|sequence|contextSpecific|sequence|set[4]|sequence|oid", "2.5.4.15");
            newExt.UpdateChildContent("sequence|sequence[1]|asnOctets|sequence|contextSpecific|sequence|set[4]|sequence|utf8", "FS");

            Chilkat.Ecc ecc = new Chilkat.Ecc();
            Chilkat.Prng prng = new Chilkat.Prng();

            // Generate a new ECC key (secp256k1), return as a PrivateKey

            Chilkat.PrivateKey privKey = ecc.GenEccKey("secp256k1", prng);
            if (ecc.LastMethodSuccess == false) return null;

                    Chilkat.Csr csr1 = new Chilkat.Csr();

            // Fill in the subject fields to be placed in the
            // certificate request:
            csr1.CommonName = DeviceName;
            csr1.Country = "SA";
            csr1.CompanyDivision = CompanyDivision;
            csr1.Company = CompanyName;
            // Use the custome Extension Request method 
            csr1.SetExtensionRequest(newExt);

            // GetJwk on the private key gives JWK text, which is both reloaded for signing and
            // returned in pk.
            string pubKeyStr = privKey.GetJwk();

            Chilkat.PrivateKey privKey1 = new Chilkat.PrivateKey();
            privKey1.LoadJwk(pubKeyStr);

            // Signs the subject, extension and public key; failure returns null.
            string pemPkcs10 = csr1.GenCsrPem(privKey1);
            if (csr1.LastMethodSuccess == false)
            {
                return null;
            }
            Chilkat.BinData binD = new Chilkat.BinData();
            I = binD.AppendString(pemPkcs10, "utf-8");
            // Base64 of the PEM text's UTF-8 bytes, so a reader must decode the base64 before it
            // gets the PEM.
            csr.csr = binD.GetEncoded("base64");
            binD = new Chilkat.BinData();
            I = binD.AppendString(pubKeyStr, "utf-8");
            csr.pk = binD.GetEncoded("base64");
            return csr;
        }
    }
}
