/*
 * Defines a LINQ to SQL entity for a real-estate property that holds mapped values, child
 * collections and cached analysis results. The constructor builds eight EntitySet collections with
 * attach and detach callbacks and leaves the single Contacts reference at its default. Three
 * result properties fill lazily from one calculation: when the field each getter checks is null,
 * the getter runs CalculateOptimalHoldingPeriod and then returns whatever that call left in its
 * own field. Any exception on that path is logged through Utils.log and turned into a null result,
 * so callers must handle null. The setters of those properties only replace the cached reference
 * and raise no change events. Compiler warning 1591 about missing XML comments is switched off for
 * the whole file and restored after the namespace.
 */
#pragma warning disable 1591

namespace jalrara {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;


	[global::System.Data.Linq.Mapping.TableAttribute()]
	public partial class Real_Estates : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Public cache that OptimalHoldingPeriodTable returns after it has run
		/// CalculateOptimalHoldingPeriod; it stays null until something assigns it.
		/// </summary>
		public DataTable _OptimalHoldingPeriodTable;
		/// <summary>
		/// Whether this list is null decides whether both MarginalRateofReturn and
		/// OptimalHoldingPeriodTable run the calculation, so assigning a non-null list here stops
		/// both getters from recomputing.
		/// </summary>
		public List<NOIBTCF> _MarginalRateofReturn;
		/// <summary>
		/// SalePriceList checks this field rather than the marginal-return list, so reading sale
		/// prices can start the calculation even when the other two caches are already set.
		/// </summary>
		public List<NOIBTCF> _SalePriceList;

		private double _totalFundedReserves;

		private int _NonReimbursableUtilities;

		private int _MaintenanceRepairOther;

		private int _Management;

		private int _RealEstateTaxes;

		private int _Insurance;

		private double _OriginalBasis;
		
		private int _PropertyID;


		private string _PropertyStreet;

		private string _PropertyCity;

		private string _PropertyState;

		private string _PropertyZip;

		private System.Nullable<int> _PropertySize;

		private System.Nullable<double> _TotalAssessedValue;

		private System.Nullable<double> _Land;

		private System.Nullable<double> _Improvements;

		private System.Nullable<double> _PersonalProperty;


		private string _MonthPurchased;

		private string _MonthDisposition;


		private string _RC_Depreciation;

		private System.Nullable<double> _FM_purchasePrice;

		private System.Nullable<double> _FM_loanFees;

		private System.Nullable<double> _FM_acquisitionCosts;

		private System.Nullable<bool> _FM_acquisitionCostsCapitalized;

		private System.Nullable<double> _FM_IR;

		private System.Nullable<double> _FM_term;

		private System.Nullable<double> _FM_amortization;

		private System.Nullable<double> _SM_IR;

		private System.Nullable<double> _SM_Term;

		private System.Nullable<double> _SM_amortization;

		private System.Nullable<double> _OrdinaryIncome;

		private System.Nullable<double> _StraightLineRecapture;

		private System.Nullable<double> _CapitalGains;

		private System.Nullable<double> _CapRate;

		private System.Nullable<double> _CostSale;

		private System.Nullable<double> _HoldPeriod;

		private System.Nullable<double> _DiscountRate;

		private System.Nullable<double> _PotentialRentalIncome;

		private System.Nullable<double> _OperatingExpense;

		private System.Nullable<double> _OtherIncomeGrowthRate;

		private string _TypeProperty;

		private System.Nullable<double> _VacancyCreditLossPlug;

		private System.Nullable<int> _FM_FV;

		private System.Nullable<int> _SM_FV;

		private System.Nullable<double> _BasisInPartialSale;

		private System.Nullable<double> _ParticipationPaymentonSale;

		private System.Nullable<double> _SuspendedLosses;

		private System.Nullable<double> _ParticipationPaymentatSale;

		
		private System.Nullable<double> _Sm_LoanAmount;

		
		private System.Nullable<double> _FM_financingLTV;
		
		private System.Nullable<double> _FundedReserve;
		
		private System.Nullable<int> _ContactID;
		
		
		/// <summary>
		/// Each child collection is created in the constructor with callbacks that LINQ to SQL
		/// invokes as items are added to or removed from the set.
		/// </summary>
		private EntitySet<Capital_Additions> _Capital_Additions;
		
		private EntitySet<Contacts_RealEstates> _Contacts_RealEstates;
		
		private EntitySet<Expenses> _Expenses;
		
		private EntitySet<Funded_Reserves> _Funded_Reserves;
		
		private EntitySet<Incomes> _Incomes;
		
		private EntitySet<Photos> _Photos;
		
		private EntitySet<Property_Details> _Property_Details;
		
		private EntitySet<CompanyLedgers> _CompanyLedgers;
		
		/// <summary>
		/// Holds the one related contact; a default EntityRef has no entity until one is assigned
		/// or loaded.
		/// </summary>
		private EntityRef<Contacts> _Contacts;

		private PropertyChangingEventHandler _propertyChanging;

		private PropertyChangedEventHandler _propertyChanged;

		private double _LandValue;

