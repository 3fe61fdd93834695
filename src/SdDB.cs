/*
 * Opens the database for LINQ to SQL and exposes tables of mapped entity classes. Table shapes
 * come from the Table and Column attributes, which the shared mapping source reads.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace jalrara
{
    public partial class SdDB : DataContext
    {
        /// <summary>
        /// Static, so every SdDB uses one attribute mapping, and the model built from it is not
        /// rebuilt for each context.
        /// </summary>
        private static MappingSource mappingSource = new AttributeMappingSource();

        public SdDB(string connection) :
                base(connection, mappingSource)
        {
        }

        public Table<Administration> Administration
        {
            get
            {
                return this.GetTable<Administration>();
            }
        }

        public Table<Depreciation> Depreciation
        {
            get
            {
                return this.GetTable<Depreciation>();
            }
        }

        public Table<Contacts> Contacts
        {
            get
            {
                return this.GetTable<Contacts>();
            }
        }

        public Table<Companies> Companies
        {
            get
            {
                return this.GetTable<Companies>();
            }
        }

        /// <summary>
        /// true submits with ConflictMode.ContinueOnConflict, false with FailOnFirstConflict.
        /// </summary>
        public void SubmitChanges(bool continueOnConflict)
        {
            // ContinueOnConflict tries every change and reports all conflicts together at the end.
            // FailOnFirstConflict stops at the first one.
            this.SubmitChanges(continueOnConflict ? ConflictMode.ContinueOnConflict : ConflictMode.FailOnFirstConflict);
        }
    }
}
