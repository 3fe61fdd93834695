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
        private void CalculateOptimalHoldingPeriod()
        {
            try
            {
                // Both source lists must exist before anything is read from them. CalculateLists
                // fills them when either is missing.
                if (NOI_BTCF == null || TaxableIncomeATCF == null) 
                    CalculateLists();
                
                // Years after HoldPeriod are projected by growing the previous year's value by
                // this rate, so 10000 becomes 10200, then 10404.
                var discountRate = 0.02;
                _SalePriceList = new List<NOIBTCF>();
                _OptimalHoldingPeriodTable = new DataTable();
                _OptimalHoldingPeriodTable.Columns.Add("id", typeof(int));
                _OptimalHoldingPeriodTable.Columns.Add("Operations", typeof(string));
                
                // The table runs five years past HoldPeriod so later sale years can be compared
                // with the planned holding period.
                for (int i = 1; i <= HoldPeriod + 5; i++)
                {
                    var newColumn = Utils.GetYearName(i);
                    _OptimalHoldingPeriodTable.Columns.Add(newColumn, typeof(double));
                }

                double baseRent = 0;
                double lessExpense = 0;
                double noi = 0;
                double ds = 0;
                double btcf = 0;
                double sale_btcf = 0;
                double taxable_income_btcf = 0;
                double less_int = 0;
                double deprecation = 0;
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
                double atcf = 0;
                double mrr = 0;

                // Each source line is picked out by its NO code. Every year looked up below needs
                // an entry, or First() throws and the whole table is lost.
                var baseRentList = NOI_BTCF.Where(O => O.NO == 0);
                var lessExpenseList = NOI_BTCF.Where(O => O.NO == 12);
                var depreciationList = TaxableIncomeATCF.Where(O => O.NO == 16);
                var NOIList = NOI_BTCF.Where(O => O.NO == 21);
                var taxableCashFlowList = TaxableIncomeATCF.Where(O => O.NO == 9);
                // The depreciation used for every year is the Year 2 value of entry 9, read again
                // in each loop pass.
                deprecation = taxableCashFlowList.Where(F => F.Year == Utils.GetYearName(2)).First().Value;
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
                BTCFRow2["id"] = 12;
                BTCFRow2["Operations"] = "BTCF";

                //BTCF3
                var BTCFRow3 = _OptimalHoldingPeriodTable.NewRow();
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
                AdjustBasisRow2["id"] = 23;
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

                // Rows are filled column by column. They are added to the table only after the
                // loop, so an exception part-way through leaves a table with columns but no rows.
                for (int i = 1; i <= HoldPeriod + 5; i++)
                {
                    yearName = Utils.GetYearName(i);

                    // Held years copy the stored value. Later years grow the last value by
                    // discountRate and carry it forward to the next pass.
                    if (i <= HoldPeriod)
                    {
                        baseRent = baseRentList.Where(F => F.Year == yearName).First().Value;
                        rentRow[yearName] = baseRent;
                    }
                    else
                    {
                        rentRow[yearName] = baseRent * discountRate + baseRent;
                        baseRent = (double)rentRow[yearName];
                    }

                    if (i <= HoldPeriod)
                    {
                        lessExpense = lessExpenseList.Where(F => F.Year == yearName).First().Value;
                        Less_expenseRow[yearName] = lessExpense;
                    }
                    else
                    {
                        Less_expenseRow[yearName] = lessExpense * discountRate + lessExpense;
                        lessExpense = (double)Less_expenseRow[yearName];
                    }

                    // For held years, NOI comes from depreciationList (entry 16 of
                    // TaxableIncomeATCF), not from NOIList.
                    if (i <= HoldPeriod)
                    {
                        noi = depreciationList.Where(F => F.Year == yearName).First().Value;
                        NOIRow[yearName] = noi;

                        NOIGraphRow[yearName] = noi;
                    }
                    else
                    {
                        NOIRow[yearName] = noi * discountRate + noi;
                        NOIGraphRow[yearName] = NOIRow[yearName];
                        noi = (double)NOIGraphRow[yearName];
                    }

                    // Annual debt service is twelve monthly payments, e.g. 1500 * 12 = 18000. It
                    // stays the same every year.
                    ds = Fm_PMT * 12;
                    DebtServiceRow[yearName] = ds;

                    // BTCF for held years comes from NOIList (entry 21). Later years grow it by
                    // discountRate like the other lines.
                    if (i <= HoldPeriod)
                    {
                        btcf = NOIList.Where(F => F.Year == yearName).First().Value;
                        BTCFRow[yearName] = btcf;
                        BTCFRow2[yearName] = btcf;
                    }
                    else
                    {
                        BTCFRow[yearName] = btcf * discountRate + btcf;
                        BTCFRow2[yearName] = BTCFRow[yearName];
                        btcf = (double)BTCFRow[yearName];
                    }

                    // The amortization table must have a "Year i" row for every year up to
                    // HoldPeriod + 5, or the [0] index throws.
                    less_int = (double)FM_YearlyAmortizationTable.Select(string.Format("Year = 'Year {0}'", i))[0]["Interest"];
                    lessInterestRow[yearName] = less_int;

                    DepreciationRow[yearName] = deprecation;
                    deprecation = taxableCashFlowList.Where(F => F.Year == Utils.GetYearName(2)).First().Value;
                    // Taxable income subtracts interest and the fixed depreciation from this
                    // year's NOI.
                    taxable_income = noi - less_int - deprecation;
                    TaxableIncomeRow[yearName] = taxable_income;

                    //tax
                    taxable_income_btcf = taxable_income;
                    // Tax is taxable income times the Land rate. A negative taxable income gives a
                    // negative tax, which raises ATCF.
                    tax = taxable_income_btcf * (double)Land;

                    TaxRow[yearName] = tax;
                    Tax2Row[yearName] = tax;
                    // ATCF is BTCF less tax. It is also carried into the marginal return below.
                    taxable_income_btcf = btcf - tax;

                    ATCFRow[yearName] = taxable_income_btcf;

                    // The sale price capitalises this year's NOI, e.g. 50000 / 0.08 = 625000. A
                    // CapRate of zero would end this with an exception before the row is written.
                    sale_price = (double)(noi / CapRate);
                    var saleAux = new NOIBTCF();
                    saleAux.IncomeName = "Sale price";
                    saleAux.Year = yearName;
                    saleAux.Value = sale_price;
                    // _SalePriceList is rebuilt on every call and holds one entry per year,
                    // including the projected years.
                    _SalePriceList.Add(saleAux);
                    SalePriceRow[yearName] = sale_price;
                    SalePriceRow2[yearName] = sale_price;


                    mortgage_balance = (double)FM_YearlyAmortizationTable.Select(string.Format("Year = 'Year {0}'", i))[0]["MortgageBalance"];
                    MortgageBalanceRow[yearName] = mortgage_balance;

                    // The selling cost is a fraction of the sale price, e.g. 625000 * 0.06 =
                    // 37500.
                    selling_expense = (sale_price * (double)CostSale);
                    SellingExpenseRow[yearName] = selling_expense;
                    SellingExpenseRow2[yearName] = selling_expense;

                    // Sale proceeds before tax are the price less the mortgage balance still owed
                    // and the selling cost.
                    sale_btcf = sale_price - mortgage_balance - selling_expense;
                    BTCFRow3[yearName] = sale_btcf;
                    BTCFRow4[yearName] = sale_btcf;

                    original_cost = InitialBasis;
                    OriginalCostBasisRow[yearName] = original_cost;

                    // No capital expenditure is modelled, so the adjusted basis always equals
                    // InitialBasis.
                    cap_exp = 0;
                    CapexpRow[yearName] = cap_exp;

                    adjust_basis = original_cost - cap_exp;
                    AdjustBasisRow[yearName] = adjust_basis;
                    AdjustBasisRow2[yearName] = adjust_basis;

                    // The taxable gain uses the adjusted basis without subtracting accumulated
                    // depreciation. Depreciation is taxed separately through the recapture line.
                    totalTaxableGain = sale_price - selling_expense - adjust_basis;
                    TotalTaxableGainRow[yearName] = totalTaxableGain;

                    // Accumulated depreciation adds each held year's improvement cost recovery.
                    // Past HoldPeriod it keeps adding the value from year HoldPeriod - 1, so
                    // HoldPeriod must be at least 2 for that lookup to find a year.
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

                    // The capital gains tax applies the same Land rate to the total taxable gain.
                    capitalGains = totalTaxableGain * (double)Land;
                    CapitalGainsTaxRow[yearName] = capitalGains;

                    recapture = accumulate_dep * (double)StraightLineRecapture;
                    RecaptureTaxRow[yearName] = recapture;

                    // ATCF on sale is the sale proceeds less capital gains tax and recapture tax.
                    atcf = sale_btcf - capitalGains - recapture;
                    ATCFRow2[yearName] = atcf;

                    // Year 1 stores ATCF undiscounted. It serves as the base for the year 2
                    // marginal return, and no marginal entry is made for year 1.
                    if (i == 1)
                        mrr = atcf;
                    else
                    {
                        // _MarginalRateofReturn is only created when null and never cleared here,
                        // so repeated calls append more entries.
                        if (_MarginalRateofReturn == null)
                            _MarginalRateofReturn = new List<NOIBTCF>();
                        var mrrAux = mrr;

                        // PV of this year's sale ATCF at DiscountRate over i periods, paid at the
                        // end of each period. Because -atcf is passed, a positive ATCF gives a
                        // positive PV.
                        mrr = Financial.PV((double)DiscountRate, i, 0, -atcf, DueDate.EndOfPeriod);

                        var mrrAux2 = new NOIBTCF();

                        mrrAux2.IncomeName = "Marginal Rate of Return";
                        mrrAux2.Year = yearName;
                        // The marginal return is (this year's PV + this year's operating ATCF -
                        // last year's PV) / last year's PV. For example, (110 + 5 - 100) / 100 =
                        // 0.15. A previous PV of zero gives infinity or NaN rather than an
                        // exception.
                        mrrAux2.Value = (mrr + taxable_income_btcf - mrrAux) / mrrAux;
                        _MarginalRateofReturn.Add(mrrAux2);
                    }
                    PVATCFRow[yearName] = mrr;
                }
                // The display order follows the order of these Add calls, not the id values.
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
                // Any failure is logged and swallowed. Callers see only whatever was built before
                // the exception.
                Utils.log.Error("Unhandled application exception", ex);
            }
        }

        public double TotalFundedReserves
        {
            get
            {
                try
                {
                    // The getter always sums Funded_Reserves. The value stored by the setter is
                    // not read by this getter.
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

        public int NonReimbursableUtilities
        {
            get
            {
                try
                {
                    // A missing expense line gives 0. With duplicate names only the first is used,
                    // and the (int) cast drops the fraction, e.g. 1234.9 becomes 1234.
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

        public int MaintenanceRepairOther
        {
            get
            {
                try
                {
                    // Same lookup as NonReimbursableUtilities: the first match, truncated to int,
                    // or 0 when absent.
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

        public int Management
        {
            get
            {
                try
                {
                    // Same lookup as NonReimbursableUtilities: the first match, truncated to int,
                    // or 0 when absent.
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

        public int RealEstateTaxes
        {
            get
            {
                try
                {
                    // Same lookup as NonReimbursableUtilities: the first match, truncated to int,
                    // or 0 when absent.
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

        public int Insurance
        {
            get
            {
                try
                {
                    // Same lookup as NonReimbursableUtilities: the first match, truncated to int,
                    // or 0 when absent.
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

        public double OriginalBasis
        {
            get
            {
                try
                {
                    // The basis is the purchase price plus loan fees and acquisition costs. It is
                    // recomputed on every read.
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
                if (_IncomeSum != value)
                {
                    _IncomeSum = value;
                }
            }
        }

        public double IncomeSum
        {
            get
            {
                try
                {
                    // A null Incomes collection gives 0 rather than an exception.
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

        public List<NOIBTCF> NOI_BTCF
        {
            get
            {
                try
                {
                    // The cached list is returned once built. Otherwise it is built only when
                    // PotentialRentalIncome is set, and null is returned when it is not.
                    if (_NOI_BTCF != null)
                        return _NOI_BTCF;

                    else if (PotentialRentalIncome != null)
                    {
                        // Both amortization tables are needed before CalculateLists can fill the
                        // lists. Each is computed only if it is still missing.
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

        public DataTable NOI_BTCFTable
        {
            get
            {
                try
                {
                    // An empty cached table counts as missing and is rebuilt.
                    if (_NOI_BTCFTable != null && _NOI_BTCFTable.Rows.Count > 0)
                    {
                        return _NOI_BTCFTable;
                    }
                    else
                    {
                        DateTime start = DateTime.Now;

                        CalculateLists();

                        _NOI_BTCFTable = new DataTable();
                        _NOI_BTCFTable.Columns.Add("id", typeof(int));
                        _NOI_BTCFTable.Columns.Add("ParentId", typeof(int));
                        _NOI_BTCFTable.Columns.Add("Operations", typeof(string));
                        // The columns cover Year 0 through HoldPeriod. Years below 10 are
                        // zero-padded, e.g. 5 becomes "Year 05", while 0 becomes "Year 00" and
                        // then "Year 0" after the Replace.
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

                        // One row is made per distinct NO, NOP and name, ordered by NO. Two
                        // entries that share an NO but differ in NOP or name would produce two
                        // rows with the same values.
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

                            var Incomes = NOI_BTCF.Where(F => F.NO == operation.NO).OrderBy(F=>F.NO);
                            foreach (var Income in Incomes)
                            {
                                // Each entry's Year text must match one of the column names above
                                // exactly, or the indexer throws and the whole table returns null.
                                newRow[Income.Year] = Income.Value;
                            }

                            _NOI_BTCFTable.Rows.Add(newRow);
                        }
                        // This elapsed time is computed but not used, and Seconds drops whole
                        // minutes.
                        var time = (DateTime.Now - start).Seconds;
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
    }
}
