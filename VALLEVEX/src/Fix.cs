/*
 * Fills in missing security codes for stored years. Every year record is loaded and those after
 * 2023 are skipped. Each remaining record whose SecCode is null or blank gets a code from
 * Year.getSecurityCode and is written back with UpdateSecurity.
 */
using DAL;
using DBCreator;
using Entity;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace VALLEVEX
{
    public class Fix
    {
        public void FixYearSec()
        {
            DAL.cYear  YearDAL = new DAL.cYear();
            Year Year = new Year();
            List<Entity.cYear> LstYear = YearDAL.lstAllYears();
            foreach (Entity.cYear Year11 in LstYear)
            {
                if (Year11.year > 2023 && Year11.year > 1444)
                    continue;
                if (Year11.SecCode == null || Year11.SecCode.Trim() == "")
                {
                    Year11.SecCode = Year.getSecurityCode(Year11);
                    YearDAL.UpdateSecurity(Year11);
                }



            }
        }
      
    }
}
