// Stand-in for Office's command bars (Microsoft.Office.Core), which Outlook hands to add-ins.
// Office can't be had here; each command bar shows as a WinForms ToolStrip in its window, a popup
// as a drop-down, so a person can click the add-in's buttons. Only the members the add-in calls.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Microsoft.Office.Core
{
    public enum MsoControlType { msoControlButton = 1, msoControlPopup = 10 }

    public enum MsoBarPosition { msoBarTop = 1 }

    public enum MsoButtonStyle { msoButtonCaption = 2 }

    public delegate void _CommandBarButtonEvents_ClickEventHandler(CommandBarButton Ctrl, ref bool CancelDefault);

    /// <summary>The command bars of one Outlook window; each new bar is docked at its top.</summary>
    public class CommandBars
    {
        private readonly Control m_window;
        private readonly List<CommandBar> m_bars = new List<CommandBar>();

        public CommandBars(Control window)
        {
            m_window = window;
        }

        public int Count { get { return m_bars.Count; } }

        /// <summary>1-based, as in Office.</summary>
        public CommandBar this[object Index]
        {
            get { return m_bars[(int)Index - 1]; }
        }

        public CommandBar Add(object Name, object Position, object MenuBar, object Temporary)
        {
            CommandBar bar = new CommandBar(this);
            m_bars.Add(bar);
            m_window.Controls.Add(bar.Strip);
            return bar;
        }

        internal void Remove(CommandBar bar)
        {
            m_bars.Remove(bar);
            m_window.Controls.Remove(bar.Strip);
        }
    }

    public class CommandBar
    {
        private readonly CommandBars m_owner;
        internal readonly ToolStrip Strip = new ToolStrip();

        internal CommandBar(CommandBars owner)
        {
            m_owner = owner;
            Strip.Dock = DockStyle.Top;
            Controls = new CommandBarControls(Strip.Items);
        }

        public CommandBarControls Controls { get; private set; }

        public bool Visible
        {
            get { return Strip.Visible; }
            set { Strip.Visible = value; }
        }

        public void Delete()
        {
            m_owner.Remove(this);
            Strip.Dispose();
        }
    }

    public class CommandBarControls
    {
        private readonly ToolStripItemCollection m_items;
        private readonly List<CommandBarControl> m_controls = new List<CommandBarControl>();

        internal CommandBarControls(ToolStripItemCollection items)
        {
            m_items = items;
        }

        public int Count { get { return m_controls.Count; } }

        /// <summary>1-based, as in Office.</summary>
        public CommandBarControl this[object Index]
        {
            get { return m_controls[(int)Index - 1]; }
        }

        public CommandBarControl Add(object Type, object Id, object Parameter, object Before, object Temporary)
        {
            CommandBarControl control;
            if ((MsoControlType)Type == MsoControlType.msoControlPopup)
                control = new CommandBarPopup();
            else
                control = new CommandBarButton();
            m_controls.Add(control);
            m_items.Add(control.Item);
            return control;
        }
    }

    public class CommandBarControl
    {
        internal readonly ToolStripItem Item;

        internal CommandBarControl(ToolStripItem item)
        {
            Item = item;
        }

        public string Caption
        {
            get { return Item.Text; }
            set { Item.Text = value; }
        }

        public string Tag { get; set; }

        /// <summary>What the add-in asked for, whether or not its window is on screen.</summary>
        public bool Visible
        {
            get { return Item.Available; }
            set { Item.Available = value; }
        }
    }

    public class CommandBarButton : CommandBarControl
    {
        internal CommandBarButton()
            : base(new ToolStripButton())
        {
            Item.Click += delegate { Execute(); };
        }

        public MsoButtonStyle Style { get; set; }

        public event _CommandBarButtonEvents_ClickEventHandler Click;

        /// <summary>Runs the button as a click does.</summary>
        public void Execute()
        {
            bool cancelDefault = false;
            if (Click != null)
                Click(this, ref cancelDefault);
        }
    }

    public class CommandBarPopup : CommandBarControl
    {
        internal CommandBarPopup()
            : base(new ToolStripDropDownButton())
        {
            Controls = new CommandBarControls(((ToolStripDropDownButton)Item).DropDownItems);
        }

        public CommandBarControls Controls { get; private set; }
    }
}
