/*
 * Wraps one Outlook inspector window and adds command bar buttons to it. If the inspector shows a
 * mail item, that item is kept and its hash code becomes the wrapper's Id. The button handlers ask
 * for a login first, then open the About or Options dialog, or attach the email to the business
 * layer. Attaching goes one of two ways, picked by the button's Tag. The work order way opens a
 * selector with a suggested client and the email text. The schedule marker way opens a new marker
 * that starts at the next whole hour. On close, events are unhooked, the buttons are cleared, the
 * COM references are released, and DoClosed is called last.
 */
using System;
using System.Linq;
using System.Text;
using Microsoft.Office.Core;
using Outlook = Microsoft.Office.Interop.Outlook;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using GARRATO.AyaNova.BLL;

namespace AyaNovaOL
{
    partial class InspectorWrapper : WrapperClass
    {
        public Microsoft.Office.Core.CommandBarButton btnAbout;
        public Microsoft.Office.Core.CommandBarButton btnOptions;
        public Microsoft.Office.Core.CommandBarPopup popAttach;
        public Microsoft.Office.Core.CommandBarButton btnAttachWorkorder;
        public Microsoft.Office.Core.CommandBarButton btnAttachScheduleMarker;

        public InspectorWrapper(Outlook.Inspector inspector)
        {
            // Id stays 0 and Item stays null when the inspector's current item is not a MailItem,
            // such as a contact or appointment.
            Id = 0;
            Inspector = inspector;
            if (inspector.CurrentItem is Outlook.MailItem)
            {
                Item = (Outlook.MailItem)inspector.CurrentItem;
                Id = Item.GetHashCode();
            }
            // The events are hooked up before the buttons are built, and both happen inside the
            // constructor, so a wrapper is live as soon as it exists.
            ConnectEvents();
            CreateButtons();
        }

        public Outlook.Inspector Inspector { get; private set; }

        public int Id { get; private set; }

        public Outlook.MailItem Item { get; private set; }

        private void ShowMessage(string message)
        {
            MessageBox.Show(message);
        }

        private void Inspector_Close()
        {
            // The events are unhooked before Item and Inspector are released, and DoClosed is
            // called only after all the cleanup is done.
            DisconnectEvents();
            btnAbout = null;
            btnOptions = null;
            popAttach = null;
            btnAttachWorkorder = null;
            btnAttachScheduleMarker = null;
            if (Item != null)
                Util.ReleaseComObject(Item);
            if (Inspector != null)
                Util.ReleaseComObject(Inspector);
            DoClosed();
        }

        private bool IsWordEditor
        {
            get
            {
                // This is true only when all of these hold: an inspector exists, it reports Word
                // mail, its editor type is Word, and it exposes a WordEditor object.
                bool isWord = Inspector != null && Inspector.IsWordMail() && Inspector.EditorType == Outlook.OlEditorType.olEditorWord;
                if (isWord && Inspector.WordEditor != null)
                    return true;
                return false;
            }
        }

        private void Item_Open(ref bool Cancel)
        {
        }

        private void Item_Close(ref bool Cancel)
        {
        }

        private void Item_Send(ref bool Cancel)
        {
        }

        private void Item_Write(ref bool Cancel)
        {
        }

        private void Inspector_Activate()
        {
        }

        private void Inspector_Deactivate()
        {
        }

        //Button handlers
        #region BUTTON HANDLERS
        void About_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            About frmAbout = new About();
            System.Windows.Forms.DialogResult r = frmAbout.ShowDialog();
            frmAbout.Dispose();
        }
        void Options_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            Util.dlog(InspectorStrings.AyaNovaOL_auth);
            //Authentify here if needed
            if (!AyaNovaOL.Util.Login()) return;
			
			Util.dlog(InspectorStrings.AyaNovaOL_optionssettings);
			
