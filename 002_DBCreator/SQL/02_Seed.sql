-- The plainest data the program starts with.
INSERT INTO LogActions (ID, Action_Desc) VALUES (1, N'إضافة')
INSERT INTO LogActions (ID, Action_Desc) VALUES (2, N'حفظ')
INSERT INTO LogActions (ID, Action_Desc) VALUES (3, N'تعديل')
INSERT INTO LogActions (ID, Action_Desc) VALUES (4, N'حذف')
INSERT INTO LogActions (ID, Action_Desc) VALUES (5, N'طباعة')
GO
INSERT INTO OperationsTable (Operation_ID, Operation_Ar_Name, Operation_Type, BOX_Affect) VALUES (1, N'فاتورة مبيعات آجلة', '+', ' ')
INSERT INTO OperationsTable (Operation_ID, Operation_Ar_Name, Operation_Type, BOX_Affect) VALUES (2, N'مرتجع مبيعات آجل', '-', ' ')
INSERT INTO OperationsTable (Operation_ID, Operation_Ar_Name, Operation_Type, BOX_Affect) VALUES (3, N'فاتورة مشتريات نقدية', '+', '-')
INSERT INTO OperationsTable (Operation_ID, Operation_Ar_Name, Operation_Type, BOX_Affect) VALUES (4, N'مرتجع مشتريات نقدي', '-', '+')
INSERT INTO OperationsTable (Operation_ID, Operation_Ar_Name, Operation_Type, BOX_Affect) VALUES (5, N'سند قبض', '+', '+')
INSERT INTO OperationsTable (Operation_ID, Operation_Ar_Name, Operation_Type, BOX_Affect) VALUES (6, N'سند صرف', '-', '-')
INSERT INTO OperationsTable (Operation_ID, Operation_Ar_Name, Operation_Type, BOX_Affect) VALUES (7, N'فاتورة مشتريات آجلة', '+', ' ')
INSERT INTO OperationsTable (Operation_ID, Operation_Ar_Name, Operation_Type, BOX_Affect) VALUES (13, N'قيد افتتاحي', '+', ' ')
INSERT INTO OperationsTable (Operation_ID, Operation_Ar_Name, Operation_Type, BOX_Affect) VALUES (20, N'مرتجع مشتريات آجل', '-', ' ')
INSERT INTO OperationsTable (Operation_ID, Operation_Ar_Name, Operation_Type, BOX_Affect) VALUES (22, N'تحويل مخزني', '+', ' ')
INSERT INTO OperationsTable (Operation_ID, Operation_Ar_Name, Operation_Type, BOX_Affect) VALUES (23, N'صادر تحويل', '-', ' ')
INSERT INTO OperationsTable (Operation_ID, Operation_Ar_Name, Operation_Type, BOX_Affect) VALUES (24, N'وارد تحويل', '+', ' ')
INSERT INTO OperationsTable (Operation_ID, Operation_Ar_Name, Operation_Type, BOX_Affect) VALUES (26, N'فاتورة مبيعات نقدية', '+', '+')
INSERT INTO OperationsTable (Operation_ID, Operation_Ar_Name, Operation_Type, BOX_Affect) VALUES (27, N'مرتجع مبيعات نقدي', '-', '-')
GO
INSERT INTO UsersTable (Full_Name) VALUES (N'مدير النظام')
GO
