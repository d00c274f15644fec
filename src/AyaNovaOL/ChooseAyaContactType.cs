/*
 * Lets the user choose what an Outlook contact becomes: a client, a head office, or a vendor with
 * a subtype. The caller reads the choice from SelectedObjectType and SelectedVendorType after the
 * form closes. On load, the vendor-type combo gets five localized entries, dealer is preselected,
 * and the form is localized. Each choice button stores its type, calls Util.MapFields and closes.
 * If the window is closed any other way, SelectedObjectType stays Nothing. A separate button opens
 * MapPhoneAddress as a modal dialog.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GARRATO.AyaNova.BLL;

namespace AyaNovaOL
{
    public class ChooseAyaContactType : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;


        private Button cmdToClient;
        private Button cmdToInternal;
        private Button cmdToVendor;
        private Infragistics.Win.Misc.UltraLabel lblVendorType;
        private GARRATO.WinForm.Controls.GZUltraComboEditor cmbVendorType;

        private Button cmdPhoneAddress;
        /// <summary>
        /// Backing field for SelectedObjectType. Nothing means no choice was made.
        /// </summary>
        private RootObjectTypes m_selected_object_type;
        /// <summary>
        /// Only the vendor button writes this field, so after a client or head office choice it
        /// keeps the enum's default value.
        /// </summary>
        private VendorTypes m_selected_vendor_type;

        public ChooseAyaContactType()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // This is set after InitializeComponent, so a caller that reads the property after the
            // user closes the window without choosing sees Nothing.
            SelectedObjectType = RootObjectTypes.Nothing;
        }

        /// <summary>
        /// Contact type to be added to AyaNova
        /// </summary>
        public RootObjectTypes SelectedObjectType
        {
            get { return m_selected_object_type; }
            set { m_selected_object_type = value; }
        }

        /// <summary>
        /// Vendor type to be added to AyaNova
        /// </summary>
        public VendorTypes SelectedVendorType
        {
            get { return m_selected_vendor_type; }
            set { m_selected_vendor_type = value; }
        }

        private void cmdToClient_Click(object sender, EventArgs e)
        {
            SelectedObjectType = RootObjectTypes.Client;
            Util.MapFields();
            Close();
        }

        private void cmdToInternal_Click(object sender, EventArgs e)
        {
            SelectedObjectType = RootObjectTypes.HeadOffice;
            Util.MapFields();
            Close();
        }

        private void cmdToVendor_Click(object sender, EventArgs e)
        {
            SelectedObjectType = RootObjectTypes.Vendor;
            // DataValue holds the VendorTypes value passed to Items.Add in the load handler, so
            // the cast matches it. Because dealer is preselected and AllowEmptySelection is false,
            // SelectedItem has a value here.
            SelectedVendorType =
                (VendorTypes) cmbVendorType.SelectedItem.DataValue;
            // Both properties are stored before MapFields and Close, so they are already set when
            // the caller's dialog call returns.
            Util.MapFields();
            Close();
        }

        private void frmDefaultContactType_Load(object sender, EventArgs e)
        {
            // Items are added in this order, the same as the export options, and the first is
            // preselected below.
            var dealerItem =
                cmbVendorType.Items.Add(VendorTypes.Dealer,
                    Util.LocaleText.GetLocalizedText(StringTable.Get(307)));
            cmbVendorType.Items.Add(VendorTypes.Manufacturer, Util.LocaleText.GetLocalizedText(StringTable.Get(380)));
            cmbVendorType.Items.Add(VendorTypes.Leasing, Util.LocaleText.GetLocalizedText(StringTable.Get(443)));
            cmbVendorType.Items.Add(VendorTypes.Vendor,
                    Util.LocaleText.GetLocalizedText(StringTable.Get(518)));
            cmbVendorType.Items.Add(VendorTypes.Shipping,
                Util.LocaleText.GetLocalizedText(StringTable.Get(599)));
            // Preselecting the first item means the vendor button has an item to read even if the
            // user never opens the combo.
            cmbVendorType.SelectedItem = dealerItem;
            // Localization runs after the items are added, once all controls exist.
            Util.Localize(this);
        }

        private void cmdPhoneAddress_Click(object sender, EventArgs e)
        {
            var dlg = new MapPhoneAddress();
            var dr = dlg.ShowDialog();
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // by hand.
            dlg.Dispose();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdToClient = new System.Windows.Forms.Button();
            this.cmdToInternal = new System.Windows.Forms.Button();
            this.cmdToVendor = new System.Windows.Forms.Button();
            this.lblVendorType = new Infragistics.Win.Misc.UltraLabel();
            this.cmbVendorType = new GARRATO.WinForm.Controls.GZUltraComboEditor();
            this.cmdPhoneAddress = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.cmbVendorType)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdToClient
            // 
            this.cmdToClient.Image = global::AyaNovaOL.Properties.Resources.Client32;
            this.cmdToClient.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cmdToClient.Location = new System.Drawing.Point(30, 27);
            this.cmdToClient.Name = "cmdToClient";
            this.cmdToClient.Size = new System.Drawing.Size(169, 59);
            this.cmdToClient.TabIndex = 0;
            this.cmdToClient.Text = "-";
            this.cmdToClient.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdToClient.UseVisualStyleBackColor = true;
            this.cmdToClient.Click += new System.EventHandler(this.cmdToClient_Click);
            // 
            // cmdToInternal
            // 
            this.cmdToInternal.Image = global::AyaNovaOL.Properties.Resources.HeadOffice32;
            this.cmdToInternal.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cmdToInternal.Location = new System.Drawing.Point(30, 116);
            this.cmdToInternal.Name = "cmdToInternal";
            this.cmdToInternal.Size = new System.Drawing.Size(169, 59);
            this.cmdToInternal.TabIndex = 1;
            this.cmdToInternal.Text = "-";
            this.cmdToInternal.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdToInternal.UseVisualStyleBackColor = true;
            this.cmdToInternal.Click += new System.EventHandler(this.cmdToInternal_Click);
            // 
            // cmdToVendor
            // 
            this.cmdToVendor.Image = global::AyaNovaOL.Properties.Resources.Vendor32;
            this.cmdToVendor.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cmdToVendor.Location = new System.Drawing.Point(30, 205);
            this.cmdToVendor.Name = "cmdToVendor";
            this.cmdToVendor.Size = new System.Drawing.Size(169, 59);
            this.cmdToVendor.TabIndex = 2;
            this.cmdToVendor.Text = "-";
            this.cmdToVendor.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdToVendor.UseVisualStyleBackColor = true;
            this.cmdToVendor.Click += new System.EventHandler(this.cmdToVendor_Click);
            // 
            // lblVendorType
            // 
            this.lblVendorType.AutoSize = true;
            this.lblVendorType.Location = new System.Drawing.Point(30, 277);
            this.lblVendorType.Name = "lblVendorType";
            this.lblVendorType.Size = new System.Drawing.Size(153, 14);
            this.lblVendorType.TabIndex = 111;
            this.lblVendorType.Tag = "";
            this.lblVendorType.Text = "-";
            this.lblVendorType.WrapText = false;
            // 
            // cmbVendorType
            // 
            this.cmbVendorType.AllowEmptySelection = false;
            this.cmbVendorType.Location = new System.Drawing.Point(30, 298);
            this.cmbVendorType.Name = "cmbVendorType";
            this.cmbVendorType.Size = new System.Drawing.Size(171, 21);
            this.cmbVendorType.TabIndex = 110;
            // 
            // cmdPhoneAddress
            // 
            this.cmdPhoneAddress.Location = new System.Drawing.Point(21, 377);
            this.cmdPhoneAddress.Name = "cmdPhoneAddress";
            this.cmdPhoneAddress.Size = new System.Drawing.Size(189, 23);
            this.cmdPhoneAddress.TabIndex = 112;
            this.cmdPhoneAddress.Text = "-";
            this.cmdPhoneAddress.UseVisualStyleBackColor = true;
            this.cmdPhoneAddress.Click += new System.EventHandler(this.cmdPhoneAddress_Click);
            // 
            // ChooseAyaContactType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(232, 432);
            this.Controls.Add(this.cmdPhoneAddress);
            this.Controls.Add(this.lblVendorType);
            this.Controls.Add(this.cmbVendorType);
            this.Controls.Add(this.cmdToVendor);
            this.Controls.Add(this.cmdToInternal);
            this.Controls.Add(this.cmdToClient);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ChooseAyaContactType";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "-";
            this.Load += new System.EventHandler(this.frmDefaultContactType_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cmbVendorType)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
