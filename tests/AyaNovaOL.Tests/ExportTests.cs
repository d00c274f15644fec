/*
 * Exercises the explorer's export buttons, which turn Outlook contacts into clients, head offices
 * or vendors in the server's store, and the Options button that reopens the export and mapping
 * forms. Start gives most tests a logged-in host with the field mapping marked done and a fixed
 * phone and address mapping for each kind. Export presses a button and answers the forms that
 * follow in order, and Choose builds the answer for the export options form. Results are read back
 * by name through Host.Stored. The user settings are checked for what the forms remember from one
 * export to the next.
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
    public class ExportTests
    {
        /// <summary>
        /// The Business address maps to the go-to address and Other to the mail-to address. Each
        /// kind's phone slots are cleared, then slot 1 takes the business number and slot 2 the
        /// mobile one, so a contact's home number reaches no field.
        /// </summary>
        private static Host Start()
        {
            Host host = new Host();
            Host.LogIn("manager", "letmein");
            Properties.Settings.Default.FieldsMapped = true;
            Properties.Settings.Default.IgnoreThisIsTheMailingAddress = false;
            Properties.Settings.Default.PhysicalAddressEquals = (int)AYOLAddressType.Business;
            Properties.Settings.Default.PostalAddressEquals = (int)AYOLAddressType.Other;
            // The settings have one property per kind and slot, ClientPhone1 to VendorPhone5,
            // reached by name through reflection.
            foreach (string kind in new[] { "Client", "HeadOffice", "Vendor" })
            {
                for (int slot = 1; slot <= 5; slot++)
                    typeof(Properties.Settings).GetProperty(kind + "Phone" + slot).SetValue(Properties.Settings.Default, (int)AYOLPhoneNumberType.Unused, null);
                typeof(Properties.Settings).GetProperty(kind + "Phone1").SetValue(Properties.Settings.Default, (int)AYOLPhoneNumberType.BusinessTelephoneNumber, null);
                typeof(Properties.Settings).GetProperty(kind + "Phone2").SetValue(Properties.Settings.Default, (int)AYOLPhoneNumberType.MobileTelephoneNumber, null);
            }
            return host;
        }

        /// <summary>
        /// Either name may be null. The tests use this for a contact known only by full name and
        /// for one with neither name.
        /// </summary>
        private static ContactItem Contact(Host host, string company, string fullName)
        {
            ContactItem contact = (ContactItem)host.Folder(OlDefaultFolders.olFolderContacts).Items.Add(OlItemType.olContactItem);
            contact.CompanyName = company;
            contact.FullName = fullName;
            contact.Save();
            return contact;
        }

        /// <summary>Answers the export options with the kind's radio button and OK.</summary>
        private static Action<Form> Choose(string radio, VendorTypes vendorType = VendorTypes.Dealer)
        {
            // Going by what each test finds stored, rb1 exports clients, rb2 head offices and rb3
            // vendors. The vendor type combo is set whatever the kind, to Dealer unless another
            // type is given.
            return f =>
            {
                Dialogs.Field<RadioButton>(f, radio).Checked = true;
                Dialogs.Field<GZUltraComboEditor>(f, "vendorTypeCombo").Value = vendorType;
                Dialogs.Field<Button>(f, "OKButton").PerformClick();
            };
        }

        /// <summary>
        /// The given answers run first, in order, followed by one that dismisses the closing
        /// message, so a caller lists only the forms that come before it.
        /// </summary>
        private static void Export(Host host, string button, params Action<Form>[] answers)
        {
            // The handler ends with a message naming itself.
            using (new Dialogs(answers.Concat(new Action<Form>[] { f => Dialogs.Click(f, "OK") }).ToArray()))
                Host.Button(host.Explorer.CommandBars, button).Execute();
        }

        /// <summary>
        /// Three contacts are selected and one is not. Northwind has most fields filled, Pat has
        /// only a full name, which then names the client, and one contact has no name at all. The
        /// unselected company must not be exported.
        /// </summary>
        [Fact]
        public void ExportsTheSelectedContactsAsClients()
        {
            using (Host host = Start())
            {
                ContactItem northwind = Contact(host, "Northwind Traders", "Nancy North");
                // Email1Address is left empty, and the client's Email is expected to be
                // Email2Address, not Email3Address.
                northwind.Email2Address = "sales@northwind.example";
                northwind.Email3Address = "info@northwind.example";
                northwind.BusinessTelephoneNumber = "555-0100";
                northwind.MobileTelephoneNumber = "555-0199";
                northwind.HomeTelephoneNumber = "555-0111";
                northwind.BusinessAddressStreet = "1 Harbour Road";
                northwind.BusinessAddressCity = "Seaton";
                northwind.BusinessAddressState = "NS";
                northwind.BusinessAddressPostalCode = "B1 2CD";
                northwind.BusinessAddressCountry = "Canada";
                northwind.OtherAddressStreet = "PO Lane 9";
                northwind.OtherAddressCity = "Inland";
                northwind.HomeAddressStreet = "7 Elm Street";
                northwind.HomeAddressPostOfficeBox = "Box 12";
                northwind.HomeAddressCity = "Elmtown";
                northwind.SelectedMailingAddress = OlMailingAddress.olHome;
                northwind.Body = "Prefers morning visits.";
                northwind.WebPage = "northwind.example";
                northwind.Save();
                ContactItem pat = Contact(host, null, "Pat Export");
                Contact(host, "Not Selected Ltd", null);
                ContactItem nameless = Contact(host, null, null);
                host.Explorer.Selection.Add(northwind);
                host.Explorer.Selection.Add(pat);
                host.Explorer.Selection.Add(nameless);

                // OK asks for the field mapping while it was never made.
                Properties.Settings.Default.FieldsMapped = false;
                // Clearing FieldsMapped makes the mapping form follow the options form. Its _btnOK
                // is what sets FieldsMapped back to true.
                Export(host, "Selected contacts", Choose("rb1"), f => Dialogs.ClickNamed(f, "_btnOK"));
                Assert.True(Properties.Settings.Default.FieldsMapped);

                Client client = Host.Stored<Client>("Northwind Traders");
                Assert.Equal("sales@northwind.example", client.Email);
                Assert.Equal("Prefers morning visits.", client.Notes);
                Assert.Equal("555-0100", client.Phone1);
                Assert.Equal("555-0199", client.Phone2);
                // Phone3 stays empty because Start leaves slots 3 to 5 unused, even though the
                // contact has a home number.
                Assert.Equal("", client.Phone3);
                Assert.Equal("1 Harbour Road", client.GoToAddress.DeliveryAddress);
                Assert.Equal("Seaton", client.GoToAddress.City);
                Assert.Equal("NS", client.GoToAddress.StateProv);
                Assert.Equal("B1 2CD", client.GoToAddress.Postal);
                Assert.Equal("Canada", client.GoToAddress.Country);
                // The mailing address (home) comes before the mapped postal address (other).
                Assert.Equal("7 Elm Street\r\nBox 12", client.MailToAddress.DeliveryAddress);
                Assert.Equal("Elmtown", client.MailToAddress.City);
                Assert.Equal("Nancy North", client.Contact);
                Assert.Equal("northwind.example", client.WebAddress);
                Assert.StartsWith("Created new client by outlook export", client.ContactNotes);
                // The contract is expected to expire one year from the day of the export, compared
                // by date only so the time of the run plays no part.
                Assert.Equal(DateTime.Now.AddYears(1).Date, client.ContractExpires.Date);
                Assert.NotNull(Host.Stored<Client>("Pat Export"));
                Assert.Null(Host.Stored<Client>("Not Selected Ltd"));
                // The chosen kind is remembered in RootObjectType. A later test shows that the
                // options and mapping forms open on the kind stored there.
                Assert.Equal((int)RootObjectTypes.Client, Properties.Settings.Default.RootObjectType);
            }
        }

        /// <summary>
        /// Exports one contact three times through the folder button. Twice it goes in as a head
        /// office, where the second run must update the first record rather than add another, and
        /// then as a vendor of type Leasing.
        /// </summary>
        [Fact]
        public void ExportsTheFolderAsHeadOfficesOrVendorsAndUpdatesWhatExists()
        {
            using (Host host = Start())
            {
                ContactItem contact = Contact(host, "Contoso Head Office", "Connie Contoso");
                contact.BusinessTelephoneNumber = "555-0200";
                contact.OtherAddressStreet = "3 Other Way";
                contact.SelectedMailingAddress = OlMailingAddress.olBusiness;
                contact.BusinessAddressStreet = "2 Main Street";
                contact.Save();
                Properties.Settings.Default.IgnoreThisIsTheMailingAddress = true;

                Export(host, "All contacts in this folder", Choose("rb2"));
                HeadOffice office = Host.Stored<HeadOffice>("Contoso Head Office");
                Assert.Equal("555-0200", office.Phone1);
                // With the ignore flag the mapped postal address (other) is used, not the mailing one.
                Assert.Equal("3 Other Way", office.MailToAddress.DeliveryAddress);

                contact.BusinessTelephoneNumber = "555-0201";
                contact.Save();
                Export(host, "All contacts in this folder", Choose("rb2"));
                // Exactly one head office of that name may be listed after the second export, and
                // its phone must be the new one.
                Assert.Single(GenericNVList.GetList("HeadOffice", "Name", "ID", true, false, true).BindableList, e => (string)e.Value == "Contoso Head Office");
                Assert.Equal("555-0201", Host.Stored<HeadOffice>("Contoso Head Office").Phone1);

                Export(host, "All contacts in this folder", Choose("rb3", VendorTypes.Leasing));
                Vendor vendor = Host.Stored<Vendor>("Contoso Head Office");
                Assert.Equal(VendorTypes.Leasing, vendor.VendorType);
                Assert.Equal("555-0201", vendor.Phone1);

                // Reopened on the stored vendor kind, the vendor type is the list to choose from.
                bool vendorTypeEnabled = false, regionEnabled = true;
                using (new Dialogs(f =>
                {
                    vendorTypeEnabled = Dialogs.Field<GZUltraComboEditor>(f, "vendorTypeCombo").Enabled;
                    regionEnabled = Dialogs.Field<GZUltraComboEditor>(f, "regionCombo").Enabled;
                    Dialogs.Field<Button>(f, "cancelButton").PerformClick();
                }))
                    Host.Button(host.Explorer.CommandBars, "All contacts in this folder").Execute();
                Assert.True(vendorTypeEnabled);
                Assert.False(regionEnabled);
            }
        }

        /// <summary>
        /// Starts from the default settings with only the stored kind, the head office's first
        /// phone slot and the ignore flag changed. The mapping form must then come up showing Pager
        /// in the head office's slot 1. The export must store the pager number rather than the
        /// business one and leave the client's slot 1 as the business number.
        /// </summary>
        [Fact]
        public void ANewUserWhoseStoredKindIsAHeadOfficeMapsAndExportsHeadOffices()
        {
            using (Host host = new Host())
            {
                Host.LogIn("manager", "letmein");
                // A new user's settings; under Mono, Reset() reads back what an earlier run saved.
                foreach (System.Configuration.SettingsProperty setting in Properties.Settings.Default.Properties)
                    Properties.Settings.Default[setting.Name] = System.ComponentModel.TypeDescriptor.GetConverter(setting.PropertyType).ConvertFromInvariantString((string)setting.DefaultValue);
                Properties.Settings.Default.RootObjectType = (int)RootObjectTypes.HeadOffice;
                Properties.Settings.Default.HeadOfficePhone1 = (int)AYOLPhoneNumberType.PagerNumber;
                Properties.Settings.Default.IgnoreThisIsTheMailingAddress = true;
                ContactItem contact = Contact(host, "Fabrikam Head Office", null);
                contact.BusinessTelephoneNumber = "555-0300";
                contact.PagerNumber = "555-0399";
                contact.Save();

                object shown = null;
                // The second answer handles the mapping form that follows the options form,
                // reading its first phone combo before _btnOK accepts it.
                Export(host, "All contacts in this folder", Choose("rb2"), f =>
                {
                    shown = Dialogs.Control<GZUltraComboEditor>(f, "_cboPhone1").Value;
                    Dialogs.ClickNamed(f, "_btnOK");
                });
                Assert.Equal(AYOLPhoneNumberType.PagerNumber, shown);
                Assert.Equal("555-0399", Host.Stored<HeadOffice>("Fabrikam Head Office").Phone1);
                Assert.Equal((int)AYOLPhoneNumberType.BusinessTelephoneNumber, Properties.Settings.Default.ClientPhone1);
                // Accepting the mapping form keeps the ignore flag that was set before it opened.
                Assert.True(Properties.Settings.Default.IgnoreThisIsTheMailingAddress);

                bool headOffice = false;
                // btnMapPhoneAddress brings up the mapping form, and the second action answers it
                // while the first action is still inside that click. Only after that is btnCancel
                // pressed on the first form. The mapping form is expected to open on head office,
                // the kind stored in RootObjectType.
                using (new Dialogs(
                    f => { Dialogs.ClickNamed(f, "btnMapPhoneAddress"); Dialogs.ClickNamed(f, "btnCancel"); },
                    f => { headOffice = Dialogs.Control<RadioButton>(f, "_rbnHeadOffice").Checked; Dialogs.ClickNamed(f, "_btnCancel"); }))
                    Host.Button(host.Explorer.CommandBars, "Options").Execute();
                Assert.True(headOffice);
            }
        }

        /// <summary>
        /// Cancel on the options form must store nothing. From a calendar folder or a mail folder,
        /// the buttons answer with a message that a single OK dismisses.
        /// </summary>
        [Fact]
        public void CancelOrAFolderOfAnotherKindExportsNothing()
        {
            using (Host host = Start())
            {
                Contact(host, "Cancelled Export Ltd", null);
                using (new Dialogs(f => Dialogs.Field<Button>(f, "cancelButton").PerformClick()))
                    Host.Button(host.Explorer.CommandBars, "All contacts in this folder").Execute();
                Assert.Null(Host.Stored<Client>("Cancelled Export Ltd"));

                host.Explorer.CurrentFolder = host.Folder(OlDefaultFolders.olFolderCalendar);
                Dialogs calendar = new Dialogs(f => Dialogs.Click(f, "OK"));
                using (calendar)
                    Host.Button(host.Explorer.CommandBars, "All contacts in this folder").Execute();
                Assert.Equal(": Sorry, calendar support not yet implemented", calendar.Shown[0]);

                // "Selected contacts" in a mail folder is refused with a message rather than
                // exported.
                host.Explorer.CurrentFolder = host.Folder(OlDefaultFolders.olFolderInbox);
                Dialogs mail = new Dialogs(f => Dialogs.Click(f, "OK"));
                using (mail)
                    Host.Button(host.Explorer.CommandBars, "Selected contacts").Execute();
                Assert.Contains("not an acceptable contact source", mail.Shown[0]);
            }
        }
    }
}
