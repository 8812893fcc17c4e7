// Stand-in for DevExpress.Utils and DevExpress.Data (not available here): the enums and the appearance
// object that the designer files set. Appearance only styles.
using System.Drawing;

namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        True,
        False,
        Default
    }

    public enum FormatType
    {
        None,
        Numeric,
        DateTime,
        Custom
    }

    public enum HorzAlignment
    {
        Default,
        Near,
        Center,
        Far
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
    }

    public class AppearanceObject
    {
        public AppearanceObject()
        {
            Options = new AppearanceOptions();
        }

        private Font _font;
        private Color _foreColor;

        /// <summary>Raised when Font or ForeColor changes (a label applies them).</summary>
        public event System.EventHandler Changed;

        public Font Font
        {
            get { return _font; }
            set { _font = value; Changed?.Invoke(this, System.EventArgs.Empty); }
        }

        public Color ForeColor
        {
            get { return _foreColor; }
            set { _foreColor = value; Changed?.Invoke(this, System.EventArgs.Empty); }
        }

        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public AppearanceOptions Options { get; private set; }
    }
}

namespace DevExpress.Data
{
    public enum SummaryItemType
    {
        Sum,
        Min,
        Max,
        Count,
        Average,
        Custom,
        None
    }
}

namespace DevExpress.Utils.Menu
{
    /// <summary>What a grid's MenuManager points at (the bar manager).</summary>
    public interface IDXMenuManager
    {
    }
}
