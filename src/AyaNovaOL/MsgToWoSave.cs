using System.Windows.Forms;

namespace AyaNovaOL
{
    public partial class MsgToWo
    {
        /// <summary>
        /// SaveAndExit saves a savable work order and closes the form; with broken rules it asks
        /// whether to close without saving. PromptToSave asks whether to save changes: Yes saves,
        /// No discards, Cancel returns false so the form stays open.
        /// </summary>
        private bool PromptForSaveCancelOrExit(RecordActionType action)
        {
            // The focused control's edit reaches the work order before it is checked.
            this.Validate();
            switch (action)
            {
                case RecordActionType.SaveAndExit:
                    if (mWorkorder.IsSavable)
                    {
                        mWorkorder.ApplyEdit();
                        mWorkorder.Save();
                        _changesMade = true;
                    }
                    else if (mWorkorder.IsDirty && Util.PromptForBrokenRulesCancelSave() != DialogResult.Yes)
                    {
                        return false;
                    }
                    // Closing from here needs no second prompt in Form_Closing.
                    mFormClosingCancel = true;
                    DialogResult = DialogResult.OK;
                    Close();
                    return true;

                case RecordActionType.PromptToSave:
                    if (!mWorkorder.IsDirty)
                        return true;
                    DialogResult answer = Util.PromptForSave();
                    if (answer == DialogResult.Cancel)
                        return false;
                    if (answer == DialogResult.No)
                        return true;
                    if (mWorkorder.IsSavable)
                    {
                        mWorkorder.ApplyEdit();
                        mWorkorder.Save();
                        _changesMade = true;
                        return true;
                    }
                    return Util.PromptForBrokenRulesCancelSave() == DialogResult.Yes;
            }
            return false;
        }

        /// <summary>
        /// A changed scheduled-user cell can make the work order savable or not.
        /// </summary>
        void mWorkorderServicesGrid_AfterCellUpdate(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            btnOk.Enabled = mWorkorder.IsSavable && mWorkorder.IsSaveAllowed;
        }
    }
}
