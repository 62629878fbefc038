/*
 * Tests run the program's startup steps against a shared seeded database: app and workstation
 * settings, company info, the login form, copy type and form filtering, year security codes,
 * default currency, and the box and bank accounts. xunit builds a new instance for each test, so
 * the constructor sets the static database handle and reloads AppSetting before every test. Tests
 * that add rows or change settings restore them in finally blocks, so the seeded state stays as
 * the other tests expect it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using VALLEVEX;
using Xunit;

namespace ZalveRix.Tests
{
    /// <summary>
    /// The start's jobs on the seeded data: settings, company, licence state, years, currency and
    /// the login. Test rows use the workstation T-DALA, the year 2031 and account 1999.
    /// </summary>
    [Collection("db")]
    public class SettingsLoginTests
    {
        /// <summary>
        /// Workstation ID for machine settings and certificates; the copy-type test also builds a
        /// second ID from it by adding "-2".
        /// </summary>
        private const string PC = "T-DALA";
        private readonly DatabaseFixture f;

        public SettingsLoginTests(DatabaseFixture f)
        {
            this.f = f;
            // Set before Load_Settings so the settings are read for each test from the fixture's
            // database.
            GSingleTone.db = f.db;
            AppSetting.Load_Settings();
        }

        [Fact]
        public void Settings_load_into_AppSetting_and_a_workstation_setting_is_saved_and_read_back()
        {
            Assert.Equal(1, AppSetting.BR_ID);
            Assert.Equal('E', AppSetting.CALENDER);
            Assert.Equal("55CCCCCPPPPPX", AppSetting.SCALECODE);
            Assert.True(VAT.VATOBJ.ISVAT);
            Assert.Equal(15m, VAT.VATOBJ.VATPER);
            Assert.Equal("30", SettingsAPI.getAppSettingValue("MXA4IVLN"));
            Assert.Null(SettingsAPI.getAppSettingValue("NO-SUCH-KEY"));

            // The workstation starts with no machine settings. LANG is saved twice, so the second
            // write replaces 'A' with 'E' and adds no row, which leaves two rows as the final
            // count checks.
            Assert.Empty(SettingsAPI.ListMCSettings(PC));
            Assert.True(SettingsAPI.setMCSettingValue(new Entity.MCSettings { SettingName = "rptThPrt", SettingValue = "PDF" }));
            Assert.True(SettingsAPI.setMCSettingValue(new Entity.MCSettings { SettingName = "LANG", SettingValue = "A" }));
            Assert.True(SettingsAPI.setMCSettingValue(new Entity.MCSettings { SettingName = "LANG", SettingValue = "E" }));
            MCSetting.LoadSetting(PC);
            Assert.Equal("PDF", MCSetting.rptThPrt);
            Assert.Equal('E', MCSetting.LANG);
            Assert.Equal(1, MCSetting.Company_NO);
            Assert.Equal(2, SettingsAPI.ListMCSettings(PC).Count);
        }

        [Fact]
        public void Company_info_comes_with_its_national_address_lines()
        {
            GSingleTone.getCompanyInfo();
            Assert.Equal("شركة المثال التجارية", GSingleTone.companyinfo.Compony_Name);
            // The national address comes as three lines per language, each in the form
            // "number,name".
            Assert.Equal(new[] { "1234,طريق الملك فهد", "5678,العليا", "12345,الرياض" }, GSingleTone.CompanyNationalAddressAr);
            Assert.Equal(new[] { "1234,King Fahd Road", "5678,Al Olaya", "12345,Riyadh" }, GSingleTone.CompanyNationalAddressEn);
        }

        [Fact]
        public void Login_refuses_a_wrong_password_and_fills_the_session_with_the_right_one()
        {
            // The login needs year security codes, the form levels and the workstation settings in
            // place before the form is used.
            new Fix().FixYearSec();
            AFS.getForsmLevels();
            cUserCookie.PCID = PC;
            MCSetting.LoadSetting(PC);
            using (frmLogin frm = new frmLogin())
            {
                frm.txtUser.Text = "admin";
                frm.txtPassword.Text = "Admin";
                // "Admin" differs from "admin" only in case, so the first click is refused:
                // DialogResult stays None and a message is shown. The second click succeeds.
                frm.btnOK_Click(null, EventArgs.Empty);
                Assert.Equal(DialogResult.None, frm.DialogResult);
                Assert.NotEqual("", frm.lblMsg.Text);

                frm.txtPassword.Text = "admin";
                frm.btnOK_Click(null, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, frm.DialogResult);
            }
            Assert.Equal("مدير النظام", cUserCookie.UserObj.Full_Name);
            // 2023 is the one seeded year that FixYearSec gives a security code.
            Assert.Equal(2023, cUserCookie.Year);
            // CurrDate holds today's date packed as a yyyyMMdd integer.
            Assert.Equal(int.Parse(DateTime.Now.ToString("yyyyMMdd")), cUserCookie.CurrDate);
            Assert.Equal(Machines.getMachineInfo(PC).MCNO.ToString(), cUserCookie.MCNO);
        }

        [Fact]
        public void Unactivated_copy_is_Light_and_no_forms_level_file_lets_no_form_through()
        {
            // With no certificate for the workstation the copy type is 0, which getCopyName names
            // Light.
            Assert.Equal(0, AFS.Get_Copy_Type(PC));
            Assert.False(AFS.IS_OLD_COPY);
            Assert.Equal("Light", AFS.getCopyName(0));
            AFS.getForsmLevels();
            // With the AFS table empty no form levels are loaded, so filtering user 1's
            // permissions leaves nothing.
            Assert.Empty(AFS.FilterApplication(new DAL.Users().getPermissions(1)));
            // No form is let through by name alone, the customers' form included.
            VALLEVEX.cPermissionsTool.UserPermissionList = AFS.FilterApplication(new DAL.Users().getPermissions(1));
            Assert.False(VALLEVEX.cPermissionsTool.Verify(new System.Windows.Forms.Form { Name = "frmCustomers" }, out _, out _, out _, out _, out _));

            // A certificate whose CT is not a valid code still gives copy type 0.
            f.Exec("INSERT INTO Certificates (PC_NO, Certificate, CT) VALUES (@p0, 'C-1', 'not-a-code')", PC + "-2");
            Assert.Equal(0, AFS.Get_Copy_Type(PC + "-2"));
        }

        [Fact]
        public void Forms_filter_keeps_the_forms_of_the_edition_in_both_forms()
        {
            VALLEVEX.Security.Hash h = new VALLEVEX.Security.Hash();
            // The form-level file is base64 of JSON mapping form ID to level: form 1 at 0, form 2
            // at 100. SH is the SHA-256 hex of the base64 text itself.
            string fl = Convert.ToBase64String(Encoding.UTF8.GetBytes("{\"1\":0,\"2\":100}"));
            f.Exec("INSERT INTO AFS (FL, SH) VALUES (@p0, @p1)", fl, h.ByteArrayToString(h.getSHA256Hash(fl)));
            try
            {
                AFS.getForsmLevels();
                // With the copy type at 0, form 1 (level 0) passes and form 2 (level 100) does
                // not.
                AFS.Current_Copy_Tpye = 0;
                List<Entity.UserPermissions> lst = new DAL.Users().getPermissions(1);
                Assert.Equal(new[] { 1 }, AFS.FilterApplication(lst).Select(p => p.frmID));
                DataTable dt = new DataTable();
                dt.Columns.Add("frmID");
                dt.Rows.Add("1");
                dt.Rows.Add("2");
                // The DataTable overload filters on its frmID column and gives the same result.
                Assert.Equal("1", Assert.Single(AFS.FilterApplication(dt).Rows.Cast<DataRow>())["frmID"]);
            }
            finally
            {
                // Removing the row and reloading brings back the empty-level state that the
                // unactivated-copy test relies on.
                f.Exec("DELETE FROM AFS");
                AFS.getForsmLevels();
            }
        }

        [Fact]
        public void Years_get_their_security_code_up_to_2023_and_a_wrong_code_hides_the_year()
        {
            // 2031 has no SecCode and 2022 has the invalid code 'x'.
            f.Exec("INSERT INTO YearsTable (year, CurDt) VALUES (2031, @p0)", new DateTime(2031, 1, 1));
            f.Exec("INSERT INTO YearsTable (year, SecCode, CurDt) VALUES (2022, 'x', @p0)", new DateTime(2022, 1, 1));
            try
            {
                // After FixYearSec, 2023 holds its computed code and 2031 stays null. 2022 is not
                // listed, so its 'x' does not pass the check.
                new Fix().FixYearSec();
                Year y = new Year();
                Entity.cYear y2023 = new DAL.cYear().geYearData(2023);
                Assert.Equal(y.getSecurityCode(y2023), y2023.SecCode);
                Assert.Null(new DAL.cYear().geYearData(2031).SecCode);
                Assert.Equal(new[] { 2023 }, y.ListYear().Select(x => x.year));
                // getCurrYear returns year 0 here, not 2023.
                Assert.Equal(0, y.getCurrYear().year);
            }
            finally
            {
                // Deletes the added years and keeps the seeded 2023.
                f.Exec("DELETE FROM YearsTable WHERE year <> 2023");
            }
        }

        [Fact]
        public void Default_currency_is_the_built_in_riyal_unless_DefCur_names_a_stored_one()
        {
            try
            {
                // Reset is called after each DefCur change, so the next reads use the current
                // setting. With DefCur 0 the built-in riyal and info 0 are returned.
                Currency.Reset();
                Assert.Equal("ريال سعودي", Currency.printCurrency());
                Assert.Equal(0, Currency.getCurrancyInfo());
                f.Exec("INSERT INTO Currencies (Currency_Name, Currency_Name_En, Currency_Symbol, CurrInfoID) VALUES (N'دولار', 'Dollar', '$', 2)");
                // The test expects the inserted currency to be stored under ID 1.
                AppSetting.DefCur = 1;
                Currency.Reset();
                Assert.Equal("دولار", Currency.printCurrency());
                Assert.Equal(2, Currency.getCurrancyInfo());
            }
            finally
            {
                // Restores the built-in riyal for later tests; the inserted currency row stays in
                // the table.
                AppSetting.DefCur = 0;
                Currency.Reset();
            }
        }

        [Fact]
        public void Box_account_setting_is_looked_up_by_number_and_VAT_operations_come_from_the_table()
        {
            f.Exec("INSERT INTO AccountsTable (Account_Number, Account_Name, Account_State) VALUES (1999, N'Box T', 'D')");
            // BOXACC holds an account number, and Load_Settings resolves it to the account row
            // whose number is 1999.
            f.Exec("UPDATE AppSettings SET SettingValue = '1999' WHERE SettingName = 'BOXACC'");
            try
            {
                AppSetting.Load_Settings();
                Assert.Equal("Box T", AppSetting.BOXACC.Account_Name);
                Assert.Equal('D', AppSetting.BOXACC.Account_State);
                // An unset bank account gives an object with Account_ID 0.
                Assert.Equal(0, AppSetting.BANKACC.Account_ID);
            }
            finally
            {
                // Empties the setting again and reloads, so later tests see no box account.
                f.Exec("UPDATE AppSettings SET SettingValue = '' WHERE SettingName = 'BOXACC'");
                AppSetting.Load_Settings();
            }
            // Whether a transaction type counts as VAT comes from the VAT operations table.
            Assert.True(VAT.ISVATTransaction(26));
            Assert.False(VAT.ISVATTransaction(5));
        }
    }
}
