/*
 * Maps one row of a photo table for LINQ to SQL: an identity key, the key of the owning
 * Real_Estates row, a file path, a description and a nullable flag. Each mapped setter acts only
 * when the value differs, raising PropertyChanging, writing the field, then raising
 * PropertyChanged, so change tracking sees each real edit. The Real_Estates association and
 * PropertyId share one key, and the association setter keeps both sides and the key in step. Photo
 * builds an image from the file at PhotoPath on every read.
 */
using System;
using System.ComponentModel;
using System.Data.Linq.Mapping;
using System.Data.Linq;
using System.Data.SqlTypes;
using System.IO;
namespace jalrara
{
    /// <summary>
    /// Class for Photo table
    /// </summary>
    [Table()]
    public class Photos : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Columns int type
        /// </summary>

        private int _PhotoId;

        private int _PropertyId;



        /// <summary>
        /// Columns string type
        /// </summary>
        private string _PhotoPath;

        private string _PhotoDescription;

        /// <summary>
        /// columns Nullable instance
        /// </summary>
        private System.Nullable<bool> _IsPhoto;

        /// <summary>
        /// Foreign Key Reference
        /// </summary>
        private EntityRef<Real_Estates> _Real_Estates;

        /// <summary>
        /// Starts with an empty reference, so HasLoadedOrAssignedValue is false until Real_Estates
        /// is set or loaded.
        /// </summary>
        public Photos()
        {
            this._Real_Estates = default(EntityRef<Real_Estates>);
        }

        /// <summary>
        /// The database generates the identity value, and AutoSync.OnInsert copies it back into
        /// this property after an insert.
        /// </summary>
        [Column(Storage = "_PhotoId", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int PhotoId
        {
            get
            {
                return this._PhotoId;
            }
            set
            {
                if ((this._PhotoId != value))
                {
                    this.SendPropertyChanging();
                    this._PhotoId = value;
                    this.SendPropertyChanged("PhotoId");
                }
            }
        }

        [Column(Storage = "_PropertyId", DbType = "Int NOT NULL")]
        public int PropertyId
        {
            get
            {
                return this._PropertyId;
            }
            set
            {
                if ((this._PropertyId != value))
                {
                    // Once a parent entity is loaded or assigned, the key can only change through
                    // Real_Estates, so a direct write of a different key throws here.
                    if (this._Real_Estates.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._PropertyId = value;
                    this.SendPropertyChanged("PropertyId");
                }
            }
        }

        [Column(Storage = "_PhotoPath", DbType = "NVarChar(4000)")]
        public string PhotoPath
        {
            get
            {
                return this._PhotoPath;
            }
            set
            {
                if ((this._PhotoPath != value))
                {
                    this.SendPropertyChanging();
                    this._PhotoPath = value;
                    this.SendPropertyChanged("PhotoPath");
                }
            }
        }

        [Column(Storage = "_PhotoDescription", DbType = "NVarChar(3000)")]
        public string PhotoDescription
        {
            get
            {
                return this._PhotoDescription;
            }
            set
            {
                if ((this._PhotoDescription != value))
                {
                    this.SendPropertyChanging();
                    this._PhotoDescription = value;
                    this.SendPropertyChanged("PhotoDescription");
                }
            }
        }


        [Column(Storage = "_IsPhoto", DbType = "Bit")]
        public System.Nullable<bool> IsPhoto
        {
            get
            {
                return this._IsPhoto;
            }
            set
            {
                // The lifted comparison treats null as its own value, so going from null to false
                // counts as a change and raises both events.
                if ((this._IsPhoto != value))
                {
                    this.SendPropertyChanging();
                    this._IsPhoto = value;
                    this.SendPropertyChanged("IsPhoto");
                }
            }
        }
        [Association(Name = "Real_Estates_Photos", Storage = "_Real_Estates", ThisKey = "PropertyId", OtherKey = "PropertyID", IsForeignKey = true)]
        public Real_Estates Real_Estates
        {
            get
            {
                return this._Real_Estates.Entity;
            }
            set
            {
                Real_Estates previousValue = this._Real_Estates.Entity;
                // Also runs when the values match but no reference was loaded or assigned yet,
                // such as setting null on a new object, so that assignment is still recorded.
                if (((previousValue != value)
                            || (this._Real_Estates.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before removal from the old parent's Photos
                        // collection, so this object no longer points at that parent while Remove
                        // runs.
                        this._Real_Estates.Entity = null;
                        previousValue.Photos.Remove(this);
                    }
                    this._Real_Estates.Entity = value;
                    if ((value != null))
                    {
                        value.Photos.Add(this);
                        // Writes the field rather than PropertyId, because the reference now has a
                        // value and that setter would throw for a different key; assigning a
                        // parent whose PropertyID is 7 leaves PropertyId at 7.
                        this._PropertyId = value.PropertyID;
                    }
                    else
                    {
                        // With no parent the key falls back to 0.
                        this._PropertyId = default(int);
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
                // Every changing notification shares one args instance with an empty property
                // name, so handlers cannot tell which property is about to change.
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

        private System.Drawing.Image photo;

        public System.Drawing.Image Photo
        {
            get
            {
                {
                    // File.Exists returns false for a null or missing path, so a photo without a
                    // file on disk yields null.
                    if (File.Exists(PhotoPath))
                    {

                        try
                        {
                            // The extension is the text after the last dot, lowercased:
                            // "C:\pics\Front.JPG" gives "jpg" and passes. With no dot, LastIndexOf
                            // gives -1, so the whole path is compared and matches only if it
                            // equals one of the listed names.
                            if (PhotoPath.Substring(PhotoPath.LastIndexOf('.') + 1).ToLower() == "bmp" || PhotoPath.Substring(PhotoPath.LastIndexOf('.') + 1).ToLower() == "gif"
                            || PhotoPath.Substring(PhotoPath.LastIndexOf('.') + 1).ToLower() == "jpeg" || PhotoPath.Substring(PhotoPath.LastIndexOf('.') + 1).ToLower() == "jpg" || PhotoPath.Substring(PhotoPath.LastIndexOf('.') + 1).ToLower() == "tiff"
                            || PhotoPath.Substring(PhotoPath.LastIndexOf('.') + 1).ToLower() == "png" || PhotoPath.Substring(PhotoPath.LastIndexOf('.') + 1).ToLower() == "tif")
                            {
                                // Reading all bytes first closes the file before the bitmap is
                                // built, so the image does not keep the file open.
                                return new System.Drawing.Bitmap(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(PhotoPath)));
                            }
                            else
                                return null;
                        }
                        catch (Exception)
                        {
                            // Any read or decode failure, such as bytes that are not a valid
                            // image, comes back as null rather than an exception.
                            return null;
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            set { photo = value; }
        }

    }

}
