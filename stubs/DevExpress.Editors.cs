// Stand-in for DevExpress XtraEditors (not available here): the editors, their repository items (Properties),
// editor buttons and input masks that the module's forms use, built on plain WinForms controls.
// Each editor is a Control hosting a WinForms editor; DataBindings on EditValue/Text push on every change.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType
    {
        None,
        DateTime,
        DateTimeAdvancingCaret,
        Numeric,
        RegEx,
        Regular,
        Simple
    }

    public class MaskProperties
    {
        private string _editMask = "";
        private RegexPrefix.Node _regex;

        public MaskType MaskType { get; set; }
        /// <summary>
        /// Stored but never read in this stub. In DevExpress it makes the editor show its value
        /// formatted by the mask when not editing.
        /// </summary>
        public bool UseMaskAsDisplayFormat { get; set; }

        public string EditMask
        {
            get { return _editMask; }
            set { _editMask = value ?? ""; _regex = null; }
        }

        internal bool IsDate => MaskType == MaskType.DateTime || MaskType == MaskType.DateTimeAdvancingCaret;

        /// <summary>Whether the text may stand in the editor while the user types (a prefix of an allowed value).</summary>
        internal bool Accepts(string text)
        {
            if (text.Length == 0)
                return true;
            switch (MaskType)
            {
                case MaskType.RegEx:
                    if (_editMask.Length == 0)
                        return true;
                    if (_regex == null)
                        _regex = RegexPrefix.Parse(_editMask);
                    return _regex(text, 0, p => p == text.Length);
                case MaskType.Numeric:
                    // Numeric text may hold only digits here, with no sign or decimal separator;
                    // DevExpress numeric masks also accept a sign and a fraction. For example,
                    // mask 0000.00 caps the text at four digits and rejects any dot.
                    string digits = _editMask.Split('.')[0];
                    int max = digits.Length > 0 && digits.All(c => c == '0' || c == '#') ? digits.Length : int.MaxValue;
                    return text.All(char.IsDigit) && text.Length <= max;
                case MaskType.DateTime:
                case MaskType.DateTimeAdvancingCaret:
                    // Every date mask is checked against dd.MM.yyyy here, whatever EditMask holds.
                    // DevExpress follows the EditMask pattern and the culture instead.
                    const string pattern = "00.00.0000";
                    if (text.Length > pattern.Length)
                        return false;
                    for (int i = 0; i < text.Length; i++)
                        if (pattern[i] == '.' ? text[i] != '.' : !char.IsDigit(text[i]))
                            return false;
                    return true;
                // Regular and Simple masks restrict nothing in this stub, while DevExpress
                // enforces them as the user types.
                default:
                    return true;
            }
        }
    }

    /// <summary>Matches a text against a regular expression as a prefix: true if typing more could complete a match.</summary>
    internal static class RegexPrefix
    {
        public delegate bool Node(string s, int pos, Func<int, bool> next);

        public static Node Parse(string pattern)
        {
            int i = 0;
            return ParseAlt(pattern, ref i);
        }

        private static Node ParseAlt(string p, ref int i)
        {
            var options = new List<Node> { ParseSeq(p, ref i) };
            while (i < p.Length && p[i] == '|')
            {
                i++;
                options.Add(ParseSeq(p, ref i));
            }
            return options.Count == 1 ? options[0] : (s, pos, next) => options.Any(o => o(s, pos, next));
        }

        private static Node ParseSeq(string p, ref int i)
        {
            Node seq = (s, pos, next) => next(pos);
            while (i < p.Length && p[i] != '|' && p[i] != ')')
            {
                Node atom = ParseQuantifier(p, ref i, ParseAtom(p, ref i));
                Node first = seq;
                seq = (s, pos, next) => first(s, pos, q => atom(s, q, next));
            }
            return seq;
        }

        private static Node ParseAtom(string p, ref int i)
        {
            char c = p[i++];
            switch (c)
            {
                case '(':
                    if (i + 1 < p.Length && p[i] == '?' && p[i + 1] == ':')
                        i += 2;
                    Node inner = ParseAlt(p, ref i);
                    i++; // ')'
                    return inner;
                case '[':
                    return Char(ParseClass(p, ref i));
                case '.':
                    return Char(ch => ch != '\n');
                case '^':
                case '$':
                    return (s, pos, next) => next(pos);
                case '\\':
                    return Char(Escape(p[i++]));
                default:
                    return Char(ch => ch == c);
            }
        }

        private static Func<char, bool> Escape(char e)
        {
            switch (e)
            {
                case 'd': return char.IsDigit;
                case 'D': return ch => !char.IsDigit(ch);
                case 'w': return ch => char.IsLetterOrDigit(ch) || ch == '_';
                case 'W': return ch => !(char.IsLetterOrDigit(ch) || ch == '_');
                case 's': return char.IsWhiteSpace;
                case 'S': return ch => !char.IsWhiteSpace(ch);
                default: return ch => ch == e;
            }
        }

        private static Func<char, bool> ParseClass(string p, ref int i)
        {
            bool negate = p[i] == '^';
            if (negate)
                i++;
            var parts = new List<Func<char, bool>>();
            bool firstChar = true;
            while (i < p.Length && (p[i] != ']' || firstChar))
            {
                firstChar = false;
                if (p[i] == '\\')
                {
                    parts.Add(Escape(p[i + 1]));
                    i += 2;
                    continue;
                }
                char from = p[i++];
                if (i + 1 < p.Length && p[i] == '-' && p[i + 1] != ']')
                {
                    char to = p[i + 1];
                    i += 2;
                    parts.Add(ch => ch >= from && ch <= to);
                }
                else
                    parts.Add(ch => ch == from);
            }
            i++; // ']'
            return ch => parts.Any(f => f(ch)) != negate;
        }

        private static Node ParseQuantifier(string p, ref int i, Node atom)
        {
            if (i >= p.Length)
                return atom;
            int min, max;
            switch (p[i])
            {
                case '*': min = 0; max = int.MaxValue; i++; break;
                case '+': min = 1; max = int.MaxValue; i++; break;
                case '?': min = 0; max = 1; i++; break;
                case '{':
                    int close = p.IndexOf('}', i);
                    string[] bounds = p.Substring(i + 1, close - i - 1).Split(',');
                    min = int.Parse(bounds[0]);
                    max = bounds.Length == 1 ? min : bounds[1].Length == 0 ? int.MaxValue : int.Parse(bounds[1]);
                    i = close + 1;
                    break;
                default:
                    return atom;
            }
            if (i < p.Length && p[i] == '?')
                i++;
            return (s, pos, next) => Repeat(atom, min, max, s, pos, next, 0);
        }

        private static bool Repeat(Node atom, int min, int max, string s, int pos, Func<int, bool> next, int count)
        {
            if (count >= min && next(pos))
                return true;
            return count < max && atom(s, pos, q => q > pos && Repeat(atom, min, max, s, q, next, count + 1));
        }

        // At the end of the text any further character could still be typed.
        private static Node Char(Func<char, bool> test)
        {
            return (s, pos, next) => pos == s.Length || (test(s[pos]) && next(pos + 1));
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines
    {
        Glyph,
        Close,
        Ellipsis,
        Combo,
        Delete,
        OK,
        Plus,
        Minus
    }

    public enum CheckStyles
    {
        Standard,
        Radio
    }

    public class EditorButton
    {
        public EditorButton()
            : this(ButtonPredefines.Ellipsis)
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; set; }
        public bool IsDefaultButton { get; set; }
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        public event EventHandler Changed;

        public void AddRange(EditorButton[] buttons)
        {
            foreach (var button in buttons)
                Add(button);
        }

        protected override void InsertItem(int index, EditorButton item)
        {
            base.InsertItem(index, item);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; private set; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ComboBoxItemCollection : Collection<object>
    {
        private int _updating;

        public event EventHandler Changed;

        public void BeginUpdate()
        {
            _updating++;
        }

        public void EndUpdate()
        {
            if (--_updating == 0)
                OnChanged();
        }

        public void AddRange(ICollection items)
        {
            BeginUpdate();
            foreach (var item in items)
                Add(item);
            EndUpdate();
        }

        protected override void InsertItem(int index, object item)
        {
            base.InsertItem(index, item);
            OnChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            OnChanged();
        }

        private void OnChanged()
        {
            if (_updating == 0)
                Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString,
            bool visible, HorzAlignment alignment)
        {
            // formatType, formatString and alignment are dropped here; DevExpress keeps them as
            // the column's format and alignment.
            FieldName = fieldName;
            Caption = caption;
            Width = width;
            Visible = visible;
        }

        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public bool Visible { get; set; }
    }

    public class LookUpColumnInfoCollection : Collection<LookUpColumnInfo>
    {
        public void AddRange(LookUpColumnInfo[] columns)
        {
            foreach (var column in columns)
                Add(column);
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>An editor's settings (its Properties); a change is passed on to the editor.</summary>
    public class RepositoryItem : ISupportInitialize
    {
        private bool _readOnly;

        internal BaseEdit OwnerEdit { get; set; }

        public bool ReadOnly
        {
            get { return _readOnly; }
            set { _readOnly = value; OnChanged(); }
        }

        /// <summary>
        /// Stored but never read in this stub. In DevExpress it decides whether the user can clear
        /// the value to null.
        /// </summary>
        public DefaultBoolean AllowNullInput { get; set; }

        protected void OnChanged()
        {
            OwnerEdit?.OnPropertiesChanged();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            OnChanged();
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private CharacterCasing _casing;

        public RepositoryItemTextEdit()
        {
            Mask = new MaskProperties();
        }

        public MaskProperties Mask { get; private set; }

        public CharacterCasing CharacterCasing
        {
            get { return _casing; }
            set { _casing = value; OnChanged(); }
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public RepositoryItemButtonEdit()
        {
            Buttons = new EditorButtonCollection();
            Buttons.Changed += (s, e) => OnChanged();
        }

        public EditorButtonCollection Buttons { get; private set; }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        private bool _sorted;

        public RepositoryItemComboBox()
        {
            Items = new ComboBoxItemCollection();
        }

        public ComboBoxItemCollection Items { get; private set; }

        public bool Sorted
        {
            get { return _sorted; }
            set { _sorted = value; OnChanged(); }
        }
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemDateEdit()
        {
            Mask.MaskType = MaskType.DateTime;
            VistaTimeProperties = new RepositoryItemButtonEdit();
            MinValue = DateTime.MinValue;
        }

        public DateTime MinValue { get; set; }
        /// <summary>
        /// Never read here; DevExpress uses it for the time editor in the Vista-style drop-down.
        /// </summary>
        public RepositoryItemButtonEdit VistaTimeProperties { get; private set; }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
    {
        private object _dataSource;

        public RepositoryItemLookUpEdit()
        {
            Columns = new LookUpColumnInfoCollection();
        }

        /// <summary>
        /// Columns and ShowHeader are never read here, so the list shows only the DisplayMember
        /// text. DevExpress instead shows a multi-column drop-down with these columns and, if set,
        /// a header.
        /// </summary>
        public LookUpColumnInfoCollection Columns { get; private set; }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public bool ShowHeader { get; set; }

        public object DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; OnChanged(); }
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string _caption;
        private CheckStyles _checkStyle;

        public RepositoryItemCheckEdit()
        {
            RadioGroupIndex = -1;
        }

        public int RadioGroupIndex { get; set; }

        public string Caption
        {
            get { return _caption; }
            set { _caption = value; OnChanged(); }
        }

        public CheckStyles CheckStyle
        {
            get { return _checkStyle; }
            set { _checkStyle = value; OnChanged(); }
        }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public class DXErrorProvider : ErrorProvider
    {
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>What an editor's StyleController points at (the layout control).</summary>
    public interface IStyleController
    {
    }

    public enum LabelAutoSizeMode
    {
        Default,
        None,
        Horizontal,
        Vertical
    }

    /// <summary>Base of the editors: EditValue, Properties, read-only state.</summary>
    public class BaseEdit : Control
    {
        private readonly RepositoryItem _properties;
        private bool _layoutReadOnly;

        public BaseEdit()
        {
            _properties = CreateRepositoryItem();
            _properties.OwnerEdit = this;
            Size = new Size(120, 20);
            // Bound values go to the data source as they change, as the forms' view models expect.
            DataBindings.CollectionChanged += (s, e) =>
            {
                if (e.Action == CollectionChangeAction.Add && e.Element is Binding binding)
                {
                    // Bound values reach the data source on every change here. DevExpress editors
                    // keep the WinForms default, which pushes the value when the editor is
                    // validated.
                    binding.DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
                    // an empty editor gives the bound (nullable) property null, not DBNull
                    binding.DataSourceNullValue = null;
                }
            };
        }

        protected virtual RepositoryItem CreateRepositoryItem() => new RepositoryItem();

        public RepositoryItem Properties => _properties;
        public IStyleController StyleController { get; set; }

        public virtual object EditValue { get; set; }
        public event EventHandler EditValueChanged;

        protected void RaiseEditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Read-only by its own Properties or by its layout control's OptionsView.IsReadOnly.</summary>
        public bool IsEditorReadOnly => _properties.ReadOnly || _layoutReadOnly;

        internal void SetLayoutReadOnly(bool value)
        {
            _layoutReadOnly = value;
            OnPropertiesChanged();
        }

        protected internal virtual void OnPropertiesChanged()
        {
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            foreach (Control child in Controls)
                if (!(child is Button))
                    child.BackColor = BackColor;
        }
    }

    public class TextEdit : BaseEdit
    {
        protected readonly Control Editor;
        private readonly List<Button> _buttonControls = new List<Button>();

        public TextEdit()
        {
            Editor = CreateEditor();
            Editor.Dock = DockStyle.Fill;
            Editor.TextChanged += (s, e) => { OnTextChanged(e); RaiseEditValueChanged(); };
            Editor.KeyPress += Editor_KeyPress;
            Controls.Add(Editor);
        }

        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemTextEdit();
        protected virtual Control CreateEditor() => new TextBox();

        public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)base.Properties;

        public override string Text
        {
            get { return Editor == null ? base.Text : Editor.Text; }
            set { if (Editor == null) base.Text = value; else if (Editor.Text != (value ?? "")) Editor.Text = value ?? ""; }
        }

        public override object EditValue
        {
            // EditValue is always the text here, so a number assigned to it reads back as a
            // string. DevExpress TextEdit keeps the assigned object until the user edits it.
            get { return Text; }
            set { Text = Convert.ToString(value, CultureInfo.CurrentCulture); }
        }

        private void Editor_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar) || IsEditorReadOnly)
                return;
            if (Properties.CharacterCasing == CharacterCasing.Upper)
                e.KeyChar = char.ToUpper(e.KeyChar);
            int start, length;
            GetSelection(out start, out length);
            string text = Editor.Text;
            start = Math.Min(start, text.Length);
            string next = text.Remove(start, Math.Min(length, text.Length - start)).Insert(start, e.KeyChar.ToString());
            var mask = Properties.Mask;
            // The mask is checked only for typed characters, so text pasted or set in code passes
            // unchecked; DevExpress masks also apply to pasted text.
            if (!mask.Accepts(next))
            {
                e.Handled = true;
                return;
            }
            // Dates: the caret steps over the dots by itself.
            if (mask.IsDate && start == text.Length && (next.Length == 2 || next.Length == 5) && mask.Accepts(next + "."))
            {
                e.Handled = true;
                Editor.Text = next + ".";
                SetSelection(Editor.Text.Length);
            }
        }

        // The inner editor is a text box, or the combo box of ComboBoxEdit and LookUpEdit.
        private void GetSelection(out int start, out int length)
        {
            var combo = Editor as ComboBox;
            start = combo != null ? combo.SelectionStart : ((TextBox)Editor).SelectionStart;
            length = combo != null ? combo.SelectionLength : ((TextBox)Editor).SelectionLength;
        }

        private void SetSelection(int position)
        {
            if (Editor is ComboBox combo)
                combo.SelectionStart = position;
            else
                ((TextBox)Editor).SelectionStart = position;
        }

        protected internal override void OnPropertiesChanged()
        {
            if (Editor is TextBox box)
            {
                box.ReadOnly = IsEditorReadOnly;
                box.CharacterCasing = Properties.CharacterCasing;
            }
            UpdateButtons();
        }

        // Editor buttons (ButtonEdit and its descendants) are small buttons at the right.
        private void UpdateButtons()
        {
            var buttons = (Properties as RepositoryItemButtonEdit)?.Buttons;
            foreach (var control in _buttonControls)
                Controls.Remove(control);
            _buttonControls.Clear();
            if (buttons == null)
                return;
            foreach (var button in buttons.Where(ShowsButton))
            {
                // Every kind except Combo and Plus shows as "..." here, so Close, Delete, OK,
                // Minus and Glyph buttons all look alike. DevExpress draws a distinct glyph for
                // each kind.
                var b = new Button
                {
                    Text = button.Kind == ButtonPredefines.Combo ? "v" : button.Kind == ButtonPredefines.Plus ? "+" : "...",
                    Width = 22,
                    Padding = Padding.Empty,
                    Font = new Font(FontFamily.GenericSansSerif, 7f),
                    Dock = DockStyle.Right,
                    TabStop = false,
                    Enabled = !IsEditorReadOnly,
                    FlatStyle = FlatStyle.Flat
                };
                b.Click += (s, e) => OnButtonPressed(button);
                _buttonControls.Add(b);
                Controls.Add(b);
            }
            Editor.BringToFront();
        }

        protected virtual bool ShowsButton(EditorButton button) => true;

        protected virtual void OnButtonPressed(EditorButton button)
        {
        }
    }

    public class MemoEdit : TextEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemMemoEdit();

        protected override Control CreateEditor()
        {
            return new TextBox { Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Vertical };
        }

        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;
    }

    public class ButtonEdit : TextEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemButtonEdit();

        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;

        public event ButtonPressedEventHandler ButtonClick;

        protected override void OnButtonPressed(EditorButton button)
        {
            ButtonClick?.Invoke(this, new ButtonPressedEventArgs(button));
        }
    }

    /// <summary>A text box with a drop-down list of Properties.Items; any text may be typed.</summary>
    public class ComboBoxEdit : ButtonEdit
    {
        public ComboBoxEdit()
        {
            var combo = (ComboBox)Editor;
            combo.SelectedIndexChanged += (s, e) => SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            Properties.Items.Changed += (s, e) => FillItems();
        }

        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemComboBox();
        protected override Control CreateEditor() => new ComboBox { DropDownStyle = ComboBoxStyle.DropDown };

        public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)base.Properties;

        public event EventHandler SelectedIndexChanged;

        public int SelectedIndex
        {
            get { return ((ComboBox)Editor).SelectedIndex; }
            set { if (value < ((ComboBox)Editor).Items.Count) ((ComboBox)Editor).SelectedIndex = value; }
        }

        private void FillItems()
        {
            var combo = (ComboBox)Editor;
            string text = combo.Text;
            combo.BeginUpdate();
            combo.Items.Clear();
            foreach (var item in Properties.Items)
                combo.Items.Add(item);
            combo.EndUpdate();
            combo.Text = text;
        }

        protected override bool ShowsButton(EditorButton button) => button.Kind != ButtonPredefines.Combo;

        protected internal override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            var combo = (ComboBox)Editor;
            combo.Enabled = !IsEditorReadOnly;
            combo.Sorted = Properties.Sorted;
        }
    }

    /// <summary>A date typed as dd.MM.yyyy or picked from a calendar; EditValue is a DateTime or null.</summary>
    public class DateEdit : ButtonEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemDateEdit();

        public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)base.Properties;

        public override object EditValue
        {
            get
            {
                DateTime date;
                // Only dd.MM.yyyy text parses here, in the invariant culture, whatever the mask.
                // DevExpress parses by the editor's mask and the current culture.
                if (DateTime.TryParseExact(Text, "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
                    && date >= Properties.MinValue)
                    return date;
                return null;
            }
            set
            {
                if (Equals(value, EditValue))
                    return;
                Text = value is DateTime date ? date.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture) : "";
            }
        }

        public DateTime DateTime
        {
            get { return EditValue as DateTime? ?? DateTime.MinValue; }
            set { EditValue = value; }
        }

        protected override void OnButtonPressed(EditorButton button)
        {
            base.OnButtonPressed(button);
            if (button.Kind != ButtonPredefines.Combo || IsEditorReadOnly)
                return;
            var calendar = new MonthCalendar { MaxSelectionCount = 1 };
            if (EditValue is DateTime current)
                calendar.SetDate(current);
            var host = new ToolStripControlHost(calendar) { Margin = Padding.Empty, Padding = Padding.Empty };
            var dropDown = new ToolStripDropDown { Padding = Padding.Empty };
            dropDown.Items.Add(host);
            calendar.DateSelected += (s, e) =>
            {
                EditValue = e.Start.Date;
                dropDown.Close();
            };
            dropDown.Show(this, new Point(0, Height));
        }
    }

    /// <summary>A choice from Properties.DataSource shown by DisplayMember; EditValue is the chosen object (or its ValueMember).</summary>
    public class LookUpEdit : ButtonEdit
    {
        private object _value;
        private bool _filling;
        private IBindingList _watched;

        public LookUpEdit()
        {
            var combo = (ComboBox)Editor;
            // The user's choice, by the mouse or by a typed letter.
            combo.SelectedIndexChanged += (s, e) =>
            {
                if (_filling)
                    return;
                var item = combo.SelectedItem;
                _value = item == null || string.IsNullOrEmpty(Properties.ValueMember) ? item : GetMember(item, Properties.ValueMember);
                RaiseEditValueChanged();
            };
        }

        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemLookUpEdit();
        protected override Control CreateEditor() => new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };

        public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)base.Properties;

        public override string Text
        {
            get { return Editor == null ? base.Text : Editor.Text; }
            set { }
        }

        public override object EditValue
        {
            get { return _value; }
            set
            {
                _value = value is DBNull ? null : value;
                SelectValue();
            }
        }

        protected override bool ShowsButton(EditorButton button) => button.Kind != ButtonPredefines.Combo;

        protected internal override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            Editor.Enabled = !IsEditorReadOnly;
            var list = Properties.DataSource as IBindingList;
            if (list != _watched)
            {
                if (_watched != null)
                    _watched.ListChanged -= DataSource_ListChanged;
                _watched = list;
                if (_watched != null)
                    _watched.ListChanged += DataSource_ListChanged;
            }
            FillItems();
        }

        private void DataSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType != ListChangedType.ItemChanged)
                FillItems();
        }

        private void FillItems()
        {
            var combo = (ComboBox)Editor;
            _filling = true;
            combo.BeginUpdate();
            combo.Items.Clear();
            combo.DisplayMember = Properties.DisplayMember ?? "";
            if (Properties.DataSource is IEnumerable items)
                foreach (var item in items)
                    combo.Items.Add(item);
            combo.EndUpdate();
            _filling = false;
            SelectValue();
        }

        private void SelectValue()
        {
            var combo = (ComboBox)Editor;
            int index = -1;
            for (int i = 0; i < combo.Items.Count && _value != null; i++)
            {
                var item = combo.Items[i];
                var key = string.IsNullOrEmpty(Properties.ValueMember) ? item : GetMember(item, Properties.ValueMember);
                if (SameObject(key, _value))
                {
                    index = i;
                    break;
                }
            }
            if (combo.SelectedIndex != index && !_filling)
            {
                _filling = true;
                combo.SelectedIndex = index;
                _filling = false;
            }
        }

        private static object GetMember(object item, string member)
        {
            return TypeDescriptor.GetProperties(item)[member]?.GetValue(item);
        }

        // The model's object is often another instance of the same record: same type and Id.
        private static bool SameObject(object a, object b)
        {
            if (ReferenceEquals(a, b) || Equals(a, b))
                return true;
            if (a == null || b == null || a.GetType() != b.GetType())
                return false;
            var id = a.GetType().GetProperty("Id");
            return id != null && Equals(id.GetValue(a), id.GetValue(b));
        }
    }

    /// <summary>A check box, or a radio button in the group of its RadioGroupIndex among its siblings.</summary>
    public class CheckEdit : BaseEdit
    {
        private ButtonBase _box;
        private bool _checked;

        public CheckEdit()
        {
            CreateBox();
        }

        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemCheckEdit();

        public new RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)base.Properties;

        public event EventHandler CheckedChanged;

        public bool Checked
        {
            get { return _checked; }
            set
            {
                if (_checked == value)
                    return;
                _checked = value;
                if (_box is CheckBox check) check.Checked = value;
                if (_box is RadioButton radio) radio.Checked = value;
                if (value && Properties.RadioGroupIndex >= 0 && Parent != null)
                    foreach (var other in Parent.Controls.OfType<CheckEdit>())
                        if (other != this && other.Properties.RadioGroupIndex == Properties.RadioGroupIndex)
                            other.Checked = false;
                CheckedChanged?.Invoke(this, EventArgs.Empty);
                RaiseEditValueChanged();
            }
        }

        public override object EditValue
        {
            get { return _checked; }
            set { Checked = value != null && !(value is DBNull) && Convert.ToBoolean(value); }
        }

        private void CreateBox()
        {
            if (_box != null)
                Controls.Remove(_box);
            if (Properties.CheckStyle == CheckStyles.Radio)
                _box = new RadioButton { AutoCheck = false, Checked = _checked };
            else
                _box = new CheckBox { AutoCheck = false, Checked = _checked };
            _box.Dock = DockStyle.Fill;
            _box.Text = Properties.Caption;
            _box.Click += (s, e) =>
            {
                if (IsEditorReadOnly)
                    return;
                Checked = Properties.CheckStyle == CheckStyles.Radio || !Checked;
            };
            Controls.Add(_box);
        }

        protected internal override void OnPropertiesChanged()
        {
            if (_box == null)
                return;
            if ((Properties.CheckStyle == CheckStyles.Radio) != (_box is RadioButton))
                CreateBox();
            _box.Text = Properties.Caption;
            _box.Enabled = !IsEditorReadOnly;
        }
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) =>
            {
                if (Appearance.Font != null)
                    Font = Appearance.Font;
                ForeColor = Appearance.ForeColor;
            };
        }

        public AppearanceObject Appearance { get; private set; }
        /// <summary>
        /// Stored only: the label's size does not follow it here, while in DevExpress it decides
        /// how the label resizes to fit its text.
        /// </summary>
        public LabelAutoSizeMode AutoSizeMode { get; set; }
        public IStyleController StyleController { get; set; }
    }
}
