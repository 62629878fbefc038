-- E-invoice records, reservations, kitchen printers, fitness and RASD.
-- The tax authority's environments: 0 Developer, 1 Simulation, 2 Core; the active one is used.
CREATE TABLE ZatcaAPI (
    API_ID int PRIMARY KEY,
    API_Desc nvarchar(50) NULL,
    ISACTIVE bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE ZatcaCert (
    ID int IDENTITY(1,1) PRIMARY KEY,
    MCNO nvarchar(20) NOT NULL,
    API_ID int NOT NULL,
    CERTIFICATE nvarchar(max) NULL,
    SECRET nvarchar(200) NULL,
    PRIVATEKEY nvarchar(max) NULL
)
GO
CREATE TABLE EInvoice (
    ID int IDENTITY(1,1) PRIMARY KEY,
    ISSYEAR int NOT NULL,
    ISSDAT int NOT NULL,
    MOVMNT int NOT NULL,
    INVNO int NOT NULL,
    MCNO nvarchar(20) NOT NULL,
    UIID nvarchar(50) NULL,
    INVHASH nvarchar(100) NULL,
    ICV int NOT NULL,
    QR nvarchar(max) NULL,
    INVOICE nvarchar(max) NULL,
    INVTYPE nvarchar(1) NOT NULL,
    STATUS nvarchar(1) NOT NULL DEFAULT '0',
    ERRCNT int NOT NULL DEFAULT 0,
    WRNCNT int NOT NULL DEFAULT 0
)
GO
CREATE TABLE ClearedInvoice (
    ID int IDENTITY(1,1) PRIMARY KEY,
    ISSYEAR int NOT NULL,
    MOVMNT int NOT NULL,
    MCNO int NOT NULL,
    ISSDAT int NOT NULL,
    INVNO int NOT NULL,
    INVHASH nvarchar(100) NULL,
    INVOICE nvarchar(max) NULL,
    STATUS nvarchar(20) NULL,
    QR nvarchar(max) NULL
)
GO
CREATE TABLE ZatacMessages (
    ID int IDENTITY(1,1) PRIMARY KEY,
    ISSYEAR int NOT NULL,
    ISSDAT int NOT NULL,
    MCNO int NOT NULL,
    INVNO int NOT NULL,
    MOVMNT int NOT NULL,
    category nvarchar(100) NULL,
    code nvarchar(100) NULL,
    message nvarchar(1000) NULL,
    MType nvarchar(1) NOT NULL
)
GO
CREATE TABLE ReservationsDT (
    Reservation_No int NOT NULL,
    LNNO int NOT NULL,
    ItemCode nvarchar(50) NULL,
    ItemDesc nvarchar(200) NULL,
    ItemUnit nvarchar(50) NULL,
    ItemQty decimal(18,3) NOT NULL DEFAULT 0,
    ItemPrice decimal(18,4) NOT NULL DEFAULT 0,
    VAT decimal(18,4) NOT NULL DEFAULT 0
)
GO
CREATE TABLE GroupsPrinter (
    Group_ID int NOT NULL,
    Printer_Name nvarchar(100) NOT NULL
)
GO
CREATE TABLE MembersFreez (
    ID int IDENTITY(1,1) PRIMARY KEY,
    Member_ID int NOT NULL,
    S_Date datetime NOT NULL,
    E_Date datetime NOT NULL,
    Days int NOT NULL
)
GO
-- MOVMNT: 1 accept, 2 return, 3 sale, 4 sale cancel; XD '0' means no expiry date to send.
CREATE TABLE RSDTransactions (
    TrID int IDENTITY(1,1) PRIMARY KEY,
    ISSYEAR int NOT NULL,
    MOVMNT int NOT NULL,
    INVNO int NOT NULL,
    GLN nvarchar(20) NULL,
    Prescription nvarchar(50) NULL,
    GTIN nvarchar(20) NOT NULL,
    BN nvarchar(20) NULL,
    SN nvarchar(20) NULL,
    XD nvarchar(10) NOT NULL,
    NOTIFICATIONID nvarchar(50) NULL,
    RC nvarchar(10) NULL
)
GO
INSERT INTO ZatcaAPI (API_ID, API_Desc, ISACTIVE) VALUES (0, N'Developer', 1)
INSERT INTO ZatcaAPI (API_ID, API_Desc, ISACTIVE) VALUES (1, N'Simulation', 0)
INSERT INTO ZatcaAPI (API_ID, API_Desc, ISACTIVE) VALUES (2, N'Core', 0)
GO
INSERT INTO GroupsPrinter (Group_ID, Printer_Name) VALUES (1, N'PDF')
GO
