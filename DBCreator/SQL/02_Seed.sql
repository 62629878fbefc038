-- The plainest data the program starts with.
INSERT INTO LogActions (ID, Action_Desc) VALUES (1, N'إضافة')
INSERT INTO LogActions (ID, Action_Desc) VALUES (2, N'حفظ')
INSERT INTO LogActions (ID, Action_Desc) VALUES (3, N'تعديل')
INSERT INTO LogActions (ID, Action_Desc) VALUES (4, N'حذف')
INSERT INTO LogActions (ID, Action_Desc) VALUES (5, N'طباعة')
GO
-- Sales are 3 (cash), 4 (its return), 7 (credit), 20 (its return); purchases 26, 27, 1, 2. A cash
-- sale brings money into the box, a cash purchase takes it out. Active_Account is the side the
-- party stands on, as AccountsTool.getActiveAccount and TransactionsReport.getTransAccountsDet
-- read it: Cr for a sale and Dt for its return, Dt for a purchase and Cr for its return.
INSERT INTO OperationsTable (Operation_ID, Operation_Ar_Name, Operation_Type, BOX_Affect, Active_Account, ISVAT) VALUES (1, N'فاتورة مشتريات آجلة', '+', ' ', 'D', 1)
INSERT INTO OperationsTable (Operation_ID, Operation_Ar_Name, Operation_Type, BOX_Affect, Active_Account, ISVAT) VALUES (2, N'مرتجع مشتريات آجل', '-', ' ', 'C', 1)
INSERT INTO OperationsTable (Operation_ID, Operation_Ar_Name, Operation_Type, BOX_Affect, Active_Account, ISVAT) VALUES (3, N'فاتورة مبيعات نقدية', '+', '+', '', 1)
INSERT INTO OperationsTable (Operation_ID, Operation_Ar_Name, Operation_Type, BOX_Affect, Active_Account, ISVAT) VALUES (4, N'مرتجع مبيعات نقدي', '-', '-', '', 1)
INSERT INTO OperationsTable (Operation_ID, Operation_Ar_Name, Operation_Type, BOX_Affect, Active_Account, ISVAT) VALUES (5, N'سند قبض', '+', '+', 'C', 0)
INSERT INTO OperationsTable (Operation_ID, Operation_Ar_Name, Operation_Type, BOX_Affect, Active_Account, ISVAT) VALUES (6, N'سند صرف', '-', '-', 'D', 0)
INSERT INTO OperationsTable (Operation_ID, Operation_Ar_Name, Operation_Type, BOX_Affect, Active_Account, ISVAT) VALUES (7, N'فاتورة مبيعات آجلة', '+', ' ', 'C', 1)
INSERT INTO OperationsTable (Operation_ID, Operation_Ar_Name, Operation_Type, BOX_Affect, Active_Account, ISVAT) VALUES (13, N'قيد افتتاحي', '+', ' ', '', 0)
INSERT INTO OperationsTable (Operation_ID, Operation_Ar_Name, Operation_Type, BOX_Affect, Active_Account, ISVAT) VALUES (20, N'مرتجع مبيعات آجل', '-', ' ', 'D', 1)
INSERT INTO OperationsTable (Operation_ID, Operation_Ar_Name, Operation_Type, BOX_Affect, Active_Account, ISVAT) VALUES (22, N'تحويل مخزني', '+', ' ', '', 0)
INSERT INTO OperationsTable (Operation_ID, Operation_Ar_Name, Operation_Type, BOX_Affect, Active_Account, ISVAT) VALUES (23, N'صادر تحويل', '-', ' ', '', 0)
INSERT INTO OperationsTable (Operation_ID, Operation_Ar_Name, Operation_Type, BOX_Affect, Active_Account, ISVAT) VALUES (24, N'وارد تحويل', '+', ' ', '', 0)
INSERT INTO OperationsTable (Operation_ID, Operation_Ar_Name, Operation_Type, BOX_Affect, Active_Account, ISVAT) VALUES (26, N'فاتورة مشتريات نقدية', '+', '-', '', 1)
INSERT INTO OperationsTable (Operation_ID, Operation_Ar_Name, Operation_Type, BOX_Affect, Active_Account, ISVAT) VALUES (27, N'مرتجع مشتريات نقدي', '-', '+', '', 1)
GO
INSERT INTO UsersTable (Full_Name, User_Name, User_Password) VALUES (N'مدير النظام', 'admin', '8c6976e5b5410415bde908bd4dee15dfb167a9c873fc4bb8a81f6f2ab448a918')
GO
