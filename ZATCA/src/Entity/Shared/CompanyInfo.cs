/*
 * Holds a company's name, VAT number, registration number and address parts (street, building,
 * plot, subdivision, city and postal zone), all as strings.
 */
using System;

namespace ZATCA.Entity.Shared
{
    public class CompanyInfo
    {
        public String Compony_Name { get; set; }
        public String VATNO { get; set; }
        public String RegisterNo { get; set; }
        public String StreetName { get; set; }
        public String BuildingNumber { get; set; }
        public String PlotIdentification { get; set; }
        public String CitySubdivisionName { get; set; }
        public String CityName { get; set; }
        public String PostalZone { get; set; }
    }
}
