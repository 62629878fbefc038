using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DBCreator.GUI;
using DBCreator.VALLEVEX;
using Xunit;

namespace ZalveRix.Tests
{
    /// <summary>
    /// The screens that the main window opens, driven through their own handlers as a user's
    /// clicks would.
    /// </summary>
    public class ScreensTests
    {
        private static T Field<T>(object frm, string name)
        {
            return (T)frm.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
        }

        private static void Click(object frm, string handler)
        {
            frm.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { null, EventArgs.Empty });
        }

        private static Process Start(string exe, string args)
        {
            return Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(DatabaseFixture.Root, "stubs", exe, "bin", "Debug", exe + ".exe") + "\" " + args)
            { UseShellExecute = false, RedirectStandardOutput = true });
        }

        private static string Listening(Process p)
        {
            string line;
            while ((line = p.StandardOutput.ReadLine()) != null && !line.StartsWith("listening")) { }
            return line.Substring(line.LastIndexOf(':') + 1);
        }

        [Fact]
        public void Database_update_loads_the_scripts_from_the_API_and_runs_them_on_a_new_database()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int apiPort = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            string file = Path.GetTempFileName();
            Process sql = Start("SqlServer", "0 sa Upd.Pass1 \"" + file + "\"");
            Process api = Start("VendorApi", apiPort + " cid ckey \"" + Path.Combine(DatabaseFixture.Root, "002_DBCreator", "SQL") + "\"");
            try
            {
                database db = new database { ConType = 'S', serverName = "127.0.0.1," + Listening(sql), databaseName = "Upd", username = "sa", password = "Upd.Pass1" };
                Listening(api);
                frmUpdate frm = new frmUpdate(db, 1);
                frm.Show();
                dynamic cfg = new ExpandoObject();
                cfg.APIURL = "http://127.0.0.1:" + apiPort + "/"; cfg.APIID = "cid"; cfg.APIKEY = "ckey";
                typeof(frmUpdate).GetField("AppConfig", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(frm, (object)cfg);

                Click(frm, "btnLoadData_Click");
                Button btnUpdate = Field<Button>(frm, "btnUpdate");
                for (int i = 0; i < 200 && !btnUpdate.Enabled; i++) { Application.DoEvents(); Thread.Sleep(50); }
                Assert.True(btnUpdate.Enabled);

                Click(frm, "btnCreateData_Click");
                ListBox log = Field<ListBox>(frm, "lstLog");
                Assert.Equal(Directory.GetFiles(Path.Combine(DatabaseFixture.Root, "002_DBCreator", "SQL")).Length, log.Items.Count);
                Assert.All(log.Items.Cast<string>(), s => Assert.EndsWith("Status : Done.. ", s));
                Assert.True(Convert.ToInt32(new DALHelper.cSQLHelper(db).executeScalar("SELECT COUNT(*) FROM UsersTable", new List<SqlParameter>())) > 0);
                frm.Close();
            }
            finally
            {
                sql.Kill(); api.Kill();
                File.Delete(file);
            }
        }
    }
}
