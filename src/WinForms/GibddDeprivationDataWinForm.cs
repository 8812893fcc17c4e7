/*
 * Shows GibddDeprivationView records in an editable grid backed by a view model.
 * CreateDataViewModel builds one GibddDeprivationDataViewModel and gives it to both the grid and
 * the toolbar manager, so they work on the same model. The view interface supplies a new edit form
 * on each request and the path of an Excel file chosen for import. Ticking the delete column
 * copies the value onto that row's object straight away.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Core.Data.Domain.Stealing.Views;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.UI.Common.ViewModels;
using IS.GTNExpert.UI.Common.ViewModels.Controls;
using IS.GTNExpert.UI.Stealing.ViewModels;
using IS.GTNExpert.UI.Stealing.Views;

namespace IS.GTNExpert.UI.Stealing.WinForms
{
    /// <summary>
    /// Makes the generic data form base over GibddDeprivationView a non-generic class that adds no
    /// members.
    /// </summary>
    public class FakeGibddDeprivationDataWinForm : Common.WinForms.AbstractDataWinForm<GibddDeprivationView>
    {
    }

    public partial class GibddDeprivationDataWinForm : FakeGibddDeprivationDataWinForm, IGibddDeprivationDataView
    {
        public GibddDeprivationDataWinForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The instance is given to the grid and the bar manager before it is returned, so all
        /// three share one model.
        /// </summary>
        protected override IAbstractDataViewModel<GibddDeprivationView> CreateDataViewModel(DataFormExecuteType executeType, object[] properties)
        {
            var dataViewModel = new GibddDeprivationDataViewModel(this, null, true);
            this.gcData.ViewModel = dataViewModel;
            this.bmData.ViewModel = dataViewModel;
            return dataViewModel;
        }


        #region IGibddDataView Members

        IExecutableForm<GibddDeprivation> IDataView<GibddDeprivation>.EditForm
        {
            // Each read builds a new edit form; nothing is cached.
            get { return new GibddDeprivationEditWinForm(); }
        }

        /// <summary>
        /// Получить путь к файлу для импорта
        /// </summary>
        /// <returns></returns>
        string IGibddDeprivationDataView.GetImportPath()
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Multiselect = false;
            dialog.InitialDirectory = "c:\\";
            dialog.Filter = "excel files | *.xls*";

            // Only a confirmed dialog goes on; cancelling falls through to null.
            if ((bool)dialog.ShowDialog())
            {
                try
                {
                    // OpenFile only checks that the file can be opened; the returned stream is not
                    // used, and is closed here.
                    using (var file = dialog.OpenFile())
                    {
                        if (file != null)
                        {
                            return dialog.FileName;
                        }
                    }
                }
                catch (Exception e)
                {
                    // If the file can't be opened, the user sees the message and the method then
                    // returns null.
                    this.ShowMessage("Ошибка открытия файла " + e.Message, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }

            return null;
        }

        #endregion

        #region Методы событий grid-а
        /// <summary>
        /// Ивент обработки изменения значений
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvData_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // This runs while the value is changing, not after it is committed. For example,
            // ticking the box on a row sets that row's IsDeleted to true at once.
            if (e.Column.FieldName == "IsDeleted" && e.Value != null && _viewModel.DataCollection.CurrentItem != null)
            {
                GibddDeprivationView obj = this.gvData.GetRow(e.RowHandle) as GibddDeprivationView;
                if (obj != null)
                {
                    obj.IsDeleted = (bool)e.Value;
                }
            }
        }

        #endregion

        
    }
}
