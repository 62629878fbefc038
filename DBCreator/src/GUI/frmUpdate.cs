/*
 * Downloads a list of SQL scripts from a remote API for one application number and runs each
 * against a database connection, logging the outcome of every script. frmUpdate_Load first reads
 * the API settings and settles the application number. The load button then calls Load_Secure_Sql,
 * which fills both SqlList and sqlObj.File and enables the update button. The update button runs
 * StartUpdate over SqlList. Status messages go through Show_Message, and the timer tr, set to 3000
 * ms in the designer, clears them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DBCreator.Entity;
using IDataBase;
using DBCreator.VALLEVEX;
using DBCreator.DAL;
using System.Net.Http;
using Newtonsoft.Json;


namespace DBCreator.GUI
{
    public partial class frmUpdate : Form
    {
        public IDataBase.IDataBase db { get; set; }
        Sql sqlObj = new Sql();
        Operations server = new Operations();
        RemoteOperations WebServerObject = new RemoteOperations();
        List<Sqls> SqlList;
        /// <summary>
        /// Zero means no number was passed in, and frmUpdate_Load then falls back to
        /// cSingltone.AppNO and cSingltone.db.
        /// </summary>
        int AppNO = 0;
        /// <summary>
        /// Incremented once per script that executes successfully; it is not reset here, so
        /// repeated runs keep adding to it.
        /// </summary>
        int DoneCounter = 0;
        /// <summary>
        /// Holds the anonymous object returned by ReadCredentials; being dynamic, its APIURL, APIID
        /// and APIKEY members are resolved at runtime.
        /// </summary>
        dynamic AppConfig =null;
        public frmUpdate()
        {
            InitializeComponent();
            AppNO = cSingltone.AppNO;
            server.db = cSingltone.db;
        }
        public frmUpdate(VALLEVEX.database db,int App_NO)
        {
            InitializeComponent();
            AppNO = App_NO;
            server.db = db;
        }
        private void btnLoadData_Click(object sender, EventArgs e)
        {
            Load_Secure_Sql();
        }

        private void btnCreateData_Click(object sender, EventArgs e)
        {
            StartUpdate();
        }
        void Load_Sql()
        {
            sqlObj.Type = "3";
            sqlObj.File = WebServerObject.getData(sqlObj);
            if (sqlObj.File != null && sqlObj.File.Rows.Count > 0)
            {

                txtWebServerState.Text = "تمت عملية تحميل البيانات من الخادم"; 
                btnLoadData.Enabled = false;
                btnUpdate.Enabled = true;
            }
            else
                Show_Message("تأكد من الإتصال بالإنترنت وحاول مرة آخرى");
        }
        /// <summary>
        /// Connects once, then runs the scripts in list order; a failing script is logged and the
        /// loop moves on to the next one. It also reveals the button that exports the scripts to a
        /// file.
        /// </summary>
        void StartUpdate()
        {
            btnCreateUpdateFile.Visible = true;
            server.Connect();
            foreach (Sqls s in SqlList)
            {
                if (server.executeCommand(s.SQL_File)) { lstLog.Items.Add(s.Sql_Desc + " -  Status : Done.. "); DoneCounter++; }
                else lstLog.Items.Add(s.Sql_Desc + " -  Status : failed.. ");
            }
        }

        /// <summary>
        /// Works as a one-shot: the timer switches itself off, so the message is cleared once,
        /// about three seconds after Show_Message started it.
        /// </summary>
        private void tr_Tick(object sender, EventArgs e)
        {
            tr.Enabled = false;
            lblMessage.Text = "";
        }

        void Show_Message(string msg)
        {
            lblMessage.Text = msg;
            tr.Enabled = true;
        }

        /// <summary>
        /// The application number must be settled here because Load_Secure_Sql builds its request
        /// URL from sqlObj.App_NO.
        /// </summary>
        private void frmUpdate_Load(object sender, EventArgs e)
        {
            AppConfig = AppConfiration.ReadCredentials();
            if (AppNO == 0)
            {
                sqlObj.App_NO = cSingltone.AppNO;
                server.db = cSingltone.db;
            }
            else
                sqlObj.App_NO = AppNO;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void label1_DoubleClick(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Writes the SQL_File column, one row per line, to a file in the startup folder named from
        /// the current year, month, day and hour, so a second export within the same hour
        /// overwrites the first.
        /// </summary>
        private void btnCreateUpdateFile_Click(object sender, EventArgs e)
        {
            if (sqlObj != null && sqlObj.File.Rows.Count > 0)
            {

                StreamWriter sw = new StreamWriter(Application.StartupPath + "/" + DateTime.Now.ToString("yyyyMMddHH"));
                for (int i = 0; i < sqlObj.File.Rows.Count; i++)
                {
                    sw.WriteLine(sqlObj.File.Rows[i]["SQL_File"].ToString());
                }
                sw.Flush();
                sw.Close();
                btnCreateUpdateFile.Visible = false;
            }

        }
        /// <summary>
        /// Fetches the scripts for this application and parses the same JSON twice: as typed Sqls
        /// objects for execution, and as a DataTable for the file export. The load button and
        /// progress bar are held in a busy state only while the request is in flight.
        /// </summary>
        private async void Load_Secure_Sql()
        {
            if (AppConfig != null)
            {
                btnLoadData.Enabled = false;
                bParLoading.Visible = true;
                ApiClient.AppClient obj = new ApiClient.AppClient(AppConfig.APIID.ToString(), AppConfig.APIKEY.ToString());


                obj.URI = AppConfig.APIURL;

                // For example, App_NO 5 gives "DB?SQL_Type=3&App_NO=5", which is resolved against
                // obj.URI.
                string url = "DB?SQL_Type=3&App_NO=" + sqlObj.App_NO;


                HttpResponseMessage res = await obj.Get(url);
                // A null response and a non-success status are handled the same way: a status
                // message is shown and nothing is loaded.
                if (res != null && res.IsSuccessStatusCode)
                {
                    string resCont = await res.Content.ReadAsStringAsync();
                    SqlList = JsonConvert.DeserializeObject<List<Sqls>>(resCont);
                    sqlObj.File = JsonConvert.DeserializeObject<System.Data.DataTable>(resCont);
                    txtWebServerState.Text = "تمت عملية تحميل البيانات من الخادم";
                    btnLoadData.Enabled = false;
                    btnUpdate.Enabled = true;
                }
                else
                    Show_Message("تأكد من الإتصال بالإنترنت وحاول مرة آخرى");

                // This runs after both outcomes, which leaves the load button enabled so the
                // download can be repeated.
                btnLoadData.Enabled = true;
                bParLoading.Visible = false;
            }


        }
    }
}
