/*
 * Maps a Contacts row as a LINQ to SQL entity. It holds an identity CustomerID, an OutlookID, an
 * IsActive flag, name, e-mail, phone and address columns, and a nullable CompanyID. It is the one
 * side of a one-to-many link to Real_Estates, matched by comparing its CustomerID with their
 * ContactID. The EntitySet is built with attach and detach callbacks, so adding a Real_Estates to
 * the set points its Contacts back at this contact and removing one sets it to null. Setters
 * notify PropertyChanging and PropertyChanged only when the value actually changes.
 */
using System;
using System.ComponentModel;
using System.Data.Linq.Mapping;
using System.Data.Linq;
namespace jalrara
{
    /// <summary>
    /// Class for Contacts table
    /// </summary>
    [Table()]
    public class Contacts : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// This is the key that Real_Estates.ContactID is matched against by the
        /// Contacts_Real_Estates association.
        /// </summary>
        private int _CustomerID;

        private string _OutlookID;

        /// <summary>
        /// Nullable, so a NULL in the Bit column stays separate from false.
        /// </summary>
        private System.Nullable<bool> _IsActive;

        private string _First_name;

        private string _Last_name;

        private string _Email;

        private string _Email2;

        private string _Mobile_phone;

        private string _Phone;

        private string _Address;

        private string _City;

        private string _State;

        private string _Zip;

        /// <summary>
        /// A plain nullable column with no association property, so no Companies object is loaded
        /// or kept in step with it.
        /// </summary>
        private System.Nullable<int> _CompanyID;

        private EntitySet<Real_Estates> _Real_Estates;

        public Contacts()
        {
            // The callbacks keep each member's Contacts reference in step with the set. Without
            // them, Add and Remove would change only the collection.
            this._Real_Estates = new EntitySet<Real_Estates>(new Action<Real_Estates>(this.attach_Real_Estates), new Action<Real_Estates>(this.detach_Real_Estates));
        }

