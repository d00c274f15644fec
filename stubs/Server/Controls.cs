// Stand-in for the server maker's control library (GARRATO.WinForm.Controls): a combo built on the
// Infragistics combo of the stand-in in stubs/Infragistics, and the window list that places forms.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;

namespace GARRATO.WinForm.Controls
{
    public class GZUltraComboEditor : UltraComboEditor
    {
        public GZUltraComboEditor()
        {
            AllowEmptySelection = true;
            EmptyValueListItem = new ValueListItem(Guid.Empty, "");
        }

        /// <summary>Whether a person may leave the combo on its empty item.</summary>
        public bool AllowEmptySelection { get; set; }

        /// <summary>The item that stands for no choice; its DataValue is Guid.Empty.</summary>
        public ValueListItem EmptyValueListItem { get; private set; }

        /// <summary>Leaves only the empty item.</summary>
        public void ClearList()
        {
            BeginUpdate();
            Items.Clear();
            Items.Add(EmptyValueListItem);
            EndUpdate();
        }
    }

    /// <summary>Places each form of a kind a step below and right of the one opened before it.</summary>
    public class FormList
    {
        public enum WindowType { GenericForm }

        private static readonly List<Form> s_open = new List<Form>();
        private readonly Form m_form;

        public FormList(Form form)
        {
            m_form = form;
        }

        public int GetWindowIndex(WindowType type)
        {
            s_open.RemoveAll(f => f.IsDisposed);
            if (!s_open.Contains(m_form))
                s_open.Add(m_form);
            int index = s_open.IndexOf(m_form);
            m_form.StartPosition = FormStartPosition.Manual;
            m_form.Location = new System.Drawing.Point(40 + 24 * index, 40 + 24 * index);
            return index;
        }
    }
}
