/*
 * Shows CarConstraintRegister records in a grid and connects a view model to both the grid and the
 * toolbar manager. The view model calls back through the view interface to pick an Excel file for
 * import, read the rows currently visible, open edit forms and refresh the grid. The delegate
 * given to the constructor is kept and passed to every edit form the form creates. Changes to the
 * deletion checkbox are written straight onto the bound record.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.Common.Delegates;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.UI.Common.ViewModels;
using IS.GTNExpert.UI.Common.WinForms;
using IS.GTNExpert.UI.NSI.WinForms.USMT;
using IS.GTNExpert.UI.Stealing.Views;
using IS.GTNExpert.Platform.Common;
using IS.GTNExpert.UI.Stealing.ViewModels;
using IS.GTNExpert.UI.Common;
using IS.GTNExpert.UI.Common.WinControls;

namespace IS.GTNExpert.UI.Stealing.WinForms
{
    /// <summary>
    /// Fixes the generic base to CarConstraintRegister so that the partial form can derive from a
    /// non-generic class.
    /// </summary>
    public class FakeCarConstraintRegisterDataWinForm : AbstractDataWinForm<CarConstraintRegister>
    {
    }

    public partial class CarConstraintRegisterDataWinForm : FakeCarConstraintRegisterDataWinForm, ICarConstraintRegisterDataView
    {
        private OpenCarInfoFormDelegate _openCarInfoFormDelegate;

        public CarConstraintRegisterDataWinForm(OpenCarInfoFormDelegate del)
        {
            InitializeComponent();
            _openCarInfoFormDelegate = del;
        }

        protected override IAbstractDataViewModel<CarConstraintRegister> CreateDataViewModel(DataFormExecuteType executeType, object[] properties)
        {
            // Both the grid and the bar manager get this same view model instance.
            CarConstraintRegisterDataViewModel dataViewModel = new CarConstraintRegisterDataViewModel(this);
            gcData.ViewModel = dataViewModel;
            bmData.ViewModel = dataViewModel;
            // Refreshing after a delete makes the grid re-read its source so removed records
            // disappear.
            dataViewModel.DeleteEvent += () => gcData.RefreshDataSource();
            return dataViewModel;
        }

        IExecutableForm<CarConstraintRegister> IDataView<CarConstraintRegister>.EditForm
        {
            // Each read builds a new edit form that carries the stored delegate.
            get { return new CarConstraintRegisterEditWinForm(_openCarInfoFormDelegate); }
        }

        string ICarConstraintRegisterDataView.GetImportPath()
        {
            var dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Multiselect = false;
            dialog.InitialDirectory = @"c:\";
            dialog.Filter = "excel files | *.xls*";

            // This dialog returns a nullable bool, so cancelling (false) and no result (null) both
            // fall through to return null.
            if (dialog.ShowDialog() == true)
            {
                try
                {
                    // Opening the file checks it can be read, and it is closed again at once; any
                    // failure shows a message and returns null, as does cancelling the dialog.
                    using (var file = dialog.OpenFile())
                    {
                        if (file != null)
                        {
                            return dialog.FileName;
                        }
                    }
                }
                catch (Exception ex)
                {
                    ShowMessage("Ошибка открытия файла " + ex.Message, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            return null;
        }

        private void gvData_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Handles each change as it happens, so the record's flag is set before the grid
            // commits the cell.
            if (e.Column.FieldName == "IsDeleted")
            {
                if (e.Value != null && _viewModel.DataCollection.CurrentItem != null)
                {
                    // Takes the row by the edited handle, which need not be the current item
                    // checked above.
                    CarConstraintRegister carConstraint = gvData.GetRow(e.RowHandle) as CarConstraintRegister;
                    if (carConstraint != null)
                    {
                        // A value of false becomes false through the comparison with true.
                        carConstraint.IsDeleted = ((bool?)e.Value) == true;
                    }
                }
            }
        }

        public List<CarConstraintRegister> VisibleRows
        {
            get
            {
                var list = new List<CarConstraintRegister>();
                // Reads rows in their displayed order after filtering and sorting, and adds null
                // for any handle without a CarConstraintRegister behind it.
                for (int i = 0; i < gvData.RowCount; i++)
                {
                    var carConstraint =
                        gvData.GetRow(gvData.GetVisibleRowHandle(i)) as CarConstraintRegister;
                    list.Add(carConstraint);
                }
                return list;
            }
        }

        public IExecutableForm<USMTCarRestrictionAboutRegistration> CreateUSMTCarRestrictionAboutRegistration
        {
            // Each read creates a new form.
            get { return new USMTCarRestrictionAboutRegistrationEditWinForm();  }
        }

        public void UpdateDataTable()
        {
            gcData.RefreshDataSource();
        }
    }
}
