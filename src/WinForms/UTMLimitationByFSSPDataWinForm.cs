/*
 * Shows FSSP-based restrictions (UTMLimitationByFSSP) in an eight-column grid with a bar manager.
 * Both are tied to a UTMLimitationByFSSPDataViewModel that receives the execute type and this form
 * as its view. Through IUTMLimitationByFSSPView the view model can read the rows currently shown,
 * ask the grid to reread its data, and obtain a new edit form. A CellValueChanging handler writes
 * the IsDeleted tick straight onto the row object.
 */
using System.Collections.Generic;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.UI.Common.ViewModels;
using IS.GTNExpert.UI.Common.WinControls;
using IS.GTNExpert.UI.Common.WinForms;
using IS.GTNExpert.UI.Stealing.ViewModels;
using IS.GTNExpert.UI.Stealing.Views;

namespace IS.GTNExpert.UI.Stealing.WinForms
{
    public class FakeUTMLimitationByFSSPDataWinForm : AbstractDataWinForm<UTMLimitationByFSSP>
    {
    }

    /// <summary>
    /// Ограничения УТМ по данным ФССП
    /// </summary>
    public class UTMLimitationByFSSPDataWinForm : FakeUTMLimitationByFSSPDataWinForm, IUTMLimitationByFSSPView
    {
        private readonly DataBarManager bmData = new DataBarManager();
        private readonly DataGridControl gcData = new DataGridControl();
        private readonly DataGridView gvData = new DataGridView();

        public UTMLimitationByFSSPDataWinForm()
        {
            DataFormLayout.Build(this, bmData, gcData, gvData, true,
                DataFormLayout.Column("Фамилия", "Surname", 120),
                DataFormLayout.Column("Имя", "Firstname", 120),
                DataFormLayout.Column("Отчество", "Middlename", 120),
                DataFormLayout.Column("Дата рождения", "BirthDate", 100),
                DataFormLayout.Column("Номер постановления суда", "CourtOrderNumber", 150),
                DataFormLayout.Column("Дата вступления в силу", "ActivateDate", 100),
                DataFormLayout.Column("Дата окончания действия", "EndDate", 100),
                DataFormLayout.Column("Примечание", "Note", 200));
            gvData.CellValueChanging += gvData_CellValueChanging;
            Text = "Ограничения УТМ по данным ФССП";
        }

        protected override IAbstractDataViewModel<UTMLimitationByFSSP> CreateDataViewModel(DataFormExecuteType executeType, object[] properties)
        {
            var model = new UTMLimitationByFSSPDataViewModel(executeType, this);
            gcData.ViewModel = model;
            bmData.ViewModel = model;
            return model;
        }

        public IExecutableForm<UTMLimitationByFSSP> EditForm
        {
            get { return new UTMLimitationByFSSPEditWinForm(); }
        }

        public List<UTMLimitationByFSSP> VisibleRows
        {
            get
            {
                // A new list is built on each read, so the caller gets a snapshot that later
                // filtering or sorting does not change.
                var list = new List<UTMLimitationByFSSP>();
                // Rows in the grid's filtered and sorted order; group rows give nothing.
                for (int i = 0; i < gvData.RowCount; i++)
                {
                    // GetVisibleRowHandle maps the on-screen position to a row handle. Anything
                    // that is not a UTMLimitationByFSSP is skipped, so the list can be shorter
                    // than RowCount.
                    var item = gvData.GetRow(gvData.GetVisibleRowHandle(i)) as UTMLimitationByFSSP;
                    if (item != null)
                        list.Add(item);
                }
                return list;
            }
        }

        public void UpdateDataTable()
        {
            // Rereads the bound data so the grid shows changes the view model made to the rows.
            gcData.RefreshDataSource();
        }

        private void gvData_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName == "IsDeleted" && e.Value != null)
            {
                // Same rule as in the special-products register: e.Value is cast to bool, and a
                // row that is not a record is skipped.
                var obj = gvData.GetRow(e.RowHandle) as UTMLimitationByFSSP;
                if (obj != null)
                    obj.IsDeleted = (bool)e.Value;
            }
        }
    }
}
