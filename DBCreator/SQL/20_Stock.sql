-- Items, warehouses, stock, transaction lines, POS shifts and days, promotions, the ledger.
CREATE TABLE UnitsTable (
    Unit_ID int PRIMARY KEY,
    UnitName nvarchar(50) NULL,
    En_UnitName nvarchar(50) NULL
)
GO
CREATE TABLE ItemsTable (
    Item_ID int IDENTITY(1,1) PRIMARY KEY,
    ItemDescription nvarchar(200) NULL,
    ItemDescription_En nvarchar(200) NULL,
    GroupID int NOT NULL DEFAULT 0,
    ItemBPrice decimal(18,3) NOT NULL DEFAULT 0,
    ItemLastCost decimal(18,3) NOT NULL DEFAULT 0,
    ISVAT bit NOT NULL DEFAULT 1,
    isService bit NOT NULL DEFAULT 0,
    LK bit NOT NULL DEFAULT 0,
    SCALE bit NOT NULL DEFAULT 0,
    ItemNote nvarchar(200) NULL
)
GO
-- One row per unit of an item: its code, how many base units it holds and its prices.
CREATE TABLE Barcodes (
    ID int IDENTITY(1,1) PRIMARY KEY,
    Item_ID int NOT NULL,
    barcode nvarchar(50) NOT NULL,
    Unit_ID int NOT NULL,
    QtyinUnite decimal(18,3) NOT NULL DEFAULT 1,
    untspric decimal(18,3) NOT NULL DEFAULT 0,
    untmspric decimal(18,3) NOT NULL DEFAULT 0,
    HSPrice decimal(18,3) NOT NULL DEFAULT 0
)
GO
CREATE TABLE Wherehouses (
    wh_no int PRIMARY KEY,
    wh_desc nvarchar(100) NULL
)
GO
-- Base units on hand, rebuilt from the lines by the stock update.
CREATE TABLE ItemStock (
    Item_ID int NOT NULL,
    WH_NO int NOT NULL,
    Stock decimal(18,3) NOT NULL DEFAULT 0
)
GO
CREATE TABLE TransactionsDetails (
    ID int IDENTITY(1,1) PRIMARY KEY,
    Transaction_ID int NOT NULL,
    Operation_ID int NOT NULL,
    ISSYEAR int NOT NULL,
    ISSDAT int NOT NULL DEFAULT 0,
    INVNO int NOT NULL DEFAULT 0,
    INVLN int NOT NULL DEFAULT 0,
    Item_ID int NOT NULL,
    Item_Code nvarchar(50) NULL,
    ItemDescription nvarchar(200) NULL,
    UnitName nvarchar(50) NULL,
    Item_Note nvarchar(500) NULL,
    WH_NO int NOT NULL DEFAULT 0,
    Expired int NOT NULL DEFAULT 0,
    isSent int NOT NULL DEFAULT 0,
    Item_Cost decimal(18,3) NOT NULL DEFAULT 0,
    Item_Price decimal(18,3) NOT NULL DEFAULT 0,
    Item_qty decimal(18,3) NOT NULL DEFAULT 0,
    Unit_Qty decimal(18,3) NOT NULL DEFAULT 1,
    Item_Total decimal(18,3) NOT NULL DEFAULT 0,
    Item_Discount decimal(18,3) NOT NULL DEFAULT 0,
    VAT decimal(18,3) NOT NULL DEFAULT 0,
    VATAMT decimal(18,3) NOT NULL DEFAULT 0,
    bonus decimal(18,3) NOT NULL DEFAULT 0,
    Item_Min_Price decimal(18,3) NOT NULL DEFAULT 0,
    TAX1 decimal(18,3) NOT NULL DEFAULT 0,
    TAX1LIN decimal(18,3) NOT NULL DEFAULT 0,
    Item_SN nvarchar(50) NULL,
    Item_BN nvarchar(50) NULL,
    RegisterNO nvarchar(50) NULL,
    S_Date datetime NULL,
    E_Date datetime NULL
)
GO
-- POS shifts per machine and day (shftDAY is yyMMdd); Status -1 is open, 0 closed.
CREATE TABLE POCLSPRD (
    ID int IDENTITY(1,1) PRIMARY KEY,
    MCNO int NOT NULL,
    Shift int NOT NULL,
    shftYEAR int NOT NULL,
    shftDAY int NOT NULL,
    Status int NOT NULL,
    ISSDAT int NOT NULL DEFAULT 0
)
GO
-- POS business days per machine; CLOSED 0 is open, 1 closed.
CREATE TABLE POCLSDAY (
    ID int IDENTITY(1,1) PRIMARY KEY,
    MCNO nvarchar(20) NOT NULL,
    shftYEAR int NOT NULL,
    shftDAY int NOT NULL,
    ISSDAT int NOT NULL DEFAULT 0,
    CLOSED int NOT NULL DEFAULT 0
)
GO
CREATE TABLE STPROHD (
    PRONO int IDENTITY(1,1) PRIMARY KEY,
    PRODESC nvarchar(200) NULL,
    FDATE int NOT NULL,
    TDATE int NOT NULL
)
GO
CREATE TABLE STPRODT (
    ID int IDENTITY(1,1) PRIMARY KEY,
    PRONO int NOT NULL,
    ITMCODE nvarchar(50) NOT NULL,
    PROPRIC decimal(18,3) NOT NULL
)
GO
-- Each posted document once under its Cr account and once under its Dt account, at its full value.
CREATE VIEW QLedger AS
SELECT Transaction_ID, Cr_Account_ID AS Account_ID, Customer_ID, issyear, Transaction_Dates, Operation_ID, Transaction_Amount + VATLIN + TAX1AMT AS Cr, 0 AS Db
FROM TransactionsTable WHERE IsPosted = 1
UNION ALL
SELECT Transaction_ID, Dt_Account_ID, Customer_ID, issyear, Transaction_Dates, Operation_ID, 0, Transaction_Amount + VATLIN + TAX1AMT
FROM TransactionsTable WHERE IsPosted = 1
GO
INSERT INTO UnitsTable (Unit_ID, UnitName, En_UnitName) VALUES (1, N'حبة', 'Piece')
INSERT INTO UnitsTable (Unit_ID, UnitName, En_UnitName) VALUES (2, N'كرتون', 'Carton')
INSERT INTO UnitsTable (Unit_ID, UnitName, En_UnitName) VALUES (3, N'كيلو', 'Kg')
INSERT INTO UnitsTable (Unit_ID, UnitName, En_UnitName) VALUES (4, N'خدمة', 'Service')
GO
INSERT INTO ItemsTable (ItemDescription, ItemDescription_En, ItemBPrice, ItemLastCost) VALUES (N'مياه 330 مل', 'Water 330 ml', 0.5, 0.55)
INSERT INTO ItemsTable (ItemDescription, ItemDescription_En, ItemBPrice, ItemLastCost, SCALE) VALUES (N'جبن أبيض', 'White cheese', 25, 26, 1)
INSERT INTO ItemsTable (ItemDescription, ItemDescription_En, isService) VALUES (N'توصيل', 'Delivery', 1)
GO
INSERT INTO Barcodes (Item_ID, barcode, Unit_ID, QtyinUnite, untspric, untmspric, HSPrice) VALUES (1, '6281000000011', 1, 1, 1, 0.9, 0.95)
INSERT INTO Barcodes (Item_ID, barcode, Unit_ID, QtyinUnite, untspric, untmspric, HSPrice) VALUES (1, '6281000000028', 2, 12, 11, 10, 10.5)
INSERT INTO Barcodes (Item_ID, barcode, Unit_ID, QtyinUnite, untspric, untmspric, HSPrice) VALUES (2, '10001', 3, 1, 40, 35, 38)
INSERT INTO Barcodes (Item_ID, barcode, Unit_ID, QtyinUnite, untspric, untmspric, HSPrice) VALUES (3, 'SRV01', 4, 1, 15, 15, 15)
GO
INSERT INTO Wherehouses (wh_no, wh_desc) VALUES (1, N'المستودع الرئيسي')
INSERT INTO Wherehouses (wh_no, wh_desc) VALUES (2, N'مستودع المعرض')
GO
INSERT INTO AccountsTable (Account_Number, Account_Name) VALUES (12010001, N'عميل آجل')
INSERT INTO AccountsTable (Account_Number, Account_Name) VALUES (22010001, N'مورد آجل')
GO
