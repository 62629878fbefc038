/*
 * Holds static state shared across the process: the database handle, the list of branch databases,
 * the current company number, the company record and the language code. getCompanyInfo loads the
 * company for Company_NO and, when its address is complete, builds Arabic and English national
 * address lines from it.
 */
using DAL;
using Entity;
using Entity.BranchDB;
using IDataBase;
using System.Collections.Generic;

namespace VALLEVEX
{
    public class GSingleTone
    {
        public static IDataBase.IDataBase db { set; get; }
        public static List<BranchDB> BranchDBs;
        /// <summary>
        /// Defaults to 1, so getCompanyInfo has a company to load before any other value is set.
        /// </summary>
        public static int Company_NO { set; get; } = 1;
        public static ComponyInfo companyinfo { set; get; }

        public static List<string> CompanyNationalAddressAr = null;
        public static List<string> CompanyNationalAddressEn = null;


        public static char LANG { set; get; }
        public static void getCompanyInfo()
        {
            Company Company = new DAL.Company();
            GSingleTone.companyinfo = Company.getCompany(Company_NO);

            // The lines are built only when all six Arabic-side fields are non-empty; the English
            // fields are not checked. Otherwise both lists keep their previous values, which stay
            // null until a build succeeds.
            if (!string.IsNullOrEmpty(GSingleTone.companyinfo.BuildingNumber) &&
              !string.IsNullOrEmpty(GSingleTone.companyinfo.StreetName) &&
              !string.IsNullOrEmpty(GSingleTone.companyinfo.PlotIdentification) &&
              !string.IsNullOrEmpty(GSingleTone.companyinfo.CitySubdivisionName) &&
              !string.IsNullOrEmpty(GSingleTone.companyinfo.PostalZone) &&
              !string.IsNullOrEmpty(GSingleTone.companyinfo.CityName))
            {

                // Three lines, each joining two fields with a comma; BuildingNumber "12" and
                // StreetName "Main" give "12,Main".
                GSingleTone.CompanyNationalAddressAr = new List<string>();
                GSingleTone.CompanyNationalAddressAr.Add(GSingleTone.companyinfo.BuildingNumber + "," + GSingleTone.companyinfo.StreetName);
                GSingleTone.CompanyNationalAddressAr.Add(GSingleTone.companyinfo.PlotIdentification + "," + GSingleTone.companyinfo.CitySubdivisionName);
                GSingleTone.CompanyNationalAddressAr.Add(GSingleTone.companyinfo.PostalZone + "," + GSingleTone.companyinfo.CityName);

                // Same shape, using the English street, subdivision and city names together with
                // the shared building number, plot and postal fields.
                GSingleTone.CompanyNationalAddressEn = new List<string>();
                GSingleTone.CompanyNationalAddressEn.Add(GSingleTone.companyinfo.BuildingNumber + "," + GSingleTone.companyinfo.StreetNameEn);
                GSingleTone.CompanyNationalAddressEn.Add(GSingleTone.companyinfo.PlotIdentification + "," + GSingleTone.companyinfo.CitySubdivisionNameEn);
                GSingleTone.CompanyNationalAddressEn.Add(GSingleTone.companyinfo.PostalZone + "," + GSingleTone.companyinfo.CityNameEn);
            }

        }
    }
}
