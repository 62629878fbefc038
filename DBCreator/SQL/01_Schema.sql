-- The program's database on SQL Server: tables, views and procedures. Batches end at GO.
CREATE TABLE UsersTable (
    ID int IDENTITY(1,1) PRIMARY KEY,
    Full_Name nvarchar(100) NULL,
    User_Name nvarchar(50) NOT NULL DEFAULT '',
    User_Password nvarchar(100) NULL,
    Box_Acc_ID int NOT NULL DEFAULT 0
)
GO
CREATE TABLE LogActions (
    ID int PRIMARY KEY,
    Action_Desc nvarchar(100) NULL
)
GO
CREATE TABLE UserLogs (
    ID int IDENTITY(1,1) PRIMARY KEY,
    UserID int NOT NULL,
    MCNO nvarchar(20) NULL,
    Action_ID int NOT NULL,
    DT datetime NOT NULL,
    LogNote nvarchar(500) NULL,
    Form_Title nvarchar(200) NULL
)
GO
CREATE TABLE OperationsTable (
    Operation_ID int PRIMARY KEY,
    Operation_Ar_Name nvarchar(100) NULL,
    Operation_Type nvarchar(1) NULL,
    BOX_Affect nvarchar(1) NULL,
    Active_Account nvarchar(1) NOT NULL DEFAULT '',
    ISVAT bit NOT NULL DEFAULT 0,
    Active bit NOT NULL DEFAULT 1
)
GO
CREATE TABLE AccountsTable (
    Account_ID int IDENTITY(1,1) PRIMARY KEY,
    Account_Number int NOT NULL,
    Account_Name nvarchar(200) NULL,
    Account_Name_En nvarchar(200) NULL,
    isMain bit NOT NULL DEFAULT 0,
    levelid int NOT NULL DEFAULT 0,
    parentid int NOT NULL DEFAULT 0,
    CR_ALLOW bit NOT NULL DEFAULT 0,
    CR_LMT decimal(18,3) NOT NULL DEFAULT 0,
    Account_State nvarchar(1) NULL,
    VATNO nvarchar(20) NULL,
    Mobile_Number nvarchar(20) NULL,
    IdentificationCode nvarchar(10) NULL,
    BuildingNumber nvarchar(10) NULL,
    StreetName nvarchar(100) NULL,
    PlotIdentification nvarchar(10) NULL,
    CitySubdivisionName nvarchar(100) NULL,
    PostalZone nvarchar(10) NULL,
    CityName nvarchar(100) NULL,
    Address nvarchar(300) NULL
)
GO
CREATE TABLE CustomersTable (
    Customer_ID int IDENTITY(1,1) PRIMARY KEY,
    Customer_Name nvarchar(200) NULL,
    Customer_Mobile nvarchar(20) NULL,
    Customer_Address nvarchar(300) NULL,
    VATNO nvarchar(20) NULL,
    IdentificationCode nvarchar(10) NOT NULL DEFAULT '',
    BuildingNumber nvarchar(10) NULL,
    StreetName nvarchar(100) NULL,
    PlotIdentification nvarchar(10) NULL,
    CitySubdivisionName nvarchar(100) NULL,
    PostalZone nvarchar(10) NULL,
    CityName nvarchar(100) NULL
)
GO
CREATE TABLE SuppliersTable (
    supplier_id int IDENTITY(1,1) PRIMARY KEY,
    SupplierName nvarchar(200) NULL,
    VATNO nvarchar(20) NULL,
    SupplierMobile nvarchar(20) NULL,
    SupplierAddress nvarchar(300) NULL
)
GO
CREATE TABLE TransactionsTable (
    Transaction_ID int IDENTITY(1,1) PRIMARY KEY,
    Transaction_No int NOT NULL,
    Operation_ID int NOT NULL,
    Book_ID int NOT NULL DEFAULT 1,
    issyear int NOT NULL,
    Transaction_Dates int NOT NULL,
    shift int NOT NULL DEFAULT 0,
    shiftDAY int NOT NULL DEFAULT 0,
    Curr_DT datetime NULL,
    Tim nvarchar(10) NULL,
    Company_No int NOT NULL DEFAULT 1,
    MCNO nvarchar(20) NULL,
    Br_ID int NOT NULL DEFAULT 0,
    User_ID int NOT NULL DEFAULT 0,
    Transaction_Title nvarchar(200) NULL,
    Tr_Note nvarchar(500) NULL,
    Transaction_Amount decimal(18,3) NOT NULL DEFAULT 0,
    Transaction_Discount decimal(18,3) NOT NULL DEFAULT 0,
    DISCTYPE nvarchar(1) NULL,
    Transaction_Total decimal(18,3) NOT NULL DEFAULT 0,
    VATLIN decimal(18,3) NOT NULL DEFAULT 0,
    TAX1AMT decimal(18,3) NOT NULL DEFAULT 0,
    Dt_Account_ID int NOT NULL DEFAULT 0,
    Cr_Account_ID int NOT NULL DEFAULT 0,
    Customer_ID int NOT NULL DEFAULT 0,
    supplier_id int NOT NULL DEFAULT 0,
    yorref nvarchar(50) NULL,
    ourref nvarchar(50) NULL,
    IsPosted bit NOT NULL DEFAULT 0,
    VATAMT decimal(18,3) NOT NULL DEFAULT 0,
    TAX1 decimal(18,3) NOT NULL DEFAULT 0,
    Cash_Amount decimal(18,3) NOT NULL DEFAULT 0,
    Card_Amount decimal(18,3) NOT NULL DEFAULT 0,
    Transfare_Amount decimal(18,3) NOT NULL DEFAULT 0,
    PAID decimal(18,3) NOT NULL DEFAULT 0,
    Transfare_Ref nvarchar(50) NULL,
    InvType nvarchar(1) NULL,
    UUID nvarchar(50) NULL,
    Method_ID int NOT NULL DEFAULT 0,
    Ref_ID int NOT NULL DEFAULT 0,
    Currency_ID int NOT NULL DEFAULT 0,
    SALCODE int NOT NULL DEFAULT 0,
    SALNAME nvarchar(100) NULL,
    CostCenterNo int NOT NULL DEFAULT 0,
    ExNote nvarchar(500) NULL,
    PROCODE nvarchar(50) NULL,
    PRODESC nvarchar(200) NULL,
    CarID int NOT NULL DEFAULT 0,
    DriverID int NOT NULL DEFAULT 0,
    OrderNo int NOT NULL DEFAULT 0
)
GO
-- One row per side of each transaction: the debit account with Db, the credit account with Cr.
CREATE VIEW QAccountTransactions AS
SELECT 0 AS Cr, T.Transaction_Amount AS Db, A.Account_Number, O.Operation_Ar_Name, T.Transaction_Title, T.Transaction_Dates, T.issyear
FROM TransactionsTable T, AccountsTable A, OperationsTable O
WHERE T.Dt_Account_ID = A.Account_ID AND T.Operation_ID = O.Operation_ID
UNION ALL
SELECT T.Transaction_Amount, 0, A.Account_Number, O.Operation_Ar_Name, T.Transaction_Title, T.Transaction_Dates, T.issyear
FROM TransactionsTable T, AccountsTable A, OperationsTable O
WHERE T.Cr_Account_ID = A.Account_ID AND T.Operation_ID = O.Operation_ID
GO
CREATE VIEW QAcountsReport AS
SELECT Cr, Db, issyear, Transaction_Dates, Account_Number FROM QAccountTransactions
GO
CREATE VIEW QTransactions AS
SELECT T.Transaction_ID, T.Operation_ID, T.Transaction_No, D.Account_Name AS Dt_Ac_Name, C.Account_Name AS Cr_Ac_Name,
       T.Transaction_Title, T.Transaction_Amount, T.VATLIN, T.Transaction_Dates, T.Company_No,
       T.Customer_ID, T.supplier_id, CU.Customer_Name, S.SupplierName