		private double _DepreciableBase;

		private double _Depreciation;

		private double _FirstYearDepreciation;

		private double _DepreciationForEachFullYear;

		private double _FinalYearDepreciation;

		private double _Total_Depreciation;

		public DataTable _TotalDepreciationTable;

		public List<NOIBTCF> _TaxableIncomeATCF;

		public DataTable _TaxableIncomeATCFTable;

		private double _IRRonATCF;

		private double _IRRonATCFWO;

		private double _TaxableIncome_EOS_Leverage;

		private double _TaxableIncome_EOY_NPV_w_DISCOUNT_RATE;

		private double _TaxableIncome_NPVonATCFwfinancing;

		private double _TaxableIncome_EOY_NPV_wo_DISCOUNT_RATE;

		private double _NPVonATCFwofinancing;

		private double _MIRRonATCF;

		private double _MIRRonATCFWO;

		private double _CashSale_CapitalAdditions;

		private double _CashSale_CostRecoveryTaken;

		private double _CashSale_AdjustedBasisAtSale;

		private double _CashSale_SalesPrice;

		private double _CashSale_CostofSale;

		private double _CashSale_GAIN_LOSS;

		private double _CashSale_GainAttributabletoDeprecation;

		private double _CashSale_CapitalGainFromAppreciation;

		private double _CashSale_MortgageBalance1st;

		private double _CashSale_MortgageBalance2st;

		private double _CashSale_SaleProceedsBeforeTax;

		private double _CashSale_SaleProceedsAfterTax;

		private double _CashSale_StraightLineRecapture;

		private double _CashSale_CapitalGains;

		private double _CashSale_Last_Net_Operating_Income;

		private double _CashSale_CapRate6;

		private double _CashSale_CapRate7;

		private double _CashSale_CapRate8;

		private double _CashSale_CapRate9;

		private double _CashSale_CapRate10;

		private double _CashSale_CapRate11;

		private DataTable _CashSale_MortageBalanceTable;

		public List<NOIBTCF> _CashSaleFinalRatios;

		public List<NOIBTCF> _CashSaleMortageBalance;


		private int _initialBasis;

		private double _cashNeededAtClosing;

		private double _closingCosts;

		private double _IncomeSum;

		private int _totalYearlyExpenses;

		private double _FM_upFrontEquity;

		private double _SM_financingLTV;

		private bool _isModified;

		private bool _selected;

		private int i;

		private int NO;

		private int NO_TI;

		private string yearName;

		private double dPotentialRentalIncome;

		private double dVacancyCreditloses;

		private double dOtherIncome;

		private double dEfectiveRentalIncome;

		private double dOE_Nonreimbursable;

		private double dOE_Maintanance;

		private double dOE_Management;

		private double dOE_RealEstate;

		private double dOE_Insurance;

		private double dOE_AquisitionsFees;

		private double dTotalOperatingExpenses;

		private double dGrossOperatingIncome;

		private double dNetOperatingIncome;

		private double dNoiWOLeverage;

		private double dTI_Interest1stMortgage;

		private double dTI_Interest2stMortgage;

		private double dEquityDownPayment;

		private double dAnnualDebtService;

		private double dParticipation_Payments;

		private double dFunded_Reserves;

		private double dCapital_Additions;

		private double dLeasing_Commissions;

		private double dBefore_W_TaxCashFlowFinancing;

		private double dNpv_w_DiscountRate;

		private double dBefore_W_O_TaxCashFlowFinancing;

		private double dNpv_w_o_DiscountRate;

		private double dTI_Cost_Recovery_Improvements_;

		private double dTI_Real_Estate_Taxable_Income_;

		private double dTI_Tax_Liability;

		private double dTI_ANNUAL_DEBT_SERVICE_;

		private double dTI_CASH_FLOW_AFTER_TAXES_;

		private double dTI_CFATWOLEVERAGE;

		private double _MonthlyBTCF;

		private double _YearlyBTCF;

		private double _YearlyATCF;

		private double _TenYearlyATCF;

		private double _GrossOperatingIncome;

		private double _TotalOperatingExpenses;

		private double _NetOperatingIncome;

		private double _AnnualDebtService;

		private double _FirstYearVacancy;

		private string _First_name;

		private string _Last_name;

		private string _Company;

		private string _Phone;

		private string _Mobile_phone;

		private string _Fax;

		private string _Email;

		private string _Email2;

		private string _Address;

		private string _City;

		private string _State;

		private string _Zip;

		private List<NOIBTCF> _NOI_BTCF;
		private DataTable _NOI_BTCFTable;

		private double _IRRonBTCFEquitywFinancing;

		private double _IRRonBTCFEquitywoFinancing;

		private double _NPVonBTCFwfinancing;

		private double _NPVonBTCFwofinancing;

		private double _MIRRonBTCFEquitywFinancing;

		private double _MIRRonBTCFEquitywoFinancing;

		private double _NOIBTCF_EOY_NPV_w_DISCOUNT_RATE;

		private double _NOIBTCF_EOS_Leverage;

		private double _NOIBTCF_EOY_NPV_wo_DISCOUNT_RATE;

