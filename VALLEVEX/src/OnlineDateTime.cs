/*
 * Gets the current time from the Date header of web responses, trying a fixed list of four sites
 * in order and returning the first date that parses. Any exception, any status outside 200–399 or
 * a missing header moves on to the next site. GetInternetLocalNow converts that UTC time to the
 * machine's zone but passes the failure value through unchanged, so callers of either method must
 * check for DateTime.MinValue.
 */
using System;
using System.Net;
using System.Globalization;
using System.Net.Cache;

namespace VALLEVEX
{
    public class OnlineDateTime
    {
        // مصادر HTTP متنوعة
        private static readonly string[] Sources = new[]
        {
            "http://www.microsoft.com",
            "http://www.google.com",
            "http://www.bing.com",
            "http://www.cloudflare.com"
        };

        // يرجّع التوقيت الحالي UTC من الإنترنت (HTTP HEAD)
        public static DateTime GetInternetUtcNow(int timeoutMs = 3000)
        {
            foreach (var url in Sources)
            {
                try
                {
                    var req = (HttpWebRequest)WebRequest.Create(url);
                    req.Method = "HEAD";                       // لا يحمل صفحة
                    req.UserAgent = "melteRoApp/1.0 (+WinForms .NET 4.8)";
                    req.Accept = "*/*";
                    // Bypasses local caches so that a stored response carrying an old Date header
                    // is not reused.
                    req.CachePolicy = new RequestCachePolicy(RequestCacheLevel.NoCacheNoStore);
                    req.Timeout = timeoutMs;                   // مهلة الاتصال
                    req.ReadWriteTimeout = timeoutMs;          // مهلة القراءة
                    req.AllowAutoRedirect = true;
                    req.KeepAlive = false;

                    // GetResponse throws for 4xx and 5xx statuses, and the catch below turns that
                    // into a move to the next site.
                    using (var resp = (HttpWebResponse)req.GetResponse())
                    {
                        int code = (int)resp.StatusCode;
                        // اقبل 200–399 (قد يكون 301/302…)
                        if (code >= 200 && code < 400)
                        {
                            string dateHeader = resp.Headers["Date"]; // RFC1123 GMT
                            if (!string.IsNullOrEmpty(dateHeader))
                            {
                                // RFC1123 بالتنسيق الإنجليزي للثبات
                                var dto = DateTimeOffset.ParseExact(
                                    dateHeader,
                                    "ddd, dd MMM yyyy HH:mm:ss 'GMT'",
                                    CultureInfo.InvariantCulture,
                                    DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal
                                );
                                return dto.UtcDateTime; // وقت الإنترنت UTC
                            }
                        }
                    }
                }
                catch
                {
                    // جرّب المصدر التالي
                }
            }

            // فشل الكل → ارجع DateTime.MinValue كقيمة غير صالحة
            return DateTime.MinValue;
        }

        public static DateTime GetInternetLocalNow(int timeoutMs = 3000)
        {
            var utc = GetInternetUtcNow(timeoutMs);
            return utc == DateTime.MinValue
                ? utc
                : TimeZoneInfo.ConvertTimeFromUtc(utc, TimeZoneInfo.Local);
        }
    }
}
