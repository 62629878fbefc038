// A stand-in for the RASD drug track-and-trace web services that RSDLib.RSD calls, on 127.0.0.1.
// usage: RasdService.exe PORT USER PASSWORD
// SOAP 1.1 POSTed to .../{Service}/{Service} with basic authentication (else 401 and a fault).
// Services: AcceptService, ReturnService, PharmacySaleService, PharmacySaleCancelService. Each
// answers a new NOTIFICATIONID and, per PRODUCT of the request, its RC:
//   00000 done; 10201 GTIN is not 14 digits with a right GS1 check digit; 10202 XD is not a date
//   or is past (accept and sale); 10301 accepted twice; 10302 returned or sold and not held;
//   10303 sale cancelled and not sold. The pharmacy's stock is kept by GTIN and SN.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

class Program
{
    static void Main(string[] args)
    {
        string port = args[0], auth = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(args[1] + ":" + args[2]));
        XNamespace s = "http://schemas.xmlsoap.org/soap/envelope/";
        var held = new HashSet<string>();
        var sold = new HashSet<string>();
        int notification = 0;
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Console.WriteLine("listening on 127.0.0.1:" + port);
        while (true)
        {
            HttpListenerContext ctx = listener.GetContext();
            string service = ctx.Request.Url.Segments.Last();
            Console.WriteLine(ctx.Request.HttpMethod + " " + service);
            XElement answer;
            if (ctx.Request.Headers["Authorization"] != auth)
                answer = Fault(ctx, 401, "wrong user or password");
            else if (ctx.Request.HttpMethod != "POST" || !new[] { "AcceptService", "ReturnService", "PharmacySaleService", "PharmacySaleCancelService" }.Contains(service))
                answer = Fault(ctx, 404, "no such service");
            else
            {
                XNamespace ns = "http://dtts.sfda.gov.sa/" + service;
                var list = new XElement("PRODUCTLIST");
                foreach (XElement p in XElement.Load(ctx.Request.InputStream).Descendants("PRODUCT"))
                {
                    string gtin = (string)p.Element("GTIN") ?? "", key = gtin + "/" + (string)p.Element("SN");
                    bool past = !DateTime.TryParseExact((string)p.Element("XD"), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime xd) || xd < DateTime.Today;
                    string rc;
                    if (gtin.Length != 14 || !gtin.All(char.IsDigit) || gtin.Take(13).Select((c, i) => (c - '0') * (i % 2 == 0 ? 3 : 1)).Sum() % 10 != (10 - (gtin[13] - '0')) % 10)
                        rc = "10201";
                    else if (past && (service == "AcceptService" || service == "PharmacySaleService"))
                        rc = "10202";
                    else if (service == "AcceptService")
                        rc = held.Add(key) ? "00000" : "10301";
                    else if (service == "PharmacySaleCancelService")
                        rc = sold.Remove(key) && held.Add(key) ? "00000" : "10303";
                    else
                        rc = held.Remove(key) && (service == "ReturnService" || sold.Add(key)) ? "00000" : "10302";
                    list.Add(new XElement("PRODUCT", p.Element("GTIN"), p.Element("SN"), new XElement("RC", rc)));
                }
                answer = new XElement(ns + (service + "Response"), new XElement("NOTIFICATIONID", ++notification), list);
            }
            byte[] bytes = Encoding.UTF8.GetBytes(new XElement(s + "Envelope", new XElement(s + "Body", answer)).ToString());
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }
    }

    static XElement Fault(HttpListenerContext ctx, int status, string text)
    {
        ctx.Response.StatusCode = status;
        return new XElement(XNamespace.Get("http://schemas.xmlsoap.org/soap/envelope/") + "Fault", new XElement("faultcode", "Client"), new XElement("faultstring", text));
    }
}
