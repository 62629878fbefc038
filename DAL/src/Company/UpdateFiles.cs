/*
 * Returns the UpdateFiles row with the highest ID, reading only its ID and Ver columns.
 */
namespace DAL
{
    public class UpdateFiles
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        /// <summary>The latest update, or null.</summary>
        public Entity.UpdateFiles getLast()
        {
            return DALHelper.RowMap.First<Entity.UpdateFiles>(helper.executeQuery("select top 1 ID, Ver from UpdateFiles order by ID desc"));
        }
    }
}