FROM TransactionsTable T
LEFT JOIN AccountsTable D ON D.Account_ID = T.Dt_Account_ID
LEFT JOIN AccountsTable C ON C.Account_ID = T.Cr_Account_ID
LEFT JOIN CustomersTable CU ON CU.Customer_ID = T.Customer_ID
LEFT JOIN SuppliersTable S ON S.supplier_id = T.supplier_id
GO
-- Returns are negated, so the net columns add up to what was bought less what went back.
CREATE VIEW V_SupplierPurchases_Details AS
SELECT T.supplier_id, S.SupplierName, T.Transaction_Dates, T.Operation_ID, O.Operation_Ar_Name AS OperationName, T.Transaction_No,
       CASE WHEN O.Operation_Type = '-' THEN -T.Transaction_Amount ELSE T.Transaction_Amount END AS NetAmount,
       CASE WHEN O.Operation_Type = '-' THEN -T.VATLIN ELSE T.VATLIN END AS NetVAT,
       CASE WHEN O.Operation_Type = '-' THEN -(T.Transaction_Amount + T.VATLIN) ELSE T.Transaction_Amount + T.VATLIN END AS NetTotalWithVAT
FROM TransactionsTable T, OperationsTable O, SuppliersTable S
WHERE T.Operation_ID = O.Operation_ID AND T.supplier_id = S.supplier_id
GO
-- The ids of getDailyTransactionReport: @Operation 1 takes 26, 27 (cash) and 1, 2 (credit),
-- 2 takes 3, 4 and 7, 20. Return rows are negated.
CREATE PROCEDURE sp_DailyTransactionReport @Operation int, @FromDate int, @ToDate int, @CASH bit, @CREDIT bit, @Return bit
AS
SELECT O.Operation_Ar_Name AS MOVTDESC, A.Account_Name, T.Transaction_No AS TrNO, T.Transaction_Dates AS ISSDAT, T.yorref AS Ref,
       T.Transaction_Title AS [Desc], T.Transaction_Total AS TOTAL, T.Transaction_Discount AS DISC, T.VATLIN AS VATAMT, T.TAX1AMT, T.DISCTYPE, '+' AS OP
