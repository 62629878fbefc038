/*
 * Sends a periodic heartbeat about the local invoice counts to a remote monitoring API, and keeps
 * a small diagnostic log of what happened. LoadMonitoringConfiguration must run first: it fills
 * the API credentials, customer ID, app number and file paths that the skip checks need. Each
 * heartbeat checks the configuration and reads the invoice counts. It then updates a JSON state
 * file that tracks the last sync time, fetches a registration code once and caches it, and posts
 * the summary. Failures are logged and never thrown to the caller. Repeated skip messages are
 * logged only when they change.
 */
using DAL;
using DAL.Monitoring;
using Entity;
using Entity.Monitoring;
using Newtonsoft.Json;
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace VALLEVEX.Monitoring
{
    public class SystemMonitoring
    {
        public int AppNO { get; set; } = 1;
        public string PCID { get; set; }
        /// <summary>
        /// Registration code from the API, cached for the life of this instance. It is fetched
        /// again only while empty.
        /// </summary>
        private string _monitoringRegCode;
        private string _monitoringStatePath;
        private string _monitoringLogPath;
        private int _monitoringCustID;
        private int _monitoringAppNO;
        /// <summary>
        /// The last skip message logged, so the same reason is not written again on every
        /// heartbeat.
        /// </summary>
        private string _lastSkipReason;
        /// <summary>
        /// 1 MiB; the log reaching this size triggers rotation.
        /// </summary>
        private const long MaxMonitoringLogSizeBytes = 1024 * 1024;
        private MonitoringState _monitoringState;
        private bool _monitoringStateLoaded;
        private string _monitoringApiUrl = string.Empty;
        private string _monitoringApiId = string.Empty;
        private string _monitoringApiKey = string.Empty;
        /// <summary>
        /// Starts at MinValue, so the first accepted heartbeat is always logged.
        /// </summary>
        private DateTime _lastHeartbeatAcceptedLogUtc = DateTime.MinValue;

        private void LoadMonitoringState()
        {
            if (_monitoringStateLoaded)
                return;

            // Set before reading, so a missing or broken file is not tried again. The state stays
            // the empty default until the next process.
            _monitoringStateLoaded = true;
            _monitoringState = new MonitoringState();

            try
            {
                if (!string.IsNullOrWhiteSpace(_monitoringStatePath) && File.Exists(_monitoringStatePath))
                {
                    var raw = File.ReadAllText(_monitoringStatePath);
                    // A file holding only "null" deserializes to null and is replaced with a fresh
                    // state.
                    _monitoringState = JsonConvert.DeserializeObject<MonitoringState>(raw) ?? new MonitoringState();
                }
            }
            catch (Exception ex)
            {
                WriteDiagnostic("Could not load monitoring state: " + ex.Message);
                _monitoringState = new MonitoringState();
            }
        }


        public void SaveMonitoringState()
        {
            try
            {
                // If configuration has not run, the path is null and the write fails into the
                // catch below. The only result is a log entry.
                var folder = Path.GetDirectoryName(_monitoringStatePath);
                if (!string.IsNullOrWhiteSpace(folder))
                    Directory.CreateDirectory(folder);

                File.WriteAllText(_monitoringStatePath, JsonConvert.SerializeObject(_monitoringState));
            }
            catch (Exception ex)
            {
                WriteDiagnostic("Could not save monitoring state: " + ex.Message);
            }
        }


        public void LoadMonitoringConfiguration()
        {
            _monitoringApiUrl = (ConfigurationManager.AppSettings["APIURL"] ?? string.Empty).Trim();
            _monitoringApiId = (ConfigurationManager.AppSettings["APIID"] ?? string.Empty).Trim();
            _monitoringApiKey = (ConfigurationManager.AppSettings["APIKEY"] ?? string.Empty).Trim();

            // Adds a trailing slash to the base URL. A value ending in "api" becomes "api/", so
            // the relative endpoint names used later are added after it.
            if (!string.IsNullOrWhiteSpace(_monitoringApiUrl) && !_monitoringApiUrl.EndsWith("/"))
                _monitoringApiUrl += "/";

            // Taken once here. A later change to AppNO has no effect until configuration is loaded
            // again.
            _monitoringAppNO = AppNO;

            try
            {
                var certificate = new DAL.Certificates().Load(PCID);
                // A missing certificate or a failed load leaves the customer ID at 0, and the skip
                // check then blocks every heartbeat.
                _monitoringCustID = certificate == null ? 0 : certificate.CustID;
            }
            catch (Exception ex)
            {
                _monitoringCustID = 0;
                Trace.WriteLine("Could not load monitoring customer ID: " + ex.Message);
            }

            var storageRoot = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ZalveRix", "ZatcaReporter");
            _monitoringStatePath = Path.Combine(storageRoot, "monitoring-state.json");
            _monitoringLogPath = Path.Combine(storageRoot, "monitoring.log");

            WriteDiagnostic($"Monitoring initialized. APIURL configured={!string.IsNullOrWhiteSpace(_monitoringApiUrl)}, APIID configured={!string.IsNullOrWhiteSpace(_monitoringApiId)}, APIKEY configured={!string.IsNullOrWhiteSpace(_monitoringApiKey)}, PCID configured={!string.IsNullOrWhiteSpace(PCID)}, CustID loaded={_monitoringCustID > 0}, AppNO={_monitoringAppNO}.");
        }

       
        public void LogDiagnostic(string message)
        {
            WriteDiagnostic(message);
        }

        /// <summary>
        /// Never throws: everything, network and file errors included, ends in a diagnostic entry.
        /// </summary>
        public async Task SendMonitoringHeartbeatAsync()
        {
            try
            {
                WriteDiagnostic("Heartbeat attempt started.");
                string skipReason = GetHeartbeatSkipReason();
                if (skipReason != null)
                {
                    if (_lastSkipReason != skipReason)
                        WriteDiagnostic("Heartbeat skipped: " + skipReason);
                    _lastSkipReason = skipReason;
                    return;
                }

                // Cleared once the checks pass, so a later return of the same problem is logged
                // again.
                _lastSkipReason = null;

                EInvoice monitoringRepository = new EInvoice();
                if (!monitoringRepository.TryGetInvoiceCounts(out long invoiceCount, out long pendingCount))
                {
                    string skipMessage = "Could not read invoice counts. " + monitoringRepository.LastError;
                    if (_lastSkipReason != skipMessage)
                        WriteDiagnostic(skipMessage);
                    _lastSkipReason = skipMessage;
                    return;
                }

                LoadMonitoringState();

                DateTime utcNow = DateTime.UtcNow;

                // On first use only the flag is set, so the starting count becomes the baseline
                // without counting as a sync. Afterwards the sync time moves only when the count
                // rises. For example, stored 10 and read 12 sets LastSyncAtUtc to now, while a
                // read of 10 or 8 leaves it unchanged.
                if (!_monitoringState.Initialized)
                {
                    _monitoringState.Initialized = true;
                }
                else if (invoiceCount > _monitoringState.SentInvoiceCount)
                {
                    _monitoringState.LastSyncAtUtc = utcNow;
                }

                // The latest count is always stored, even when it fell.
                _monitoringState.SentInvoiceCount = invoiceCount;

                // Saved before any network call, so the counts and sync time persist even if
                // registration or posting fails.
                SaveMonitoringState();

                if (string.IsNullOrWhiteSpace(_monitoringRegCode))
                {
                    ApiClient.AppClient registrationClient = new ApiClient.AppClient(_monitoringApiId, _monitoringApiKey)
                    {
                        URI = _monitoringApiUrl
                    };
                    // A null result leaves the cache empty, so the lookup is retried on the next
                    // heartbeat.
                    _monitoringRegCode = await GetMonitoringRegCodeAsync(registrationClient);
                }

                if (string.IsNullOrWhiteSpace(_monitoringRegCode))
                {
                    WriteDiagnostic("Heartbeat skipped: registration code was not returned by the API.");
                    return;
                }
               
                var heartbeat = new MonitoringHeartbeat
                {
                    CustID = _monitoringCustID,
                    PCNO = PCID.Trim(),
                    AppNO = _monitoringAppNO,
                    RegCode = _monitoringRegCode,
                    LastSyncAtUtc = _monitoringState.LastSyncAtUtc,
                    SentInvoiceCount = invoiceCount,
                    PendingInvoiceCount = pendingCount
                };

                ApiClient.AppClient monitoringClient = new ApiClient.AppClient(_monitoringApiId, _monitoringApiKey)
                {
                    URI = _monitoringApiUrl
                };
                // Null means the client got no response at all; its LastErr is logged for detail.
                using (HttpResponseMessage response = await monitoringClient.Post("ClientAppMonitoring", heartbeat))
                {
                    if (response == null)
                    {
                        WriteDiagnostic("Heartbeat failed: no HTTP response. " + monitoringClient.LastErr);
                        return;
                    }

                    if (!response.IsSuccessStatusCode)
                    {
                        WriteDiagnostic($"Heartbeat failed: HTTP {(int)response.StatusCode} {response.ReasonPhrase}.");
                        return;
                    }
                }

                // Keep the local diagnostic log useful by writing a success entry
                // at most once every 15 minutes.
                DateTime successLogUtc = DateTime.UtcNow;
                if (successLogUtc - _lastHeartbeatAcceptedLogUtc >= TimeSpan.FromMinutes(15))
                {
                    WriteDiagnostic($"Heartbeat accepted. Sent={invoiceCount}, Pending={pendingCount}.");
                    _lastHeartbeatAcceptedLogUtc = successLogUtc;
                }
            }
            catch (Exception ex)
            {
                WriteDiagnostic("Heartbeat exception: " + ex.GetType().Name + ": " + ex.Message);
            }
        }

        /// <summary>
        /// Looks up this machine's registration by customer ID, PC number and app number. It
        /// returns null, with a log entry, when there is no response, a non-success status, a
        /// literal null body, or an object whose RegCode is missing or blank.
        /// </summary>
        private async Task<string> GetMonitoringRegCodeAsync(ApiClient.AppClient apiClient)
        {
            string pcNo = PCID.Trim();

            WriteDiagnostic($"Looking up registration with CustID={_monitoringCustID}, PCNO={pcNo}, AppNO={_monitoringAppNO}.");

            // Only the PC number is escaped, because the other two query values are integers.
            string url = "AppCopy?CustID=" + _monitoringCustID + "&PCNO=" + Uri.EscapeDataString(pcNo) + "&AppNO=" + _monitoringAppNO;

            using (HttpResponseMessage response = await apiClient.Get(url))
            {
                if (response == null)
                {
                    WriteDiagnostic("Registration lookup failed: no HTTP response. " + apiClient.LastErr);
                    return null;
                }

                if (!response.IsSuccessStatusCode)
                {
                    WriteDiagnostic($"Registration lookup failed: HTTP {(int)response.StatusCode} {response.ReasonPhrase}.");
                    return null;
                }

                string json = await response.Content.ReadAsStringAsync();
                // The API signals that no registration exists with a bare "null" body. This is
                // checked (trimmed, case-insensitive) before deserializing.
                if (string.Equals(json.Trim(), "null", StringComparison.OrdinalIgnoreCase))
                {
                    WriteDiagnostic("Registration API returned null for the logged CustID, PCNO, and AppNO.");
                    return null;
                }

                MonitoringRegistration registration = JsonConvert.DeserializeObject<MonitoringRegistration>(json);
                if (registration == null || string.IsNullOrWhiteSpace(registration.RegCode))
                {
                    WriteDiagnostic("Registration API returned an object with an empty or missing RegCode.");
                    return null;
                }

                WriteDiagnostic("Registration code loaded successfully.");
                return registration.RegCode;
            }
        }

        /// <summary>
        /// Returns the first failed precondition in the fixed order below, or null when a heartbeat
        /// may proceed. The order decides which single reason gets logged when several are true.
        /// </summary>
        private string GetHeartbeatSkipReason()
        {
            if (string.IsNullOrWhiteSpace(_monitoringApiUrl))
                return "APIURL is missing.";
            if (string.IsNullOrWhiteSpace(_monitoringApiId))
                return "APIID is missing.";
            if (string.IsNullOrWhiteSpace(_monitoringApiKey))
                return "APIKEY is missing.";
            if (string.IsNullOrWhiteSpace(PCID))
                return "PCID is missing.";
            if (_monitoringCustID <= 0)
                return "Customer ID was not found in the local certificate record.";
            if (_monitoringAppNO <= 0)
                return "AppNO is invalid.";
            if (cSingletone.db == null)
                return "Local database is not initialized.";
            return null;
        }

        /// <summary>
        /// Works even before configuration. The folder is created on each call, and the default log
        /// name is used when no path is set yet. Timestamps use local time. If any file operation
        /// fails, the message goes to Trace instead.
        /// </summary>
        private void WriteDiagnostic(string message)
        {
            try
            {
                string storageRoot = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ZalveRix", "ZatcaReporter");
                Directory.CreateDirectory(storageRoot);
                string logPath = string.IsNullOrWhiteSpace(_monitoringLogPath) ? Path.Combine(storageRoot, "monitoring.log") : _monitoringLogPath;
                RotateMonitoringLogIfNeeded(logPath);
                File.AppendAllText(logPath, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {message}{Environment.NewLine}", Encoding.UTF8);
            }
            catch
            {
                Trace.WriteLine(message);
            }
        }

        /// <summary>
        /// Keeps one backup. When the log reaches 1,048,576 bytes, any old ".1" file is deleted and
        /// the current log is renamed to it. The next append then starts a fresh file.
        /// </summary>
        private void RotateMonitoringLogIfNeeded(string logPath)
        {
            var fileInfo = new FileInfo(logPath);
            if (!fileInfo.Exists || fileInfo.Length < MaxMonitoringLogSizeBytes)
                return;

            string backupPath = logPath + ".1";
            if (File.Exists(backupPath))
                File.Delete(backupPath);

            File.Move(logPath, backupPath);
        }
    }
}
