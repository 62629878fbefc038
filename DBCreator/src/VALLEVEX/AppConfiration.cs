/*
 * Reads the API address, client id and client key from the application's appSettings and returns
 * them as an anonymous object. A missing key yields a null member, and callers must read the
 * object dynamically.
 */
using System.Net.Http.Headers;

using System.Net.Http;
using System.Configuration;
using Newtonsoft.Json;


namespace DBCreator.VALLEVEX
{
    internal class AppConfiration
    {

        static public object ReadCredentials()
        {
            string _baseAddress = ConfigurationManager.AppSettings["APIURL"];
            string _clientId = ConfigurationManager.AppSettings["APIID"];
            string _clientKey = ConfigurationManager.AppSettings["APIKEY"];
            var obj = new
            {
                APIURL = _baseAddress,
                APIID = _clientId,
                APIKEY = _clientKey,
            };
            return obj;
        }
    }
}
