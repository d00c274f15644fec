/*
 * Fills a checklist with the ID and name of each record of one kind and hands the ticked IDs back
 * through SelectedIDList. The constructor stores the kind and vendor type, and the Load handler
 * reads them, so the list is built when the form is first shown. Each entry carries its Guid as
 * DataValue, and OK reads it back. Cancel, Esc or closing the window leaves SelectedIDList null,
 * so callers can tell a cancel from an empty choice.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win;
using GARRATO.AyaNova.BLL;

namespace AyaNovaOL
{
    /// <summary>
    /// Lists the records of one kind (vendors of one type only) by name for the user to tick.
    /// SelectedIDList holds the ticked IDs after OK, and stays null otherwise.
    /// </summary>
    public class SelectAyaNovaContacts : Form
    {
        private RootObjectTypes m_objectType;
        /// <summary>
        /// Read only in the Vendor case.
        /// </summary>
        private VendorTypes m_vendorType;
        private CheckedListBox lstRecords;
        private Button btnOK;
        private Button btnCancel;

        public SelectAyaNovaContacts(RootObjectTypes objectType, VendorTypes vendorType)
        {
            InitializeComponent();
            m_objectType = objectType;
            m_vendorType = vendorType;
        }

        public List<Guid> SelectedIDList { get; private set; }

        private void SelectAyaNovaContacts_Load(object sender, EventArgs e)
        {
            // Any other kind adds nothing, so OK then gives an empty list rather than null.
            switch (m_objectType)
            {
                case RootObjectTypes.Client:
                    foreach (ClientPickList.ClientPickListInfo info in ClientPickList.GetList(true))
                        lstRecords.Items.Add(new ValueListItem(info.ID, info.Name));
                    break;
                case RootObjectTypes.HeadOffice:
                    GenericNVList headOffices = GenericNVList.GetList("HeadOffice", "Name", "ID", true, false, true);
                    // Keys arrive as objects and are parsed as Guids from their text; a key whose
                    // text is not a Guid makes new Guid throw FormatException.
                    foreach (System.Collections.DictionaryEntry entry in headOffices.BindableList)
                        lstRecords.Items.Add(new ValueListItem(new Guid(entry.Key.ToString()), entry.Value.ToString()));
                    break;
                case RootObjectTypes.Vendor:
                    foreach (VendorPickList.VendorPickListInfo info in VendorPickList.GetList(m_vendorType))
                        lstRecords.Items.Add(new ValueListItem(info.ID, info.Name));
                    break;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            SelectedIDList = new List<Guid>();
            foreach (ValueListItem item in lstRecords.CheckedItems)
                SelectedIDList.Add((Guid)item.DataValue);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.lstRecords = new System.Windows.Forms.CheckedListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstRecords
            // 
            this.lstRecords.CheckOnClick = true;
            this.lstRecords.Location = new System.Drawing.Point(12, 12);
            this.lstRecords.Name = "lstRecords";
            this.lstRecords.Size = new System.Drawing.Size(300, 304);
            this.lstRecords.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnOK.Image = Properties.Resources.OK24;
            this.btnOK.Location = new System.Drawing.Point(256, 326);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(56, 35);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.Image = Properties.Resources.Cancel24;
            this.btnCancel.Location = new System.Drawing.Point(12, 326);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(56, 35);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // SelectAyaNovaContacts
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(324, 373);
            this.Controls.Add(this.lstRecords);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SelectAyaNovaContacts";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select records to import";
            this.Load += new System.EventHandler(this.SelectAyaNovaContacts_Load);
            this.ResumeLayout(false);
        }
    }
}
