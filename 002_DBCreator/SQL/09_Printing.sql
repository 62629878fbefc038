-- Printing: the extra invoice logos, and the cars and drivers an invoice may name.
CREATE TABLE LogosTable (ID int IDENTITY(1,1) PRIMARY KEY, Logo_Files varbinary(max) NOT NULL)
GO
CREATE TABLE CarsTable (CarID int IDENTITY(1,1) PRIMARY KEY, CarNumber nvarchar(50), CarType nvarchar(100))
GO
CREATE TABLE DriversTable (DriverID int IDENTITY(1,1) PRIMARY KEY, DriverName nvarchar(100), Phone nvarchar(50) DEFAULT '')
GO
