/*
 * Maps one row of the real-estate table to LINQ to SQL columns and associations, and adds computed
 * depreciation figures on top of them. Each mapped setter raises PropertyChanging before it writes
 * and PropertyChanged after it writes, and the change tracker relies on that order. Child
 * collections join on PropertyID. The Contacts reference and ContactID are kept in step through
 * the Contacts setter. The computed members form a chain: Depreciation_LandValue comes from
 * InitialBasis and Land, Depreciation_DepreciableBase subtracts it from InitialBasis, and the
 * first-year and full-year figures scale that base by rates picked by TypeProperty and
 * MonthPurchased. Every computed getter logs its own exceptions and returns 0.0.
 */
namespace jalrara {
  using System.Data.Linq;
  using System.Data.Linq.Mapping;
  using System.Data;
  using System.Collections.Generic;
  using System.Linq;
  using System.Linq.Expressions;
  using System.ComponentModel;
  using System;

  public partial class Real_Estates : INotifyPropertyChanging, INotifyPropertyChanged {
    /// <summary>
    /// The primary key is an identity column that the database fills in. AutoSync.OnInsert makes
    /// LINQ to SQL read the generated value back into this property after an insert, so the key is
    /// only meaningful once the row has been submitted. Every child association below joins on this
    /// key.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PropertyID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
    public int PropertyID
    {
      get
      {
        return this._PropertyID;
      }
      set
      {
        // Every mapped setter in this class runs the same steps: compare, raise PropertyChanging,
        // store, then raise PropertyChanged with the property's name. Returning early on an equal
        // value means a no-op assignment raises no notifications, and the entity is not seen as
        // modified.
        if ((this._PropertyID != value))
        {
          // PropertyChanging has to fire before the field is written so that a listener, such as a
          // DataContext tracking this entity, can capture the old state first.
          this.SendPropertyChanging();
          this._PropertyID = value;
          this.SendPropertyChanged("PropertyID");
        }
      }
    }
    
    /// <summary>
    /// Storage names the backing field that LINQ to SQL fills directly when it loads rows. Values
    /// read from the database therefore skip this setter and its events; only assignments made in
    /// code raise them.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Land", DbType="Float")]
    public System.Nullable<double> Land
    {
      get
      {
        return this._Land;
      }
      set
      {
        // For nullable values the comparison is lifted: null against null counts as equal, and
        // null against any number counts as different. NaN never equals itself, so assigning NaN
        // to any Float column raises both events every time.
        if ((this._Land != value))
        {
          this.SendPropertyChanging();
          this._Land = value;
          this.SendPropertyChanged("Land");
        }
      }
    }
    
