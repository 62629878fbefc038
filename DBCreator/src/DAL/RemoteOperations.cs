using System.Data;
using System.Net.Http;
using DBCreator.VALLEVEX;
using Newtonsoft.Json;

namespace DBCreator.DAL
{
    /// <summary>
    /// Fetches the scripts of sql.Type and sql.App_NO from the maker's web API (app.config APIURL,
    /// APIID, APIKEY); null when the call fails.
    /// </summary>
    public class RemoteOperations
    {
        public DataTable getData(Sql sql)
        {
            dynamic config = AppConfiration.ReadCredentials();
            ApiClient.AppClient client = new ApiClient.AppClient(config.APIID, config.APIKEY) { URI = config.APIURL };
            HttpResponseMessage res = client.Get("DB?SQL_Type=" + sql.Type + "&App_NO=" + sql.App_NO).Result;
            if (res == null || !res.IsSuccessStatusCode)
                return null;
            return JsonConvert.DeserializeObject<DataTable>(res.Content.ReadAsStringAsync().Result);
        }
    }
}
