/*
 * Keeps the signed e-invoices of each machine in the EInvoice table and reads them back. Save
 * inserts one row with its hash and counter (ICV), getPreviceInvoice supplies the row a new
 * invoice chains to, and Change_Status records the answer once the invoice is sent. Every row
 * query passes its DataTable through Fill, which merges the stored STATUS and error count into one
 * flag, while ListMC reads only the distinct machine numbers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAL.ZATCA
{
    /// <summary>
    /// The machine's signed e-invoices. STATUS is '0' until sent, then '1' with the error and
    /// warning counts of the answer.
    /// </summary>
    public class EInvoice
    {
        /// <summary>
        /// Built together with the object from cSingletone.db, so the connection must be assigned
        /// before any EInvoice is created.
        /// </summary>
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        /// <summary>
        /// The tax authority's previous-invoice hash for a machine's first invoice: base64 of the
        /// SHA-256 of "0", in hex.
        /// </summary>
        private const string FirstPIH = "NWZlY2ViNjZmZmM4NmYzOGQ5NTI3ODZjNmQ2OTZjNzljMmRiYzIzOWRkNGU5MWI0NjcyOWQ3M2EyN2ZiNTdlOQ==";

        /// <summary>
        /// The chain is the machine's, whatever the year, date or movement: its last saved
        /// invoice, or the first-invoice hash with ICV 0. Never null.
        /// </summary>
        public Entity.Zatca.EInvoice getPreviceInvoice(int year, int ISSDAT, string MCNO, string MOVMNT)
        {
            List<SqlParameter> pl = new List<SqlParameter>();
            pl.Add(new SqlParameter("@MCNO", MCNO));
            // Descending ICV with top 1 returns the machine's highest counter, whatever order the
            // rows were inserted in.
            List<Entity.Zatca.EInvoice> lst = Fill(helper.executeQuery("select top 1 * from EInvoice where MCNO = @MCNO order by ICV desc", pl));
            // The default object sets only INVHASH and ICV; every other field keeps its type
            // default, with strings null.
            return lst.Count > 0 ? lst[0] : new Entity.Zatca.EInvoice() { INVHASH = FirstPIH, ICV = 0 };
        }

        public void Save(Entity.Zatca.EInvoice obj)
        {
            List<SqlParameter> pl = new List<SqlParameter>();
            pl.Add(new SqlParameter("@ISSYEAR", obj.ISSYEAR));
            pl.Add(new SqlParameter("@ISSDAT", obj.ISSDAT));
            // MOVMNT is text on the entity but is stored as an int; int.Parse throws
            // FormatException on non-numeric text such as "", and then no row is inserted.
            pl.Add(new SqlParameter("@MOVMNT", int.Parse(obj.MOVMNT)));
            pl.Add(new SqlParameter("@INVNO", obj.INVNO));
            pl.Add(new SqlParameter("@MCNO", obj.MCNO));
            pl.Add(new SqlParameter("@UIID", obj.UIID));
            pl.Add(new SqlParameter("@INVHASH", obj.INVHASH));
            pl.Add(new SqlParameter("@ICV", obj.ICV));
            // A null QR is written as SQL NULL, and Fill reads it back as an empty string because
            // DBNull converts to "".
            pl.Add(new SqlParameter("@QR", (object)obj.QR ?? DBNull.Value));
            pl.Add(new SqlParameter("@INVOICE", obj.INVOICE));
            pl.Add(new SqlParameter("@INVTYPE", obj.INVTYPE.ToString()));
            // STATUS, ERRCNT and WRNCNT are not part of the insert; Change_Status sets them after
            // sending.
            helper.executeNonQuery("insert into EInvoice (ISSYEAR,ISSDAT,MOVMNT,INVNO,MCNO,UIID,INVHASH,ICV,QR,INVOICE,INVTYPE) values (@ISSYEAR,@ISSDAT,@MOVMNT,@INVNO,@MCNO,@UIID,@INVHASH,@ICV,@QR,@INVOICE,@INVTYPE)", pl);
        }

        /// <summary>
        /// The UUID parameter is matched against the UIID column, and a row must match year, number
        /// and id together, so the same INVNO in another year or with another id is left unchanged.
        /// </summary>
        public void Change_Status(int ISSYEAR, int INVNO, string UUID, char STATUS, int ERRCNT, int WRNCNT)
        {
            List<SqlParameter> pl = new List<SqlParameter>();
            pl.Add(new SqlParameter("@STATUS", STATUS.ToString()));
            pl.Add(new SqlParameter("@ERRCNT", ERRCNT));
            pl.Add(new SqlParameter("@WRNCNT", WRNCNT));
            pl.Add(new SqlParameter("@ISSYEAR", ISSYEAR));
            pl.Add(new SqlParameter("@INVNO", INVNO));
            pl.Add(new SqlParameter("@UIID", UUID));
            helper.executeNonQuery("update EInvoice set STATUS = @STATUS, ERRCNT = @ERRCNT, WRNCNT = @WRNCNT where ISSYEAR = @ISSYEAR and INVNO = @INVNO and UIID = @UIID", pl);
        }

        /// <summary>
        /// The year's invoices not sent yet, dated up to ISSDAT.
        /// </summary>
        public List<Entity.Zatca.EInvoice> NotSentAlart(int Year, int ISSDAT)
        {
            List<SqlParameter> pl = new List<SqlParameter>();
            pl.Add(new SqlParameter("@Year", Year));
            pl.Add(new SqlParameter("@ISSDAT", ISSDAT));
            // Rows dated ISSDAT or earlier are returned, later ones are not, and unsent rows of
            // other years are never included.
            return Fill(helper.executeQuery("select * from EInvoice where STATUS = '0' and ISSYEAR = @Year and ISSDAT <= @ISSDAT", pl));
        }

        /// <summary>
        /// The machine's simplified invoices ('S') for reporting; standard ones ('T') are cleared
        /// one by one (ZatcaHelper.do_Clearance).
        /// </summary>
        public List<Entity.Zatca.EInvoice> ListVATINVOICE(string MCNO, char STATUS)
        {
            List<SqlParameter> pl = new List<SqlParameter>();
            pl.Add(new SqlParameter("@MCNO", MCNO));
            pl.Add(new SqlParameter("@STATUS", STATUS.ToString()));
            pl.Add(new SqlParameter("@INVTYPE", "S"));
            // INVTYPE is fixed to S, so STATUS alone chooses sent or unsent simplified invoices,
            // and ascending ICV returns them in chain order.
            return Fill(helper.executeQuery("select * from EInvoice where MCNO = @MCNO and STATUS = @STATUS and INVTYPE = @INVTYPE order by ICV", pl));
        }

        public IEnumerable<string> ListMC()
        {
            List<string> lst = new List<string>();
            foreach (DataRow row in helper.executeQuery("select distinct MCNO from EInvoice").Rows)
                lst.Add(row["MCNO"].ToString());
            return lst;
        }

        public Entity.Zatca.EInvoice getEInvoice(int Year, int MOVMNT, int ISSDAT, int MCNO, int INVNO)
        {
            List<SqlParameter> pl = new List<SqlParameter>();
            pl.Add(new SqlParameter("@Year", Year));
            pl.Add(new SqlParameter("@MOVMNT", MOVMNT));
            pl.Add(new SqlParameter("@ISSDAT", ISSDAT));
            // MCNO arrives as an int and is bound as its decimal text, as the other methods pass
            // MCNO as a string.
            pl.Add(new SqlParameter("@MCNO", MCNO.ToString()));
            pl.Add(new SqlParameter("@INVNO", INVNO));
            List<Entity.Zatca.EInvoice> lst = Fill(helper.executeQuery("select * from EInvoice where ISSYEAR = @Year and MOVMNT = @MOVMNT and ISSDAT = @ISSDAT and MCNO = @MCNO and INVNO = @INVNO", pl));
            // If more than one row matches the five keys, the first one returned is taken; if none
            // matches, the result is null.
            return lst.Count > 0 ? lst[0] : null;
        }

        /// <summary>
        /// STATUS is true once the invoice was sent and the answer held no error.
        /// </summary>
        private List<Entity.Zatca.EInvoice> Fill(DataTable dt)
        {
            List<Entity.Zatca.EInvoice> lst = new List<Entity.Zatca.EInvoice>();
            // Because of the &&, ERRCNT is cast only for rows whose STATUS is '1', so an unsent
            // row with NULL ERRCNT maps to false without throwing. A sent row with ERRCNT 2 is
            // also false, and warnings never affect the flag.
            foreach (DataRow row in dt.Rows)
                lst.Add(new Entity.Zatca.EInvoice()
                {
                    ISSYEAR = (int)row["ISSYEAR"],
                    ISSDAT = (int)row["ISSDAT"],
                    MOVMNT = row["MOVMNT"].ToString(),
                    INVNO = (int)row["INVNO"],
                    MCNO = row["MCNO"].ToString(),
                    UIID = row["UIID"].ToString(),
                    INVHASH = row["INVHASH"].ToString(),
                    ICV = (int)row["ICV"],
                    QR = row["QR"].ToString(),
                    INVOICE = row["INVOICE"].ToString(),
                    INVTYPE = Convert.ToChar(row["INVTYPE"]),
                    STATUS = row["STATUS"].ToString() == "1" && (int)row["ERRCNT"] == 0
                });
            return lst;
        }
    }
}
