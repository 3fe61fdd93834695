/*
 * Checks that the sample property survives a round trip through the database, and checks its
 * derived sums, depreciation figures, photo loading and the default site and category lists. The
 * round-trip test saves the property with child rows of several kinds and reads it back through a
 * new SdDB, so only what reached the database is seen. The sum and depreciation tests read
 * computed properties of an unsaved property.
 */
using System.Linq;
using Xunit;

namespace jalrara.Tests
{
    public class PropertyTests
    {
        [Fact]
        public void StoresAPropertyWithItsRowsAndReadsThemBack()
        {
            Database.Create();
            var property = Database.NewProperty();
            // These empty child rows are added only to check that each kind is stored and comes
            // back.
            property.Capital_Additions.Add(new Capital_Additions());
            property.Contacts_RealEstates.Add(new Contacts_RealEstates());
            property.CompanyLedgers.Add(new CompanyLedgers());
            property.Photos.Add(new Photos { PhotoPath = "front.jpg", PhotoDescription = "Front", IsPhoto = true });
            property.Property_Details.Add(new Property_Details { Property_Detail = "Roof", Property_Detail_value = "2019" });
            property.Contacts = new Contacts { First_name = "Ann", Last_name = "Lee", IsActive = true };
            // Once the Contacts association holds an entity, LINQ to SQL rejects a direct change
            // to the ContactID foreign key.
            Assert.Throws<System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException>(() => property.ContactID = 99);
            var db = new SdDB(Utils.ConnectionString);
            // A report is inserted separately from the property to check that a binary column
            // round-trips.
            db.GetTable<Reports>().InsertOnSubmit(new Reports { ReportName = "Summary", ReportData = new System.Data.Linq.Binary(new byte[] { 1, 2, 3 }) });
            db.SubmitChanges();

            var stored = Database.StoreAndReadBack(property);

            Assert.Equal(1000000, stored.FM_purchasePrice);
            Assert.Equal("March", stored.MonthPurchased);
            Assert.Equal(false, stored.FM_acquisitionCostsCapitalized);
            // The incomes come back in the order they were added.
            Assert.Equal(new double?[] { 5000, 1000 }, stored.Incomes.Select(I => I.YearlyIncome));
            Assert.Equal(5, stored.Expenses.Count);
            Assert.Equal(2000, stored.Funded_Reserves.Single().Yearly);
            Assert.Single(stored.Capital_Additions);
            Assert.Single(stored.Contacts_RealEstates);
            Assert.Single(stored.CompanyLedgers);
            Assert.Equal("front.jpg", stored.Photos.Single().PhotoPath);
            Assert.Equal(true, stored.Photos.Single().IsPhoto);
            Assert.Equal("2019", stored.Property_Details.Single(D => D.Property_Detail == "Roof").Property_Detail_value);
            Assert.Equal("Ann", stored.Contacts.First_name);
            // The association from the contact back to its properties also reaches the stored
            // property.
            Assert.Contains(stored, stored.Contacts.Real_Estates);
            var report = new SdDB(Utils.ConnectionString).GetTable<Reports>().Single(R => R.ReportName == "Summary");
            Assert.Equal(new byte[] { 1, 2, 3 }, report.ReportData.ToArray());
        }

        [Fact]
        public void SumsTheIncomesReservesAndExpenseLines()
        {
            var property = Database.NewProperty();
            // This second Insurance line is not added in, and Insurance stays at 4,000.
            property.Expenses.Add(new Expenses { ExpenseName = "Insurance", YearlyExpense = 999 });
            // 7500.9 reads back as 7,500, so the fraction is dropped rather than rounded.
            property.Expenses.Single(E => E.ExpenseName == "Management").YearlyExpense = 7500.9;
            property.Funded_Reserves.Add(new Funded_Reserves { Yearly = 500 });

            Assert.Equal(6000, property.IncomeSum);
            Assert.Equal(2500, property.TotalFundedReserves);
            Assert.Equal(3000, property.NonReimbursableUtilities);
            Assert.Equal(6000, property.MaintenanceRepairOther);
            Assert.Equal(7500, property.Management);
            Assert.Equal(12000, property.RealEstateTaxes);
            Assert.Equal(4000, property.Insurance);
            // 1,030,000 equals the price plus the 20,000 of acquisition costs and 10,000 of loan
            // fees.
            Assert.Equal(1030000, property.OriginalBasis);

            property.Expenses.Remove(property.Expenses.Single(E => E.ExpenseName == "Management"));
            // An expense line that is missing reads as 0.
            Assert.Equal(0, property.Management);
        }

        [Theory]
        [InlineData("Residential", 27.5, 0.02879, 0.036365)]
        [InlineData("Commercial", 39, 0.02033, 0.02564)]
        [InlineData("Mixed use", 27.5, 0.02879, 0.036365)]
        public void DepreciatesTheBuildingByPropertyTypeAndMonthPurchased(string type, double period, double firstYearRate, double fullYearRate)
        {
            Database.Create();
            var property = Database.NewProperty();
            property.TypeProperty = type;

            // Land is 20% of the 1,000,000 price, which leaves 800,000 to depreciate.
            Assert.Equal(200000, property.Depreciation_LandValue, 2);
            Assert.Equal(800000, property.Depreciation_DepreciableBase, 2);
            Assert.Equal(period, property.Depreciation_Depreciation);
            // The first-year rate is 9.5 months of a year spread over the period: 9.5 / 12 / 27.5
            // is 0.02879, and 9.5 / 12 / 39 is 0.02033. A full year is 1 / period.
            Assert.Equal(800000 * firstYearRate, property.Depreciation_FirstYearDepreciation, 2);
            Assert.Equal(800000 * fullYearRate, property.Depreciation_DepreciationForEachFullYear, 2);

            // With no month of purchase, the first-year figure is 0.
            property.MonthPurchased = null;
            Assert.Equal(0, property.Depreciation_FirstYearDepreciation);
            property.FM_financingLTV = null;
            // The land value does not depend on the LTV.
            Assert.Equal(200000, property.Depreciation_LandValue, 2);
        }

        [Fact]
        public void LoadsAPhotoFromItsFile()
        {
            string path = System.IO.Path.GetFullPath("house.png");
            using (var bitmap = new System.Drawing.Bitmap(40, 30))
                bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            // The same PNG bytes under a .doc name must give no image, so the file extension
            // decides.
            System.IO.File.Copy(path, "house.doc", true);

            var image = new Photos { PhotoPath = path }.Photo;

            Assert.Equal(40, image.Width);
            Assert.Equal(30, image.Height);
            Assert.Null(new Photos { PhotoPath = "house.doc" }.Photo);
            // A missing file gives null rather than an exception.
            Assert.Null(new Photos { PhotoPath = "missing.png" }.Photo);
        }

        [Fact]
        public void ListsTheDefaultSitesAndCategories()
        {
            // Checks one known entry in each default list.
            Assert.Contains(DefaultSettings.Sites, S => S.Name == "boulder" && S.Value == "http://boulder.craigslist.org/");
            Assert.Contains(DefaultSettings.Categories, C => C.Name == "apts / housing" && C.Value == "apa");
        }
    }
}
