/*
 * Reads fiscal years from the database and accepts only those whose stored SecCode matches a hash
 * built from the year and its CurDt. PutSecurityCode writes that hash back for a year. getCurrYear
 * and ListYear filter with the same getSecurityCode, so all three depend on building the string
 * the same way.
 */
using System.Collections.Generic;
using DAL;
using Entity;
using System.Security;
using System.Security.Cryptography;
using VALLEVEX.Security;
using System.Globalization;

namespace VALLEVEX
{
    public class Year
    {
        public Entity.cYear getCurrYear()
        {
            DAL.cYear _DAL = new DAL.cYear();
            Entity.cYear _yr = _DAL.geCurrentYear();
            if (_yr.SecCode == getSecurityCode(_yr)) return _yr;
            else
            {
                // A year that fails the check is replaced by an object with year 0, not by null.
                _yr = new Entity.cYear() { year = 0 };
                return _yr;
            }
        }

        public List<Entity.cYear> ListYear()
        {
            DAL.cYear _DAL = new DAL.cYear();
            List<Entity.cYear> _Items = new List<Entity.cYear>();
            List<Entity.cYear> _dbItems = _DAL.lstAllYears();
            foreach (Entity.cYear item in _dbItems)
            {
                // Years with a mismatched code are left out without any message.
                if (item.SecCode == getSecurityCode(item))
                    _Items.Add(item);
            }
            return _Items;
        }
        public void PutSecurityCode(Entity.cYear yr)
        {
            DAL.cYear _DAL = new DAL.cYear();
            // Reloads the year from the database by its number, so the hash uses the stored CurDt
            // rather than the caller's copy.
            Entity.cYear _yr = _DAL.geYearData(yr.year);
            _yr.SecCode = getSecurityCode(_yr);
            _DAL.UpdateSecurity(_yr);
        }



        public string getSecurityCode(Entity.cYear yr) {

            CultureInfo _arabicCultre = CultureInfo.GetCultureInfo("en-US");
            // Sets the culture of the whole current thread, not just this call, and it stays set
            // after the method returns.
            System.Threading.Thread.CurrentThread.CurrentCulture = _arabicCultre;
            // The hashed text has the form year.yyyyMMdd hh:mm$, with hh being the 12-hour clock;
            // changing this pattern would make every stored SecCode fail to match.
            string strdt2correctformat = yr.CurDt.ToString("yyyyMMdd hh:mm");
            string strToSec = string.Format("{0}.{1}$", yr.year, strdt2correctformat);

            Hash _Hash = new Hash();
            return _Hash.ByteArrayToString(_Hash.getMD5Hash(strToSec));
        }
    }
}
