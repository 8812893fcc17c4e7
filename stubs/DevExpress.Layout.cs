// Stand-in for DevExpress XtraLayout (not available here): LayoutControl keeps its controls where the designer
// put them, fitted to its width (the designer's columns widen or narrow with it), and adds each
// LayoutControlItem's caption (Text) to the left of its control. An item or group with
// Visibility = Never is hidden with its controls, and the rows below move up into the space it leaves.
// OptionsView.IsReadOnly makes every editor inside read-only.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Utils
{
    public struct Padding
    {
        public Padding(int left, int right, int top, int bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
    }

    public enum LayoutVisibility
    {
        Always,
        Never,
        OnlyInCustomization,
        OnlyInRuntime
    }
}

namespace DevExpress.XtraLayout
{
    public enum TextAlignModeItem
    {
        UseParentOptions,
        AutoSize,
        CustomSize,
        AutoSizeInLayoutControl
    }

    public enum SizeConstraintsType
    {
        Default,
        SupportHorzAlignment,
        Custom
    }

    public class BaseLayoutItem : Component, ISupportInitialize
    {
        private LayoutVisibility _visibility;
        private string _text;

        public BaseLayoutItem()
        {
            TextVisible = true;
        }

        internal LayoutControlGroup ParentGroup { get; set; }
        internal LayoutControl OwnerControl { get; set; }
        internal LayoutControl Owner => OwnerControl ?? ParentGroup?.Owner;

        public string Name { get; set; }
        public string CustomizationFormText { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Size TextSize { get; set; }
        public bool TextVisible { get; set; }
        public bool AllowHotTrack { get; set; }

        public string Text
        {
            get { return _text; }
            set { _text = value; Owner?.PerformLayout(); }
        }

        public LayoutVisibility Visibility
        {
            get { return _visibility; }
            set { _visibility = value; Owner?.PerformLayout(); }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        public LayoutControlItem()
        {
            TextToControlDistance = 5;
        }

        public Control Control { get; set; }
        public Size MaxSize { get; set; }
        public Size MinSize { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public Utils.Padding Spacing { get; set; }
        public TextAlignModeItem TextAlignMode { get; set; }
        public int TextToControlDistance { get; set; }
        internal Label Caption { get; set; }
    }

    public class EmptySpaceItem : BaseLayoutItem
    {
    }

    public class LayoutGroupItemCollection : Collection<BaseLayoutItem>
    {
        private readonly LayoutControlGroup _group;

        internal LayoutGroupItemCollection(LayoutControlGroup group)
        {
            _group = group;
        }

        public void AddRange(BaseLayoutItem[] items)
        {
            foreach (var item in items)
                Add(item);
        }

        protected override void InsertItem(int index, BaseLayoutItem item)
        {
            item.ParentGroup = _group;
            base.InsertItem(index, item);
        }
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public LayoutControlGroup()
        {
            Items = new LayoutGroupItemCollection(this);
            GroupBordersVisible = true;
        }

        public LayoutGroupItemCollection Items { get; private set; }
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public bool GroupBordersVisible { get; set; }
        public Utils.Padding Padding { get; set; }
    }

    public class OptionsView
    {
        private readonly LayoutControl _owner;
        private DefaultBoolean _isReadOnly = DefaultBoolean.Default;

        internal OptionsView(LayoutControl owner)
        {
            _owner = owner;
        }

        public DefaultBoolean IsReadOnly
        {
            get { return _isReadOnly; }
            set
            {
                _isReadOnly = value;
                foreach (var edit in _owner.Controls.OfType<BaseEdit>())
                    edit.SetLayoutReadOnly(value == DefaultBoolean.True);
            }
        }
    }

    public class OptionsFocus
    {
        public bool AllowFocusControlOnActivatedTabPage { get; set; }
        public bool AllowFocusControlOnLabelClick { get; set; }
    }

    public class OptionsCustomizationForm
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    public class LayoutControl : Control, IStyleController, ISupportInitialize
    {
        private readonly Dictionary<Control, Rectangle> _designBounds = new Dictionary<Control, Rectangle>();
        private int _designWidth;
        private LayoutControlGroup _root;

        public LayoutControl()
        {
            OptionsView = new OptionsView(this);
            OptionsFocus = new OptionsFocus();
            OptionsCustomizationForm = new OptionsCustomizationForm();
        }

        public OptionsView OptionsView { get; private set; }
        public OptionsFocus OptionsFocus { get; private set; }
        public OptionsCustomizationForm OptionsCustomizationForm { get; private set; }

        public LayoutControlGroup Root
        {
            get { return _root; }
            set
            {
                _root = value;
                if (value != null)
                    value.OwnerControl = this;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (_root != null)
                Arrange();
        }

        private void Arrange()
        {
            var leaves = new List<Tuple<BaseLayoutItem, Rectangle, bool>>();
            Collect(_root, Point.Empty, true, leaves);
            int height = leaves.Count == 0 ? 0 : leaves.Max(l => l.Item2.Bottom) + 1;
            var visibleRows = new bool[height];
            var hiddenRows = new bool[height];
            foreach (var leaf in leaves)
                for (int y = Math.Max(0, leaf.Item2.Top); y < leaf.Item2.Bottom; y++)
                    (leaf.Item3 ? visibleRows : hiddenRows)[y] = true;
            // The designer's width is the one seen when its bounds are first taken; the columns are fitted to the width now.
            if (_designBounds.Count == 0)
                _designWidth = Width;
            double fit = _designWidth > 0 ? (double)Width / _designWidth : 1;

            foreach (var leaf in leaves)
            {
                var item = leaf.Item1 as LayoutControlItem;
                if (item?.Control == null)
                    continue;
                var control = item.Control;
                Rectangle design;
                if (!_designBounds.TryGetValue(control, out design))
                    _designBounds[control] = design = control.Bounds;
                // Rows that only hidden items took are dropped: what lies below moves up.
                int shift = 0;
                for (int y = 0; y < Math.Min(leaf.Item2.Top, height); y++)
                    if (hiddenRows[y] && !visibleRows[y])
                        shift++;
                control.Visible = leaf.Item3;
                // Controls keep their own height and their designer position scaled to the width.
                // DevExpress instead sizes each control to its item's cell from Location, Size,
                // MinSize and MaxSize, which this stub does not use for placement.
                control.SetBounds((int)(design.X * fit), design.Y - shift, (int)(design.Width * fit), control.Height);

                bool showCaption = leaf.Item3 && item.TextVisible && !string.IsNullOrEmpty(item.Text);
                if (showCaption && item.Caption == null)
                {
                    // Captions are Label children added to Controls here, so they appear among the
                    // control's children, unlike DevExpress, which paints item text itself.
                    item.Caption = new Label { AutoSize = false, AutoEllipsis = true };
                    Controls.Add(item.Caption);
                }
                if (item.Caption == null)
                    continue;
                item.Caption.Visible = showCaption;
                item.Caption.Text = item.Text;
                int width = item.TextSize.Width > 0 ? item.TextSize.Width : TextRenderer.MeasureText(item.Text, Font).Width;
                item.Caption.SetBounds(control.Left - item.TextToControlDistance - width, control.Top + 3, width,
                    Math.Max(item.TextSize.Height, 13) + 2);
            }
        }

        private static void Collect(BaseLayoutItem item, Point origin, bool visible, List<Tuple<BaseLayoutItem, Rectangle, bool>> leaves)
        {
            // Only Never hides here, and an OnlyInCustomization item stays visible at runtime,
            // unlike DevExpress, where such an item shows only while the layout is being
            // customized.
            visible = visible && item.Visibility != LayoutVisibility.Never;
            var location = new Point(origin.X + item.Location.X, origin.Y + item.Location.Y);
            if (item is LayoutControlGroup group)
            {
                foreach (var child in group.Items)
                    Collect(child, location, visible, leaves);
                if (group.Items.Count > 0)
                    return;
            }
            leaves.Add(Tuple.Create(item, new Rectangle(location, item.Size), visible));
        }
    }
}
