/*
 * Sends a signed invoice to the tax authority's compliance, reporting or clearance endpoint and
 * keeps the parsed validation results in static properties. Every call goes through Post, which
 * builds the JSON body and headers, resets Msg and fills it from the answer; ClearanceAsync2 then
 * copies Msg into ValidationResult. Because these results are static, each call replaces the
 * previous call's Msg.
 */
using System;
using System.Configuration;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using ZATCA.API;
using ZATCA.Entity;
using ZATCA.Entity.API;

namespace ZATCA.VALLEVEX
{
    /// <summary>
    /// The tax authority's e-invoicing API. The base comes from cCookies.ZatcaAPI, or from the
    /// ZATCAURL setting when it is given. Calls sign in with cCookies.CCSID (token:secret).
    /// Msg holds the validation results of the last answer, ValidationResult those of the last
    /// clearance.
    /// </summary>
    public static class WebAPI
    {
        public static string URL { get; set; } = ConfigurationManager.AppSettings["ZATCAURL"];
        public static validationModel Msg { get; set; }
        public static validationModel ValidationResult { get; set; }

        private static readonly string[] APIs = { "developer-portal", "simulation", "core" };
        /// <summary>
        /// With no ZATCAURL setting, cCookies.ZatcaAPI picks the environment path by index 0, 1 or
        /// 2. A trailing slash is trimmed so that the paths, which start with one, join cleanly.
        /// </summary>
        private static string Base => (URL ?? "https://gw-fatoora.zatca.gov.sa/e-invoicing/" + APIs[cCookies.ZatcaAPI]).TrimEnd('/');

        public static async Task<bool> CanReachZatcaAsync()
        {
            try
            {
                // Any HTTP answer, even an error status, counts as reachable. Only an exception,
                // including the 10-second timeout, gives false.
                using (HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
                    await http.GetAsync(Base).ConfigureAwait(false);
                return true;
            }
            catch (Exception) { return false; }
        }
        public static async Task CheckAsync(Invoice invoice)
        {
            await Post<validationModel>("/compliance/invoices", invoice, null).ConfigureAwait(false);
        }
        public static async Task ReportAsync(Invoice invoice)
        {
            // Clearance-Status is "0" for reporting and "1" for clearance; the compliance check
            // sends no such header.
            await Post<validationModel>("/invoices/reporting/single", invoice, "0").ConfigureAwait(false);
        }
        public static Task<InvoiceResultModel2.Root> ReportAsync2(Invoice invoice)
        {
            return Post<InvoiceResultModel2.Root>("/invoices/reporting/single", invoice, "0");
        }
        public static async Task<ClearedInvoiceResultModel> ClearanceAsync2(Invoice invoice)
        {
            ClearedInvoiceResultModel res = await Post<ClearedInvoiceResultModel>("/invoices/clearance/single", invoice, "1").ConfigureAwait(false);
            // Copied here so the clearance results survive a later call, which resets and refills
            // Msg.
            ValidationResult = Msg;
            return res;
        }

        /// <summary>
        /// An answer with validation results (200, 202 or 400) is read; anything else gives null.
        /// </summary>
        private static async Task<T> Post<T>(string path, Invoice invoice, string clearance) where T : class
        {
            Msg = null;
            // Only HttpRequestException is turned into null; any other exception reaches the
            // caller.
            try
            {
                using (HttpClient http = new HttpClient())
                using (HttpRequestMessage req = new HttpRequestMessage(HttpMethod.Post, Base + path))
                {
                    req.Headers.Add("Accept-Language", "en");
                    req.Headers.Add("Accept-Version", "V2");
                    if (clearance != null) req.Headers.Add("Clearance-Status", clearance);
                    req.Headers.Authorization = new AuthenticationHeaderValue("Basic",
                        Base64.EncodeTo64(cCookies.CCSID.binarySecurityToken + ":" + cCookies.CCSID.secret));
                    // The anonymous type's property names become the JSON keys invoiceHash, uuid
                    // and invoice.
                    req.Content = new StringContent(JsonSerializer.Serialize(new { invoice.invoiceHash, invoice.uuid, invoice.invoice }), Encoding.UTF8, "application/json");
                    HttpResponseMessage res = await http.SendAsync(req).ConfigureAwait(false);
                    // A 400 answer still carries the validation errors, so it is read like a
                    // success. Any other failing status returns null and leaves Msg null.
                    if (!res.IsSuccessStatusCode && res.StatusCode != HttpStatusCode.BadRequest) return null;
                    string body = await res.Content.ReadAsStringAsync().ConfigureAwait(false);
                    Msg = JsonSerializer.Deserialize<validationModel>(body);
                    return JsonSerializer.Deserialize<T>(body);
                }
            }
            catch (HttpRequestException) { return null; }
        }
    }
}
