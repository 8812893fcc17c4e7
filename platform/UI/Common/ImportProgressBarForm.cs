/*
 * Shows an import's progress in a small, fixed, topmost window with no close box. The caller sets
 * the caption with setLabel and the percentage with setProgressBar, and each call repaints its
 * control at once.
 */
using System.Drawing;
using System.Windows.Forms;

namespace IS.GTNExpert.UI.Common
{
    /// <summary>The progress of an import: a caption line and a bar, redrawn at once (the import runs on the UI thread).</summary>
    public class ImportProgressBarForm : Form
    {
        private readonly Label _label;
        private readonly ProgressBar _progressBar;

        public ImportProgressBarForm()
        {
            Text = "Импорт";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ShowInTaskbar = false;
            TopMost = true;
            ClientSize = new Size(400, 70);
            _label = new Label { Location = new Point(10, 10), Size = new Size(380, 20) };
            _progressBar = new ProgressBar { Location = new Point(10, 35), Size = new Size(380, 22), Minimum = 0, Maximum = 100 };
            Controls.Add(_label);
            Controls.Add(_progressBar);
        }

        public void setLabel(string text)
        {
            _label.Text = text;
            _label.Refresh();
        }

        public void setProgressBar(int percent)
        {
            // The bar throws when Value falls outside 0..100, so the percentage is clamped first:
            // 120 shows as 100 and -5 as 0.
            _progressBar.Value = percent < 0 ? 0 : percent > 100 ? 100 : percent;
            _progressBar.Refresh();
        }
    }
}
