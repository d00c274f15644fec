// Stand-in for Outlook's object model (Microsoft.Office.Interop.Outlook). Outlook can't be had
// here: items live in memory in folders, and each explorer or inspector shows as a plain window
// holding its command bars. Only the members the add-in calls, and those its host needs to open
// windows and make items.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType { olMailItem = 0, olAppointmentItem = 1, olContactItem = 2 }

    public enum OlDefaultFolders { olFolderCalendar = 9, olFolderContacts = 10, olFolderInbox = 6 }

    public enum OlBusyStatus { olTentative = 1, olBusy = 2 }

    public enum OlUserPropertyType { olText = 1 }

    public enum OlMailingAddress { olNone = 0, olHome = 1, olBusiness = 2, olOther = 3 }

    public enum OlEditorType { olEditorText = 1, olEditorWord = 4 }

    public delegate void ExplorersEvents_NewExplorerEventHandler(Explorer Explorer);
    public delegate void InspectorsEvents_NewInspectorEventHandler(Inspector Inspector);
    public delegate void CloseEventHandler();
    public delegate void BeforeFolderSwitchEventHandler(object NewFolder, ref bool Cancel);
    public delegate void ItemEventHandler(ref bool Cancel);
    public delegate void WindowEventHandler();

    public class Application
    {
        private readonly NameSpace m_namespace;

        public Application()
        {
            m_namespace = new NameSpace();
            Explorers = new Explorers(this);
            Inspectors = new Inspectors(this);
        }

        public Explorers Explorers { get; private set; }

        public Inspectors Inspectors { get; private set; }

        /// <summary>
        /// Ignores Type and always returns the one namespace; Outlook supports only "MAPI" here.
        /// </summary>
        public NameSpace GetNamespace(string Type)
        {
            return m_namespace;
        }
    }

    public class NameSpace
    {
        private readonly Dictionary<OlDefaultFolders, MAPIFolder> m_defaults = new Dictionary<OlDefaultFolders, MAPIFolder>();

        internal NameSpace()
        {
            m_defaults[OlDefaultFolders.olFolderCalendar] = new MAPIFolder("\\\\Personal Folders", "Calendar", OlItemType.olAppointmentItem);
            m_defaults[OlDefaultFolders.olFolderContacts] = new MAPIFolder("\\\\Personal Folders", "Contacts", OlItemType.olContactItem);
            m_defaults[OlDefaultFolders.olFolderInbox] = new MAPIFolder("\\\\Personal Folders", "Inbox", OlItemType.olMailItem);
        }

        public MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType)
        {
            return m_defaults[FolderType];
        }
    }

    public class MAPIFolder
    {
        internal MAPIFolder(string parentPath, string name, OlItemType defaultItemType)
        {
            Name = name;
            FolderPath = parentPath + "\\" + name;
            DefaultItemType = defaultItemType;
            Folders = new Folders(this);
            Items = new Items(this);
        }

        public string Name { get; private set; }

        public string FolderPath { get; private set; }

        public string Description { get; set; }

        public OlItemType DefaultItemType { get; private set; }

        public Folders Folders { get; private set; }

        public Items Items { get; private set; }
    }

    public class Folders
    {
        private readonly MAPIFolder m_parent;
        private readonly List<MAPIFolder> m_folders = new List<MAPIFolder>();

        internal Folders(MAPIFolder parent)
        {
            m_parent = parent;
        }

        public int Count { get { return m_folders.Count; } }

        public MAPIFolder this[object Index]
        {
            get { return m_folders[(int)Index - 1]; }
        }

        /// <summary>Type is the default folder whose kind of item the new folder holds.</summary>
        public MAPIFolder Add(string Name, object Type)
        {
            OlItemType itemType = m_parent.DefaultItemType;
            if (Type is OlDefaultFolders)
                itemType = new NameSpace().GetDefaultFolder((OlDefaultFolders)Type).DefaultItemType;
            MAPIFolder folder = new MAPIFolder(m_parent.FolderPath, Name, itemType);
            m_folders.Add(folder);
            return folder;
        }
    }

    public class Items
    {
        private static readonly Regex FilterPattern = new Regex(@"^\s*\[(\w+)\]\s*=\s*'((?:[^']|'')*)'\s*$");
        private readonly MAPIFolder m_folder;
        internal readonly List<OutlookItem> List = new List<OutlookItem>();

        internal Items(MAPIFolder folder)
        {
            m_folder = folder;
        }

        public int Count { get { return List.Count; } }

        /// <summary>1-based, as in Outlook.</summary>
        public object this[object Index]
        {
            get { return List[(int)Index - 1]; }
        }

        /// <summary>A new item of the type, kept in the folder once it is saved.</summary>
        public object Add(object Type)
        {
            OlItemType itemType = Type == null ? m_folder.DefaultItemType : (OlItemType)Type;
            OutlookItem item;
            switch (itemType)
            {
                case OlItemType.olContactItem: item = new ContactItem(); break;
                case OlItemType.olAppointmentItem: item = new AppointmentItem(); break;
                default: item = new MailItem(); break;
            }
            item.Parent = m_folder;
            return item;
        }

        /// <summary>
        /// The first item whose property equals the text, for a filter such as
        /// [CompanyName]= 'O''Brien'; null when none does.
        /// </summary>
        public object Find(string Filter)
        {
            Match m = FilterPattern.Match(Filter);
            if (!m.Success)
                throw new ArgumentException("Cannot parse condition: " + Filter);
            string value = m.Groups[2].Value.Replace("''", "'");
            foreach (OutlookItem item in List)
            {
                // An item without the named property is passed over here, so the search ends in
                // null; Outlook rejects a condition that names a property it does not know.
                PropertyInfo property = item.GetType().GetProperty(m.Groups[1].Value);
                if (property != null && Convert.ToString(property.GetValue(item, null)) == value)
                    return item;
            }
            return null;
        }
    }

    public abstract class OutlookItem
    {
        internal MAPIFolder Parent;

        public string EntryID { get; private set; }

        public string Subject { get; set; }

        public string Body { get; set; }

        /// <summary>Stores the item in its folder, which holds it from then on.</summary>
        public void Save()
        {
            if (EntryID == null)
            {
                EntryID = Guid.NewGuid().ToString("N");
                Parent.Items.List.Add(this);
            }
        }

        /// <summary>
        /// Only drops the item from its folder and clears EntryID; Outlook moves a deleted item to
        /// the Deleted Items folder.
        /// </summary>
        public void Delete()
        {
            Parent.Items.List.Remove(this);
            EntryID = null;
        }
    }

    public class ContactItem : OutlookItem
    {
        public string CompanyName { get; set; }
        public string FullName { get; set; }
        public string Email1Address { get; set; }
        public string Email2Address { get; set; }
        public string Email3Address { get; set; }
        public string WebPage { get; set; }

        public string AssistantTelephoneNumber { get; set; }
        public string Business2TelephoneNumber { get; set; }
        public string BusinessFaxNumber { get; set; }
        public string BusinessTelephoneNumber { get; set; }
        public string CallbackTelephoneNumber { get; set; }
        public string CarTelephoneNumber { get; set; }
        public string CompanyMainTelephoneNumber { get; set; }
        public string Home2TelephoneNumber { get; set; }
        public string HomeFaxNumber { get; set; }
        public string HomeTelephoneNumber { get; set; }
        public string ISDNNumber { get; set; }
        public string MobileTelephoneNumber { get; set; }
        public string OtherFaxNumber { get; set; }
        public string OtherTelephoneNumber { get; set; }
        public string PagerNumber { get; set; }
        public string PrimaryTelephoneNumber { get; set; }
        public string RadioTelephoneNumber { get; set; }
        public string TelexNumber { get; set; }
        public string TTYTDDTelephoneNumber { get; set; }

        public string BusinessAddressStreet { get; set; }
        public string BusinessAddressPostOfficeBox { get; set; }
        public string BusinessAddressCity { get; set; }
        public string BusinessAddressState { get; set; }
        public string BusinessAddressCountry { get; set; }
        public string BusinessAddressPostalCode { get; set; }
        public string HomeAddressStreet { get; set; }
        public string HomeAddressPostOfficeBox { get; set; }
        public string HomeAddressCity { get; set; }
        public string HomeAddressState { get; set; }
        public string HomeAddressCountry { get; set; }
        public string HomeAddressPostalCode { get; set; }
        public string OtherAddressStreet { get; set; }
        public string OtherAddressPostOfficeBox { get; set; }
        public string OtherAddressCity { get; set; }
        public string OtherAddressState { get; set; }
        public string OtherAddressCountry { get; set; }
        public string OtherAddressPostalCode { get; set; }

        /// <summary>Which of the three addresses the mailing address is.</summary>
        public OlMailingAddress SelectedMailingAddress { get; set; }

        /// <summary>The whole address, one part a line; empty when no part is set.</summary>
        public string BusinessAddress
        {
            get { return Join(BusinessAddressStreet, BusinessAddressPostOfficeBox, BusinessAddressCity, BusinessAddressState, BusinessAddressPostalCode, BusinessAddressCountry); }
        }

        public string HomeAddress
        {
            get { return Join(HomeAddressStreet, HomeAddressPostOfficeBox, HomeAddressCity, HomeAddressState, HomeAddressPostalCode, HomeAddressCountry); }
        }

        public string OtherAddress
        {
            get { return Join(OtherAddressStreet, OtherAddressPostOfficeBox, OtherAddressCity, OtherAddressState, OtherAddressPostalCode, OtherAddressCountry); }
        }

        /// <summary>
        /// The mailing-address properties here are read-only; in Outlook they can be set, which
        /// changes the selected address.
        /// </summary>
        public string MailingAddress { get { return Mailing("Address"); } }
        public string MailingAddressStreet { get { return Mailing("AddressStreet"); } }
        public string MailingAddressPostOfficeBox { get { return Mailing("AddressPostOfficeBox"); } }
        public string MailingAddressCity { get { return Mailing("AddressCity"); } }
        public string MailingAddressState { get { return Mailing("AddressState"); } }
        public string MailingAddressCountry { get { return Mailing("AddressCountry"); } }
        public string MailingAddressPostalCode { get { return Mailing("AddressPostalCode"); } }

        /// <summary>The part of the selected mailing address; null when none is selected.</summary>
        private string Mailing(string part)
        {
            string address;
            switch (SelectedMailingAddress)
            {
                case OlMailingAddress.olBusiness: address = "Business"; break;
                case OlMailingAddress.olHome: address = "Home"; break;
                case OlMailingAddress.olOther: address = "Other"; break;
                default: return null;
            }
            return (string)GetType().GetProperty(address + part).GetValue(this, null);
        }

        private static string Join(params string[] parts)
        {
            return string.Join("\r\n", Array.FindAll(parts, p => !string.IsNullOrEmpty(p)));
        }
    }

    public class AppointmentItem : OutlookItem
    {
        public AppointmentItem()
        {
            UserProperties = new UserProperties();
        }

        public string Location { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public OlBusyStatus BusyStatus { get; set; }
        public bool ReminderSet { get; set; }
        public UserProperties UserProperties { get; private set; }
    }

    public class UserProperties
    {
        private readonly List<UserProperty> m_properties = new List<UserProperty>();

        public int Count { get { return m_properties.Count; } }

        /// <summary>By name; null when the item has no property of that name.</summary>
        public UserProperty this[object Index]
        {
            get { return m_properties.Find(p => p.Name == (string)Index); }
        }

        /// <summary>
        /// Type, AddToFolderFields and DisplayFormat are ignored here, and the new property's Value
        /// starts out null.
        /// </summary>
        public UserProperty Add(string Name, OlUserPropertyType Type, object AddToFolderFields, object DisplayFormat)
        {
            UserProperty property = new UserProperty(Name);
            m_properties.Add(property);
            return property;
        }
    }

    public class UserProperty
    {
        internal UserProperty(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public object Value { get; set; }
    }

    public class MailItem : OutlookItem
    {
        public string SenderName { get; set; }
        public string To { get; set; }
        public DateTime SentOn { get; set; }

        /// <summary>What X4UMapi reads: the item itself.</summary>
        public object MAPIOBJECT { get { return this; } }

        public event ItemEventHandler Open;
        public event ItemEventHandler Close;
        /// <summary>
        /// Send and Write are never raised by this stub, while Outlook raises them when the item is
        /// sent or saved.
        /// </summary>
        public event ItemEventHandler Send;
        public event ItemEventHandler Write;

        internal void RaiseOpen()
        {
            bool cancel = false;
            if (Open != null)
                Open(ref cancel);
        }

        internal void RaiseClose()
        {
            bool cancel = false;
            if (Close != null)
                Close(ref cancel);
        }
    }

    public class Selection
    {
        private readonly List<object> m_items = new List<object>();

        public int Count { get { return m_items.Count; } }

        /// <summary>1-based, as in Outlook.</summary>
        public object this[object Index]
        {
            get { return m_items[(int)Index - 1]; }
        }

        /// <summary>What a person selects in the window.</summary>
        public void Add(object item)
        {
            m_items.Add(item);
        }
    }

    /// <summary>An Outlook window: its command bars sit at the top of a plain form.</summary>
    public abstract class OutlookWindow
    {
        internal OutlookWindow(Application application, string caption)
        {
            Application = application;
            Window = new Form();
            Window.Text = caption;
            Window.Width = 700;
            Window.Height = 400;
            Window.StartPosition = FormStartPosition.Manual;
            Window.FormClosed += delegate { OnWindowClosed(); };
            CommandBars = new CommandBars(Window);
        }

        public Application Application { get; private set; }

        public CommandBars CommandBars { get; private set; }

        /// <summary>The window; closing it closes the explorer or inspector.</summary>
        public Form Window { get; private set; }

        public void Display()
        {
            Window.Show();
        }

        internal abstract void OnWindowClosed();
    }

    public class Explorer : OutlookWindow
    {
        private MAPIFolder m_currentFolder;

        internal Explorer(Application application, MAPIFolder folder)
            : base(application, "Outlook - " + folder.Name)
        {
            m_currentFolder = folder;
            Selection = new Selection();
        }

        /// <summary>Setting it switches folders unless a BeforeFolderSwitch handler cancels.</summary>
        public MAPIFolder CurrentFolder
        {
            get { return m_currentFolder; }
            set
            {
                bool cancel = false;
                if (BeforeFolderSwitch != null)
                    BeforeFolderSwitch(value, ref cancel);
                if (!cancel)
                {
                    m_currentFolder = value;
                    Window.Text = "Outlook - " + value.Name;
                }
            }
        }

        public Selection Selection { get; private set; }

        public event BeforeFolderSwitchEventHandler BeforeFolderSwitch;
        public event CloseEventHandler Close;

        internal override void OnWindowClosed()
        {
            if (Close != null)
                Close();
        }
    }

    public class Inspector : OutlookWindow
    {
        internal Inspector(Application application, object item)
            : base(application, "Message - " + ((OutlookItem)item).Subject)
        {
            CurrentItem = item;
            Window.Location = new System.Drawing.Point(60, 440);
            TextBox body = new TextBox();
            body.Multiline = true;
            body.ReadOnly = true;
            body.Dock = DockStyle.Fill;
            body.Text = ((OutlookItem)item).Body;
            Window.Controls.Add(body);
            body.BringToFront();
            Window.Activated += delegate { if (Activate != null) Activate(); };
            Window.Deactivate += delegate { if (Deactivate != null) Deactivate(); };
            Window.Shown += delegate { if (CurrentItem is MailItem) ((MailItem)CurrentItem).RaiseOpen(); };
        }

        public object CurrentItem { get; private set; }

        /// <summary>
        /// EditorType, WordEditor and IsWordMail always report a plain-text editor with no Word
        /// document, whatever the item, unlike Outlook, where they depend on the editor in use.
        /// </summary>
        public OlEditorType EditorType { get { return OlEditorType.olEditorText; } }

        public object WordEditor { get { return null; } }

        public bool IsWordMail()
        {
            return false;
        }

        public event WindowEventHandler Activate;
        public event WindowEventHandler Deactivate;
        public event CloseEventHandler Close;

        internal override void OnWindowClosed()
        {
            if (CurrentItem is MailItem)
                ((MailItem)CurrentItem).RaiseClose();
            if (Close != null)
                Close();
        }
    }

    public class Explorers
    {
        private readonly Application m_application;
        private readonly List<Explorer> m_explorers = new List<Explorer>();

        internal Explorers(Application application)
        {
            m_application = application;
        }

        public int Count { get { return m_explorers.Count; } }

        public Explorer this[object Index]
        {
            get { return m_explorers[(int)Index - 1]; }
        }

        public event ExplorersEvents_NewExplorerEventHandler NewExplorer;

        /// <summary>Opens a folder window; it is shown by Display.</summary>
        public Explorer Add(object Folder)
        {
            Explorer explorer = new Explorer(m_application, (MAPIFolder)Folder);
            m_explorers.Add(explorer);
            explorer.Close += delegate { m_explorers.Remove(explorer); };
            if (NewExplorer != null)
                NewExplorer(explorer);
            return explorer;
        }
    }

    public class Inspectors
    {
        private readonly Application m_application;

        internal Inspectors(Application application)
        {
            m_application = application;
        }

        public event InspectorsEvents_NewInspectorEventHandler NewInspector;

        /// <summary>Opens an item's window; it is shown by Display.</summary>
        public Inspector Add(object Item)
        {
            Inspector inspector = new Inspector(m_application, Item);
            if (NewInspector != null)
                NewInspector(inspector);
            return inspector;
        }
    }
}
