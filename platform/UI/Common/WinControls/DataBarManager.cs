/*
 * Mirrors a view model's Bars onto the ToolStrip of the first bar. Each BarModel's commands become
 * buttons in order, with a separator between bars, and each MyGroupCommand becomes a drop-down
 * whose nested groups become submenus. Setting ViewModel or BarsCollection stores the list and
 * calls Rebuild, which clears the strip and builds every item again. Rebuild subscribes to the
 * outer list and to each bar's Commands, so any change to them runs a full rebuild. Enabled is
 * copied from CanExecute when an item is made, so a later change to CanExecute shows only after a
 * rebuild.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;
using IS.GTNExpert.UI.Common.ViewModels;
using IS.GTNExpert.UI.Common.ViewModels.Controls;

namespace IS.GTNExpert.UI.Common.WinControls
{
    /// <summary>
    /// The tool bar of a data form, built from the view model's Bars: a button per command, a drop-down
    /// for a group command; rebuilt when the bars or their commands change.
    /// </summary>
    public class DataBarManager : BarManager
    {
        /// <summary>
        /// With null, Rebuild only unsubscribes and leaves the strip's items as they are.
        /// </summary>
        private ObservableCollection<BarModel> _bars;
        /// <summary>
        /// Holds every collection Rebuild subscribed to, so the next Rebuild can unsubscribe them
        /// all first; otherwise handlers would pile up, and one change would set off several
        /// rebuilds.
        /// </summary>
        private readonly List<INotifyCollectionChanged> _watched = new List<INotifyCollectionChanged>();

        public DataBarManager()
        {
        }

        public DataBarManager(IContainer container)
            : base(container)
        {
        }

        public IAbstractDataViewModel ViewModel
        {
            set { BarsCollection = value?.Bars; }
        }

        public ObservableCollection<BarModel> BarsCollection
        {
            set
            {
                _bars = value;
                Rebuild();
            }
        }

        private void Rebuild()
        {
            foreach (var collection in _watched)
                collection.CollectionChanged -= Bars_CollectionChanged;
            _watched.Clear();
            if (_bars == null)
                return;
            // Makes sure a first bar exists to hold the items.
            if (Bars.Count == 0)
                Bars.Add(new Bar());
            AttachBars();
            var strip = Bars[0].ToolStrip;
            // Suspended so that adding many items lays the strip out once.
            strip.SuspendLayout();
            strip.Items.Clear();
            Watch(_bars);
            foreach (var bar in _bars)
            {
                Watch(bar.Commands);
                // Puts a separator only between bars; bars of 2 and 3 commands give button,
                // button, separator, button, button, button.
                if (strip.Items.Count > 0)
                    strip.Items.Add(new ToolStripSeparator());
                foreach (var command in bar.Commands)
                    strip.Items.Add(CreateItem(command));
            }
            strip.ResumeLayout();
        }

        private void Watch(INotifyCollectionChanged collection)
        {
            collection.CollectionChanged += Bars_CollectionChanged;
            _watched.Add(collection);
        }

        /// <summary>
        /// Any add, remove or reset, in the outer list or in any bar, rebuilds the whole strip.
        /// </summary>
        private void Bars_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Rebuild();
        }

        private static ToolStripItem CreateItem(MyCommand command)
        {
            ToolStripItem item;
            if (command is MyGroupCommand group)
            {
                var dropDown = new ToolStripDropDownButton();
                foreach (var sub in group.Commands)
                    dropDown.DropDownItems.Add(CreateMenuItem(sub));
                item = dropDown;
            }
            else
                item = new ToolStripButton();
            item.Text = command.Caption;
            item.Image = command.SmallGlyph ?? command.LargeGlyph;
            // Shows text alone when neither glyph is set; the small glyph is preferred over the
            // large one.
            item.DisplayStyle = item.Image == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText;
            item.Enabled = command.CanExecute;
            // A group opens its drop-down instead of running; its own Execute has no action.
            if (!(command is MyGroupCommand))
                item.Click += (s, e) => command.Execute();
            return item;
        }

        private static ToolStripItem CreateMenuItem(MyCommand command)
        {
            // Recurses, so groups nested at any depth become submenus.
            var item = new ToolStripMenuItem(command.Caption, command.SmallGlyph ?? command.LargeGlyph) { Enabled = command.CanExecute };
            if (command is MyGroupCommand group)
                foreach (var sub in group.Commands)
                    item.DropDownItems.Add(CreateMenuItem(sub));
            else
                item.Click += (s, e) => command.Execute();
            return item;
        }
    }
}
