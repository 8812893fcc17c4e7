/*
 * Shows a message in a read-only text box that scrolls, above a bottom row of buttons. The base
 * form adds OK as the accept button, and the OK/Cancel subclass adds Cancel through AddButton, so
 * the caller reads the pressed button from DialogResult.
 */
using System.Drawing;
using System.Windows.Forms;

namespace IS.GTNExpert.UI.Common
{
    /// <summary>A text (it may be long: it scrolls) and an OK button.</summary>
    public class MessageWinForm : Form
    {
        private readonly FlowLayoutPanel _buttons;

        public MessageWinForm(string message)
        {
            Text = MdiManager.MainForm != null ? MdiManager.MainForm.Text : "Сообщение";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(560, 320);
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            // A multiline TextBox breaks lines only at \r\n, so every line end becomes \r\n.
            // Existing \r\n pairs are reduced to \n first so they do not turn into \r\r\n: both
            // "a\nb" and "a\r\nb" become "a\r\nb".
            var text = new TextBox
            {
                Multiline = true,
                ReadOnly = true,
                ScrollBars = ScrollBars.Vertical,
                Dock = DockStyle.Fill,
                Text = (message ?? "").Replace("\r\n", "\n").Replace("\n", "\r\n")
            };
            // With right-to-left flow, the first button added (OK) sits at the right edge and each
            // later one (Cancel) goes to its left.
            _buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
            Controls.Add(text);
            Controls.Add(_buttons);
            AcceptButton = AddButton("OK", DialogResult.OK);
        }

        protected Button AddButton(string caption, DialogResult result)
        {
            var button = new Button { Text = caption, DialogResult = result, Width = 90 };
            _buttons.Controls.Add(button);
            return button;
        }
    }

    /// <summary>A text with OK and Cancel: DialogResult tells which was pressed.</summary>
    public class MessageWinFormOkCancel : MessageWinForm
    {
        public MessageWinFormOkCancel(string message)
            : base(message)
        {
            CancelButton = AddButton("Отмена", DialogResult.Cancel);
        }
    }
}
