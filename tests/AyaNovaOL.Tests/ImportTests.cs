/*
 * Tests the import buttons, which copy client and vendor records into the open Outlook folder as
 * contacts. Each test logs in, fixes the field mapping, saves records through the business
 * library, then clicks an import button. Dialogs answers, in order, the kind chooser, the record
 * list when the button shows one, and the closing message. The results are checked by reading the
 * contacts folder and matching on CompanyName, which is where an imported record's name ends up.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using GARRATO.AyaNova.BLL;
using GARRATO.WinForm.Controls;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace AyaNovaOL.Tests
{
    public class ImportTests
    {
        private static Host Start()
        {
            // The Host is created before LogIn, and the settings are set after it, so they are in
            // place before any import click.
            Host host = new Host();
            Host.LogIn("manager", "letmein");
            // Fixes the mapping that the first test checks: physical address to Business, postal
            // to Home, phone 1 to business, phone 2 to mobile, and phones 3 to 5 unused.
            Properties.Settings.Default.FieldsMapped = true;
            Properties.Settings.Default.PhysicalAddressEquals = (int)AYOLAddressType.Business;
            Properties.Settings.Default.PostalAddressEquals = (int)AYOLAddressType.Home;
            Properties.Settings.Default.ClientPhone1 = (int)AYOLPhoneNumberType.BusinessTelephoneNumber;
            Properties.Settings.Default.ClientPhone2 = (int)AYOLPhoneNumberType.MobileTelephoneNumber;
            Properties.Settings.Default.ClientPhone3 = (int)AYOLPhoneNumberType.Unused;
            Properties.Settings.Default.ClientPhone4 = (int)AYOLPhoneNumberType.Unused;
            Properties.Settings.Default.ClientPhone5 = (int)AYOLPhoneNumberType.Unused;
            return host;
        }

        private static Client Client(string name, string email)
        {
            Client client = GARRATO.AyaNova.BLL.Client.NewItem();
            client.Name = name;
            client.Email = email;
            // Saved here so the record exists for the import. A test that changes fields
            // afterwards must call Save again.
            client.Save();
            return client;
        }

        private static ContactItem[] Contacts(Host host, string company)
        {
            Items items = host.Folder(OlDefaultFolders.olFolderContacts).Items;
            // Outlook Items is 1-based, so the range runs from 1 to Count.
            return Enumerable.Range(1, items.Count).Select(i => (ContactItem)items[i]).Where(c => c.CompanyName == company).ToArray();
        }

        /// <summary>The chooser's kind button; for a vendor, the vendor type's entry first.</summary>
        private static Action<Form> Choose(string button, int vendorEntry = 0)
        {
            return f =>
            {
                // The vendor-type combo is set even when the client button is clicked; entry 0 is
                // the default.
                GZUltraComboEditor vendorTypes = Dialogs.Field<GZUltraComboEditor>(f, "cmbVendorType");
                vendorTypes.SelectedItem = vendorTypes.Items[vendorEntry];
                // The button is found through its private field, because its control name cannot
                // be used with Find.
                Dialogs.Field<Button>(f, button).PerformClick();
            };
        }

        private static Action<Form> Tick(params string[] names)
        {
            return f =>
            {
                CheckedListBox list = Dialogs.Control<CheckedListBox>(f, "lstRecords");
                // Every entry is set, so entries not named are unticked. An empty list ticks
                // nothing, so OK then imports no records.
                for (int i = 0; i < list.Items.Count; i++)
                    list.SetItemChecked(i, names.Contains(list.Items[i].ToString()));
                Dialogs.ClickNamed(f, "btnOK");
            };
        }

        private static void Import(Host host, string button, params Action<Form>[] answers)
        {
            // The handler ends with a message naming itself.
            using (new Dialogs(answers.Concat(new Action<Form>[] { f => Dialogs.Click(f, "OK") }).ToArray()))
                Host.Button(host.Explorer.CommandBars, button).Execute();
        }

        [Fact]
        public void ImportsThePickedClientsIntoTheFolder()
        {
            using (Host host = Start())
            {
                Client alpha = Client("Import Alpha", "alpha@example.com");
                alpha.Notes = "Gate code 1234";
                alpha.Contact = "Al Alpha";
                alpha.WebAddress = "alpha.example.com";
                alpha.Phone1 = "555-0301";
                alpha.Phone2 = "555-0302";
                alpha.GoToAddress.DeliveryAddress = "10 Works Road";
                alpha.GoToAddress.City = "Millbrook";
                alpha.GoToAddress.Postal = "M1";
                alpha.MailToAddress.DeliveryAddress = "PO Box 77";
                alpha.MailToAddress.City = "Postville";
                alpha.Save();
                Client("Import Beta", "beta@example.com");
                Client("Import Gamma", "gamma@example.com");

                // Gamma is saved but not ticked, so the folder should end with exactly two
                // contacts.
                Import(host, "Picked records", Choose("cmdToClient"), Tick("Import Alpha", "Import Beta"));

                Assert.Equal(2, host.Folder(OlDefaultFolders.olFolderContacts).Items.Count);
                ContactItem contact = Contacts(host, "Import Alpha").Single();
                Assert.Equal("alpha@example.com", contact.Email1Address);
                Assert.Equal("Gate code 1234", contact.Body);
                Assert.Equal("Al Alpha", contact.FullName);
                Assert.Equal("alpha.example.com", contact.WebPage);
                Assert.Equal("555-0301", contact.BusinessTelephoneNumber);
                Assert.Equal("555-0302", contact.MobileTelephoneNumber);
                Assert.Equal("10 Works Road", contact.BusinessAddressStreet);
                Assert.Equal("Millbrook", contact.BusinessAddressCity);
                Assert.Equal("M1", contact.BusinessAddressPostalCode);
                Assert.Equal("PO Box 77", contact.HomeAddressStreet);
                Assert.Equal("Postville", contact.HomeAddressCity);
                // Postal maps to Home, and the mailing address is Home, so the postal address is
                // the one marked for mailing.
                Assert.Equal(OlMailingAddress.olHome, contact.SelectedMailingAddress);
                Assert.Equal("beta@example.com", Contacts(host, "Import Beta").Single().Email1Address);
            }
        }

        [Fact]
        public void ASecondImportUpdatesAndImportAllTakesOneVendorType()
        {
            using (Host host = Start())
            {
                Client delta = Client("Import Delta", "old@delta.example");
                Import(host, "Picked records", Choose("cmdToClient"), Tick("Import Delta"));
                delta.Email = "new@delta.example";
                delta.Save();
                // Single shows that the second import replaced the first contact rather than
                // adding a second one, and it carries the new email.
                Import(host, "Picked records", Choose("cmdToClient"), Tick("Import Delta"));
                Assert.Equal("new@delta.example", Contacts(host, "Import Delta").Single().Email1Address);

                // The chooser's third entry is the type the export dialog's third entry stores.
                Vendor leasing = Vendor.NewItem();
                leasing.Name = "Import Lessor";
                leasing.VendorType = VendorTypes.Leasing;
                leasing.Save();
                Vendor shipper = Vendor.NewItem();
                shipper.Name = "Import Shipper";
                shipper.VendorType = VendorTypes.Shipping;
                shipper.Save();
                // Importing all records of a kind shows no record list, so only the chooser and
                // the closing message are answered.
                Import(host, "All records of a kind", Choose("cmdToVendor", 2));
                Assert.Single(Contacts(host, "Import Lessor"));
                Assert.Empty(Contacts(host, "Import Shipper"));
            }
        }

        [Fact]
        public void CancelOrAFolderOfAnotherKindImportsNothing()
        {
            using (Host host = Start())
            {
                Client("Import Epsilon", "e@example.com");
                // Closing the chooser ends the click with no closing message; a second dialog
                // would be counted as unexpected.
                using (new Dialogs(f => f.Close()))
                    Host.Button(host.Explorer.CommandBars, "All records of a kind").Execute();
                // With nothing ticked, no closing message follows the list, so only two steps are
                // given.
                using (new Dialogs(Choose("cmdToClient"), Tick()))
                    Host.Button(host.Explorer.CommandBars, "Picked records").Execute();
                Assert.Equal(0, host.Folder(OlDefaultFolders.olFolderContacts).Items.Count);

                host.Explorer.CurrentFolder = host.Folder(OlDefaultFolders.olFolderInbox);
                // The mail folder is refused with a single message and no chooser. Shown[0] is
                // therefore that message.
                Dialogs mail = new Dialogs(f => Dialogs.Click(f, "OK"));
                using (mail)
                    Host.Button(host.Explorer.CommandBars, "Picked records").Execute();
                Assert.Contains("not an acceptable import folder", mail.Shown[0]);
            }
        }
    }
}
