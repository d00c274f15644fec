// Stand-in for the Infragistics WinForms library (Infragistics.Win and its editors, label and
// scroll bar namespaces). No registry serves it; these are working replacements built on the
// WinForms controls, with only the members the add-in calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public enum ValueListSortStyle { None, Ascending }
    public enum DefaultableBoolean { Default, True, False }
    public enum UIElementButtonStyle { Default, Office2007RibbonButton }
    public enum EmbeddableElementDisplayStyle { Default, Office2007 }
    public enum UIElementBorderStyle { Default, None }
    public enum HAlign { Default, Left, Center, Right }
    public enum VAlign { Default, Top, Middle, Bottom }
    public enum AutoCompleteMode { Default, None, SuggestAppend }

    public class FontData
    {
        public string BoldAsString { get; set; }
    }

    public class Appearance
    {
        public Appearance()
        {
            FontData = new FontData();
        }

        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public object Image { get; set; }
        public HAlign ImageHAlign { get; set; }
        public VAlign ImageVAlign { get; set; }
        public HAlign TextHAlign { get; set; }
        public string TextHAlignAsString { get; set; }
        public FontData FontData { get; private set; }
    }

    public class ValueListItem
    {
        public ValueListItem(object dataValue, string displayText)
        {
            DataValue = dataValue;
            DisplayText = displayText;
            Appearance = new Appearance();
        }

        public object DataValue { get; set; }
        public string DisplayText { get; set; }
        public Appearance Appearance { get; private set; }

        public override string ToString()
        {
            return DisplayText;
        }
    }

    /// <summary>The items of a list; whoever shows them is told of each change.</summary>
    public class ValueListItemsCollection : IEnumerable
    {
        internal readonly List<ValueListItem> List = new List<ValueListItem>();
        internal event EventHandler Changed;

        public int Count { get { return List.Count; } }

        public ValueListItem this[int index] { get { return List[index]; } }

        public ValueListItem Add(object dataValue, string displayText)
        {
            ValueListItem item = new ValueListItem(dataValue, displayText);
            Add(item);
            return item;
        }

        public void Add(ValueListItem item)
        {
            List.Add(item);
            OnChanged();
        }

        public void Remove(ValueListItem item)
        {
            List.Remove(item);
            OnChanged();
        }

        public void Clear()
        {
            List.Clear();
            OnChanged();
        }

        internal void Sort()
        {
            List.Sort((a, b) => string.Compare(a.DisplayText, b.DisplayText, StringComparison.CurrentCulture));
            OnChanged();
        }

        internal void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        public IEnumerator GetEnumerator()
        {
            return List.ToArray().GetEnumerator();
        }
    }

    public class ValueList
    {
        private ValueListSortStyle m_sortStyle;

        public ValueList()
        {
            ValueListItems = new ValueListItemsCollection();
        }

        public ValueListItemsCollection ValueListItems { get; private set; }

        public ValueListSortStyle SortStyle
        {
            get { return m_sortStyle; }
            set
            {
                m_sortStyle = value;
                // Sorts only the items present when it is set; items added later stay unsorted,
                // unlike Infragistics, which keeps a sorted list in order.
                if (value == ValueListSortStyle.Ascending)
                    ValueListItems.Sort();
            }
        }

        /// <summary>The first item holding the value; null when none does.</summary>
        public ValueListItem FindByDataValue(object dataValue)
        {
            return ValueListItems.List.Find(i => object.Equals(i.DataValue, dataValue));
        }
    }

    public class GlyphInfoBase
    {
    }

    public static class UIElementDrawParams
    {
        public static readonly GlyphInfoBase Office2007CheckBoxGlyphInfo = new GlyphInfoBase();
        public static readonly GlyphInfoBase Office2007RadioButtonGlyphInfo = new GlyphInfoBase();
    }

    /// <summary>Works out an editor's input masks from a culture's date and time patterns.</summary>
    public class DateTimeEditor
    {
        public string CalcDefaultDateMask(CultureInfo ci)
        {
            string mask = Regex.Replace(ci.DateTimeFormat.ShortDatePattern, "d+", "dd");
            mask = Regex.Replace(mask, "M+", "mm");
            return Regex.Replace(mask, "y+", "yyyy");
        }

        public string CalcDefaultTimeMask(CultureInfo ci)
        {
            string mask = Regex.Replace(ci.DateTimeFormat.ShortTimePattern, "[hH]+", "hh");
            mask = Regex.Replace(mask, "m+", "mm");
            return Regex.Replace(mask, "t+", "tt");
        }
    }

    public class UIElement
    {
    }

    public class UIElementEventArgs : EventArgs
    {
        public UIElementEventArgs(UIElement element)
        {
            Element = element;
        }

        public UIElement Element { get; private set; }
    }

    public delegate void UIElementEventHandler(object sender, UIElementEventArgs e);
}

namespace Infragistics.Win.UltraWinScrollBar
{
    public enum ScrollBarViewStyle { Default, Office2007 }
}

namespace Infragistics.Win.Misc
{
    public class UltraLabel : Label
    {
        public bool WrapText
        {
            get { return !AutoEllipsis; }
            set { AutoEllipsis = !value; }
        }

