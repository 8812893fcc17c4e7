using System;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using IS.GTNExpert.Platform.Common;

namespace IS.GTNExpert.UI.Common
{
    /// <summary>
    /// The main window's services: messages, the wait cursor, marking of mandatory editors.
    /// </summary>
    public static class MdiManager
    {
        /// <summary>The MDI main window the registers open in.</summary>
        public static Form MainForm { get; set; }

        private static string Caption
        {
            get { return MainForm != null && !string.IsNullOrEmpty(MainForm.Text) ? MainForm.Text : "Сообщение"; }
        }

        /// <summary>Where the messages go instead of WinForms' MessageBox when set (a test answers them itself).</summary>
        public static Func<string, string, MessageBoxButton, MessageBoxImage, MessageBoxResult> ShowMessageHandler { get; set; }

        public static MessageBoxResult ShowMessage(string message, string caption, MessageBoxButton button, MessageBoxImage image)
        {
            if (ShowMessageHandler != null)
                return ShowMessageHandler(message, caption, button, image);
            var result = System.Windows.Forms.MessageBox.Show(message, caption, Map<MessageBoxButtons>(button), Map<MessageBoxIcon>(image));
            return Map<MessageBoxResult>(result);
        }

        public static MessageBoxResult ShowMessage(string message, MessageBoxButton button, MessageBoxImage image)
        {
            return ShowMessage(message, Caption, button, image);
        }

        public static void ShowMessage(string message)
        {
            ShowMessage(message, Caption, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        public static void ShowMessage(string message, Exception exception)
        {
            ShowMessage(message + Environment.NewLine + exception.GetFullMessage(), Caption, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        // The WPF-named enums and the WinForms ones share their member names.
        private static TTo Map<TTo>(object value)
        {
            return (TTo)System.Enum.Parse(typeof(TTo), value.ToString());
        }

        public static void SetWaitCursor()
        {
            System.Windows.Forms.Application.UseWaitCursor = true;
            Cursor.Current = Cursors.WaitCursor;
        }

        public static void SetDefaultCursor()
        {
            System.Windows.Forms.Application.UseWaitCursor = false;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>Marks the editor as one that must be filled in.</summary>
        public static void SetMandatory(this BaseEdit edit)
        {
            edit.BackColor = Color.LightYellow;
        }
    }
}
