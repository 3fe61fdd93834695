-- The jalrara database: every table that the LINQ to SQL classes map, with the column names
-- exactly as the mapping gives them, in SQLite's dialect (see stubs/System.Data.SqlServerCe).

CREATE TABLE [Real_Estates] (
    [PropertyID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Land] FLOAT,
    [MonthPurchased] NVARCHAR(20),
    [FM_purchasePrice] FLOAT,
    [FM_loanFees] FLOAT,
    [FM_acquisitionCosts] FLOAT,
    [FM_acquisitionCostsCapitalized] BIT,
    [FM_IR] FLOAT,
    [FM_term] FLOAT,
    [FM_amortization] FLOAT,
    [FM_financingLTV] FLOAT,
    [FM_FV] INT,
    [SM_IR] FLOAT,
    [SM_Term] FLOAT,
    [SM_amortization] FLOAT,
    [SM_FV] INT,
    [Sm_LoanAmount] FLOAT,
    [ordinaryIncome] FLOAT,
    [straightLineRecapture] FLOAT,
    [capitalGains ] FLOAT,
    [capRate] FLOAT,
    [costSale] FLOAT,
    [holdPeriod] FLOAT,
    [discountRate] FLOAT,
    [potentialRentalIncome] FLOAT,
    [operatingExpense] FLOAT,
    [otherIncomeGrowthRate] FLOAT,
    [TypeProperty] NVARCHAR(100),
    [VacancyCreditLossPlug] FLOAT,
    [BasisInPartialSale ] FLOAT,
    [ParticipationPaymentonSale] FLOAT,
    [SuspendedLosses] FLOAT,
    [ParticipationPaymentatSale] FLOAT,
    [fundedReserve ] FLOAT,
    [contactID] INT
);

CREATE TABLE [Expenses] ([ExpenseID] INTEGER PRIMARY KEY AUTOINCREMENT, [PropertyID] INT NOT NULL, [ExpenseName] NVARCHAR(100), [YearlyExpense] FLOAT);
CREATE TABLE [Incomes] ([IncomeID] INTEGER PRIMARY KEY AUTOINCREMENT, [PropertyID] INT NOT NULL, [YearlyIncome] FLOAT);
CREATE TABLE [Funded_Reserves] ([FundedReserveID] INTEGER PRIMARY KEY AUTOINCREMENT, [PropertyID] INT NOT NULL, [Yearly] FLOAT NOT NULL);
CREATE TABLE [Capital_Additions] ([CapitalAdditionID] INTEGER PRIMARY KEY AUTOINCREMENT, [PropertyID] INT NOT NULL);
CREATE TABLE [Contacts_RealEstates] ([ContactRealEstateID] INTEGER PRIMARY KEY AUTOINCREMENT, [PropertyID] INT NOT NULL);
CREATE TABLE [CompanyLedgers] ([CompanyLedgerID] INTEGER PRIMARY KEY AUTOINCREMENT, [PropertyID] INT NOT NULL);
CREATE TABLE [Photos] ([PhotoId] INTEGER PRIMARY KEY AUTOINCREMENT, [PropertyId] INT NOT NULL, [PhotoPath] NVARCHAR(4000), [PhotoDescription] NVARCHAR(3000), [IsPhoto] BIT);
CREATE TABLE [Property_Details] ([PropertyDetails_Id] INTEGER PRIMARY KEY AUTOINCREMENT, [PropertyID] INT NOT NULL, [Property_Detail] NVARCHAR(250), [Property_Detail_value] NVARCHAR(4000));
CREATE TABLE [Reports] ([reportID] INTEGER PRIMARY KEY AUTOINCREMENT, [ReportName] NVARCHAR(100), [ReportData] VARBINARY(8000));
CREATE TABLE [Administration] ([Administration_prameter] NVARCHAR(100) NOT NULL PRIMARY KEY, [Administration_value] NVARCHAR(4000));
CREATE TABLE [Contacts] ([CustomerID] INTEGER PRIMARY KEY AUTOINCREMENT, [OutlookID] NVARCHAR(250), [IsActive] BIT, [First_name] NVARCHAR(100), [Last_name] NVARCHAR(100), [Email] NVARCHAR(250), [Email2] NVARCHAR(250), [Mobile_phone] NVARCHAR(50), [Phone] NVARCHAR(50), [Address] NVARCHAR(250), [City] NVARCHAR(100), [State] NVARCHAR(50), [Zip] NVARCHAR(20), [CompanyID] INT);
CREATE TABLE [Companies] ([CompanyID] INTEGER PRIMARY KEY AUTOINCREMENT, [CompanyName] NVARCHAR(250), [CompanyPhone] NVARCHAR(50), [CompanyNotes] NVARCHAR(4000));

-- First-year MACRS rates by month placed in service (mid-month convention), as fractions:
-- residential 27.5-year (IsComercial 0) and nonresidential 39-year (IsComercial 1).
CREATE TABLE [Depreciation] ([Month] NVARCHAR(20), [IsComercial] BIT NOT NULL, [YearAcquired] FLOAT NOT NULL);
INSERT INTO [Depreciation] ([Month], [IsComercial], [YearAcquired]) VALUES
('January', 0, 0.03485),
('February', 0, 0.03182),
('March', 0, 0.02879),
('April', 0, 0.02576),
('May', 0, 0.02273),
('June', 0, 0.01970),
('July', 0, 0.01667),
('August', 0, 0.01364),
('September', 0, 0.01061),
('October', 0, 0.00758),
('November', 0, 0.00455),
('December', 0, 0.00152),
('January', 1, 0.02461),
('February', 1, 0.02247),
('March', 1, 0.02033),
('April', 1, 0.01819),
('May', 1, 0.01605),
('June', 1, 0.01391),
('July', 1, 0.01177),
('August', 1, 0.00963),
('September', 1, 0.00749),
('October', 1, 0.00535),
('November', 1, 0.00321),
('December', 1, 0.00107);