        /// <summary>
        /// The database assigns the id on insert and AutoSync.OnInsert copies it back, so it is 0
        /// on an unsaved contact.
        /// </summary>
        [Column(Storage = "_CustomerID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int CustomerID
        {
            get
            {
                return this._CustomerID;
            }
            set
            {
                if ((this._CustomerID != value))
                {
                    this.SendPropertyChanging();
                    this._CustomerID = value;
                    this.SendPropertyChanged("CustomerID");
                }
            }
        }

        [Column(Storage = "_OutlookID", DbType = "NVarChar(250)")]
        public string OutlookID
        {
            get
            {
                return this._OutlookID;
            }
            set
            {
                if ((this._OutlookID != value))
                {
                    this.SendPropertyChanging();
                    this._OutlookID = value;
                    this.SendPropertyChanged("OutlookID");
                }
            }
        }

        [Column(Storage = "_IsActive", DbType = "Bit")]
        public System.Nullable<bool> IsActive
        {
            get
            {
                return this._IsActive;
            }
            set
            {
                // Nullable comparison treats null and false as different, so setting false on a
                // null value raises both events.
                if ((this._IsActive != value))
                {
                    this.SendPropertyChanging();
                    this._IsActive = value;
                    this.SendPropertyChanged("IsActive");
                }
            }
        }

        /// <summary>
        /// The name, e-mail, phone and address setters below follow the same pattern. Each column
        /// allows NULL, and a switch between null and an empty string counts as a change.
        /// </summary>
        [Column(Storage = "_First_name", DbType = "NVarChar(100)")]
        public string First_name
        {
            get
            {
                return this._First_name;
            }
            set
            {
                if ((this._First_name != value))
                {
                    this.SendPropertyChanging();
                    this._First_name = value;
                    this.SendPropertyChanged("First_name");
                }
            }
        }

        [Column(Storage = "_Last_name", DbType = "NVarChar(100)")]
        public string Last_name
        {
            get
            {
                return this._Last_name;
            }
            set
            {
                if ((this._Last_name != value))
                {
                    this.SendPropertyChanging();
                    this._Last_name = value;
                    this.SendPropertyChanged("Last_name");
                }
            }
        }

        [Column(Storage = "_Email", DbType = "NVarChar(250)")]
        public string Email
        {
            get
            {
                return this._Email;
            }
            set
            {
                if ((this._Email != value))
                {
                    this.SendPropertyChanging();
                    this._Email = value;
                    this.SendPropertyChanged("Email");
                }
            }
        }

        [Column(Storage = "_Email2", DbType = "NVarChar(250)")]
        public string Email2
        {
            get
            {
                return this._Email2;
            }
            set
            {
                if ((this._Email2 != value))
                {
                    this.SendPropertyChanging();
                    this._Email2 = value;
                    this.SendPropertyChanged("Email2");
                }
            }
        }

        [Column(Storage = "_Mobile_phone", DbType = "NVarChar(50)")]
        public string Mobile_phone
        {
            get
            {
                return this._Mobile_phone;
            }
            set
            {
                if ((this._Mobile_phone != value))
                {
                    this.SendPropertyChanging();
                    this._Mobile_phone = value;
                    this.SendPropertyChanged("Mobile_phone");
                }
            }
        }

        [Column(Storage = "_Phone", DbType = "NVarChar(50)")]
        public string Phone
        {
            get
            {
                return this._Phone;
            }
            set
            {
                if ((this._Phone != value))
                {
                    this.SendPropertyChanging();
                    this._Phone = value;
                    this.SendPropertyChanged("Phone");
                }
            }
        }

        [Column(Storage = "_Address", DbType = "NVarChar(250)")]
        public string Address
        {
            get
            {
                return this._Address;
            }
            set
            {
                if ((this._Address != value))
                {
                    this.SendPropertyChanging();
                    this._Address = value;
                    this.SendPropertyChanged("Address");
                }
            }
        }

        [Column(Storage = "_City", DbType = "NVarChar(100)")]
        public string City
        {
            get
            {
                return this._City;
            }
            set
            {
                if ((this._City != value))
                {
                    this.SendPropertyChanging();
                    this._City = value;
                    this.SendPropertyChanged("City");
                }
            }
        }

        [Column(Storage = "_State", DbType = "NVarChar(50)")]
        public string State
        {
            get
            {
                return this._State;
            }
            set
            {
                if ((this._State != value))
                {
                    this.SendPropertyChanging();
                    this._State = value;
                    this.SendPropertyChanged("State");
                }
            }
        }

        /// <summary>
        /// Stored as text rather than a number, so leading zeros stay as entered.
        /// </summary>
        [Column(Storage = "_Zip", DbType = "NVarChar(20)")]
        public string Zip
        {
            get
            {
                return this._Zip;
            }
            set
            {
                if ((this._Zip != value))
                {
                    this.SendPropertyChanging();
                    this._Zip = value;
                    this.SendPropertyChanged("Zip");
                }
            }
        }

        [Column(Storage = "_CompanyID", DbType = "Int")]
        public System.Nullable<int> CompanyID
        {
            get
            {
                return this._CompanyID;
            }
            set
            {
                // As with IsActive, null and 0 compare as different here, so clearing a CompanyID
                // of 0 to null raises both events.
                if ((this._CompanyID != value))
                {
                    this.SendPropertyChanging();
                    this._CompanyID = value;
                    this.SendPropertyChanged("CompanyID");
                }
            }
        }

        /// <summary>
        /// This side has no IsForeignKey flag because the key column lives on Real_Estates. The set
        /// holds the Real_Estates rows whose ContactID equals this CustomerID.
        /// </summary>
        [Association(Name = "Contacts_Real_Estates", Storage = "_Real_Estates", ThisKey = "CustomerID", OtherKey = "ContactID")]
        public EntitySet<Real_Estates> Real_Estates
        {
            get
            {
                return this._Real_Estates;
            }
            set
            {
                // Assign replaces the set's contents and keeps the same EntitySet object, so the
                // callbacks given in the constructor stay attached.
                this._Real_Estates.Assign(value);
            }
        }

        /// <summary>
        /// The EntitySet calls this when an entity is added. It raises PropertyChanging on this
        /// contact, then points the entity's Contacts back here.
        /// </summary>
        private void attach_Real_Estates(Real_Estates entity)
        {
            this.SendPropertyChanging();
            entity.Contacts = this;
        }

        /// <summary>
        /// Called when an entity leaves the set. It raises only PropertyChanging on this contact,
        /// then sets the entity's Contacts to null.
        /// </summary>
        private void detach_Real_Estates(Real_Estates entity)
        {
            this.SendPropertyChanging();
            entity.Contacts = null;
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The contact reports a change through this even when only the contents of its
        /// Real_Estates set change, as the attach and detach callbacks show.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// The name passed in is the property's name, for example "Email" from the Email setter.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// One instance serves every contact because its property name is always empty.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
