/*
 * Tests how the add-in puts its buttons on Outlook windows and then releases them. The explorer
 * gets export and import buttons when a contacts folder is shown, and a sync button when a
 * calendar is shown. A mail inspector gets its own buttons, and a contact inspector gets none. The
 * Host.Wrappers count rises as windows open and falls as they close.
 */
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace AyaNovaOL.Tests
{
    public class StartTests
    {
        [Fact]
        public void EveryWindowGetsItsButtonsAndLetsThemGoWhenItCloses()
        {
            using (Host host = new Host())
            {
                // The folder window was open before the add-in loaded.
                Assert.NotNull(Host.Button(host.Explorer.CommandBars, "About"));
                Assert.True(Host.Control(host.Explorer.CommandBars, "Export to AyaNova").Visible);
                Assert.True(Host.Control(host.Explorer.CommandBars, "Import into this folder").Visible);
                Assert.False(Host.Control(host.Explorer.CommandBars, "Sync AyaNova schedule").Visible);

                // Changing the folder switches which buttons are visible: export is hidden and
                // sync is shown.
                host.Explorer.CurrentFolder = host.Folder(OlDefaultFolders.olFolderCalendar);
                Assert.False(Host.Control(host.Explorer.CommandBars, "Export to AyaNova").Visible);
                Assert.True(Host.Control(host.Explorer.CommandBars, "Sync AyaNova schedule").Visible);

                MailItem mail = (MailItem)host.Folder(OlDefaultFolders.olFolderInbox).Items.Add(OlItemType.olMailItem);
                Inspector inspector = host.Outlook.Inspectors.Add(mail);
                Assert.NotNull(Host.Button(inspector.CommandBars, "Options"));
                // The tags are compared with the add-in's InspectorStrings constants, which links
                // each button to its action.
                Assert.Equal(AyaNovaOL.InspectorStrings.AttachWorkorder, Host.Button(inspector.CommandBars, "New work order").Tag);
                Assert.Equal(AyaNovaOL.InspectorStrings.AttachScheduleMarker, Host.Button(inspector.CommandBars, "New schedule marker").Tag);
                // Two wrappers: the explorer's and the mail inspector's.
                Assert.Equal(2, host.Wrappers);

                // The inspector is displayed before it is closed, since it only has a window once
                // it is shown.
                inspector.Display();
                inspector.Window.Close();
                Assert.Equal(1, host.Wrappers);

                host.Explorer.Window.Close();
                Assert.Equal(0, host.Wrappers);
                // After the explorer closes, no command bars remain on it.
                Assert.Equal(0, host.Explorer.CommandBars.Count);
            }
        }

        [Fact]
        public void OnlyMailWindowsAreWrapped()
        {
            using (Host host = new Host())
            {
                ContactItem contact = (ContactItem)host.Folder(OlDefaultFolders.olFolderContacts).Items.Add(OlItemType.olContactItem);
                Inspector inspector = host.Outlook.Inspectors.Add(contact);
                Assert.Equal(0, inspector.CommandBars.Count);
                // Only the explorer's wrapper exists; the contact inspector added none.
                Assert.Equal(1, host.Wrappers);
            }
        }

        [Fact]
        public void AboutShowsTheVersion()
        {
            using (Host host = new Host())
            {
                string text = null;
                using (new Dialogs(f => { text = Dialogs.Control<Label>(f, "lblText").Text; f.Close(); }))
                    Host.Button(host.Explorer.CommandBars, "About").Execute();
                // The step copies the label before it closes the form, so the text can be checked
                // after Execute returns.
                Assert.StartsWith("1.0.0", text);
            }
        }
    }
}
