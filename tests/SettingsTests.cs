/*
 * Checks that AdministrationParameters saves a value as text in the Administration table and reads
 * it back as a string, integer, double or bool. Stored reads the raw text for a key straight from
 * the database. Database.Create builds the database only once per run, so any key saved here stays
 * saved for later tests.
 */
using System.Linq;
using Xunit;

namespace jalrara.Tests
{
    public class SettingsTests
    {
        private static string Stored(AdministrationParameters.Parameters parameter)
        {
            return new SdDB(Utils.ConnectionString).Administration.Single(A => A.Administration_prameter == parameter.ToString()).Administration_value;
        }

        [Fact]
        public void SavesAndReadsEachType()
        {
            Database.Create();
            AdministrationParameters.SaveParameter(AdministrationParameters.Parameters.CompanyName, "Acme Realty");
            AdministrationParameters.SaveParameter(AdministrationParameters.Parameters.CustomerPhoto, "42");
            // The keys act only as named slots here, since the getter called decides how the text
            // is parsed.
            AdministrationParameters.SaveParameter(AdministrationParameters.Parameters.DocumentsPath, "2.5");
            AdministrationParameters.SaveParameter(AdministrationParameters.Parameters.Templates, "True");
            AdministrationParameters.SaveParameter(AdministrationParameters.Parameters.TelephoneNumber, "abc");

            Assert.Equal("Acme Realty", AdministrationParameters.GetStringParameter(AdministrationParameters.Parameters.CompanyName, "x"));
            Assert.Equal(42, AdministrationParameters.GetIntegerParameter(AdministrationParameters.Parameters.CustomerPhoto));
            Assert.Equal(2.5, AdministrationParameters.GetDoubleParameter(AdministrationParameters.Parameters.DocumentsPath));
            Assert.True(AdministrationParameters.GetBoolParameter(AdministrationParameters.Parameters.Templates, false));
            // Text that can't be parsed reads as 0, not as the given default of 7.
            Assert.Equal(0, AdministrationParameters.GetIntegerParameter(AdministrationParameters.Parameters.TelephoneNumber, 7));
            Assert.Equal("Acme Realty", Stored(AdministrationParameters.Parameters.CompanyName));

            // Saving a key that already exists overwrites its row.
            AdministrationParameters.SaveParameter(AdministrationParameters.Parameters.CompanyName, "Other");
            Assert.Equal("Other", Stored(AdministrationParameters.Parameters.CompanyName));
        }

        [Fact]
        public void WritesTheDefaultOfAMissingSetting()
        {
            Database.Create();

            Assert.Equal(1.5, AdministrationParameters.GetDoubleParameter(AdministrationParameters.Parameters.EmailAddress, 1.5));
            // Reading a key that is missing returns the default and also stores it as text.
            Assert.Equal("1.5", Stored(AdministrationParameters.Parameters.EmailAddress));
        }
    }
}
