// Stand-in for the Infragistics grid (Infragistics.Win.UltraWinGrid), built on a DataGridView.
// Binding a list builds band 0's columns from the list items' properties, raises InitializeLayout,
// then shows the visible columns and raises InitializeRow for each row. Only the members the
// add-in calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public enum SortIndicator { None, Ascending, Descending }
    public enum ColumnStyle { Default, Button, DropDownValidate }
    public enum HeaderClickAction { Default, SortSingle, ExternalSortSingle }
    public enum AllowAddNew { Default, TemplateOnTopWithTabRepeat }
    public enum Nullable { Automatic, EmptyString }
    public enum GridEventIds { AfterSortChange }

    [Flags]
    public enum PropertyCategories { Bands = 1, SortedColumns = 2, ColScrollRegions = 4 }

    public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);
    public delegate void InitializeRowEventHandler(object sender, InitializeRowEventArgs e);
    public delegate void CellEventHandler(object sender, CellEventArgs e);
    public delegate void CancelableRowEventHandler(object sender, CancelableRowEventArgs e);
    public delegate void BeforeRowInsertEventHandler(object sender, BeforeRowInsertEventArgs e);

    public class InitializeLayoutEventArgs : EventArgs
    {
        internal InitializeLayoutEventArgs() { }
    }

    public class InitializeRowEventArgs : EventArgs
    {
        internal InitializeRowEventArgs(UltraGridRow row) { Row = row; }
        public UltraGridRow Row { get; private set; }
    }

    public class CellEventArgs : EventArgs
    {
        internal CellEventArgs(UltraGridCell cell) { Cell = cell; }
        public UltraGridCell Cell { get; private set; }
    }

    public class CancelableRowEventArgs : CancelEventArgs
    {
        public UltraGridRow Row { get; internal set; }
    }

    public class BeforeRowInsertEventArgs : CancelEventArgs
    {
    }

    public class UltraGridCell
    {
        internal UltraGridCell(UltraGridRow row, UltraGridColumn column) { Row = row; Column = column; }
        public UltraGridRow Row { get; private set; }
        public UltraGridColumn Column { get; private set; }
    }

    public class UltraGridRow
    {
        private readonly UltraGrid m_grid;

        internal UltraGridRow(UltraGrid grid, object listObject)
        {
            m_grid = grid;
            ListObject = listObject;
            RowSelectorAppearance = new Appearance();
        }

        public object ListObject { get; private set; }
        public Appearance RowSelectorAppearance { get; private set; }

        /// <summary>Takes the row's object out of the bound list.</summary>
        public bool Delete()
        {
            m_grid.List.Remove(ListObject);
            m_grid.ShowRows();
            return true;
        }
    }

    public class RowSelectorUIElement : UIElement
    {
        public UltraGridRow Row { get; internal set; }
        public Control Control { get; internal set; }
    }

    public class ColumnHeader
    {
        internal ColumnHeader() { Appearance = new Appearance(); }
        public string Caption { get; set; }
        public object Tag { get; set; }
        public int VisiblePosition { get; set; }
        public bool Fixed { get; set; }
        public Appearance Appearance { get; private set; }
    }

    /// <summary>
    /// Key, caption, Hidden, Width, button Style and ValueList reach the shown column; the other
    /// settings are only stored here, whereas Infragistics applies Format, MinWidth, MaxWidth and
    /// SortIndicator to the column.
    /// </summary>
    public class UltraGridColumn
    {
        internal UltraGridColumn(string key, string caption)
        {
            Key = key;
            Header = new ColumnHeader();
            Header.Caption = caption;
            CellButtonAppearance = new Appearance();
            Width = 120;
        }

        public string Key { get; private set; }
        public ColumnHeader Header { get; private set; }
        public bool Hidden { get; set; }
        public SortIndicator SortIndicator { get; set; }
        public int Width { get; set; }
        public int MinWidth { get; set; }
        public int MaxWidth { get; set; }
        public ColumnStyle Style { get; set; }
        public Appearance CellButtonAppearance { get; private set; }
        public ValueList ValueList { get; set; }
        public AutoCompleteMode AutoCompleteMode { get; set; }
        public object EditorComponent { get; set; }
        public string Format { get; set; }
        public Type DataType { get; internal set; }
        public Nullable Nullable { get; set; }
        internal bool Bound;
    }

    public class ColumnsCollection : IEnumerable
    {
        private readonly List<UltraGridColumn> m_columns = new List<UltraGridColumn>();

        public int Count { get { return m_columns.Count; } }

        public UltraGridColumn this[int index] { get { return m_columns[index]; } }

        /// <summary>The column with the key; a key the band lacks throws, as in the grid.</summary>
        public UltraGridColumn this[string key]
        {
            get
            {
                UltraGridColumn column = m_columns.Find(c => c.Key == key);
                if (column == null)
                    throw new ArgumentException("Key not found: " + key);
                return column;
            }
        }

        public bool Exists(string key)
        {
            return m_columns.Exists(c => c.Key == key);
        }

        public UltraGridColumn Add(string key)
        {
            return Add(key, key);
        }

        /// <summary>An unbound column, after the others.</summary>
        public UltraGridColumn Add(string key, string caption)
        {
            UltraGridColumn column = new UltraGridColumn(key, caption);
            column.Header.VisiblePosition = m_columns.Count;
            m_columns.Add(column);
            return column;
        }

        public void Remove(string key)
        {
            m_columns.RemoveAll(c => c.Key == key);
        }

        internal void Clear()
        {
            m_columns.Clear();
        }

        internal List<UltraGridColumn> List { get { return m_columns; } }

        public IEnumerator GetEnumerator()
        {
            return m_columns.ToArray().GetEnumerator();
        }
    }

    public class UltraGridBand
    {
        internal UltraGridBand() { Columns = new ColumnsCollection(); }
        public ColumnsCollection Columns { get; private set; }
    }

    public class BandsCollection : IEnumerable
    {
        internal readonly List<UltraGridBand> List = new List<UltraGridBand>();
        public UltraGridBand this[int index] { get { return List[index]; } }
        public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
    }

    /// <summary>
    /// These settings are stored but never applied to the DataGridView, unlike Infragistics, where
    /// they set header-click sorting, the add-new row and the alternate row look.
    /// </summary>
    public class UltraGridOverride
    {
        internal UltraGridOverride() { RowAlternateAppearance = new Appearance(); }
        public HeaderClickAction HeaderClickAction { get; set; }
        public AllowAddNew AllowAddNew { get; set; }
        public Appearance RowAlternateAppearance { get; private set; }
    }

    public class ScrollBarLook
    {
        public Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle ViewStyle { get; set; }
    }

    public class ValueListsCollection
    {
        private readonly List<ValueList> m_lists = new List<ValueList>();
        public void Clear() { m_lists.Clear(); }
    }

    public class UltraGridLayout
    {
        private readonly UltraGrid m_grid;

        internal UltraGridLayout(UltraGrid grid)
        {
            m_grid = grid;
            Bands = new BandsCollection();
            Bands.List.Add(new UltraGridBand());
            Override = new UltraGridOverride();
            ValueLists = new ValueListsCollection();
            ScrollBarLook = new ScrollBarLook();
            CaptionAppearance = new Appearance();
        }

        public BandsCollection Bands { get; private set; }
        public UltraGridOverride Override { get; private set; }
        public ValueListsCollection ValueLists { get; private set; }
        public ScrollBarLook ScrollBarLook { get; private set; }
        public Appearance CaptionAppearance { get; set; }

        /// <summary>The row of the current cell; null when the grid has none.</summary>
        public UltraGridRow ActiveRow
        {
            get { return m_grid.ActiveRow(); }
        }

        /// <summary>
        /// Applies a stored layout: one line a band 0 column, "key,hidden,width"; a listed column
        /// the band lacks is added unbound.
        /// </summary>
        public void Load(Stream stream, PropertyCategories categories)
        {
            // Reads plain text lines and ignores the categories argument, unlike Infragistics,
            // which reads a layout written by its Save method and loads only the chosen
            // categories.
            ColumnsCollection columns = Bands[0].Columns;
            StreamReader reader = new StreamReader(stream);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string[] parts = line.Split(',');
                UltraGridColumn column = columns.Exists(parts[0]) ? columns[parts[0]] : columns.Add(parts[0]);
                column.Hidden = bool.Parse(parts[1]);
                column.Width = int.Parse(parts[2]);
            }
        }
    }

    public class GridEventManager
    {
        private readonly Dictionary<GridEventIds, bool> m_enabled = new Dictionary<GridEventIds, bool>();

        /// <summary>
        /// Only records the flag and nothing in this stub reads it, whereas Infragistics stops
        /// raising an event that is disabled.
        /// </summary>
        public void SetEnabled(GridEventIds eventId, bool enabled)
        {
            m_enabled[eventId] = enabled;
        }
    }

    public class UltraGrid : UserControl, ISupportInitialize
    {
        private readonly DataGridView m_view = new DataGridView();
        private object m_dataSource;
        internal IList List = new ArrayList();

        public UltraGrid()
        {
            m_view.Dock = DockStyle.Fill;
            m_view.AutoGenerateColumns = false;
            m_view.AllowUserToAddRows = false;
            Controls.Add(m_view);
            DisplayLayout = new UltraGridLayout(this);
            EventManager = new GridEventManager();
            m_view.CellFormatting += View_CellFormatting;
            m_view.CellValueChanged += delegate (object sender, DataGridViewCellEventArgs e)
            {
                if (e.RowIndex >= 0 && AfterCellUpdate != null)
                    AfterCellUpdate(this, new CellEventArgs(Cell(e)));
            };
            m_view.CellContentClick += delegate (object sender, DataGridViewCellEventArgs e)
            {
                if (e.RowIndex >= 0 && m_view.Columns[e.ColumnIndex] is DataGridViewButtonColumn && ClickCellButton != null)
                    ClickCellButton(this, new CellEventArgs(Cell(e)));
            };
        }

        public UltraGridLayout DisplayLayout { get; private set; }
        public GridEventManager EventManager { get; private set; }

        public event InitializeLayoutEventHandler InitializeLayout;
        public event InitializeRowEventHandler InitializeRow;
        public event CellEventHandler AfterCellUpdate;
        public event CellEventHandler ClickCellButton;
        /// <summary>
        /// BeforeRowInsert, BeforeRowCancelUpdate and MouseEnterElement are never raised by this
        /// stub, unlike Infragistics, which raises them when a row is added, when a row edit is
        /// cancelled and when the mouse enters an element.
        /// </summary>
        public event BeforeRowInsertEventHandler BeforeRowInsert;
        public event CancelableRowEventHandler BeforeRowCancelUpdate;
        public event UIElementEventHandler MouseEnterElement;

        /// <summary>The list shown; band 0's columns are built from its items' properties.</summary>
        public object DataSource
        {
            get { return m_dataSource; }
            set
            {
                m_dataSource = value;
                List = value == null ? new ArrayList() : (IList)ListBindingHelper.GetList(value);
                ColumnsCollection columns = DisplayLayout.Bands[0].Columns;
                columns.Clear();
                if (value != null)
                {
                    foreach (PropertyDescriptor property in ListBindingHelper.GetListItemProperties(value))
                    {
                        UltraGridColumn column = columns.Add(property.Name);
                        column.DataType = property.PropertyType;
                        column.Bound = true;
                    }
                }
                if (InitializeLayout != null)
                    InitializeLayout(this, new InitializeLayoutEventArgs());
                ShowColumns();
                ShowRows();
            }
        }

        private void ShowColumns()
        {
            m_view.Columns.Clear();
            List<UltraGridColumn> columns = new List<UltraGridColumn>(DisplayLayout.Bands[0].Columns.List);
            columns.Sort((a, b) => a.Header.VisiblePosition.CompareTo(b.Header.VisiblePosition));
            foreach (UltraGridColumn column in columns)
            {
                DataGridViewColumn viewColumn = column.Style == ColumnStyle.Button ? (DataGridViewColumn)new DataGridViewButtonColumn() : new DataGridViewTextBoxColumn();
                viewColumn.Name = column.Key;
                viewColumn.HeaderText = column.Header.Caption;
                viewColumn.Visible = !column.Hidden;
                viewColumn.Width = column.Width;
                viewColumn.Tag = column;
                if (column.Bound)
                    viewColumn.DataPropertyName = column.Key;
                m_view.Columns.Add(viewColumn);
            }
        }

        internal void ShowRows()
        {
            m_view.DataSource = null;
            m_view.DataSource = List;
            foreach (object listObject in List)
            {
                if (InitializeRow != null)
                    InitializeRow(this, new InitializeRowEventArgs(new UltraGridRow(this, listObject)));
            }
        }

        /// <summary>
        /// Builds a new row object on each call, and InitializeRow gets new ones too, so rows can't
        /// be compared by reference here as they can in Infragistics, which keeps one row object
        /// per list item.
        /// </summary>
        internal UltraGridRow ActiveRow()
        {
            if (m_view.CurrentRow == null || m_view.CurrentRow.Index >= List.Count)
                return null;
            return new UltraGridRow(this, List[m_view.CurrentRow.Index]);
        }

        private UltraGridCell Cell(DataGridViewCellEventArgs e)
        {
            return new UltraGridCell(new UltraGridRow(this, List[e.RowIndex]), (UltraGridColumn)m_view.Columns[e.ColumnIndex].Tag);
        }

        /// <summary>A column with a value list shows the text of the item holding the value.</summary>
        private void View_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            UltraGridColumn column = (UltraGridColumn)m_view.Columns[e.ColumnIndex].Tag;
            if (column.ValueList == null || e.Value == null)
                return;
            ValueListItem item = column.ValueList.FindByDataValue(e.Value);
            if (item != null)
            {
                e.Value = item.DisplayText;
                e.FormattingApplied = true;
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