		private double _sm_PMT;

		private double _SM_DisposingMortageBalance;

		private DataTable _SM_MontlyAmortizationTable;

		private DataTable _SM_YearlyAmortizationTable;

		private double _fm_LoanAmount;

		private double _fm_PMT;

		private double _FM_DisposingMortageBalance;

		private DataTable _FM_MontlyAmortizationTable;

		private DataTable _FM_YearlyAmortizationTable;

		/// <summary>
		/// Passes this class's matching attach_ and detach_ methods to each of the eight sets, so
		/// every add or remove of a child goes through them. The contact reference is set to an
		/// empty EntityRef.
		/// </summary>
		public Real_Estates()
		{
			this._Capital_Additions = new EntitySet<Capital_Additions>(new Action<Capital_Additions>(this.attach_Capital_Additions), new Action<Capital_Additions>(this.detach_Capital_Additions));
			this._Contacts_RealEstates = new EntitySet<Contacts_RealEstates>(new Action<Contacts_RealEstates>(this.attach_Contacts_RealEstates), new Action<Contacts_RealEstates>(this.detach_Contacts_RealEstates));
			this._Expenses = new EntitySet<Expenses>(new Action<Expenses>(this.attach_Expenses), new Action<Expenses>(this.detach_Expenses));
			this._Funded_Reserves = new EntitySet<Funded_Reserves>(new Action<Funded_Reserves>(this.attach_Funded_Reserves), new Action<Funded_Reserves>(this.detach_Funded_Reserves));
			this._Incomes = new EntitySet<Incomes>(new Action<Incomes>(this.attach_Incomes), new Action<Incomes>(this.detach_Incomes));
			this._Photos = new EntitySet<Photos>(new Action<Photos>(this.attach_Photos), new Action<Photos>(this.detach_Photos));
			this._Property_Details = new EntitySet<Property_Details>(new Action<Property_Details>(this.attach_Property_Details), new Action<Property_Details>(this.detach_Property_Details));
			this._CompanyLedgers = new EntitySet<CompanyLedgers>(new Action<CompanyLedgers>(this.attach_CompanyLedgers), new Action<CompanyLedgers>(this.detach_CompanyLedgers));
			this._Contacts = default(EntityRef<Contacts>);
		}

		/// <summary>
		/// The table itself is never tested for null. The calculation runs only while
		/// _MarginalRateofReturn is null, so once that list exists this returns the stored table as
		/// it is, even when the table is null.
		/// </summary>
		public DataTable OptimalHoldingPeriodTable
		{
			get
			{
				try
				{
					if (_MarginalRateofReturn == null)
					{
						// Called for its side effects only. The return value, if any, is not used;
						// the getter reads the field afterwards.
						CalculateOptimalHoldingPeriod();
					}
					return _OptimalHoldingPeriodTable;
				}
				catch (Exception p)
				{
					// Failures in the calculation are logged with the exception and reported as a
					// null table instead of being thrown to the caller.
					Utils.log.Error("Unhandled application exception", p);
					return null;
				}

			}

			set
			{
				// Compares references only. Assigning the same table again does nothing, and
				// neither branch raises PropertyChanging or PropertyChanged.
				if ((_OptimalHoldingPeriodTable != value))
				{
					_OptimalHoldingPeriodTable = value;
				}
			}
		}

		/// <summary>
		/// Example: on the first read with _MarginalRateofReturn null,
		/// CalculateOptimalHoldingPeriod runs once. A second read finds the list set and returns it
		/// without recomputing. If the calculation leaves the field null, every read runs it again.
		/// </summary>
		public List<NOIBTCF> MarginalRateofReturn
		{
			get
			{
				try
				{
					if (_MarginalRateofReturn == null)
					{
						CalculateOptimalHoldingPeriod();
					}
					return _MarginalRateofReturn;
				}
				catch (Exception p)
				{
					// As in the table getter, an exception is logged and the caller receives null
					// rather than a partly built list.
					Utils.log.Error("Unhandled application exception", p);
					return null;
				}
			}

			set
			{
				// A plain reference swap. Setting a new list also marks the calculation as done
				// for OptimalHoldingPeriodTable, because that getter tests this same field.
				if ((_MarginalRateofReturn != value))
				{
					_MarginalRateofReturn = value;
				}
			}
		}

		public List<NOIBTCF> SalePriceList
		{
			get
			{
				try
				{
					// Only a null sale-price list starts the calculation. An assigned list, even
					// an empty one, is returned as it is.
					if (_SalePriceList == null)
					{
						CalculateOptimalHoldingPeriod();
					}
					return _SalePriceList;
				}
				catch (Exception p)
				{
					// Errors are logged and turned into null, the same as in the other two cached
					// properties.
					Utils.log.Error("Unhandled application exception", p);
					return null;
				}
			}

			set
			{
				// Replaces the cached list by reference without sending change notifications, so
				// bound consumers are not told about the new value.
				if ((_SalePriceList != value))
				{
					_SalePriceList = value;
				}
			}
		}

    }
}
#pragma warning restore 1591
