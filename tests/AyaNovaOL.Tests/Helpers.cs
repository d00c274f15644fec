/*
 * Builds the test fixtures that the test classes share. Host starts Outlook, opens a contacts
 * window and drives the add-in through the startup calls in the order a host makes them. Its
 * static helpers find toolbar controls, log a user in and read a stored record. Dialogs answers
 * modal forms from the WinForms Idle event while a test's button click blocks in a dialog's
 * message loop. Tests share static settings, the current thread principal and that Idle event, so
 * the assembly attribute below turns off parallel test runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AyaNovaOL;
using Extensibility;
using GARRATO.AyaNova.BLL;
using Microsoft.Office.Interop.Outlook;
using Office = Microsoft.Office.Core;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AyaNovaOL.Tests
{
    /// <summary>
    /// The stand-in Outlook with the add-in loaded as Outlook loads it, and a folder window open
    /// on the contacts.
    /// </summary>
    internal sealed class Host : IDisposable
    {
        /// <summary>
        /// Each Host creates its own Application, and so its own Explorers, Inspectors and folders,
        /// for the one test that uses it.
        /// </summary>
        public readonly Microsoft.Office.Interop.Outlook.Application Outlook = new Microsoft.Office.Interop.Outlook.Application();
        public readonly Connect AddIn = new Connect();
        public readonly Explorer Explorer;
        /// <summary>
        /// This empty array is passed by ref to every lifecycle call, from OnConnection through
        /// OnDisconnection.
        /// </summary>
        private Array m_custom = new object[0];

        public Host()
        {
            // This is set before OnConnection, so the add-in can read the data file path from the
            // environment as soon as it loads.
            Environment.SetEnvironmentVariable("AYANOVA_DATA", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AyaNova.xml"));
            // The window is added to Explorers before OnConnection, so the add-in has to handle a
            // window that already exists when it starts.
            Explorer = Outlook.Explorers.Add(Folder(OlDefaultFolders.olFolderContacts));
            // The add-in is passed as its own add-in instance, and OnStartupComplete follows, as
            // in a normal host startup.
            AddIn.OnConnection(Outlook, ext_ConnectMode.ext_cm_Startup, AddIn, ref m_custom);
            AddIn.OnStartupComplete(ref m_custom);
            Explorer.Display();
        }

        public MAPIFolder Folder(OlDefaultFolders folder)
        {
            return Outlook.GetNamespace("MAPI").GetDefaultFolder(folder);
        }

        /// <summary>The button with the caption, anywhere on the window's bars and popups.</summary>
        public static Office.CommandBarButton Button(Office.CommandBars bars, string caption)
        {
            return (Office.CommandBarButton)Control(bars, caption);
        }

        public static Office.CommandBarControl Control(Office.CommandBars bars, string caption)
        {
            // Office command bar collections are 1-based. The bars are searched in order and the
            // first match is returned, or null if no bar has one.
            for (int i = 1; i <= bars.Count; i++)
            {
                Office.CommandBarControl found = Control(bars[i].Controls, caption);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Depth-first search by exact caption. A popup's own caption is checked before its
        /// children, so a popup with the caption is returned itself.
        /// </summary>
        private static Office.CommandBarControl Control(Office.CommandBarControls controls, string caption)
        {
            for (int i = 1; i <= controls.Count; i++)
            {
                Office.CommandBarControl control = controls[i];
                if (control.Caption == caption)
                    return control;
                // Only popups are searched further; other controls are matched on their caption
                // alone.
                if (control is Office.CommandBarPopup)
                {
                    Office.CommandBarControl found = Control(((Office.CommandBarPopup)control).Controls, caption);
                    if (found != null)
                        return found;
                }
            }
            return null;
        }

        public int Wrappers
        {
            // Reads the Count of the add-in's private m_wrappers dictionary through reflection.
            // The tests see it go from 2 to 1 to 0 as an inspector and then the explorer close.
            get { return ((System.Collections.IDictionary)typeof(Connect).GetField("m_wrappers", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AddIn)).Count; }
        }

        public void Dispose()
        {
            // A test may already have closed the window, so Close is called only while it is still
            // visible.
            if (Explorer.Window.Visible)
                Explorer.Window.Close();
            // The shutdown calls come in the host's order: OnBeginShutdown, then OnDisconnection
            // with HostShutdown.
            AddIn.OnBeginShutdown(ref m_custom);
            AddIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref m_custom);
        }

        /// <summary>
        /// What Util.Login sets after the licence gate, for a user of the stand-in server: the
        /// tests begin behind the gate.
        /// </summary>
        public static void LogIn(string user, string password)
        {
            // Initialize must come first. The later lines read the user from
            // User.CurrentThreadUserID, which Login sets.
            AyaBizUtils.Initialize();
            AyaBizUtils.Login(user, password);
            User iu = User.GetItem(User.CurrentThreadUserID);
            Util.LocaleText = LocalizedTextTable.Load(iu.DefaultLanguage);
            // The property is set to null and then read back into Util, so Util holds what the
            // getter returns after it is cleared.
            AyaBizUtils.GlobalSettings = null;
            Util.GlobalSettings = AyaBizUtils.GlobalSettings;
            Util.RegionalSettings = Region.GetItem(iu.RegionID);
            AyaBizUtils.RegionalSettings = Util.RegionalSettings;
            Util.GridLastViews = UIUserGridLastViews.GetItems(User.CurrentThreadUserID);
            // The flag is set last, after every Util setting it depends on is in place.
            Util.bLoggedIn = true;
        }

        /// <summary>The stored record of the kind with the name; null when there is none.</summary>
        public static T Stored<T>(string name) where T : class
        {
            // T's simple type name must match a member of RootObjectTypes: Stored<Client> gives
            // RootObjectTypes.Client. Any other name makes Enum.Parse throw.
            RootObjectTypes kind = (RootObjectTypes)System.Enum.Parse(typeof(RootObjectTypes), typeof(T).Name);
            foreach (Guid id in SearchResultList.GetPickListForObjectType(name, kind).ListPickListID)
            {
                T record = (T)typeof(T).GetMethod("GetItem").Invoke(null, new object[] { id });
                // Each pick-list id is loaded through T's static GetItem and kept only if its Name
                // matches exactly, so a list entry that merely resembles the name is skipped.
                if ((string)typeof(T).GetProperty("Name").GetValue(record, null) == name)
                    return record;
            }
            return null;
        }

        public static void LogOut()
        {
            // Clearing the principal as well as the flag means the next Options click must go
            // through the login form again.
            Util.bLoggedIn = false;
            System.Threading.Thread.CurrentPrincipal = null;
        }
    }

    /// <summary>
    /// Answers the dialogs a test's clicks open, one step a dialog in the order they open, as a
    /// person would; records the caption and text of each.
    /// </summary>
    internal sealed class Dialogs : IDisposable
    {
        /// <summary>
        /// There is one step per expected modal form, used in the order the forms appear.
        /// </summary>
        private readonly Queue<Action<Form>> m_steps;
        /// <summary>
        /// A form is answered only once, even though Idle keeps firing while it stays open.
        /// </summary>
        private readonly HashSet<Form> m_handled = new HashSet<Form>();
        /// <summary>
        /// This counts forms that appear after every step has been used. Each one is closed, and
        /// Dispose fails if the count is above zero.
        /// </summary>
        private int m_unexpected;
        private readonly List<Exception> m_errors = new List<Exception>();
        /// <summary>
        /// Each entry is "caption: text". A message box with an empty caption and the text "Login
        /// failed." is recorded as ": Login failed.".
        /// </summary>
        public readonly List<string> Shown = new List<string>();

        public Dialogs(params Action<Form>[] steps)
        {
            m_steps = new Queue<Action<Form>>(steps);
            // A modal dialog runs its own message loop, which raises Idle. That is how the handler
            // runs while the test's Execute call is still blocked.
            System.Windows.Forms.Application.Idle += OnIdle;
        }

        public void Dispose()
        {
            System.Windows.Forms.Application.Idle -= OnIdle;
            // A failed step is rethrown here with its exception inside, before the count check, so
            // the cause is not hidden.
            if (m_errors.Count > 0)
                throw new InvalidOperationException("A dialog step failed", m_errors[0]);
            // Passes only if every step was used and no extra dialog appeared. The message lists
            // what was shown, to help find the mismatch.
            Assert.True(m_steps.Count == 0 && m_unexpected == 0, "Dialogs not shown: " + m_steps.Count + ", unexpected: " + m_unexpected + "; shown: " + string.Join(" | ", Shown));
        }

        private void OnIdle(object sender, EventArgs e)
        {
            // The last open form that is visible, modal and not yet answered is taken as the top
            // one. A dialog opened from inside another step is therefore answered next.
            Form top = System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal && !m_handled.Contains(f));
            if (top == null)
                return;
            m_handled.Add(top);
            Shown.Add(top.Text + ": " + Text(top));
            if (m_steps.Count == 0)
            {
                m_unexpected++;
                // Close is posted with BeginInvoke, not called, so it runs in the dialog's loop
                // after this handler returns.
                top.BeginInvoke(new Action(top.Close));
                return;
            }
            Action<Form> step = m_steps.Dequeue();
            // Steps are posted too, so a step that opens a nested dialog blocks inside that
            // dialog's loop, not inside the Idle handler.
            top.BeginInvoke(new Action(() =>
            {
                try
                {
                    step(top);
                }
                catch (Exception ex)
                {
                    // A failed step closes its dialog, so the test ends instead of waiting.
                    m_errors.Add(ex);
                    top.Close();
                }
            }));
        }

        /// <summary>A message box's text, or the form's.</summary>
        public static string Text(Form form)
        {
            // A form with a private msgbox_text field gives that field's text; any other form
            // gives its Text.
            FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return text == null ? form.Text : (string)text.GetValue(form);
        }

        /// <summary>A form's control by its field, for forms whose control names are hidden strings.</summary>
        public static T Field<T>(Form form, string field)
        {
            return (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        public static T Control<T>(Form form, string name) where T : Control
        {
            // Searches child controls at every depth; Single throws unless exactly one control has
            // the name.
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>Clicks the button with the text, as on a message box.</summary>
        public static void Click(Form form, string text)
        {
            // Ampersands are removed before comparing, so a button labelled "&OK" matches "OK".
            // Only the form's direct Button children are searched, and exactly one must match.
            form.Controls.OfType<Button>().Single(b => b.Text.Replace("&", "") == text).PerformClick();
        }

        public static void ClickNamed(Form form, string name)
        {
            Control<Button>(form, name).PerformClick();
        }
    }
}
