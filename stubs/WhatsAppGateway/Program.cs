// A stand-in for the WhatsApp gateway (a Baileys session) that WhatsApp.Baileys calls, on 127.0.0.1.
// usage: WhatsAppGateway.exe PORT CLIENT_ID SEC_KEY
// Every call is a JSON POST carrying clientId and secKey (else 401, Code 0).
//   POST check         {"Code":1,"Msg":"..."}: the session is connected
//   POST send-message  {mobile, message}: kept; 400 when either is empty
//   POST send-file     {mobile, caption, fileName, file (base64)}: kept; 400 when mobile or file is empty
//   GET  _received     what the sends have kept, in order
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

class Program
{
    static void Main(string[] args)
    {
        string port = args[0], id = args[1], key = args[2];
        var received = new List<JObject>();
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Console.WriteLine("listening on 127.0.0.1:" + port);
        while (true)
        {
            HttpListenerContext ctx = listener.GetContext();
            HttpListenerRequest req = ctx.Request;
            string route = req.HttpMethod + " " + req.Url.AbsolutePath.Trim('/');
            Console.WriteLine(route);
            int status = 200;
            object answer = null;
            JObject body = null;
            try { body = JObject.Parse(new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd()); } catch (JsonException) { }
            if (route == "GET _received")
                answer = received;
            else if (body == null || (string)body["clientId"] != id || (string)body["secKey"] != key)
            {
                status = 401;
                answer = new { Code = 0, Msg = "wrong clientId or secKey" };
            }
            else if (route == "POST check")
                answer = new { Code = 1, Msg = "connected" };
            else if (route == "POST send-message" || route == "POST send-file")
            {
                string what = route == "POST send-file" ? "file" : "message";
                body.Remove("secKey");
                if (string.IsNullOrEmpty((string)body["mobile"]) || string.IsNullOrEmpty((string)body[what]))
                {
                    status = 400;
                    answer = new { Code = 0, Msg = "no mobile or no " + what };
                }
                else
                {
                    received.Add(body);
                    answer = new { Code = 1, Msg = "sent" };
                }
            }
            else
                status = 404;
            byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer));
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }
    }
}
