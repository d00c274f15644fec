/*
 * Lets the user choose, for each record kind (Client, HeadOffice, Vendor), which
 * AYOLPhoneNumberType each of five phone slots maps to. It also sets shared AYOLAddressType
 * choices for the postal and physical address and an ignore-note flag, and keeps everything in the
 * application settings. On load the combos are bound to the enum values, then the Client slots,
 * the shared values and the stored kind are restored. The radio buttons drive the flow: the button
 * that loses its check writes the combos into its kind's settings through SaveInitData, and the
 * button that gains it reloads the combos through InitializeCreationProperties. OK saves the
 * current kind once more, and each SaveInitData call also persists the settings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using GARRATO.WinForm.Controls;

namespace AyaNovaOL
{
    public class MapPhoneAddress : Form
    {
        /// <summary>
        /// This stays null because InitializeComponent creates no container, so Dispose checks for
        /// null before disposing it.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Its state is stored as the IgnoreThisIsTheMailingAddress setting, which is shared by all
        /// three kinds.
        /// </summary>
        private CheckBox _chkIgnoreNote;
        private Label _lblPhone5Equals;
        /// <summary>
        /// The five phone combos are shared by all three kinds. Which kind's settings they show
        /// depends on the checked radio button, and InitializeLabels retitles the labels beside
        /// them to match.
        /// </summary>
        private GZUltraComboEditor _cboPhone5;
        private Label _lblPhone5;
        private Label _lblPhone4Equals;
        private GZUltraComboEditor _cboPhone4;
        private Label _lblPhone4;
        private Label _lblPhone3Equals;
        private GZUltraComboEditor _cboPhone3;
        private Label _lblPhone3;
        private Label _lblPhone2Equals;
        private GZUltraComboEditor _cboPhone2;
        private Label _lblPhone2;
        private Label _lblPhysicalAddressHeader;
        private Label _lblPostalAddressHeader;
        private Label _lblDefaults;
        private Label _lblPhone1Equals;
        private GZUltraComboEditor _cboPhone1;
        private Label _lblPhone1;
        private Label _lblPostalEquals;
        /// <summary>
        /// Unlike the phone combos, the two address combos hold one value for all kinds, and every
        /// save writes them whichever kind is checked.
        /// </summary>
        private GZUltraComboEditor _cboPostalAddressEquals;
        private Label _lblPostalAddress;
        private Label _lblPhysicalEquals;
        private GZUltraComboEditor _cboPhysicalAddressEquals;
        private Label _lblPhysicalAddress;
        /// <summary>
        /// Grouping the three radio buttons makes them exclusive, so checking one unchecks the
        /// other two and raises their CheckedChanged events.
        /// </summary>
        private GroupBox _grpObjectType;
        private RadioButton _rbnHeadOffice;
        private RadioButton _rbnClient;
        private RadioButton _rbnVendor;
        private Button _btnOK;
        private Button _btnCancel;

        public MapPhoneAddress()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The data sources must be bound before InitializeCreationProperties runs, because
        /// SetPhoneDataValue and SetAddressDataValue can only select items that already exist.
        /// </summary>
        void MapPhoneAddress_Load(object sender, EventArgs e)
        {
            Util.Localize(this);

            // Each item's DataValue is a boxed enum value; SaveInitData unboxes it to int and the
            // Set methods cast it back for comparison.
            _cboPostalAddressEquals.DataSource = Enum.GetValues(typeof(AYOLAddressType));
            _cboPhysicalAddressEquals.DataSource = Enum.GetValues(typeof(AYOLAddressType));

            _cboPhone1.DataSource = Enum.GetValues(typeof(AYOLPhoneNumberType));
            _cboPhone2.DataSource = Enum.GetValues(typeof(AYOLPhoneNumberType));
            _cboPhone3.DataSource = Enum.GetValues(typeof(AYOLPhoneNumberType));
            _cboPhone4.DataSource = Enum.GetValues(typeof(AYOLPhoneNumberType));
            _cboPhone5.DataSource = Enum.GetValues(typeof(AYOLPhoneNumberType));

            // Passing false selects the first-load path, which restores the shared values and the
            // stored kind as well as the Client phone slots.
            InitializeCreationProperties(false, GARRATO.AyaNova.BLL.RootObjectTypes.Client);
        }

        void _btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        void _btnOK_Click(object sender, EventArgs e)
        {
            // Only the checked kind is saved here; any kind that was unchecked earlier was already
            // saved by its own CheckedChanged handler.
            if (_rbnClient.Checked)
                SaveInitData(GARRATO.AyaNova.BLL.RootObjectTypes.Client);
            else if (_rbnHeadOffice.Checked)
                SaveInitData(GARRATO.AyaNova.BLL.RootObjectTypes.HeadOffice);
            else if (_rbnVendor.Checked)
                SaveInitData(GARRATO.AyaNova.BLL.RootObjectTypes.Vendor);
            // Setting OK tells the caller the mapping was accepted; the Cancel path leaves the
            // result at Cancel.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The three handlers work in pairs when the kind changes. The button that loses its check
        /// saves the combos under its own kind, and the one that gains it loads its kind's slots
        /// into the same combos. Because saving calls Settings.Save, switching kinds persists
        /// values even if the dialog is later cancelled.
        /// </summary>
        void _rbnClient_CheckedChanged(object sender, EventArgs e)
        {
            if (_rbnClient.Checked)
                InitializeCreationProperties(true, GARRATO.AyaNova.BLL.RootObjectTypes.Client);
            else
                SaveInitData(GARRATO.AyaNova.BLL.RootObjectTypes.Client);
        }

        void _rbnHeadOffice_CheckedChanged(object sender, EventArgs e)
        {
            if (_rbnHeadOffice.Checked)
                InitializeCreationProperties(true, GARRATO.AyaNova.BLL.RootObjectTypes.HeadOffice);
            else
                SaveInitData(GARRATO.AyaNova.BLL.RootObjectTypes.HeadOffice);
        }

        void _rbnVendor_CheckedChanged(object sender, EventArgs e)
        {
            if (_rbnVendor.Checked)
                InitializeCreationProperties(true, GARRATO.AyaNova.BLL.RootObjectTypes.Vendor);
            else
                SaveInitData(GARRATO.AyaNova.BLL.RootObjectTypes.Vendor);
        }

        /// <summary>
        /// Sets up the different lables based on whatt the user selects
        /// </summary>
        private void InitializeLabels()
        {
            // If no button is checked, the labels keep their current text.
            if (_rbnClient.Checked)
            {
                _lblPhone1.Text = Util.LocaleText.GetLocalizedText("MapPhoneAddress.ClientPhone1");
                _lblPhone2.Text = Util.LocaleText.GetLocalizedText("MapPhoneAddress.ClientPhone2");
                _lblPhone3.Text = Util.LocaleText.GetLocalizedText("MapPhoneAddress.ClientPhone3");
                _lblPhone4.Text = Util.LocaleText.GetLocalizedText("MapPhoneAddress.ClientPhone4");
                _lblPhone5.Text = Util.LocaleText.GetLocalizedText("MapPhoneAddress.ClientPhone5");

            }
            else if (_rbnHeadOffice.Checked)
            {
                _lblPhone1.Text = Util.LocaleText.GetLocalizedText("MapPhoneAddress.HeadOfficePhone1");
                _lblPhone2.Text = Util.LocaleText.GetLocalizedText("MapPhoneAddress.HeadOfficePhone2");
                _lblPhone3.Text = Util.LocaleText.GetLocalizedText("MapPhoneAddress.HeadOfficePhone3");
                _lblPhone4.Text = Util.LocaleText.GetLocalizedText("MapPhoneAddress.HeadOfficePhone4");
                _lblPhone5.Text = Util.LocaleText.GetLocalizedText("MapPhoneAddress.HeadOfficePhone5");
            }
            else if (_rbnVendor.Checked)
            {
                _lblPhone1.Text = Util.LocaleText.GetLocalizedText("MapPhoneAddress.VendorPhone1");
                _lblPhone2.Text = Util.LocaleText.GetLocalizedText("MapPhoneAddress.VendorPhone2");
                _lblPhone3.Text = Util.LocaleText.GetLocalizedText("MapPhoneAddress.VendorPhone3");
                _lblPhone4.Text = Util.LocaleText.GetLocalizedText("MapPhoneAddress.VendorPhone4");
                _lblPhone5.Text = Util.LocaleText.GetLocalizedText("MapPhoneAddress.VendorPhone5");
            }

        }

        /// <summary>
        /// Initializes the value in the form
        /// </summary>
        /// <param name="showLables"></param>
        /// <param name="type"></param>
        private void InitializeCreationProperties(bool showLables, GARRATO.AyaNova.BLL.RootObjectTypes type)
        {
            // Only the phone slots differ per kind; any type other than these three leaves the
            // combos unchanged.
            switch (type)
            {
                case GARRATO.AyaNova.BLL.RootObjectTypes.Client:
                    SetPhoneDataValue(_cboPhone1, AyaNovaOL.Properties.Settings.Default.ClientPhone1);
                    SetPhoneDataValue(_cboPhone2, AyaNovaOL.Properties.Settings.Default.ClientPhone2);
                    SetPhoneDataValue(_cboPhone3, AyaNovaOL.Properties.Settings.Default.ClientPhone3);
                    SetPhoneDataValue(_cboPhone4, AyaNovaOL.Properties.Settings.Default.ClientPhone4);
                    SetPhoneDataValue(_cboPhone5, AyaNovaOL.Properties.Settings.Default.ClientPhone5);
                    break;
                case GARRATO.AyaNova.BLL.RootObjectTypes.HeadOffice:
                    SetPhoneDataValue(_cboPhone1, AyaNovaOL.Properties.Settings.Default.HeadOfficePhone1);
                    SetPhoneDataValue(_cboPhone2, AyaNovaOL.Properties.Settings.Default.HeadOfficePhone2);
                    SetPhoneDataValue(_cboPhone3, AyaNovaOL.Properties.Settings.Default.HeadOfficePhone3);
                    SetPhoneDataValue(_cboPhone4, AyaNovaOL.Properties.Settings.Default.HeadOfficePhone4);
                    SetPhoneDataValue(_cboPhone5, AyaNovaOL.Properties.Settings.Default.HeadOfficePhone5);
                    break;
                case GARRATO.AyaNova.BLL.RootObjectTypes.Vendor:
                    SetPhoneDataValue(_cboPhone1, AyaNovaOL.Properties.Settings.Default.VendorPhone1);
                    SetPhoneDataValue(_cboPhone2, AyaNovaOL.Properties.Settings.Default.VendorPhone2);
                    SetPhoneDataValue(_cboPhone3, AyaNovaOL.Properties.Settings.Default.VendorPhone3);
                    SetPhoneDataValue(_cboPhone4, AyaNovaOL.Properties.Settings.Default.VendorPhone4);
                    SetPhoneDataValue(_cboPhone5, AyaNovaOL.Properties.Settings.Default.VendorPhone5);
                    break;
            }
            // Only on first load does this restore the values shared by all kinds: both addresses,
            // the ignore-note flag and the selected kind. Setting a radio button here raises the
            // CheckedChanged handlers above: unchecking the shown kind (Client) saves what the
            // form shows, so its phone slots, the addresses and the flag are restored first.
            if (!showLables)
            {
                SetAddressDataValue(_cboPhysicalAddressEquals, AyaNovaOL.Properties.Settings.Default.PhysicalAddressEquals);
                SetAddressDataValue(_cboPostalAddressEquals, AyaNovaOL.Properties.Settings.Default.PostalAddressEquals);
                _chkIgnoreNote.Checked = AyaNovaOL.Properties.Settings.Default.IgnoreThisIsTheMailingAddress;
                // The kind is stored as an int. A value outside the three cases leaves Client, the
                // designer default, checked. For example, a stored HeadOffice unchecks Client,
                // which saves the just-restored Client values, and then loads the HeadOffice
                // slots.
                switch (AyaNovaOL.Properties.Settings.Default.RootObjectType)
                {
                    case (int)GARRATO.AyaNova.BLL.RootObjectTypes.Client:
                        _rbnClient.Checked = true;
                        break;
                    case (int)GARRATO.AyaNova.BLL.RootObjectTypes.HeadOffice:
                        _rbnHeadOffice.Checked = true;
                        break;
                    case (int)GARRATO.AyaNova.BLL.RootObjectTypes.Vendor:
                        _rbnVendor.Checked = true;
                        break;

                }
            }

            // This runs on both paths. When the stored kind is Client, no CheckedChanged event
            // fires because Client was already checked by the designer before the handlers were
            // attached, so this call is what sets the labels on load.
            InitializeLabels();


        }



        /// <summary>
        /// Saves the initial data the user has selected as the default
        /// </summary>
        private void SaveInitData(GARRATO.AyaNova.BLL.RootObjectTypes type)
        {

            // The combos' current selections go into the slots of the given kind. For the
            // unchecked-button case that is the kind that was shown until now.
            switch (type)
            {
                case GARRATO.AyaNova.BLL.RootObjectTypes.Client:
                    AyaNovaOL.Properties.Settings.Default.ClientPhone1 = (int)_cboPhone1.SelectedItem.DataValue;
                    AyaNovaOL.Properties.Settings.Default.ClientPhone2 = (int)_cboPhone2.SelectedItem.DataValue;
                    AyaNovaOL.Properties.Settings.Default.ClientPhone3 = (int)_cboPhone3.SelectedItem.DataValue;
                    AyaNovaOL.Properties.Settings.Default.ClientPhone4 = (int)_cboPhone4.SelectedItem.DataValue;
                    AyaNovaOL.Properties.Settings.Default.ClientPhone5 = (int)_cboPhone5.SelectedItem.DataValue;
                    break;
                case GARRATO.AyaNova.BLL.RootObjectTypes.HeadOffice:
                    AyaNovaOL.Properties.Settings.Default.HeadOfficePhone1 = (int)_cboPhone1.SelectedItem.DataValue;
                    AyaNovaOL.Properties.Settings.Default.HeadOfficePhone2 = (int)_cboPhone2.SelectedItem.DataValue;
                    AyaNovaOL.Properties.Settings.Default.HeadOfficePhone3 = (int)_cboPhone3.SelectedItem.DataValue;
                    AyaNovaOL.Properties.Settings.Default.HeadOfficePhone4 = (int)_cboPhone4.SelectedItem.DataValue;
                    AyaNovaOL.Properties.Settings.Default.HeadOfficePhone5 = (int)_cboPhone5.SelectedItem.DataValue;
                    break;
                case GARRATO.AyaNova.BLL.RootObjectTypes.Vendor:
                    AyaNovaOL.Properties.Settings.Default.VendorPhone1 = (int)_cboPhone1.SelectedItem.DataValue;
                    AyaNovaOL.Properties.Settings.Default.VendorPhone2 = (int)_cboPhone2.SelectedItem.DataValue;
                    AyaNovaOL.Properties.Settings.Default.VendorPhone3 = (int)_cboPhone3.SelectedItem.DataValue;
                    AyaNovaOL.Properties.Settings.Default.VendorPhone4 = (int)_cboPhone4.SelectedItem.DataValue;
                    AyaNovaOL.Properties.Settings.Default.VendorPhone5 = (int)_cboPhone5.SelectedItem.DataValue;
                    break;
            }

            // These shared values are rewritten on every call, whichever kind is passed in.
            AyaNovaOL.Properties.Settings.Default.PhysicalAddressEquals = (int)_cboPhysicalAddressEquals.SelectedItem.DataValue;
            AyaNovaOL.Properties.Settings.Default.PostalAddressEquals = (int)_cboPostalAddressEquals.SelectedItem.DataValue;
            AyaNovaOL.Properties.Settings.Default.IgnoreThisIsTheMailingAddress = _chkIgnoreNote.Checked;

            // This marks that a mapping has been stored, and Save then persists all changed
            // settings at once.
            AyaNovaOL.Properties.Settings.Default.FieldsMapped = true;
            AyaNovaOL.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Selects the item in the UltraComboEditor that was matched by the DataValue
        /// </summary>
        /// <param name="combo"></param>
        /// <param name="val"></param>
        private void SetPhoneDataValue(UltraComboEditor combo, int val)
        {
            // This is a linear scan that selects the first item whose enum value equals val. If
            // nothing matches, the previous selection is left in place.
            foreach (ValueListItem item in combo.Items)
            {
                if ((AYOLPhoneNumberType)item.DataValue == (AYOLPhoneNumberType)val)
                {
                    combo.SelectedItem = item;
                    break;
                }
            }
        }

        /// <summary>
        /// Selects the item in the UltraComboEditor that was matched by the DataValue
        /// </summary>
        /// <param name="combo"></param>
        /// <param name="val"></param>
        private void SetAddressDataValue(UltraComboEditor combo, int val)
        {
            // This is the same scan as SetPhoneDataValue, but it compares as AYOLAddressType for
            // the two address combos.
            foreach (ValueListItem item in combo.Items)
            {
                if ((AYOLAddressType)item.DataValue == (AYOLAddressType)val)
                {
                    combo.SelectedItem = item;
                    break;
                }
            }
        }

        /// <summary>
        /// This releases the container's components, if any, before the base form disposes its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer code sets Client's Checked before its CheckedChanged handler is attached,
        /// so no save or load runs while the form is being built.
        /// </summary>
        private void InitializeComponent()
        {
            this._chkIgnoreNote = new System.Windows.Forms.CheckBox();
            this._lblPhone5Equals = new System.Windows.Forms.Label();
            this._cboPhone5 = new GARRATO.WinForm.Controls.GZUltraComboEditor();
            this._lblPhone5 = new System.Windows.Forms.Label();
            this._lblPhone4Equals = new System.Windows.Forms.Label();
            this._cboPhone4 = new GARRATO.WinForm.Controls.GZUltraComboEditor();
            this._lblPhone4 = new System.Windows.Forms.Label();
            this._lblPhone3Equals = new System.Windows.Forms.Label();
            this._cboPhone3 = new GARRATO.WinForm.Controls.GZUltraComboEditor();
            this._lblPhone3 = new System.Windows.Forms.Label();
            this._lblPhone2Equals = new System.Windows.Forms.Label();
            this._cboPhone2 = new GARRATO.WinForm.Controls.GZUltraComboEditor();
            this._lblPhone2 = new System.Windows.Forms.Label();
            this._lblPhysicalAddressHeader = new System.Windows.Forms.Label();
            this._lblPostalAddressHeader = new System.Windows.Forms.Label();
            this._lblDefaults = new System.Windows.Forms.Label();
            this._lblPhone1Equals = new System.Windows.Forms.Label();
            this._cboPhone1 = new GARRATO.WinForm.Controls.GZUltraComboEditor();
            this._lblPhone1 = new System.Windows.Forms.Label();
            this._lblPostalEquals = new System.Windows.Forms.Label();
            this._cboPostalAddressEquals = new GARRATO.WinForm.Controls.GZUltraComboEditor();
            this._lblPostalAddress = new System.Windows.Forms.Label();
            this._lblPhysicalEquals = new System.Windows.Forms.Label();
            this._cboPhysicalAddressEquals = new GARRATO.WinForm.Controls.GZUltraComboEditor();
            this._lblPhysicalAddress = new System.Windows.Forms.Label();
            this._grpObjectType = new System.Windows.Forms.GroupBox();
            this._rbnVendor = new System.Windows.Forms.RadioButton();
            this._rbnHeadOffice = new System.Windows.Forms.RadioButton();
            this._rbnClient = new System.Windows.Forms.RadioButton();
            this._btnOK = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this._cboPhone5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._cboPhone4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._cboPhone3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._cboPhone2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._cboPhone1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._cboPostalAddressEquals)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._cboPhysicalAddressEquals)).BeginInit();
            this._grpObjectType.SuspendLayout();
            this.SuspendLayout();
            // 
            // _chkIgnoreNote
            // 
            this._chkIgnoreNote.AutoSize = true;
            this._chkIgnoreNote.Location = new System.Drawing.Point(33, 54);
            this._chkIgnoreNote.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this._chkIgnoreNote.Name = "_chkIgnoreNote";
            this._chkIgnoreNote.Size = new System.Drawing.Size(394, 21);
            this._chkIgnoreNote.TabIndex = 159;
            this._chkIgnoreNote.Text = "Ignore the \"This is the mailing address\" note";
            this._chkIgnoreNote.UseVisualStyleBackColor = true;
            // 
            // _lblPhone5Equals
            // 
            this._lblPhone5Equals.AutoSize = true;
            this._lblPhone5Equals.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblPhone5Equals.Location = new System.Drawing.Point(325, 466);
            this._lblPhone5Equals.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblPhone5Equals.Name = "_lblPhone5Equals";
            this._lblPhone5Equals.Size = new System.Drawing.Size(35, 17);
            this._lblPhone5Equals.TabIndex = 158;
            this._lblPhone5Equals.Text = "=";
            // 
            // _cboPhone5
            // 
            this._cboPhone5.AllowEmptySelection = false;
            this._cboPhone5.Location = new System.Drawing.Point(33, 457);
            this._cboPhone5.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this._cboPhone5.Name = "_cboPhone5";
            this._cboPhone5.Size = new System.Drawing.Size(289, 24);
            this._cboPhone5.TabIndex = 157;
            // 
            // _lblPhone5
            // 
            this._lblPhone5.AutoSize = true;
            this._lblPhone5.Location = new System.Drawing.Point(371, 466);
            this._lblPhone5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblPhone5.Name = "_lblPhone5";
            this._lblPhone5.Size = new System.Drawing.Size(156, 17);
            this._lblPhone5.TabIndex = 156;
            this._lblPhone5.Text = "Phone 5";
            // 
            // _lblPhone4Equals
            // 
            this._lblPhone4Equals.AutoSize = true;
            this._lblPhone4Equals.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblPhone4Equals.Location = new System.Drawing.Point(325, 433);
            this._lblPhone4Equals.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblPhone4Equals.Name = "_lblPhone4Equals";
            this._lblPhone4Equals.Size = new System.Drawing.Size(35, 17);
            this._lblPhone4Equals.TabIndex = 155;
            this._lblPhone4Equals.Text = "=";
            // 
            // _cboPhone4
            // 
            this._cboPhone4.AllowEmptySelection = false;
            this._cboPhone4.Location = new System.Drawing.Point(33, 423);
            this._cboPhone4.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this._cboPhone4.Name = "_cboPhone4";
            this._cboPhone4.Size = new System.Drawing.Size(289, 24);
            this._cboPhone4.TabIndex = 154;
            // 
            // _lblPhone4
            // 
            this._lblPhone4.AutoSize = true;
            this._lblPhone4.Location = new System.Drawing.Point(371, 433);
            this._lblPhone4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblPhone4.Name = "_lblPhone4";
            this._lblPhone4.Size = new System.Drawing.Size(156, 17);
            this._lblPhone4.TabIndex = 153;
            this._lblPhone4.Text = "Phone 4";
            // 
            // _lblPhone3Equals
            // 
            this._lblPhone3Equals.AutoSize = true;
            this._lblPhone3Equals.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblPhone3Equals.Location = new System.Drawing.Point(325, 400);
            this._lblPhone3Equals.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblPhone3Equals.Name = "_lblPhone3Equals";
            this._lblPhone3Equals.Size = new System.Drawing.Size(35, 17);
            this._lblPhone3Equals.TabIndex = 152;
            this._lblPhone3Equals.Text = "=";
            // 
            // _cboPhone3
            // 
            this._cboPhone3.AllowEmptySelection = false;
            this._cboPhone3.Location = new System.Drawing.Point(33, 390);
            this._cboPhone3.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this._cboPhone3.Name = "_cboPhone3";
            this._cboPhone3.Size = new System.Drawing.Size(289, 24);
            this._cboPhone3.TabIndex = 151;
            // 
            // _lblPhone3
            // 
            this._lblPhone3.AutoSize = true;
            this._lblPhone3.Location = new System.Drawing.Point(371, 400);
            this._lblPhone3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblPhone3.Name = "_lblPhone3";
            this._lblPhone3.Size = new System.Drawing.Size(156, 17);
            this._lblPhone3.TabIndex = 150;
            this._lblPhone3.Text = "Phone 3";
            // 
            // _lblPhone2Equals
            // 
            this._lblPhone2Equals.AutoSize = true;
            this._lblPhone2Equals.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblPhone2Equals.Location = new System.Drawing.Point(325, 367);
            this._lblPhone2Equals.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblPhone2Equals.Name = "_lblPhone2Equals";
            this._lblPhone2Equals.Size = new System.Drawing.Size(35, 17);
            this._lblPhone2Equals.TabIndex = 149;
            this._lblPhone2Equals.Text = "=";
            // 
            // _cboPhone2
            // 
            this._cboPhone2.AllowEmptySelection = false;
            this._cboPhone2.Location = new System.Drawing.Point(33, 357);
            this._cboPhone2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this._cboPhone2.Name = "_cboPhone2";
            this._cboPhone2.Size = new System.Drawing.Size(289, 24);
            this._cboPhone2.TabIndex = 148;
            // 
            // _lblPhone2
            // 
            this._lblPhone2.AutoSize = true;
            this._lblPhone2.Location = new System.Drawing.Point(371, 367);
            this._lblPhone2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblPhone2.Name = "_lblPhone2";
            this._lblPhone2.Size = new System.Drawing.Size(156, 17);
            this._lblPhone2.TabIndex = 147;
            this._lblPhone2.Text = "Phone 2";
            // 
            // _lblPhysicalAddressHeader
            // 
            this._lblPhysicalAddressHeader.AutoSize = true;
            this._lblPhysicalAddressHeader.Location = new System.Drawing.Point(35, 151);
            this._lblPhysicalAddressHeader.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblPhysicalAddressHeader.Name = "_lblPhysicalAddressHeader";
            this._lblPhysicalAddressHeader.Size = new System.Drawing.Size(230, 17);
            this._lblPhysicalAddressHeader.TabIndex = 146;
            this._lblPhysicalAddressHeader.Text = "Physical address";
            // 
            // _lblPostalAddressHeader
            // 
            this._lblPostalAddressHeader.AutoSize = true;
            this._lblPostalAddressHeader.Location = new System.Drawing.Point(35, 90);
            this._lblPostalAddressHeader.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblPostalAddressHeader.Name = "_lblPostalAddressHeader";
            this._lblPostalAddressHeader.Size = new System.Drawing.Size(181, 17);
            this._lblPostalAddressHeader.TabIndex = 145;
            this._lblPostalAddressHeader.Text = "Postal address";
            // 
            // _lblDefaults
            // 
            this._lblDefaults.AutoSize = true;
            this._lblDefaults.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblDefaults.Location = new System.Drawing.Point(35, 25);
            this._lblDefaults.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblDefaults.Name = "_lblDefaults";
            this._lblDefaults.Size = new System.Drawing.Size(138, 17);
            this._lblDefaults.TabIndex = 143;
            this._lblDefaults.Text = "Default mapping";
            // 
            // _lblPhone1Equals
            // 
            this._lblPhone1Equals.AutoSize = true;
            this._lblPhone1Equals.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblPhone1Equals.Location = new System.Drawing.Point(325, 334);
            this._lblPhone1Equals.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblPhone1Equals.Name = "_lblPhone1Equals";
            this._lblPhone1Equals.Size = new System.Drawing.Size(35, 17);
            this._lblPhone1Equals.TabIndex = 142;
            this._lblPhone1Equals.Text = "=";
            // 
            // _cboPhone1
            // 
            this._cboPhone1.AllowEmptySelection = false;
            this._cboPhone1.Location = new System.Drawing.Point(33, 324);
            this._cboPhone1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this._cboPhone1.Name = "_cboPhone1";
            this._cboPhone1.Size = new System.Drawing.Size(289, 24);
            this._cboPhone1.TabIndex = 141;
            // 
            // _lblPhone1
            // 
            this._lblPhone1.AutoSize = true;
            this._lblPhone1.Location = new System.Drawing.Point(371, 334);
            this._lblPhone1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblPhone1.Name = "_lblPhone1";
            this._lblPhone1.Size = new System.Drawing.Size(156, 17);
            this._lblPhone1.TabIndex = 140;
            this._lblPhone1.Text = "Phone 1";
            // 
            // _lblPostalEquals
            // 
            this._lblPostalEquals.AutoSize = true;
            this._lblPostalEquals.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblPostalEquals.Location = new System.Drawing.Point(215, 123);
            this._lblPostalEquals.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblPostalEquals.Name = "_lblPostalEquals";
            this._lblPostalEquals.Size = new System.Drawing.Size(35, 17);
            this._lblPostalEquals.TabIndex = 139;
            this._lblPostalEquals.Text = "=";
            // 
            // _cboPostalAddressEquals
            // 
            this._cboPostalAddressEquals.AllowEmptySelection = false;
            this._cboPostalAddressEquals.Location = new System.Drawing.Point(33, 113);
            this._cboPostalAddressEquals.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this._cboPostalAddressEquals.Name = "_cboPostalAddressEquals";
            this._cboPostalAddressEquals.Size = new System.Drawing.Size(176, 24);
            this._cboPostalAddressEquals.TabIndex = 138;
            // 
            // _lblPostalAddress
            // 
            this._lblPostalAddress.AutoSize = true;
            this._lblPostalAddress.Location = new System.Drawing.Point(260, 123);
            this._lblPostalAddress.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblPostalAddress.Name = "_lblPostalAddress";
            this._lblPostalAddress.Size = new System.Drawing.Size(251, 17);
            this._lblPostalAddress.TabIndex = 137;
            this._lblPostalAddress.Text = "Postal address";
            // 
            // _lblPhysicalEquals
            // 
            this._lblPhysicalEquals.AutoSize = true;
            this._lblPhysicalEquals.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblPhysicalEquals.Location = new System.Drawing.Point(215, 182);
            this._lblPhysicalEquals.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblPhysicalEquals.Name = "_lblPhysicalEquals";
            this._lblPhysicalEquals.Size = new System.Drawing.Size(35, 17);
            this._lblPhysicalEquals.TabIndex = 136;
            this._lblPhysicalEquals.Text = "=";
            // 
            // _cboPhysicalAddressEquals
            // 
            this._cboPhysicalAddressEquals.AllowEmptySelection = false;
            this._cboPhysicalAddressEquals.Location = new System.Drawing.Point(33, 172);
            this._cboPhysicalAddressEquals.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this._cboPhysicalAddressEquals.Name = "_cboPhysicalAddressEquals";
            this._cboPhysicalAddressEquals.Size = new System.Drawing.Size(176, 24);
            this._cboPhysicalAddressEquals.TabIndex = 135;
            // 
            // _lblPhysicalAddress
            // 
            this._lblPhysicalAddress.AutoSize = true;
            this._lblPhysicalAddress.Location = new System.Drawing.Point(260, 182);
            this._lblPhysicalAddress.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblPhysicalAddress.Name = "_lblPhysicalAddress";
            this._lblPhysicalAddress.Size = new System.Drawing.Size(264, 17);
            this._lblPhysicalAddress.TabIndex = 134;
            this._lblPhysicalAddress.Text = "Physical address";
            // 
            // _grpObjectType
            // 
            this._grpObjectType.Controls.Add(this._rbnVendor);
            this._grpObjectType.Controls.Add(this._rbnHeadOffice);
            this._grpObjectType.Controls.Add(this._rbnClient);
            this._grpObjectType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._grpObjectType.Location = new System.Drawing.Point(33, 246);
            this._grpObjectType.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this._grpObjectType.Name = "_grpObjectType";
            this._grpObjectType.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this._grpObjectType.Size = new System.Drawing.Size(568, 59);
            this._grpObjectType.TabIndex = 160;
            this._grpObjectType.TabStop = false;
            this._grpObjectType.Text = "Object type";
            // 
            // _rbnVendor
            // 
            this._rbnVendor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._rbnVendor.AutoSize = true;
            this._rbnVendor.Location = new System.Drawing.Point(421, 23);
            this._rbnVendor.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this._rbnVendor.Name = "_rbnVendor";
            this._rbnVendor.Size = new System.Drawing.Size(163, 26);
            this._rbnVendor.TabIndex = 14;
            this._rbnVendor.Text = "Vendor";
            this._rbnVendor.UseVisualStyleBackColor = true;
            this._rbnVendor.CheckedChanged += new System.EventHandler(this._rbnVendor_CheckedChanged);
            // 
            // _rbnHeadOffice
            // 
            this._rbnHeadOffice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._rbnHeadOffice.AutoSize = true;
            this._rbnHeadOffice.Location = new System.Drawing.Point(193, 23);
            this._rbnHeadOffice.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this._rbnHeadOffice.Name = "_rbnHeadOffice";
            this._rbnHeadOffice.Size = new System.Drawing.Size(201, 26);
            this._rbnHeadOffice.TabIndex = 13;
            this._rbnHeadOffice.Text = "Head office";
            this._rbnHeadOffice.UseVisualStyleBackColor = true;
            this._rbnHeadOffice.CheckedChanged += new System.EventHandler(this._rbnHeadOffice_CheckedChanged);
            // 
            // _rbnClient
            // 
            this._rbnClient.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._rbnClient.AutoSize = true;
            this._rbnClient.Checked = true;
            this._rbnClient.Location = new System.Drawing.Point(8, 23);
            this._rbnClient.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this._rbnClient.Name = "_rbnClient";
            this._rbnClient.Size = new System.Drawing.Size(148, 26);
            this._rbnClient.TabIndex = 12;
            this._rbnClient.TabStop = true;
            this._rbnClient.Text = "Client";
            this._rbnClient.UseVisualStyleBackColor = true;
            this._rbnClient.CheckedChanged += new System.EventHandler(this._rbnClient_CheckedChanged);
            // 
            // _btnOK
            // 
            this._btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnOK.Image = AyaNovaOL.Properties.Resources.OK24;
            this._btnOK.Location = new System.Drawing.Point(509, 555);
            this._btnOK.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(75, 43);
            this._btnOK.TabIndex = 162;
            this._btnOK.Click += new System.EventHandler(this._btnOK_Click);
            // 
            // _btnCancel
            // 
            this._btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnCancel.Image = AyaNovaOL.Properties.Resources.Cancel24;
            this._btnCancel.Location = new System.Drawing.Point(33, 555);
            this._btnCancel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 43);
            this._btnCancel.TabIndex = 161;
            this._btnCancel.Click += new System.EventHandler(this._btnCancel_Click);
            // 
            // MapPhoneAddress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(617, 613);
            this.Controls.Add(this._btnOK);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._grpObjectType);
            this.Controls.Add(this._chkIgnoreNote);
            this.Controls.Add(this._lblPhone5Equals);
            this.Controls.Add(this._cboPhone5);
            this.Controls.Add(this._lblPhone5);
            this.Controls.Add(this._lblPhone4Equals);
            this.Controls.Add(this._cboPhone4);
            this.Controls.Add(this._lblPhone4);
            this.Controls.Add(this._lblPhone3Equals);
            this.Controls.Add(this._cboPhone3);
            this.Controls.Add(this._lblPhone3);
            this.Controls.Add(this._lblPhone2Equals);
            this.Controls.Add(this._cboPhone2);
            this.Controls.Add(this._lblPhone2);
            this.Controls.Add(this._lblPhysicalAddressHeader);
            this.Controls.Add(this._lblPostalAddressHeader);
            this.Controls.Add(this._lblDefaults);
            this.Controls.Add(this._lblPhone1Equals);
            this.Controls.Add(this._cboPhone1);
            this.Controls.Add(this._lblPhone1);
            this.Controls.Add(this._lblPostalEquals);
            this.Controls.Add(this._cboPostalAddressEquals);
            this.Controls.Add(this._lblPostalAddress);
            this.Controls.Add(this._lblPhysicalEquals);
            this.Controls.Add(this._cboPhysicalAddressEquals);
            this.Controls.Add(this._lblPhysicalAddress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "MapPhoneAddress";
            this.Text = "Map phone numbers and addresses";
            this.Load += new System.EventHandler(this.MapPhoneAddress_Load);
            ((System.ComponentModel.ISupportInitialize)(this._cboPhone5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._cboPhone4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._cboPhone3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._cboPhone2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._cboPhone1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._cboPostalAddressEquals)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._cboPhysicalAddressEquals)).EndInit();
            this._grpObjectType.ResumeLayout(false);
            this._grpObjectType.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