        public UIElementBorderStyle BorderStyleOuter { get; set; }
    }
}

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>A drop-down list of ValueListItems.</summary>
    public class UltraComboEditor : UserControl, ISupportInitialize
    {
        private readonly ComboBox m_combo = new ComboBox();
        private ValueListSortStyle m_sortStyle;
        private object m_dataSource;
        private int m_updating;

        public UltraComboEditor()
        {
            m_combo.DropDownStyle = ComboBoxStyle.DropDownList;
            m_combo.Dock = DockStyle.Fill;
            Controls.Add(m_combo);
            Height = m_combo.Height;
            Items = new ValueListItemsCollection();
            Items.Changed += delegate { Refill(); };
        }

        public ValueListItemsCollection Items { get; private set; }

        public AutoCompleteMode AutoCompleteMode { get; set; }

        public bool LimitToList { get; set; }

        public ValueListItem SelectedItem
        {
            get { return m_combo.SelectedItem as ValueListItem; }
            set { m_combo.SelectedItem = value; }
        }

        /// <summary>The DataValue of the selected item; setting it selects the item holding it.</summary>
        public object Value
        {
            get { return SelectedItem == null ? null : SelectedItem.DataValue; }
            set { SelectedItem = Items.List.Find(i => object.Equals(i.DataValue, value)); }
        }

        /// <summary>Each element of the list becomes an item showing its text.</summary>
        public object DataSource
        {
            get { return m_dataSource; }
            set
            {
                m_dataSource = value;
                BeginUpdate();
                Items.List.Clear();
                foreach (object o in (IEnumerable)value)
                    Items.List.Add(new ValueListItem(o, o.ToString()));
                EndUpdate();
            }
        }

        public ValueListSortStyle SortStyle
        {
            get { return m_sortStyle; }
            set
            {
                m_sortStyle = value;
                // As with ValueList, only the items present now are sorted; later additions are
                // not.
                if (value == ValueListSortStyle.Ascending)
                    Items.Sort();
            }
        }

        public void BeginUpdate()
        {
            m_updating++;
        }

        public void EndUpdate()
        {
            m_updating--;
            Refill();
        }

        private void Refill()
        {
            if (m_updating > 0)
                return;
            object selected = m_combo.SelectedItem;
            m_combo.BeginUpdate();
            m_combo.Items.Clear();
            m_combo.Items.AddRange(Items.List.ToArray());
            m_combo.EndUpdate();
            if (selected != null && Items.List.Contains((ValueListItem)selected))
                m_combo.SelectedItem = selected;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class UltraDateTimeEditor : UserControl, ISupportInitialize
    {
        private readonly DateTimePicker m_picker = new DateTimePicker();
        private object m_value;
        private string m_maskInput;

        public UltraDateTimeEditor()
        {
            m_picker.Dock = DockStyle.Fill;
            Controls.Add(m_picker);
            Height = m_picker.Height;
            m_picker.ValueChanged += delegate { m_value = m_picker.Value; };
        }

        public DateTime DateTime
        {
            get { return m_picker.Value; }
            set { Value = value; }
        }

        /// <summary>Any date; the picker shows it when it lies in the picker's range.</summary>
        public object Value
        {
            get { return m_value; }
            set
            {
                m_value = value;
                if (value is DateTime && (DateTime)value >= m_picker.MinDate && (DateTime)value <= m_picker.MaxDate)
                    m_picker.Value = (DateTime)value;
            }
        }

        /// <summary>An input mask such as "mm/dd/yyyy hh:mm tt", shown as the picker's format.</summary>
        public string MaskInput
        {
            get { return m_maskInput; }
            set
            {
                m_maskInput = value;
                string[] parts = value.Split(new[] { ' ' }, 2);
                string format = parts[0].Replace("mm", "MM");
                if (parts.Length > 1)
                    format += " " + parts[1];
                m_picker.Format = DateTimePickerFormat.Custom;
                m_picker.CustomFormat = format;
            }
        }

        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
        public UIElementButtonStyle ButtonStyle { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class UltraTextEditor : TextBox, ISupportInitialize
    {
        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }

        public System.Windows.Forms.ScrollBars Scrollbars
        {
            get { return ScrollBars; }
            set { ScrollBars = value; }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class UltraCheckEditor : CheckBox, ISupportInitialize
    {
        public GlyphInfoBase GlyphInfo { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A set of option buttons, one for each item.</summary>
    public class UltraOptionSet : FlowLayoutPanel
    {
        /// <summary>
        /// No option button is created from Items in this stub, so the set shows nothing, unlike
        /// Infragistics, which shows one option button for each item.
        /// </summary>
        public UltraOptionSet()
        {
            Items = new ValueListItemsCollection();
        }

        public ValueListItemsCollection Items { get; private set; }
        public GlyphInfoBase GlyphInfo { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
    }

    /// <summary>Shows its colour; a click opens the colour dialog.</summary>
    public class UltraColorPicker : Panel, ISupportInitialize
    {
        public UltraColorPicker()
        {
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Click += delegate
            {
                using (ColorDialog dialog = new ColorDialog())
                {
                    dialog.Color = Color;
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        Color = dialog.Color;
                }
            };
        }

        private Color m_color;

        public Color Color
        {
            get { return m_color; }
            set
            {
                m_color = value;
                BackColor = Color.FromArgb(255, value);
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
