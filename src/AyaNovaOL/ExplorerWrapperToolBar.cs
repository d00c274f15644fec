using System;
using Microsoft.Office.Interop.Outlook;
using Office = Microsoft.Office.Core;

namespace AyaNovaOL
{
    internal partial class ExplorerWrapper
    {
        private Office.CommandBar m_toolBar;

        /// <summary>
        /// The folder export sits beside the selected export in the export menu.
        /// </summary>
        private Office.CommandBarButton btnExportFolder;

        /// <summary>
        /// Puts the add-in's menu on the explorer's command bars, attaches each button to its
        /// handler, and follows the explorer's folder switches and its closing.
        /// </summary>
        private void CreateToolBar()
        {
            m_toolBar = this.Parent.CommandBars.Add("AyaNovaOL", Office.MsoBarPosition.msoBarTop, false, true);

            menu = (Office.CommandBarPopup)m_toolBar.Controls.Add(Office.MsoControlType.msoControlPopup, Type.Missing, Type.Missing, Type.Missing, true);
            menu.Caption = "AyaNova";
            btnAbout = AddButton(menu.Controls, "About", btnAbout_Click);
            btnOptions = AddButton(menu.Controls, "Options", btnOptions_Click);

            menuImportFolder = (Office.CommandBarPopup)menu.Controls.Add(Office.MsoControlType.msoControlPopup, Type.Missing, Type.Missing, Type.Missing, true);
            menuImportFolder.Caption = "Import into this folder";
            btnImportFolder = AddButton(menuImportFolder.Controls, "Picked records", btnImportFromAyaNova_Click);
            btnImportSelectedContact = AddButton(menuImportFolder.Controls, "All records of a kind", btnImportSelectedContact_Click);

            menuExportFolder = (Office.CommandBarPopup)menu.Controls.Add(Office.MsoControlType.msoControlPopup, Type.Missing, Type.Missing, Type.Missing, true);
            menuExportFolder.Caption = "Export to AyaNova";
            btnExportSelectedContact = AddButton(menuExportFolder.Controls, "Selected contacts", btnExportSelectedContact_Click);
            btnExportFolder = AddButton(menuExportFolder.Controls, "All contacts in this folder", btnExportContactsInFolder_Click);

            // The calendar branch of the import handler runs the sync.
            btnSyncFolder = AddButton(m_toolBar.Controls, "Sync AyaNova schedule", btnImportSelectedContact_Click);

            this.Parent.Close += new CloseEventHandler(Explorer_Close);
            this.Parent.BeforeFolderSwitch += new BeforeFolderSwitchEventHandler(tbFolders_SelectionChanged);
        }

        private static Office.CommandBarButton AddButton(Office.CommandBarControls controls, string caption, Office._CommandBarButtonEvents_ClickEventHandler handler)
        {
            Office.CommandBarButton button = (Office.CommandBarButton)controls.Add(Office.MsoControlType.msoControlButton, Type.Missing, Type.Missing, Type.Missing, true);
            button.Style = Office.MsoButtonStyle.msoButtonCaption;
            button.Caption = caption;
            button.Click += handler;
            return button;
        }

        /// <summary>
        /// Detaches everything CreateToolBar attached and takes the menu off the command bars.
        /// </summary>
        private void RemoveToolBar()
        {
            this.Parent.Close -= new CloseEventHandler(Explorer_Close);
            this.Parent.BeforeFolderSwitch -= new BeforeFolderSwitchEventHandler(tbFolders_SelectionChanged);

            btnAbout.Click -= btnAbout_Click;
            btnOptions.Click -= btnOptions_Click;
            btnImportFolder.Click -= btnImportFromAyaNova_Click;
            btnImportSelectedContact.Click -= btnImportSelectedContact_Click;
            btnExportSelectedContact.Click -= btnExportSelectedContact_Click;
            btnExportFolder.Click -= btnExportContactsInFolder_Click;
            btnSyncFolder.Click -= btnImportSelectedContact_Click;
            btnExportFolder = null;

            m_toolBar.Delete();
            m_toolBar = null;
        }

        /// <summary>
        /// Shows the buttons that fit the folder: import and export in a contacts folder, the
        /// sync in a calendar.
        /// </summary>
        private void SelectionChanged(MAPIFolder folder)
        {
            bool contacts = folder.DefaultItemType == OlItemType.olContactItem;
            menuImportFolder.Visible = contacts;
            menuExportFolder.Visible = contacts;
            btnSyncFolder.Visible = folder.DefaultItemType == OlItemType.olAppointmentItem;
        }
    }
}
