/*
 * Exercises OutlookHelper's contact import and outbox sending against files in a new temporary
 * folder for each test. NewOutlookFolder makes the folder and sets the OUTLOOK_STANDIN_DIR
 * variable to it. The tests then either write contacts.tsv there or read the Outbox folder below
 * it. The import test also uses the shared database from Database.Create, so the contacts and
 * companies it stores stay there for later tests in the run.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace jalrara.Tests
{
    public class OutlookTests
    {
        private static string NewOutlookFolder()
        {
            // A GUID in "N" form makes the folder name unique, so files written by one test never
            // show up in another.
            string folder = Path.Combine(Path.GetTempPath(), "jalrara-outlook-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("OUTLOOK_STANDIN_DIR", folder);
            return folder;
        }

        [Fact]
        public void ImportsTheContactsThatAreNotStoredYet()
        {
            Database.Create();
            string folder = NewOutlookFolder();
            var db = new SdDB(Utils.ConnectionString);
            var acme = new Companies { CompanyName = "Acme" };
            db.Companies.InsertOnSubmit(acme);
            // E3 is stored before the import, so the file's E3 row counts as found but not
            // imported.
            db.Contacts.InsertOnSubmit(new Contacts { OutlookID = "E3", First_name = "Cid" });
            db.SubmitChanges();
            // Six data rows follow the header. E4 and E5 stop after the last name and give no
            // company. L1 is the only row with a MessageClass, which marks it as a distribution
            // list.
            File.WriteAllLines(Path.Combine(folder, "contacts.tsv"), new[]
            {
                "EntryID\tFirstName\tLastName\tCompanyName\tCompanyMainTelephoneNumber\tBusinessAddress\tBusinessAddressCity\tHomeAddress\tHomeAddressCity\tMessageClass",
                "E1\tAnn\tLee\tAcme\t555-0100\t1 Main St\tSpringfield\t2 Home Rd\tHometown",
                "E2\tBob\tRay\tNewCo\t555-0199\t\t\t9 Elm St\tShelbyville",
                "E3\tCid\tOld\tAcme\t\t\t\t\t",
                "L1\tTeam\t\t\t\t\t\t\t\tIPM.DistList",
                "E4\tDee\tNone",
                "E5\tEve\tNone"
            });

            // Of the six rows, E3 is already stored, so four of the other five are expected to be
            // imported.
            Assert.Equal("The application found 6 contacts and imported : 4", OutlookHelper.GetContactList());

            var stored = new SdDB(Utils.ConnectionString);
            var ann = stored.Contacts.Single(C => C.OutlookID == "E1");
            var bob = stored.Contacts.Single(C => C.OutlookID == "E2");
            Assert.Equal(acme.CompanyID, ann.CompanyID);
            Assert.Equal("1 Main St", ann.Address);
            Assert.Equal("Springfield", ann.City);
            Assert.Equal("9 Elm St", bob.Address);
            Assert.Equal("Shelbyville", bob.City);
            var newCo = stored.Companies.Single(C => C.CompanyID == bob.CompanyID);
            Assert.Equal("NewCo", newCo.CompanyName);
            Assert.Equal("555-0199", newCo.CompanyPhone);
            Assert.Equal("Imported from Outlook contacts", newCo.CompanyNotes);
            Assert.Single(stored.Contacts.Where(C => C.OutlookID == "E3"));
            // The import reuses the company already stored under that name instead of adding a
            // second one.
            Assert.Equal(1, stored.Companies.Count(C => C.CompanyName == "Acme"));
            // The two contacts with no company column are expected to end up with the same
            // company.
            Assert.Equal(stored.Contacts.Single(C => C.OutlookID == "E4").CompanyID, stored.Contacts.Single(C => C.OutlookID == "E5").CompanyID);

            // A second run over the same file imports nothing, since every contact it finds is now
            // stored.
            Assert.Equal("The application found 6 contacts and imported : 0", OutlookHelper.GetContactList());
        }

        [Fact]
        public void SendsAMessageWithItsAttachmentToTheOutbox()
        {
            string folder = NewOutlookFolder();
            string attachment = Path.Combine(folder, "offer.txt");
            File.WriteAllText(attachment, "the offer");

            OutlookHelper.SendMessageToOutBox("ann@example.test", "Offer", "Please see the offer.", "<p>Please see the offer.</p>", attachment);

            string outbox = Path.Combine(folder, "Outbox");
            // The attachment is copied into the Outbox under its .txt name, so it is excluded when
            // picking out the message file.
            string message = File.ReadAllText(Directory.GetFiles(outbox, "*.txt").Single(F => Path.GetFileName(F) != "offer.txt"));
            Assert.Contains("To: ann@example.test", message);
            Assert.Contains("Subject: Offer", message);
            Assert.Contains("Body: Please see the offer.", message);
            Assert.Contains("HTMLBody: <p>Please see the offer.</p>", message);
            Assert.Contains("offer.txt", message);
            Assert.Equal("the offer", File.ReadAllText(Path.Combine(outbox, "offer.txt")));
        }
    }
}
