namespace AyaNovaOL
{
    partial class Options
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.chkIncludeEmailHeader = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnMapPhoneAddress = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chkIncludeEmailHeader
            // 
            this.chkIncludeEmailHeader.AutoSize = true;
            this.chkIncludeEmailHeader.Location = new System.Drawing.Point(16, 28);
            this.chkIncludeEmailHeader.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkIncludeEmailHeader.Name = "chkIncludeEmailHeader";
            this.chkIncludeEmailHeader.Size = new System.Drawing.Size(222, 21);
            this.chkIncludeEmailHeader.TabIndex = 0;
            this.chkIncludeEmailHeader.Text = "Include email header";
            this.chkIncludeEmailHeader.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnOK.Image = Properties.Resources.OK24;
            this.btnOK.Location = new System.Drawing.Point(252, 161);
            this.btnOK.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 43);
            this.btnOK.TabIndex = 99;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.Image = Properties.Resources.Cancel24;
            this.btnCancel.Location = new System.Drawing.Point(16, 161);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 43);
            this.btnCancel.TabIndex = 98;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnMapPhoneAddress
            // 
            this.btnMapPhoneAddress.Location = new System.Drawing.Point(16, 82);
            this.btnMapPhoneAddress.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnMapPhoneAddress.Name = "btnMapPhoneAddress";
            this.btnMapPhoneAddress.Size = new System.Drawing.Size(252, 28);
            this.btnMapPhoneAddress.TabIndex = 100;
            this.btnMapPhoneAddress.Text = "Map phone and address fields";
            this.btnMapPhoneAddress.UseVisualStyleBackColor = true;
            this.btnMapPhoneAddress.Click += new System.EventHandler(this.btnMapPhoneAddress_Click);
            // 
            // Options
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(343, 219);
            this.Controls.Add(this.btnMapPhoneAddress);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.chkIncludeEmailHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "Options";
            this.Text = "Options";
            this.Load += new System.EventHandler(this.Options_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox chkIncludeEmailHeader;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnMapPhoneAddress;
    }
}