    /// <summary>
    /// MonthPurchased is compared against the Month values of the depreciation lookup in
    /// Depreciation_FirstYearDepreciation. A value with no matching row makes that figure come out
    /// as 0.0.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MonthPurchased", DbType="NVarChar(20)")]
    public string MonthPurchased
    {
      get
      {
        return this._MonthPurchased;
      }
      set
      {
        // String != compares contents, not references, so assigning an equal string built
        // elsewhere raises no events.
        if ((this._MonthPurchased != value))
        {
          this.SendPropertyChanging();
          this._MonthPurchased = value;
          this.SendPropertyChanged("MonthPurchased");
        }
      }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FM_purchasePrice", DbType="Float")]
    public System.Nullable<double> FM_purchasePrice
    {
      get
      {
        return this._FM_purchasePrice;
      }
      set
      {
        if ((this._FM_purchasePrice != value))
        {
          this.SendPropertyChanging();
          this._FM_purchasePrice = value;
          this.SendPropertyChanged("FM_purchasePrice");
        }
      }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FM_loanFees", DbType="Float")]
    public System.Nullable<double> FM_loanFees
    {
      get
      {
        return this._FM_loanFees;
      }
      set
      {
        if ((this._FM_loanFees != value))
        {
          this.SendPropertyChanging();
          this._FM_loanFees = value;
          this.SendPropertyChanged("FM_loanFees");
        }
      }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FM_acquisitionCosts", DbType="Float")]
    public System.Nullable<double> FM_acquisitionCosts
    {
      get
      {
        return this._FM_acquisitionCosts;
      }
      set
      {
        if ((this._FM_acquisitionCosts != value))
        {
          this.SendPropertyChanging();
          this._FM_acquisitionCosts = value;
          this.SendPropertyChanged("FM_acquisitionCosts");
        }
      }
    }
    
    /// <summary>
    /// The Bit column is declared without NOT NULL, so this flag has three states, and "unset"
    /// (null) is distinct from false.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FM_acquisitionCostsCapitalized", DbType="Bit")]
    public System.Nullable<bool> FM_acquisitionCostsCapitalized
    {
      get
      {
        return this._FM_acquisitionCostsCapitalized;
      }
      set
      {
        if ((this._FM_acquisitionCostsCapitalized != value))
        {
          this.SendPropertyChanging();
          this._FM_acquisitionCostsCapitalized = value;
          this.SendPropertyChanged("FM_acquisitionCostsCapitalized");
        }
      }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FM_IR", DbType="Float")]
    public System.Nullable<double> FM_IR
    {
      get
      {
        return this._FM_IR;
      }
      set
      {
        if ((this._FM_IR != value))
        {
          this.SendPropertyChanging();
          this._FM_IR = value;
          this.SendPropertyChanged("FM_IR");
        }
      }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FM_term", DbType="Float")]
    public System.Nullable<double> FM_term
    {
      get
      {
        return this._FM_term;
      }
      set
      {
        if ((this._FM_term != value))
        {
          this.SendPropertyChanging();
          this._FM_term = value;
          this.SendPropertyChanged("FM_term");
        }
      }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FM_amortization", DbType="Float")]
    public System.Nullable<double> FM_amortization
    {
      get
      {
        return this._FM_amortization;
      }
      set
      {
        if ((this._FM_amortization != value))
        {
          this.SendPropertyChanging();
          this._FM_amortization = value;
          this.SendPropertyChanged("FM_amortization");
        }
      }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SM_IR", DbType="Float")]
    public System.Nullable<double> SM_IR
    {
      get
      {
        return this._SM_IR;
      }
      set
      {
        if ((this._SM_IR != value))
        {
          this.SendPropertyChanging();
          this._SM_IR = value;
          this.SendPropertyChanged("SM_IR");
        }
      }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_SM_Term", DbType = "Float")]
    public double? SM_Term {
      get {
        return this._SM_Term;
      }
      set {
        if ((this._SM_Term != value)) {
          this.SendPropertyChanging();
          this._SM_Term = value;
          this.SendPropertyChanged("SM_Term");
        }
      }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_SM_amortization", DbType = "Float")]
    public double? SM_amortization {
      get {
        return this._SM_amortization;
      }
      set {
        if ((this._SM_amortization != value)) {
          this.SendPropertyChanging();
          this._SM_amortization = value;
          this.SendPropertyChanged("SM_amortization");
        }
      }
    }

    /// <summary>
    /// When Name is given, it is the database column name and the C# property name is only the code
    /// side. Queries against this property are translated to that column.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "ordinaryIncome", Storage = "_OrdinaryIncome", DbType = "Float")]
    public double? OrdinaryIncome {
      get {
        return this._OrdinaryIncome;
      }
      set {
        if ((this._OrdinaryIncome != value)) {
          this.SendPropertyChanging();
          this._OrdinaryIncome = value;
          this.SendPropertyChanged("OrdinaryIncome");
        }
      }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Name="straightLineRecapture", Storage="_StraightLineRecapture", DbType="Float")]
    public System.Nullable<double> StraightLineRecapture
    {
      get
      {
        return this._StraightLineRecapture;
      }
      set
      {
        if ((this._StraightLineRecapture != value))
        {
          this.SendPropertyChanging();
          this._StraightLineRecapture = value;
          this.SendPropertyChanged("StraightLineRecapture");
        }
      }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Name="capitalGains ", Storage="_CapitalGains", DbType="Float")]
    public System.Nullable<double> CapitalGains
    {
      get
      {
        return this._CapitalGains;
      }
      set
      {
        if ((this._CapitalGains != value))
        {
          this.SendPropertyChanging();
          this._CapitalGains = value;
          this.SendPropertyChanged("CapitalGains");
        }
      }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Name="capRate", Storage="_CapRate", DbType="Float")]
    public System.Nullable<double> CapRate
    {
      get
      {
        return this._CapRate;
      }
      set
      {
        if ((this._CapRate != value))
        {
          this.SendPropertyChanging();
          this._CapRate = value;
          this.SendPropertyChanged("CapRate");
        }
      }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Name="costSale", Storage="_CostSale", DbType="Float")]
    public System.Nullable<double> CostSale
    {
      get
      {
        return this._CostSale;
      }
      set
      {
        if ((this._CostSale != value))
        {
          this.SendPropertyChanging();
          this._CostSale = value;
          this.SendPropertyChanged("CostSale");
        }
      }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Name="holdPeriod", Storage="_HoldPeriod", DbType="Float")]
    public System.Nullable<double> HoldPeriod
    {
      get
      {
        return this._HoldPeriod;
      }
      set
      {
        if ((this._HoldPeriod != value))
        {
          this.SendPropertyChanging();
          this._HoldPeriod = value;
          this.SendPropertyChanged("HoldPeriod");
        }
      }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Name="discountRate", Storage="_DiscountRate", DbType="Float")]
    public System.Nullable<double> DiscountRate
    {
      get
      {
        return this._DiscountRate;
      }
      set
      {
        if ((this._DiscountRate != value))
        {
          this.SendPropertyChanging();
          this._DiscountRate = value;
          this.SendPropertyChanged("DiscountRate");
        }
      }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Name="potentialRentalIncome", Storage="_PotentialRentalIncome", DbType="Float")]
    public System.Nullable<double> PotentialRentalIncome
    {
      get
      {
        return this._PotentialRentalIncome;
      }
      set
      {
        if ((this._PotentialRentalIncome != value))
        {
          this.SendPropertyChanging();
          this._PotentialRentalIncome = value;
          this.SendPropertyChanged("PotentialRentalIncome");
        }
      }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Name="operatingExpense", Storage="_OperatingExpense", DbType="Float")]
    public System.Nullable<double> OperatingExpense
    {
      get
      {
        return this._OperatingExpense;
      }
      set
      {
        if ((this._OperatingExpense != value))
        {
          this.SendPropertyChanging();
          this._OperatingExpense = value;
          this.SendPropertyChanged("OperatingExpense");
        }
      }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Name="otherIncomeGrowthRate", Storage="_OtherIncomeGrowthRate", DbType="Float")]
    public System.Nullable<double> OtherIncomeGrowthRate
    {
      get
      {
        return this._OtherIncomeGrowthRate;
      }
      set
      {
        if ((this._OtherIncomeGrowthRate != value))
        {
          this.SendPropertyChanging();
          this._OtherIncomeGrowthRate = value;
          this.SendPropertyChanged("OtherIncomeGrowthRate");
        }
      }
    }
    
