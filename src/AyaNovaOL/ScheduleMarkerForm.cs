/*
 * Shows a dialog for editing one ScheduleMarker record, which the caller assigns through
 * ScheduleMarkerToEdit before the form loads. On load the form checks the current user's right for
 * markers. It fills the source combo with global, region, user, dispatch zone and user group
 * choices, binds the editors to the record, and enables or disables them by that right. Saving
 * goes through PerformRecordAction, which first copies the source selection and picked color into
 * the record, then saves, discards or asks the user depending on IsSavable and IsDirty. The
 * m_SupressClose flag lets that method close the form without the Closing handler prompting again,
 * and ChangesMade reports whether any save happened.
 */
#region Using
using System;
using System.Windows.Forms;
using GARRATO.AyaNova.BLL;
using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using GARRATO.WinForm.Controls;
using System.Drawing;
#endregion

namespace AyaNovaOL
    {
    /// <summary>
    /// The record to edit must be set through ScheduleMarkerToEdit before Load fires, because the
    /// load handler, the source list fill and the binding all dereference it without a null check.
    /// </summary>
    public class ScheduleMarkerForm : System.Windows.Forms.Form
        {
        #region Construction
		/// <summary>
		/// Holds components that need disposal, here the error provider, and is released in
		/// Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;

        public ScheduleMarkerForm()
            {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            }
        #endregion
        #region private variables
            /// <summary>
            /// Set just before each Close call made by PerformRecordAction, so the Closing handler
            /// lets that close through without prompting. While it is false, a close started any
            /// other way is treated as cancel and may prompt to save.
            /// </summary>
            private bool m_SupressClose = false;
            /// <summary>
            /// The record being edited. SaveOnly and New replace it with a different instance, and
            /// each replacement is followed by BindFields so the controls follow the new one.
            /// </summary>
            private ScheduleMarker m_scheduleMarker;
            /// <summary>
            /// Becomes true after any Save call made by this form and is never reset here, so it
            /// stays true even if later edits are discarded.
            /// </summary>
            private bool m_changesmade = false;
        #endregion
        #region public properties
        /// <summary>
        /// When true, ToggleCloseButton keeps the follow button hidden even for a marker that
        /// follows another object. It is read during Load, so it must be set before then.
        /// </summary>
        public bool bHideFollowObjectButton = false;

        /// <summary>
        /// Setting this after Load only swaps the field; the controls stay bound to the earlier
        /// instance, because BindFields is not rerun by the setter.
        /// </summary>
        public ScheduleMarker ScheduleMarkerToEdit
            {
            get { return m_scheduleMarker; }
            set { m_scheduleMarker = value; }
            }

        /// <summary>
        /// Read-only to callers; see m_changesmade for when it turns true.
        /// </summary>
        public bool ChangesMade
            {
            get { return m_changesmade; }
            }

        #endregion
        #region Events

        /// <summary>
        /// Runs when the form is first shown. The rights check comes first, and when it fails the
        /// form closes before any list is fetched or field bound. The source list is filled before
        /// BindFields, and FillScheduleMarkerSourceList selects the record's current source itself.
        /// </summary>
        private void ScheduleMarkerForm_Load(object sender, EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            Visible = false; //For flash suppression
            Icon = Properties.Resources.ScheduleMarker16icon;

            //Close the form if no rights
            if (AyaBizUtils.Right(StringTable.Get(17771))<(int)SecurityLevelTypes.ReadOnly )
                {
                // A right below ReadOnly means no access at all: a localized message is shown and
                // the form closes with nothing filled or bound.
                System.Windows.Forms.DialogResult rslt=System.Windows.Forms.MessageBox.Show(string.Format(Util.LocaleText.GetLocalizedText(StringTable.Get(17814)), Util.LocaleText.GetLocalizedText(StringTable.Get(2481))) );
                Close();
                return;
                }
            
            // Both date editors take the locale's date and time input mask, so typed values follow
            // the user's regional format.
            ultraDateTimeEditor_END.MaskInput=Util.LocaleDateTimeMask();
            ultraDateTimeEditor_START.MaskInput=Util.LocaleDateTimeMask(); 

            //Display the schedulemarker source list
            FillScheduleMarkerSourceList();
             
            BindFields();
            Util.Localize(this);
            
            System.Windows.Forms.Cursor.Current = Cursors.Default;
            
                    //in-place form and size setting, cascade
                    int index=new FormList(this).GetWindowIndex(FormList.WindowType.GenericForm);

            //Suppress the close button if needed
            ToggleCloseButton();

            // A non-empty FollowID means the marker follows another object, and in that case the
            // window title is replaced with localized text.
            if(m_scheduleMarker.FollowID!=Guid.Empty)
                this.Text=Util.LocaleText.GetLocalizedText(StringTable.Get(17891));

            this.Visible=true; //Show it now that the size and position are set
            }

        /// <summary>
        /// Handles any close that PerformRecordAction did not start itself. Users with at least
        /// ReadWrite go through PromptToSave, and a false result cancels the close. Users with less
        /// than ReadWrite close with no prompt, and any pending edits are not saved.
        /// </summary>
        private void ScheduleMarkerForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //If not terminating through package code then treat close as cancel
            if (!m_SupressClose)
                {
                //Close the form.
                if (AyaBizUtils.Right(StringTable.Get(17771))>=(int)SecurityLevelTypes.ReadWrite)
                    {
                    // False means the user chose Cancel on the save prompt, or declined to abandon
                    // a record whose rules are broken.
                    if (!PerformRecordAction(RecordActionType.PromptToSave))
                        {
                        //Cancel the Closing event from closing the form.
                        e.Cancel = true;
                        }
                    }

                }
        }

        /// <summary>
        /// Enables every editor only when the user's right is at least ReadWrite. It also decides
        /// whether the follow button appears and, in Lite mode, always locks the source combo; the
        /// OK, Cancel and window close buttons are not touched.
        /// </summary>
        private void ToggleCloseButton()
                {
                // The rights value is cast straight to the enum, so the comparison below relies on
                // the enum's numeric order, with ReadOnly below ReadWrite, as the load and closing
                // checks also do.
                SecurityLevelTypes sl=(SecurityLevelTypes)AyaBizUtils.Right(StringTable.Get(17771));
                
                bool bReadOnly =  sl< SecurityLevelTypes.ReadWrite;

                ultraTextEditor_NOTES.Enabled=!bReadOnly;
                ultraTextEditor_CODE.Enabled=!bReadOnly;
                ultraComboEditor_SOURCE.Enabled=!bReadOnly;
                ultraColorPicker_COLOR.Enabled=!bReadOnly;
                ultraDateTimeEditor_END.Enabled=!bReadOnly;
                ultraDateTimeEditor_START.Enabled=!bReadOnly;
		ultraCheckEditor1.Enabled=!bReadOnly;

                // The follow button shows only when the caller has not asked to hide it and the
                // marker actually follows an object. Its caption is then the followed record's
                // name, looked up by type and ID.
                btnFollowObject.Visible=( (!(bHideFollowObjectButton)) && m_scheduleMarker.FollowID!=System.Guid.Empty)? true: false;
                if(btnFollowObject.Visible)
                    btnFollowObject.Text=NameFetcher.GetItem(new TypeAndID(m_scheduleMarker.FollowType,m_scheduleMarker.FollowID)).RecordName;

                // Placed after the rights-based lines, so Lite mode disables the source combo even
                // for users with write access.
                if(AyaBizUtils.Lite)
                    ultraComboEditor_SOURCE.Enabled=false;

                }

        #endregion
        #region Service Methods
        #region private methods

                /// <summary>
                /// Bind the controls to the data source and display the data
                /// </summary>
                /// 
                private void BindFields()
                    {
                    // Each BindFields call adds one more handler to the current record's broken
                    // rules list, so the error icons update whenever rules break or clear.
                    m_scheduleMarker.GetBrokenRulesCollection().ListChanged +=new ListChangedEventHandler(BrokenRulesCollectionListChanged);
                    Util.BindField(ultraTextEditor_NOTES, StringTable.Get(6574), m_scheduleMarker, StringTable.Get(16519));
                    Util.BindField(ultraTextEditor_CODE,  StringTable.Get(6574), m_scheduleMarker, StringTable.Get(17950) );
                    Util.BindField(ultraDateTimeEditor_END, StringTable.Get(6497), m_scheduleMarker, StringTable.Get(7319) );
                    Util.BindField(ultraDateTimeEditor_START, StringTable.Get(6497), m_scheduleMarker, StringTable.Get(7338) );
                    // The color picker is not data-bound: it is loaded from the record's ARGB
                    // integer here and copied back in PerformRecordAction. For example, ARGB
                    // -65536 (0xFFFF0000) shows as opaque red.
                    ultraColorPicker_COLOR.Color=System.Drawing.Color.FromArgb(m_scheduleMarker.ARGB);
                    Util.BindField(ultraCheckEditor1, StringTable.Get(6978), m_scheduleMarker, StringTable.Get(17961) );
		    Util.BindField(checkBox1, StringTable.Get(6978), m_scheduleMarker, StringTable.Get(7156) );
                    // Called once by hand with null arguments, so errors already present at
                    // binding time show before any list change fires; the handler ignores its
                    // arguments.
                    BrokenRulesCollectionListChanged(null,null);
                    }
        /// <summary>
        /// Refreshes errorProvider1 from the record's broken rules. It reads m_scheduleMarker at
        /// call time, so after a record swap it reports on the new instance.
        /// </summary>
        void BrokenRulesCollectionListChanged(object sender, ListChangedEventArgs e)
            {
                Util.BrokenRuleFeedback(this, m_scheduleMarker, errorProvider1);
            }
        #endregion

        #region record command suports
        /// <summary>
        /// Central save and close logic, used by the OK button and the Closing handler. Before
        /// branching it pushes the combo selection and the picked color into the record, because
        /// the color is not bound and the combo handler is only run from here. Returns true when
        /// the action went ahead (saved, discarded or nothing to do) and false when the user chose
        /// to stay on the record.
        /// </summary>
        private bool PerformRecordAction(RecordActionType action)
        {
            //Force validation first
            ultraLabel_START.Focus();
            // Called directly with nulls to copy the current combo selection into SourceID and the
            // source type; if nothing is selected it changes nothing.
            ultraComboEditor_SOURCE_ValueChanged(null, null);

            //The value may not be bound, so update the main record member to be sure it's good
            m_scheduleMarker.ARGB=ultraColorPicker_COLOR.Color.ToArgb();
            switch (action)
                {
                // OK path. A savable record is saved and the form closed. A dirty but unsavable
                // record asks whether to discard and closes only on Yes. A clean record closes
                // without saving.
                case RecordActionType.SaveAndExit:
                    if (m_scheduleMarker.IsSavable)
                        {
                        m_scheduleMarker.ApplyEdit();
                        m_scheduleMarker.Save();

                        //Use the hammer and kill the close request and close the form
                        m_SupressClose = true;
                        // m_SupressClose is set before Close because Close raises Closing right
                        // away, and the handler would otherwise prompt a second time.
                        m_changesmade = true;
                        Close();
                        return true;
                        }
                    else
                        {
                        if (m_scheduleMarker.IsDirty)
                            {
                            DialogResult rslt = Util.PromptForBrokenRulesCancelSave();
                            if (rslt == DialogResult.Yes)
                                {
                                //Close the form.
                                //Use the hammer and kill the close request and close the form
                                m_SupressClose = true;
                                Close();
                                return true;
                                }
                            else
                                return false;
                            }
                        else
                        {//Close the form.
                            //Use the hammer and kill the close request and close the form
                            m_SupressClose = true;
                            Close();
                            return true;
                            }
                            
                        }

                // Like SaveAndExit, but keeps the form open and starts a blank record through New.
                // Discarding an unsavable record this way does not set m_changesmade.
                case RecordActionType.SaveAndNew:
                    if (m_scheduleMarker.IsSavable)
                    {
                        m_scheduleMarker.ApplyEdit();
                        m_scheduleMarker.Save();
                        // New replaces m_scheduleMarker and rebinds. If creation throws, the error
                        // is shown and the just-saved record stays bound.
                        New();
                        m_changesmade = true;
                        return true;
                    }
                    else
                    {
                        if (m_scheduleMarker.IsDirty)
                        {
                            DialogResult rslt = Util.PromptForBrokenRulesCancelSave();
                            if (rslt == DialogResult.Yes)
                            {
                                //They opted to ditch the record so create a new
                                New();
                                return true;
                            }
                            else
                                return false;
                        }
                        else
                        {
                            New();
                            return true;
                        }

                    }

                // Saves without closing. Unlike the other cases it keeps the object returned by
                // Save. An unsavable record is left as it is, and the result is still true, with
                // no prompt.
                case RecordActionType.SaveOnly:
                    if (m_scheduleMarker.IsSavable)
                        {
                        m_scheduleMarker.ApplyEdit();
                        m_scheduleMarker = (ScheduleMarker)m_scheduleMarker.Save();
                        // Rebinding is needed because the controls and the broken rules handler
                        // still point at the instance that Save replaced.
                        BindFields();
                        m_changesmade = true;
                        }
		    return true;

                // Used by the Closing handler. A clean record returns true at once. For a dirty
                // one, Cancel keeps the form open, No falls through to return true and drops the
                // edits, and Yes saves when possible or else asks whether to abandon the unsavable
                // record.
                case RecordActionType.PromptToSave:
                    if (m_scheduleMarker.IsDirty)
                        {
                        DialogResult rslt = Util.PromptForSave();
                        if (rslt == DialogResult.Cancel)
                                {
                                //cancel close request or command
                                return false;
                                }

                        if (rslt == DialogResult.Yes)
                            {
                            //Yes, save the changes
                            if (m_scheduleMarker.IsSavable)
                                {
                                m_scheduleMarker.ApplyEdit();
                                m_scheduleMarker.Save();
                                m_changesmade = true;
                                return true;
                                }
                            else
                                {
                                // The outer IsDirty test already held and nothing has changed
                                // since, so an unsavable record reaches the broken rules prompt
                                // here.
                                if (m_scheduleMarker.IsDirty)
                                    {
                                    DialogResult bRslt = Util.PromptForBrokenRulesCancelSave();
                                    if (bRslt == DialogResult.Yes)
                                        {
                                        //They opted to abandon so close
                                        return true;
                                        }
                                    else
                                        return false;
                                    }
                        
                            }
                    }
		}
                    // Reached for a clean record or a No answer, so the close goes ahead.
                    return true;
                }
                // Reached only for an action value that no case matches.
                return false;
        }


        /// <summary>
        /// Swaps in a new blank marker and rebinds; BindFields also resets the color picker from
        /// the new record, while the source list stays as it was filled at load.
        /// </summary>
        private void New()
            {
                try
                    {
                    m_scheduleMarker = ScheduleMarker.NewItem();
                    BindFields();
                    }
                catch (Exception ex)
                    {
                    // Any failure is shown as the exception message, a separator string and the
                    // exception source, and m_scheduleMarker still holds the previous record.
                    System.Windows.Forms.MessageBox.Show(ex.Message + StringTable.Get(28) + ex.Source);
                    }
            }

        #endregion
        #region source
        /// <summary>
        /// Copies the selected source into the record. The item's value is a TypeAndID: its ID
        /// becomes SourceID and its RootObjectType picks the matching ScheduleMarkerSourceTypes
        /// value. The record is written only when the ID differs, so running it again on an
        /// unchanged selection writes nothing.
        /// </summary>
        private void ultraComboEditor_SOURCE_ValueChanged(object sender, EventArgs e)
            {
            //Value changed, sync the properties
            ValueListItem li=ultraComboEditor_SOURCE.SelectedItem;
            // Null when nothing is selected, for example when the record's SourceID matched no
            // listed item at load.
            if(li == null){return;}
            
            TypeAndID sourceItem=(TypeAndID)li.DataValue;
            if(m_scheduleMarker.SourceID!=sourceItem.ID)
                {
                //set the source type based on the incoming choice source item, this will show and keep the selection in sync
                m_scheduleMarker.SourceID=sourceItem.ID;
                // A root type outside these five cases leaves the source type as it was, although
                // SourceID has already been updated.
                switch(sourceItem.RootObjectType)
                    {
                    case RootObjectTypes.Global://GLOBAL ITEM, i.e. all scheduleables
                    m_scheduleMarker.ScheduleMarkerSourceType=ScheduleMarkerSourceTypes.Global;
                    break;
                    case RootObjectTypes.Region://REGION ITEM
                    m_scheduleMarker.ScheduleMarkerSourceType=ScheduleMarkerSourceTypes.Regional;
                    break;
                    case RootObjectTypes.User://USER ITEM
                    m_scheduleMarker.ScheduleMarkerSourceType=ScheduleMarkerSourceTypes.User;
                    break;
                    case RootObjectTypes.DispatchZone://DISPATCH ZONE ITEM
                    m_scheduleMarker.ScheduleMarkerSourceType=ScheduleMarkerSourceTypes.DispatchZone;
                    break;
                    case RootObjectTypes.ScheduleableUserGroup://USER GROUP
                    m_scheduleMarker.ScheduleMarkerSourceType=ScheduleMarkerSourceTypes.ScheduleableUserGroup;
                    break;
                    }
                }
            }

        /// <summary>
        /// Builds the source combo items, each with a TypeAndID value and text made of a localized
        /// prefix, a separator and a name. Global, region, dispatch zone and user group choices
        /// appear only when the marker follows nothing; users always appear. Only active entries
        /// are listed, except that the record's current source, if inactive, is appended in grey
        /// text so the stored value can still be shown. The method ends by selecting the first item
        /// whose ID equals SourceID.
        /// </summary>
        private void FillScheduleMarkerSourceList()
            {
            //Global and region choices are only offered when the marker doesn't follow another object
            if(m_scheduleMarker.FollowID==System.Guid.Empty)
                    {
                    // The global choice uses the fixed ScheduleMarkerGlobalSourceID, so a record
                    // holding that SourceID selects this item.
                    ultraComboEditor_SOURCE.Items.Add(new TypeAndID(RootObjectTypes.Global,ScheduleMarker.ScheduleMarkerGlobalSourceID),Util.LocaleText.GetLocalizedText(StringTable.Get(17980)));
                    // Region entries come from a generic name/value list. Each key is turned into
                    // a Guid through its string form, so a key that is not Guid text would throw
                    // here.
                    GenericNVList dispatchGroupPickList=GenericNVList.GetList(StringTable.Get(17997), StringTable.Get(16531), StringTable.Get(16538), true, false,true);
                    for(int i=0;i<dispatchGroupPickList.Count;i++)
                        ultraComboEditor_SOURCE.Items.Add(new TypeAndID(RootObjectTypes.Region,new Guid(dispatchGroupPickList.BindableList[i].Key.ToString())),Util.LocaleText.GetLocalizedText(StringTable.Get(18012))+StringTable.Get(18029) + dispatchGroupPickList.BindableList[i].Value.ToString());
                    }
            //now list the users available
            UserListScheduleable ulsp=UserListScheduleable.GetList();
            foreach (UserListScheduleable.UserListScheduleableInfo uf in ulsp)
                {
                if (uf.Active)
                    ultraComboEditor_SOURCE.Items.Add(new TypeAndID(RootObjectTypes.User,uf.ID), Util.LocaleText.GetLocalizedText(StringTable.Get(18036))+StringTable.Get(18029) + uf.Name(Util.GlobalSettings.DefaultScheduleableUserNameDisplayFormat));
                }
            //If this item is set then make sure that it's there (active user items only are shown on the above fill)
            if(m_scheduleMarker.ScheduleMarkerSourceType==ScheduleMarkerSourceTypes.User)
                {
                // Checked only for a user-sourced record. Active users were already added above,
                // so only an inactive match adds a greyed item; with no match nothing is added and
                // the final selection finds no item.
                foreach (UserListScheduleable.UserListScheduleableInfo uf in ulsp)
                    {
                    if(uf.ID==m_scheduleMarker.SourceID)
                        {
                            if (!uf.Active)
                            {
                                ValueListItem newItem=ultraComboEditor_SOURCE.Items.Add(new TypeAndID(RootObjectTypes.User, uf.ID), Util.LocaleText.GetLocalizedText(StringTable.Get(18036))+StringTable.Get(18029) + uf.Name(Util.GlobalSettings.DefaultScheduleableUserNameDisplayFormat));
                            newItem.Appearance.ForeColor=System.Drawing.SystemColors.GrayText;
                            }

                        }
                    }
                }
                

            //List the dispatch zone and scheduleable user group items
            if(m_scheduleMarker.FollowID==System.Guid.Empty)
                    {
                    // Dispatch zones use the same pattern: active zones first, then the current
                    // zone in grey if it is inactive.
                    DispatchZonePickList dispatchGroupPickList=DispatchZonePickList.GetList(true);
                    foreach(DispatchZonePickList.DispatchZonePickListInfo dispatchGroupPickListInfo in dispatchGroupPickList)
                        if(dispatchGroupPickListInfo.Active)
                            ultraComboEditor_SOURCE.Items.Add(new TypeAndID(RootObjectTypes.DispatchZone,dispatchGroupPickListInfo.ID),Util.LocaleText.GetLocalizedText(StringTable.Get(18049))+StringTable.Get(18029) + dispatchGroupPickListInfo.Name);
                        
                    if(m_scheduleMarker.ScheduleMarkerSourceType==ScheduleMarkerSourceTypes.DispatchZone)
                        {//Make sure it's there
                        foreach(DispatchZonePickList.DispatchZonePickListInfo dispatchGroupPickListInfo in dispatchGroupPickList)
                            {
                            if(dispatchGroupPickListInfo.ID==m_scheduleMarker.SourceID)
                                {
                                    if (!dispatchGroupPickListInfo.Active)
                                    {
                                        ValueListItem newItem = ultraComboEditor_SOURCE.Items.Add(new TypeAndID(RootObjectTypes.DispatchZone, dispatchGroupPickListInfo.ID), Util.LocaleText.GetLocalizedText(StringTable.Get(18049))+StringTable.Get(18029) + dispatchGroupPickListInfo.Name);
                                        newItem.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
                                    }

                                }
                            }
                        }

                    //List scheduleable user groups


                    ScheduleableUserGroupPickList schedulableGroupPickList = ScheduleableUserGroupPickList.GetList();
                    // User groups repeat the pattern: active groups, then the current group in
                    // grey if it is inactive.
                    foreach (ScheduleableUserGroupPickList.ScheduleableUserGroupPickListInfo g in schedulableGroupPickList)
                    {
                        if (g.Active)
                            ultraComboEditor_SOURCE.Items.Add(new TypeAndID(RootObjectTypes.ScheduleableUserGroup, g.ID), Util.LocaleText.GetLocalizedText(StringTable.Get(18078))+StringTable.Get(18029) + g.Name);

                    }
                    if (m_scheduleMarker.ScheduleMarkerSourceType == ScheduleMarkerSourceTypes.ScheduleableUserGroup)
                    {
                        foreach (ScheduleableUserGroupPickList.ScheduleableUserGroupPickListInfo g in schedulableGroupPickList)
                        {
                            if (g.ID == m_scheduleMarker.SourceID)
                            {
                                if (!g.Active)
                                {
                                    ValueListItem newItem = ultraComboEditor_SOURCE.Items.Add(new TypeAndID(RootObjectTypes.ScheduleableUserGroup, g.ID), Util.LocaleText.GetLocalizedText(StringTable.Get(18078))+StringTable.Get(18029) + g.Name);
                                newItem.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
                                }

                            }
                        }
                    }
                    }

            //Finally, select the right item
            foreach (ValueListItem li in ultraComboEditor_SOURCE.Items)
                {
                // Matches by ID only and stops at the first hit. If none matches, nothing is
                // selected, and the value changed handler then returns early.
                if(((TypeAndID)li.DataValue).ID==m_scheduleMarker.SourceID)
                    {ultraComboEditor_SOURCE.SelectedItem=li;break;}
                }

            }
        #endregion
        /// <summary>
        /// OK button handler. The result is ignored because SaveAndExit either closes the form
        /// itself or, after a No on the broken rules prompt, leaves it open for more editing.
        /// </summary>
        private void OnBtnOK(object sender, EventArgs e)
            {
            PerformRecordAction( RecordActionType.SaveAndExit);
            }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Disposes the component container only on an explicit dispose, not when called from a
            // finalizer.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private System.Windows.Forms.Button btnFollowObject;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor ultraDateTimeEditor_START;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor ultraDateTimeEditor_END;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor ultraComboEditor_SOURCE;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor ultraTextEditor_CODE;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor ultraTextEditor_NOTES;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker ultraColorPicker_COLOR;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_START;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_END;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_SOURCE;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_CODE;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        /// <summary>
        /// Its DialogResult of Cancel closes the form when it is shown modally, which runs the
        /// Closing handler and its save prompt.
        /// </summary>
        private System.Windows.Forms.Button button_CANCEL;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ultraCheckEditor1;


        /// <summary>
        /// Designer-generated layout and event wiring; only Load, Closing and the OK click are
        /// hooked here. Pair labels with editors by Location rather than by name; for example,
        /// ultraLabel_START is the label on the source combo row.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnFollowObject = new System.Windows.Forms.Button();
            this.ultraDateTimeEditor_START = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.ultraDateTimeEditor_END = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.ultraComboEditor_SOURCE = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraTextEditor_CODE = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraTextEditor_NOTES = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraColorPicker_COLOR = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.ultraLabel_START = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel_END = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel_SOURCE = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel_CODE = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.button_CANCEL = new System.Windows.Forms.Button();
            this.btn_OK = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.ultraCheckEditor1 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDateTimeEditor_START)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDateTimeEditor_END)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraComboEditor_SOURCE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor_CODE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor_NOTES)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraColorPicker_COLOR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditor1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnFollowObject
            // 
            this.btnFollowObject.Location = new System.Drawing.Point(12, 220);
            this.btnFollowObject.Name = "btnFollowObject";
            this.btnFollowObject.Size = new System.Drawing.Size(282, 23);
            this.btnFollowObject.TabIndex = 90;
            this.btnFollowObject.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFollowObject.UseVisualStyleBackColor = true;
            this.btnFollowObject.Visible = false;
            // 
            // ultraDateTimeEditor_START
            // 
            this.ultraDateTimeEditor_START.Location = new System.Drawing.Point(194, 124);
            this.ultraDateTimeEditor_START.Name = "ultraDateTimeEditor_START";
            this.ultraDateTimeEditor_START.Size = new System.Drawing.Size(268, 24);
            this.ultraDateTimeEditor_START.TabIndex = 87;
            // 
            // ultraDateTimeEditor_END
            // 
            this.ultraDateTimeEditor_END.Location = new System.Drawing.Point(194, 92);
            this.ultraDateTimeEditor_END.Name = "ultraDateTimeEditor_END";
            this.ultraDateTimeEditor_END.Size = new System.Drawing.Size(268, 24);
            this.ultraDateTimeEditor_END.TabIndex = 86;
            // 
            // ultraComboEditor_SOURCE
            // 
            this.ultraComboEditor_SOURCE.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            this.ultraComboEditor_SOURCE.LimitToList = true;
            this.ultraComboEditor_SOURCE.Location = new System.Drawing.Point(193, 28);
            this.ultraComboEditor_SOURCE.Name = "ultraComboEditor_SOURCE";
            this.ultraComboEditor_SOURCE.Size = new System.Drawing.Size(268, 24);
            this.ultraComboEditor_SOURCE.TabIndex = 84;
            // 
            // ultraTextEditor_CODE
            // 
            this.ultraTextEditor_CODE.AcceptsReturn = true;
            this.ultraTextEditor_CODE.AcceptsTab = true;
            this.ultraTextEditor_CODE.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraTextEditor_CODE.Location = new System.Drawing.Point(12, 250);
            this.ultraTextEditor_CODE.Multiline = true;
            this.ultraTextEditor_CODE.Name = "ultraTextEditor_CODE";
            this.ultraTextEditor_CODE.Scrollbars = System.Windows.Forms.ScrollBars.Both;
            this.ultraTextEditor_CODE.Size = new System.Drawing.Size(449, 140);
            this.ultraTextEditor_CODE.TabIndex = 89;
            // 
            // ultraTextEditor_NOTES
            // 
            this.ultraTextEditor_NOTES.Location = new System.Drawing.Point(194, 60);
            this.ultraTextEditor_NOTES.Name = "ultraTextEditor_NOTES";
            this.ultraTextEditor_NOTES.Size = new System.Drawing.Size(268, 24);
            this.ultraTextEditor_NOTES.TabIndex = 85;
            // 
            // ultraColorPicker_COLOR
            // 
            this.ultraColorPicker_COLOR.Location = new System.Drawing.Point(194, 156);
            this.ultraColorPicker_COLOR.Name = "ultraColorPicker_COLOR";
            this.ultraColorPicker_COLOR.Size = new System.Drawing.Size(268, 24);
            this.ultraColorPicker_COLOR.TabIndex = 88;
            this.ultraColorPicker_COLOR.Text = "Color";
            // 
            // ultraLabel_START
            // 
            this.ultraLabel_START.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
            this.ultraLabel_START.Location = new System.Drawing.Point(12, 28);
            this.ultraLabel_START.Name = "ultraLabel_START";
            this.ultraLabel_START.Size = new System.Drawing.Size(136, 16);
            this.ultraLabel_START.TabIndex = 95;
            this.ultraLabel_START.Tag = "";
            this.ultraLabel_START.Text = "Appointment resource(s)";
            // 
            // ultraLabel_END
            // 
            this.ultraLabel_END.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
            this.ultraLabel_END.Location = new System.Drawing.Point(12, 124);
            this.ultraLabel_END.Name = "ultraLabel_END";
            this.ultraLabel_END.Size = new System.Drawing.Size(136, 16);
            this.ultraLabel_END.TabIndex = 94;
            this.ultraLabel_END.Tag = "";
            this.ultraLabel_END.Text = "End";
            // 
            // ultraLabel_SOURCE
            // 
            this.ultraLabel_SOURCE.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
            this.ultraLabel_SOURCE.Location = new System.Drawing.Point(12, 92);
            this.ultraLabel_SOURCE.Name = "ultraLabel_SOURCE";
            this.ultraLabel_SOURCE.Size = new System.Drawing.Size(136, 16);
            this.ultraLabel_SOURCE.TabIndex = 93;
            this.ultraLabel_SOURCE.Tag = "";
            this.ultraLabel_SOURCE.Text = "Start";
            // 
            // ultraLabel_CODE
            // 
            this.ultraLabel_CODE.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
            this.ultraLabel_CODE.Location = new System.Drawing.Point(12, 60);
            this.ultraLabel_CODE.Name = "ultraLabel_CODE";
            this.ultraLabel_CODE.Size = new System.Drawing.Size(136, 16);
            this.ultraLabel_CODE.TabIndex = 92;
            this.ultraLabel_CODE.Tag = "";
            this.ultraLabel_CODE.Text = "Notes";
            // 
            // ultraLabel1
            // 
            this.ultraLabel1.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
            this.ultraLabel1.Location = new System.Drawing.Point(12, 156);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(136, 16);
            this.ultraLabel1.TabIndex = 91;
            this.ultraLabel1.Tag = "";
            this.ultraLabel1.Text = "Color";
            // 
            // button_CANCEL
            // 
            this.button_CANCEL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_CANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_CANCEL.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_CANCEL.Image = global::AyaNovaOL.Properties.Resources.Cancel24;
            this.button_CANCEL.Location = new System.Drawing.Point(12, 396);
            this.button_CANCEL.Name = "button_CANCEL";
            this.button_CANCEL.Size = new System.Drawing.Size(56, 35);
            this.button_CANCEL.TabIndex = 96;
            // 
            // btn_OK
            // 
            this.btn_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_OK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_OK.Image = global::AyaNovaOL.Properties.Resources.OK24;
            this.btn_OK.Location = new System.Drawing.Point(405, 396);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(56, 35);
            this.btn_OK.TabIndex = 97;
            this.btn_OK.Click += new System.EventHandler(this.OnBtnOK);
            // 
            // checkBox1
            // 
            this.checkBox1.Location = new System.Drawing.Point(-288, 96);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(117, 24);
            this.checkBox1.TabIndex = 98;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // ultraCheckEditor1
            // 
            this.ultraCheckEditor1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraCheckEditor1.Location = new System.Drawing.Point(13, 186);
            this.ultraCheckEditor1.Name = "ultraCheckEditor1";
            this.ultraCheckEditor1.Size = new System.Drawing.Size(260, 24);
            this.ultraCheckEditor1.TabIndex = 99;
            this.ultraCheckEditor1.Text = "Automatic adjust setup/breakdown time";
            // 
            // ScheduleMarkerForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(473, 443);
            this.Controls.Add(this.ultraCheckEditor1);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.button_CANCEL);
            this.Controls.Add(this.ultraLabel_START);
            this.Controls.Add(this.ultraLabel_END);
            this.Controls.Add(this.ultraLabel_SOURCE);
            this.Controls.Add(this.ultraLabel_CODE);
            this.Controls.Add(this.ultraLabel1);
            this.Controls.Add(this.btnFollowObject);
            this.Controls.Add(this.ultraDateTimeEditor_START);
            this.Controls.Add(this.ultraDateTimeEditor_END);
            this.Controls.Add(this.ultraComboEditor_SOURCE);
            this.Controls.Add(this.ultraTextEditor_CODE);
            this.Controls.Add(this.ultraTextEditor_NOTES);
            this.Controls.Add(this.ultraColorPicker_COLOR);
            this.MinimumSize = new System.Drawing.Size(481, 453);
            this.Name = "ScheduleMarkerForm";
            this.ShowInTaskbar = false;
            this.Text = "Calendar Marker";
            this.Load += new System.EventHandler(this.ScheduleMarkerForm_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.ScheduleMarkerForm_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.ultraDateTimeEditor_START)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDateTimeEditor_END)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraComboEditor_SOURCE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor_CODE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor_NOTES)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraColorPicker_COLOR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditor1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        }
    }
