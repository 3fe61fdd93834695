/*
 * Projects an income property's finances year by year from purchase inputs held on the class.
 * Loans come first: CalculateAmortization turns each mortgage into monthly and yearly tables for
 * HoldPeriod + 5 years. CalculateLists then reads those rows to build two lists of NOIBTCF lines,
 * one for operating income and before-tax cash flow and one for taxable income and after-tax cash
 * flow. NOI_BTCFTable pivots the first list into a DataTable, and CalculateOptimalHoldingPeriod
 * extends both lists past the hold period to price a sale in each year. Results are cached in
 * private fields that the getters fill on first read, so the getters themselves keep the order
 * amortization, then lists, then sale analysis. Errors are logged through Utils.log and swallowed,
 * and the getters then return 0 or null.
 */
using Microsoft.VisualBasic;

namespace jalrara
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Linq;

    public partial class Real_Estates : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Builds _OptimalHoldingPeriodTable with one row per analysis line and one column per year
        /// 1 … HoldPeriod + 5, and also fills _SalePriceList and _MarginalRateofReturn. Held years
        /// copy values from NOI_BTCF and TaxableIncomeATCF, and later years extend them. Each year
        /// is treated as a possible sale year: the sale price from NOI and CapRate, less the
        /// mortgage balance, selling expense and the taxes on sale, gives a sale ATCF. Its present
        /// value is then compared with the year before.
        /// </summary>
        private void CalculateOptimalHoldingPeriod()
        {
            try
            {
                // Both lists are read below through Where and First(). If either is still null
                // after this, the first query throws ArgumentNullException, the catch logs it, and
                // the table has columns but no rows.
                if (NOI_BTCF == null || TaxableIncomeATCF == null) 
                    CalculateLists();
                
                // Used only for years after HoldPeriod and compounded from the last held value.
                // For example, 100,000 in the last held year becomes 102,000 and then 104,040.
                var growthRate = 0.02;
                // Both the sale price list and the table are new objects on each call, so earlier
                // results are replaced and not appended to.
                _SalePriceList = new List<NOIBTCF>();
                _OptimalHoldingPeriodTable = new DataTable();
                _OptimalHoldingPeriodTable.Columns.Add("id", typeof(int));
                _OptimalHoldingPeriodTable.Columns.Add("Operations", typeof(string));
                
                // The year columns are named by Utils.GetYearName, the same names the list entries
                // carry in Year. The lookups and row assignments below use these names as keys.
                for (int i = 1; i <= HoldPeriod + 5; i++)
                {
                    _OptimalHoldingPeriodTable.Columns.Add(Utils.GetYearName(i), typeof(double));
                }

                // Running values. Rent, expense, NOI and BTCF keep their last value here between
                // passes so that years past HoldPeriod can grow from it. accumulate_dep and pvAtcf
                // also carry over from one year to the next.
                double baseRent = 0;
                double lessExpense = 0;
                double noi = 0;
                double ds = 0;
                double btcf = 0;
                double sale_btcf = 0;
                double atcf = 0;
                double less_int = 0;
                double depreciation = 0;
                double taxable_income = 0;
                double tax = 0;
                double sale_price = 0;
                double mortgage_balance = 0;
                double cap_exp = 0;
                double selling_expense = 0;
                double original_cost = 0;
                double adjust_basis = 0;
                double accumulate_dep = 0;
                double totalTaxableGain = 0;
                double capitalGains = 0;
                double recapture = 0;
                double sale_atcf = 0;
                double pvAtcf = 0;

                // Lines are picked by NO as CalculateLists assigns it: 0 is Potential Rental
                // Income, 12 Total Operating Expenses and 21 Before-Tax Cash Flow in NOI_BTCF,
                // while 16 is Net Operating Income and 9 is Cost Recovery - Improvements in
                // TaxableIncomeATCF. These are deferred queries and run again at each First()
                // below.
                var baseRentList = NOI_BTCF.Where(O => O.NO == 0);
                var lessExpenseList = NOI_BTCF.Where(O => O.NO == 12);
                var noiList = TaxableIncomeATCF.Where(O => O.NO == 16);
                var btcfList = NOI_BTCF.Where(O => O.NO == 21);
                var depreciationList = TaxableIncomeATCF.Where(O => O.NO == 9);
                // Every year uses the Year 2 cost recovery, which CalculateLists sets to
                // Depreciation_DepreciationForEachFullYear. If HoldPeriod is below 2 there is no
                // such entry, so First() throws and no row is added.
                depreciation = depreciationList.Where(F => F.Year == Utils.GetYearName(2)).First().Value;
                //rent

                var rentRow = _OptimalHoldingPeriodTable.NewRow();
                rentRow["id"] = 0;
                rentRow["Operations"] = "Rent";
                

                //Less expense
                var Less_expenseRow = _OptimalHoldingPeriodTable.NewRow();
                Less_expenseRow["id"] = 1;
                Less_expenseRow["Operations"] = "Less expense";

                //NOIRow
                var NOIRow = _OptimalHoldingPeriodTable.NewRow();
                NOIRow["id"] = 2;
                NOIRow["Operations"] = "NOI";

                //Graph
                var NOIGraphRow = _OptimalHoldingPeriodTable.NewRow();
                // Id 6 repeats the NOI values of row 2. Several labels appear more than once, so a
                // reader must tell the rows apart by id, not by Operations text.
                NOIGraphRow["id"] = 6;
                NOIGraphRow["Operations"] = "NOI";

                //DebtService
                var DebtServiceRow = _OptimalHoldingPeriodTable.NewRow();
                DebtServiceRow["id"] = 3;
                DebtServiceRow["Operations"] = "Debt service";

                //BTCF
                var BTCFRow = _OptimalHoldingPeriodTable.NewRow();
                BTCFRow["id"] = 4;
                BTCFRow["Operations"] = "BTCF";

                //Analysis
                var AnalysisRow = _OptimalHoldingPeriodTable.NewRow();
                // Rows 5, 11, 15, 20, 24, 29 and 31 get only an id. No year value is ever written
                // to them, so every year column in them stays DBNull.
                AnalysisRow["id"] = 5;
                

                //CashFlowsAfterTax
                var CashFlowsAfterTaxRow = _OptimalHoldingPeriodTable.NewRow();
                CashFlowsAfterTaxRow["id"] = 11;

                //Graph2
                var Graph2Row = _OptimalHoldingPeriodTable.NewRow();
                Graph2Row["id"] = 15;

                var Graph3Row = _OptimalHoldingPeriodTable.NewRow();
                Graph3Row["id"] = 20;

                var Graph4Row = _OptimalHoldingPeriodTable.NewRow();
                Graph4Row["id"] = 24;

                var Graph5Row = _OptimalHoldingPeriodTable.NewRow();
                Graph5Row["id"] = 29;

                var Graph6Row = _OptimalHoldingPeriodTable.NewRow();
                Graph6Row["id"] = 31;

                //BTCF2

                var BTCFRow2 = _OptimalHoldingPeriodTable.NewRow();
                // Id 12 carries the same operating BTCF as row 4 in every year.
                BTCFRow2["id"] = 12;
                BTCFRow2["Operations"] = "BTCF";

                //BTCF3
                var BTCFRow3 = _OptimalHoldingPeriodTable.NewRow();
                // Although they share the label, rows 19 and 32 hold the cash from a sale in that
                // year (sale price less mortgage balance and selling expense). They do not hold
                // the operating BTCF of rows 4 and 12.
                BTCFRow3["id"] = 19;
                BTCFRow3["Operations"] = "BTCF";

                //BTCF4
                var BTCFRow4 = _OptimalHoldingPeriodTable.NewRow();
                BTCFRow4["id"] = 32;
                BTCFRow4["Operations"] = "BTCF";

                //lessInterest
                var lessInterestRow = _OptimalHoldingPeriodTable.NewRow();
                lessInterestRow["id"] = 7;
                lessInterestRow["Operations"] = "Less interest";

                //Deprecation
                var DepreciationRow = _OptimalHoldingPeriodTable.NewRow();
                DepreciationRow["id"] = 8;
                DepreciationRow["Operations"] = "Depreciation";

                //Taxable Income
                var TaxableIncomeRow = _OptimalHoldingPeriodTable.NewRow();
                TaxableIncomeRow["id"] = 9;
                TaxableIncomeRow["Operations"] = "Taxable income";

                //Tax
                var TaxRow = _OptimalHoldingPeriodTable.NewRow();
                TaxRow["id"] = 10;
                TaxRow["Operations"] = "Tax";

                //Tax2
                var Tax2Row = _OptimalHoldingPeriodTable.NewRow();
                Tax2Row["id"] = 13;
                Tax2Row["Operations"] = "Tax";

                //ATCF
                var ATCFRow = _OptimalHoldingPeriodTable.NewRow();
                ATCFRow["id"] = 14;
                ATCFRow["Operations"] = "ATCF";

                // Id 35 is the after-tax cash from a sale in that year, while id 14 is that year's
                // operating ATCF.
                var ATCFRow2 = _OptimalHoldingPeriodTable.NewRow();
                ATCFRow2["id"] = 35;
                ATCFRow2["Operations"] = "ATCF";

                //Sale Price
                var SalePriceRow = _OptimalHoldingPeriodTable.NewRow();
                SalePriceRow["id"] = 16;
                SalePriceRow["Operations"] = "Sale price";

                var SalePriceRow2 = _OptimalHoldingPeriodTable.NewRow();
                SalePriceRow2["id"] = 25;
                SalePriceRow2["Operations"] = "Sale price";

                //Mortgage Balance
                var MortgageBalanceRow = _OptimalHoldingPeriodTable.NewRow();
                MortgageBalanceRow["id"] = 17;
                MortgageBalanceRow["Operations"] = "Mortgage balance";

                //Selling expense
                var SellingExpenseRow = _OptimalHoldingPeriodTable.NewRow();
                SellingExpenseRow["id"] = 18;
                SellingExpenseRow["Operations"] = "Selling expense";

                var SellingExpenseRow2 = _OptimalHoldingPeriodTable.NewRow();
                SellingExpenseRow2["id"] = 26;
                SellingExpenseRow2["Operations"] = "Selling expense";

                //Original cost Basis
                var OriginalCostBasisRow = _OptimalHoldingPeriodTable.NewRow();
                OriginalCostBasisRow["id"] = 21;
                OriginalCostBasisRow["Operations"] = "Original cost basis";

                //Cap Exp
                var CapexpRow = _OptimalHoldingPeriodTable.NewRow();
                CapexpRow["id"] = 22;
                CapexpRow["Operations"] = "Cap Exp";

                //Adjust basis
                var AdjustBasisRow = _OptimalHoldingPeriodTable.NewRow();
                AdjustBasisRow["id"] = 23;
                AdjustBasisRow["Operations"] = "Adjust basis";

                var AdjustBasisRow2 = _OptimalHoldingPeriodTable.NewRow();
                AdjustBasisRow2["id"] = 27;
                AdjustBasisRow2["Operations"] = "Adjust basis";

                //Total taxable gain
                var TotalTaxableGainRow = _OptimalHoldingPeriodTable.NewRow();
                TotalTaxableGainRow["id"] = 28;
                TotalTaxableGainRow["Operations"] = "Total taxable gain";

                //Accumulated Dep..
                var AccumulatedDepreciationRow = _OptimalHoldingPeriodTable.NewRow();
                AccumulatedDepreciationRow["id"] = 30;
                AccumulatedDepreciationRow["Operations"] = "Accumulated Depreciation";

                //CapitalGainsTax
                var CapitalGainsTaxRow = _OptimalHoldingPeriodTable.NewRow();
                CapitalGainsTaxRow["id"] = 33;
                CapitalGainsTaxRow["Operations"] = "Capital gains tax";

                //Recapture Tax
                var RecaptureTaxRow = _OptimalHoldingPeriodTable.NewRow();
                RecaptureTaxRow["id"] = 34;
                RecaptureTaxRow["Operations"] = "Dep Recapture Tax";

                //PV ATCF
                var PVATCFRow = _OptimalHoldingPeriodTable.NewRow();
                PVATCFRow["id"] = 36;
                PVATCFRow["Operations"] = "PV ATCF";

                // Each pass fills column i of every row. A year past HoldPeriod depends on the
                // running values left by the pass before, so the passes must run in ascending
                // order.
                for (int i = 1; i <= HoldPeriod + 5; i++)
                {
                    // yearName is a field, not a local. The Where lambdas below read it when
                    // First() runs, so it must be set before them.
                    yearName = Utils.GetYearName(i);

                    // Held years copy the stored value. Later years grow the last value by
                    // growthRate and carry it forward to the next pass.
                    if (i <= HoldPeriod)
                    {
                        baseRent = baseRentList.Where(F => F.Year == yearName).First().Value;
                        rentRow[yearName] = baseRent;
                    }
                    else
                    {
                        rentRow[yearName] = baseRent * growthRate + baseRent;
                        baseRent = (double)rentRow[yearName];
                    }

                    if (i <= HoldPeriod)
                    {
                        lessExpense = lessExpenseList.Where(F => F.Year == yearName).First().Value;
                        Less_expenseRow[yearName] = lessExpense;
                    }
                    else
                    {
                        Less_expenseRow[yearName] = lessExpense * growthRate + lessExpense;
                        lessExpense = (double)Less_expenseRow[yearName];
                    }

                    // For held years, NOI comes from noiList (entry 16 of TaxableIncomeATCF),
                    // not from NOI_BTCF.
                    if (i <= HoldPeriod)
                    {
                        noi = noiList.Where(F => F.Year == yearName).First().Value;
                        NOIRow[yearName] = noi;

                        NOIGraphRow[yearName] = noi;
                    }
                    else
                    {
                        // NOIRow and NOIGraphRow stay equal. noi then feeds both the taxable
                        // income and the sale price below.
                        NOIRow[yearName] = noi * growthRate + noi;
                        NOIGraphRow[yearName] = NOIRow[yearName];
                        noi = (double)NOIGraphRow[yearName];
                    }

                    // This is the first mortgage's monthly payment times 12, and it is the same in
                    // every column. The second mortgage is left out here, while Annual Debt
                    // Service in CalculateLists includes both loans.
                    ds = Fm_PMT * 12;
                    DebtServiceRow[yearName] = ds;

                    // BTCF for held years comes from btcfList (entry 21). Later years grow it by
                    // growthRate like the other lines.
                    if (i <= HoldPeriod)
                    {
                        btcf = btcfList.Where(F => F.Year == yearName).First().Value;
                        BTCFRow[yearName] = btcf;
                        BTCFRow2[yearName] = btcf;
                    }
                    else
                    {
                        BTCFRow[yearName] = btcf * growthRate + btcf;
                        BTCFRow2[yearName] = BTCFRow[yearName];
                        btcf = (double)BTCFRow[yearName];
                    }

                    // This is the first mortgage's interest for year i, found by matching the
                    // yearly table's Year text "Year i". That table has HoldPeriod + 5 rows, so
                    // every i in this loop finds one.
                    less_int = (double)FM_YearlyAmortizationTable.Select(string.Format("Year = 'Year {0}'", i))[0]["Interest"];
                    lessInterestRow[yearName] = less_int;

                    // The figure written is the Year 2 value set before the loop. The assignment
                    // after it sets the same figure again.
                    DepreciationRow[yearName] = depreciation;
                    depreciation = depreciationList.Where(F => F.Year == Utils.GetYearName(2)).First().Value;
                    // Only first-mortgage interest and cost recovery are deducted here. For
                    // example, NOI 100,000 less interest 40,000 and depreciation 20,000 gives
                    // taxable income of 40,000.
                    taxable_income = noi - less_int - depreciation;
                    TaxableIncomeRow[yearName] = taxable_income;

                    //tax
                    // Tax is taxable income times the ordinary income rate. A negative taxable
                    // income gives a negative tax, which raises ATCF.
                    tax = taxable_income * (double)OrdinaryIncome;

                    TaxRow[yearName] = tax;
                    Tax2Row[yearName] = tax;
                    // atcf is used again in the marginal return below, as the cash received from
                    // holding the property during this year.
                    atcf = btcf - tax;

                    ATCFRow[yearName] = atcf;

                    // The sale price capitalises this year's NOI. For example, NOI 100,000 at a
                    // CapRate of 0.08 gives 1,250,000.
                    sale_price = (double)(noi / CapRate);
                    var salePriceEntry = new NOIBTCF();
                    salePriceEntry.IncomeName = "Sale price";
                    salePriceEntry.Year = yearName;
                    salePriceEntry.Value = sale_price;
                    _SalePriceList.Add(salePriceEntry);
                    SalePriceRow[yearName] = sale_price;
                    SalePriceRow2[yearName] = sale_price;


                    // This is the balance owed at the end of year i. It is 0 once the first
                    // mortgage's term has passed, because CalculateAmortization pays the rest off
                    // in the term's last month.
                    mortgage_balance = (double)FM_YearlyAmortizationTable.Select(string.Format("Year = 'Year {0}'", i))[0]["MortgageBalance"];
                    MortgageBalanceRow[yearName] = mortgage_balance;

                    // Continuing the example, a CostSale of 0.05 gives a selling expense of
                    // 62,500. With a 700,000 balance the sale BTCF is 1,250,000 − 700,000 − 62,500
                    // = 487,500.
                    selling_expense = (sale_price * (double)CostSale);
                    SellingExpenseRow[yearName] = selling_expense;
                    SellingExpenseRow2[yearName] = selling_expense;

                    sale_btcf = sale_price - mortgage_balance - selling_expense;
                    BTCFRow3[yearName] = sale_btcf;
                    BTCFRow4[yearName] = sale_btcf;

                    // The basis is InitialBasis in every year. cap_exp is fixed at 0, so the
                    // adjusted basis equals the original basis.
                    original_cost = InitialBasis;
                    OriginalCostBasisRow[yearName] = original_cost;

                    cap_exp = 0;
                    CapexpRow[yearName] = cap_exp;

                    adjust_basis = original_cost - cap_exp;
                    AdjustBasisRow[yearName] = adjust_basis;
                    AdjustBasisRow2[yearName] = adjust_basis;

                    // For example, 1,250,000 − 62,500 − 1,000,000 of basis gives a taxable gain of
                    // 187,500.
                    totalTaxableGain = sale_price - selling_expense - adjust_basis;
                    TotalTaxableGainRow[yearName] = totalTaxableGain;

                    // While the property is held, each year adds that year's cost recovery. Each
                    // later year adds the figure of year HoldPeriod − 1. With 18,000 in year 1,
                    // 20,000 after, and HoldPeriod 3, the totals are 18,000, 38,000, 58,000 and
                    // then 78,000 in year 4.
                    if (i <= (int)HoldPeriod)
                    {
                        accumulate_dep = accumulate_dep +
                            TaxableIncomeATCF.Where(F => F.IncomeName == "Cost Recovery - Improvements"
                                && F.Year == yearName).First().Value;
                        AccumulatedDepreciationRow[yearName] = accumulate_dep;
                    }
                    else
                    {
                        accumulate_dep = accumulate_dep +
                            TaxableIncomeATCF.Where(F => F.IncomeName == "Cost Recovery - Improvements"
                                && F.Year == Utils.GetYearName((int)HoldPeriod - 1)).First().Value;
                        AccumulatedDepreciationRow[yearName] = accumulate_dep;
                    }

                    // The capital gains tax applies the capital gains rate to the total taxable gain.
                    capitalGains = totalTaxableGain * (double)CapitalGains;
                    CapitalGainsTaxRow[yearName] = capitalGains;

                    // Recapture taxes the depreciation taken so far at StraightLineRecapture. For
                    // example, 58,000 at 0.25 gives 14,500.
                    recapture = accumulate_dep * (double)StraightLineRecapture;
                    RecaptureTaxRow[yearName] = recapture;

                    // The sale ATCF is the sale BTCF less both taxes due on sale.
                    sale_atcf = sale_btcf - capitalGains - recapture;
                    ATCFRow2[yearName] = sale_atcf;

                    // Year 1's sale ATCF is stored undiscounted and adds no marginal return entry.
                    // Each call therefore adds one entry for each year 2 … HoldPeriod + 5.
                    if (i == 1)
                        pvAtcf = sale_atcf;
                    else
                    {
                        // The list is created on first use and then appended to. This method never
                        // clears it, so each call adds another set of entries.
                        if (_MarginalRateofReturn == null)
                            _MarginalRateofReturn = new List<NOIBTCF>();
                        // The old value is kept before pvAtcf is overwritten, because the ratio
                        // below needs last year's PV. With DiscountRate 0.1 and i = 2, a sale ATCF
                        // of 121,000 gives a PV of 100,000.
                        var previousPvAtcf = pvAtcf;

                        // PV of this year's sale ATCF at DiscountRate over i periods, paid at the
                        // end of each period. Because -sale_atcf is passed, a positive ATCF gives
                        // a positive PV.
                        pvAtcf = Financial.PV((double)DiscountRate, i, 0, -sale_atcf, DueDate.EndOfPeriod);

                        var marginalReturnEntry = new NOIBTCF();

                        marginalReturnEntry.IncomeName = "Marginal Rate of Return";
                        marginalReturnEntry.Year = yearName;
                        // This is the return from holding one more year: the change in sale PV
                        // plus this year's operating ATCF, divided by last year's PV. For example,
                        // a previous PV of 100,000, a PV of 104,000 and an ATCF of 6,000 give
                        // 0.10. A previous PV of 0 gives an infinite or NaN value, not an
                        // exception.
                        marginalReturnEntry.Value = (pvAtcf + atcf - previousPvAtcf) / previousPvAtcf;
                        _MarginalRateofReturn.Add(marginalReturnEntry);
                    }
                    PVATCFRow[yearName] = pvAtcf;
                }
                // Rows are added only after every column is filled. If anything above threw, the
                // table keeps its columns and has no rows.
                _OptimalHoldingPeriodTable.Rows.Add(rentRow);
                _OptimalHoldingPeriodTable.Rows.Add(Less_expenseRow);
                _OptimalHoldingPeriodTable.Rows.Add(NOIRow);
                _OptimalHoldingPeriodTable.Rows.Add(DebtServiceRow);
                _OptimalHoldingPeriodTable.Rows.Add(BTCFRow);
                _OptimalHoldingPeriodTable.Rows.Add(AnalysisRow);
                _OptimalHoldingPeriodTable.Rows.Add(NOIGraphRow);
                _OptimalHoldingPeriodTable.Rows.Add(lessInterestRow);
                _OptimalHoldingPeriodTable.Rows.Add(DepreciationRow);
                _OptimalHoldingPeriodTable.Rows.Add(TaxableIncomeRow);
                _OptimalHoldingPeriodTable.Rows.Add(TaxRow);
                _OptimalHoldingPeriodTable.Rows.Add(CashFlowsAfterTaxRow);
                _OptimalHoldingPeriodTable.Rows.Add(BTCFRow2);
                _OptimalHoldingPeriodTable.Rows.Add(Tax2Row);
                _OptimalHoldingPeriodTable.Rows.Add(ATCFRow);
                _OptimalHoldingPeriodTable.Rows.Add(Graph2Row);
                _OptimalHoldingPeriodTable.Rows.Add(SalePriceRow);
                _OptimalHoldingPeriodTable.Rows.Add(MortgageBalanceRow);
                _OptimalHoldingPeriodTable.Rows.Add(SellingExpenseRow);
                _OptimalHoldingPeriodTable.Rows.Add(BTCFRow3);
                _OptimalHoldingPeriodTable.Rows.Add(Graph3Row);
                _OptimalHoldingPeriodTable.Rows.Add(OriginalCostBasisRow);
                _OptimalHoldingPeriodTable.Rows.Add(CapexpRow);
                _OptimalHoldingPeriodTable.Rows.Add(AdjustBasisRow);
                _OptimalHoldingPeriodTable.Rows.Add(Graph4Row);
                _OptimalHoldingPeriodTable.Rows.Add(SalePriceRow2);
                _OptimalHoldingPeriodTable.Rows.Add(SellingExpenseRow2);
                _OptimalHoldingPeriodTable.Rows.Add(AdjustBasisRow2);
                _OptimalHoldingPeriodTable.Rows.Add(TotalTaxableGainRow);
                _OptimalHoldingPeriodTable.Rows.Add(Graph5Row);
                _OptimalHoldingPeriodTable.Rows.Add(AccumulatedDepreciationRow);
                _OptimalHoldingPeriodTable.Rows.Add(Graph6Row);
                _OptimalHoldingPeriodTable.Rows.Add(BTCFRow4);
                _OptimalHoldingPeriodTable.Rows.Add(CapitalGainsTaxRow);
                _OptimalHoldingPeriodTable.Rows.Add(RecaptureTaxRow);
                _OptimalHoldingPeriodTable.Rows.Add(ATCFRow2);
                _OptimalHoldingPeriodTable.Rows.Add(PVATCFRow);
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so callers see only an empty or partly built
                // result.
                Utils.log.Error("Unhandled application exception", ex);
            }
        }

        /// <summary>
        /// The getter recomputes the sum from Funded_Reserves on every read. A value passed to the
        /// setter is stored in _totalFundedReserves, which the getter does not read. A failure such
        /// as a null Funded_Reserves is logged, and the property then reads as 0.
        /// </summary>
        public double TotalFundedReserves
        {
            get
            {
                try
                {
                    return Funded_Reserves.Sum(F => F.Yearly);
                }
                catch (Exception e)
                {
                    Utils.log.Error("Unhandled application exception", e);
                    return 0;
                }
            }
            set
            {
                if (_totalFundedReserves != value)
                {
                    _totalFundedReserves = value;
                }
            }
        }

        /// <summary>
        /// Returns the YearlyExpense of the first expense named exactly "Non-reimbursable
        /// Utilities". The int cast drops the fraction, so 1,234.9 reads as 1,234. It returns 0
        /// when there is no such expense or on error, and the setter's field is not read here.
        /// </summary>
        public int NonReimbursableUtilities
        {
            get
            {
                try
                {
                    var Row = Expenses.Where(F => F.ExpenseName == "Non-reimbursable Utilities");
                    if (Row.Count() > 0)
                        return (int)Row.First().YearlyExpense;
                    else
                        return 0;
                }
                catch(Exception e)
                {
                    Utils.log.Error("Unhandled application exception", e);
                    return 0;
                }
            }
            set
            {
                if (_NonReimbursableUtilities != value)
                {
                    _NonReimbursableUtilities = value;
                }
            }
        }

        /// <summary>
        /// Works the same way as NonReimbursableUtilities, using the expense named
        /// "Maintenance/Repair/Other".
        /// </summary>
        public int MaintenanceRepairOther
        {
            get
            {
                try
                {
                    var Row = Expenses.Where(F => F.ExpenseName == "Maintenance/Repair/Other");
                    if (Row.Count() > 0)
                        return (int)Row.First().YearlyExpense;
                    else
                        return 0;
                }
                catch (Exception e)
                {
                    Utils.log.Error("Unhandled application exception", e);
                    return 0;
                }
            }
            set
            {
                if (_MaintenanceRepairOther != value)
                {
                    _MaintenanceRepairOther = value;
                }
            }
        }

        /// <summary>
        /// Works the same way as NonReimbursableUtilities, using the expense named "Management".
        /// </summary>
        public int Management
        {
            get
            {
                try
                {
                    var Row = Expenses.Where(F => F.ExpenseName == "Management");
                    if (Row.Count() > 0)
                        return (int)Row.First().YearlyExpense;
                    else
                        return 0;
                }
                catch (Exception e)
                {
                    Utils.log.Error("Unhandled application exception", e);
                    return 0;
                }
            }
            set
            {
                if (_Management != value)
                {
                    _Management = value;
                }
            }
        }

        /// <summary>
        /// Works the same way as NonReimbursableUtilities, using the expense named "Real Estate
        /// Taxes".
        /// </summary>
        public int RealEstateTaxes
        {
            get
            {
                try
                {
                    var Row = Expenses.Where(F => F.ExpenseName == "Real Estate Taxes");
                    if (Row.Count() > 0)
                        return (int)Row.First().YearlyExpense;
                    else
                        return 0;
                }
                catch (Exception e)
                {
                    Utils.log.Error("Unhandled application exception", e);
                    return 0;
                }
            }
            set
            {
                if (_RealEstateTaxes != value)
                {
                    _RealEstateTaxes = value;
                }
            }
        }

        /// <summary>
        /// Works the same way as NonReimbursableUtilities, using the expense named "Insurance".
        /// </summary>
        public int Insurance
        {
            get
            {
                try
                {
                    var Row = Expenses.Where(F => F.ExpenseName == "Insurance");
                    if (Row.Count() > 0)
                        return (int)Row.First().YearlyExpense;
                    else
                        return 0;
                }
                catch (Exception e)
                {
                    Utils.log.Error("Unhandled application exception", e);
                    return 0;
                }
            }
            set
            {
                if (_Insurance != value)
                {
                    _Insurance = value;
                }
            }
        }

        /// <summary>
        /// Adds purchase price, loan fees and acquisition costs, whether or not the costs are
        /// capitalised. The fees and costs are nullable, so if any term is null the sum is null and
        /// the cast throws. The getter then logs the error and returns 0.
        /// </summary>
        public double OriginalBasis
        {
            get
            {
                try
                {
                    return (double)(this.FM_purchasePrice + FM_loanFees + FM_acquisitionCosts);
                }
                catch (Exception e)
                {
                    Utils.log.Error("Unhandled application exception", e);
                    return 0;
                }
            }
            set
            {
                if (_OriginalBasis != value)
                {
                    _OriginalBasis = value;
                }
            }
        }

        /// <summary>
        /// CalculateLists uses this sum as Other Income and grows it by OtherIncomeGrowthRate each
        /// year.
        /// </summary>
        public double IncomeSum
        {
            get
            {
                try
                {
                    if (Incomes != null)
                    {
                        return (double)Incomes.Sum(I => I.YearlyIncome);
                    }
                    else
                        return 0;
                }
                catch (Exception e)
                {
                    Utils.log.Error("Unhandled application exception", e);
                    return 0;
                }
            }
            set
            {
                if (_IncomeSum != value)
                {
                    _IncomeSum = value;
                }
            }
        }

        /// <summary>
        /// Returns the cached list if one exists. Otherwise, when PotentialRentalIncome is set, it
        /// makes sure both amortization tables exist, runs CalculateLists and returns its result.
        /// It returns null when PotentialRentalIncome is null or the lists could not be built.
        /// </summary>
        public List<NOIBTCF> NOI_BTCF
        {
            get
            {
                try
                {
                    if (_NOI_BTCF != null)
                        return _NOI_BTCF;

                    else if (PotentialRentalIncome != null)
                    {
                        // CalculateLists reads both amortization tables row by row, so they are
                        // built before it runs.
                        if (_FM_YearlyAmortizationTable == null)
                            CalculateFirstAmortizations();

                        if (_SM_YearlyAmortizationTable == null)
                            CalculateSecondMortage();

                        CalculateLists();
                        return _NOI_BTCF;
                    }

                    return null;
                }
                catch (Exception e)
                {
                    Utils.log.Error("Unhandled application exception", e);
                    return null;
                }
            }
            set
            {
                if (_NOI_BTCF != value)
                {
                    _NOI_BTCF = value;
                }
            }
        }

        /// <summary>
        /// Pivots NOI_BTCF into a table with one row per line, its parent line in ParentId, and one
        /// column per year 0 … HoldPeriod. A cached table that has rows is returned as it is.
        /// Otherwise CalculateLists runs again, replacing both lists, before the table is rebuilt.
        /// </summary>
        public DataTable NOI_BTCFTable
        {
            get
            {
                try
                {
                    if (_NOI_BTCFTable != null && _NOI_BTCFTable.Rows.Count > 0)
                    {
                        return _NOI_BTCFTable;
                    }
                    else
                    {
                        CalculateLists();

                        _NOI_BTCFTable = new DataTable();
                        _NOI_BTCFTable.Columns.Add("id", typeof(int));
                        _NOI_BTCFTable.Columns.Add("ParentId", typeof(int));
                        _NOI_BTCFTable.Columns.Add("Operations", typeof(string));
                        // Years below 10 are zero-padded, except year 0. I = 0 gives "Year 00",
                        // which becomes "Year 0"; I = 7 gives "Year 07" and I = 12 gives "Year
                        // 12". Rows are filled by entry.Year below, so Utils.GetYearName must
                        // return these same names or the assignment throws.
                        for (int I = 0; I <= HoldPeriod; I++)
                        {
                            string new_column = "";
                            if (I < 10)
                            {
                                new_column = "Year 0" + I.ToString();
                                new_column = new_column.Replace("00", "0");
                            }
                            else
                                new_column = "Year " + I.ToString();

                            _NOI_BTCFTable.Columns.Add(new_column, typeof(double));

                        }

                        var operations = (from S in NOI_BTCF
                                          select new
                                          {
                                              S.NO,
                                              S.NOP,
                                              S.IncomeName
                                          }
                                        ).Distinct().OrderBy(F => F.NO);

                        foreach (var operation in operations)
                        {
                            var newRow = _NOI_BTCFTable.NewRow();
                            newRow["id"] = operation.NO;
                            newRow["ParentId"] = operation.NOP;
                            newRow["Operations"] = operation.IncomeName;

                            var entries = NOI_BTCF.Where(F => F.NO == operation.NO).OrderBy(F=>F.NO);
                            foreach (var entry in entries)
                            {
                                newRow[entry.Year] = entry.Value;
                            }

                            _NOI_BTCFTable.Rows.Add(newRow);
                        }
                    }

                    return _NOI_BTCFTable;
                }
                catch (Exception e)
                {
                    Utils.log.Error("Unhandled application exception", e);
                    return null;
                }
            }
            set
            {
                if (_NOI_BTCFTable != value)
                {
                    _NOI_BTCFTable = value;
                }
            }
        }

        /// <summary>
        /// Read-only. CalculateOptimalHoldingPeriod looks up entries 9 and 16 in this list, and the
        /// cost-recovery line by its name.
        /// </summary>
        public List<NOIBTCF> TaxableIncomeATCF
        {
            get
            {
                try
                {
                    // Built with NOI_BTCF by CalculateLists and kept once built.
                    if (_TaxableIncomeATCF == null)
                        CalculateLists();
                    return _TaxableIncomeATCF;
                }
                catch (Exception e)
                {
                    Utils.log.Error("Unhandled application exception", e);
                    return null;
                }
            }
        }

        /// <summary>
        /// Recomputed on each read and stored in _initialBasis. The int cast drops fractions, so
        /// 500,000 plus capitalised costs of 12,500.75 gives 512,500. A null
        /// FM_acquisitionCostsCapitalized counts as not capitalised. If the costs are capitalised
        /// but null, the sum is null, the cast throws, and the getter returns 0.
        /// </summary>
        public int InitialBasis
        {
            get
            {
                try
                {
                    // The purchase price, plus the acquisition costs when they are capitalised.
                    _initialBasis = (int)(FM_purchasePrice + (FM_acquisitionCostsCapitalized == true ? FM_acquisitionCosts : 0));
                    return _initialBasis;
                }
                catch (Exception e)
                {
                    Utils.log.Error("Unhandled application exception", e);
                    return 0;
                }
            }
        }

        /// <summary>
        /// The first mortgage's monthly payment.
        /// </summary>
        public double Fm_PMT
        {
            get
            {
                try
                {
                    // The payment is set as a side effect of building the first-mortgage tables,
                    // so whether the table is null decides whether to build. The payment is 0 when
                    // the loan amount is 0.
                    if (_FM_YearlyAmortizationTable == null)
                        CalculateFirstAmortizations();
                    return _fm_PMT;
                }
                catch (Exception e)
                {
                    Utils.log.Error("Unhandled application exception", e);
                    return 0;
                }
            }
        }

        /// <summary>
        /// One row a year, "Year 1" … "Year n" for n = HoldPeriod + 5, with the year's Payment,
        /// Interest, Principal and the MortgageBalance at its end.
        /// </summary>
        public DataTable FM_YearlyAmortizationTable
        {
            get
            {
                try
                {
                    // The table is built once and then kept. After a failed build the field stays
                    // null, so each later read tries the build again.
                    if (_FM_YearlyAmortizationTable == null)
                        CalculateFirstAmortizations();
                    return _FM_YearlyAmortizationTable;
                }
                catch (Exception e)
                {
                    Utils.log.Error("Unhandled application exception", e);
                    return null;
                }
            }
        }

        /// <summary>
        /// The loan amount is the purchase price times FM_financingLTV, and 0 when the LTV is null;
        /// for example, 1,000,000 at 0.75 gives 750,000. CalculateAmortization writes the payment,
        /// tables and disposing balance straight into the first-mortgage fields through the out
        /// arguments.
        /// </summary>
        private void CalculateFirstAmortizations()
        {
            try
            {
                _fm_LoanAmount = (double)(FM_purchasePrice * (FM_financingLTV ?? 0));
                CalculateAmortization(_fm_LoanAmount, FM_IR, FM_amortization, FM_term, FM_FV, out _fm_PMT,
                    out _FM_MontlyAmortizationTable, out _FM_YearlyAmortizationTable, out _FM_DisposingMortageBalance);
            }
            catch (Exception ex)
            {
                Utils.log.Error("Unhandled application exception", ex);
            }
        }

        /// <summary>
        /// Fills the second-mortgage fields the same way as the first. CalculateLists reads its
        /// yearly table row by row.
        /// </summary>
        private void CalculateSecondMortage()
        {
            try
            {
                // Without a second loan amount the payment and every row are 0.
                CalculateAmortization(Sm_LoanAmount ?? 0, SM_IR, SM_amortization, SM_Term, SM_FV, out _sm_PMT,
                    out _SM_MontlyAmortizationTable, out _SM_YearlyAmortizationTable, out _SM_DisposingMortageBalance);
            }
            catch (Exception ex)
            {
                Utils.log.Error("Unhandled application exception", ex);
            }
        }

        /// <summary>
        /// Builds a loan's monthly and yearly tables for years 1 … HoldPeriod + 5. The last payment
        /// of the term also pays off the balance, so later rows are 0. The disposing balance is the
        /// balance at the end of year HoldPeriod.
        /// </summary>
        private void CalculateAmortization(double amount, double? rate, double? amortization, double? term, int? fv,
            out double pmt, out DataTable monthly, out DataTable yearly, out double disposingBalance)
        {
            double monthlyRate = 0;
            double termMonths = 0;
            pmt = 0;
            // With a zero amount, rate, term and amortization are never read, so they may be null,
            // and every row is 0. With a nonzero amount a null value throws here. By then pmt has
            // already been set to 0 through its out argument, but the tables are left as they
            // were.
            if (amount != 0)
            {
                monthlyRate = (double)rate / 12;
                termMonths = (double)term * 12;
                // The payment amortises the loan over the amortization period, which can be longer
                // than the term, and fv is the balance left at the end of that period. For
                // example, 750,000 at 0.06 over 30 years gives 360 payments of about 4,496.63 at a
                // monthly rate of 0.005.
                pmt = Financial.Pmt(monthlyRate, (double)amortization * 12, -amount, fv ?? 0);
            }
            monthly = NewAmortizationTable("Month");
            yearly = NewAmortizationTable("Year");
            disposingBalance = 0;
            double balance = amount;
            // The tables cover HoldPeriod + 5 years so that every year
            // CalculateOptimalHoldingPeriod projects has a row.
            for (int year = 1; year <= HoldPeriod + 5; year++)
            {
                double payment = 0;
                double interest = 0;
                double principal = 0;
                // Month numbers run on across years: year 1 is months 1 … 12 and year 2 is months
                // 13 … 24.
                for (int month = year * 12 - 11; month <= year * 12; month++)
                {
                    double monthInterest = balance * monthlyRate;
                    // From month termMonths onward, the whole remaining balance is paid as
                    // principal. With a 10-year term, month 120 pays it off and every later month
                    // is 0. Before that, Math.Min keeps the balance from going below 0 once the
                    // loan is repaid.
                    double monthPrincipal = month >= termMonths ? balance : Math.Min(pmt - monthInterest, balance);
                    balance -= monthPrincipal;
                    monthly.Rows.Add("Month " + month, monthInterest + monthPrincipal, monthInterest, monthPrincipal, balance);
                    payment += monthInterest + monthPrincipal;
                    interest += monthInterest;
                    principal += monthPrincipal;
                }
                // Each yearly row sums its twelve months, and MortgageBalance is the balance after
                // the last of them. The values are passed in the column order that
                // NewAmortizationTable sets.
                yearly.Rows.Add("Year " + year, payment, interest, principal, balance);
                if (year == HoldPeriod)
                    disposingBalance = balance;
            }
        }

        /// <summary>
        /// The first column is named after period and holds a text key such as "Month 5" or "Year
        /// 3". CalculateOptimalHoldingPeriod filters on the yearly table's "Year" column with
        /// DataTable.Select.
        /// </summary>
        private static DataTable NewAmortizationTable(string period)
        {
            var table = new DataTable();
            table.Columns.Add(period, typeof(string));
            foreach (var column in new[] { "Payment", "Interest", "Principal", "MortgageBalance" })
                table.Columns.Add(column, typeof(double));
            return table;
        }

        /// <summary>
        /// Builds NOI_BTCF and TaxableIncomeATCF for years 1 … HoldPeriod. Incomes grow by
        /// OtherIncomeGrowthRate and expenses by OperatingExpense each year; the cash flows start
        /// in Year 0 with the equity or the original basis paid at purchase.
        /// </summary>
        private void CalculateLists()
        {
            try
            {
                // The lists are built in locals and assigned to the fields only at the end, so a
                // failure part way through leaves the previous lists in place.
                var noiBtcf = new List<NOIBTCF>();
                var taxableIncomeAtcf = new List<NOIBTCF>();
                // Reading this property builds the first mortgage if needed, which also sets
                // _fm_LoanAmount for the equity below.
                DataTable firstMortgage = FM_YearlyAmortizationTable;
                if (_SM_YearlyAmortizationTable == null)
                    CalculateSecondMortage();
                // Equity is the original basis less both loans. A 1,030,000 basis with a 750,000
                // first loan and no second loan gives 280,000, entered as −280,000 in Year 0.
                dEquityDownPayment = OriginalBasis - _fm_LoanAmount - (Sm_LoanAmount ?? 0);
                dFunded_Reserves = TotalFundedReserves;
                // The Year 0 entries hold the outlay at purchase, and every other line starts in
                // Year 1.
                AddLine(noiBtcf, 21, -1, "Before-Tax Cash Flow", 0, -dEquityDownPayment);
                AddLine(noiBtcf, 23, -1, "Cash Flow without Financing", 0, -OriginalBasis);
                AddLine(taxableIncomeAtcf, 21, -1, "Cash Flow After Taxes", 0, -dEquityDownPayment);
                for (int year = 1; year <= HoldPeriod; year++)
                {
                    // Growth compounds from year 2: year 1 uses the base amount. With 3% growth,
                    // year 3 uses 1.03² = 1.0609 times the base, so 120,000 becomes 127,308.
                    // Discounting uses the full year count, (1 + DiscountRate)^year.
                    double incomeGrowth = Math.Pow(1 + (double)OtherIncomeGrowthRate, year - 1);
                    double expenseGrowth = Math.Pow(1 + (double)OperatingExpense, year - 1);
                    double discount = Math.Pow(1 + (double)DiscountRate, year);
                    dPotentialRentalIncome = (double)PotentialRentalIncome * incomeGrowth;
                    dVacancyCreditloses = dPotentialRentalIncome * (double)VacancyCreditLossPlug;
                    dEfectiveRentalIncome = dPotentialRentalIncome - dVacancyCreditloses;
                    dOtherIncome = IncomeSum * incomeGrowth;
                    dGrossOperatingIncome = dEfectiveRentalIncome + dOtherIncome;
                    // The expense bases come from the int properties, so their fractions were
                    // dropped before growth is applied.
                    dOE_Nonreimbursable = NonReimbursableUtilities * expenseGrowth;
                    dOE_Maintanance = MaintenanceRepairOther * expenseGrowth;
                    dOE_Management = Management * expenseGrowth;
                    dOE_RealEstate = RealEstateTaxes * expenseGrowth;
                    dOE_Insurance = Insurance * expenseGrowth;
                    // Acquisition costs that are not capitalised are an expense of the first year.
                    dOE_AquisitionsFees = year == 1 && FM_acquisitionCostsCapitalized != true ? FM_acquisitionCosts ?? 0 : 0;
                    dTotalOperatingExpenses = dOE_Nonreimbursable + dOE_Maintanance + dOE_Management + dOE_RealEstate + dOE_Insurance + dOE_AquisitionsFees;
                    dNetOperatingIncome = dGrossOperatingIncome - dTotalOperatingExpenses;
                    // Rows are indexed by year − 1. Both tables have HoldPeriod + 5 rows, so every
                    // held year has one; a null second table throws here and the catch keeps the
                    // old lists.
                    DataRow first = firstMortgage.Rows[year - 1];
                    DataRow second = _SM_YearlyAmortizationTable.Rows[year - 1];
                    dTI_Interest1stMortgage = (double)first["Interest"];
                    dTI_Interest2stMortgage = (double)second["Interest"];
                    dAnnualDebtService = (double)first["Payment"] + (double)second["Payment"];
                    // Funded reserves are the same amount every year and are subtracted from both
                    // the financed and the unfinanced cash flow.
                    dBefore_W_TaxCashFlowFinancing = dNetOperatingIncome - dAnnualDebtService - dFunded_Reserves;
                    dNpv_w_DiscountRate = dBefore_W_TaxCashFlowFinancing / discount;
                    dBefore_W_O_TaxCashFlowFinancing = dNetOperatingIncome - dFunded_Reserves;
                    dNpv_w_o_DiscountRate = dBefore_W_O_TaxCashFlowFinancing / discount;

                    // The NO values are keys that other code looks up, such as 0, 12 and 21 in
                    // CalculateOptimalHoldingPeriod, and NOP 12 groups the expense lines. Changing
                    // a number changes what those readers find.
                    AddLine(noiBtcf, 0, -1, "Potential Rental Income", year, dPotentialRentalIncome);
                    AddLine(noiBtcf, 1, -1, "Vacancy & Credit Losses", year, dVacancyCreditloses);
                    AddLine(noiBtcf, 2, -1, "Effective Rental Income", year, dEfectiveRentalIncome);
                    AddLine(noiBtcf, 3, -1, "Other Income", year, dOtherIncome);
                    AddLine(noiBtcf, 4, -1, "Gross Operating Income", year, dGrossOperatingIncome);
                    AddLine(noiBtcf, 5, 12, "Non-reimbursable Utilities", year, dOE_Nonreimbursable);
                    AddLine(noiBtcf, 6, 12, "Maintenance/Repair/Other", year, dOE_Maintanance);
                    AddLine(noiBtcf, 7, 12, "Management", year, dOE_Management);
                    AddLine(noiBtcf, 8, 12, "Real Estate Taxes", year, dOE_RealEstate);
                    AddLine(noiBtcf, 9, 12, "Insurance", year, dOE_Insurance);
                    AddLine(noiBtcf, 10, 12, "Acquisition Costs", year, dOE_AquisitionsFees);
                    AddLine(noiBtcf, 12, -1, "Total Operating Expenses", year, dTotalOperatingExpenses);
                    AddLine(noiBtcf, 13, -1, "Net Operating Income", year, dNetOperatingIncome);
                    AddLine(noiBtcf, 14, -1, "Annual Debt Service", year, dAnnualDebtService);
                    AddLine(noiBtcf, 15, -1, "Funded Reserves", year, dFunded_Reserves);
                    AddLine(noiBtcf, 21, -1, "Before-Tax Cash Flow", year, dBefore_W_TaxCashFlowFinancing);
                    AddLine(noiBtcf, 22, -1, "Present Value of Before-Tax Cash Flow", year, dNpv_w_DiscountRate);
                    AddLine(noiBtcf, 23, -1, "Cash Flow without Financing", year, dBefore_W_O_TaxCashFlowFinancing);
                    AddLine(noiBtcf, 24, -1, "Present Value of Cash Flow without Financing", year, dNpv_w_o_DiscountRate);

                    // Loan fees are spread evenly over the first mortgage's term.
                    double loanFees = year <= FM_term ? (FM_loanFees ?? 0) / (double)FM_term : 0;
                    // Year 1 uses the first-year cost recovery, and every later year uses the
                    // full-year amount.
                    dTI_Cost_Recovery_Improvements_ = year == 1 ? Depreciation_FirstYearDepreciation : Depreciation_DepreciationForEachFullYear;
                    // For example, NOI 100,000 less interest of 40,000 and 5,000, fees of 1,000
                    // and cost recovery of 20,000 gives 34,000. At an OrdinaryIncome rate of 0.3
                    // the tax is 10,200, and a negative income gives a negative tax.
                    dTI_Real_Estate_Taxable_Income_ = dNetOperatingIncome - dTI_Interest1stMortgage - dTI_Interest2stMortgage - loanFees - dTI_Cost_Recovery_Improvements_;
                    dTI_Tax_Liability = dTI_Real_Estate_Taxable_Income_ * (double)OrdinaryIncome;
                    dTI_ANNUAL_DEBT_SERVICE_ = dAnnualDebtService;
                    dTI_CASH_FLOW_AFTER_TAXES_ = dBefore_W_TaxCashFlowFinancing - dTI_Tax_Liability;

                    AddLine(taxableIncomeAtcf, 0, -1, "Net Operating Income", year, dNetOperatingIncome);
                    AddLine(taxableIncomeAtcf, 1, -1, "Interest - 1st Mortgage", year, dTI_Interest1stMortgage);
                    AddLine(taxableIncomeAtcf, 2, -1, "Interest - 2nd Mortgage", year, dTI_Interest2stMortgage);
                    AddLine(taxableIncomeAtcf, 3, -1, "Amortization of Loan Fees", year, loanFees);
                    AddLine(taxableIncomeAtcf, 9, -1, "Cost Recovery - Improvements", year, dTI_Cost_Recovery_Improvements_);
                    AddLine(taxableIncomeAtcf, 10, -1, "Real Estate Taxable Income", year, dTI_Real_Estate_Taxable_Income_);
                    AddLine(taxableIncomeAtcf, 11, -1, "Tax Liability", year, dTI_Tax_Liability);
                    // NOI appears twice in this list, at NO 0 and NO 16, and
                    // CalculateOptimalHoldingPeriod reads NO 16.
                    AddLine(taxableIncomeAtcf, 16, -1, "Net Operating Income", year, dNetOperatingIncome);
                    AddLine(taxableIncomeAtcf, 17, -1, "Annual Debt Service", year, dTI_ANNUAL_DEBT_SERVICE_);
                    AddLine(taxableIncomeAtcf, 18, -1, "Funded Reserves", year, dFunded_Reserves);
                    AddLine(taxableIncomeAtcf, 19, -1, "Before-Tax Cash Flow", year, dBefore_W_TaxCashFlowFinancing);
                    AddLine(taxableIncomeAtcf, 20, -1, "Tax Liability", year, dTI_Tax_Liability);
                    AddLine(taxableIncomeAtcf, 21, -1, "Cash Flow After Taxes", year, dTI_CASH_FLOW_AFTER_TAXES_);
                }
                // Both fields change together, and only after every year has been built without
                // error.
                _NOI_BTCF = noiBtcf;
                _TaxableIncomeATCF = taxableIncomeAtcf;
            }
            catch (Exception ex)
            {
                Utils.log.Error("Unhandled application exception", ex);
            }
        }

        /// <summary>
        /// The year text comes from Utils.GetYearName, the same names the tables use as column
        /// keys.
        /// </summary>
        private static void AddLine(List<NOIBTCF> list, int no, int nop, string name, int year, double value)
        {
            list.Add(new NOIBTCF { NO = no, NOP = nop, IncomeName = name, Year = Utils.GetYearName(year), Value = value });
        }
    }
}
