/*
 * Checks the cash-flow projections of the sample property from Database.NewProperty against
 * figures worked by hand. NOI_BTCF and TaxableIncomeATCF lines are looked up by row number and
 * year label. The DataTable views are checked for their columns, row ids and parent links. The
 * first two tests store the property and read it back. The rest change one input on an unsaved
 * property and read the computed results directly.
 */
using System.Data;
using System.Linq;
using Xunit;

namespace jalrara.Tests
{
    /// <summary>
    /// The figures are worked by hand from Database.NewProperty: year 1 rent 150,000 less 5%
    /// vacancy plus 6,000 other income, expenses 32,500 plus 20,000 of expensed acquisition costs,
    /// payments of 4,496.63 and 477.83 a month, depreciation of 800,000 at the March rate.
    /// </summary>
    public class ProjectionTests
    {
        /// <summary>
        /// Single throws unless exactly one line matches the row number and year label, so a
        /// missing or duplicated line fails the test.
        /// </summary>
        private static double Value(System.Collections.Generic.List<NOIBTCF> lines, int no, int year)
        {
            return lines.Single(L => L.NO == no && L.Year == Utils.GetYearName(year)).Value;
        }

        [Fact]
        public void ProjectsTheCashFlowsOfAStoredProperty()
        {
            var property = Database.StoreAndReadBack(Database.NewProperty());

            // 150,000 less 5% vacancy is 142,500. Adding 6,000 of other income and taking off
            // 32,500 of expenses and 20,000 of expensed acquisition costs leaves 96,000.
            Assert.Equal(96000, Value(property.NOI_BTCF, 13, 1), 2);
            // Yearly debt service of both loans. 96,000 less this and the 2,000 reserve gives the
            // 34,306.54 on row 21.
            Assert.Equal(59693.46, Value(property.NOI_BTCF, 14, 1), 2);
            Assert.Equal(34306.54, Value(property.NOI_BTCF, 21, 1), 2);
            // Year 0 outlay: the 200,000 of the price not covered by the 750,000 and 50,000 loans,
            // plus 10,000 of loan fees and 20,000 of acquisition costs.
            Assert.Equal(-230000, Value(property.NOI_BTCF, 21, 0), 2);
            Assert.Equal(-1030000, Value(property.NOI_BTCF, 23, 0), 2);
            // Year 2: 154,500 of rent after 3% growth, less 5% vacancy, plus 6,180 of other
            // income, less 33,150 of expenses after 2% growth, gives 119,805.
            Assert.Equal(119805, Value(property.NOI_BTCF, 13, 2), 2);
            Assert.Equal(34306.54 / 1.1, Value(property.NOI_BTCF, 22, 1), 2);

            Assert.Equal(96000, Value(property.TaxableIncomeATCF, 16, 1), 2);
            // 800,000 at the March first-year rate of 0.02879 is 23,032. At the full-year rate of
            // 0.036365 it is 29,092 in year 2.
            Assert.Equal(23032, Value(property.TaxableIncomeATCF, 9, 1), 2);
            Assert.Equal(29092, Value(property.TaxableIncomeATCF, 9, 2), 2);
            Assert.Equal(23283.55, property.TaxableIncomeATCF.Single(L => L.IncomeName == "Real Estate Taxable Income" && L.Year == "Year 01").Value, 2);
            // 34,306.54 less 35% of the 23,283.55 of taxable income.
            Assert.Equal(26157.30, property.TaxableIncomeATCF.Single(L => L.IncomeName == "Cash Flow After Taxes" && L.Year == "Year 01").Value, 2);

            DataTable table = property.NOI_BTCFTable;
            Assert.Equal(new[] { "id", "ParentId", "Operations", "Year 0", "Year 01", "Year 02", "Year 03", "Year 04", "Year 05" },
                table.Columns.Cast<DataColumn>().Select(C => C.ColumnName));
            Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 12, 13, 14, 15, 21, 22, 23, 24 }, table.Rows.Cast<DataRow>().Select(R => (int)R["id"]));
            DataRow insurance = table.Rows.Cast<DataRow>().Single(R => (string)R["Operations"] == "Insurance");
            // Expense lines sit under row 12 through their ParentId.
            Assert.Equal(12, insurance["ParentId"]);
            // Expenses grow 2% a year, so insurance is 4,080 in year 2.
            Assert.Equal(4000 * 1.02, (double)insurance["Year 02"], 2);
        }

        [Fact]
        public void FindsTheOptimalHoldingPeriod()
        {
            var property = Database.StoreAndReadBack(Database.NewProperty());

            DataTable table = property.OptimalHoldingPeriodTable;
            System.Func<int, DataRow> row = id => table.Rows.Cast<DataRow>().Single(R => (int)R["id"] == id);
            // Row 0 is expected to keep growing 2% a year past the five-year hold, through the
            // years 6 to 10 that this table adds.
            double rent = Value(property.NOI_BTCF, 0, 5);
            for (int year = 6; year <= 10; year++)
            {
                rent *= 1.02;
                Assert.Equal(rent, (double)row(0)[Utils.GetYearName(year)], 2);
            }
            // The sale price is year-1 NOI over the 8% cap rate: 1,200,000.
            Assert.Equal(96000 / 0.08, property.SalePriceList.First().Value, 2);
            Assert.Equal(96000 / 0.08, (double)row(16)["Year 01"], 2);
            // Taxable income 96,000 - 44,749.46 interest - 29,092 depreciation, at the ordinary rate.
            Assert.Equal((96000 - 44749.46 - 29092) * 0.35, (double)row(10)["Year 01"], 2);
            // The gain on a sale in year 1: 1,200,000 - 72,000 selling expense - 1,000,000 basis.
            Assert.Equal(128000 * 0.15, (double)row(33)["Year 01"], 2);
            Assert.Equal("Adjust basis", row(27)["Operations"]);

            double pv1 = (double)row(36)["Year 01"];
            double pv2 = (double)row(36)["Year 02"];
            // Year 2's marginal return is the change in row 36 from year 1 to year 2, plus year
            // 2's row 14, divided by year 1's row 36.
            Assert.Equal((pv2 + (double)row(14)["Year 02"] - pv1) / pv1, property.MarginalRateofReturn.First(M => M.Year == "Year 02").Value, 6);
            Assert.Equal(9, property.MarginalRateofReturn.Count);
        }

        [Fact]
        public void PaysTheLoanOffAtTheEndOfItsTerm()
        {
            var property = Database.NewProperty();
            property.FM_term = 3;

            DataTable loan = property.FM_YearlyAmortizationTable;

            // 750,000 at 0.5% a month over 360 months.
            Assert.Equal(4496.63, property.Fm_PMT, 2);
            // The table keeps ten yearly rows even though the term is now 3.
            Assert.Equal(new[] { "Year 1", "Year 2", "Year 3", "Year 4", "Year 5", "Year 6", "Year 7", "Year 8", "Year 9", "Year 10" },
                loan.Rows.Cast<DataRow>().Select(R => (string)R["Year"]));
            // In year 3 the balance left after year 2 is repaid in full as principal, so the
            // payment is that balance plus the year's interest.
            Assert.Equal((double)loan.Rows[1]["MortgageBalance"], (double)loan.Rows[2]["Principal"], 2);
            Assert.Equal((double)loan.Rows[1]["MortgageBalance"] + (double)loan.Rows[2]["Interest"], (double)loan.Rows[2]["Payment"], 2);
            Assert.Equal(0, (double)loan.Rows[2]["MortgageBalance"]);
            Assert.Equal(0, (double)loan.Rows[3]["Payment"]);
            Assert.Equal(0, Value(property.TaxableIncomeATCF, 1, 4));
        }

        [Fact]
        public void ProjectsWithoutASecondMortgage()
        {
            var property = Database.NewProperty();
            // All four second-mortgage fields are null, and the projection has to treat that loan
            // as absent.
            property.Sm_LoanAmount = null;
            property.SM_IR = null;
            property.SM_amortization = null;
            property.SM_Term = null;

            Assert.Equal(53959.55, Value(property.NOI_BTCF, 14, 1), 2);
            Assert.Equal(0, Value(property.TaxableIncomeATCF, 2, 1));
            // Without the 50,000 second loan, the year 0 outlay grows from 230,000 to 280,000.
            Assert.Equal(-280000, Value(property.NOI_BTCF, 21, 0), 2);

            var withoutFirstMortgage = Database.NewProperty();
            withoutFirstMortgage.FM_financingLTV = null;
            // With no first-mortgage LTV, only the second loan's debt service of 5,733.91 remains.
            Assert.Equal(5733.91, Value(withoutFirstMortgage.NOI_BTCF, 14, 1), 2);
        }

        [Fact]
        public void CapitalisesOrExpensesTheAcquisitionCosts()
        {
            var expensed = Database.NewProperty();
            var capitalised = Database.NewProperty();
            capitalised.FM_acquisitionCostsCapitalized = true;

            // When the costs are expensed, the basis stays at the price and row 10 charges the
            // 20,000 in year 1 only.
            Assert.Equal(1000000, expensed.InitialBasis);
            Assert.Equal(20000, Value(expensed.NOI_BTCF, 10, 1));
            Assert.Equal(0, Value(expensed.NOI_BTCF, 10, 2));
            Assert.Equal(1020000, capitalised.InitialBasis);
            Assert.Equal(0, Value(capitalised.NOI_BTCF, 10, 1));
            // When the costs are capitalised, the 20,000 goes into the basis and stays out of NOI,
            // which rises from 96,000 to 116,000.
            Assert.Equal(116000, Value(capitalised.NOI_BTCF, 13, 1), 2);
        }
    }
}
