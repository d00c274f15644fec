/*
 * Drives the add-in's two buttons on an open mail window, "New work order" and "New schedule
 * marker", and answers each form and message they bring up with the Dialogs actions, in the order
 * those appear. It then reads back what was stored through Workorder.GetItem, or reads the marker
 * the marker form held. Each test makes its own Host, logs in as "manager", sets
 * IncludeEmailHeader and opens a fresh mail through Mail. The client "Attach Plumbing" is made by
 * the first AttachClient call and found again by name after that, so every later call gets the
 * same record. Expected notes are built from the same Sent value the mail carries.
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
    public class AttachTests
    {
        /// <summary>
        /// One send time for every test mail, so each expected note can be built from it by the
        /// same string concatenation.
        /// </summary>
        private static readonly DateTime Sent = new DateTime(2026, 3, 4, 10, 30, 0);

        /// <summary>
        /// Host.Stored gives null when no client has the name, and only then is one made and saved.
        /// Repeated calls therefore return one client with one ID, which the second test relies on
        /// when it compares AttachClient().ID after a form has saved.
        /// </summary>
        private static Client AttachClient()
        {
            Client client = Host.Stored<Client>("Attach Plumbing");
            if (client == null)
            {
                client = Client.NewItem();
                client.Name = "Attach Plumbing";
                client.Save();
            }
            return client;
        }

        /// <summary>A mail window on an e-mail from the sender, its body signed.</summary>
        private static Inspector Mail(Host host, string sender)
        {
            MailItem mail = (MailItem)host.Folder(OlDefaultFolders.olFolderInbox).Items.Add(OlItemType.olMailItem);
            mail.SenderName = sender;
            mail.To = "service@example.com";
            mail.Subject = "Leaking boiler";
            mail.SentOn = Sent;
            // The body ends with a "-- " separator line and a signature line. None of the expected
            // notes keep the separator line, and only the first test's keep the signature line.
            mail.Body = "The boiler leaks again.\n-- \nJo, Attach Plumbing";
            mail.Save();
            // Displaying the inspector gives the mail window whose command bars the tests search
            // for the add-in's buttons.
            Inspector inspector = host.Outlook.Inspectors.Add(mail);
            inspector.Display();
            return inspector;
        }

        /// <summary>
        /// The sender "ATTACH plumbing" differs from the client's name only in case. The client
        /// chooser must still come up with that client selected, which the first action reads
        /// before it presses OK.
        /// </summary>
        [Fact]
        public void AttachesTheMailToANewWorkorderForTheSendersClient()
        {
            using (Host host = new Host())
            {
                Host.LogIn("manager", "letmein");
                Properties.Settings.Default.IncludeEmailHeader = true;
                Client client = AttachClient();
                Inspector inspector = Mail(host, "ATTACH plumbing");

                // These are filled in by the actions while Execute is still running the button's
                // handler. rows starts at -1 so that an action that never ran fails the count
                // check.
                object chosen = null;
                Workorder shown = null;
                int rows = -1;
                using (new Dialogs(
                    f => { chosen = Dialogs.Control<GZUltraComboEditor>(f, "cmbClient").Value; Dialogs.ClickNamed(f, "btnOK"); },
                    f =>
                    {
                        MsgToWo form = (MsgToWo)f;
                        shown = form.mWorkorder;
                        // Two scheduled-user rows are added: the first with a user ID, the second
                        // blank. The blank one sits at grid row 1 and is deleted below, so the
                        // saved item must keep only the first.
                        form.mWorkorderItem.ScheduledUsers.Add(form.mWorkorderItem).UserID = new Guid("00000000-0000-0000-0000-0000000000a2");
                        form.mWorkorderItem.ScheduledUsers.Add(form.mWorkorderItem);
                        // The row's delete button takes the row out.
                        DataGridView grid = Dialogs.Field<Infragistics.Win.UltraWinGrid.UltraGrid>(f, "gridItems").Controls.OfType<DataGridView>().Single();
                        // DataGridView has no public way to raise CellContentClick. The protected
                        // OnCellContentClick is invoked by reflection with row 1's delete-button
                        // cell, as a user's click would raise it.
                        grid.CurrentCell = grid.Rows[1].Cells["AYANOVADELETEBUTTONCOLUMN"];
                        typeof(DataGridView).GetMethod("OnCellContentClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                            .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.CurrentCell.ColumnIndex, 1) });
                        rows = grid.Rows.Count;
                        // btnOk saves the work order. The asserts read it back from the store by
                        // the ID of the form's mWorkorder, not from the form's own object.
                        Dialogs.ClickNamed(f, "btnOk");
                    }))
                    Host.Button(inspector.CommandBars, "New work order").Execute();

                Assert.Equal(client.ID, chosen);
                Assert.Equal(1, rows);
                Workorder stored = Workorder.GetItem(shown.ID);
                Assert.Equal(client.ID, stored.ClientID);
                Assert.Equal(new Guid("00000000-0000-0000-0000-0000000000a2"), stored.WorkorderItems.Single().ScheduledUsers.Single().UserID);
                // With IncludeEmailHeader on, the notes open with Sent, From, To and Subject lines
                // and a blank line. The body follows with the separator line gone.
                Assert.Equal("Sent: " + Sent + "\nFrom: ATTACH plumbing\nTo: service@example.com\nSubject: Leaking boiler\n\nThe boiler leaks again.\nJo, Attach Plumbing", stored.WorkorderItems.Single().Notes);
                inspector.Window.Close();
            }
        }

        /// <summary>
        /// Takes the work order form through its close prompt three times. Cancel keeps the form
        /// open and leaves saving to btnOk, No leaves the new work order unsaved, and Yes stores
        /// it.
        /// </summary>
        [Fact]
        public void ClosingTheWorkorderAsksWhetherToSave()
        {
            using (Host host = new Host())
            {
                Host.LogIn("manager", "letmein");
                Properties.Settings.Default.IncludeEmailHeader = false;
                AttachClient();
                Inspector inspector = Mail(host, "Someone Unknown");
                Microsoft.Office.Core.CommandBarButton attach = Host.Button(inspector.CommandBars, "New work order");

                // No client matches the sender, so none is chosen; Cancel saves nothing.
                object chosen = null;
                using (new Dialogs(f => { chosen = Dialogs.Control<GZUltraComboEditor>(f, "cmbClient").Value; Dialogs.ClickNamed(f, "btnCancel"); }))
                    attach.Execute();
                Assert.Equal(Guid.Empty, chosen);

                Workorder stayedOpen = null, discarded = null, saved = null;
                bool stayed = false;
                // Three answers, in order: the client chooser, where the client is set by hand;
                // the work order form, whose Close() brings up the save prompt; and that prompt.
                // The prompt's answer runs while Close() is still inside its call, so f.Visible,
                // read just after, tells whether Cancel kept the form open.
                Dialogs answers = new Dialogs(
                    f => { Dialogs.Control<GZUltraComboEditor>(f, "cmbClient").Value = AttachClient().ID; Dialogs.ClickNamed(f, "btnOK"); },
                    f => { stayedOpen = ((MsgToWo)f).mWorkorder; f.Close(); stayed = f.Visible; Dialogs.ClickNamed(f, "btnOk"); },
                    f => Dialogs.Click(f, "Cancel"));
                using (answers)
                    attach.Execute();
                Assert.True(stayed);
                // Shown holds the text of each answered dialog in order. Index 2 is the save
                // prompt, which came after the chooser and the work order form.
                Assert.Equal(": Save changes?", answers.Shown[2]);
                Assert.Equal(AttachClient().ID, Workorder.GetItem(stayedOpen.ID).ClientID);

                using (new Dialogs(
                    f => { Dialogs.Control<GZUltraComboEditor>(f, "cmbClient").Value = AttachClient().ID; Dialogs.ClickNamed(f, "btnOK"); },
                    f => { discarded = ((MsgToWo)f).mWorkorder; f.Close(); },
                    f => Dialogs.Click(f, "No")))
                    attach.Execute();
                // Get throws for an ID the store never received, so this proves No saved nothing.
                Assert.Throws<InvalidOperationException>(() => Workorder.GetItem(discarded.ID));

                using (new Dialogs(
                    f => { Dialogs.Control<GZUltraComboEditor>(f, "cmbClient").Value = AttachClient().ID; Dialogs.ClickNamed(f, "btnOK"); },
                    f => { saved = ((MsgToWo)f).mWorkorder; f.Close(); },
                    f => Dialogs.Click(f, "Yes")))
                    attach.Execute();

                // IncludeEmailHeader is false in this test, yet the expected notes still start
                // with the header lines. The signature line is not among them.
                Assert.Equal("Sent: " + Sent + "\nFrom: Someone Unknown\nTo: service@example.com\nSubject: Leaking boiler\n\nThe boiler leaks again.", Workorder.GetItem(saved.ID).WorkorderItems.Single().Notes);
                inspector.Window.Close();
            }
        }

        /// <summary>
        /// The marker is expected to start at the next whole hour after the clock reading taken
        /// just before the button, and to last one hour. At 14:37 it runs from 15:00 to 16:00. At
        /// 23:10 AddHours rolls the start to 0:00 the next day.
        /// </summary>
        [Fact]
        public void HandsTheFormAMarkerFromTheNextHour()
        {
            using (Host host = new Host())
            {
                Host.LogIn("manager", "letmein");
                Properties.Settings.Default.IncludeEmailHeader = false;
                Inspector inspector = Mail(host, "Someone Unknown");

                ScheduleMarker marker = null;
                Dialogs dialogs = new Dialogs(f =>
                {
                    // The action receives the message the marker form shows, not the marker form
                    // itself. The marker form is found among the open forms while that message is
                    // answered, and its ScheduleMarkerToEdit is kept for the asserts.
                    marker = System.Windows.Forms.Application.OpenForms.OfType<ScheduleMarkerForm>().Single().ScheduleMarkerToEdit;
                    Dialogs.Click(f, "OK");
                });
                DateTime now = DateTime.Now;
                using (dialogs)
                    Host.Button(inspector.CommandBars, "New schedule marker").Execute();

                DateTime hour = new DateTime(now.Year, now.Month, now.Day, now.Hour, 0, 0).AddHours(1);
                Assert.Equal(hour, marker.StartDate);
                Assert.Equal(hour.AddHours(1), marker.StopDate);
                Assert.Equal("Sent: " + Sent + "\nFrom: Someone Unknown\nTo: service@example.com\nSubject: Leaking boiler\n\nThe boiler leaks again.", marker.Notes);
                // The form asks for a right named by a hidden string, which no user holds.
                Assert.Equal(": ", dialogs.Shown[0]);
                inspector.Window.Close();
            }
        }
    }
}
