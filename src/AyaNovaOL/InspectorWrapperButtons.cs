/*
 * Hooks a mail window's wrapper to its Inspector's Close, Activate and Deactivate events and, when
 * it has an item, to that item's Open, Close, Send and Write events; it also builds the window's
 * own command bar. DisconnectEvents mirrors ConnectEvents handler for handler, so the two must run
 * as a pair against the same Inspector and Item. If Item is replaced in between, the first item
 * keeps its handlers. CreateButtons puts About, Options and an attach popup on that bar, and
 * AddButton builds each button.
 */
using System;
using Microsoft.Office.Core;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace AyaNovaOL
{
    partial class InspectorWrapper
    {
        private void ConnectEvents()
        {
            Inspector.Close += new Outlook.CloseEventHandler(Inspector_Close);
            Inspector.Activate += new Outlook.WindowEventHandler(Inspector_Activate);
            Inspector.Deactivate += new Outlook.WindowEventHandler(Inspector_Deactivate);
            // A window without an item gets only the three window events; DisconnectEvents checks
            // the same condition so that it removes exactly what was added.
            if (Item != null)
            {
                Item.Open += new Outlook.ItemEventHandler(Item_Open);
                Item.Close += new Outlook.ItemEventHandler(Item_Close);
                Item.Send += new Outlook.ItemEventHandler(Item_Send);
                Item.Write += new Outlook.ItemEventHandler(Item_Write);
            }
        }

        private void DisconnectEvents()
        {
            // Each removal builds a new delegate, and it still takes off the handler added in
            // ConnectEvents because delegates compare equal by target and method.
            Inspector.Close -= new Outlook.CloseEventHandler(Inspector_Close);
            Inspector.Activate -= new Outlook.WindowEventHandler(Inspector_Activate);
            Inspector.Deactivate -= new Outlook.WindowEventHandler(Inspector_Deactivate);
            if (Item != null)
            {
                Item.Open -= new Outlook.ItemEventHandler(Item_Open);
                Item.Close -= new Outlook.ItemEventHandler(Item_Close);
                Item.Send -= new Outlook.ItemEventHandler(Item_Send);
                Item.Write -= new Outlook.ItemEventHandler(Item_Write);
            }
        }

        /// <summary>
        /// About, Options and the attach popup on the mail window's own command bar. Both attach
        /// buttons share one handler, which tells them apart by their tags.
        /// </summary>
        private void CreateButtons()
        {
            // The last two arguments make it an ordinary bar rather than a menu bar, and a
            // temporary one, so Office does not keep it once the application closes.
            CommandBar bar = Inspector.CommandBars.Add("AyaNovaOL", MsoBarPosition.msoBarTop, false, true);

            btnAbout = AddButton(bar.Controls, "About", "", About_Click);
            btnOptions = AddButton(bar.Controls, "Options", "", Options_Click);

            popAttach = (CommandBarPopup)bar.Controls.Add(MsoControlType.msoControlPopup, Type.Missing, Type.Missing, Type.Missing, true);
            popAttach.Caption = "Attach to AyaNova";
            btnAttachWorkorder = AddButton(popAttach.Controls, "New work order", InspectorStrings.AttachWorkorder, AttachEmailToAyaNova_Click);
            btnAttachScheduleMarker = AddButton(popAttach.Controls, "New schedule marker", InspectorStrings.AttachScheduleMarker, AttachEmailToAyaNova_Click);
        }

        private static CommandBarButton AddButton(CommandBarControls controls, string caption, string tag, _CommandBarButtonEvents_ClickEventHandler handler)
        {
            CommandBarButton button = (CommandBarButton)controls.Add(MsoControlType.msoControlButton, Type.Missing, Type.Missing, Type.Missing, true);
            button.Style = MsoButtonStyle.msoButtonCaption;
            button.Caption = caption;
            // The tag is how the shared attach handler tells the two attach buttons apart; About
            // and Options pass an empty tag.
            button.Tag = tag;
            button.Click += handler;
            return button;
        }
    }
}
