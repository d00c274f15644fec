/*
 * Lets the user pick a client, then builds a new work order for that client with one item whose
 * notes hold EmailText, and passes the work order and item to the MsgToWo form. Callers set
 * SuggestedClient and EmailText before showing this form, since the Load handler preselects the
 * former and OK copies the latter. OK stays open on Guid.Empty; otherwise it shows MsgToWo modally
 * and then closes with OK.
 */
using System;
using System.Windows.Forms;
using GARRATO.AyaNova.BLL;
using GARRATO.WinForm.Controls;

namespace AyaNovaOL
{
    /// <summary>
    /// Picks the client of a new work order, the suggested one first. OK opens the work order form
    /// on a new work order for that client, with one item holding the e-mail text.
    /// </summary>
    public class WorkorderSelector : Form
    {
        private Label lblClient;
        private GZUltraComboEditor cmbClient;
        private Button btnOK;
        private Button btnCancel;

        public WorkorderSelector()
        {
            InitializeComponent();
        }

        public Guid SuggestedClient { get; set; }

        public string EmailText { get; set; }

        private void WorkorderSelector_Load(object sender, EventArgs e)
        {
            Util.FillGZComboBoxWithNameIDList("Client", cmbClient, false, Guid.Empty, false);
            Util.ComboSelectGuid(cmbClient, SuggestedClient);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Guid clientID = (Guid)cmbClient.Value;
            // No client chosen: the selector stays open.
            if (clientID == Guid.Empty)
                return;

            Workorder workorder = Workorder.NewItem();
            workorder.ClientID = clientID;
            WorkorderItem item = workorder.WorkorderItems.Add(workorder);
            item.Notes = EmailText;

            MsgToWo frm = new MsgToWo();
            frm.mWorkorder = workorder;
            frm.mWorkorderItem = item;
            frm.EmailText = EmailText;
            frm.ShowDialog();
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            frm.Dispose();

            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.lblClient = new System.Windows.Forms.Label();
            this.cmbClient = new GARRATO.WinForm.Controls.GZUltraComboEditor();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.cmbClient)).BeginInit();
            this.SuspendLayout();
            // 
            // lblClient
            // 
            this.lblClient.Location = new System.Drawing.Point(12, 12);
            this.lblClient.Name = "lblClient";
            this.lblClient.Size = new System.Drawing.Size(300, 18);
            this.lblClient.Text = "Client of the new work order";
            // 
            // cmbClient
            // 
            this.cmbClient.AllowEmptySelection = false;
            this.cmbClient.Location = new System.Drawing.Point(12, 34);
            this.cmbClient.Name = "cmbClient";
            this.cmbClient.Size = new System.Drawing.Size(300, 21);
            this.cmbClient.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnOK.Image = Properties.Resources.OK24;
            this.btnOK.Location = new System.Drawing.Point(256, 70);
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
            this.btnCancel.Location = new System.Drawing.Point(12, 70);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(56, 35);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // WorkorderSelector
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(324, 117);
            this.Controls.Add(this.lblClient);
            this.Controls.Add(this.cmbClient);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "WorkorderSelector";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "New work order";
            this.Load += new System.EventHandler(this.WorkorderSelector_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cmbClient)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
