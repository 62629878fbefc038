-- Settings, company, licence data, years, currencies, books, printers and the lookup lists.
CREATE TABLE AppSettings (
    SettingName nvarchar(50) PRIMARY KEY,
    SettingValue nvarchar(500) NULL
)
GO
CREATE TABLE MCSettings (
    PCID nvarchar(100) NOT NULL,
    SettingName nvarchar(50) NOT NULL,
    SettingValue nvarchar(500) NULL,
    PRIMARY KEY (PCID, SettingName)
)
GO
CREATE TABLE CompanyTable (
    Company_No int PRIMARY KEY,
    Compony_Name nvarchar(200) NULL,
    Compony_Eng_Name nvarchar(200) NULL,
    Compony_Address nvarchar(300) NULL,
    Compony_Eng_Address nvarchar(300) NULL,
    Compony_Phone1 nvarchar(20) NULL,
    Compony_Phone2 nvarchar(20) NULL,
    Compony_Fax nvarchar(20) NULL,
    RegisterNo nvarchar(20) NULL,
    Email nvarchar(100) NULL,
    WebSite nvarchar(100) NULL,
    Branch nvarchar(100) NULL,
    BuildingNumber nvarchar(10) NULL,
    StreetName nvarchar(100) NULL,
    StreetNameEn nvarchar(100) NULL,
    PlotIdentification nvarchar(10) NULL,
    CitySubdivisionName nvarchar(100) NULL,
    CitySubdivisionNameEn nvarchar(100) NULL,
    PostalZone nvarchar(10) NULL,
    CityName nvarchar(100) NULL,
    CityNameEn nvarchar(100) NULL,
    imgLogo varbinary(max) NULL
)
GO
CREATE TABLE UserPermissions (
    User_ID int NOT NULL,
    frmID int NOT NULL,
    frmName nvarchar(100) NULL,
    frmOptions int NOT NULL DEFAULT 0,
    Can_Save bit NOT NULL DEFAULT 0,
    Can_Edit bit NOT NULL DEFAULT 0,
    Can_Delete bit NOT NULL DEFAULT 0,
    Can_Search bit NOT NULL DEFAULT 0,
    Can_Print bit NOT NULL DEFAULT 0
)
GO
-- The licence of each workstation; OLD_COPY marks a copy from before the certificates.
CREATE TABLE Certificates (
    PC_NO nvarchar(100) PRIMARY KEY,
    Certificate nvarchar(max) NULL,
    CT nvarchar(100) NOT NULL DEFAULT '',
    CustID int NOT NULL DEFAULT 0,
    OLD_COPY bit NOT NULL DEFAULT 0
)
GO
-- The forms-level file: FL the levels, SH its hash.
CREATE TABLE AFS (
    FL nvarchar(max) NULL,
    SH nvarchar(100) NULL
)
GO
CREATE TABLE YearsTable (
    year int PRIMARY KEY,
    SecCode nvarchar(50) NULL,
    CurDt datetime NOT NULL
)
GO
CREATE TABLE Currencies (
    Currency_ID int IDENTITY(1,1) PRIMARY KEY,
    Currency_Name nvarchar(50) NULL,
    Currency_Name_En nvarchar(50) NULL,
    Currency_Symbol nvarchar(10) NULL,
    curFont nvarchar(100) NULL,
    Ex_Rate decimal(18,6) NOT NULL DEFAULT 1,
    CurrInfoID int NOT NULL DEFAULT 0
)
GO
-- The debit and credit accounts of each book of an operation.
CREATE TABLE BooksTable (
    Operation_ID int NOT NULL,
    Book_ID int NOT NULL,
    Company_NO int NOT NULL DEFAULT 1,
    Db_ID int NOT NULL DEFAULT 0,
    Cr_ID int NOT NULL DEFAULT 0
)
GO
CREATE TABLE BuyerIdentification (
    code nvarchar(10) PRIMARY KEY,
    DescAr nvarchar(100) NULL,
    DescEn nvarchar(100) NULL,
    Active bit NOT NULL DEFAULT 1
)
GO
CREATE TABLE Logo (
    ID int IDENTITY(1,1) PRIMARY KEY,
    Logo_Files varbinary(max) NULL
)
GO
CREATE TABLE Cars (
    ID int IDENTITY(1,1) PRIMARY KEY,
    CarNumber nvarchar(20) NULL,
    CarType nvarchar(50) NULL
)
GO
CREATE TABLE Drivers (
    ID int IDENTITY(1,1) PRIMARY KEY,
    DriverName nvarchar(100) NULL,
    Phone nvarchar(20) NULL
)
GO
CREATE TABLE Machines (
    MCNO int PRIMARY KEY,
    PC_NO nvarchar(100) NOT NULL
)
GO
CREATE TABLE UpdateFiles (
    ID int IDENTITY(1,1) PRIMARY KEY,
    Ver nvarchar(20) NOT NULL
)
GO
CREATE TABLE SystemsAccountSettings (
    System_ID int NOT NULL,
    ID int NOT NULL,
    Account_ID int NOT NULL
)
GO
-- The layout class and printer of each document type (PrDcTyID 1 invoice ... 9 tax voucher).
CREATE TABLE PrinterSettings (
    PrDcTyID int NOT NULL,
    MOVMNT int NOT NULL DEFAULT 0,
    BOOKNO int NOT NULL DEFAULT 0,
    Class nvarchar(200) NOT NULL,
    PrinterName nvarchar(200) NULL,
    copies smallint NULL
)
GO
INSERT INTO CompanyTable (Company_No, Compony_Name, Compony_Eng_Name, Compony_Address, Compony_Eng_Address, Compony_Phone1, Compony_Fax, RegisterNo, Email,
    BuildingNumber, StreetName, StreetNameEn, PlotIdentification, CitySubdivisionName, CitySubdivisionNameEn, PostalZone, CityName, CityNameEn)
