/*
 * Lets the user choose a root object type (Client, HeadOffice, or Vendor with a vendor type) plus
 * region, zone and contract values, and keeps these choices in Settings.Default. On load the
 * combos are filled, and LoadSettings then restores the stored choices. Checking a radio runs
 * UpdateControls, which saves the current choices and enables either the vendor type combo alone
 * (rb3) or the other three combos. OK saves once more and calls Util.MapFields before closing with
 * DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using GARRATO.AyaNova.BLL;
using GARRATO.WinForm.Controls;

namespace AyaNovaOL {
public class ContactExportOptions : Form {
/// <summary>
/// True while LoadSettings runs, so that the CheckedChanged events raised by its radio assignments
/// only toggle the combos and neither save nor reload.
/// </summary>
private bool settingControls;
private System.ComponentModel.IContainer components;
private GZUltraComboEditor regionCombo;
private UltraLabel label2;
private GZUltraComboEditor zoneCombo;
private UltraLabel label3;
private RadioButton rb1;
private GroupBox groupBox1;
private UltraLabel ultraLabel1;
private GZUltraComboEditor contractCombo;
private UltraLabel ultraLabel2;
private GZUltraComboEditor vendorTypeCombo;
private RadioButton rb3;
private RadioButton rb2;
private Button cancelButton;
private Button OKButton;
private Button button1;
public ContactExportOptions (){ InitializeComponent();}
private void ContactExportOptions_Load(object sender, System.EventArgs e) {
Util.Localize(this);
Util.FillGZComboBoxWithNameIDList(StringTable.Get(1158),regionCombo, false, Guid.Empty, true);
// The default region is only a starting value; LoadSettings below replaces it with the stored
// region.
Util.ComboSelectGuid(regionCombo, GARRATO.AyaNova.BLL.Region.DefaultRegionID);
Util.FillGZComboBoxWithNameIDList(StringTable.Get(1171),zoneCombo,false, Guid.Empty, true);
Util.FillGZComboBoxWithNameIDList(StringTable.Get(1196),contractCombo, false, Guid.Empty, true);
// The Dealer item is kept and selected so it remains the choice when SelectVendorType finds no
// stored match.
Infragistics.Win.ValueListItem dealerItem=vendorTypeCombo.Items.Add(VendorTypes.Dealer, Util.LocaleText.GetLocalizedText(StringTable.Get(307)));
vendorTypeCombo.Items.Add(VendorTypes.Manufacturer, Util.LocaleText.GetLocalizedText(StringTable.Get(380)));
vendorTypeCombo.Items.Add(VendorTypes.Leasing, Util.LocaleText.GetLocalizedText(StringTable.Get(443)));
vendorTypeCombo.Items.Add(VendorTypes.Vendor, Util.LocaleText.GetLocalizedText(StringTable.Get(518)));
vendorTypeCombo.Items.Add(VendorTypes.Shipping, Util.LocaleText.GetLocalizedText(StringTable.Get(599)));
vendorTypeCombo.SelectedItem=dealerItem;
this.LoadSettings(false);
}
private void cancelButton_Click(object sender, System.EventArgs e) {
Close();
}
/// <summary>
/// Settings are saved before Util.MapFields runs. Cancel saves nothing itself, though radio
/// switches may already have saved.
/// </summary>
private void OKButton_Click(object sender, System.EventArgs e) {
this.SaveSettings();
Util.MapFields();
DialogResult=DialogResult.OK;
Close();
}
private void rb1_CheckedChanged(object sender, System.EventArgs e) {
this.UpdateControls();
}
private void rb2_CheckedChanged(object sender, System.EventArgs e) {
this.UpdateControls();
}
private void rb3_CheckedChanged(object sender, System.EventArgs e) {
this.UpdateControls();
}
private void UpdateControls() {
// While LoadSettings restores the radios, this guard stops SaveSettings from running. Otherwise
// checking rb3 would save the Dealer default before the stored vendor type is restored.
// The current choices are saved before the combos are enabled or disabled.
if( !settingControls)SaveSettings();
bool byVendor=rb3.Checked;
vendorTypeCombo.Enabled=byVendor;
contractCombo.Enabled= !byVendor;
zoneCombo.Enabled= !byVendor;
regionCombo.Enabled= !byVendor;
if( !settingControls)this.LoadSettings(true);}
/// <summary>
/// Assigning a radio's Checked raises CheckedChanged, so UpdateControls sets the combo states under
/// the guard. A stored Client needs no event, because rb1 starts checked and the vendor type combo
/// starts disabled. An unrecognised stored type leaves rb1 checked.
/// </summary>
private void LoadSettings(bool skipRestore) {
settingControls=true;
if( !skipRestore) {
Util.ComboSelectGuid(regionCombo, AyaNovaOL.Properties.Settings.Default.Region);
Util.ComboSelectGuid(zoneCombo, AyaNovaOL.Properties.Settings.Default.Zone);
Util.ComboSelectGuid(contractCombo, AyaNovaOL.Properties.Settings.Default.Contract);
switch((RootObjectTypes)AyaNovaOL.Properties.Settings.Default.RootObjectType) {
case RootObjectTypes.Client:
rb1.Checked=true;
break;
case RootObjectTypes.HeadOffice:
rb2.Checked=true;
break;
case RootObjectTypes.Vendor:
rb3.Checked=true;
// The vendor type is restored only after rb3 is checked, so UpdateControls has already enabled its
// combo.
SelectVendorType(vendorTypeCombo, AyaNovaOL.Properties.Settings.Default.VendorType);
break;
}
}
settingControls=false;
}
/// <summary>
/// The root type comes from the checked radio, and the vendor type is written only for rb3; the
/// three Guid values and Save follow. Switching radios raises CheckedChanged on both radios, so
/// this can run twice per switch.
/// </summary>
private void SaveSettings() {
if(rb1.Checked)AyaNovaOL.Properties.Settings.Default.RootObjectType=(int)RootObjectTypes.Client;
if(rb2.Checked)AyaNovaOL.Properties.Settings.Default.RootObjectType=(int)RootObjectTypes.HeadOffice;
if(rb3.Checked){
AyaNovaOL.Properties.Settings.Default.RootObjectType=(int)RootObjectTypes.Vendor;
AyaNovaOL.Properties.Settings.Default.VendorType=(int)(VendorTypes)vendorTypeCombo.SelectedItem.DataValue;
}
AyaNovaOL.Properties.Settings.Default.Zone=(Guid)zoneCombo.Value;
AyaNovaOL.Properties.Settings.Default.Region=(Guid)regionCombo.Value;
AyaNovaOL.Properties.Settings.Default.Contract=(Guid)contractCombo.Value;
AyaNovaOL.Properties.Settings.Default.Save();
}
/// <summary>
/// Compares each item's VendorTypes value as an int; with no match, the current selection, such as
/// Dealer, stays.
/// </summary>
private void SelectVendorType(GZUltraComboEditor combo, int vendorType) {
foreach(Infragistics.Win.ValueListItem item in combo.Items){
if((int)(VendorTypes)item.DataValue==vendorType){
combo.SelectedItem=item;
break;}
}
}
/// <summary>
/// Shows MapPhoneAddress modally and disposes it after it closes.
/// </summary>
private void button1_Click(object sender, System.EventArgs e) {
MapPhoneAddress dialog=new MapPhoneAddress();
DialogResult result=dialog.ShowDialog();
dialog.Dispose();
}
protected override void Dispose(bool disposing) {
if(disposing) {
if(components!=null) {
components.Dispose();
}
}
base.Dispose(disposing);
}
/// <summary>
/// Control names and texts come from StringTable.Get lookups. rb1 starts checked and
/// vendorTypeCombo starts disabled, which is the state LoadSettings relies on for Client.
/// </summary>
private void InitializeComponent() {
regionCombo=new GZUltraComboEditor();
label2=new Infragistics.Win.Misc.UltraLabel();
zoneCombo=new GZUltraComboEditor();
label3=new Infragistics.Win.Misc.UltraLabel();
rb1=new RadioButton();
groupBox1=new GroupBox();
ultraLabel1=new Infragistics.Win.Misc.UltraLabel();
contractCombo=new GZUltraComboEditor();
ultraLabel2=new Infragistics.Win.Misc.UltraLabel();
vendorTypeCombo=new GZUltraComboEditor();
rb3=new RadioButton();
rb2=new RadioButton();
cancelButton=new Button();
OKButton=new Button();
button1=new Button();
((System.ComponentModel.ISupportInitialize)(this.regionCombo)).BeginInit();
((System.ComponentModel.ISupportInitialize)(this.zoneCombo)).BeginInit();
groupBox1.SuspendLayout();
((System.ComponentModel.ISupportInitialize)(this.contractCombo)).BeginInit();
((System.ComponentModel.ISupportInitialize)(this.vendorTypeCombo)).BeginInit();
SuspendLayout();
// 
// regionCombo
// 
this.regionCombo.AllowEmptySelection = false;
this.regionCombo.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                    | AnchorStyles.Right)));
this.regionCombo.Location = new System.Drawing.Point(34, 90);
this.regionCombo.Name = StringTable.Get(1213);
this.regionCombo.Size = new System.Drawing.Size(320, 21);
this.regionCombo.TabIndex = 6;
// 
// label2
// 
this.label2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                    | AnchorStyles.Right)));
this.label2.Location = new System.Drawing.Point(34, 74);
this.label2.Name = StringTable.Get(1230);
this.label2.Size = new System.Drawing.Size(220, 16);
this.label2.TabIndex = 7;
this.label2.Tag = StringTable.Get(1252);
this.label2.Text = StringTable.Get(1253);
this.label2.WrapText = false;
// zoneCombo
// 
this.zoneCombo.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                    | AnchorStyles.Right)));
this.zoneCombo.Location = new System.Drawing.Point(34, 136);
this.zoneCombo.Name = StringTable.Get(1276);
this.zoneCombo.Size = new System.Drawing.Size(320, 21);
this.zoneCombo.TabIndex = 8;
// 
// label3
// 
this.label3.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                    | AnchorStyles.Right)));
this.label3.Location = new System.Drawing.Point(34, 120);
this.label3.Name = StringTable.Get(1305);
this.label3.Size = new System.Drawing.Size(220, 16);
this.label3.TabIndex = 9;
this.label3.Tag = StringTable.Get(1327);
this.label3.Text = StringTable.Get(1328);
this.label3.WrapText = false;
// rb1
// 
this.rb1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                    | AnchorStyles.Right)));
this.rb1.AutoSize = true;
this.rb1.Checked = true;
this.rb1.Location = new System.Drawing.Point(22, 25);
this.rb1.Name = StringTable.Get(1363);
this.rb1.Size = new System.Drawing.Size(78, 17);
this.rb1.TabIndex = 10;
this.rb1.TabStop = true;
this.rb1.Text = StringTable.Get(687);
this.rb1.UseVisualStyleBackColor = true;
this.rb1.CheckedChanged += new System.EventHandler(this.rb1_CheckedChanged);
// groupBox1
// 
this.groupBox1.Controls.Add(this.ultraLabel1);
this.groupBox1.Controls.Add(this.contractCombo);
this.groupBox1.Controls.Add(this.ultraLabel2);
this.groupBox1.Controls.Add(this.label3);
this.groupBox1.Controls.Add(this.vendorTypeCombo);
this.groupBox1.Controls.Add(this.zoneCombo);
this.groupBox1.Controls.Add(this.rb3);
this.groupBox1.Controls.Add(this.regionCombo);
this.groupBox1.Controls.Add(this.label2);
this.groupBox1.Controls.Add(this.rb2);
this.groupBox1.Controls.Add(this.rb1);
this.groupBox1.Location = new System.Drawing.Point(16, 22);
this.groupBox1.Name = StringTable.Get(1382);
this.groupBox1.Size = new System.Drawing.Size(384, 320);
this.groupBox1.TabIndex = 11;
this.groupBox1.TabStop = false;
this.groupBox1.Text = StringTable.Get(1401);
// 
// ultraLabel1
// 
this.ultraLabel1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                    | AnchorStyles.Right)));
this.ultraLabel1.Location = new System.Drawing.Point(34, 170);
this.ultraLabel1.Name = StringTable.Get(1436);
this.ultraLabel1.Size = new System.Drawing.Size(220, 16);
this.ultraLabel1.TabIndex = 111;
this.ultraLabel1.Tag = StringTable.Get(1458);
this.ultraLabel1.Text = StringTable.Get(1459);
this.ultraLabel1.WrapText = false;
// contractCombo
// 
this.contractCombo.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                    | AnchorStyles.Right)));
this.contractCombo.Location = new System.Drawing.Point(34, 186);
this.contractCombo.Name = StringTable.Get(1486);
this.contractCombo.Size = new System.Drawing.Size(320, 21);
this.contractCombo.TabIndex = 110;
// 
// ultraLabel2
// 
this.ultraLabel2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                    | AnchorStyles.Right)));
this.ultraLabel2.Location = new System.Drawing.Point(34, 257);
this.ultraLabel2.Name = StringTable.Get(810);
this.ultraLabel2.Size = new System.Drawing.Size(216, 21);
this.ultraLabel2.TabIndex = 109;
this.ultraLabel2.Tag = StringTable.Get(836);
this.ultraLabel2.Text = StringTable.Get(837);
this.ultraLabel2.WrapText = false;
// vendorTypeCombo
// 
this.vendorTypeCombo.AllowEmptySelection = false;
this.vendorTypeCombo.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                    | AnchorStyles.Right)));
this.vendorTypeCombo.Enabled = false;
this.vendorTypeCombo.Location = new System.Drawing.Point(34, 278);
this.vendorTypeCombo.Name = StringTable.Get(890);
this.vendorTypeCombo.Size = new System.Drawing.Size(321, 21);
this.vendorTypeCombo.TabIndex = 108;
// 
// rb3
// 
this.rb3.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                    | AnchorStyles.Right)));
this.rb3.AutoSize = true;
this.rb3.Location = new System.Drawing.Point(22, 231);
this.rb3.Name = StringTable.Get(1511);
this.rb3.Size = new System.Drawing.Size(86, 17);
this.rb3.TabIndex = 12;
this.rb3.Text = StringTable.Get(787);
this.rb3.UseVisualStyleBackColor = true;
this.rb3.CheckedChanged += new System.EventHandler(this.rb3_CheckedChanged);
// rb2
// 
this.rb2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                    | AnchorStyles.Right)));
this.rb2.AutoSize = true;
this.rb2.Location = new System.Drawing.Point(22, 42);
this.rb2.Name = StringTable.Get(1530);
this.rb2.Size = new System.Drawing.Size(106, 17);
this.rb2.TabIndex = 11;
this.rb2.Text = StringTable.Get(737);
this.rb2.UseVisualStyleBackColor = true;
this.rb2.CheckedChanged += new System.EventHandler(this.rb2_CheckedChanged);
// cancelButton
// 
this.cancelButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
this.cancelButton.DialogResult = DialogResult.Cancel;
this.cancelButton.FlatStyle = FlatStyle.Popup;
this.cancelButton.Image = AyaNovaOL.Properties.Resources.Cancel24;
this.cancelButton.Location = new System.Drawing.Point(16, 432);
this.cancelButton.Name = StringTable.Get(1557);
this.cancelButton.Size = new System.Drawing.Size(56, 35);
this.cancelButton.TabIndex = 32;
this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
// OKButton
// 
this.OKButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
this.OKButton.FlatStyle = FlatStyle.Popup;
this.OKButton.Image = AyaNovaOL.Properties.Resources.OK24;
this.OKButton.Location = new System.Drawing.Point(344, 432);
this.OKButton.Name = StringTable.Get(237);
this.OKButton.Size = new System.Drawing.Size(56, 35);
this.OKButton.TabIndex = 33;
this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
// button1
// 
this.button1.Location = new System.Drawing.Point(16, 359);
this.button1.Name = StringTable.Get(915);
this.button1.Size = new System.Drawing.Size(189, 23);
this.button1.TabIndex = 34;
this.button1.Text = StringTable.Get(928);
this.button1.UseVisualStyleBackColor = true;
this.button1.Click += new System.EventHandler(this.button1_Click);
// ContactExportOptions
// 
this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
this.AutoScaleMode = AutoScaleMode.Font;
this.ClientSize = new System.Drawing.Size(419, 479);
this.Controls.Add(this.button1);
this.Controls.Add(this.OKButton);
this.Controls.Add(this.cancelButton);
this.Controls.Add(this.groupBox1);
this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
this.Name = StringTable.Get(1576);
this.Text = StringTable.Get(1617);
this.Load += new System.EventHandler(this.ContactExportOptions_Load);
((System.ComponentModel.ISupportInitialize)(this.regionCombo)).EndInit();
((System.ComponentModel.ISupportInitialize)(this.zoneCombo)).EndInit();
groupBox1.ResumeLayout(false);
groupBox1.PerformLayout();
((System.ComponentModel.ISupportInitialize)(this.contractCombo)).EndInit();
((System.ComponentModel.ISupportInitialize)(this.vendorTypeCombo)).EndInit();
ResumeLayout(false);
}}}
