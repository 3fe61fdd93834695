using System.Linq;
using Xunit;

namespace jalrara.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void Smoke()
        {
            Database.Create();
            var db = new SdDB(Utils.ConnectionString);
            db.Log = System.Console.Out;
            var c = new Companies { CompanyName = "Acme" };
            db.Companies.InsertOnSubmit(c);
            db.SubmitChanges();
            Assert.True(c.CompanyID > 0);
            var db2 = new SdDB(Utils.ConnectionString);
            db2.Log = System.Console.Out;
            Assert.Equal("Acme", db2.Companies.First().CompanyName);
            Assert.Equal(1, db2.Companies.Count());
        }
    }
}
