/*
 * Runs a server process on a loopback port with a database built from DBCreator/SQL and waits
 * until it reports that it is listening. It then sets DAL.cSingletone.db so the data layer talks
 * to that server. The "db" collection shares this one fixture among its test classes, so their
 * rows build up in the same database for the whole run. Dispose kills the process and deletes its
 * data file.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using DBCreator.VALLEVEX;
using Xunit;

// Windows Forms under Mono is not safe with forms made on several threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZalveRix.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in on a free loopback port with a fresh database made from the
    /// project's scripts, and points the data layer at it.
    /// </summary>
    public sealed class DatabaseFixture : IDisposable
    {
        public static readonly string Root = FindRoot();
        private readonly Process server;
        private readonly string file = Path.GetTempFileName();
        public readonly database db;

        public DatabaseFixture()
        {
            // Port 0 lets the system pick a free port, which is read and then released for the
            // server to bind.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            string[] scripts = Directory.GetFiles(Path.Combine(Root, "DBCreator", "SQL"), "*.sql");
            // Ordinal sorting makes the scripts run in file-name order.
            Array.Sort(scripts, StringComparer.Ordinal);
            server = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" {1} sa Test.Pass1 \"{2}\" --init \"{3}\"",
                Path.Combine(Root, "stubs", "SqlServer", "bin", "Debug", "SqlServer.exe"), port, file, string.Join("\" \"", scripts)))
            { UseShellExecute = false, RedirectStandardOutput = true });
            string line;
            // Blocks until a line starts with "listening". If the process closes its output first,
            // line is null and the fixture fails.
            while ((line = server.StandardOutput.ReadLine()) != null && !line.StartsWith("listening")) { }
            Assert.NotNull(line);
            db = new database { desc = "test", ConType = 'S', serverName = "127.0.0.1," + port, databaseName = "ZalveRix", username = "sa", password = "Test.Pass1" };
            DAL.cSingletone.db = db;
        }

        /// <summary>Runs test data in: @p0, @p1 … take the values in order.</summary>
        public void Exec(string sql, params object[] values)
        {
            using (SqlConnection con = new SqlConnection(db.ConnectionString))
            using (SqlCommand cmd = new SqlCommand(sql, con))
            {
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                con.Open();
                cmd.ExecuteNonQuery();
            }
        }

        public static object Get(object o, string name)
        {
            // Reads a property by name, for result objects whose type the tests do not refer to.
            return o.GetType().GetProperty(name).GetValue(o);
        }

        private static string FindRoot()
        {
            string d = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the output folder until it reaches the folder that holds ZalveRix.sln.
            while (!File.Exists(Path.Combine(d, "ZalveRix.sln")))
                d = Path.GetDirectoryName(d.TrimEnd(Path.DirectorySeparatorChar));
            return d;
        }

        public void Dispose()
        {
            // Kill throws InvalidOperationException when the process has already exited.
            try { server.Kill(); } catch (InvalidOperationException) { }
            File.Delete(file);
        }
    }

    [CollectionDefinition("db")]
    public class DatabaseCollection : ICollectionFixture<DatabaseFixture> { }
}
