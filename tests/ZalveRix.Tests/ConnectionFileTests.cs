/*
 * Checks that a connection written to disk keeps its password out of plain text, and that reading
 * the file back restores every field. ConnectionXml is reached through reflection and needs
 * AppPath and db set before CreateJointFile runs. That call must return true and leave a Main.xm
 * file named after desc. Tools, given AppNo 1 and the same AppPath, then loads that file into
 * tools.db.
 */
using System.IO;
using System.Reflection;
using DBCreator.VALLEVEX;
using Xunit;

namespace ZalveRix.Tests
{
    public class ConnectionFileTests
    {
        [Fact]
        public void Connection_file_is_read_back_with_the_password_decrypted()
        {
            // A fresh random folder keeps the written file apart from any other run.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            database db = new database { desc = "Main", ConType = 'S', serverName = "127.0.0.1,1433", databaseName = "ZalveRix", username = "sa", password = "Secret.1" };
            object xml = typeof(database).Assembly.GetType("DBCreator.VALLEVEX.ConnectionXml").GetConstructor(new System.Type[0]).Invoke(null);
            xml.GetType().GetProperty("AppPath").SetValue(xml, dir);
            xml.GetType().GetProperty("db").SetValue(xml, db);
            Assert.True((bool)xml.GetType().GetMethod("CreateJointFile").Invoke(xml, null));
            Assert.DoesNotContain("Secret.1", File.ReadAllText(Path.Combine(dir, "Main.xm")));

            Tools tools = new Tools { AppNo = 1, AppPath = dir };
            tools.DataBaseSettings();
            database back = (database)tools.db;
            Assert.Equal(new[] { "Main", "127.0.0.1,1433", "ZalveRix", "sa", "Secret.1" }, new[] { back.desc, back.serverName, back.databaseName, back.username, back.password });
            Assert.Equal('S', back.ConType);
        }
    }
}
