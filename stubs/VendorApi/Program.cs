// A stand-in for the maker's web API, on 127.0.0.1, for trying the program here.
// usage: VendorApi.exe PORT CLIENT_ID CLIENT_KEY SQL_FOLDER [REG_CODE]
// Every request must carry the ClientId and ClientKey headers (else 401).
//   GET  DB?SQL_Type=3&App_NO=1  the files of SQL_FOLDER, sorted by name, as a JSON list of Sqls
//   GET  AppCopy?CustID=&PCNO=&AppNO=  {"RegCode":REG_CODE}, or null when no REG_CODE is given
//   POST ClientAppMonitoring  the heartbeat is recorded and accepted
//   GET  _received  what AppCopy and ClientAppMonitoring have received
// Anything else, licence and registration calls included, is refused (403).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using DBCreator.Entity;
using Newtonsoft.Json;

class Program
{
    static void Main(string[] args)
    {
        string port = args[0], id = args[1], key = args[2], folder = args[3];
        string regCode = args.Length > 4 ? args[4] : "";
        var received = new List<object>();
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Console.WriteLine("listening on 127.0.0.1:" + port);
        while (true)
        {
            HttpListenerContext ctx = listener.GetContext();
            HttpListenerRequest req = ctx.Request;
            string body = new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd();
            string route = req.HttpMethod + " " + req.Url.AbsolutePath.Trim('/');
            Console.WriteLine(route + req.Url.Query);
            int status = 200;
            object answer = null;
            if (req.Headers["ClientId"] != id || req.Headers["ClientKey"] != key)
                status = 401;
            else if (route == "GET DB")
                answer = req.QueryString["SQL_Type"] == "3" && req.QueryString["App_NO"] == "1"
                    ? Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal).Select((f, i) => new Sqls
                    {
                        ID = i + 1, Sql_Desc = Path.GetFileName(f), SQL_File = File.ReadAllText(f),
                        SQL_Type = 3, App_NO = 1, Dat = File.GetLastWriteTime(f)
                    }).ToList()
                    : new List<Sqls>();
            else if (route == "GET AppCopy" || route == "POST ClientAppMonitoring")
            {
                received.Add(new { Route = route, Query = req.Url.Query, Body = body });
                if (route == "GET AppCopy" && regCode != "")
                    answer = new { RegCode = regCode };
            }
            else if (route == "GET _received")
                answer = received;
            else
                status = 403;
            byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer));
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }
    }
}
