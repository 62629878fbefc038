/*
 * Loads the application's configuration into static properties from the list returned by
 * SettingsAPI.ListAppSettings. Load_Settings stores that list in AppSetList, then reads each
 * setting by key through getValue and either parses the returned text into the property's type or,
 * when getValue returns an empty string, assigns a hard-coded default. getValue searches
 * AppSetList by trimmed setting name and returns the trimmed value, so it only works once
 * Load_Settings has assigned the list. Load_Settings also builds Entity.VAT.VATOBJ, looks up three
 * account objects through DAL.Accounting.Accounts, and calls DateLib.setCalender as soon as the
 * calendar setting is known. All members are static, so the loaded values are shared process-wide
 * and change whenever Load_Settings runs again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Entity.Accounting;

namespace VALLEVEX
{
    /// <summary>
    /// Every member is static, so settings are read as AppSetting.Name without an instance.
    /// Entity.AppSetting is the stored name/value row type; this class only consumes it.
    /// </summary>
    public class AppSetting
    {
        /// <summary>
        /// Raw rows from the last Load_Settings call, replaced as a whole on each call. getValue
        /// dereferences it without a null check, so any getValue call before Load_Settings throws
        /// NullReferenceException.
        /// </summary>
        public static List<Entity.AppSetting> AppSetList;

        /// <summary>
        /// Properties from here down to DGBW have no initializer, so until Load_Settings runs they
        /// hold type defaults: false, 0, the null char, or null for strings and cAccounts. BR_ID
        /// falls back to 1, not 0, when its key is missing.
        /// </summary>
        public static int BR_ID { get; set; }
        /// <summary>
        /// Filled with char.Parse, which needs exactly one character: a stored "H" gives 'H', while
        /// a two-character value throws FormatException and stops the load. Defaults to 'E'.
        /// </summary>
        public static char CALENDER { get; set; }
        /// <summary>
        /// Read with char.Parse like CALENDER and defaults to 'S' when its key is missing.
        /// </summary>
        public static char ACCSYSTEM { get; set; }
        public static bool PAYMNTAMNT { get; set; }
        public static bool VATLABLE { get; set; }
        public static bool ZEROSTOCK { get; set; }
        /// <summary>
        /// Loaded from the key ENTERTABI; ENTERASTABOUT below uses ENTERTABO. The lookup is exact,
        /// so the property name is not the stored key.
        /// </summary>
        public static bool ENTERASTABIN { get; set; }
        public static bool ENTERASTABOUT { get; set; }
        public static bool VATSCALE { get; set; }
        public static bool MORINV { get; set; }
        public static int MAXFORM { get; set; }
        public static int ROUNDING { get; set; }
        public static bool ISPOS { get; set; }
        public static char DISCTYPE { get; set; }
        /// <summary>
        /// Read from the key SCALE and kept as trimmed text; when that key is missing it takes the
        /// fixed pattern string assigned in Load_Settings.
        /// </summary>
        public static string SCALECODE { get; set; }
        public static int AutoCode { get; set; }
        /// <summary>
        /// Read from the key CODELEN, not AutoCodeLen, and defaults to 4 digits' worth of length
        /// when missing.
        /// </summary>
        public static int AutoCodeLen { get; set; }
        public static int LBLTPMRG { get; set; }
        public static int LBLDNMRG { get; set; }
        public static bool AUTOPEN { get; set; }
        /// <summary>
        /// Loaded from the key INVLINFNT, which differs from the property name by one letter.
        /// </summary>
        public static string INVLNFNT { get; set; }
        public static int LBH { get; set; }
        public static int LBW { get; set; }
        public static string LBTF { get; set; }
        public static string LBDF { get; set; }
        public static string LBPF { get; set; }
        /// <summary>
        /// LBLPRC and LBLDESC come from the keys LBPR and LBPD and, unlike most flags here, default
        /// to true when those keys are absent.
        /// </summary>
        public static bool LBLPRC { get; set; }
        public static bool LBLDESC { get; set; }
        public static int POSDAT { get; set; }
        /// <summary>
        /// Loaded from the key POEDAT; POCNGPRIC and POAUTOPRINT likewise come from POCNGPRC and
        /// POATOPRT.
        /// </summary>
        public static bool ALLOWCHANGEPODAT { get; set; }
        public static bool POSNAV { get; set; }
        public static bool POPCOST { get; set; }
        public static bool RIMCAL { get; set; }
        public static bool POCNGPRIC { get; set; }
        public static bool POAUTOPRINT { get; set; }
        public static int ATOACCNO { get; set; }
        public static int ACCNOLEN { get; set; }
        /// <summary>
        /// BOXACC, BANKACC and BANKTRACC hold whole cAccounts objects rather than numbers:
        /// Load_Settings parses the stored account number and asks
        /// DAL.Accounting.Accounts.getAccount for the full record. With no stored value each gets
        /// an empty new cAccounts.
        /// </summary>
        public static cAccounts BOXACC { get; set; }
        public static cAccounts BANKACC { get; set; }
        public static cAccounts BANKTRACC { get; set; }
        /// <summary>
        /// Loaded from the key TROUND and defaults to 0, separate from ROUNDING, which defaults to
        /// 2.
        /// </summary>
        public static int TotalRounding { get; set; }
        public static bool InBonus { get; set; }
        public static bool OutBonus { get; set; }
        public static bool INVNOTE { get; set; }
        public static bool Expired { get; set; }
        public static string ExpFrmt { get; set; }
        public static bool POBARDELT { get; set; }
        public static bool POCLSDAY { get; set; }
        public static bool FRCREMOVE { get; set; }
        public static int ATOSRLEN { get; set; }
        public static bool ATITMSRSH { get; set; }
        public static bool AUTOF1 { get; set; }
        /// <summary>
        /// Loaded from the key GUIITMCT and defaults to 12 when missing.
        /// </summary>
        public static int GUIMNUITMCOUNT { get; set; }
        public static int GUIINVCOT { get; set; }
        public static bool SCALESHORT { get; set; }
        public static int SIDEMNU { get; set; }
        public static bool POUNITM { get; set; }
        public static bool AccSt2 { get; set; }
        public static bool POSDTLMT { get; set; }
        public static bool ckbpric { get; set; }
        /// <summary>
        /// Loaded from the key SPIVAT; the key does not match the property name.
        /// </summary>
        public static bool SalesPriceIncVAT { get; set; }
        public static bool STKALERT { get; set; }
        public static bool POSRETDIC { get; set; }
        public static bool InvTooMnu { get; set; }
        public static bool ChgePerDt { get; set; }
        public static int TrAccLn { get; set; }
        public static bool ATOJRPST { get; set; }
        public static string DGFONT { get; set; }
        public static int DGITMW { get; set; }
        public static int DGBW { get; set; }

        /// <summary>
        /// The Description attributes are System.ComponentModel metadata readable through
        /// reflection; they do not affect how Load_Settings reads or parses any value.
        /// </summary>
        [Description("SMS User Name")]
        public static string SMSUSR { get; set; }
        /// <summary>
        /// LogoWidth and LogoHight come from the keys LGOW and LGOH, with defaults 75 and 110.
        /// </summary>
        [Description("Logo Width")]
        public static int LogoWidth { get; set; }
        [Description("Logo High")]
        public static int LogoHight { get; set; }
        [Description("Shilf Price Width")]
        public static int SFW { get; set; }
        [Description("Shilf Price Hight")]
        public static int SFH { get; set; }
        [Description("Shilf Price Top Margin")]
        public static int SFTM { get; set; }
        [Description("Shilf Price Botton Margin")]
        public static int SFBM { get; set; }
        [Description("Shilf Price Title Font")]
        public static string SFTFT { get; set; }
        [Description("Shilf Price Desc Font")]
        public static string SFDSCFT { get; set; }
        [Description("Shilf Price Price Font")]
        public static string SFPRFT { get; set; }
        [Description("Shilf Price Code Font")]
        public static string SFCDFT { get; set; }
        [Description("Print Shilf Price Code")]
        public static bool SFCOD { get; set; }
        [Description("Print Shilf Price Compnay Name")]
        public static bool SFCMPNME { get; set; }
        [Description("Print Shilf Price LOGO Width")]
        public static int SFLGW { get; set; }
        [Description("Print Shilf Price LOGO Hight")]
        public static int SFLGH { get; set; }
        [Description("Print Shilf Price LOGO")]
        public static bool SPLOGO { get; set; }
        [Description("Reservation Calender Type")]
        public static string ResDT { get; set; }
        [Description("Reservation Aleret Option")]
        public static bool ResART { get; set; }
        [Description("Reservation Aleret Days ")]
        public static int ResARTDY { get; set; }
        [Description("GUI Application System")]
        public static int GUISYS { get; set; }
        [Description("Selecting GUI POS DATE")]
        public static int GUIDT { get; set; }
        [Description("Allow User Change Date IN GUI")]
        public static bool GUICGDT { get; set; }
        [Description("Closing Day System IN GUI ")]
        public static bool GUICSDY { get; set; }
        [Description("Allow Selecting Worker IN GUI Interface ")]
        public static bool GUIWRKS { get; set; }
        [Description("SMS Provider")]
        public static string SMSPVD { get; set; }
        /// <summary>
        /// SMSPWD, seckey and waSecKey are kept as the stored text with no transformation, and
        /// become "" when their keys are missing.
        /// </summary>
        [Description("SMS User Password")]
        public static string SMSPWD { get; set; }
        [Description("SMS Sender Mobile")]
        public static string SMSMOB { get; set; }
        [Description("SMS Sender Name")]
        public static string SMSSNDR { get; set; }
        [Description("Form Background Colors")]
        public static int FRMBGCLR { get; set; }
        [Description("Button Colors")]
        public static int BTNBGCLR { get; set; }
        [Description("Form  TextBox Background Colors")]
        public static int TXTBGCLR { get; set; }
        [Description("Default Wherehouse NO")]
        public static int WH_NO { get; set; }
        [Description("Default Wherehouse Desc")]
        public static string WH_DESC { get; set; }
        [Description("Allow Wherehouse System")]
        public static bool ISWH { get; set; }
        [Description("Allow Change Wherehouse in Sales Invoice")]
        public static bool cgWH { get; set; }
        [Description("Allow First Payment In Credit Invoice")]
        public static bool FstPay { get; set; }
        [Description("Enforce Customer In Credit Invoice ..")]
        public static bool SubCust { get; set; }
        [Description("Main Customer Account .")]
        public static string MCustAcc { get; set; }
        [Description("Barcode Lable VAT string")]
        public static bool LBLVATTXT { get; set; }
        [Description("Calcolate Dialog IN POS")]
        public static bool POSCALC { get; set; }
        [Description("Calcolate Dialog IN GPOS")]
        public static bool GPOSCALC { get; set; }
        [Description("Calcolate Dialog IN GPOS")]
        public static bool POSZeroPR { get; set; }
        [Description("Print Invice Price With VAT for GUI ")]
        public static bool GVIVPRC { get; set; }
        [Description("Backup Path")]
        public static string BKPATH { get; set; }
        [Description("Excel Folder Path")]
        public static string EXLPTH { get; set; }
        [Description("Date Formate")]
        public static string DatFT { get; set; }
        [Description("Time Format")]
        public static string TimFT { get; set; }
        [Description("A4 Footer Y Margin")]
        public static bool A4FtrY { get; set; }
        [Description("Social Desc")]
        public static string SoD { get; set; }
        [Description("Social Link")]
        public static string SoL { get; set; }
        /// <summary>
        /// Parsed as an integer with default 1; the meaning of each style number is decided by the
        /// code that reads TIHS.
        /// </summary>
        [Description("Thermal Invoice Header Style")]
        public static int TIHS { get; set; }
        [Description("Main Form Status Bar Display Language")]
        public static bool MLBLANG { get; set; }
        [Description("Main Form Status Bar Display Company Name")]
        public static bool MLBCOMP { get; set; }
        [Description("Main Form Status Bar Display Branches Connection")]
        public static bool MLBBR { get; set; }
        [Description("Main Form Status Bar Display Display Wherehouse ")]
        public static bool MLBWH { get; set; }
        [Description("Auto Update Unit Price = 1 After Update Item Table .... ")]
        public static bool AUCgPr { get; set; }
        /// <summary>
        /// Read with int.Parse after trimming; a missing key gives 0.
        /// </summary>
        [Description("1 On Line Blocked System ... 0 Normal Operation ...")]
        public static int ISBLOCKED { get; set; }
        /// <summary>
        /// Has no Description but is still loaded by Load_Settings from the key PCNGDT with default
        /// false.
        /// </summary>
        public static bool PCNGDT { get; set; }
        [Description("Auto Create Daily Vochers for Reservations ")]
        public static bool GUIAUTOVOT { get; set; }
        [Description("VAT Account Numbert")]
        public static int VATACC { get; set; }
        [Description("Change Keyboard Language Depend On Text Box Field")]
        public static bool autxtLng { get; set; }
        [Description("Print Dialog Box")]
        public static bool prtdlg { get; set; }
        [Description("A4 Report Rows")]
        public static int rptA4rws { get; set; }
        [Description("Check POS Last Invoice Date and Time ")]
        public static bool POLINVCK { get; set; }
        [Description("Sync Service Status  ")]
        public static bool syncsrv { get; set; }
        [Description("API Server URL ")]
        public static string apiurl { get; set; }
        [Description("Application GUID ")]
        public static string appid { get; set; }
        [Description("Appliecation Sec Key ")]
        public static string seckey { get; set; }
        [Description("Sync Data Time  ")]
        public static int synctm { get; set; }
        [Description("Allow User to Change Account In Sales Invoice ")]
        public static bool chgacsiv { get; set; }
        [Description("Auto Calcoate Invoice Item Stock IN POS System")]
        public static bool POAUTSK { get; set; }
        [Description("Print Reports As Thermal Papers ")]
        public static bool prtrepth { get; set; }
        [Description("Enabling Cost Center")]
        public static bool encscntr { get; set; }
        [Description("Enabling RASD  System")]
        public static bool rsd_sys { get; set; }
        [Description("RASD  Sync Time ")]
        public static int synrsd { get; set; }
        [Description("Balance System In Credit Users ...")]
        public static bool CRBLC { get; set; }
        [Description("Privent Edit Posted Transauction until Open the Day")]
        public static bool pvedpst { get; set; }
        [Description("Print Reservation INvoice with VAT Price")]
        public static bool rsinvvp { get; set; }
        [Description("Allow Discount In Reservations")]
        public static bool rsvdisc { get; set; }
        [Description("Note Descrtiption Start")]
        public static string notedcst { get; set; }
        [Description("GUI Delivery Temp Invoice")]
        public static bool GPOSDvIv { get; set; }
        [Description("GUI Allow to Doublicate Items In Invoice")]
        public static bool GPOSDubltm { get; set; }
        [Description("Prevent Paying With Card Max than Invoice")]
        public static bool CardFixAt { get; set; }
        /// <summary>
        /// Parsed with decimal.Parse under the current culture, so the decimal separator must match
        /// that culture; defaults to 500 when missing.
        /// </summary>
        [Description("Max Invoice Reminder Allowed")]
        public static decimal MaxRmd { get; set; }
        public static bool isPharma { get; set; }
        [Description("Enable Zatca")]
        public static bool ZATCA { get; set; }
        [Description("Default System Invoice Is Simple Invoice")]
        public static bool SInvType { get; set; }
        [Description("Allow User To Change Invoice Type (Simpe or Tax)")]
        public static bool CgInvType { get; set; }
        [Description("Validate and Check National Address")]
        public static bool ckNationAdd { get; set; }
        [Description("Allow Account Search In Invoice")]
        public static bool InvAccSearch { get; set; }
        [Description("Pring Day Transaction In Summary Report")]
        public static bool prtdaytrns { get; set; }
        [Description("Allow Change Transfare Price in Wherehoues")]
        public static bool whtrpric { get; set; }
        [Description("Export Excel to Form 2")]
        public static bool Exc2 { get; set; }
        [Description("Maximum Sales Qty")]
        public static decimal MaxSQty { get; set; }
        [Description("Summary With Table ")]
        public static bool InvSumTB { get; set; }
        [Description("Custome A4 Style 2 ")]
        public static bool CusA4St2 { get; set; }
        [Description("Custome A4 Style 2  Font")]
        public static string CA4St2fnt { get; set; }
        [Description("Customer Order ")]
        public static bool cusord { get; set; }
        [Description("Display Zero Balance In Recept ")]
        public static bool zerbal { get; set; }
        [Description("Cancel Fraction In Sales Invoice")]
        public static bool frcan { get; set; }
        [Description("Defualt Currency")]
        public static int DefCur { get; set; }
        [Description("Zatca Auto Updater Interval")]
        public static int ZTCREPINT { get; set; }
        [Description("Default GUI Service")]
        public static int GUIDfServ { get; set; }
        /// <summary>
        /// LDscW through LDscLSP are label-description layout values; the integers default to 0,
        /// the font strings to "" and LDscName to false.
        /// </summary>
        public static int LDscW { get; set; }
        public static int LDscH { get; set; }
        public static int LDscTPMRG { get; set; }
        public static int LDscRMRG { get; set; }
        public static int LDscLMRG { get; set; }
        public static string LDscFt { get; set; }
        public static bool LDscName { get; set; }
        public static string LDscNmFt { get; set; }
        public static int LDscLSP { get; set; }
        public static int GUIGpW { get; set; }
        public static int GUIGpH { get; set; }
        public static int GUIItmW { get; set; }
        public static int GUIItmH { get; set; }
        public static bool GUIItmVer { get; set; }
        public static bool GUIItmCode { get; set; }
        public static string GUIItmFnt { get; set; }
        public static int GUILgW { get; set; }
        public static int GUILgH { get; set; }
        public static int gbImgSz { get; set; }
        public static int ItmImgSz { get; set; }
        public static string GUIGrpFnt { get; set; }
        public static int GUIGpFtClr { get; set; }
        public static int SubGp { get; set; }
        public static int SerGp { get; set; }
        public static bool FitnessSystem { get; set; }
        public static bool A4QRATOTAL { get; set; }
        public static bool CRACCSLC { get; set; }
        public static int GUIUqCr { get; set; }
        public static int GUIUqRs { get; set; }
        public static int COMITACC { get; set; }
        /// <summary>
        /// Kept as text and defaults to "966" when its key is missing.
        /// </summary>
        public static string CountryCode { get; set; }
        public static string waAPI { get; set; }
        public static string waClientID { get; set; }
        public static string waSecKey { get; set; }
        public static string OthPyDesc { get; set; }
        public static int ZTCSedRpR { get; set; }
        public static bool thrTbRep { get; set; }
        public static int MExAccTp { get; set; }
        /// <summary>
        /// Kept exactly as stored with no check against the values named in the description; with
        /// no stored value it becomes "WAVG".
        /// </summary>
        [Description("How to Calclolate Items Cost FIFO / WAVG Defualt WAVG")]
        public static string CostMethod { get; set; }
        [Description("Include Transfare Operation as Cost Layers ")]
        public static bool UseTransferCost { get; set; }
        public static bool ChkReturns { get; set; }
        public static bool PURRETSTK { get; set; }
        [Description("System Announcment Closing Option ")]
        public static bool AnnMnlCls { get; set; }
        [Description("System Announcment Position ")]
        public static string AlertPos { get; set; }
        [Description("System Message Position ")]
        public static string SysMsgPos { get; set; }

        /// <summary>
        /// A static field set to null here; Load_Settings never assigns it, so it keeps whatever
        /// other code last stored in it.
        /// </summary>
        public static Dictionary<bool, bool> ManuleVATTITLE = null;

        /// <summary>
        /// Properties from here on carry initializers, which hold only until the first
        /// Load_Settings call; that call overwrites each with the stored value or its own default,
        /// which is not always the same as the initializer.
        /// </summary>
        [Description("Use Enter Date For Puchase Invoice")]
        public static bool PurEnDat { get; set; } = true;

        [Description("Display Currancy Symbole")]
        public static bool dCurrSyb { get; set; } = false;

        [Description("Payment By Bank Card is Default")]
        public static bool CardIsDef { get; set; } = false;
        [Description("Zatca Auto Updater")]

        public static bool ZTCATOREP { get; set; } = false;
        [Description("Zatca Updater Machine NO")]
        public static int ZTCREPMC { get; set; } = 1;
        public static bool GrByExp { get; set; } = false;
        public static bool WHITMSRC { get; set; } = false;
        public static bool A4PayTp { get; set; } = false;
        public static int LGOHLM { get; set; } = 0;
        public static bool ThrVATC { get; set; } = false;
        public static int TrlCpyTp { get; set; } = 0;
        public static bool GUIREQFd { get; set; } = false;
        public static bool NtDoubDesc { get; set; } = false;
        public static int LBLLMRG { get; set; } = 10;
        public static int LBLRMRG { get; set; } = 5;
        public static bool A4ExNote { get; set; } = true;
        public static int ZTCCALMTD { get; set; } = 1;
        public static bool POSF3VAT { get; set; } = false;
        public static bool ATMVoch { get; set; } = false;
        public static bool ckCstNatAdd { get; set; } = false;
        public static bool CrtCOMIT { get; set; } = false;
        public static int COMITOPR { get; set; } = 0;
        public static bool SPCOMIT { get; set; } = false;
        public static bool AutInvTyp { get; set; } = false;
        public static string PurACC { get; set; } = "";
        public static string ExpACC { get; set; } = "";
        /// <summary>
        /// Its initializer is true, but Load_Settings assigns false when no custTheme value is
        /// stored, so after loading the missing-key value is false.
        /// </summary>
        public static bool custTheme { get; set; } = true;
        public static bool itmnmtl { get; set; } = false;
        public static bool itmsrchDesc { get; set; } = true;
        public static bool POSSyncDB { get; set; } = false;
        public static bool itmMnCst { get; set; } = false;
        public static bool POSPrtDig { get; set; } = true;
        public static bool POSSmQty { get; set; } = false;
        public static bool CrsDrvOpt { get; set; } = false;
        public static bool SalesPers { get; set; } = false;
        /// <summary>
        /// Decimal limit defaulting to 1000 both here and in Load_Settings.
        /// </summary>
        public static decimal MaxSPrice { get; set; } = 1000;
        public static bool POSDigFnt { get; set; } = false;
        public static bool POSDisQty { get; set; } = true;
        public static bool POSVATRPT { get; set; } = true;
        public static bool NteDsBlnc { get; set; } = true;
        public static bool ReqInvTit { get; set; } = false;

        [Description("After Create Customer / Supplier Account , Create Custmoer / Supplier Card ")]
        public static bool AtCuSpCd { get; set; } = true;

        public static bool POCLSSFT { get; set; } = false;
        public static bool POAUTOSFT { get; set; } = false;
        /// <summary>
        /// Read from the key PODAYEND after trimming, defaulting to 3 like the initializer.
        /// </summary>
        public static int PODAYEND { get; set; } = 3;

        /// <summary>
        /// Reads every setting in a fixed order: each getValue result is parsed into its property
        /// when non-empty, otherwise a default is assigned. bool.Parse, int.Parse, decimal.Parse
        /// and char.Parse throw on malformed text, and only SFCOD catches that, so one bad value
        /// aborts the method: properties earlier in the order keep their new values, later ones
        /// keep their old values or initializers, and AppSetList is already replaced. Calling it
        /// again re-reads everything.
        /// </summary>
        public static void Load_Settings()
        {
            // Must come first, since every getValue call below searches this list.
            AppSetList = SettingsAPI.ListAppSettings();
            // Each setting follows the same pattern: a stored " True " comes back from getValue as
            // "True" and bool.Parse gives true; a missing or blank value gives "" and the else
            // branch sets the default. bool.Parse accepts only true/false text in any letter case,
            // so a stored "1" throws FormatException.
            var t = getValue("RIMCAL");
            if (t != "")
                RIMCAL = bool.Parse(t);
            else
                RIMCAL = false;

            // int.Parse uses the current culture and accepts an optional sign: "1" gives 1, while
            // "1.0" or text beyond the int range throws.
            t = getValue("ISBLOCKED");
            if (t != "")
                ISBLOCKED = int.Parse(t.Trim());
            else
                ISBLOCKED = 0;

            t = getValue("PAYMNTAMNT");
            if (t != "")
                PAYMNTAMNT = bool.Parse(t);
            else
                PAYMNTAMNT = false;

            // A missing branch id defaults to 1, so code reading BR_ID always sees a positive
            // value when the key is absent.
            t = getValue("BR_ID");
            if (t != "")
                BR_ID = int.Parse(t.Trim());
            else
                BR_ID = 1;

            // char.Parse needs a single character; an empty result never reaches it, because ""
            // takes the 'E' default.
            t = getValue("CALENDER");
            if (t != "")
                CALENDER = char.Parse(t.Trim());
            else
                CALENDER = 'E';
            // Runs right after CALENDER is assigned and before any other setting is read.
            DateLib.setCalender();

            t = getValue("AutoCode");
            if (t != "")
                AutoCode = int.Parse(t.Trim());
            else
                AutoCode = 0;

            // The stored key is CODELEN while the property is AutoCodeLen.
            t = getValue("CODELEN");
            if (t != "")
                AutoCodeLen = int.Parse(t.Trim());
            else
                AutoCodeLen = 4;

            t = getValue("VATLABLE");
            if (t != "")
                VATLABLE = bool.Parse(t);
            else
                VATLABLE = false;

            t = getValue("ZEROSTOCK");
            if (t != "")
                ZEROSTOCK = bool.Parse(t);
            else
                ZEROSTOCK = false;

            // The two Enter-as-Tab flags are stored under the shortened keys ENTERTABI and
            // ENTERTABO.
            t = getValue("ENTERTABI");
            if (t != "")
                ENTERASTABIN = bool.Parse(t);
            else
                ENTERASTABIN = false;

            t = getValue("ENTERTABO");
            if (t != "")
                ENTERASTABOUT = bool.Parse(t);
            else
                ENTERASTABOUT = false;

            t = getValue("VATSCALE");
            if (t != "")
                VATSCALE = bool.Parse(t);
            else
                VATSCALE = false;

            t = getValue("MORINV");
            if (t != "")
                MORINV = bool.Parse(t);
            else
                MORINV = false;

            t = getValue("ISPOS");
            if (t != "")
                ISPOS = bool.Parse(t);
            else
                ISPOS = false;

            // Defaults to 2 when the ROUNDING key is missing; MAXFORM below defaults to 4.
            t = getValue("ROUNDING");
            if (t != "")
                ROUNDING = int.Parse(t);
            else
                ROUNDING = 2;

            t = getValue("MAXFORM");
            if (t != "")
                MAXFORM = int.Parse(t);
            else
                MAXFORM = 4;

            // Like CALENDER, a stored discount type longer than one character throws
            // FormatException.
            t = getValue("DISCTYPE");
            if (t != "")
                DISCTYPE = char.Parse(t);
            else
                DISCTYPE = '=';

            // The stored value is kept as trimmed text; nothing here checks its length or
            // characters.
            t = getValue("SCALE");
            if (t != "")
                SCALECODE = t.Trim();
            else
                SCALECODE = "55CCCCCPPPPPX";

            t = getValue("LBLTPMRG");
            if (t != "")
                LBLTPMRG = int.Parse(t);
            else
                LBLTPMRG = 0;

            t = getValue("LBLDNMRG");
            if (t != "")
                LBLDNMRG = int.Parse(t);
            else
                LBLDNMRG = 0;

            // Font settings are plain strings: with no stored value getValue already returns "",
            // so the result is "" either way.
            t = getValue("LBTF");
            if (t != "")
                LBTF = t;
            else
                LBTF = "";

            t = getValue("LBDF");
            if (t != "")
                LBDF = t;
            else
                LBDF = "";

            t = getValue("LBPF");
            if (t != "")
                LBPF = t;
            else
                LBPF = "";

            t = getValue("INVLINFNT");
            if (t != "")
                INVLNFNT = t;
            else
                INVLNFNT = "";

            t = getValue("LBH");
            if (t != "")
                LBH = int.Parse(t);
            else
                LBH = 0;

            t = getValue("LBW");
            if (t != "")
                LBW = int.Parse(t);
            else
                LBW = 0;

            //Label Price
            t = getValue("LBPR");
            // Defaults to true, so labels keep the price line unless LBPR is stored as False.
            if (t != "")
                LBLPRC = bool.Parse(t);
            else
                LBLPRC = true;
            //Label Price

            //Label Description
            t = getValue("LBPD");
            if (t != "")
                LBLDESC = bool.Parse(t);
            else
                LBLDESC = true;
            //Label Description

            t = getValue("POPCOST");
            if (t != "")
                POPCOST = bool.Parse(t);
            else
                POPCOST = true;

            t = getValue("POCNGPRC");
            if (t != "")
                POCNGPRIC = bool.Parse(t);
            else
                POCNGPRIC = false;

            // ATOACCNO and ACCNOLEN are parsed as integers, with defaults 0 and 4.
            t = getValue("ATOACCNO");
            if (t != "")
                ATOACCNO = int.Parse(t);
            else
                ATOACCNO = 0;

            t = getValue("ACCNOLEN");
            if (t != "")
                ACCNOLEN = int.Parse(t);
            else
                ACCNOLEN = 4;

            t = getValue("AUTOPEN");
            if (t != "")
                AUTOPEN = bool.Parse(t);
            else
                AUTOPEN = true;

            // An integer option code, 0 when missing; ALLOWCHANGEPODAT below comes from the key
            // POEDAT.
            t = getValue("POSDAT");
            if (t != "")
                POSDAT = int.Parse(t);
            else
                POSDAT = 0;

            t = getValue("POEDAT");
            if (t != "")
                ALLOWCHANGEPODAT = bool.Parse(t);
            else
                ALLOWCHANGEPODAT = false;

            t = getValue("POSNAV");
            if (t != "")
                POSNAV = bool.Parse(t);
            else
                POSNAV = false;

            t = getValue("POATOPRT");
            if (t != "")
                POAUTOPRINT = bool.Parse(t);
            else
                POAUTOPRINT = false;

            // The TROUND key feeds TotalRounding.
            t = getValue("TROUND");
            if (t != "")
                TotalRounding = int.Parse(t);
            else
                TotalRounding = 0;

             

            //VAT
            t = getValue("LBLVATTXT");
            // Not part of the VAT object; it is a plain static flag read before the VAT block.
            if (t != "")
                LBLVATTXT = bool.Parse(t);
            else
                LBLVATTXT = false;
            // A fresh VAT object is built on each load and only published after its fields are
            // filled, so other code never sees a half-filled VATOBJ from this call.
            Entity.VAT objVAT = new Entity.VAT();
            // When ISVAT is missing or False, the block below is skipped and ALLITMVAT, VATNO and
            // VATPER keep whatever the VAT constructor gives them.
            t = getValue("ISVAT");
            if (t != "")
                objVAT.ISVAT = bool.Parse(t);
            else
                objVAT.ISVAT = false;

            // Everything in this block runs only when VAT is switched on.
            if (objVAT.ISVAT)
            {
                // ALLITMVAT comes from the key ITMVAT and is parsed as a boolean.
                t = getValue("ITMVAT");
                if (t != "")
                    objVAT.ALLITMVAT = bool.Parse(t);
                else
                    objVAT.ALLITMVAT = false;

                t = getValue("ITMVAT");
                if (t != "")
                    objVAT.VATNO = t.Trim();
                else
                    objVAT.VATNO = "";

                t = getValue("VATNO");
                if (t != "")
                    objVAT.VATNO = t.Trim();
                else
                    objVAT.VATNO = "";

                // Parsed as decimal under the current culture: a stored "15" gives 15; a missing
                // value gives 0.
                t = getValue("VATPER");
                if (t != "")
                    objVAT.VATPER = decimal.Parse(t);
                else
                    objVAT.VATPER = 0;
            }
            // Replaces the static VAT object as a whole, so references taken from an earlier
            // VATOBJ keep the old values.
            Entity.VAT.VATOBJ = objVAT;

            // Only a non-empty value triggers a database lookup; a missing BOXACC key gives an
            // empty cAccounts without calling the data layer.
            t = getValue("BOXACC");
            if (t != "")
            {
                BOXACC = new cAccounts();
                // TryParse leaves bb at 0 for non-numeric text, so a stored "A12" looks up account
                // number 0 instead of throwing.
                int bb = 0;  int.TryParse(t, out bb);
                BOXACC.Account_Number =bb;
                // The lookup object is replaced by whatever getAccount returns, so BOXACC ends up
                // as the returned object rather than the one built above.
                BOXACC = new DAL.Accounting.Accounts().getAccount(BOXACC);
            }
            else
                BOXACC = new cAccounts();

            // Same pattern as BOXACC: parse the number, look up the account, or fall back to an
            // empty cAccounts.
            t = getValue("BANKACC");
            if (t != "")
            {
                BANKACC = new cAccounts();
                int bb = 0; int.TryParse(t, out bb);
                BANKACC.Account_Number = bb;
                BANKACC = new DAL.Accounting.Accounts().getAccount(BANKACC);
            }
            else
                BANKACC = new cAccounts();

            // Same pattern again for BANKTRACC.
            t = getValue("BANKTRACC");
            if (t != "")
            {
                BANKTRACC = new cAccounts();
                int bb = 0; int.TryParse(t, out bb);
                BANKTRACC.Account_Number = bb;
                BANKTRACC = new DAL.Accounting.Accounts().getAccount(BANKTRACC);
            }
            else
                BANKTRACC = new cAccounts();

            // InBonus and OutBonus are stored under the upper-case keys INBONUS and OUTBONUS; the
            // lookup is case-sensitive.
            t = getValue("INBONUS");
            if (t != "")
                InBonus = bool.Parse(t);
            else
                InBonus = false;

            t = getValue("OUTBONUS");
            if (t != "")
                OutBonus = bool.Parse(t);
            else
                OutBonus = false;

            t = getValue("INVNOTE");
            if (t != "")
                INVNOTE = bool.Parse(t);
            else
                INVNOTE = false;

            t = getValue("Expired");
            if (t != "")
                Expired = bool.Parse(t);
            else
                Expired = false;

            // Kept as the stored text; defaults to "YYYYMM" when missing.
            t = getValue("ExpFrmt");
            if (t != "")
                ExpFrmt = t;
            else
                ExpFrmt = "YYYYMM";

            t = getValue("POBARDELT");
            if (t != "")
                POBARDELT = bool.Parse(t);
            else
                POBARDELT = false;

            t = getValue("FRCREMOVE");
            if (t != "")
                FRCREMOVE = bool.Parse(t);
            else
                FRCREMOVE = false;

            t = getValue("POCLSDAY");
            if (t != "")
                POCLSDAY = bool.Parse(t);
            else
                POCLSDAY = false;

            t = getValue("ATITMSRSH");
            if (t != "")
                ATITMSRSH = bool.Parse(t);
            else
                ATITMSRSH = false;

            // Defaults to 3 when ATOSRLEN is missing.
            t = getValue("ATOSRLEN");
            if (t != "")
                ATOSRLEN = int.Parse(t);
            else
                ATOSRLEN = 3;

            t = getValue("AUTOF1");
            if (t != "")
                AUTOF1 = bool.Parse(t);
            else
                AUTOF1 = false;

            // The key GUIITMCT feeds GUIMNUITMCOUNT, defaulting to 12.
            t = getValue("GUIITMCT");
            if (t != "")
                GUIMNUITMCOUNT = int.Parse(t);
            else
                GUIMNUITMCOUNT = 12;

            t = getValue("GUIINVCOT");
            if (t != "")
                GUIINVCOT = int.Parse(t);
            else
                GUIINVCOT = 1;

            t = getValue("SIDEMNU");
            if (t != "")
                SIDEMNU = int.Parse(t);
            else
                SIDEMNU = 1;

            t = getValue("SCALESHORT");
            if (t != "")
                SCALESHORT = bool.Parse(t);
            else
                SCALESHORT = false;

            t = getValue("POUNITM");
            if (t != "")
                POUNITM = bool.Parse(t);
            else
                POUNITM = false;

            t = getValue("AccSt2");
            if (t != "")
                AccSt2 = bool.Parse(t);
            else
                AccSt2 = false;

            t = getValue("POSDTLMT");
            if (t != "")
                POSDTLMT = bool.Parse(t);
            else
                POSDTLMT = false;

            t = getValue("ckbpric");
            if (t != "")
                ckbpric = bool.Parse(t);
            else
                ckbpric = false;

            // The key SPIVAT feeds SalesPriceIncVAT, defaulting to false.
            t = getValue("SPIVAT");
            if (t != "")
                SalesPriceIncVAT = bool.Parse(t);
            else
                SalesPriceIncVAT = false;

            t = getValue("STKALERT");
            if (t != "")
                STKALERT = bool.Parse(t);
            else
                STKALERT = false;

            t = getValue("POSRETDIC");
            if (t != "")
                POSRETDIC = bool.Parse(t);
            else
                POSRETDIC = false;

            t = getValue("POSCALC");
            if (t != "")
                POSCALC = bool.Parse(t);
            else
                POSCALC = true;

            t = getValue("GPOSCALC");
            if (t != "")
                GPOSCALC = bool.Parse(t);
            else
                GPOSCALC = true;

            t = getValue("InvTooMnu");
            if (t != "")
                InvTooMnu = bool.Parse(t);
            else
                InvTooMnu = false;

            t = getValue("ChgePerDt");
            if (t != "")
                ChgePerDt = bool.Parse(t);
            else
                ChgePerDt = false;

            // Defaults to 5 when TrAccLn is missing.
            t = getValue("TrAccLn");
            if (t != "")
                TrAccLn = int.Parse(t);
            else
                TrAccLn = 5;

            t = getValue("ATOJRPST");
            if (t != "")
                ATOJRPST = bool.Parse(t);
            else
                ATOJRPST = true;

            // Read late in the sequence, so a malformed earlier setting leaves ACCSYSTEM unset on
            // that call.
            t = getValue("ACCSYSTEM");
            if (t != "")
                ACCSYSTEM = char.Parse(t);
            else
                ACCSYSTEM = 'S';

            t = getValue("DGFONT");
            if (t != "")
                DGFONT = t;
            else
                DGFONT = "";

            t = getValue("DGITMW");
            if (t != "")
                DGITMW = int.Parse(t);
            else
                DGITMW = 0;

            t = getValue("DGBW");
            if (t != "")
                DGBW = int.Parse(t);
            else
                DGBW = 0;

            //Shilf Price
            t = getValue("SFW");
            if (t != "")
                SFW = int.Parse(t);
            else
                SFW = 0;

            t = getValue("SFH");
            if (t != "")
                SFH = int.Parse(t);
            else
                SFH = 0;

            t = getValue("SFTM");
            if (t != "")
                SFTM = int.Parse(t);
            else
                SFTM = 0;

            t = getValue("SFBM");
            if (t != "")
                SFBM = int.Parse(t);
            else
                SFBM = 0;

            t = getValue("SFTFT");
            if (t != "")
                SFTFT = t.ToString();
            else
                SFTFT = "";

            t = getValue("SFDSCFT");
            if (t != "")
                SFDSCFT = t.ToString();
            else
                SFDSCFT = "";

            t = getValue("SFPRFT");
            if (t != "")
                SFPRFT = t.ToString();
            else
                SFPRFT = "";

            t = getValue("SFCDFT");
            if (t != "")
                SFCDFT = t.ToString();
            else
                SFCDFT = "";

            // The only setting guarded by try/catch: a malformed SFCOD such as "yes" makes
            // bool.Parse throw, and the catch sets false so loading continues.
            try
            {
                t = getValue("SFCOD");
                if (t != "")
                    SFCOD = bool.Parse(t);
                else
                    SFCOD = false;
            }
            catch
            {
                SFCOD = false;
            }

            t = getValue("SFCMPNME");
            if (t != "")
                SFCMPNME = bool.Parse(t);
            else
                SFCMPNME = false;

            t = getValue("SFLGW");
            if (t != "")
                SFLGW = int.Parse(t);
            else
                SFLGW = 0;

            t = getValue("SFLGH");
            if (t != "")
                SFLGH = int.Parse(t);
            else
                SFLGH = 0;

            t = getValue("SPLOGO");
            if (t != "")
                SPLOGO = bool.Parse(t);
            else
                SPLOGO = false;
            //Shilf Price
                        
            t = getValue("ResDT");
            if (t != "")
                ResDT = t.ToString();
            else
                ResDT = "E";

            t = getValue("ResART");
            if (t != "")
                ResART = bool.Parse(t);
            else
                ResART = false;

            t = getValue("ResARTDY");
            if (t != "")
                ResARTDY = int.Parse(t);
            else
                ResARTDY = 0;
            //SaloonGUI
            t = getValue("GUISYS");
            if (t != "")
                GUISYS = int.Parse(t);
            else
                GUISYS = 0;

            t = getValue("GUIDT");
            if (t != "")
                GUIDT = int.Parse(t);
            else
                GUIDT = 0;

            t = getValue("GUICGDT");
            if (t != "")
                GUICGDT = bool.Parse(t);
            else
                GUICGDT = false;

            t = getValue("GUICSDY");
            if (t != "")
                GUICSDY = bool.Parse(t);
            else
                GUICSDY = false;

            t = getValue("GUIWRKS");
            if (t != "")
                GUIWRKS = bool.Parse(t);
            else
                GUIWRKS = false;

            //SMS
            t = getValue("SMSPVD");
            if (t != "")
                SMSPVD = t.ToString();
            else
                SMSPVD = "";

            t = getValue("SMSUSR");
            if (t != "")
                SMSUSR = t.ToString();
            else
                SMSUSR = "";


            t = getValue("SMSPWD");
            if (t != "")
                SMSPWD = t.ToString();
            else
                SMSPWD = "";


            t = getValue("SMSMOB");
            if (t != "")
                SMSMOB = t.ToString();
            else
                SMSMOB = "";


            t = getValue("SMSSNDR");
            if (t != "")
                SMSSNDR = t.ToString();
            else
                SMSSNDR = "";
            //SMS

            //GUI COLORs
            t = getValue("FRMBGCLR");
            if (t != "")
                FRMBGCLR = int.Parse(t.ToString());
            else
                FRMBGCLR = 0;

            t = getValue("BTNBGCLR");
            if (t != "")
                BTNBGCLR = int.Parse(t.ToString());
            else
                BTNBGCLR = 0;

            t = getValue("TXTBGCLR");
            if (t != "")
                TXTBGCLR = int.Parse(t.ToString());
            else
                TXTBGCLR = 0;
            //GUI COLORs

            //WH
            t = getValue("WH_NO");
            if (t != "")
                WH_NO = int.Parse(t.ToString());
            else
                WH_NO = 0;

            t = getValue("WH_DESC");
            if (t != "")
                WH_DESC = t.ToString();
            else
                WH_DESC = "";

            t = getValue("ISWH");
            if (t != "")
                ISWH = bool.Parse(t);
            else
                ISWH = false;

            t = getValue("cgWH");
            if (t != "")
                cgWH = bool.Parse(t);
            else
                cgWH = false;
            //WH

            t = getValue("FstPay");
            if (t != "")
                FstPay = bool.Parse(t);
            else
                FstPay = false;

            t = getValue("SubCust");
            if (t != "")
                SubCust = bool.Parse(t);
            else
                SubCust = false;

            t = getValue("MCustAcc");
            if (t != "")
                MCustAcc = t.ToString();
            else
                MCustAcc = "";

            t = getValue("POSZeroPR");
            if (t != "")
                POSZeroPR = bool.Parse(t);
            else
                POSZeroPR = false;

            // The key LGOH feeds LogoHight (default 110) and LGOW feeds LogoWidth (default 75).
            t = getValue("LGOH");
            if (t != "")
                LogoHight = int.Parse(t);
            else
                LogoHight = 110;

            t = getValue("LGOW");
            if (t != "")
                LogoWidth = int.Parse(t);
            else
                LogoWidth = 75;

            t = getValue("GVIVPRC");
            if (t != "")
                GVIVPRC = bool.Parse(t);
            else
                GVIVPRC = false;

            t = getValue("BKPATH");
            if (t != "")
                BKPATH = t;
            else
                BKPATH = "";

            t = getValue("EXLPTH");
            if (t != "")
                EXLPTH = t;
            else
                EXLPTH = "";

            // Defaults to the .NET custom pattern "yyyyMMdd": four-digit year, two-digit month and
            // day with no separators.
            t = getValue("DatFT");
            if (t != "")
                DatFT = t.Trim();
            else
                DatFT = "yyyyMMdd";

            // Defaults to "HH:mm:ss", a 24-hour clock with seconds.
            t = getValue("TimFT");
            if (t != "")
                TimFT = t.Trim();
            else
                TimFT = "HH:mm:ss";

            // SoD and SoL are stored under the upper-case keys SOD and SOL.
            t = getValue("SOD");
            if (t != "")
                SoD = t.Trim();
            else
                SoD = "";

            t = getValue("SOL");
            if (t != "")
                SoL = t.Trim();
            else
                SoL = "";

            t = getValue("TIHS");
            if (t != "")
                TIHS = int.Parse(t);
            else
                TIHS = 1;

            t = getValue("MLBLANG");
            if (t != "")
                MLBLANG = bool.Parse(t);
            else
                MLBLANG = false;

            t = getValue("MLBCOMP");
            if (t != "")
                MLBCOMP = bool.Parse(t);
            else
                MLBCOMP = false;

            t = getValue("MLBCOMP");


            t = getValue("MLBBR");
            if (t != "")
                MLBBR = bool.Parse(t);
            else
                MLBBR = false;

            t = getValue("MLBWH");
            if (t != "")
                MLBWH = bool.Parse(t);
            else
                MLBWH = false;

            t = getValue("AUCgPr");
            if (t != "")
                AUCgPr = bool.Parse(t);
            else
                AUCgPr = false;

            t = getValue("PCNGDT");
            if (t != "")
                PCNGDT = bool.Parse(t);
            else
                PCNGDT = false;

            // One of the flags that default to true when missing.
            t = getValue("GUIAUTOVOT");
            if (t != "")
                GUIAUTOVOT = bool.Parse(t);
            else
                GUIAUTOVOT = true;

            t = getValue("VATACC");
            if (t != "")
                VATACC = int.Parse(t);
            else
                VATACC = 0;

            t = getValue("autxtLng");
            if (t != "")
                autxtLng = bool.Parse(t);
            else
                autxtLng = false;

            t = getValue("prtdlg");
            if (t != "")
                prtdlg = bool.Parse(t);
            else
                prtdlg = true;

            // Defaults to 28 rows when rptA4rws is missing.
            t = getValue("rptA4rws");
            if (t != "")
                rptA4rws = int.Parse(t);
            else
                rptA4rws = 28;

            t = getValue("POLINVCK");
            if (t != "")
                POLINVCK = bool.Parse(t);
            else
                POLINVCK = true;

            t = getValue("syncsrv");
            if (t != "")
                syncsrv = bool.Parse(t);
            else
                syncsrv = false;

            // apiurl, appid and seckey are kept as stored text, each "" when missing.
            t = getValue("apiurl");
            if (t != "")
                apiurl = t;
            else
                apiurl = "";

            t = getValue("appid");
            if (t != "")
                appid = t;
            else
                appid = "";

            t = getValue("seckey");
            if (t != "")
                seckey = t;
            else
                seckey = "";

            // Defaults to 10 when synctm is missing; synrsd below uses the same default.
            t = getValue("synctm");
            if (t != "")
                synctm = int.Parse(t);
            else
                synctm = 10;

            t = getValue("chgacsiv");
            if (t != "")
                chgacsiv = bool.Parse(t);
            else
                chgacsiv = false;

            t = getValue("POAUTSK");
            if (t != "")
                POAUTSK = bool.Parse(t);
            else
                POAUTSK = false;

            t = getValue("prtrepth");
            if (t != "")
                prtrepth = bool.Parse(t);
            else
                prtrepth = false;

            t = getValue("encscntr");
            if (t != "")
                encscntr = bool.Parse(t);
            else
                encscntr = false;

            t = getValue("rsd_sys");
            if (t != "")
                rsd_sys = bool.Parse(t);
            else
                rsd_sys = false;

            t = getValue("synrsd");
            if (t != "")
                synrsd = int.Parse(t);
            else
                synrsd = 10;


            t = getValue("CRBLC");
            if (t != "")
                CRBLC = bool.Parse(t);
            else
                CRBLC = false;

            t = getValue("pvedpst");
            if (t != "")
                pvedpst = bool.Parse(t);
            else
                pvedpst = false;

            t = getValue("rsinvvp");
            if (t != "")
                rsinvvp = bool.Parse(t);
            else
                rsinvvp = false;

            t = getValue("rsvdisc");
            if (t != "")
                rsvdisc = bool.Parse(t);
            else
                rsvdisc = false;

            //notedcst
            t = getValue("notedcst");
            if (t != "")
                notedcst = t;
            else
                notedcst = "";

            t = getValue("GPOSDvIv");
            if (t != "")
                GPOSDvIv = bool.Parse(t);
            else
                GPOSDvIv = false;

            t = getValue("GPOSDubltm");
            if (t != "")
                GPOSDubltm = bool.Parse(t);
            else
                GPOSDubltm = false;

            // Defaults to true when CardFixAt is missing.
            t = getValue("CardFixAt");
            if (t != "")
                CardFixAt = bool.Parse(t);
            else
                CardFixAt = true;

            // Parsed as decimal under the current culture; 500 when missing.
            t = getValue("MaxRmd");
            if (t != "")
                MaxRmd = decimal.Parse(t);
            else
                MaxRmd = 500;

            t = getValue("isPharma");
            if (t != "")
                isPharma = bool.Parse(t);
            else
                isPharma = false;

            t = getValue("ZATCA");
            if (t != "")
                ZATCA = bool.Parse(t);
            else
                ZATCA = false;

            // Defaults to true, so with no stored value SInvType is on.
            t = getValue("SInvType");
            if (t != "")
                SInvType = bool.Parse(t);
            else
                SInvType = true;

            t = getValue("CgInvType");
            if (t != "")
                CgInvType = bool.Parse(t);
            else
                CgInvType = false;

            t = getValue("ckNationAdd");
            if (t != "")
                ckNationAdd = bool.Parse(t);
            else
                ckNationAdd = false;

            t = getValue("InvAccSearch");
            if (t != "")
                InvAccSearch = bool.Parse(t);
            else
                InvAccSearch = false;

            t = getValue("prtdaytrns");
            if (t != "")
                prtdaytrns = bool.Parse(t);
            else
                prtdaytrns = false;

            t = getValue("PurEnDat");
            if (t != "")
                PurEnDat = bool.Parse(t);
            else
                PurEnDat = true;

            t = getValue("whtrpric");
            if (t != "")
                whtrpric = bool.Parse(t);
            else
                whtrpric = false;

            t = getValue("Exc2");
            if (t != "")
                Exc2 = bool.Parse(t);
            else
                Exc2 = false;

            // Parsed as decimal; 999 when MaxSQty is missing.
            t = getValue("MaxSQty");
            if (t != "")
                MaxSQty = decimal.Parse(t);
            else
                MaxSQty = 999;

            t = getValue("InvSumTB");
            if (t != "")
                InvSumTB = bool.Parse(t);
            else
                InvSumTB = false;

            t = getValue("CusA4St2");
            if (t != "")
                CusA4St2 = bool.Parse(t);
            else
                CusA4St2 = false;

            t = getValue("cusord");
            if (t != "")
                cusord = bool.Parse(t);
            else
                cusord = false;

            t = getValue("zerbal");
            if (t != "")
                zerbal = bool.Parse(t);
            else
                zerbal = false;

            t = getValue("frcan");
            if (t != "")
                frcan = bool.Parse(t);
            else
                frcan = false;

            t = getValue("DefCur");
            if (t != "")
                DefCur = int.Parse(t);
            else
                DefCur = 0;

            t = getValue("dCurrSyb");
            if (t != "")
                dCurrSyb = bool.Parse(t);
            else
                dCurrSyb = false;

            // Defaults to false, matching the initializer.
            t = getValue("CardIsDef");
            if (t != "")
                CardIsDef = bool.Parse(t);
            else
                CardIsDef = false;

            t = getValue("CardIsDef");
            if (t != "")
                CardIsDef = bool.Parse(t);
            else
                CardIsDef = false;

            t = getValue("ZTCATOREP");
            if (t != "")
                ZTCATOREP = bool.Parse(t);
            else
                ZTCATOREP = false;

            // ZTCREPINT defaults to 30 and ZTCREPMC below to 1, the same as ZTCREPMC's
            // initializer.
            t = getValue("ZTCREPINT");
            if (t != "")
                ZTCREPINT = int.Parse(t);
            else
                ZTCREPINT = 30;

            t = getValue("ZTCREPMC");
            if (t != "")
                ZTCREPMC = int.Parse(t);
            else
                ZTCREPMC = 1;

            t = getValue("GUIDfServ");
            if (t != "")
                GUIDfServ = int.Parse(t);
            else
                GUIDfServ = 0;

            t = getValue("LDscW");
            if (t != "")
                LDscW = int.Parse(t);
            else
                LDscW = 0;

            t = getValue("LDscH");
            if (t != "")
                LDscH = int.Parse(t);
            else
                LDscH = 0;

            t = getValue("LDscTPMRG");
            if (t != "")
                LDscTPMRG = int.Parse(t);
            else
                LDscTPMRG = 0;

            t = getValue("LDscFt");
            if (t != "")
                LDscFt = t;
            else
                LDscFt = "";

            t = getValue("LDscLMRG");
            if (t != "")
                LDscLMRG = int.Parse(t);
            else
                LDscLMRG = 0;


            t = getValue("LDscName");
            if (t != "")
                LDscName = bool.Parse(t);
            else
                LDscName = false;

            t = getValue("LDscNmFt");
            if (t != "")
                LDscNmFt = t;
            else
                LDscNmFt = "";

            t = getValue("LDscLSP");
            if (t != "")
                LDscLSP = int.Parse(t);
            else
                LDscLSP = 0;


            // The GUI size settings default to 100 by 35 for groups and 145 by 75 for items when
            // missing.
            t = getValue("GUIGpW");
            if (t != "")
                GUIGpW = int.Parse(t);
            else
                GUIGpW = 100;

            t = getValue("GUIGpH");
            if (t != "")
                GUIGpH = int.Parse(t);
            else
                GUIGpH = 35;

            t = getValue("GUIItmW");
            if (t != "")
                GUIItmW = int.Parse(t);
            else
                GUIItmW = 145;

            t = getValue("GUIItmH");
            if (t != "")
                GUIItmH = int.Parse(t);
            else
                GUIItmH = 75;

            // GUIItmVer and GUIItmCode both default to true.
            t = getValue("GUIItmVer");
            if (t != "")
                GUIItmVer = bool.Parse(t);
            else
                GUIItmVer = true;

            t = getValue("GUIItmCode");
            if (t != "")
                GUIItmCode = bool.Parse(t);
            else
                GUIItmCode = true;

            t = getValue("GUIItmFnt");
            if (t != "")
                GUIItmFnt = t;
            else
                GUIItmFnt = "";

            // Both logo dimensions default to 150.
            t = getValue("GUILgW");
            if (t != "")
                GUILgW = int.Parse(t);
            else
                GUILgW = 150;

            t = getValue("GUILgH");
            if (t != "")
                GUILgH = int.Parse(t);
            else
                GUILgH = 150;

            // Defaults to 200 when gbImgSz is missing.
            t = getValue("gbImgSz");
            if (t != "")
                gbImgSz = int.Parse(t);
            else
                gbImgSz = 200;
            t = getValue("ImgImgSz");
            if (t != "")
                ItmImgSz = int.Parse(t);
            else
                ItmImgSz = 200;

            t = getValue("GUIGrpFnt");
            if (t != "")
                GUIGrpFnt = t;
            else
                GUIGrpFnt = "";

            t = getValue("GUIGpFtClr");
            if (t != "")
                GUIGpFtClr = int.Parse(t);
            else
                GUIGpFtClr = 0;

            t = getValue("SubGp");
            if (t != "")
                SubGp = int.Parse(t);
            else
                SubGp = 0;

            t = getValue("SerGp");
            if (t != "")
                SerGp = int.Parse(t);
            else
                SerGp = 0;


            // FitnessSystem, A4QRATOTAL and CRACCSLC each default to false.
            t = getValue("FitnessSystem");
            if (t != "")
                FitnessSystem = bool.Parse(t);
            else
                FitnessSystem = false;

            t = getValue("A4QRATOTAL");
            if (t != "")
                A4QRATOTAL = bool.Parse(t);
            else
                A4QRATOTAL = false;

            t = getValue("CRACCSLC");
            if (t != "")
                CRACCSLC = bool.Parse(t);
            else
                CRACCSLC = false;

            //GUIUqCr

            t = getValue("GUIUqCr"); // 10838991
            // Parsed as an integer, with the literal in the else branch as the default when the
            // key is missing.
            if (t != "")
                GUIUqCr = int.Parse(t);
            else
                GUIUqCr = 10838991;

            t = getValue("GUIUqRs"); //7580361
            if (t != "")
                GUIUqRs = int.Parse(t);
            else
                GUIUqRs = 7580361;

            t = getValue("GrByExp");
            if (t != "")
                GrByExp = bool.Parse(t);
            else
                GrByExp = false;
            t = getValue("WHITMSRC");
            if (t != "")
                WHITMSRC = bool.Parse(t);
            else
                WHITMSRC = false;

            t = getValue("A4PayTp");
            if (t != "")
                A4PayTp = bool.Parse(t);
            else
                A4PayTp = false;

            // Defaults to 20 here, while the property initializer is 0, so after loading a missing
            // key gives 20.
            t = getValue("LGOHLM");
            if (t != "")
                LGOHLM = int.Parse(t);
            else
                LGOHLM = 20;

            t = getValue("ThrVATC");
            if (t != "")
                ThrVATC = bool.Parse(t);
            else
                ThrVATC = false;

            t = getValue("TrlCpyTp");
            if (t != "")
                TrlCpyTp = int.Parse(t);
            else
                TrlCpyTp = 0;

            t = getValue("GUIREQFd");
            if (t != "")
                GUIREQFd = bool.Parse(t);
            else
                GUIREQFd = false;

            t = getValue("NtDoubDesc");
            if (t != "")
                NtDoubDesc = bool.Parse(t);
            else
                NtDoubDesc = false;

            // The right and left label margins default to 5 and 10, the same as their
            // initializers.
            t = getValue("LBLRMRG");
            if (t != "")
                LBLRMRG = int.Parse(t);
            else
                LBLRMRG = 5;

            t = getValue("LBLLMRG");
            if (t != "")
                LBLLMRG = int.Parse(t);
            else
                LBLLMRG = 10;

            t = getValue("A4ExNote");
            if (t != "")
                A4ExNote = bool.Parse(t);
            else
                A4ExNote = true;

            // Unlike the other integer settings, this one never throws: TryParse yields 0 for bad
            // text and values of 0 or below are raised to 1. Traces: "3" gives 3, "0" gives 1,
            // "-2" gives 1, "abc" gives 1.
            t = getValue("ZTCCALMTD");
            if (t != "")
            {
                int rt = 1;
                int.TryParse(t, out rt);
                // Guarantees ZTCCALMTD is at least 1 after loading.
                if (rt > 0)
                    ZTCCALMTD = rt;
                else
                    ZTCCALMTD = 1;
            }
            else
                ZTCCALMTD = 1;

            t = getValue("POSF3VAT");
            if (t != "")
                POSF3VAT = bool.Parse(t);
            else
                POSF3VAT = false;

            t = getValue("ATMVoch");
            if (t != "")
                ATMVoch = bool.Parse(t);
            else
                ATMVoch = false;

            t = getValue("ckCstNatAdd");
            if (t != "")
                ckCstNatAdd = bool.Parse(t);
            else
                ckCstNatAdd = false;

            // CrtCOMIT, SPCOMIT and AutInvTyp are flags; COMITACC and COMITOPR are integers
            // defaulting to 0.
            t = getValue("CrtCOMIT");
            if (t != "")
                CrtCOMIT = bool.Parse(t);
            else
                CrtCOMIT = false;

            t = getValue("COMITACC");
            if (t != "")
                COMITACC = int.Parse(t);
            else
                COMITACC = 0;

            t = getValue("COMITOPR");
            if (t != "")
                COMITOPR = int.Parse(t);
            else
                COMITOPR = 0;

            t = getValue("SPCOMIT");
            if (t != "")
                SPCOMIT = bool.Parse(t);
            else
                SPCOMIT = false;

            t = getValue("AutInvTyp");
            if (t != "")
                AutInvTyp = bool.Parse(t);
            else
                AutInvTyp = false;

            // PurACC and ExpACC are kept as text, unlike VATACC and COMITACC, which are parsed as
            // integers.
            t = getValue("PurACC");
            if (t != "")
                PurACC = t;
            else
                PurACC = "";

            t = getValue("ExpACC");
            if (t != "")
                ExpACC = t;
            else
                ExpACC = "";

            // Defaults to "966" when CountryCode is missing.
            t = getValue("CountryCode");
            if (t != "")
                CountryCode = t;
            else
                CountryCode = "966";
            
            //CountryCode
            //waAPI
            t = getValue("waAPI");
            // waAPI, waClientID and waSecKey are kept as stored text, each "" when missing.
            if (t != "")
                waAPI = t;
            else
                waAPI = "";


            t = getValue("waClientID");
            if (t != "")
                waClientID = t;
            else
                waClientID = "";


            t = getValue("waSecKey");
            if (t != "")
                waSecKey = t;
            else
                waSecKey = "";

            t = getValue("custTheme");
            if (t != "")
                custTheme = bool.Parse(t);
            else
                custTheme = false;

            t = getValue("itmnmtl");
            if (t != "")
                itmnmtl = bool.Parse(t);
            else
                itmnmtl = false;

            t = getValue("POSSyncDB");
            if (t != "")
                POSSyncDB = bool.Parse(t);
            else
                POSSyncDB = false;

            // Defaults to true when itmsrchDesc is missing.
            t = getValue("itmsrchDesc");
            if (t != "")
                itmsrchDesc = bool.Parse(t);
            else
                itmsrchDesc = true;

            t = getValue("OthPyDesc");
            if (t != "")
                OthPyDesc = t;
            else
                OthPyDesc = "";

            t = getValue("itmMnCst");
            if (t != "")
                itmMnCst = bool.Parse(t);
            else
                itmMnCst = false;

            // Defaults to true when POSPrtDig is missing.
            t = getValue("POSPrtDig");
            if (t != "")
                POSPrtDig = bool.Parse(t);
            else
                POSPrtDig = true;

            t = getValue("POSSmQty");
            if (t != "")
                POSSmQty = bool.Parse(t);
            else
                POSSmQty = false;

            t = getValue("CrsDrvOpt");
            if (t != "")
                CrsDrvOpt = bool.Parse(t);
            else
                CrsDrvOpt = false;

            t = getValue("SalesPers");
            if (t != "")
                SalesPers = bool.Parse(t);
            else
                SalesPers = false;

            // Parsed as decimal under the current culture; 1000 when missing.
            t = getValue("MaxSPrice");
            if (t != "")
                MaxSPrice = decimal.Parse(t);
            else
                MaxSPrice = 1000;

            t = getValue("POSDigFnt");
            if (t != "")
                POSDigFnt = bool.Parse(t);
            else
                POSDigFnt = false;

            // POSDisQty and NteDsBlnc default to true; ReqInvTit to false.
            t = getValue("POSDisQty");
            if (t != "")
                POSDisQty = bool.Parse(t);
            else
                POSDisQty = true;

            t = getValue("NteDsBlnc");
            if (t != "")
                NteDsBlnc = bool.Parse(t);
            else
                NteDsBlnc = true;

            t = getValue("ReqInvTit");
            if (t != "")
                ReqInvTit = bool.Parse(t);
            else
                ReqInvTit = false;

            // Defaults to 60 when ZTCSedRpR is missing.
            t = getValue("ZTCSedRpR");
            if (t != "")
                ZTCSedRpR = int.Parse(t);
            else
                ZTCSedRpR = 60;

            t = getValue("thrTbRep");
            if (t != "")
                thrTbRep = bool.Parse(t);
            else
                thrTbRep = true;

            t = getValue("MExAccTp");
            if (t != "")
                MExAccTp = int.Parse(t);
            else
                MExAccTp = 0;

            // Defaults to true when UseTransferCost is missing.
            t = getValue("UseTransferCost");
            if (t != "")
                UseTransferCost = bool.Parse(t);
            else
                UseTransferCost = true;

            // Takes any stored text as it is; only the missing case is forced to "WAVG".
            t = getValue("CostMethod");
            if (t != "")
                CostMethod = t;
            else
                CostMethod = "WAVG";

            t = getValue("ChkReturns");
            if (t != "")
                ChkReturns = bool.Parse(t);
            else
                ChkReturns = false;

            t = getValue("PURRETSTK");
            if (t != "")
                PURRETSTK = bool.Parse(t);
            else
                PURRETSTK = false;

            t = getValue("MaxSPrice");
            if (t != "")
                MaxSPrice = decimal.Parse(t);
            else
                MaxSPrice = 1000;

            // Any stored text is accepted; the trailing comment lists the positions the default is
            // chosen from.
            t = getValue("AlertPos");
            if (t != "")
                AlertPos = t;
            else
                AlertPos = "BottomLeft"; //BottomRight,BottomLeft,TopLeft,TopRight

            t = getValue("SysMsgPos");
            if (t != "")
                SysMsgPos = t.Trim();
            else
                SysMsgPos = "BottomLeft"; //BottomRight,BottomLeft,TopLeft,TopRight

            // AnnMnlCls and AtCuSpCd default to true when missing.
            t = getValue("AnnMnlCls");
            if (t != "")
                AnnMnlCls = bool.Parse(t);
            else
                AnnMnlCls = true;

            t = getValue("AtCuSpCd");
            if (t != "")
                AtCuSpCd = bool.Parse(t);
            else
                AtCuSpCd = true;

            t = getValue("POCLSSFT");
            if (t != "")
                POCLSSFT = bool.Parse(t);
            else
                POCLSSFT = false;

            t = getValue("POAUTOSFT");
            if (t != "")
                POAUTOSFT = bool.Parse(t);
            else
                POAUTOSFT = false;

            // The last setting read, so a failure anywhere earlier leaves it at its previous value
            // or initializer.
            t = getValue("PODAYEND");
            if (t != "")
                PODAYEND = int.Parse(t.Trim());
            else
                PODAYEND = 3;
        }

        /// <summary>
        /// Returns the trimmed value of the first row whose trimmed name equals SettingName
        /// exactly, or "" when there is no such row or its value is null or whitespace. The
        /// caller's key is not trimmed and the match is case-sensitive, so "isvat" does not find
        /// "ISVAT". Load_Settings relies on "" meaning "use the default".
        /// </summary>
        private static string getValue(string SettingName)
        {
            // List.Find returns the first match, so with duplicate names only the earliest row
            // counts; a row whose SettingName is null makes Trim throw inside the predicate.
            Entity.AppSetting Ses = AppSetList.Find(x => x.SettingName.Trim() == SettingName);

            // Whitespace-only values count as missing: a value of "  " returns "" and the caller
            // applies its default.
            if ((Ses != null && Ses.SettingValue != null && Ses.SettingValue.Trim() != ""))
            {
                return Ses.SettingValue.Trim();
            }
            else
                return "";
        }
    }
}
