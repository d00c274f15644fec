/*
 * Tests the Options button: the login form it shows when nobody is logged in, the email-header
 * checkbox, and the phone and address mapping form. Each test sets the static settings or login
 * state first, clicks Options once per stage, and gives Dialogs one step per form. Results are
 * read from the recorded dialog text, Util.bLoggedIn, the thread principal and
 * Properties.Settings.Default.
 */
using System.Windows.Forms;
using GARRATO.AyaNova.BLL;
using GARRATO.WinForm.Controls;
using Xunit;

namespace AyaNovaOL.Tests
{
    public class LoginOptionsTests
    {
        /// <summary>
        /// The step fills in both text boxes and clicks btnOK, all inside the login form's own
        /// loop.
        /// </summary>
        private static void LogInAs(Form login, string user, string password)
        {
            Dialogs.Control<TextBox>(login, "txtUsername").Text = user;
            Dialogs.Control<TextBox>(login, "txtPassword").Text = password;
            Dialogs.ClickNamed(login, "btnOK");
        }

        [Fact]
        public void AWrongPasswordFailsAndTheLicenceGateRefusesARightOne()
        {
            using (Host host = new Host())
            {
                // Host does not log in by itself. LogOut also clears any principal left by an
                // earlier test, so Options has to show the login form.
                Host.LogOut();
                Microsoft.Office.Core.CommandBarButton options = Host.Button(host.Explorer.CommandBars, "Options");

                Dialogs wrong = new Dialogs(f => LogInAs(f, "manager", "guess"), f => Dialogs.Click(f, "OK"));
                using (wrong)
                    options.Execute();
                // Shown[0] is the login form itself; Shown[1] is the message box that follows,
                // with an empty caption.
                Assert.Equal(": Login failed.", wrong.Shown[1]);
                Assert.False(Util.bLoggedIn);

                Dialogs right = new Dialogs(f => LogInAs(f, "manager", "letmein"), f => Dialogs.Click(f, "OK"));
                using (right)
                    options.Execute();
                // A correct password still fails at the gate: the flag stays false and the
                // principal is not authenticated.
                Assert.StartsWith("Error: Connection failed.", right.Shown[1]);
                Assert.False(Util.bLoggedIn);
                Assert.False(System.Threading.Thread.CurrentPrincipal.Identity.IsAuthenticated);

                // Cancel returns without a message, and the options dialog never opens.
                Dialogs cancel = new Dialogs(f => Dialogs.ClickNamed(f, "btnCancel"));
                using (cancel)
                    options.Execute();
                Assert.Single(cancel.Shown);
            }
        }

        [Fact]
        public void OptionsStoresTheHeaderChoiceOnOKOnly()
        {
            using (Host host = new Host())
            {
                Host.LogIn("manager", "letmein");
                Properties.Settings.Default.IncludeEmailHeader = false;
                Microsoft.Office.Core.CommandBarButton options = Host.Button(host.Explorer.CommandBars, "Options");

                bool shown = true;
                // The first Cancel shows that the form loads the stored false and that ticking it
                // without OK stores nothing.
                using (new Dialogs(f => { CheckBox box = Dialogs.Control<CheckBox>(f, "chkIncludeEmailHeader"); shown = box.Checked; box.Checked = true; Dialogs.ClickNamed(f, "btnCancel"); }))
                    options.Execute();
                Assert.False(shown);
                Assert.False(Properties.Settings.Default.IncludeEmailHeader);

                using (new Dialogs(f => { Dialogs.Control<CheckBox>(f, "chkIncludeEmailHeader").Checked = true; Dialogs.ClickNamed(f, "btnOK"); }))
                    options.Execute();
                Assert.True(Properties.Settings.Default.IncludeEmailHeader);

                // Reopening shows the value stored by OK, so the form reads it from Settings each
                // time it opens.
                using (new Dialogs(f => { shown = Dialogs.Control<CheckBox>(f, "chkIncludeEmailHeader").Checked; Dialogs.ClickNamed(f, "btnCancel"); }))
                    options.Execute();
                Assert.True(shown);
            }
        }

        [Fact]
        public void MappingKeepsEachKindsPhoneSlots()
        {
            using (Host host = new Host())
            {
                Host.LogIn("manager", "letmein");
                Properties.Settings.Default.RootObjectType = (int)RootObjectTypes.Client;
                Properties.Settings.Default.ClientPhone1 = (int)AYOLPhoneNumberType.BusinessTelephoneNumber;
                Properties.Settings.Default.HeadOfficePhone1 = (int)AYOLPhoneNumberType.PagerNumber;
                Properties.Settings.Default.FieldsMapped = false;

                object headOfficeShown = null, clientShown = null;
                // The first step's click on btnMapPhoneAddress opens the mapping form, which the
                // second step answers. btnCancel is clicked on Options only after that form
                // closes, and the mapping is still saved.
                using (new Dialogs(
                    f => { Dialogs.ClickNamed(f, "btnMapPhoneAddress"); Dialogs.ClickNamed(f, "btnCancel"); },
                    f =>
                    {
                        GZUltraComboEditor phone1 = Dialogs.Control<GZUltraComboEditor>(f, "_cboPhone1");
                        // RootObjectType is Client, and the assertions treat this first edit as
                        // the client's phone 1.
                        phone1.Value = AYOLPhoneNumberType.MobileTelephoneNumber;
                        Dialogs.Control<RadioButton>(f, "_rbnHeadOffice").Checked = true;
                        // Switching to head office shows its stored Pager, not the Mobile just
                        // chosen, so each kind keeps its own slots.
                        headOfficeShown = phone1.Value;
                        phone1.Value = AYOLPhoneNumberType.CarTelephoneNumber;
                        Dialogs.Control<RadioButton>(f, "_rbnClient").Checked = true;
                        // Switching back shows Mobile, so the client's edit was kept while head
                        // office was shown.
                        clientShown = phone1.Value;
                        Dialogs.Control<GZUltraComboEditor>(f, "_cboPostalAddressEquals").Value = AYOLAddressType.Other;
                        Dialogs.Control<CheckBox>(f, "_chkIgnoreNote").Checked = true;
                        Dialogs.ClickNamed(f, "_btnOK");
                    }))
                    Host.Button(host.Explorer.CommandBars, "Options").Execute();

                Assert.Equal(AYOLPhoneNumberType.PagerNumber, headOfficeShown);
                Assert.Equal(AYOLPhoneNumberType.MobileTelephoneNumber, clientShown);
                Assert.Equal((int)AYOLPhoneNumberType.MobileTelephoneNumber, Properties.Settings.Default.ClientPhone1);
                Assert.Equal((int)AYOLPhoneNumberType.CarTelephoneNumber, Properties.Settings.Default.HeadOfficePhone1);
                Assert.Equal((int)AYOLAddressType.Other, Properties.Settings.Default.PostalAddressEquals);
                Assert.True(Properties.Settings.Default.IgnoreThisIsTheMailingAddress);
                Assert.True(Properties.Settings.Default.FieldsMapped);
            }
        }
    }
}
