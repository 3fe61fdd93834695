/*
 * Maps one funded-reserve row for LINQ to SQL: a yearly amount tied to a real-estate record.
 * PropertyID and the Real_Estates reference describe the same link. The reference setter updates
 * both sides' collections and the key, and the key setter throws once the reference is set.
 * Changes are reported before and after each store so a DataContext can track them.
 */
using System;
using System.ComponentModel;
using System.Data.Linq.Mapping;
using System.Data.Linq;
namespace jalrara
{
    /// <summary>
    /// Class for Funded_Reserves table
    /// </summary>
    [Table()]
    public class Funded_Reserves : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private int _FundedReserveID;

        private int _PropertyID;

        private double _Yearly;

        private EntityRef<Real_Estates> _Real_Estates;

        public Funded_Reserves()
        {
            this._Real_Estates = default(EntityRef<Real_Estates>);
        }

        /// <summary>
        /// The database fills this IDENTITY key on insert and AutoSync.OnInsert copies it back
        /// here. On a new object it stays 0 until the insert, unless set by hand.
        /// </summary>
        [Column(Storage = "_FundedReserveID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int FundedReserveID
        {
            get
            {
                return this._FundedReserveID;
            }
            set
            {
                if ((this._FundedReserveID != value))
                {
                    this.SendPropertyChanging();
                    this._FundedReserveID = value;
                    this.SendPropertyChanged("FundedReserveID");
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
                    // Guards the key against disagreeing with an attached reference. Before any
                    // reference is set or loaded, the key can be set freely, as when filling in a
                    // new row by id.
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

        [Column(Storage = "_Yearly", DbType = "Float NOT NULL")]
        public double Yearly
        {
            get
            {
                return this._Yearly;
            }
            set
            {
                // Float NOT NULL as a plain double, 0.0 by default. NaN never equals itself, so
                // storing NaN over NaN still raises both events.
                if ((this._Yearly != value))
                {
                    this.SendPropertyChanging();
                    this._Yearly = value;
                    this.SendPropertyChanged("Yearly");
                }
            }
        }

        [Association(Name = "Real_Estates_Funded_Reserves", Storage = "_Real_Estates", ThisKey = "PropertyID", OtherKey = "PropertyID", IsForeignKey = true)]
        public Real_Estates Real_Estates
        {
            get
            {
                return this._Real_Estates.Entity;
            }
            set
            {
                Real_Estates previousValue = this._Real_Estates.Entity;
                // Proceeds when the record differs, or when the reference has never been set or
                // loaded, so even null is recorded the first time.
                if (((previousValue != value)
                            || (this._Real_Estates.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Cleared first, so a call back from Remove into this setter sees null on
                        // both sides and stops.
                        this._Real_Estates.Entity = null;
                        previousValue.Funded_Reserves.Remove(this);
                    }
                    this._Real_Estates.Entity = value;
                    if ((value != null))
                    {
                        value.Funded_Reserves.Add(this);
                        // Set on the field directly, because the PropertyID setter would now
                        // throw. Attaching a record with PropertyID 12 makes _PropertyID 12 and
                        // adds this object to that record's Funded_Reserves.
                        this._PropertyID = value.PropertyID;
                    }
                    else
                    {
                        // Detaching sets the key to 0 rather than keeping the old record's id.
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
