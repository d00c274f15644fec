/*
 * Connects one Outlook Explorer window to the add-in's toolbar and routes its button clicks to
 * AyaNova import, export, calendar sync, options and about dialogs. The constructor stores the
 * Explorer, builds the toolbar and then passes the current folder to SelectionChanged, which later
 * folder-selection events also feed. Each data command first requires Util.Login to succeed, then
 * switches on the current folder's DefaultItemType: contact folders get contact transfer, calendar
 * folders get a message or a calendar sync, and mail folders are refused. Explorer_Close undoes
 * construction by removing the toolbar, dropping the COM references, forcing a collection and
 * raising WrapperClosed through the base class.
 */
using System;
using Microsoft.Office.Interop.Outlook;
using Office = Microsoft.Office.Core;
using System.Windows.Forms;
using GARRATO.AyaNova.BLL;

namespace AyaNovaOL
{
    internal partial class ExplorerWrapper : WrapperClass
    {
        /// <summary>
        /// True from construction until just before the constructor makes its first
        /// SelectionChanged call.
        /// </summary>
        private bool m_IsInitializing = true;

        /// <summary>
        /// These stay set for the life of the toolbar; Explorer_Close sets every one of them back
        /// to null.
        /// </summary>
        public Office.CommandBarButton btnAbout;
        public Office.CommandBarButton btnOptions;
        public Office.CommandBarButton btnImportSelectedContact;
        public Office.CommandBarButton btnExportSelectedContact;
        public Office.CommandBarButton btnImportFolder;
        public Office.CommandBarPopup menuImportFolder;
        public Office.CommandBarPopup menuExportFolder;
        public Office.CommandBarPopup menu;
        public Office.CommandBarButton btnSyncFolder;


        //primary common object
        private Microsoft.Office.Interop.Outlook.Explorer m_Parent;
        //associated explorer
        public ExplorerWrapper(Microsoft.Office.Interop.Outlook.Explorer parentExplorer)
        {

            this.m_IsInitializing = true;

            //keep it for later in case we need it
            this.Parent = parentExplorer;
            //build the toolbar
            this.CreateToolBar();
            // The flag is cleared before SelectionChanged runs, so that call sees initialization
            // as over. The folder already open gets the same handling that
            // tbFolders_SelectionChanged gives to later selections.
            if (this.m_IsInitializing)
            {
                this.m_IsInitializing = false;
                this.SelectionChanged(this.Parent.CurrentFolder);
            }

        }

        /// <summary>
        /// Only the constructor and Explorer_Close assign this; after teardown it is null, and any
        /// handler that reads Parent.CurrentFolder would throw.
        /// </summary>
        public Microsoft.Office.Interop.Outlook.Explorer Parent
        {
            get
            {
                return m_Parent;
            }
            private set
            {
                m_Parent = value;
            }
        }

        /// <summary>
        /// Tears down in the reverse order of construction: the toolbar first, then the button and
        /// menu references, then the Explorer itself. Nulling the fields before GC.Collect and
        /// WaitForPendingFinalizers lets the runtime release those COM wrappers now rather than at
        /// some later collection. DoClosed runs last, so WrapperClosed subscribers hear of the
        /// close only after every reference held here is gone.
        /// </summary>
        private void Explorer_Close()
        {
            this.RemoveToolBar();

            this.btnAbout = null;
            this.btnOptions = null;
            this.btnImportSelectedContact = null;
            this.btnExportSelectedContact = null;
            this.btnImportFolder = null;
            this.menuImportFolder = null;
            this.menuExportFolder = null;
            this.menu = null;
            this.btnSyncFolder = null;

            this.Parent = null;

            GC.Collect();
            GC.WaitForPendingFinalizers();
            DoClosed();
        }

        /// <summary>
        /// These empty handlers take no action, and none of them sets its Cancel or CancelDefault
        /// flag.
        /// </summary>
        private void tbFolders_Change()        {        } //end tbfolders_change

