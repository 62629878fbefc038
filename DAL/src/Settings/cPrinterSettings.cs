/*
 * Looks up the print setup for one document type and returns the matching PrinterSettings rows as
 * a DataTable from the helper.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAL
{
    public class cPrinterSettings
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        /// <summary>The layout classes and printers of the document type PrDcTyID.</summary>
        public DataTable getPrinterClass(Entity.Printing.cPrinterSettings SettObj)
        {
            // PrDcTyID is bound as a parameter, so its value never becomes part of the SQL text.
            List<SqlParameter> pl = new List<SqlParameter> { new SqlParameter("@PrDcTyID", SettObj.PrDcTyID) };
            return helper.executeQuery("select Class, PrinterName, copies, BOOKNO, MOVMNT from PrinterSettings where PrDcTyID = @PrDcTyID", pl);
        }
    }
}
