/*
 * Saves one database connection description to an XML file and reads it back, with the password
 * encrypted through the shared Cryption instance. CreateJointFile writes a DB_Server element under
 * AppPath, naming the file after db.desc. readJointFile parses the file at FilePath into a new
 * database object and takes desc from the file name.
 */
using System.IO;
using System.Xml;


namespace DBCreator.VALLEVEX
{
    class ConnectionXml
    {
        public string AppPath { get; set; }
        /// <summary>
        /// The read path is separate from AppPath, so reading a written file requires setting
        /// FilePath to the full file name.
        /// </summary>
        public string FilePath { get; set; }
        public database db { get; set; }
        private Cryption cr = new Cryption("<cryption-key>", "<cryption-salt>");
        /// <summary>
        /// Returns true only when every element was written; any exception is swallowed and
        /// reported as false.
        /// </summary>
        public bool CreateJointFile()
        {
            // For example, AppPath "C:\App" with desc "Main" gives "C:\App\Main.xm".
            string joinFilePath = AppPath + "\\" + db.desc + ".xm";


            bool f = false;
            try
            {

                XmlTextWriter xmlw = new XmlTextWriter(joinFilePath, null);
                xmlw.WriteStartDocument();
                xmlw.WriteStartElement("DB_Server");
                xmlw.WriteElementString("ConType", db.ConType.ToString());
                xmlw.WriteElementString("Server", db.serverName);
                xmlw.WriteElementString("DB", db.databaseName);
                xmlw.WriteElementString("UserName", db.username);
                // Only the password is encrypted; the server, database and user name are stored as
                // plain text.
                xmlw.WriteElementString("Password", cr.Encrypt(db.password));
                xmlw.WriteEndElement();
                xmlw.Flush();
                xmlw.Close();
                f = true;
            }
            catch
            {
                f = false;
            }
            return f;
        }
        /// <summary>
        /// Returns null when the file does not exist. If parsing throws, the exception is swallowed
        /// and the partly filled object is still returned.
        /// </summary>
        public database readJointFile()
        {
            database t = null;
            if (File.Exists(FilePath))
            {
                t = new database();

                XmlTextReader xmlr = new XmlTextReader(FilePath);
                xmlr.DtdProcessing = DtdProcessing.Prohibit;
                try
                {

                    while (xmlr.Read())
                    {
                        // ConType is written first, so it is normally known before the connection
                        // fields are reached. The description comes from the file name, for
                        // example "Main.xm" becomes "Main".
                        if (xmlr.Name == "ConType")
                        {
                            t.ConType = char.Parse(xmlr.ReadElementString());
                            t.desc = Path.GetFileNameWithoutExtension(FilePath);
                        }
                            // This check runs for every node. Each ReadElementString leaves the
                            // reader on the element that follows, so in a file written without
                            // whitespace the chained ifs can take Server, DB and the remaining
                            // fields in one pass.
                            switch (t.ConType)
                        {
                            // Only type 'S' reads a user name and a decrypted password; every
                            // other type, including the unset default, reads just the server and
                            // database names.
                            case 'S':
                                {
                                    if (xmlr.Name == "Server") t.serverName = xmlr.ReadElementString();
                                    if (xmlr.Name == "DB") t.databaseName = xmlr.ReadElementString();
                                    if (xmlr.Name == "UserName") t.username = xmlr.ReadElementString();
                                    if (xmlr.Name == "Password") t.password = cr.Decrypt(xmlr.ReadElementString());

                                    break;
                                }


                            default:
                                {
                                    if (xmlr.Name == "Server") t.serverName = xmlr.ReadElementString();
                                    if (xmlr.Name == "DB") t.databaseName = xmlr.ReadElementString();
                                    break;
                                }
                        }

                    }
                }
                catch
                {
                }
                finally
                {
                    // Closing in finally releases the file whether or not parsing threw.
                    xmlr.Close(); xmlr = null;
                }
            }
            return t;
        }
    }
}