        private void tbFolders_Close(ref bool Cancel)     {        } //end tbfolders_close

        private void cbExplorer_BeforeFolderSwitch(object NewFolder, ref bool Cancel)        {        } //end cbExplorer_BeforeFolderSwitch

        private void cbExplorer_BeforeItemCut()        {        } //end cbExplorer_BeforeItemCut

        ///<summary>
        ///   Called whenever another folder is selected
        ///</summary>
        private void tbFolders_SelectionChanged(object NewSelection, ref bool Cancel)
        {
            // A null selection is ignored, so this handler never passes null to SelectionChanged.
            // A non-null value that is not a MAPIFolder makes the cast throw InvalidCastException.
            if (NewSelection == null) { return; }
            this.SelectionChanged((Microsoft.Office.Interop.Outlook.MAPIFolder)NewSelection);
        }

        private void cbExplorer_FolderSwitch()        {        } //end cbExplorer_FolderSwitch

        private void cmdRefresh_Click(ref bool CancelDefault)     {        } //end cmdrefresh_click

        private void cbExplorer_BeforeItemCopy()        {        } //end cbExplorer_BeforeItemCopy

        private void cbExplorer_BeforeItemMove()        {        } //end cbExplorer_BeforeItemMove

        private void cbExplorer_BeforeItemPaste(ref object ClipboardContent, Microsoft.Office.Interop.Outlook.MAPIFolder Target, ref bool Cancel)        {        } //end cbExplorer_BeforeItemPaste

        private void cbExplorer_BeforeMaximize(ref bool Cancel)        {        } //end cbExplorer_BeforeMaximize

        private void cbExplorer_BeforeMinimize(ref bool Cancel)        {        } //end cbExplorer_BeforeMinimize

        private void cbExplorer_BeforeMove(ref bool Cancel)        {        } //end cbExplorer_BeforeMove

        private void cbExplorer_BeforeSize(ref bool Cancel)        {        } //end cbExplorer_BeforeSize


        /// <summary>
        /// Shows the About box modally and disposes it once it closes; the dialog result is not
        /// used.
        /// </summary>
        private void btnAbout_Click(Office.CommandBarButton ctrl, ref bool CancelDefault)
        {
            About objAbout = new About();
            DialogResult dr = objAbout.ShowDialog();
            objAbout.Dispose();

        } //end of btnAbout_Click

        private void btnOptions_Click(Office.CommandBarButton ctrl, ref bool CancelDefault)
        {
            // Util.dlog traces the request both before and after Login, so a log holding "Options"
            // without "ShowOptions" means Login returned false.
            Util.dlog("Options");
            if (!Util.Login()) { return; }
            Util.dlog("ShowOptions");
            Options objOptions = new Options();
            DialogResult dr = objOptions.ShowDialog();
            objOptions.Dispose();
        } //end of btnOptions_Click

        /// <summary>
        /// Exports the whole current folder to AyaNova. Only contact folders proceed, and the
        /// options dialog must end with OK; Cancel or closing the window stops the export.
        /// Exceptions from DoExport are shown in a message box rather than passed back to Outlook.
        /// </summary>
        private void btnExportContactsInFolder_Click(Office.CommandBarButton ctrl, ref bool CancelDefault)
        {
            if (!Util.Login()) { return; }
            // CurrentFolder is read fresh on each click, so the command acts on the folder open
            // now, not the one seen at construction.
            switch (this.Parent.CurrentFolder.DefaultItemType)
            {
                case OlItemType.olAppointmentItem:
                    MessageBox.Show("Sorry, calendar support not yet implemented");
                    break;
                case OlItemType.olContactItem:
                    ContactExportOptions objOpt = new ContactExportOptions();
                    DialogResult dr = objOpt.ShowDialog();
                    if (dr != DialogResult.OK)
                    {
                        objOpt.Dispose();
                        break;
                    }
                    objOpt.Dispose();
                    ExportContactsToAyaNova objExport = new ExportContactsToAyaNova();
                    try
                    {
                        System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                        // False here for the folder command (bSelectedOnly); the selected-contact
                        // command passes true.
                        objExport.DoExport(false, this.Parent);
                        Util.d("btnExportContactsInFolder_Click");
                    }
                    catch (Exception ex)
                    {
                        DialogResult dError = MessageBox.Show(ex.Message);
                    }
                    break;


                case OlItemType.olMailItem:
                    DialogResult d = MessageBox.Show("Sorry, this folder has been set up to collect email and so is not an acceptable contact source.");
                    break;
                // Other item types, such as tasks or notes, fall through with no message at all.
                default:
                    break;
            }//end of switch to choose type to export from

        } //end of btnExportContactsInFolder_Click()


