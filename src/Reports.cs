/*
 * Maps one row of a reports table for LINQ to SQL: a database-generated ID, a name and the
 * report's bytes. Each setter acts only on a real change, raising PropertyChanging before and
 * PropertyChanged after writing its field, and has no association to keep in step.
 */
using System;
using System.ComponentModel;
using System.Data.Linq.Mapping;
using System.Data.Linq;
using System.Data.SqlTypes;
namespace jalrara
{
    /// <summary>
    /// Class for Reports table
    /// </summary>
    [Table()]
    public class Reports : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Columns int type
        /// </summary>

        private int _ReportID;


        /// <summary>
        /// Columns string type
        /// </summary>
        private string _ReportName;

        /// <summary>
        /// Columns binary type
        /// </summary>
        private System.Data.Linq.Binary _ReportData;

        public Reports()
        {
        }

        /// <summary>
        /// Name binds this property to a column spelled reportID, while the member keeps the
        /// ReportID spelling; AutoSync copies the generated value back after insert.
        /// </summary>
        [Column(Name = "reportID", Storage = "_ReportID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int ReportID
        {
            get
            {
                return this._ReportID;
            }
            set
            {
                if ((this._ReportID != value))
                {
                    this.SendPropertyChanging();
                    this._ReportID = value;
                    this.SendPropertyChanged("ReportID");
                }
            }
        }

        [Column(Storage = "_ReportName", DbType = "NVarChar(100)")]
        public string ReportName
        {
            get
            {
                return this._ReportName;
            }
            set
            {
                if ((this._ReportName != value))
                {
                    this.SendPropertyChanging();
                    this._ReportName = value;
                    this.SendPropertyChanged("ReportName");
                }
            }
        }

        /// <summary>
        /// The VarBinary(8000) type limits a stored report to 8000 bytes.
        /// </summary>
        [Column(Storage = "_ReportData", DbType = "VarBinary(8000)")]
        public System.Data.Linq.Binary ReportData
        {
            get
            {
                return this._ReportData;
            }
            set
            {
                if ((this._ReportData != value))
                {
                    this.SendPropertyChanging();
                    this._ReportData = value;
                    this.SendPropertyChanged("ReportData");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                // Reuses one static args object whose property name is empty, so the notice does
                // not say which member is changing.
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
