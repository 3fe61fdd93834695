/*
 * Maps rows of the Depreciation table for LINQ to SQL. Each row holds a month, a commercial flag
 * and the year acquired. Each setter raises PropertyChanging before it stores the new value and
 * PropertyChanged after, so a DataContext that tracks the object can record its state before the
 * change. No member is marked IsPrimaryKey, so LINQ to SQL can read these rows but refuses to
 * insert, update or delete them.
 */
using System;
using System.ComponentModel;
using System.Data.Linq.Mapping;
using System.Data.Linq;
namespace jalrara
{
    /// <summary>
    /// Class for Depreciation table
    /// </summary>
    [Table()]
    public class Depreciation : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private string _Month;

        private bool _IsComercial;

        private double _YearAcquired;

        public Depreciation()
        {
        }

        /// <summary>
        /// NVarChar(20) without NOT NULL, so the string may be null. The != check compares string
        /// contents, so assigning an equal string raises no events.
        /// </summary>
        [Column(Storage = "_Month", DbType = "NVarChar(20)")]
        public string Month
        {
            get
            {
                return this._Month;
            }
            set
            {
                if ((this._Month != value))
                {
                    this.SendPropertyChanging();
                    this._Month = value;
                    this.SendPropertyChanged("Month");
                }
            }
        }

        [Column(Storage = "_IsComercial", DbType = "Bit NOT NULL")]
        public bool IsComercial
        {
            get
            {
                return this._IsComercial;
            }
            set
            {
                if ((this._IsComercial != value))
                {
                    this.SendPropertyChanging();
                    this._IsComercial = value;
                    this.SendPropertyChanged("IsComercial");
                }
            }
        }

        /// <summary>
        /// Float NOT NULL maps to a non-nullable double. Because NaN != NaN is true, assigning NaN
        /// over NaN still raises both events.
        /// </summary>
        [Column(Storage = "_YearAcquired", DbType = "Float NOT NULL")]
        public double YearAcquired
        {
            get
            {
                return this._YearAcquired;
            }
            set
            {
                if ((this._YearAcquired != value))
                {
                    this.SendPropertyChanging();
                    this._YearAcquired = value;
                    this.SendPropertyChanged("YearAcquired");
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

        /// <summary>
        /// One shared instance with an empty property name serves every PropertyChanging call,
        /// since this event carries no property name here.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