        /// <summary>
        /// Imports chosen AyaNova records into the current contact folder in two steps.
        /// ChooseAyaContactType picks the object and vendor type, then SelectAyaNovaContacts lists
        /// records for the user to pick. Cancel is detected from each dialog's state rather than
        /// its DialogResult: UnspecifiedRoot from the first, or a null or empty ID list from the
        /// second.
        /// </summary>
        private void btnImportFromAyaNova_Click(Office.CommandBarButton ctrl, ref bool CancelDefault)
        {
            if (!Util.Login()) { return; }
            switch (this.Parent.CurrentFolder.DefaultItemType)
            {
                case OlItemType.olAppointmentItem:
                    DialogResult d = MessageBox.Show("Sorry, this folder has been set up to collect calendar events and so is not an acceptable import folder");
                    break;
                case OlItemType.olContactItem:
                    ChooseAyaContactType choose = new ChooseAyaContactType();
                    DialogResult dr = choose.ShowDialog();
                    if (choose.SelectedObjectType == RootObjectTypes.UnspecifiedRoot)//cancel
                    {
                        choose.Dispose();
                        break;
                    }
                    SelectAyaNovaContacts lister = new SelectAyaNovaContacts(choose.SelectedObjectType, choose.SelectedVendorType);
                    DialogResult nr = lister.ShowDialog();
                    if (lister.SelectedIDList == null || lister.SelectedIDList.Count == 0)//cancel
                    {
                        lister.Dispose();
                        choose.Dispose();
                        break;
                    }
                    SaveAsAyaNovaOL objImport = new SaveAsAyaNovaOL();
                    try
                    {
                        System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                        // true together with the picked ID list; the single-contact command calls
                        // the same Save with false and null instead.
                        bool resultImport = objImport.Save(true, this.Parent.CurrentFolder, choose.SelectedObjectType, choose.SelectedVendorType, lister.SelectedIDList);
                    }
                    catch (Exception ex)
                    {
                        // Import errors show the stack trace along with the message, unlike the
                        // export commands.
                        DialogResult dError = MessageBox.Show(ex.Message + "\r" + ex.StackTrace);
                    }
                    // Both forms are disposed only after Save, because its arguments are read from
                    // their properties.
                    lister.Dispose();
                    choose.Dispose();
                    Util.d("btnImportFromAyaNova_Click");
                    break;
                case OlItemType.olMailItem:
                    MessageBox.Show("Sorry, this folder has been set up to collect email and so is not an acceptable import folder");
                    break;
                default:
                    break;
            }//end of switch to choose type to import to

        } //end of btnImportFromAyaNova_Click()

