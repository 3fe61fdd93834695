/*
 * Maps one income row for LINQ to SQL, with an optional yearly amount and a link to a real-estate
 * record. The link is held both as the PropertyID key and as the Real_Estates reference. The
 * reference setter keeps both of these, and both records' Incomes collections, in step. The key
 * setter refuses changes once a reference is present. Setters notify before and after each change
 * for the DataContext's tracking.
 */
using System;
using System.ComponentModel;
using System.Data.Linq.Mapping;
using System.Data.Linq;
namespace jalrara
{
    /// <summary>
    /// Class for Incomes table
    /// </summary>
    [Table()]
    public class Incomes : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private int _IncomeID;

        private int _PropertyID;

        private System.Nullable<double> _YearlyIncome;

        private EntityRef<Real_Estates> _Real_Estates;

        public Incomes()
        {
            // Starts as an empty, unassigned reference, so PropertyID may be set directly on a new
            // object.
            this._Real_Estates = default(EntityRef<Real_Estates>);
        }

        /// <summary>
        /// Key made by the database on insert. AutoSync.OnInsert reads it back, so the object
        /// learns its IncomeID only after the insert is submitted.
        /// </summary>
        [Column(Storage = "_IncomeID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int IncomeID
        {
            get
            {
                return this._IncomeID;
            }
            set
            {
                if ((this._IncomeID != value))
                {
                    this.SendPropertyChanging();
                    this._IncomeID = value;
                    this.SendPropertyChanged("IncomeID");
                }
            }
        }

        [Column(Storage = "_PropertyID", DbType = "Int NOT NULL")]
        public int PropertyID
        {
            get
            {
                return this._PropertyID;
            }
            set
            {
                if ((this._PropertyID != value))
                {
                    // Throws when a reference is loaded or assigned, even an assigned null,
                    // because the key would no longer match that reference.
                    if (this._Real_Estates.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._PropertyID = value;
                    this.SendPropertyChanged("PropertyID");
                }
            }
        }

        [Column(Storage = "_YearlyIncome", DbType = "Float")]
        public System.Nullable<double> YearlyIncome
        {
            get
            {
                return this._YearlyIncome;
            }
            set
            {
                // Float without NOT NULL, so null stands for no amount. Setting null when the
                // value is already null raises nothing.
                if ((this._YearlyIncome != value))
                {
                    this.SendPropertyChanging();
                    this._YearlyIncome = value;
                    this.SendPropertyChanged("YearlyIncome");
                }
            }
        }

        [Association(Name = "Real_Estates_Incomes", Storage = "_Real_Estates", ThisKey = "PropertyID", OtherKey = "PropertyID", IsForeignKey = true)]
        public Real_Estates Real_Estates
        {
            get
            {
                return this._Real_Estates.Entity;
            }
            set
            {
                Real_Estates previousValue = this._Real_Estates.Entity;
                // Skips the work only when the same record is already set or loaded. A first
                // assignment always runs.
                if (((previousValue != value)
                            || (this._Real_Estates.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Real_Estates.Entity = null;
                        // Entity was set to null on the line before, so a call back from Remove
                        // into this setter finds nothing to change.
                        previousValue.Incomes.Remove(this);
                    }
                    this._Real_Estates.Entity = value;
                    if ((value != null))
                    {
                        value.Incomes.Add(this);
                        // Bypasses the PropertyID setter, which would throw here. Assigning a
                        // record whose PropertyID is 4 leaves _PropertyID at 4.
                        this._PropertyID = value.PropertyID;
                    }
                    else
                    {
                        this._PropertyID = default(int);
                    }
                    this.SendPropertyChanged("Real_Estates");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