    /// <summary>
    /// Every depreciation member below branches on this value. Only the exact text "Commercial"
    /// takes the commercial branch. Null, any other text, or a different casing such as
    /// "commercial" takes the other branch, because == on strings compares ordinally.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TypeProperty", DbType="NVarChar(100)")]
    public string TypeProperty
    {
      get
      {
        return this._TypeProperty;
      }
      set
      {
        if ((this._TypeProperty != value))
        {
          this.SendPropertyChanging();
          this._TypeProperty = value;
          this.SendPropertyChanged("TypeProperty");
        }
      }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VacancyCreditLossPlug", DbType="Float")]
    public System.Nullable<double> VacancyCreditLossPlug
    {
      get
      {
        return this._VacancyCreditLossPlug;
      }
      set
      {
        if ((this._VacancyCreditLossPlug != value))
        {
          this.SendPropertyChanging();
          this._VacancyCreditLossPlug = value;
          this.SendPropertyChanged("VacancyCreditLossPlug");
        }
      }
    }
    
    /// <summary>
    /// Unlike most numeric columns here, FM_FV and SM_FV are Int columns, so they hold whole
    /// numbers only.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FM_FV", DbType="Int")]
    public System.Nullable<int> FM_FV
    {
      get
      {
        return this._FM_FV;
      }
      set
      {
        if ((this._FM_FV != value))
        {
          this.SendPropertyChanging();
          this._FM_FV = value;
          this.SendPropertyChanged("FM_FV");
        }
      }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SM_FV", DbType="Int")]
    public System.Nullable<int> SM_FV
    {
      get
      {
        return this._SM_FV;
      }
      set
      {
        if ((this._SM_FV != value))
        {
          this.SendPropertyChanging();
          this._SM_FV = value;
          this.SendPropertyChanged("SM_FV");
        }
      }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Name="BasisInPartialSale ", Storage="_BasisInPartialSale", DbType="Float")]
    public System.Nullable<double> BasisInPartialSale
    {
      get
      {
        return this._BasisInPartialSale;
      }
      set
      {
        if ((this._BasisInPartialSale != value))
        {
          this.SendPropertyChanging();
          this._BasisInPartialSale = value;
          this.SendPropertyChanged("BasisInPartialSale");
        }
      }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParticipationPaymentonSale", DbType="Float")]
    public System.Nullable<double> ParticipationPaymentonSale
    {
      get
      {
        return this._ParticipationPaymentonSale;
      }
      set
      {
        if ((this._ParticipationPaymentonSale != value))
        {
          this.SendPropertyChanging();
          this._ParticipationPaymentonSale = value;
          this.SendPropertyChanged("ParticipationPaymentonSale");
        }
      }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SuspendedLosses", DbType="Float")]
    public System.Nullable<double> SuspendedLosses
    {
      get
      {
        return this._SuspendedLosses;
      }
      set
      {
        if ((this._SuspendedLosses != value))
        {
          this.SendPropertyChanging();
          this._SuspendedLosses = value;
          this.SendPropertyChanged("SuspendedLosses");
        }
      }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParticipationPaymentatSale", DbType="Float")]
    public System.Nullable<double> ParticipationPaymentatSale
    {
      get
      {
        return this._ParticipationPaymentatSale;
      }
      set
      {
        if ((this._ParticipationPaymentatSale != value))
        {
          this.SendPropertyChanging();
          this._ParticipationPaymentatSale = value;
          this.SendPropertyChanged("ParticipationPaymentatSale");
        }
      }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Sm_LoanAmount", DbType="Float")]
    public System.Nullable<double> Sm_LoanAmount
    {
      get
      {
        return this._Sm_LoanAmount;
      }
      set
      {
        if ((this._Sm_LoanAmount != value))
        {
          this.SendPropertyChanging();
          this._Sm_LoanAmount = value;
          this.SendPropertyChanged("Sm_LoanAmount");
        }
      }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FM_financingLTV", DbType="Float")]
    public System.Nullable<double> FM_financingLTV
    {
      get
      {
        return this._FM_financingLTV;
      }
      set
      {
        if ((this._FM_financingLTV != value))
        {
          this.SendPropertyChanging();
          this._FM_financingLTV = value;
          this.SendPropertyChanged("FM_financingLTV");
        }
      }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Name="fundedReserve ", Storage="_FundedReserve", DbType="Float")]
    public System.Nullable<double> FundedReserve
    {
      get
      {
        return this._FundedReserve;
      }
      set
      {
        if ((this._FundedReserve != value))
        {
          this.SendPropertyChanging();
          this._FundedReserve = value;
          this.SendPropertyChanged("FundedReserve");
        }
      }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Name="contactID", Storage="_ContactID", DbType="Int")]
    public System.Nullable<int> ContactID
    {
      get
      {
        return this._ContactID;
      }
      set
      {
        if ((this._ContactID != value))
        {
          // Once the Contacts reference is loaded or assigned, the key can only change through
          // that property, so the key and the reference cannot disagree.
          if (this._Contacts.HasLoadedOrAssignedValue)
          {
            throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
          }
          // When the reference has not been loaded, only the key changes here. The Contacts
          // property resolves against the new key when it is next loaded.
          this.SendPropertyChanging();
          this._ContactID = value;
          this.SendPropertyChanged("ContactID");
        }
      }
    }
    
    /// <summary>
    /// The getter returns the live collection. The setter calls Assign, which replaces the contents
    /// of the existing set instead of swapping in a new set object. Whatever tracking and callbacks
    /// are attached to that set therefore stay in place.
    /// </summary>
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Real_Estates_Capital_Additions", Storage="_Capital_Additions", ThisKey="PropertyID", OtherKey="PropertyID")]
    public EntitySet<Capital_Additions> Capital_Additions
    {
      get
      {
        return this._Capital_Additions;
      }
      set
      {
        this._Capital_Additions.Assign(value);
      }
    }
    
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Real_Estates_Contacts_RealEstates", Storage="_Contacts_RealEstates", ThisKey="PropertyID", OtherKey="PropertyID")]
    public EntitySet<Contacts_RealEstates> Contacts_RealEstates
    {
      get
      {
        return this._Contacts_RealEstates;
      }
      set
      {
        this._Contacts_RealEstates.Assign(value);
      }
    }
    
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Real_Estates_Expenses", Storage="_Expenses", ThisKey="PropertyID", OtherKey="PropertyID")]
    public EntitySet<Expenses> Expenses
    {
      get
      {
        return this._Expenses;
      }
      set
      {
        this._Expenses.Assign(value);
      }
    }
    
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Real_Estates_Funded_Reserves", Storage="_Funded_Reserves", ThisKey="PropertyID", OtherKey="PropertyID")]
    public EntitySet<Funded_Reserves> Funded_Reserves
    {
      get
      {
        return this._Funded_Reserves;
      }
      set
      {
        this._Funded_Reserves.Assign(value);
      }
    }
    
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Real_Estates_Incomes", Storage="_Incomes", ThisKey="PropertyID", OtherKey="PropertyID")]
    public EntitySet<Incomes> Incomes
    {
      get
      {
        return this._Incomes;
      }
      set
      {
        this._Incomes.Assign(value);
      }
    }
    
    /// <summary>
    /// On the child side the key member is spelled PropertyId. OtherKey must name the child's
    /// member exactly, so this association differs from the others.
    /// </summary>
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Real_Estates_Photos", Storage="_Photos", ThisKey="PropertyID", OtherKey="PropertyId")]
    public EntitySet<Photos> Photos
    {
      get
      {
        return this._Photos;
      }
      set
      {
        this._Photos.Assign(value);
      }
    }
    
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Real_Estates_Property_Details", Storage="_Property_Details", ThisKey="PropertyID", OtherKey="PropertyID")]
    public EntitySet<Property_Details> Property_Details
    {
      get
      {
        return this._Property_Details;
      }
      set
      {
        this._Property_Details.Assign(value);
      }
    }
    
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Real_Estates_CompanyLedgers", Storage="_CompanyLedgers", ThisKey="PropertyID", OtherKey="PropertyID")]
    public EntitySet<CompanyLedgers> CompanyLedgers
    {
      get
      {
        return this._CompanyLedgers;
      }
      set
      {
        this._CompanyLedgers.Assign(value);
      }
    }
    
    /// <summary>
    /// IsForeignKey marks this side as the one holding the key: ContactID here refers to CustomerID
    /// on Contacts. The reference holder _Contacts reports whether a value has been loaded or
    /// assigned, and the ContactID setter checks that before allowing direct key changes.
    /// </summary>
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Contacts_Real_Estates", Storage="_Contacts", ThisKey="ContactID", OtherKey="CustomerID", IsForeignKey=true)]
    public Contacts Contacts
    {
      get
      {
        return this._Contacts.Entity;
      }
      set
      {
        Contacts previousValue = this._Contacts.Entity;
        // The second test lets the first assignment go through even when it equals the current
        // default. That way an explicit null is recorded as assigned, and from then on the
        // ContactID setter refuses direct changes.
        if (((previousValue != value) 
              || (this._Contacts.HasLoadedOrAssignedValue == false)))
        {
          this.SendPropertyChanging();
          if ((previousValue != null))
          {
            // The reference is cleared before this entity is removed from the old contact's
            // collection. If that removal sets this property back to null, the setter finds
            // nothing to change and does not run again.
            this._Contacts.Entity = null;
            previousValue.Real_Estates.Remove(this);
          }
          this._Contacts.Entity = value;
          if ((value != null))
          {
            // Likewise, the reference already holds the new contact when this entity is added to
            // that contact's collection. A callback that assigns it back sees the same value and
            // stops.
            value.Real_Estates.Add(this);
            // The key is written straight to the field, bypassing the ContactID setter and its
            // loaded-reference check. Only "Contacts" is announced, with no ContactID change
            // event. Example: assigning a contact whose CustomerID is 7 leaves ContactID at 7.
            this._ContactID = value.CustomerID;
          }
          else
          {
            // Clearing the reference also clears the key to null, so the row ends up with no
            // contact.
            this._ContactID = default(Nullable<int>);
          }
          this.SendPropertyChanged("Contacts");
        }
      }
    }
    
    public event PropertyChangingEventHandler PropertyChanging;
    public event PropertyChangedEventHandler PropertyChanged;
    
    /// <summary>
    /// One shared args instance is passed, with an empty property name, so listeners learn that
    /// something is about to change but not which property. No allocation happens per call.
    /// </summary>
    protected virtual void SendPropertyChanging() {
      if ((this.PropertyChanging != null)) {
        this.PropertyChanging(this, emptyChangingEventArgs);
      }
    }
    
    /// <summary>
    /// Unlike the changing event, a new args object is allocated on each call so that it can carry
    /// the specific property name.
    /// </summary>
    protected virtual void SendPropertyChanged(String propertyName) {
      if ((this.PropertyChanged != null)) {
        this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }
    }

    /// <summary>
    /// Shared by all instances. An empty property name conventionally means the change may concern
    /// any property of the object.
    /// </summary>
    private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

    /// <summary>
    /// Each attach/detach pair takes the child being added or removed. It raises PropertyChanging
    /// on this entity, then points the child's Real_Estates back-reference at this entity or at
    /// null. This keeps the child's side of the relationship matching membership in the collection.
    /// </summary>
    private void attach_Capital_Additions(Capital_Additions entity)
    {
      this.SendPropertyChanging();
      entity.Real_Estates = this;
    }
    
    /// <summary>
    /// Setting the back-reference to null does not touch collection membership; it only clears the
    /// child's pointer to this entity.
    /// </summary>
    private void detach_Capital_Additions(Capital_Additions entity)
    {
      this.SendPropertyChanging();
      entity.Real_Estates = null;
    }
    
    private void attach_Contacts_RealEstates(Contacts_RealEstates entity)
    {
      this.SendPropertyChanging();
      entity.Real_Estates = this;
    }
    
    private void detach_Contacts_RealEstates(Contacts_RealEstates entity)
    {
      this.SendPropertyChanging();
      entity.Real_Estates = null;
    }
    
    private void attach_Expenses(Expenses entity)
    {
      this.SendPropertyChanging();
      entity.Real_Estates = this;
    }
    
    private void detach_Expenses(Expenses entity)
    {
      this.SendPropertyChanging();
      entity.Real_Estates = null;
    }
    
    private void attach_Funded_Reserves(Funded_Reserves entity)
    {
      this.SendPropertyChanging();
      entity.Real_Estates = this;
    }
    
    private void detach_Funded_Reserves(Funded_Reserves entity)
    {
      this.SendPropertyChanging();
      entity.Real_Estates = null;
    }
    
    private void attach_Incomes(Incomes entity)
    {
      this.SendPropertyChanging();
      entity.Real_Estates = this;
    }
    
    private void detach_Incomes(Incomes entity)
    {
      this.SendPropertyChanging();
      entity.Real_Estates = null;
    }
    
    private void attach_Photos(Photos entity)
    {
      this.SendPropertyChanging();
      entity.Real_Estates = this;
    }
    
    private void detach_Photos(Photos entity)
    {
      this.SendPropertyChanging();
      entity.Real_Estates = null;
    }
    
    private void attach_Property_Details(Property_Details entity)
    {
      this.SendPropertyChanging();
      entity.Real_Estates = this;
    }
    
    private void detach_Property_Details(Property_Details entity)
    {
      this.SendPropertyChanging();
      entity.Real_Estates = null;
    }
    
    private void attach_CompanyLedgers(CompanyLedgers entity)
    {
      this.SendPropertyChanging();
      entity.Real_Estates = this;
    }
    
    private void detach_CompanyLedgers(CompanyLedgers entity)
    {
      this.SendPropertyChanging();
      entity.Real_Estates = null;
    }


      /// <summary>
      /// Not mapped to a column: it is not persisted, and LINQ to SQL cannot translate it inside a
      /// query expression. The getter recomputes on each read as InitialBasis times the Land
      /// fraction. Example: InitialBasis 500,000 and Land 0.2 give 100,000.
      /// </summary>
      public double Depreciation_LandValue
      {

          get
          {
              try
              {
                  // Land value is zero unless the land share is set.
                  if (this.Land != null)
                  {
                      return this.InitialBasis * (double)this.Land;
                  }

                  else
                  {
                      return 0.0;
                  }
              }

              catch (Exception ex)
              {
                  // Any exception, including one raised while computing InitialBasis, is logged
                  // and turned into 0.0. To callers, a failure therefore looks the same as having
                  // no land value.
                  Utils.log.Error("Unhandled application exception", ex);
                  return 0.0;
              }
          }




          set
          {
              if (this._LandValue != value)
              {

                  this._LandValue = value;
              }
          }
      }


      public double Depreciation_DepreciableBase
      {
          get
          {

              try
              {
                  // Continuing the example, 500,000 minus 100,000 leaves 400,000. With Land null
                  // the land value is 0.0 and the whole basis is depreciable. A failure here also
                  // yields 0.0, and that zero then flows into both the first-year and full-year
                  // figures.
                  return this.InitialBasis - this.Depreciation_LandValue;

              }
              catch (Exception ex)
              {
                  Utils.log.Error("Unhandled application exception", ex);
                  return 0.0;
              }
          }

          set
          {
              if (this._DepreciableBase != value)
              {

                  this._DepreciableBase = value;
              }
          }


      }

      public double Depreciation_Depreciation
      {
          get
          {
              try
              {
                  // Returns 39 when TypeProperty is exactly "Commercial" and 27.5 otherwise, using
                  // the same test as the other depreciation members.
                  if (this.TypeProperty == "Commercial")
                      return 39;
                  else
                      return 27.5;

              }
              catch (Exception ex)
              {
                  Utils.log.Error("Unhandled application exception", ex);
                  return 0.0;
              }
          }

          set
          {
              if (this._Depreciation != value)
              {

                  this._Depreciation = value;
              }
          }


      }


      public double Depreciation_FirstYearDepreciation
      {

          get
          {
              try
              {

                  // Looks up the one row whose Month equals MonthPurchased and whose IsComercial
                  // flag matches the property type, then multiplies the depreciable base by that
                  // row's YearAcquired value. Example: a base of 400,000 and a YearAcquired of
                  // 0.03 give 12,000. The lookup runs again on every read of the getter.
                  if (this.TypeProperty == "Commercial")
                      return this.Depreciation_DepreciableBase * (double)Utils.Dataclass.Depreciation.First(D => D.Month == this.MonthPurchased && D.IsComercial == true).YearAcquired;
                  else
                      return this.Depreciation_DepreciableBase * (double)Utils.Dataclass.Depreciation.First(D => D.Month == this.MonthPurchased && D.IsComercial == false).YearAcquired;
              }

              catch (Exception ex)
              {
                  // First throws when no row matches, for example when MonthPurchased is unset or
                  // spelled differently from the table. That exception lands here and the
                  // first-year figure becomes 0.0.
                  Utils.log.Error("Unhandled application exception", ex);
                  return 0.0;
              }

          }

          set
          {
              if (this._FirstYearDepreciation != value)
              {

                  this._FirstYearDepreciation = value;
              }
          }



      }

      /// <summary>
      /// Unlike the first-year figure, this uses a fixed rate per property type and does not depend
      /// on MonthPurchased or on any lookup table.
      /// </summary>
      public double Depreciation_DepreciationForEachFullYear
      {
          get
          {
              try
              {
                  // Like the other depreciation members, only "Commercial" takes the 39-year rate;
                  // any other type, including null, takes the 27.5-year rate. With a base of
                  // 400,000 the residential rate gives 14,546 a year and the other rate gives
                  // 10,256.
                  if(this.TypeProperty != "Commercial")
                      return this.Depreciation_DepreciableBase * 0.036365   /*27.5yr*/;
                  else
                      return this.Depreciation_DepreciableBase * 0.02564 /*39 yr*/;

              }
              catch (Exception ex)
              {
                  // The base getter already catches its own errors and returns 0.0, so a zero
                  // result here can mean either a zero base or a failure logged earlier.
                  Utils.log.Error("Unhandled application exception", ex);
                  return 0.0;
              }
          }

          set
          {
              if (this._DepreciationForEachFullYear != value)
              {

                  this._DepreciationForEachFullYear = value;
              }
          }

      }

      
  }
}