        /// <summary>
        /// Follows the same flow as the folder export, except that DoExport receives true, so only
        /// the selected contacts are exported.
        /// </summary>
        private void btnExportSelectedContact_Click(Office.CommandBarButton ctrl, ref bool CancelDefault)
        {
            if (!Util.Login()) { return; }
            switch (this.Parent.CurrentFolder.DefaultItemType)
            {
                case OlItemType.olAppointmentItem:
                    DialogResult d = MessageBox.Show("Sorry, you can only export a folder of calendar events not a single calendar event");
                    break;
                case OlItemType.olContactItem:
                    ContactExportOptions objOpt = new ContactExportOptions();
                    DialogResult dr = objOpt.ShowDialog();
                    if (dr != DialogResult.OK)
                    {
                        objOpt.Dispose();
                        break;
                    }
                    objOpt.Dispose();
                    ExportContactsToAyaNova objExport = new ExportContactsToAyaNova();
                    try
                    {
                        System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                        bool resultExport = objExport.DoExport(true, this.Parent);
                        Util.d("btnExportSelectedContact_Click");
                    }
                    catch (Exception ex)
                    {
                        DialogResult dError = MessageBox.Show(ex.Message);
                    }
                    break;

                case OlItemType.olMailItem:
                    DialogResult r = MessageBox.Show("Sorry, this folder has been set up to collect email and so is not an acceptable contact source.");
                    break;
                default:
                    break;
            }//end of switch to choose type to export from

        } //end of btnExportSelectedContact_Click()

        /// <summary>
        /// The job depends on the folder type. On a calendar folder this command runs a calendar
        /// sync. On a contact folder it calls the same Save as the AyaNova import, passing false
        /// and a null ID list instead of a picked record list.
        /// </summary>
        private void btnImportSelectedContact_Click(Office.CommandBarButton ctrl, ref bool CancelDefault)
        {
            //load settings and test credentials.
            if (!Util.Login()) { return; }
            switch (this.Parent.CurrentFolder.DefaultItemType)
            {
                case OlItemType.olAppointmentItem:
                    UserTypes type = User.CurrentUserType;
                    // Only GlobalSuper users may run the calendar sync; every other user type gets
                    // a message that names its own type.
                    if (type != UserTypes.GlobalSuper)
                    {
                        DialogResult d = MessageBox.Show(
                        "Sorry, you can only import a folder of calendar events, not a single calendar event.\rThe current user type is " + type.ToString() +
                        " (only GlobalSuper has permision to bulk import calendar entries)");
                    }
                    else
                    {
                        OutlookCalendarSync objSync = new OutlookCalendarSync(this.Parent.Application, Util.LocaleText);
                        try
                        {
                            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                            objSync.SyncAppointments(false);
                            Cursor.Current = Cursors.Default;
                            Util.d("btnImportSelectedContact_Click");
                        }
                        catch (Exception ex)
                        {
                            DialogResult dError = MessageBox.Show("There was an unexpected error attempting to import the meetings appointments from your folder\rException information;\r" + ex.Message, "Import Unexpected Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                    }//end if else
                    break;
                case OlItemType.olContactItem:
                    ChooseAyaContactType lister = new ChooseAyaContactType();
                    DialogResult drr = lister.ShowDialog();
                    // As in the AyaNova import, UnspecifiedRoot after the dialog closes is the
                    // cancel signal.
                    if (lister.SelectedObjectType == RootObjectTypes.UnspecifiedRoot)//cancel
                    {
                        lister.Dispose();
                        break;
                    }
                    SaveAsAyaNovaOL objImport = new SaveAsAyaNovaOL();
                    try
                    {
                        System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                        bool resultImport = objImport.Save(false, this.Parent.CurrentFolder, lister.SelectedObjectType, lister.SelectedVendorType, null);
                    }
                    catch (Exception ex)
                    {
                        DialogResult dError = MessageBox.Show(ex.Message + "\r" + ex.StackTrace);
                    }
                    lister.Dispose();
                    Util.d("btnImportSelectedContact_Click");
                    break;
                case OlItemType.olMailItem:
                    MessageBox.Show("Sorry, this folder has been set up to collect email and so is not an acceptable import folder");
                    break;
                default:
                    break;
            }//end of switch to choose type to import to

        } //end of btnImportSelectedContact_CLick()


    }//end of class

}//end of namespace AyaNovaOL
