using System;
using System.Windows;
using System.Windows.Forms;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.UI.Common.ViewModels;

namespace IS.GTNExpert.UI.Common.WinForms
{
    /// <summary>
    /// A modal edit form of one record; its view model is made when the form is executed.
    /// </summary>
    public abstract class AbstractEditWinForm<T> : AbstractWinForm, IEditView, IExecutableForm<T>
    {
        protected IAbstractEditViewModel<T> _viewModel;

        protected virtual IAbstractEditViewModel<T> CreateEditViewModel(ExecuteType executeType, T item, object[] properties)
        {
            throw new NotSupportedException("Форма не создаёт модель представления.");
        }

        /// <summary>Shows the record in the given mode; once the form is closed the action gets the saved record, or null.</summary>
        public void Execute(ExecuteType executeType, T item, AfterExecuteAction<T> action = null, params object[] properties)
        {
            _viewModel = CreateEditViewModel(executeType, item, properties);
            var result = ShowDialog();
            if (action != null)
                action(result == DialogResult.OK ? _viewModel.Model : default(T));
            var disposable = _viewModel as IDisposable;
            if (disposable != null)
                disposable.Dispose();
        }

        public MessageBoxResult ShowMessage(string message, MessageBoxButton button, MessageBoxImage image)
        {
            return MdiManager.ShowMessage(message, button, image);
        }

        public MessageBoxResult ShowMessage(string message, string caption, MessageBoxButton button, MessageBoxImage image)
        {
            return MdiManager.ShowMessage(message, caption, button, image);
        }
    }
}
