/*
 * Maps one row of a property-details table for LINQ to SQL, holding a named detail and its value
 * for one Real_Estates row. Each mapped setter acts only on a real change, raising
 * PropertyChanging, writing the field, then raising PropertyChanged. PropertyID and the
 * Real_Estates association carry the same key. Assigning the association moves this row between
 * parents' Property_Details collections and copies the key, and after that a direct key change
 * throws.
 */
using System;
using System.ComponentModel;
using System.Data.Linq.Mapping;
using System.Data.Linq;
using System.Data.SqlTypes;
namespace jalrara
{
    /// <summary>
    /// Class for Property_Details table
    /// </summary>
    [Table()]
    public class Property_Details : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Columns int type
        /// </summary>

        private int _PropertyDetails_Id;

        private int _PropertyID;

        /// <summary>
        /// Columns string type
        /// </summary>
        private string _Property_Detail;

        private string _Property_Detail_value;


        /// <summary>
        /// Foreign Key Reference
        /// </summary>
        private EntityRef<Real_Estates> _Real_Estates;

        /// <summary>
        /// An empty reference leaves HasLoadedOrAssignedValue false, so PropertyID may be set
        /// freely until a parent is assigned or loaded.
        /// </summary>
        public Property_Details()
        {
            this._Real_Estates = default(EntityRef<Real_Estates>);
        }

        /// <summary>
        /// The identity is generated by the database and read back into this property after insert.
        /// </summary>
        [Column(Storage = "_PropertyDetails_Id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int PropertyDetails_Id
        {
            get
            {
                return this._PropertyDetails_Id;
            }
            set
            {
                if ((this._PropertyDetails_Id != value))
                {
                    this.SendPropertyChanging();
                    this._PropertyDetails_Id = value;
                    this.SendPropertyChanged("PropertyDetails_Id");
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
                    // A loaded or assigned parent owns the key, so changing it directly would
                    // leave the two out of step and throws instead.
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

        [Column(Storage = "_Property_Detail", DbType = "NVarChar(250)")]
        public string Property_Detail
        {
            get
            {
                return this._Property_Detail;
            }
            set
            {
                if ((this._Property_Detail != value))
                {
                    this.SendPropertyChanging();
                    this._Property_Detail = value;
                    this.SendPropertyChanged("Property_Detail");
                }
            }
        }

        [Column(Storage = "_Property_Detail_value", DbType = "NVarChar(4000)")]
        public string Property_Detail_value
        {
            get
            {
                return this._Property_Detail_value;
            }
            set
            {
                if ((this._Property_Detail_value != value))
                {
                    this.SendPropertyChanging();
                    this._Property_Detail_value = value;
                    this.SendPropertyChanged("Property_Detail_value");
                }
            }
        }

        [Association(Name = "Real_Estates_Property_Details", Storage = "_Real_Estates", ThisKey = "PropertyID", OtherKey = "PropertyID", IsForeignKey = true)]
        public Real_Estates Real_Estates
        {
            get
            {
                return this._Real_Estates.Entity;
            }
            set
            {
                Real_Estates previousValue = this._Real_Estates.Entity;
                // The second test lets a first assignment of null still run, so the reference is
                // recorded as assigned.
                if (((previousValue != value)
                            || (this._Real_Estates.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Clearing the stored parent before removing this row from its
                        // Property_Details collection means the row no longer points at the old
                        // parent during Remove.
                        this._Real_Estates.Entity = null;
                        previousValue.Property_Details.Remove(this);
                    }
                    this._Real_Estates.Entity = value;
                    if ((value != null))
                    {
                        value.Property_Details.Add(this);
                        // Sets the field, not PropertyID, since that setter would now throw; a
                        // parent with PropertyID 12 leaves this row's key at 12.
                        this._PropertyID = value.PropertyID;
                    }
                    else
                    {
                        // Detaching from any parent resets the key to 0.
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
                // One shared args object with an empty property name serves every changing
                // notification.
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
        /// <summary>
        /// Static, so all instances and properties reuse this single args object.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);


    }
}
