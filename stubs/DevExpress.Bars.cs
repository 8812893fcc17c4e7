// Stand-in for DevExpress XtraBars (not available here): a BarManager shows each Bar as a WinForms ToolStrip
// in the form's top BarDockControl (or at the top of its Form). The buttons are filled in by the platform's
// DataBarManager.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraBars
{
    public enum BarDockStyle
    {
        None,
        Left,
        Top,
        Right,
        Bottom,
        Standalone
    }

    public class Bar : Component
    {
        public Bar()
        {
            ToolStrip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = System.Windows.Forms.DockStyle.Fill };
        }

        public string BarName { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public string Text { get; set; }

        /// <summary>The tool strip that shows this bar.</summary>
        public ToolStrip ToolStrip { get; private set; }
    }

    public class BarDockControl : Panel
    {
    }

    public class Bars : Collection<Bar>
    {
        public void AddRange(Bar[] bars)
        {
            foreach (var bar in bars)
                Add(bar);
        }
    }

    public class BarDockControls : Collection<BarDockControl>
    {
    }

    public class BarManager : Component, ISupportInitialize, IDXMenuManager
    {
        private Control _form;

        public BarManager()
        {
            Bars = new Bars();
            DockControls = new BarDockControls();
        }

        public BarManager(IContainer container)
            : this()
        {
            container?.Add(this);
        }

        public Bars Bars { get; private set; }
        public BarDockControls DockControls { get; private set; }
        public int MaxItemId { get; set; }

        public Control Form
        {
            get { return _form; }
            set { _form = value; }
        }

        /// <summary>Puts every bar's tool strip into the top dock control (or the form's top).</summary>
        protected void AttachBars()
        {
            if (_form == null)
                return;
            var host = DockControls.FirstOrDefault(d => d.Dock == System.Windows.Forms.DockStyle.Top);
            foreach (var bar in Bars.Where(b => b.ToolStrip.Parent != (host ?? _form)))
            {
                if (host != null)
                {
                    host.Controls.Add(bar.ToolStrip);
                    bar.ToolStrip.Dock = System.Windows.Forms.DockStyle.Fill;
                }
                else
                {
                    bar.ToolStrip.Dock = System.Windows.Forms.DockStyle.Top;
                    _form.Controls.Add(bar.ToolStrip);
                }
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            AttachBars();
        }
    }
}