			Options frm = new Options();
			System.Windows.Forms.DialogResult r = frm.ShowDialog();
			frm.Dispose();
        }

        void AttachEmailToAyaNova_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            //Authentify here if needed
            if (!AyaNovaOL.Util.Login()) return;
			

			// The Tag is matched by its prefix, so any button whose Tag begins with one of these
			// strings comes to this branch. A Tag that matches neither does nothing.
			if (Ctrl.Tag.StartsWith(InspectorStrings.AttachWorkorder))
			{
				//Work order
				Guid suggestedID = GetSuggestedClientID();
				// SuggestedClient is Guid.Empty when no client name in the list matched the
				// email's involvement string.
				WorkorderSelector frm = new WorkorderSelector();
				frm.SuggestedClient = suggestedID;
				frm.EmailText=GetEmailString();
				System.Windows.Forms.DialogResult r = frm.ShowDialog();
				// Both branches dispose the form; the dialog result is not used for anything else.
				if (r == DialogResult.Cancel)//should not need this alternative action, just close it
				{
					frm.Dispose();
					return;
				}
				frm.Dispose();
			}
			else if (Ctrl.Tag.StartsWith(InspectorStrings.AttachScheduleMarker))			
			{
				//Schedule marker
				GARRATO.AyaNova.BLL.ScheduleMarker m = GARRATO.AyaNova.BLL.ScheduleMarker.NewItem();
                m.Notes = GetEmailString();
				DateTime T=DateTime.Now;
				// The minutes and seconds are dropped and one hour is added. For example, 14:37
				// becomes a marker from 15:00 to 16:00. At 23:20, AddHours moves the start to
				// 00:00 on the next day.
				DateTime Hour=new DateTime(T.Year,T.Month,T.Day,T.Hour,0,0);
				Hour=Hour.AddHours(1);
                m.StartDate = Hour;
                m.StopDate = Hour.AddHours(1);
				ScheduleMarkerForm frm = new ScheduleMarkerForm();
				frm.ScheduleMarkerToEdit = m;
				System.Windows.Forms.DialogResult r = frm.ShowDialog();
				if (r == DialogResult.Cancel)
				{
					frm.Dispose();
					return;
				}
				frm.Dispose();
			}
        }

        #endregion

        /// <summary>
        /// sniff the email for a client and suggest it in the form
        /// </summary>
        Guid GetSuggestedClientID()
        {
            Guid suggestedID = Guid.Empty;
            string strClientID = "";
            try
            {
                // Any exception from the MAPI call is swallowed, which leaves strClientID empty so
                // that Guid.Empty is returned.
                strClientID = X4UMapi.GetInvolvementString(Item.MAPIOBJECT);
            }
            catch
            {
                //do nothing, just eat it
            }
            if (!string.IsNullOrEmpty(strClientID))
            {
                GenericNVList clientList = GenericNVList.GetList(DataListDefinitions.clientV7ListKEY, DataListDefinitions.nameColumn, DataListDefinitions.idColumn, true, true, true);
                // This is a linear scan of the client name list. The first entry whose value
                // equals the involvement string, ignoring case under the invariant culture, wins,
                // and its key is parsed as the client's Guid.
                foreach (System.Collections.DictionaryEntry de in ((CSLA.NameValueList)clientList).BindableList)
                {
                    if (strClientID.Equals(de.Value.ToString(), StringComparison.InvariantCultureIgnoreCase))
                    {
                        suggestedID = new Guid(de.Key.ToString());
                        break;
                    }
                }
            }
            return suggestedID;
        }

        string GetEmailString()
        {
            StringBuilder output = new StringBuilder();

            //Insert sent on
            output.Append(InspectorStrings.EmailSentOn);
            // SentOn is formatted with DateTime.ToString under the current culture.
            output.Append(Item.SentOn.ToString());
            output.Append("\n");

            //Insert involved party addressing
            output.Append(InspectorStrings.Involved);
            // The same involvement string that GetSuggestedClientID reads is called again here
            // without a try, so an exception from it reaches the caller.
            output.Append(X4UMapi.GetInvolvementString(Item.MAPIOBJECT));
            output.Append("\n");
            output.Append(InspectorStrings.To);
            output.Append(Item.To);
            output.Append("\n");
            output.Append(InspectorStrings.Subject);
            output.Append(Item.Subject);
            output.Append("\n");
            // The second newline leaves a blank line between the header block and the original
            // body.
            output.Append("\n");
            output.Append(X4UMapi.GetOriginalBodyRef(Item.MAPIOBJECT));

            //Insert signature
            if (AyaNovaOL.Properties.Settings.Default.IncludeEmailHeader)
            {
                string signature = X4UMapi.GetSignature(Item.MAPIOBJECT);
                if (!string.IsNullOrEmpty(signature))
                {
                    output.Append("\n");
                    output.Append(signature);
                }
            }

            return output.ToString();
        }
	}
}
