/*
 * Company profile: logo bytes, Arabic and English name and address, phones, fax, registration
 * number, email, website, branch and a split address.
 */
namespace Entity
{
    public class ComponyInfo
    {
        public int Company_No { get; set; }
        /// <summary>
        /// imgLogo is null until it is assigned.
        /// </summary>
        public byte[] imgLogo { get; set; }
        public string Compony_Name { get; set; }
        public string Compony_Eng_Name { get; set; }
        public string Compony_Address { get; set; }
        public string Compony_Eng_Address { get; set; }
        public string Compony_Phone1 { get; set; }
        public string Compony_Phone2 { get; set; }
        public string Compony_Fax { get; set; }
        public string RegisterNo { get; set; }
        public string Email { get; set; }
        public string WebSite { get; set; }
        public string Branch { get; set; }
        /// <summary>
        /// Only street, city subdivision and city have English fields; building number, plot and
        /// postal zone have a single field each.
        /// </summary>
        public string BuildingNumber { get; set; }
        public string StreetName { get; set; }
        public string StreetNameEn { get; set; }
        public string PlotIdentification { get; set; }
        public string CitySubdivisionName { get; set; }
        public string CitySubdivisionNameEn { get; set; }
        public string PostalZone { get; set; }
        public string CityName { get; set; }
        public string CityNameEn { get; set; }
    }
}
