using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace WhatsApp
{
    /// <summary>
    /// Client of the WhatsApp gateway (a Baileys session) at ApiUrl: each call POSTs a JSON object
    /// with clientId and secKey to ApiUrl/check, /send-message {mobile, message} or /send-file
    /// {mobile, caption, fileName, file (base64)}. check answers {"Code": n, "Msg": "..."}; a send
    /// succeeded when the gateway answers 2xx. A failed call gives null or false.
    /// </summary>
    public class Baileys
    {
        static readonly HttpClient http = new HttpClient();
        string ApiUrl, ClientID, SecKey;

        public Baileys(string ApiUrl, string ClientID, string SecKey)
        {
            this.ApiUrl = ApiUrl;
            this.ClientID = ClientID;
            this.SecKey = SecKey;
        }

        public async Task<JObject> Check()
        {
            try
            {
                HttpResponseMessage res = await Post("check", new JObject());
                return JObject.Parse(await res.Content.ReadAsStringAsync());
            }
            catch { return null; }
        }

        public async Task<bool> SendMessage(string Mobile, string Msg)
        {
            try { return (await Post("send-message", new JObject { ["mobile"] = Mobile, ["message"] = Msg })).IsSuccessStatusCode; }
            catch { return false; }
        }

        public async Task<bool> SendFile(string Mobile, string FilePath, string Caption)
        {
            try
            {
                JObject body = new JObject
                {
                    ["mobile"] = Mobile, ["caption"] = Caption, ["fileName"] = Path.GetFileName(FilePath),
                    ["file"] = Convert.ToBase64String(File.ReadAllBytes(FilePath))
                };
                return (await Post("send-file", body)).IsSuccessStatusCode;
            }
            catch { return false; }
        }

        Task<HttpResponseMessage> Post(string action, JObject body)
        {
            body["clientId"] = ClientID;
            body["secKey"] = SecKey;
            return http.PostAsync(ApiUrl.TrimEnd('/') + "/" + action, new StringContent(body.ToString(), Encoding.UTF8, "application/json"));
        }
    }
}
