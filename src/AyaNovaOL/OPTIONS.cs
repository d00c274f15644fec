/*
 * Lets the user edit the IncludeEmailHeader setting. Options_Load copies the stored value into the
 * check box, OK writes it back and saves, and Cancel closes without saving. The mapping button
 * opens MapPhoneAddress as its own modal dialog.
 */
using System;
using System.Windows.Forms;

namespace AyaNovaOL
{
    public partial class Options : Form
    {
        public Options()
        {
            InitializeComponent();
        }

        private void Options_Load(object sender, EventArgs e)
        {
            this.chkIncludeEmailHeader.Checked = Properties.Settings.Default.IncludeEmailHeader;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.IncludeEmailHeader = this.chkIncludeEmailHeader.Checked;
            // Save writes the user settings to disk, so the choice outlasts this session.
            Properties.Settings.Default.Save();
            this.Close();
        }

        private void btnMapPhoneAddress_Click(object sender, EventArgs e)
        {
            MapPhoneAddress objMapPhoneAddress = new MapPhoneAddress();
            DialogResult dr = objMapPhoneAddress.ShowDialog();
            objMapPhoneAddress.Dispose();

        }
    }
}
