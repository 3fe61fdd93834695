/*
 * Maps a CompanyLedgers row as a LINQ to SQL entity tied to one Real_Estates row through
 * PropertyID. The Real_Estates setter keeps both sides consistent: it removes this ledger from the
 * previous owner's CompanyLedgers collection, adds it to the new owner's, and copies the owner's
 * PropertyID into the key. Setting PropertyID directly throws once a reference has been loaded or
 * assigned, so the key cannot drift from the attached object. Every setter notifies
 * PropertyChanging before and PropertyChanged after a real change.
 */
using System;
using System.ComponentModel;
using System.Data.Linq.Mapping;
using System.Data.Linq;
namespace jalrara
{
    /// <summary>
    /// Class for CompanyLedgers table
    /// </summary>
    [Table()]
    public class CompanyLedgers : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private int _CompanyLedgerID;

        private int _PropertyID;

        private EntityRef<Real_Estates> _Real_Estates;

        public CompanyLedgers()
        {
            // The reference begins unset, and the guard on PropertyID and the first-assignment
            // test in Real_Estates both depend on that.
            this._Real_Estates = default(EntityRef<Real_Estates>);
        }

        /// <summary>
        /// The id is generated by the database, and AutoSync.OnInsert reads it back after the
        /// insert.
        /// </summary>
        [Column(Storage = "_CompanyLedgerID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int CompanyLedgerID
        {
            get
            {
                return this._CompanyLedgerID;
            }
            set
            {
                if ((this._CompanyLedgerID != value))
                {
                    this.SendPropertyChanging();
                    this._CompanyLedgerID = value;
                    this.SendPropertyChanged("CompanyLedgerID");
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
                    // This throws instead of updating the key under a loaded or assigned
                    // reference. Callers move a ledger to another property by assigning
                    // Real_Estates.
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

        [Association(Name = "Real_Estates_CompanyLedgers", Storage = "_Real_Estates", ThisKey = "PropertyID", OtherKey = "PropertyID", IsForeignKey = true)]
        public Real_Estates Real_Estates
        {
            get
            {
                return this._Real_Estates.Entity;
            }
            set
            {
                Real_Estates previousValue = this._Real_Estates.Entity;
                // The second test is true only while the reference has never been loaded or
                // assigned. It lets the first assignment run even when value equals the current
                // entity, which is null at that point.
                if (((previousValue != value)
                            || (this._Real_Estates.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is emptied first, so this ledger no longer points at the
                        // old owner while it is removed from that owner's collection.
                        this._Real_Estates.Entity = null;
                        previousValue.CompanyLedgers.Remove(this);
                    }
                    this._Real_Estates.Entity = value;
                    if ((value != null))
                    {
                        value.CompanyLedgers.Add(this);
                        // The key is copied from the new owner straight into the field. Going
                        // through PropertyID would throw, because the reference has just been
                        // assigned.
                        this._PropertyID = value.PropertyID;
                    }
                    else
                    {
                        // With no owner the key falls back to 0.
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
