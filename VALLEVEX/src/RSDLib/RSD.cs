/*
 * Wraps four track-and-trace services behind one SOAP call. Each public method passes its service
 * name, products and named fields to Call, which builds the envelope, POSTs it with basic
 * authentication and maps the answer back to products with result codes. A helper converts scanned
 * GS1 expiry dates into the form those products carry.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using RSDLib.Entity;

namespace RSDLib
{
    /// <summary>
    /// Client of the drug track-and-trace (RASD) web services: SOAP 1.1 with basic authentication,
    /// each service POSTed to URL/{Service}/{Service}. URL is app.config's RSDURL, else the
    /// authority's address. A fault answer gives a ResponseMsg without NOTIFICATIONID.
    /// </summary>
    public class RSD
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// AppSettings gives null for a missing key, which selects the built-in address.
        /// </summary>
        public string URL { get; set; } = ConfigurationManager.AppSettings["RSDURL"] ?? "https://rsd.sfda.gov.sa/ws";

        public ResponseMsg Accept(List<PRODUCT> Products)
        {
            return Call("AcceptService", Products);
        }

        public ResponseMsg Return(string TOGLN, List<PRODUCT> Products)
        {
            return Call("ReturnService", Products, "TOGLN", TOGLN);
        }

        public ResponseMsg PharmacySale(string TOGLN, string DOCTORID, string PATIENTNATIONALID, DateTime PRESCRIPTIONDATE, string PRESCRIPTIONID, List<PRODUCT> Products)
        {
            // The prescription date is written as year-month-day with the invariant culture,
            // independent of the machine's calendar.
            return Call("PharmacySaleService", Products, "TOGLN", TOGLN, "DOCTORID", DOCTORID, "PATIENTNATIONALID", PATIENTNATIONALID,
                        "PRESCRIPTIONID", PRESCRIPTIONID, "PRESCRIPTIONDATE", PRESCRIPTIONDATE.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));
        }

        public ResponseMsg PharmacySaleCancel(string TOGLN, string PRESCRIPTIONID, List<PRODUCT> Products)
        {
            return Call("PharmacySaleCancelService", Products, "TOGLN", TOGLN, "PRESCRIPTIONID", PRESCRIPTIONID);
        }

        // Fields are name/value pairs; empty values are left out.
        ResponseMsg Call(string Service, List<PRODUCT> Products, params string[] Fields)
        {
            XNamespace s = "http://schemas.xmlsoap.org/soap/envelope/", ns = "http://dtts.sfda.gov.sa/" + Service;
            // The request element is named after the service, as in AcceptServiceRequest, inside a
            // namespace ending with the service name. The field and product children carry no
            // namespace.
            XElement req = new XElement(ns + (Service + "Request"));
            // Fields alternate name and value: Return("X", list) passes ["TOGLN", "X"] and yields
            // a TOGLN element holding X. A null or empty value drops its pair, so optional
            // prescription data can be passed empty.
            for (int i = 0; i < Fields.Length; i += 2)
                if (!string.IsNullOrEmpty(Fields[i + 1]))
                    req.Add(new XElement(Fields[i], Fields[i + 1]));
            // A null product property gives an empty element. The product list always follows the
            // fields.
            req.Add(new XElement("PRODUCTLIST", Products.Select(p => new XElement("PRODUCT",
                new XElement("GTIN", p.GTIN), new XElement("SN", p.SN), new XElement("BN", p.BN), new XElement("XD", p.XD)))));

            string answer;
            using (WebClient wc = new WebClient { Encoding = Encoding.UTF8 })
            {
                // The credentials are joined as user:password, UTF-8 encoded, then base64-encoded.
                wc.Headers["Authorization"] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(UserName + ":" + Password));
                wc.Headers["Content-Type"] = "text/xml; charset=utf-8";
                wc.Headers["SOAPAction"] = "\"\"";
                // A trailing slash on URL is trimmed, so with or without one the path ends in
                // /AcceptService/AcceptService.
                try { answer = wc.UploadString(URL.TrimEnd('/') + "/" + Service + "/" + Service, new XElement(s + "Envelope", new XElement(s + "Body", req)).ToString()); }
                catch (WebException ex) when (ex.Response != null)
                {
                    // An error status that comes with a body, such as a SOAP fault, is read like a
                    // normal answer. A failure with no response at all still throws.
                    answer = new StreamReader(ex.Response.GetResponseStream()).ReadToEnd();
                }
            }

            // A body that is not XML throws here.
            XElement res = XElement.Parse(answer);
            // Matches by local name only, so the answer's namespace prefixes do not matter.
            // Returns null when no descendant has that name.
            Func<XElement, string, string> val = (x, n) => x.Descendants().FirstOrDefault(d => d.Name.LocalName == n)?.Value;
            // Every PRODUCT element anywhere in the answer is taken, and each of its fields is
            // read from within it.
            return new ResponseMsg
            {
                NOTIFICATIONID = val(res, "NOTIFICATIONID"),
                PRODUCTLIST = res.Descendants().Where(d => d.Name.LocalName == "PRODUCT").Select(p => new PRODUCT
                {
                    GTIN = val(p, "GTIN"), SN = val(p, "SN"), BN = val(p, "BN"), XD = val(p, "XD"), RC = val(p, "RC")
                }).ToList()
            };
        }
    }
}

namespace RSDLib.Entity
{
    public class PRODUCT
    {
        public string GTIN { get; set; }
        public string SN { get; set; }
        public string BN { get; set; }
        /// <summary>Expiry date, yyyy-MM-dd.</summary>
        public string XD { get; set; }
        /// <summary>The service's result code for this product (00000 = accepted).</summary>
        public string RC { get; set; }
    }

    public class ResponseMsg
    {
        public string NOTIFICATIONID { get; set; }
        public List<PRODUCT> PRODUCTLIST { get; set; }
    }
}

namespace RSDLib.VALLEVEX
{
    public class Tools
    {
        /// <summary>
        /// An expiry date as a GS1 code carries it, YYMMDD (day 00 = the month's last day), or as
        /// yyyyMMdd, separators ignored, in the services' yyyy-MM-dd.
        /// </summary>
        public string getGS1Date(string Date)
        {
            // Separators are dropped. A 6-digit code gets "20" in front, so its year falls between
            // 2000 and 2099.
            string d = new string(Date.Where(char.IsDigit).ToArray());
            if (d.Length == 6)
                d = "20" + d;
            // Fewer than 8 digits throw in Substring, and an impossible month or day throws in the
            // DateTime constructor. A day of 00 in month 12 becomes 31.
            int y = int.Parse(d.Substring(0, 4)), m = int.Parse(d.Substring(4, 2)), day = int.Parse(d.Substring(6, 2));
            return new DateTime(y, m, day == 0 ? DateTime.DaysInMonth(y, m) : day).ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
