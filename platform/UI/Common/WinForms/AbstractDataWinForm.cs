using System;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.UI.Common.ViewModels;

namespace IS.GTNExpert.UI.Common.WinForms
{
    /// <summary>
    /// A register list, opened as a child of the main window; its view model is made when the form is executed.
    /// The deriving forms implement IDataView of their records (EditForm); the rest of it is here.
    /// </summary>
    public abstract class AbstractDataWinForm<T> : AbstractWinForm, IExecutableDataForm
    {
        protected IAbstractDataViewModel<T> _viewModel;

        // Rows handed over while the view model is still being made (it loads the list in its constructor).
        private IEnumerable _pendingRows;

        protected virtual IAbstractDataViewModel<T> CreateDataViewModel(DataFormExecuteType executeType, object[] properties)
        {
            throw new NotSupportedException("Форма не создаёт модель представления.");
        }

        public void Execute()
        {
            Execute(DataFormExecuteType.Edit);
        }

        public void Execute(DataFormExecuteType executeType, params object[] properties)
        {
            _viewModel = CreateDataViewModel(executeType, properties);
            if (_pendingRows != null)
            {
                var rows = _pendingRows;
                _pendingRows = null;
                SetDataSource(rows);
            }
            _viewModel.InitToolBar();
            if (MdiManager.MainForm != null && MdiManager.MainForm.IsMdiContainer)
                MdiParent = MdiManager.MainForm;
            Show();
        }

        public ListCollectionView DataCollection
        {
            get { return _viewModel != null ? _viewModel.DataCollection : null; }
        }

        public MessageBoxResult ShowMessage(string message, MessageBoxButton button, MessageBoxImage image)
        {
            return MdiManager.ShowMessage(message, button, image);
        }

        public MessageBoxResult ShowMessage(string message, string caption, MessageBoxButton button, MessageBoxImage image)
        {
            return MdiManager.ShowMessage(message, caption, button, image);
        }

        /// <summary>Shows these rows: they replace the rows of the view model's DataCollection.</summary>
        public void SetDataSource(IEnumerable rows)
        {
            if (_viewModel == null)
                _pendingRows = rows;
            else
                CollectionHelper.Refresh(_viewModel.DataCollection, rows.Cast<object>());
        }
    }
}
