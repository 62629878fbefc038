/*
 * Loads the first row of the AFS table, reading only its FL and SH columns, into one Entity.AFS.
 */
namespace DAL
{
    public class AFS
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        /// <summary>The forms-level file, or null.</summary>
        public Entity.AFS Load()
        {
            return DALHelper.RowMap.First<Entity.AFS>(helper.executeQuery("select top 1 FL, SH from AFS"));
        }
    }
}
