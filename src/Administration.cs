/*
 * Maps one row of the Administration table as a LINQ to SQL entity that pairs a name with a value
 * and uses Administration_prameter as its key. Each setter compares the new value with the stored
 * field. Only when they differ does it raise PropertyChanging before writing and PropertyChanged
 * after. This lets a change-tracking context record the old state before the field changes.
 */
using System;
using System.ComponentModel;
using System.Data.Linq.Mapping;
using System.Data.Linq;
namespace jalrara
{
    /// <summary>
    /// Class for Administration table
    /// </summary>
    [Table()]
    public class Administration : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private string _Administration_prameter;

        private string _Administration_value;

        public Administration()
        {
        }

        /// <summary>
        /// Storage names the backing field, so LINQ to SQL writes _Administration_prameter directly
        /// when it loads a row, skipping this setter and its events.
        /// </summary>
        [Column(Storage = "_Administration_prameter", DbType = "NVarChar(100) NOT NULL", CanBeNull = false, IsPrimaryKey = true)]
        public string Administration_prameter
        {
            get
            {
                return this._Administration_prameter;
            }
            set
            {
                // An equal value skips both events, so assigning the current value does not mark
                // the row as changed.
                if ((this._Administration_prameter != value))
                {
                    this.SendPropertyChanging();
                    this._Administration_prameter = value;
                    this.SendPropertyChanged("Administration_prameter");
                }
            }
        }

        [Column(Storage = "_Administration_value", DbType = "NVarChar(4000)")]
        public string Administration_value
        {
            get
            {
                return this._Administration_value;
            }
            set
            {
                if ((this._Administration_value != value))
                {
                    this.SendPropertyChanging();
                    this._Administration_value = value;
                    this.SendPropertyChanged("Administration_value");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                // The one static args object, which has an empty property name, is reused for
                // every change because this method is not told which property is changing.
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
