/*
 * Maps one expense row for LINQ to SQL, linked to a real-estate record by PropertyID. The key and
 * the Real_Estates reference are kept in step. Assigning the reference moves this object between
 * the old and new records' Expenses collections and copies the new PropertyID. Setting PropertyID
 * alone is refused once the reference holds a value. Every setter reports through
 * SendPropertyChanging and SendPropertyChanged so a DataContext can track edits.
 */
using System;
using System.ComponentModel;
using System.Data.Linq.Mapping;
using System.Data.Linq;
namespace jalrara
{
    /// <summary>
    /// Class for Expenses table
    /// </summary>
    [Table()]
    public class Expenses : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private int _ExpenseID;

        private int _PropertyID;

        private string _ExpenseName;

        private System.Nullable<double> _YearlyExpense;

        private EntityRef<Real_Estates> _Real_Estates;

        public Expenses()
        {
            // An empty reference. HasLoadedOrAssignedValue stays false until Real_Estates is
            // assigned or loaded, which is what lets PropertyID be set first.
            this._Real_Estates = default(EntityRef<Real_Estates>);
        }

        /// <summary>
        /// IDENTITY column generated by the database. A value set before insert is not sent, and
        /// AutoSync.OnInsert reads the new key back into _ExpenseID after the insert.
        /// </summary>
        [Column(Storage = "_ExpenseID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int ExpenseID
        {
            get
            {
                return this._ExpenseID;
            }
            set
            {
                if ((this._ExpenseID != value))
                {
                    this.SendPropertyChanging();
                    this._ExpenseID = value;
                    this.SendPropertyChanged("ExpenseID");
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
                    // With a Real_Estates object attached, a new key alone would point at a
                    // different record than the reference, so this throws. Change the link through
                    // Real_Estates instead.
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

        [Column(Storage = "_ExpenseName", DbType = "NVarChar(100)")]
        public string ExpenseName
        {
            get
            {
                return this._ExpenseName;
            }
            set
            {
                if ((this._ExpenseName != value))
                {
                    this.SendPropertyChanging();
                    this._ExpenseName = value;
                    this.SendPropertyChanged("ExpenseName");
                }
            }
        }

        [Column(Storage = "_YearlyExpense", DbType = "Float")]
        public System.Nullable<double> YearlyExpense
        {
            get
            {
                return this._YearlyExpense;
            }
            set
            {
                // Nullable comparison: null to null counts as equal and raises nothing, while null
                // to 5.0 or 5.0 to null counts as a change.
                if ((this._YearlyExpense != value))
                {
                    this.SendPropertyChanging();
                    this._YearlyExpense = value;
                    this.SendPropertyChanged("YearlyExpense");
                }
            }
        }

        [Association(Name = "Real_Estates_Expenses", Storage = "_Real_Estates", ThisKey = "PropertyID", OtherKey = "PropertyID", IsForeignKey = true)]
        public Real_Estates Real_Estates
        {
            get
            {
                return this._Real_Estates.Entity;
            }
            set
            {
                Real_Estates previousValue = this._Real_Estates.Entity;
                // The second test lets a first assignment through even when it equals the current
                // null. So assigning null to a fresh object still marks the reference as assigned
                // and sets PropertyID to 0.
                if (((previousValue != value)
                            || (this._Real_Estates.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The link is cleared before Remove. If Remove calls back into this setter
                        // with null, previousValue is already null and the condition fails. A call
                        // back from Add fails it too, because the value then matches.
                        this._Real_Estates.Entity = null;
                        previousValue.Expenses.Remove(this);
                    }
                    this._Real_Estates.Entity = value;
                    if ((value != null))
                    {
                        value.Expenses.Add(this);
                        // Written to the field, since the PropertyID setter would throw now.
                        // Moving from a record with PropertyID 3 to one with 7 leaves this object
                        // in only the second record's Expenses, with _PropertyID at 7.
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
