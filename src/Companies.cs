/*
 * Maps a Companies row as a LINQ to SQL entity with a CompanyID generated by the database and
 * optional name, phone and notes columns. It has no association properties. Contacts keeps a
 * nullable CompanyID as a plain column with no link to this type. Each setter raises
 * PropertyChanging and PropertyChanged around a value only when it differs from the stored one.
 */
using System;
using System.ComponentModel;
using System.Data.Linq.Mapping;
using System.Data.Linq;
namespace jalrara
{
    /// <summary>
    /// Class for Companies table
    /// </summary>
    [Table()]
    public class Companies : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private int _CompanyID;

        private string _CompanyName;

        private string _CompanyPhone;

        private string _CompanyNotes;

        public Companies()
        {
        }

        /// <summary>
        /// The identity column assigns the id on insert, and AutoSync.OnInsert writes it back into
        /// the object, so a new instance holds 0 until it is saved.
        /// </summary>
        [Column(Storage = "_CompanyID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int CompanyID
        {
            get
            {
                return this._CompanyID;
            }
            set
            {
                if ((this._CompanyID != value))
                {
                    this.SendPropertyChanging();
                    this._CompanyID = value;
                    this.SendPropertyChanged("CompanyID");
                }
            }
        }

        /// <summary>
        /// These columns allow NULL. The setter compares with !=, so replacing null with an empty
        /// string counts as a change and raises both events.
        /// </summary>
        [Column(Storage = "_CompanyName", DbType = "NVarChar(250)")]
        public string CompanyName
        {
            get
            {
                return this._CompanyName;
            }
            set
            {
                if ((this._CompanyName != value))
                {
                    this.SendPropertyChanging();
                    this._CompanyName = value;
                    this.SendPropertyChanged("CompanyName");
                }
            }
        }

        [Column(Storage = "_CompanyPhone", DbType = "NVarChar(50)")]
        public string CompanyPhone
        {
            get
            {
                return this._CompanyPhone;
            }
            set
            {
                if ((this._CompanyPhone != value))
                {
                    this.SendPropertyChanging();
                    this._CompanyPhone = value;
                    this.SendPropertyChanged("CompanyPhone");
                }
            }
        }

        /// <summary>
        /// The 4000-character length exists only in the mapping; the setter does not check it.
        /// </summary>
        [Column(Storage = "_CompanyNotes", DbType = "NVarChar(4000)")]
        public string CompanyNotes
        {
            get
            {
                return this._CompanyNotes;
            }
            set
            {
                if ((this._CompanyNotes != value))
                {
                    this.SendPropertyChanging();
                    this._CompanyNotes = value;
                    this.SendPropertyChanged("CompanyNotes");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null check skips the call when nothing is subscribed, which avoids a
        /// NullReferenceException.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// A new args object is made for each change so that it carries the property's name.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Shared by every instance; its empty name carries no information about which property is
        /// changing.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
