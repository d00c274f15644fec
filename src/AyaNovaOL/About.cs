/*
 * Builds the text for a small fixed-size window about the add-in's version and closes it on OK.
 * When the form loads, it reads the executing assembly's version and its file build number and
 * joins them with StringTable texts into one label. Dispose releases the designer container before
 * the base form.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace AyaNovaOL
{
	public class About : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.PictureBox picture;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public About()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void frmVersionInfo_Load(object sender, System.EventArgs e)
		{
			//accumulate output in string builder
			System.Text.StringBuilder osb=new System.Text.StringBuilder();

			//Get the entry form version info
			Assembly A=Assembly.GetExecutingAssembly();

			//version first
			osb.Append(StringTable.Get(1) + 
				 GARRATO.AyaNova.BLL.AyaBizUtils.DisplayVersion(A.GetName().Version) + StringTable.Get(28));
            // The file version is read from the assembly file on disk, which is separate from the
            // assembly version shown just above.
            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(A.Location);

            Int32 revision = fvi.FileBuildPart;
            if (revision > 0)
               osb.AppendLine(StringTable.Get(33) + revision.ToString() + StringTable.Get(48));

			//add group
			osb.Append(StringTable.Get(51));
			//name
			osb.Append(StringTable.Get(154));
		
			// The label is fixed at 365 by 65, so text that does not fit is clipped.
			lblText.Text=osb.ToString();
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lblText = new System.Windows.Forms.Label();
            this.cmdOK = new System.Windows.Forms.Button();
            this.picture = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picture)).BeginInit();
            this.SuspendLayout();
            // 
            // lblText
            // 
            this.lblText.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblText.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblText.Location = new System.Drawing.Point(95, 12);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(365, 65);
            this.lblText.TabIndex = 2;
            // 
            // cmdOK
            // 
            this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdOK.Image = global::AyaNovaOL.Properties.Resources.OK24;
            this.cmdOK.Location = new System.Drawing.Point(404, 89);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(56, 35);
            this.cmdOK.TabIndex = 100;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // picture
            // 
            this.picture.Image = global::AyaNovaOL.Properties.Resources.AyaNovaOLI64;
            this.picture.Location = new System.Drawing.Point(12, 12);
            this.picture.Name = "picture";
            this.picture.Size = new System.Drawing.Size(65, 65);
            this.picture.TabIndex = 101;
            this.picture.TabStop = false;
            // 
            // About
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(472, 132);
            this.Controls.Add(this.picture);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.lblText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "About";
            this.Text = "About";
            this.Load += new System.EventHandler(this.frmVersionInfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picture)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
	}
}