FROM TransactionsTable T, AccountsTable A, OperationsTable O
WHERE T.Operation_ID = O.Operation_ID AND T.Dt_Account_ID = A.Account_ID AND T.Transaction_Dates BETWEEN @FromDate AND @ToDate
  AND ((@CASH = 1 AND T.Operation_ID = CASE @Operation WHEN 1 THEN 26 WHEN 2 THEN 3 END)
    OR (@CREDIT = 1 AND T.Operation_ID = CASE @Operation WHEN 1 THEN 1 WHEN 2 THEN 7 END))
UNION ALL
SELECT O.Operation_Ar_Name, A.Account_Name, T.Transaction_No, T.Transaction_Dates, T.ourref,
       T.Transaction_Title, -T.Transaction_Total, -T.Transaction_Discount, -T.VATLIN, -T.TAX1AMT, T.DISCTYPE, '-'
FROM TransactionsTable T, AccountsTable A, OperationsTable O
WHERE T.Operation_ID = O.Operation_ID AND T.Cr_Account_ID = A.Account_ID AND T.Transaction_Dates BETWEEN @FromDate AND @ToDate
  AND @Return = 1
  AND ((@CASH = 1 AND T.Operation_ID = CASE @Operation WHEN 1 THEN 27 WHEN 2 THEN 4 END)
    OR (@CREDIT = 1 AND T.Operation_ID = CASE @Operation WHEN 1 THEN 2 WHEN 2 THEN 20 END))
GO
