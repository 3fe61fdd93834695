using System;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrara.Tests
{
    /// <summary>
    /// Makes a fresh database from the schema file once a run, at the path that the tests' config
    /// names, and stores the properties that the tests share.
    /// </summary>
    public static class Database
    {
        private static bool created;

        public static void Create()
        {
            if (created)
                return;
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            File.Delete("jalrara-tests.sdf");
            new SdDB(Utils.ConnectionString).ExecuteCommand(File.ReadAllText("Schema.sql"));
            created = true;
        }

        /// <summary>
        /// Stores the property and reads it back through a new SdDB.
        /// </summary>
        public static Real_Estates StoreAndReadBack(Real_Estates property)
        {
            Create();
            var db = new SdDB(Utils.ConnectionString);
            db.GetTable<Real_Estates>().InsertOnSubmit(property);
            db.SubmitChanges();
            return new SdDB(Utils.ConnectionString).GetTable<Real_Estates>().Single(P => P.PropertyID == property.PropertyID);
        }

        /// <summary>
        /// A residential property bought in March for 1,000,000 with 75% financed at 6% over 30
        /// years (term 10) and a second loan of 50,000 at 8% over 15 years (term 3), held 5 years.
        /// </summary>
        public static Real_Estates NewProperty()
        {
            var property = new Real_Estates
            {
                Land = 0.2, MonthPurchased = "March", TypeProperty = "Residential",
                FM_purchasePrice = 1000000, FM_loanFees = 10000, FM_acquisitionCosts = 20000, FM_acquisitionCostsCapitalized = false,
                FM_financingLTV = 0.75, FM_IR = 0.06, FM_amortization = 30, FM_term = 10,
                Sm_LoanAmount = 50000, SM_IR = 0.08, SM_amortization = 15, SM_Term = 3,
                PotentialRentalIncome = 150000, VacancyCreditLossPlug = 0.05, OtherIncomeGrowthRate = 0.03, OperatingExpense = 0.02,
                HoldPeriod = 5, DiscountRate = 0.1, OrdinaryIncome = 0.35, CapitalGains = 0.15, StraightLineRecapture = 0.25,
                CapRate = 0.08, CostSale = 0.06
            };
            property.Incomes.Add(new Incomes { YearlyIncome = 5000 });
            property.Incomes.Add(new Incomes { YearlyIncome = 1000 });
            property.Expenses.Add(new Expenses { ExpenseName = "Non-reimbursable Utilities", YearlyExpense = 3000 });
            property.Expenses.Add(new Expenses { ExpenseName = "Maintenance/Repair/Other", YearlyExpense = 6000 });
            property.Expenses.Add(new Expenses { ExpenseName = "Management", YearlyExpense = 7500 });
            property.Expenses.Add(new Expenses { ExpenseName = "Real Estate Taxes", YearlyExpense = 12000 });
            property.Expenses.Add(new Expenses { ExpenseName = "Insurance", YearlyExpense = 4000 });
            property.Funded_Reserves.Add(new Funded_Reserves { Yearly = 2000 });
            return property;
        }
    }
}
