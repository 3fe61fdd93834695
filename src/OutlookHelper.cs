/*
 * Copies contacts from the Outlook default Contacts folder into the database, and sends mail
 * through Outlook. GetContactList walks the folder items and skips any item whose EntryID is
 * already stored. It maps the rest into new Contacts rows, resolving each company name to an ID
 * through GetCompany. GetCompany uses its own context and saves a new company at once when none
 * matches. SendMessageToOutBox builds and sends one mail item on a fresh Outlook session.
 */
using System;
using System.Linq;
using Microsoft.Office.Interop.Outlook;

namespace jalrara 
{ 
    public static class OutlookHelper 
    {
        public static string GetContactList()
        {
            SdDB db = new SdDB(Utils.ConnectionString);
            Microsoft.Office.Interop.Outlook._Application olApp = new Microsoft.Office.Interop.Outlook.Application();
            Microsoft.Office.Interop.Outlook.NameSpace olNamespace = olApp.GetNamespace("MAPI");
            Microsoft.Office.Interop.Outlook.MAPIFolder oMAPIFolder = olNamespace.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderContacts);
            Microsoft.Office.Interop.Outlook.Items olItems = oMAPIFolder.Items;
            int imported = 0;    

            // Outlook Items collections are indexed from 1, so the loop runs from 1 up to and
            // including Count.
            for (int contactCounter = 1; contactCounter <= olItems.Count; contactCounter++)
            {            
                // Distribution lists and other items that are not contacts are skipped.
                ContactItem ctc = olItems[contactCounter] as ContactItem;
                if (ctc == null)
                    continue;
                
                // EntryID is the duplicate key. A contact already stored under the same EntryID is
                // left unchanged, so running the import again adds only Outlook contacts not yet
                // imported.
                if ( db.Contacts.Where(C => C.OutlookID == ctc.EntryID).Count() == 0)
                {
                    Contacts newContact = new Contacts();
                    newContact.OutlookID = ctc.EntryID;
                    newContact.IsActive = true;
                    newContact.First_name = ctc.FirstName;
                    newContact.Last_name = ctc.LastName;
                    newContact.Email = ctc.Email1Address;

                    // GetCompany saves any new company before returning, so its ID exists before
                    // this contact is submitted.
                    newContact.CompanyID = GetCompany(ctc.CompanyName, ctc.CompanyMainTelephoneNumber);
                    
                    newContact.Email2 = ctc.Email2Address;
                    newContact.Mobile_phone = ctc.MobileTelephoneNumber;
                    newContact.Phone = ctc.Home2TelephoneNumber;
                    // The business value is used unless it is null, in which case the home value
                    // is taken. Each of these four fields is chosen on its own, so address and
                    // city can come from different sets.
                    newContact.Address = ctc.BusinessAddress == null ? ctc.HomeAddress : ctc.BusinessAddress;
                    newContact.City = ctc.BusinessAddressCity == null ? ctc.HomeAddressCity : ctc.BusinessAddressCity;
                    newContact.State = ctc.BusinessAddressState == null ? ctc.HomeAddressState : ctc.BusinessAddressState;
                    newContact.Zip = ctc.BusinessAddressPostalCode == null ? ctc.HomeAddressPostalCode : ctc.BusinessAddressPostalCode;

                    db.Contacts.InsertOnSubmit(newContact);
                    imported++;
                }
            }

            // The contacts queued in the loop are written together here; nothing from the loop
            // reaches the database before this call.
            db.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);

            // The found figure is the folder's full item count, including items skipped above,
            // while imported counts only new rows.
            return "The application found "+olItems.Count.ToString()+" contacts and imported : "+imported.ToString();
        }

        static int? GetCompany(string CompanyName, string CompanyMainTelephoneNumber)
        {
            SdDB db = new SdDB(Utils.ConnectionString);
            // The first matching company's ID is returned; with no match, a company is created
            // with the Outlook main phone and a fixed note.
            var c = from C in db.Companies
                    where object.Equals(C.CompanyName, CompanyName)
                    select C;
            if (c.Count() > 0)
                return c.First().CompanyID;
            else
            {
                Companies newCompany = new Companies();
                newCompany.CompanyName = CompanyName;
                newCompany.CompanyPhone = CompanyMainTelephoneNumber;
                newCompany.CompanyNotes = "Imported from Outlook contacts";
                db.Companies.InsertOnSubmit(newCompany);
                db.SubmitChanges();
                // CompanyID is read only after SubmitChanges, once the row has been saved.
                return newCompany.CompanyID;
            }
        }

        public static void SendMessageToOutBox(string toValue, string subjectValue, string bodyValue, string htmlbody, object attachment)
        {
            try
            {
                Microsoft.Office.Interop.Outlook._Application olApp = new Microsoft.Office.Interop.Outlook.Application();
                Microsoft.Office.Interop.Outlook.NameSpace olNamespace = olApp.GetNamespace("MAPI");

                Microsoft.Office.Interop.Outlook._MailItem m = (Microsoft.Office.Interop.Outlook._MailItem)olApp.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem);
                m.To = toValue;
                m.Subject = subjectValue;
                m.Body = bodyValue;
                m.HTMLBody = htmlbody;

                // With a null attachment the mail is sent without one; Type.Missing leaves the
                // other Add arguments at Outlook's defaults.
                if (attachment != null)
                    m.Attachments.Add(attachment, Type.Missing, Type.Missing, Type.Missing);
                
                m.Send();

                m = null;
                olApp = null;
            }
            catch (System.Exception)
            {  
            }


        }
    }
}
