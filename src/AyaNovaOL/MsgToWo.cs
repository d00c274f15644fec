/*
 * A dialog for editing a work order and one of its items, through bound controls spread over three
 * tabs and a grid of the item's scheduled users. The caller must assign mWorkorder and
 * mWorkorderItem before the form loads, because every load step reads them. On Load the form
 * localizes itself, sets its title, fetches the rate and user lists, fills the combo boxes, and
 * then binds the controls. The grid layout is built once, on its first InitializeLayout that has
 * columns. That build uses the lists fetched on Load to make drop-downs for the rate and user
 * columns. Closing asks the user to save, unless the form was closed with the cancel button.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace AyaNovaOL {
	using BLL = GARRATO.AyaNova.BLL;

	public partial class MsgToWo : System.Windows.Forms.Form {

        #region Private Vars
        /// <summary>
        /// Rates offered in the grid's rate column, filled by GetRatesLists and read by
        /// BindGridsAndLists, so it must be loaded before the grid layout is built.
        /// </summary>
        private BLL.RatePickList mWorkorderServicesCollection;
		/// <summary>
		/// Scheduleable users fetched once per load; the user column's drop-down and its lookup of
		/// missing users both search this list.
		/// </summary>
		private BLL.UserListScheduleable mScheduledUsersComboDataBindingCollection;
		/// <summary>
		/// Set only by the cancel button, so that Form_Closing skips the save prompt and lets the
		/// form close.
		/// </summary>
		private bool mFormClosingCancel;
		private bool mBinding;
		/// <summary>
		/// Makes the grid layout build run once, even if the grid raises InitializeLayout again
		/// when its data source changes.
		/// </summary>
		private bool mGridLayoutLoaded;
		private System.ComponentModel.IContainer components;
		Label lblNameAndAddress;
		ComboBox cmbClientID;
		Label lblClientID;
		Button btnOk;
		Button btnCancel;
		TextBox txtNameAndAddress;
		TextBox txtContactName;
		Label lblContactName;
		Label lblPurchaseOrderNumber;
		TextBox txtPurchaseOrderNumber;
		Label lblClientSAN;
		TextBox txtClientSAN;
		CheckBox chkClientWaitsForService;
		ComboBox cmbServiceStatus;
		Label lblWorkorderStatus;
		Label lblNotes;
		TextBox txtNotes;
		ComboBox cmbClientAgent;
		Label lblClientAgentID;
		Infragistics.Win.UltraWinEditors.UltraDateTimeEditor edTargetDate;
		Label lblClientDateIn;
		Label lblClientDateOut;
		Infragistics.Win.UltraWinEditors.UltraDateTimeEditor edClientDateOut;
		ErrorProvider ep;
		CheckBox chkCloseServicedUnits;
        TabControl tbMain;
        TabPage tabPage1;
        TabPage tabPage2;
        TabPage tabPage3;
        Label lblNotesDescription;
        TextBox txtNotesDescription;
        Label lblClientLineItem;
        TextBox txtUnitAsAppliesTo;
        Label lblItemDueDate;
        Infragistics.Win.UltraWinEditors.UltraDateTimeEditor edItemDueDate;
        ComboBox cmbErrorState;
        Label lblErrorState;
        ComboBox cmbWorkorderType;
        Label lblWorkorderType;
        ComboBox cmbPriority;
        Label lblPriority;
        CheckBox chkWarranty;
        ComboBox cmbTerms;
        Label lblTerms;
        ComboBox cmbClientUnitID;
        Label lblClientUnitID;
        Infragistics.Win.UltraWinGrid.UltraGrid gridItems;
        ToolTip ttServiceGridBrokenRulesText;
        /// <summary>
        /// A hidden date editor that is reused as the editor component for both scheduled date
        /// columns in the grid.
        /// </summary>
        Infragistics.Win.UltraWinEditors.UltraDateTimeEditor mWorkorderItemDueDateEditor;
        Button btnDebugBrokenRules;
        /// <summary>
        /// Holds whatever text the caller assigns through EmailText.
        /// </summary>
        string mEmailText;

        #endregion

        #region constructor

        public MsgToWo()
		{
            //--Standard windows initialization
			InitializeComponent();
			
			// Set after InitializeComponent so that this resource icon replaces any icon the
			// designer assigned.
			this.Icon = Properties.Resources.ServiceWorkorder16icon;
		}

        #endregion



        #region things for OLMail

		/// <summary>
		/// Picks the rate list that matches the work order: a template gets every active rate;
		/// otherwise a contract that resolves gives a contract-specific list, and no contract gives
		/// the general list.
		/// </summary>
		void GetRatesLists()
		{
			if (mWorkorder.IsTemplate)
			{
				mWorkorderServicesCollection = BLL.RatePickList.GetListAllActiveRates();
			}
			else
			{
				// ContractResolved is only checked for null here; the list itself is fetched by
				// the resolved contract ID.
				BLL.Contract c = mWorkorder.ContractResolved();

				if (c == null)
					mWorkorderServicesCollection = BLL.RatePickList.GetList(true);
				else
					mWorkorderServicesCollection = BLL.RatePickList.GetListWithContract(mWorkorder.ContractIDResolved());
			}

			// Users are fetched on every call, whatever the work order is.
			mScheduledUsersComboDataBindingCollection = BLL.UserListScheduleable.GetList();
		}

        public string EmailText 
        {
            get { return mEmailText; }
            set { mEmailText = value; }
        }

        #endregion


        #region populate combo lists
		/// <summary>
		/// Each combo gets a Guid-keyed dictionary whose first entry is Guid.Empty mapped to the
		/// not-applicable text, so an empty ID shows as "not applicable". A pick-list row with an
		/// empty or repeated ID would make Dictionary.Add throw.
		/// </summary>
		private void PopulateComboLists()
		{
			System.Collections.Generic.Dictionary<Guid, string> d = new System.Collections.Generic.Dictionary<Guid, string>();
			d.Add(Guid.Empty, Formatting.ItemNotApplicableString);

			foreach (BLL.ClientPickList.ClientPickListInfo i in BLL.ClientPickList.GetList(true))
			{
				d.Add(i.ID, i.Name);
			}

			// A BindingSource over a Dictionary exposes KeyValuePair items, which is why
			// ValueMember is "Key" and DisplayMember is "Value".
			cmbClientID.DataSource = new System.Windows.Forms.BindingSource(d, "");
			cmbClientID.ValueMember = "Key";
			cmbClientID.DisplayMember = "Value";

			BLL.GenericNVList nvl = BLL.GenericNVList.GetList("LU_ClientAgent", "ID", "Name", true, false, false);
			
			Dictionary<Guid, string> d2 = new Dictionary<Guid, string>();
			d2.Add(Guid.Empty, Formatting.ItemNotApplicableString);
			foreach (System.Collections.DictionaryEntry de in nvl.BindableList)
			{
                // The name/value list gives untyped keys, so each one goes through ToString and is
                // parsed as a Guid; a key that is not Guid text throws FormatException.
                d2.Add(new Guid(de.Key.ToString()), de.Value.ToString());
			}

			cmbClientAgent.DataSource = new System.Windows.Forms.BindingSource(d2, "");
			cmbClientAgent.ValueMember = "Key";
			cmbClientAgent.DisplayMember = "Value";




			//Service Status
			BLL.WorkorderStatusPickList wospl = BLL.WorkorderStatusPickList.GetList();
			// Status and error state share one fetched pick list, but each combo gets its own
			// dictionary and BindingSource so that their selections stay independent.
			Dictionary<Guid, string> d3 = new Dictionary<Guid, string>();
			d3.Add(Guid.Empty, Formatting.ItemNotApplicableString);
			foreach (BLL.WorkorderStatusPickList.WorkorderStatusPickListInfo i in wospl)
			{
				d3.Add(i.ID, i.Name);
			}

			cmbServiceStatus.DataSource = new System.Windows.Forms.BindingSource(d3, "");
			cmbServiceStatus.ValueMember = "Key";
			cmbServiceStatus.DisplayMember = "Value";

			//Error State
			Dictionary<Guid, string> d3b = new Dictionary<Guid, string>();
			d3b.Add(Guid.Empty, Formatting.ItemNotApplicableString);
			foreach (BLL.WorkorderStatusPickList.WorkorderStatusPickListInfo i in wospl)
			{
				d3b.Add(i.ID, i.Name);
			}

			cmbErrorState.DataSource = new System.Windows.Forms.BindingSource(d3b, "");
			cmbErrorState.ValueMember = "Key";
			cmbErrorState.DisplayMember = "Value";


            //Priority
            BLL.PriorityPickList pp = BLL.PriorityPickList.GetList();
			Dictionary<Guid, string> d4 = new Dictionary<Guid, string>();
			d4.Add(Guid.Empty, Formatting.ItemNotApplicableString);
			foreach (BLL.PriorityPickList.PriorityPickListInfo i in pp)
			{
				d4.Add(i.ID, i.Name);
			}

			cmbPriority.DataSource = new System.Windows.Forms.BindingSource(d4, "");
			cmbPriority.ValueMember = "Key";
			cmbPriority.DisplayMember = "Value";

            //WO type 
            BLL.WorkorderItemTypePickList wotpl = BLL.WorkorderItemTypePickList.GetList();
            Dictionary<Guid, string> d5 = new Dictionary<Guid, string>();
            d5.Add(Guid.Empty, Formatting.ItemNotApplicableString);
            foreach (BLL.WorkorderItemTypePickList.WorkorderItemTypePickListInfo i in wotpl)
            {
                d5.Add(i.ID, i.Name);
            }

            cmbWorkorderType.DataSource = new System.Windows.Forms.BindingSource(d5, "");
            cmbWorkorderType.ValueMember = "Key";
            cmbWorkorderType.DisplayMember = "Value";


            //unit related combo based on client
            BLL.UnitPickList upl = BLL.UnitPickList.GetListByClient(mWorkorder.ClientID);
            Dictionary<Guid, string> d6 = new Dictionary<Guid, string>();
            d6.Add(Guid.Empty, Formatting.ItemNotApplicableString);
            foreach (BLL.UnitPickList.UnitPickListInfo u in upl)
            {
                // Units show the text from UnitName() rather than a plain name field.
                d6.Add(u.ID, u.UnitName());
            }

            cmbClientUnitID.DataSource = new System.Windows.Forms.BindingSource(d6, "");
            cmbClientUnitID.ValueMember = "Key";
            cmbClientUnitID.DisplayMember = "Value";

            //Terms/conditions
            BLL.GenericNVList tc = BLL.GenericNVList.GetList("LU_ClientAgent", "ID", "Name", true, false, false);

            Dictionary<Guid, string> d7 = new Dictionary<Guid, string>();
            d7.Add(Guid.Empty, Formatting.ItemNotApplicableString);
            foreach (System.Collections.DictionaryEntry de in tc.BindableList)
            {
                d7.Add(new Guid(de.Key.ToString()), de.Value.ToString());
            }

            cmbTerms.DataSource = new System.Windows.Forms.BindingSource(d7, "");
            cmbTerms.ValueMember = "Key";
            cmbTerms.DisplayMember = "Value";
		}

        #endregion

        #region Bindings
		/// <summary>
		/// Wires the controls to the work order, to its service and to the selected item. mBinding
		/// is set for the length of the wiring. Call this after PopulateComboLists, because
		/// SelectedValue bindings need the combo data sources to exist.
		/// </summary>
		private void SetupDataBindings()
		{
			mBinding = true;
			// Any later change in the broken-rules list refreshes the error icons on the form.
			mWorkorder.GetBrokenRulesCollection().ListChanged += new System.ComponentModel.ListChangedEventHandler(this.BrokenRulesCollection_ListChanged);

			//name and address across the top
			txtNameAndAddress.Text = mWorkorder.NameAndAddress;

			Util.BindField(txtNotes, "Text", mWorkorder, "Notes");
			Util.BindField(txtPurchaseOrderNumber, "Text", mWorkorder, "PurchaseOrderNumber");
			Util.BindField(txtClientSAN, "Text", mWorkorder, "ClientSAN");
			Util.BindField(txtContactName, "Text", mWorkorder, "ContactName");
            Util.BindField(txtNotesDescription, "Text", mWorkorderItem, "Notes");
            Util.BindField(txtUnitAsAppliesTo, "Text", mWorkorderItem, "AppliesTo");
            Util.BindField(cmbClientAgent, "SelectedValue", mWorkorder, "UserID");
			Util.BindField(cmbClientID, "SelectedValue", mWorkorder, "ClientID");
			Util.BindField(cmbServiceStatus, "SelectedValue", mWorkorder.WorkorderService, "StatusID");
            Util.BindField(cmbErrorState, "SelectedValue", mWorkorderItem, "StatusID");
            Util.BindField(cmbPriority, "SelectedValue", mWorkorderItem, "PriorityID");
            Util.BindField(cmbWorkorderType, "SelectedValue", mWorkorderItem, "TypeID");
            Util.BindField(cmbClientUnitID, "SelectedValue", mWorkorderItem, "UnitID");
            Util.BindField(cmbTerms, "SelectedValue", mWorkorderItem, "TermsID");
            Util.BindField(chkClientWaitsForService, "Checked", mWorkorder, "ClientWaitsForService");
            Util.BindField(chkWarranty, "Checked", mWorkorderItem, "Warranty");

			//setup MaxLength attribute of WO fields
			txtNotes.MaxLength = 255;
			txtContactName.MaxLength = 255;
			txtPurchaseOrderNumber.MaxLength = 255;
			txtClientSAN.MaxLength = 255;
			txtNotesDescription.MaxLength = 255;

            Util.BindField(edClientDateOut, "Value", mWorkorder.WorkorderService, "ClientDateOut");
            Util.BindField(edTargetDate, "Value", mWorkorder.WorkorderService, "TargetDate");
            Util.BindField(edItemDueDate, "Value", mWorkorderItem, "DueDate");
            // Binding the grid's DataSource to the item's scheduled users is what causes the grid
            // to raise InitializeLayout, which builds the layout.
            Util.BindField(gridItems, "DataSource", mWorkorderItem, "ScheduledUsers");
            Util.BindField(chkCloseServicedUnits, "Checked", mWorkorder, "WillWarrantyAtFinish");

            // Called directly with nulls so that rules already broken show as soon as binding
            // ends, before any list change happens.
            BrokenRulesCollection_ListChanged(null, null);
			mBinding = false;
		}

        private void BrokenRulesCollection_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            // The sender and event arguments are ignored, so the null call from SetupDataBindings
            // is allowed.
            Util.BrokenRuleFeedback(this, mWorkorder, ep);
        }
        #endregion

        #region Form_Load
        /// <summary>
        /// Order matters: rates must exist before the grid layout runs, the combos must be filled
        /// before binding, and binding itself triggers the grid layout build.
        /// </summary>
        private void Form_Load(System.Object sender, System.EventArgs e)
		{

			Util.Localize(this);
            // A non-zero service number is added to the title. For example, number 42 gives the
            // localized prefix, then the numbering prefix, then "42"; zero gives the prefix alone.
            if (mWorkorder.WorkorderService.ServiceNumber != 0)
            {
                this.Text = Util.LocaleText.GetLocalizedText(ANOLMsgs.MSGWO_MSG_FORMTITLE_PREFIX) + Formatting.PrefsServiceNumberPrefixText + mWorkorder.WorkorderService.ServiceNumber.ToString();
            }
            else
            {
                this.Text = Util.LocaleText.GetLocalizedText(ANOLMsgs.MSGWO_MSG_FORMTITLE_PREFIX);
            }

			GetRatesLists();
			this.PopulateComboLists();
			this.SetupDataBindings();

            // Subscribed on each load and removed in Form_Closing, so the handler stays only while
            // this form is open.
            System.Windows.Forms.Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);

		}

        /// <summary>
        /// Shows unhandled UI-thread exceptions in a message box. SerializationException is the one
        /// type that returns silently.
        /// </summary>
        public static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {

            if (e.Exception is System.Runtime.Serialization.SerializationException)
                return;

            System.Windows.Forms.DialogResult result;
            result = System.Windows.Forms.MessageBox.Show("There was an error in redisplaying the grid settings: " + e.Exception.Message + " --- " + e.Exception.StackTrace);


        }
        #endregion


		private BLL.Workorder mCurrentWorkorder;
		private BLL.WorkorderItem mCurrentWorkorderItem;
		/// <summary>
		/// Public property over the workorder field; the caller assigns it before showing the form.
		/// </summary>
		public BLL.Workorder mWorkorder
		{
			get
			{
				return mCurrentWorkorder;
			}
			set
			{
				mCurrentWorkorder = value;
			}
		}
		public BLL.WorkorderItem mWorkorderItem
		{
			get
			{
				return mCurrentWorkorderItem;
			}
			set
			{
				mCurrentWorkorderItem = value;
			}
		}
		

        #region Form_Closing
        /// <summary>
        /// With no cancel flag, a false result from the save prompt keeps the form open and leaves
        /// the thread-exception handler in place. Any other path removes the handler.
        /// </summary>
        private void Form_Closing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (!mFormClosingCancel && !PromptForSaveCancelOrExit(RecordActionType.PromptToSave))
            {
                e.Cancel = true;
                return;
            }

            // Removing uses a new delegate to the same static method, which matches the one added
            // in Form_Load and removes it.
            System.Windows.Forms.Application.ThreadException -= new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
        }
        #endregion


        #region Button State (Save/Abort)

        private void ControlContainer_Changed(object sender, System.EventArgs e)
        {
            // OK is enabled only when the work order reports that it is both savable and allowed
            // to be saved.
            btnOk.Enabled = mWorkorder.IsSavable &&
                            mWorkorder.IsSaveAllowed;

			this.Text = System.DateTime.Now.ToString();
        }


        #endregion

        #region Bind Grids/Lists

		/// <summary>
		/// Builds the rate column's drop-down. It starts from an empty entry and adds only
		/// selectable labor rates, sorted by name.
		/// </summary>
		private void BindGridsAndLists()
		{
			//------------------------ service ----------------------
            gridItems.DisplayLayout.Bands[0].Columns["ServiceRateService"].ValueList = null;
			Infragistics.Win.ValueList vlWorkorderServices = new Infragistics.Win.ValueList();
	

			
			vlWorkorderServices.ValueListItems.Add(Guid.Empty, Formatting.ItemNotApplicableString);
			foreach (BLL.RatePickList.RatePickListInfo l in mWorkorderServicesCollection)
			{
                // Rates that are not selectable or are not labor are skipped here, but they can
                // still come back below as gray entries.
                if (!l.Selectable || l.RateType != BLL.RateTypes.Labor)
                    continue;
                vlWorkorderServices.ValueListItems.Add(l.ID, l.Name);
			}
            vlWorkorderServices.SortStyle = Infragistics.Win.ValueListSortStyle.Ascending;

            //ADD ON ANY MISSING VALUES AS INVALID ITEMS TO THE LIST
            //this way they are visible and selectable (so the user can fix)
            foreach (BLL.WorkorderItem i in mWorkorder.WorkorderItems)
            {
                foreach (BLL.WorkorderItemScheduledUser u in i.ScheduledUsers)
                {
                    Infragistics.Win.ValueListItem valueItem = vlWorkorderServices.FindByDataValue(u.ServiceRateID);
                    if (valueItem == null)
                    {
                        // The name comes from the full rate collection, so the rate ID has to be
                        // present there.
                        Infragistics.Win.ValueListItem it = vlWorkorderServices.ValueListItems.Add(u.ServiceRateID, mWorkorderServicesCollection[u.ServiceRateID].Name);
                        it.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
                    }
                }
            }


			// With DropDownValidate the cell accepts only values that are in this list, which is
			// why the gray entries are needed for rows that already exist.
			gridItems.DisplayLayout.Bands[0].Columns["ServiceRateService"].ValueList = vlWorkorderServices;
			gridItems.DisplayLayout.Bands[0].Columns["ServiceRateService"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownValidate;
			gridItems.DisplayLayout.Bands[0].Columns["ServiceRateService"].AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;

		}

        #endregion


        //--------------------- Event Handlers we use-------------------------

        void mWorkorderServicesGrid_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            // Runs for each row the grid initializes and marks cells whose rules are broken.
            Util.GridShowBrokenRulesErrorIcons(e);
        }

        void mWorkorderServicesGrid_MouseEnterElement(object sender, Infragistics.Win.UIElementEventArgs e)
        {
            // Shows the broken-rule text in a balloon tooltip for whatever grid element the
            // pointer enters.
            Util.GridShowBrokenRulesToolTip(e, ttServiceGridBrokenRulesText);
        }



		#region Workorder Services Grid Stuff

        /// <summary>
        /// Returns early when the layout is already built, or when the band has no columns yet, so
        /// that a bind with no columns does not use up the one-time build.
        /// </summary>
        void mWorkorderServicesGrid_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
			if(mGridLayoutLoaded || gridItems.DisplayLayout.Bands[0].Columns.Count == 0)
				return;

            // Clicking a header sorts by one column. The add-new row sits at the top, and tabbing
            // out of it starts another new row.
            this.gridItems.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.gridItems.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.TemplateOnTopWithTabRepeat;

            Util.GridPreLocalize(ANOLMsgs.MODULENAME_OL, gridItems.DisplayLayout.Bands[0]);

  
			// A saved layout under this key is applied first; the visibility settings that follow
			// then override it.
			Util.FetchGridLayout("GridLayoutWorkOrderServices", "", gridItems);

            // Every column is hidden first, so only the columns named below are shown, whatever
            // the saved layout or the data source adds.
            foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn c in this.gridItems.DisplayLayout.Bands[0].Columns)
            {
                c.Hidden = true;
            }

            this.gridItems.DisplayLayout.Bands[0].Columns["PersonnelID"].Hidden = false;
			this.gridItems.DisplayLayout.Bands[0].Columns["ServiceRateService"].Hidden = false;
            // Templates hide the scheduled start column.
            this.gridItems.DisplayLayout.Bands[0].Columns["DateScheduledStart"].Hidden = mWorkorder.IsTemplate;
			this.gridItems.DisplayLayout.Bands[0].Columns["DateScheduledStart"].EditorComponent = this.mWorkorderItemDueDateEditor;

			this.gridItems.DisplayLayout.Bands[0].Columns["DateScheduledFinish"].Hidden = mWorkorder.IsTemplate;
			this.gridItems.DisplayLayout.Bands[0].Columns["DateScheduledFinish"].EditorComponent = this.mWorkorderItemDueDateEditor;

            this.gridItems.DisplayLayout.Bands[0].Columns["DateScheduledFinish"].Hidden = false;
            this.gridItems.DisplayLayout.Bands[0].Columns["DateScheduledFinish"].Format = "";//need blank format to show date and time

            Util.LocalizeGrid(this.gridItems);


			// Value lists are cleared from the layout before the rate and user lists are rebuilt
			// and set on their columns.
			this.gridItems.DisplayLayout.ValueLists.Clear();


			BindGridsAndLists();


			this.gridItems.DisplayLayout.Bands[0].Columns["PersonnelID"].ValueList = null;


			// The user drop-down has an empty "no selection" entry first, then active users only,
			// sorted.
			Infragistics.Win.ValueList vlServices = new Infragistics.Win.ValueList();
			vlServices.ValueListItems.Add(Guid.Empty, Util.NoSelectionString);
			foreach (BLL.UserListScheduleable.UserListScheduleableInfo u in mScheduledUsersComboDataBindingCollection)
			{
				if (u.Active == false)
					continue;

				vlServices.ValueListItems.Add(u.ID, u.Name(Util.GlobalSettings.DefaultScheduleableUserNameDisplayFormat));
			}
			vlServices.SortStyle = Infragistics.Win.ValueListSortStyle.Ascending;

			//ADD ON ANY MISSING VALUES AS INVALID ITEMS TO THE LIST
			//this way they are visible and selectable (so the user can fix)
			foreach (BLL.WorkorderItem i in mWorkorder.WorkorderItems)
			{
				foreach (BLL.WorkorderItemScheduledUser u in i.ScheduledUsers)
				{
					Infragistics.Win.ValueListItem valueItem = vlServices.FindByDataValue(u.UserID);
					if (valueItem == null)
					{
						foreach (BLL.UserListScheduleable.UserListScheduleableInfo li in mScheduledUsersComboDataBindingCollection)
						{
							if (li.ID == u.UserID)
							{
								Infragistics.Win.ValueListItem it = vlServices.ValueListItems.Add(li.ID, li.Name(Util.GlobalSettings.DefaultScheduleableUserNameDisplayFormat));
								it.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
							}
						}
					}
				}
			}

			this.gridItems.DisplayLayout.Bands[0].Columns["PersonnelID"].ValueList = vlServices;
			this.gridItems.DisplayLayout.Bands[0].Columns["PersonnelID"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownValidate;
			this.gridItems.DisplayLayout.Bands[0].Columns["PersonnelID"].AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;

			// Called only after every value list is set.
			Util.SetTextColumnsNullable(gridItems);

            // Rows get a delete button only while the work order can be edited; otherwise the
            // button is removed.
            if (mWorkorder.IsEditable == true)
                Util.GridAddDeleteButton(gridItems);
            else
                Util.GridRemoveDeleteButton(gridItems);

            // Set last, so an exception earlier in the build lets a later InitializeLayout try
            // again.
            mGridLayoutLoaded = true;
        }
        #endregion

        /// <summary>
        /// Blocks new rows on a closed or service-completed work order. Otherwise the row is added
        /// to the bound collection and the grid's own insert is cancelled, so the row appears once.
        /// </summary>
        void mWorkorderServicesGrid_BeforeRowInsert(object sender, Infragistics.Win.UltraWinGrid.BeforeRowInsertEventArgs e)
        {
            if (mWorkorder.Closed || mWorkorder.ServiceCompleted)
            {
                e.Cancel = true;
                return;
            }

            BLL.WorkorderItemScheduledUser newRowObject = mWorkorderItem.ScheduledUsers.Add(mWorkorderItem);
            e.Cancel = true; //don't allow the grid to insert a row since we already did this with the collection

        }

        /// <summary>
        /// Wired to the grid's cell-button click. Only the delete-button column acts, and it
        /// deletes the active row.
        /// </summary>
        void mWorkorderServicesGrid_CellChange(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            if (e.Cell.Column.Key == "AYANOVADELETEBUTTONCOLUMN")
            {
                bool result = gridItems.DisplayLayout.ActiveRow.Delete();
            }
        }

        /// <summary>
        /// Hidden debug button that shows the dirty fields, the save flags and the broken rules in
        /// a message box.
        /// </summary>
        void btnDebugBrokenRules_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.DialogResult result;
            result = System.Windows.Forms.MessageBox.Show(
					"Is dirty: " + mWorkorder.WhatsDirty +
					"\r\nIs savable: " + mWorkorder.IsSavable.ToString() +
					"\r\nIs save allowed: " + mWorkorder.IsSaveAllowed.ToString() +
                    "\r\nBroken Rules: " + mWorkorder.BrokenRulesText +
                    "\r\nBroken Rules Count: " + mWorkorder.GetBrokenRulesCollection().Count.ToString());
        }

		private bool _changesMade;
		/// <summary>
		/// Read-only to callers; only code inside the class can change the backing field.
		/// </summary>
		public bool ChangesMade
		{
			get { return _changesMade; }
		}


		/// <summary>
		/// Sets the flag before Close so that Form_Closing lets the form close without asking to
		/// save.
		/// </summary>
		private void close_Click(object sender, System.EventArgs e)//=========================================
		{
			mFormClosingCancel = true;
			this.Close();
		}

		/// <summary>
		/// The save-and-exit prompt decides the outcome; a false result returns and leaves the form
		/// open.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)//============
		{
			if (!PromptForSaveCancelOrExit(RecordActionType.SaveAndExit))
				return;
		}

       

        void mWorkorderServicesGrid_BeforeRowCancelUpdate(object sender, Infragistics.Win.UltraWinGrid.CancelableRowEventArgs e)
        {
        }


		#region Infrugistics generated

        /// <summary>
        /// Designer-generated setup. The controls are created, the supporting components use
        /// BeginInit, and layout is suspended until every property and event is set. It also wires
        /// the grid events and the form's Load and FormClosing handlers used above.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.lblNameAndAddress = new System.Windows.Forms.Label();
            this.cmbClientID = new System.Windows.Forms.ComboBox();
            this.lblClientID = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtNameAndAddress = new System.Windows.Forms.TextBox();
            this.txtContactName = new System.Windows.Forms.TextBox();
            this.lblContactName = new System.Windows.Forms.Label();
            this.lblPurchaseOrderNumber = new System.Windows.Forms.Label();
            this.txtPurchaseOrderNumber = new System.Windows.Forms.TextBox();
            this.lblClientSAN = new System.Windows.Forms.Label();
            this.txtClientSAN = new System.Windows.Forms.TextBox();
            this.chkClientWaitsForService = new System.Windows.Forms.CheckBox();
            this.cmbServiceStatus = new System.Windows.Forms.ComboBox();
            this.lblWorkorderStatus = new System.Windows.Forms.Label();
            this.lblNotes = new System.Windows.Forms.Label();
            this.txtNotes = new System.Windows.Forms.TextBox();
            this.cmbClientAgent = new System.Windows.Forms.ComboBox();
            this.lblClientAgentID = new System.Windows.Forms.Label();
            this.edTargetDate = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.lblClientDateIn = new System.Windows.Forms.Label();
            this.lblClientDateOut = new System.Windows.Forms.Label();
            this.edClientDateOut = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.ep = new System.Windows.Forms.ErrorProvider(this.components);
            this.chkCloseServicedUnits = new System.Windows.Forms.CheckBox();
            this.tbMain = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.cmbTerms = new System.Windows.Forms.ComboBox();
            this.lblTerms = new System.Windows.Forms.Label();
            this.cmbClientUnitID = new System.Windows.Forms.ComboBox();
            this.lblClientUnitID = new System.Windows.Forms.Label();
            this.chkWarranty = new System.Windows.Forms.CheckBox();
            this.cmbWorkorderType = new System.Windows.Forms.ComboBox();
            this.lblWorkorderType = new System.Windows.Forms.Label();
            this.cmbPriority = new System.Windows.Forms.ComboBox();
            this.lblPriority = new System.Windows.Forms.Label();
            this.cmbErrorState = new System.Windows.Forms.ComboBox();
            this.lblErrorState = new System.Windows.Forms.Label();
            this.lblItemDueDate = new System.Windows.Forms.Label();
            this.edItemDueDate = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.lblClientLineItem = new System.Windows.Forms.Label();
            this.txtUnitAsAppliesTo = new System.Windows.Forms.TextBox();
            this.lblNotesDescription = new System.Windows.Forms.Label();
            this.txtNotesDescription = new System.Windows.Forms.TextBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.gridItems = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ttServiceGridBrokenRulesText = new System.Windows.Forms.ToolTip(this.components);
            this.mWorkorderItemDueDateEditor = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.btnDebugBrokenRules = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.edTargetDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edClientDateOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep)).BeginInit();
            this.tbMain.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edItemDueDate)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mWorkorderItemDueDateEditor)).BeginInit();
            this.SuspendLayout();
            // 
            // lblNameAndAddress
            // 
            this.lblNameAndAddress.AutoSize = true;
            this.lblNameAndAddress.Location = new System.Drawing.Point(24, 27);
            this.lblNameAndAddress.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblNameAndAddress.Name = "lblNameAndAddress";
            this.lblNameAndAddress.Size = new System.Drawing.Size(79, 17);
            this.lblNameAndAddress.TabIndex = 1;
            this.lblNameAndAddress.Text = "Client info";
            // 
            // cmbClientID
            // 
            this.cmbClientID.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbClientID.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbClientID.FormattingEnabled = true;
            this.cmbClientID.Location = new System.Drawing.Point(419, 268);
            this.cmbClientID.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmbClientID.Name = "cmbClientID";
            this.cmbClientID.Size = new System.Drawing.Size(367, 24);
            this.cmbClientID.TabIndex = 6;
            // 
            // lblClientID
            // 
            this.lblClientID.AutoSize = true;
            this.lblClientID.Location = new System.Drawing.Point(415, 247);
            this.lblClientID.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblClientID.Name = "lblClientID";
            this.lblClientID.Size = new System.Drawing.Size(88, 17);
            this.lblClientID.TabIndex = 5;
            this.lblClientID.Text = "Client billing";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnOk.Image = global::AyaNovaOL.Properties.Resources.OK24;
            this.btnOk.Location = new System.Drawing.Point(1175, 548);
            this.btnOk.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 43);
            this.btnOk.TabIndex = 32;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.Image = global::AyaNovaOL.Properties.Resources.Cancel24;
            this.btnCancel.Location = new System.Drawing.Point(16, 548);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 43);
            this.btnCancel.TabIndex = 31;
            this.btnCancel.Click += new System.EventHandler(this.close_Click);
            // 
            // txtNameAndAddress
            // 
            this.txtNameAndAddress.Location = new System.Drawing.Point(24, 47);
            this.txtNameAndAddress.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtNameAndAddress.Multiline = true;
            this.txtNameAndAddress.Name = "txtNameAndAddress";
            this.txtNameAndAddress.ReadOnly = true;
            this.txtNameAndAddress.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtNameAndAddress.Size = new System.Drawing.Size(367, 152);
            this.txtNameAndAddress.TabIndex = 33;
            // 
            // txtContactName
            // 
            this.txtContactName.Location = new System.Drawing.Point(419, 68);
            this.txtContactName.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtContactName.Name = "txtContactName";
            this.txtContactName.Size = new System.Drawing.Size(349, 22);
            this.txtContactName.TabIndex = 34;
            // 
            // lblContactName
            // 
            this.lblContactName.AutoSize = true;
            this.lblContactName.Location = new System.Drawing.Point(419, 47);
            this.lblContactName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblContactName.Name = "lblContactName";
            this.lblContactName.Size = new System.Drawing.Size(284, 17);
            this.lblContactName.TabIndex = 35;
            this.lblContactName.Text = "Client contact";
            // 
            // lblPurchaseOrderNumber
            // 
            this.lblPurchaseOrderNumber.AutoSize = true;
            this.lblPurchaseOrderNumber.Location = new System.Drawing.Point(419, 137);
            this.lblPurchaseOrderNumber.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPurchaseOrderNumber.Name = "lblPurchaseOrderNumber";
            this.lblPurchaseOrderNumber.Size = new System.Drawing.Size(315, 17);
            this.lblPurchaseOrderNumber.TabIndex = 37;
            this.lblPurchaseOrderNumber.Text = "Purchase order";
            // 
            // txtPurchaseOrderNumber
            // 
            this.txtPurchaseOrderNumber.Location = new System.Drawing.Point(419, 159);
            this.txtPurchaseOrderNumber.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtPurchaseOrderNumber.Name = "txtPurchaseOrderNumber";
            this.txtPurchaseOrderNumber.Size = new System.Drawing.Size(349, 22);
            this.txtPurchaseOrderNumber.TabIndex = 36;
            // 
            // lblClientSAN
            // 
            this.lblClientSAN.AutoSize = true;
            this.lblClientSAN.Location = new System.Drawing.Point(828, 47);
            this.lblClientSAN.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblClientSAN.Name = "lblClientSAN";
            this.lblClientSAN.Size = new System.Drawing.Size(302, 17);
            this.lblClientSAN.TabIndex = 39;
            this.lblClientSAN.Text = "SAN";
            // 
            // txtClientSAN
            // 
            this.txtClientSAN.Location = new System.Drawing.Point(828, 68);
            this.txtClientSAN.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtClientSAN.Name = "txtClientSAN";
            this.txtClientSAN.Size = new System.Drawing.Size(349, 22);
            this.txtClientSAN.TabIndex = 38;
            // 
            // chkClientWaitsForService
            // 
            this.chkClientWaitsForService.AutoSize = true;
            this.chkClientWaitsForService.Location = new System.Drawing.Point(828, 162);
            this.chkClientWaitsForService.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkClientWaitsForService.Name = "chkClientWaitsForService";
            this.chkClientWaitsForService.Size = new System.Drawing.Size(202, 21);
            this.chkClientWaitsForService.TabIndex = 40;
            this.chkClientWaitsForService.Text = "Client waits for service";
            this.chkClientWaitsForService.UseVisualStyleBackColor = true;
            // 
            // cmbServiceStatus
            // 
            this.cmbServiceStatus.FormattingEnabled = true;
            this.cmbServiceStatus.Location = new System.Drawing.Point(24, 268);
            this.cmbServiceStatus.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmbServiceStatus.Name = "cmbServiceStatus";
            this.cmbServiceStatus.Size = new System.Drawing.Size(367, 24);
            this.cmbServiceStatus.TabIndex = 42;
            // 
            // lblWorkorderStatus
            // 
            this.lblWorkorderStatus.AutoSize = true;
            this.lblWorkorderStatus.Location = new System.Drawing.Point(20, 247);
            this.lblWorkorderStatus.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblWorkorderStatus.Name = "lblWorkorderStatus";
            this.lblWorkorderStatus.Size = new System.Drawing.Size(151, 17);
            this.lblWorkorderStatus.TabIndex = 41;
            this.lblWorkorderStatus.Text = "Work order status";
            // 
            // lblNotes
            // 
            this.lblNotes.AutoSize = true;
            this.lblNotes.Location = new System.Drawing.Point(24, 340);
            this.lblNotes.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(198, 17);
            this.lblNotes.TabIndex = 44;
            this.lblNotes.Text = "Notes";
            // 
            // txtNotes
            // 
            this.txtNotes.Location = new System.Drawing.Point(24, 362);
            this.txtNotes.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.Size = new System.Drawing.Size(363, 22);
            this.txtNotes.TabIndex = 43;
            // 
            // cmbClientAgent
            // 
            this.cmbClientAgent.FormattingEnabled = true;
            this.cmbClientAgent.Location = new System.Drawing.Point(419, 361);
            this.cmbClientAgent.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmbClientAgent.Name = "cmbClientAgent";
            this.cmbClientAgent.Size = new System.Drawing.Size(367, 24);
            this.cmbClientAgent.TabIndex = 46;
            // 
            // lblClientAgentID
            // 
            this.lblClientAgentID.AutoSize = true;
            this.lblClientAgentID.Location = new System.Drawing.Point(415, 340);
            this.lblClientAgentID.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblClientAgentID.Name = "lblClientAgentID";
            this.lblClientAgentID.Size = new System.Drawing.Size(168, 17);
            this.lblClientAgentID.TabIndex = 45;
            this.lblClientAgentID.Text = "Client agent";
            // 
            // edTargetDate
            // 
            this.edTargetDate.DateTime = new System.DateTime(2009, 12, 14, 0, 0, 0, 0);
            this.edTargetDate.Location = new System.Drawing.Point(828, 268);
            this.edTargetDate.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.edTargetDate.Name = "edTargetDate";
            this.edTargetDate.Size = new System.Drawing.Size(351, 24);
            this.edTargetDate.TabIndex = 47;
            this.edTargetDate.Value = new System.DateTime(2009, 12, 14, 0, 0, 0, 0);
            // 
            // lblClientDateIn
            // 
            this.lblClientDateIn.AutoSize = true;
            this.lblClientDateIn.Location = new System.Drawing.Point(828, 247);
            this.lblClientDateIn.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblClientDateIn.Name = "lblClientDateIn";
            this.lblClientDateIn.Size = new System.Drawing.Size(267, 17);
            this.lblClientDateIn.TabIndex = 48;
            this.lblClientDateIn.Text = "Target date";
            // 
            // lblClientDateOut
            // 
            this.lblClientDateOut.AutoSize = true;
            this.lblClientDateOut.Location = new System.Drawing.Point(828, 340);
            this.lblClientDateOut.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblClientDateOut.Name = "lblClientDateOut";
            this.lblClientDateOut.Size = new System.Drawing.Size(263, 17);
            this.lblClientDateOut.TabIndex = 50;
            this.lblClientDateOut.Text = "Client date";
            // 
            // edClientDateOut
            // 
            this.edClientDateOut.DateTime = new System.DateTime(2009, 12, 29, 0, 0, 0, 0);
            this.edClientDateOut.Location = new System.Drawing.Point(828, 361);
            this.edClientDateOut.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.edClientDateOut.Name = "edClientDateOut";
            this.edClientDateOut.Size = new System.Drawing.Size(351, 24);
            this.edClientDateOut.TabIndex = 49;
            this.edClientDateOut.Value = new System.DateTime(2009, 12, 29, 0, 0, 0, 0);
            // 
            // ep
            // 
            this.ep.ContainerControl = this;
            // 
            // chkCloseServicedUnits
            // 
            this.chkCloseServicedUnits.Location = new System.Drawing.Point(-89, -148);
            this.chkCloseServicedUnits.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkCloseServicedUnits.Name = "chkCloseServicedUnits";
            this.chkCloseServicedUnits.Size = new System.Drawing.Size(44, 18);
            this.chkCloseServicedUnits.TabIndex = 149;
            // 
            // tbMain
            // 
            this.tbMain.Controls.Add(this.tabPage1);
            this.tbMain.Controls.Add(this.tabPage2);
            this.tbMain.Controls.Add(this.tabPage3);
            this.tbMain.Location = new System.Drawing.Point(3, 15);
            this.tbMain.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tbMain.Name = "tbMain";
            this.tbMain.SelectedIndex = 0;
            this.tbMain.Size = new System.Drawing.Size(1247, 526);
            this.tbMain.TabIndex = 150;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.txtNameAndAddress);
            this.tabPage1.Controls.Add(this.lblNameAndAddress);
            this.tabPage1.Controls.Add(this.lblClientDateOut);
            this.tabPage1.Controls.Add(this.lblClientID);
            this.tabPage1.Controls.Add(this.edClientDateOut);
            this.tabPage1.Controls.Add(this.cmbClientID);
            this.tabPage1.Controls.Add(this.lblClientDateIn);
            this.tabPage1.Controls.Add(this.txtContactName);
            this.tabPage1.Controls.Add(this.edTargetDate);
            this.tabPage1.Controls.Add(this.lblContactName);
            this.tabPage1.Controls.Add(this.cmbClientAgent);
            this.tabPage1.Controls.Add(this.txtPurchaseOrderNumber);
            this.tabPage1.Controls.Add(this.lblClientAgentID);
            this.tabPage1.Controls.Add(this.lblPurchaseOrderNumber);
            this.tabPage1.Controls.Add(this.lblNotes);
            this.tabPage1.Controls.Add(this.txtClientSAN);
            this.tabPage1.Controls.Add(this.txtNotes);
            this.tabPage1.Controls.Add(this.lblClientSAN);
            this.tabPage1.Controls.Add(this.cmbServiceStatus);
            this.tabPage1.Controls.Add(this.chkClientWaitsForService);
            this.tabPage1.Controls.Add(this.lblWorkorderStatus);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPage1.Size = new System.Drawing.Size(1239, 497);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "General";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.cmbTerms);
            this.tabPage2.Controls.Add(this.lblTerms);
            this.tabPage2.Controls.Add(this.cmbClientUnitID);
            this.tabPage2.Controls.Add(this.lblClientUnitID);
            this.tabPage2.Controls.Add(this.chkWarranty);
            this.tabPage2.Controls.Add(this.cmbWorkorderType);
            this.tabPage2.Controls.Add(this.lblWorkorderType);
            this.tabPage2.Controls.Add(this.cmbPriority);
            this.tabPage2.Controls.Add(this.lblPriority);
            this.tabPage2.Controls.Add(this.cmbErrorState);
            this.tabPage2.Controls.Add(this.lblErrorState);
            this.tabPage2.Controls.Add(this.lblItemDueDate);
            this.tabPage2.Controls.Add(this.edItemDueDate);
            this.tabPage2.Controls.Add(this.lblClientLineItem);
            this.tabPage2.Controls.Add(this.txtUnitAsAppliesTo);
            this.tabPage2.Controls.Add(this.lblNotesDescription);
            this.tabPage2.Controls.Add(this.txtNotesDescription);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPage2.Size = new System.Drawing.Size(1239, 497);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Units";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // cmbTerms
            // 
            this.cmbTerms.FormattingEnabled = true;
            this.cmbTerms.Location = new System.Drawing.Point(844, 375);
            this.cmbTerms.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmbTerms.Name = "cmbTerms";
            this.cmbTerms.Size = new System.Drawing.Size(367, 24);
            this.cmbTerms.TabIndex = 61;
            // 
            // lblTerms
            // 
            this.lblTerms.AutoSize = true;
            this.lblTerms.Location = new System.Drawing.Point(840, 354);
            this.lblTerms.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTerms.Name = "lblTerms";
            this.lblTerms.Size = new System.Drawing.Size(148, 17);
            this.lblTerms.TabIndex = 60;
            this.lblTerms.Text = "Terms";
            // 
            // cmbClientUnitID
            // 
            this.cmbClientUnitID.FormattingEnabled = true;
            this.cmbClientUnitID.Location = new System.Drawing.Point(844, 314);
            this.cmbClientUnitID.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmbClientUnitID.Name = "cmbClientUnitID";
            this.cmbClientUnitID.Size = new System.Drawing.Size(367, 24);
            this.cmbClientUnitID.TabIndex = 59;
            // 
            // lblClientUnitID
            // 
            this.lblClientUnitID.AutoSize = true;
            this.lblClientUnitID.Location = new System.Drawing.Point(840, 293);
            this.lblClientUnitID.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblClientUnitID.Name = "lblClientUnitID";
            this.lblClientUnitID.Size = new System.Drawing.Size(69, 17);
            this.lblClientUnitID.TabIndex = 58;
            this.lblClientUnitID.Text = "Unit";
            // 
            // chkWarranty
            // 
            this.chkWarranty.AutoSize = true;
            this.chkWarranty.Location = new System.Drawing.Point(844, 262);
            this.chkWarranty.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkWarranty.Name = "chkWarranty";
            this.chkWarranty.Size = new System.Drawing.Size(389, 26);
            this.chkWarranty.TabIndex = 57;
            this.chkWarranty.Text = "Warranty";
            this.chkWarranty.UseVisualStyleBackColor = true;
            // 
            // cmbWorkorderType
            // 
            this.cmbWorkorderType.FormattingEnabled = true;
            this.cmbWorkorderType.Location = new System.Drawing.Point(844, 218);
            this.cmbWorkorderType.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmbWorkorderType.Name = "cmbWorkorderType";
            this.cmbWorkorderType.Size = new System.Drawing.Size(367, 24);
            this.cmbWorkorderType.TabIndex = 56;
            // 
            // lblWorkorderType
            // 
            this.lblWorkorderType.AutoSize = true;
            this.lblWorkorderType.Location = new System.Drawing.Point(840, 197);
            this.lblWorkorderType.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblWorkorderType.Name = "lblWorkorderType";
            this.lblWorkorderType.Size = new System.Drawing.Size(169, 17);
            this.lblWorkorderType.TabIndex = 55;
            this.lblWorkorderType.Text = "Work order is";
            // 
            // cmbPriority
            // 
            this.cmbPriority.FormattingEnabled = true;
            this.cmbPriority.Location = new System.Drawing.Point(844, 159);
            this.cmbPriority.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmbPriority.Name = "cmbPriority";
            this.cmbPriority.Size = new System.Drawing.Size(367, 24);
            this.cmbPriority.TabIndex = 54;
            // 
            // lblPriority
            // 
            this.lblPriority.AutoSize = true;
            this.lblPriority.Location = new System.Drawing.Point(840, 138);
            this.lblPriority.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPriority.Name = "lblPriority";
            this.lblPriority.Size = new System.Drawing.Size(222, 17);
            this.lblPriority.TabIndex = 53;
            this.lblPriority.Text = "Priority";
            // 
            // cmbErrorState
            // 
            this.cmbErrorState.FormattingEnabled = true;
            this.cmbErrorState.Location = new System.Drawing.Point(844, 100);
            this.cmbErrorState.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmbErrorState.Name = "cmbErrorState";
            this.cmbErrorState.Size = new System.Drawing.Size(367, 24);
            this.cmbErrorState.TabIndex = 52;
            // 
            // lblErrorState
            // 
            this.lblErrorState.AutoSize = true;
            this.lblErrorState.Location = new System.Drawing.Point(840, 79);
            this.lblErrorState.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblErrorState.Name = "lblErrorState";
            this.lblErrorState.Size = new System.Drawing.Size(285, 17);
            this.lblErrorState.TabIndex = 51;
            this.lblErrorState.Text = "Error";
            // 
            // lblItemDueDate
            // 
            this.lblItemDueDate.AutoSize = true;
            this.lblItemDueDate.Location = new System.Drawing.Point(844, 10);
            this.lblItemDueDate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblItemDueDate.Name = "lblItemDueDate";
            this.lblItemDueDate.Size = new System.Drawing.Size(248, 17);
            this.lblItemDueDate.TabIndex = 50;
            this.lblItemDueDate.Text = "Due date";
            // 
            // edItemDueDate
            // 
            this.edItemDueDate.DateTime = new System.DateTime(2009, 12, 14, 0, 0, 0, 0);
            this.edItemDueDate.Location = new System.Drawing.Point(844, 31);
            this.edItemDueDate.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.edItemDueDate.Name = "edItemDueDate";
            this.edItemDueDate.Size = new System.Drawing.Size(351, 24);
            this.edItemDueDate.TabIndex = 49;
            this.edItemDueDate.Value = new System.DateTime(2009, 12, 14, 0, 0, 0, 0);
            // 
            // lblClientLineItem
            // 
            this.lblClientLineItem.AutoSize = true;
            this.lblClientLineItem.Location = new System.Drawing.Point(8, 81);
            this.lblClientLineItem.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblClientLineItem.Name = "lblClientLineItem";
            this.lblClientLineItem.Size = new System.Drawing.Size(234, 17);
            this.lblClientLineItem.TabIndex = 48;
            this.lblClientLineItem.Text = "This work order service is for the client asset item";
            // 
            // txtUnitAsAppliesTo
            // 
            this.txtUnitAsAppliesTo.AcceptsReturn = true;
            this.txtUnitAsAppliesTo.AcceptsTab = true;
            this.txtUnitAsAppliesTo.Location = new System.Drawing.Point(12, 101);
            this.txtUnitAsAppliesTo.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtUnitAsAppliesTo.Multiline = true;
            this.txtUnitAsAppliesTo.Name = "txtUnitAsAppliesTo";
            this.txtUnitAsAppliesTo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtUnitAsAppliesTo.Size = new System.Drawing.Size(799, 367);
            this.txtUnitAsAppliesTo.TabIndex = 47;
            // 
            // lblNotesDescription
            // 
            this.lblNotesDescription.AutoSize = true;
            this.lblNotesDescription.Location = new System.Drawing.Point(8, 9);
            this.lblNotesDescription.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblNotesDescription.Name = "lblNotesDescription";
            this.lblNotesDescription.Size = new System.Drawing.Size(224, 17);
            this.lblNotesDescription.TabIndex = 46;
            this.lblNotesDescription.Text = "Work order item description";
            // 
            // txtNotesDescription
            // 
            this.txtNotesDescription.AcceptsReturn = true;
            this.txtNotesDescription.AcceptsTab = true;
            this.txtNotesDescription.Location = new System.Drawing.Point(8, 31);
            this.txtNotesDescription.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtNotesDescription.Multiline = true;
            this.txtNotesDescription.Name = "txtNotesDescription";
            this.txtNotesDescription.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtNotesDescription.Size = new System.Drawing.Size(803, 46);
            this.txtNotesDescription.TabIndex = 45;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.gridItems);
            this.tabPage3.Location = new System.Drawing.Point(4, 25);
            this.tabPage3.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(1239, 497);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Items";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // gridItems
            // 
            this.gridItems.Cursor = System.Windows.Forms.Cursors.Default;
            appearance1.FontData.BoldAsString = "True";
            appearance1.TextHAlignAsString = "Left";
            this.gridItems.DisplayLayout.CaptionAppearance = appearance1;
            this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridItems.Location = new System.Drawing.Point(0, 0);
            this.gridItems.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gridItems.Name = "gridItems";
            this.gridItems.Size = new System.Drawing.Size(1236, 494);
            this.gridItems.TabIndex = 4;
            this.gridItems.Text = "Items";
            this.gridItems.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.mWorkorderServicesGrid_AfterCellUpdate);
            this.gridItems.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.mWorkorderServicesGrid_InitializeLayout);
            this.gridItems.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.mWorkorderServicesGrid_InitializeRow);
            this.gridItems.BeforeRowCancelUpdate += new Infragistics.Win.UltraWinGrid.CancelableRowEventHandler(this.mWorkorderServicesGrid_BeforeRowCancelUpdate);
            this.gridItems.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.mWorkorderServicesGrid_CellChange);
            this.gridItems.BeforeRowInsert += new Infragistics.Win.UltraWinGrid.BeforeRowInsertEventHandler(this.mWorkorderServicesGrid_BeforeRowInsert);
            this.gridItems.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(this.mWorkorderServicesGrid_MouseEnterElement);
            // 
            // ttServiceGridBrokenRulesText
            // 
            this.ttServiceGridBrokenRulesText.IsBalloon = true;
            // 
            // mWorkorderItemDueDateEditor
            // 
            this.mWorkorderItemDueDateEditor.DateTime = new System.DateTime(2009, 12, 29, 0, 0, 0, 0);
            this.mWorkorderItemDueDateEditor.Location = new System.Drawing.Point(191, 556);
            this.mWorkorderItemDueDateEditor.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.mWorkorderItemDueDateEditor.Name = "mWorkorderItemDueDateEditor";
            this.mWorkorderItemDueDateEditor.Size = new System.Drawing.Size(52, 24);
            this.mWorkorderItemDueDateEditor.TabIndex = 151;
            this.mWorkorderItemDueDateEditor.Value = new System.DateTime(2009, 12, 29, 0, 0, 0, 0);
            this.mWorkorderItemDueDateEditor.Visible = false;
            // 
            // btnDebugBrokenRules
            // 
            this.btnDebugBrokenRules.Location = new System.Drawing.Point(583, 556);
            this.btnDebugBrokenRules.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnDebugBrokenRules.Name = "btnDebugBrokenRules";
            this.btnDebugBrokenRules.Size = new System.Drawing.Size(100, 28);
            this.btnDebugBrokenRules.TabIndex = 152;
            this.btnDebugBrokenRules.Text = "Debug";
            this.btnDebugBrokenRules.UseVisualStyleBackColor = true;
            this.btnDebugBrokenRules.Visible = false;
            this.btnDebugBrokenRules.Click += new System.EventHandler(this.btnDebugBrokenRules_Click);
            // 
            // MsgToWo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1265, 606);
            this.Controls.Add(this.btnDebugBrokenRules);
            this.Controls.Add(this.mWorkorderItemDueDateEditor);
            this.Controls.Add(this.tbMain);
            this.Controls.Add(this.chkCloseServicedUnits);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MsgToWo";
            this.Text = "MsgToWo";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Closing);
            this.Load += new System.EventHandler(this.Form_Load);
            ((System.ComponentModel.ISupportInitialize)(this.edTargetDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edClientDateOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep)).EndInit();
            this.tbMain.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edItemDueDate)).EndInit();
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mWorkorderItemDueDateEditor)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	
	
	#region Dispose
	/// <summary>
	/// Disposes the designer container, which owns the error provider and the tooltip, then the
	/// base form.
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
		#endregion
	}
}