VALUES (1, N'شركة المثال التجارية', N'Example Trading Co.', N'الرياض، حي العليا', N'Al Olaya, Riyadh', N'0110000000', N'0110000001', N'1010000000', N'info@example.com',
    N'1234', N'طريق الملك فهد', N'King Fahd Road', N'5678', N'العليا', N'Al Olaya', N'12345', N'الرياض', N'Riyadh')
GO
-- The year gets its security code from Fix.FixYearSec at the start.
INSERT INTO YearsTable (year, CurDt) VALUES (2023, '2023-01-01 00:00:00')
GO
INSERT INTO UserPermissions (User_ID, frmID, frmName, Can_Save, Can_Edit, Can_Delete, Can_Search, Can_Print) VALUES
(1, 1, N'frmTransfare', 1, 1, 1, 1, 1), (1, 2, N'frmDayReport', 1, 1, 1, 1, 1), (1, 3, N'rptPOS', 1, 1, 1, 1, 1),
(1, 4, N'frmUpdate', 1, 1, 1, 1, 1), (1, 5, N'frmAbout', 1, 1, 1, 1, 1)
GO
INSERT INTO BuyerIdentification (code, DescAr, DescEn) VALUES
('CRN', N'السجل التجاري', N'Commercial Registration'), ('MOM', N'ترخيص وزارة الشؤون البلدية', N'MOMRAH License'),
('MLS', N'ترخيص وزارة الموارد البشرية', N'MHRSD License'), ('700', N'الرقم الموحد 700', N'700 Number'),
('SAG', N'ترخيص وزارة الاستثمار', N'MISA License'), ('NAT', N'الهوية الوطنية', N'National ID'), ('GCC', N'هوية خليجية', N'GCC ID'),
('IQA', N'الإقامة', N'Iqama'), ('PAS', N'جواز السفر', N'Passport'), ('OTH', N'هوية أخرى', N'Other ID')
GO
INSERT INTO PrinterSettings (PrDcTyID, Class, PrinterName, copies) VALUES
(1, 'VALLEVEX.Printing.Invoice.cA4VAT', 'PDF', 1), (2, 'VALLEVEX.Printing.Lables.c50X25', 'PDF', 1),
(3, 'VALLEVEX.Printing.Reports.cThermalSummary', 'PDF', 1), (4, 'VALLEVEX.Printing.Notice.C320Notice', 'PDF', 1),
(5, 'VALLEVEX.Printing.Vouchers.A4Voucher', 'PDF', 1), (6, 'VALLEVEX.Printing.Reservations.cA4', 'PDF', 1),
(7, 'VALLEVEX.Printing.ItemNotes.Custom', 'PDF', 1), (8, 'VALLEVEX.Printing.Reports.cBoxReportThermalPeper', 'PDF', 1),
(9, 'VALLEVEX.Printing.Notice.cVATExpsNote', 'PDF', 1)
GO
-- Every setting that Load_Settings and the print templates read, with the default their code
-- implies (empty where the code keeps its own); VAT is on at 15 %.
INSERT INTO AppSettings (SettingName, SettingValue) VALUES
('RIMCAL', N'False'), ('ISBLOCKED', N'0'), ('PAYMNTAMNT', N'False'), ('BR_ID', N'1'),
('CALENDER', N'E'), ('AutoCode', N'0'), ('CODELEN', N'4'), ('VATLABLE', N'False'),
('ZEROSTOCK', N'False'), ('ENTERTABI', N'False'), ('ENTERTABO', N'False'), ('VATSCALE', N'False'),
('MORINV', N'False'), ('ISPOS', N'False'), ('ROUNDING', N'2'), ('MAXFORM', N'4'), ('DISCTYPE', N'='),
('SCALE', N'55CCCCCPPPPPX'), ('LBLTPMRG', N'0'), ('LBLDNMRG', N'0'), ('LBTF', N''), ('LBDF', N''),
('LBPF', N''), ('INVLINFNT', N''), ('LBH', N'0'), ('LBW', N'0'), ('LBPR', N'True'),
('LBPD', N'True'), ('POPCOST', N'True'), ('POCNGPRC', N'False'), ('ATOACCNO', N'0'),
('ACCNOLEN', N'4'), ('AUTOPEN', N'True'), ('POSDAT', N'0'), ('POEDAT', N'False'),
('POSNAV', N'False'), ('POATOPRT', N'False'), ('TROUND', N'0'), ('LBLVATTXT', N'False'),
('ISVAT', N'True'), ('ITMVAT', N'True'), ('VATNO', N'300000000000003'), ('VATPER', N'15'),
('BOXACC', N''), ('BANKACC', N''), ('BANKTRACC', N''), ('INBONUS', N'False'), ('OUTBONUS', N'False'),
('INVNOTE', N'False'), ('Expired', N'False'), ('ExpFrmt', N'YYYYMM'), ('POBARDELT', N'False'),
('FRCREMOVE', N'False'), ('POCLSDAY', N'False'), ('ATITMSRSH', N'False'), ('ATOSRLEN', N'3'),
('AUTOF1', N'False'), ('GUIITMCT', N'12'), ('GUIINVCOT', N'1'), ('SIDEMNU', N'1'),
('SCALESHORT', N'False'), ('POUNITM', N'False'), ('AccSt2', N'False'), ('POSDTLMT', N'False'),
('ckbpric', N'False'), ('SPIVAT', N'False'), ('STKALERT', N'False'), ('POSRETDIC', N'False'),
('POSCALC', N'True'), ('GPOSCALC', N'True'), ('InvTooMnu', N'False'), ('ChgePerDt', N'False'),
('TrAccLn', N'5'), ('ATOJRPST', N'True'), ('ACCSYSTEM', N'S'), ('DGFONT', N''), ('DGITMW', N'0'),
('DGBW', N'0'), ('SFW', N'0'), ('SFH', N'0'), ('SFTM', N'0'), ('SFBM', N'0'), ('SFTFT', N''),
('SFDSCFT', N''), ('SFPRFT', N''), ('SFCDFT', N''), ('SFCOD', N'False'), ('SFCMPNME', N'False'),
('SFLGW', N'0'), ('SFLGH', N'0'), ('SPLOGO', N'False'), ('ResDT', N'E'), ('ResART', N'False'),
('ResARTDY', N'0'), ('GUISYS', N'0'), ('GUIDT', N'0'), ('GUICGDT', N'False'), ('GUICSDY', N'False'),
('GUIWRKS', N'False'), ('SMSPVD', N''), ('SMSUSR', N''), ('SMSPWD', N''), ('SMSMOB', N''),
('SMSSNDR', N''), ('FRMBGCLR', N'0'), ('BTNBGCLR', N'0'), ('TXTBGCLR', N'0'), ('WH_NO', N'0'),
('WH_DESC', N''), ('ISWH', N'False'), ('cgWH', N'False'), ('FstPay', N'False'),
('SubCust', N'False'), ('MCustAcc', N''), ('POSZeroPR', N'False'), ('LGOH', N'110'), ('LGOW', N'75'),
('GVIVPRC', N'False'), ('BKPATH', N''), ('EXLPTH', N''), ('DatFT', N'yyyyMMdd'),
('TimFT', N'HH:mm:ss'), ('SOD', N''), ('SOL', N''), ('TIHS', N'1'), ('MLBLANG', N'False'),
('MLBCOMP', N'False'), ('MLBBR', N'False'), ('MLBWH', N'False'), ('AUCgPr', N'False'),
('PCNGDT', N'False'), ('GUIAUTOVOT', N'True'), ('VATACC', N'0'), ('autxtLng', N'False'),
('prtdlg', N'True'), ('rptA4rws', N'28'), ('POLINVCK', N'True'), ('syncsrv', N'False'),
('apiurl', N''), ('appid', N''), ('seckey', N''), ('synctm', N'10'), ('chgacsiv', N'False'),
('POAUTSK', N'False'), ('prtrepth', N'False'), ('encscntr', N'False'), ('rsd_sys', N'False'),
('synrsd', N'10'), ('CRBLC', N'False'), ('pvedpst', N'False'), ('rsinvvp', N'False'),
('rsvdisc', N'False'), ('notedcst', N''), ('GPOSDvIv', N'False'), ('GPOSDubltm', N'False'),
('CardFixAt', N'True'), ('MaxRmd', N'500'), ('isPharma', N'False'), ('ZATCA', N'False'),
('SInvType', N'True'), ('CgInvType', N'False'), ('ckNationAdd', N'False'),
('InvAccSearch', N'False'), ('prtdaytrns', N'False'), ('PurEnDat', N'True'), ('whtrpric', N'False'),
('Exc2', N'False'), ('MaxSQty', N'999'), ('InvSumTB', N'False'), ('CusA4St2', N'False'),
('cusord', N'False'), ('zerbal', N'False'), ('frcan', N'False'), ('DefCur', N'0'),
('dCurrSyb', N'False'), ('CardIsDef', N'False'), ('ZTCATOREP', N'False'), ('ZTCREPINT', N'30'),
('ZTCREPMC', N'1'), ('GUIDfServ', N'0'), ('LDscW', N'0'), ('LDscH', N'0'), ('LDscTPMRG', N'0'),
('LDscFt', N''), ('LDscLMRG', N'0'), ('LDscName', N'False'), ('LDscNmFt', N''), ('LDscLSP', N'0'),
('GUIGpW', N'100'), ('GUIGpH', N'35'), ('GUIItmW', N'145'), ('GUIItmH', N'75'),
('GUIItmVer', N'True'), ('GUIItmCode', N'True'), ('GUIItmFnt', N''), ('GUILgW', N'150'),
('GUILgH', N'150'), ('gbImgSz', N'200'), ('ImgImgSz', N'200'), ('GUIGrpFnt', N''),
('GUIGpFtClr', N'0'), ('SubGp', N'0'), ('SerGp', N'0'), ('FitnessSystem', N'False'),
('A4QRATOTAL', N'False'), ('CRACCSLC', N'False'), ('GUIUqCr', N'10838991'), ('GUIUqRs', N'7580361'),
('GrByExp', N'False'), ('WHITMSRC', N'False'), ('A4PayTp', N'False'), ('LGOHLM', N'20'),
('ThrVATC', N'False'), ('TrlCpyTp', N'0'), ('GUIREQFd', N'False'), ('NtDoubDesc', N'False'),
('LBLRMRG', N'5'), ('LBLLMRG', N'10'), ('A4ExNote', N'True'), ('ZTCCALMTD', N'1'),
('POSF3VAT', N'False'), ('ATMVoch', N'False'), ('ckCstNatAdd', N'False'), ('CrtCOMIT', N'False'),
('COMITACC', N'0'), ('COMITOPR', N'0'), ('SPCOMIT', N'False'), ('AutInvTyp', N'False'),
('PurACC', N''), ('ExpACC', N''), ('CountryCode', N'966'), ('waAPI', N''), ('waClientID', N''),
('waSecKey', N''), ('custTheme', N'False'), ('itmnmtl', N'False'), ('POSSyncDB', N'False'),
('itmsrchDesc', N'True'), ('OthPyDesc', N''), ('itmMnCst', N'False'), ('POSPrtDig', N'True'),
('POSSmQty', N'False'), ('CrsDrvOpt', N'False'), ('SalesPers', N'False'), ('MaxSPrice', N'1000'),
('POSDigFnt', N'False'), ('POSDisQty', N'True'), ('NteDsBlnc', N'True'), ('ReqInvTit', N'False'),
('ZTCSedRpR', N'60'), ('thrTbRep', N'True'), ('MExAccTp', N'0'), ('UseTransferCost', N'True'),
('CostMethod', N'WAVG'), ('ChkReturns', N'False'), ('PURRETSTK', N'False'),
('AlertPos', N'BottomLeft'), ('SysMsgPos', N'BottomLeft'), ('AnnMnlCls', N'True'),
('AtCuSpCd', N'True'), ('POCLSSFT', N'False'), ('POAUTOSFT', N'False'), ('PODAYEND', N'3'),
('A4CDFS', N'90'), ('A4DSFS', N'240'), ('A4FtAdd', N'False'), ('A4FtEm', N'False'),
('A4FtPh', N'False'), ('A4Ftr', N'False'), ('A4FtRg', N'False'), ('A4FtrY', N'1000'),
('A4InvBFt', N'Thoma,12,True'), ('A4InvHFt', N'Thoma,12,True'),
('A4InvTsFt', N'Traditional Arabic,12,True'), ('A4IvExNFt', N'Segoe UI,9,True'), ('A4LMRG', N'80'),
('A4NtLns', N'True'), ('A4PHD', N'0'), ('A4PRCFRM', N'n2'), ('A4PRFS', N'80'), ('A4QREND', N'False'),
('A4QTFS', N'60'), ('A4RMRG', N'80'), ('a4rptbft', N'Thoma,9,False'),
('a4rptH1ft', N'Traditional Arabic,11,False'), ('a4rptH2ft', N'Traditional Arabic,11,False'),
('a4rpttft', N'Traditional Arabic,10,True'), ('A4SVAT', N'True'), ('A4TOTFRM', N'n2'),
('A4TPMRG', N'0'), ('A4TTFS', N'80'), ('a4Vcbft', N'Tahoma,9,False'),
('a4VcH1ft', N'Traditional Arabic,11,False'), ('a4VcH2ft', N'Traditional Arabic,11,False'),
('a4Vctft', N'Traditional Arabic,10,True'), ('CA4St2fnt', N'Traditional Arabic,11,True'),
('ckA4RS', N''), ('DtMCODE_X', N'0'), ('DtMDESC_X', N'0'), ('DtMDisY', N'0'), ('DtMDL1Y', N'0'),
('DtMHIA_X', N'0'), ('DtMHIA_Y', N'0'), ('DtMHICA_X', N'0'), ('DtMHICA_Y', N'0'),
('DtMHICN_X', N'0'), ('DtMHICN_Y', N'0'), ('DtMHID_X', N'0'), ('DtMHID_Y', N'0'), ('DtMHIN_X', N'0'),
('DtMHIN_Y', N'0'), ('DtMHINt_X', N'0'), ('DtMHINt_Y', N'0'), ('DtMHIT_X', N'0'), ('DtMHIT_Y', N'0'),
('DtMInvBFt', N'Thoma,12,True'), ('DtMInvHdFt', N''), ('DtMInvTsFt', N''), ('DtMLNO_X', N'0'),
('DtMNetY', N'0'), ('DtMPrc_X', N'0'), ('DtMQR_X', N'0'), ('DtMQR_Y', N'0'), ('DtMQty_X', N'0'),
('DtMTo1Y', N'0'), ('DtMTot2Y', N'0'), ('DtMTot_X', N'0'), ('DtMTotX', N'0'), ('DtMTWrd_X', N'0'),
('DtMTWrd_Y', N'0'), ('DtMUnt_X', N'0'), ('DtMVAT_X', N'0'), ('DtMVatY', N'0'), ('ExLogLoc', N'0'),
('hdArL1ft', N''), ('hdArL2ft', N''), ('HDBRD', N'False'), ('hdEnL1ft', N''), ('hdEnL2ft', N''),
('HDLGOH', N'110'), ('HDLGOW', N'75'), ('HExLogo', N'75'), ('INVLIN01', N''), ('INVLIN02', N''),
('INVLIN03', N''), ('INVLIN04', N''), ('INVLIN05', N''), ('INVTEFONT', N''), ('INVTFONT', N''),
('ISTAX1', N''), ('KArFont', N''), ('KEnFont', N'Times New Roman,9,True'),
('KNoteFont', N'Times New Roman,9,True'), ('KQtyFont', N'Times New Roman,9,True'), ('LBNAME', N''),
('MXA4IVLN', N'30'), ('MXDtMIVLN', N'20'), ('QRHight', N'100'), ('QRPixel', N'35'),
('QRWidth', N'100'), ('rsd_psrd', N''), ('rsd_usr', N''), ('TAX1ACC', N''), ('TAX1DESC', N''),
('TAX1PER', N''), ('ThCodeCo', N''), ('ThIncVL', N'True'), ('ThrBrcTp', N'False'),
('ThrDtTbl', N'False'), ('thrinvtb', N''), ('ThrZTBRDN', N'False'), ('ThVATINV', N''),
('ThVATPRIC', N''), ('tinvlm', N''), ('tinvrm', N''), ('TrInvBFt', N'Thoma,12,True'),
('TrInvEBFt', N'Times New Roman,8,True'), ('TrInvHFt', N'Thoma,12,True'),
('TrInvTsFt', N'Times New Roman,9,True'), ('TrIvAdrFt', N'Times New Roman,9,True'),
('TrIvComFt', N'Times New Roman,9,True'), ('TrIvPhsFnt', N'Times New Roman,9,True'),
('TrIvVATFt', N'Times New Roman,9,True'), ('trpa4lm', N''), ('trpa4rm', N''),
('trptbft', N'Thoma,9,False'), ('trptH1ft', N'Traditional Arabic,11,False'),
('trptH2ft', N'Traditional Arabic,11,False'), ('trptlm', N''), ('trptrm', N''),
('trpttft', N'Traditional Arabic,10,True'), ('VoA4FtAdd', N''), ('VoA4FtEm', N''), ('VoA4FtPh', N''),
('VoA4Ftr', N''), ('VoA4FtrY', N''), ('Voa4lm', N''), ('VoA4PHD', N''), ('Voa4rm', N''),
('VoA4TPMRG', N''), ('VoLandSp', N''), ('VoMXA4LN', N''), ('WExLogo', N'75')
GO
-- Whether quotations turn into customer orders (OtherSettings).
INSERT INTO AppSettings (SettingName, SettingValue) VALUES ('QUTORD', N'False')
GO
