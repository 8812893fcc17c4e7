using System.Windows.Forms;

namespace IS.GTNExpert.UI.Common.WinForms
{
    /// <summary>The base of the program's forms.</summary>
    public class AbstractWinForm : Form
    {
        public AbstractWinForm()
        {
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
