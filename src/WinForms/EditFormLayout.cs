using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace IS.GTNExpert.UI.Stealing.WinForms
{
    /// <summary>
    /// Captioned editors in a grid of rows: each field is a caption and its editor, bound to a
    /// property of the binding source. Stands in for the designer layouts of the other edit forms.
    /// </summary>
    internal class EditFormLayout : TableLayoutPanel
    {
        private readonly int _pairs;
        private int _cell;
        private readonly List<Control> _editors = new List<Control>();
        private readonly Dictionary<Control, Label> _captions = new Dictionary<Control, Label>();

        public EditFormLayout(int pairs)
        {
            _pairs = pairs;
            ColumnCount = pairs * 2;
            for (int i = 0; i < pairs; i++)
            {
                ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / pairs));
            }
            Dock = DockStyle.Fill;
            AutoScroll = true;
            Padding = new Padding(6);
        }

        /// <summary>
        /// Adds a field; span is the number of caption/editor pairs the editor takes in its row.
        /// </summary>
        public T Add<T>(string caption, T editor, BindingSource source = null, string member = null, int span = 1) where T : Control
        {
            if (_cell % _pairs + span > _pairs)
                NewRow();
            int row = _cell / _pairs, column = (_cell % _pairs) * 2;
            var label = new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left, Margin = new Padding(3, 6, 3, 3) };
            editor.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            if (editor is DateEdit)
                ((DateEdit)(Control)editor).Properties.Buttons.AddRange(new[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            if (source != null && member != null)
                editor.DataBindings.Add(new Binding(editor is Label || editor is LabelControl ? "Text" : "EditValue", source, member, true));
            if (RowCount <= row)
                RowCount = row + 1;
            Controls.Add(label, column, row);
            Controls.Add(editor, column + 1, row);
            SetColumnSpan(editor, span * 2 - 1);
            _captions[editor] = label;
            _editors.Add(editor);
            _cell += span;
            return editor;
        }

        /// <summary>
        /// Starts the next field on a new row.
        /// </summary>
        public void NewRow()
        {
            if (_cell % _pairs != 0)
                _cell += _pairs - _cell % _pairs;
        }

        public Label CaptionOf(Control editor)
        {
            return _captions[editor];
        }

        public void SetVisible(Control editor, bool visible)
        {
            editor.Visible = visible;
            _captions[editor].Visible = visible;
        }

        public void SetReadOnly(bool readOnly)
        {
            foreach (var editor in _editors)
            {
                if (editor is BaseEdit)
                    ((BaseEdit)editor).Properties.ReadOnly = readOnly;
                else if (!(editor is Label || editor is LabelControl))
                    editor.Enabled = !readOnly;
            }
        }
    }
}
