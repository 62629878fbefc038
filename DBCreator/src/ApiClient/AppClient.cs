using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace ApiClient
{
    /// <summary>
    /// The maker's web API. Each request carries the client id and key as the ClientId and
    /// ClientKey headers; its address is URI + the relative url. A failed send returns null and
    /// leaves the cause in LastErr.
    /// </summary>
    public class AppClient
    {
        private static readonly HttpClient http = new HttpClient();
        private readonly string clientId;
        private readonly string clientKey;

        public string URI { get; set; }
        public string LastErr { get; private set; }

        public AppClient(string clientId, string clientKey)
        {
            this.clientId = clientId;
            this.clientKey = clientKey;
        }

        public Task<HttpResponseMessage> Get(string url)
        {
            return Send(new HttpRequestMessage(HttpMethod.Get, URI + url));
        }

        public Task<HttpResponseMessage> Post(string url, object body)
        {
            return Send(new HttpRequestMessage(HttpMethod.Post, URI + url)
            {
                Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json")
            });
        }

        private async Task<HttpResponseMessage> Send(HttpRequestMessage req)
        {
            req.Headers.Add("ClientId", clientId);
            req.Headers.Add("ClientKey", clientKey);
            try
            {
                return await http.SendAsync(req).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                LastErr = ex.Message;
                return null;
            }
        }
    }
}
