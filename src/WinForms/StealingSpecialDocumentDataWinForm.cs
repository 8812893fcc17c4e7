/*
 * Register of stolen or lost special products: a nine-column grid of StealingSpecialDocument rows
 * plus a bar manager, both tied to a StealingSpecialDocumentDataViewModel. The view model calls
 * back through IStealingSpecialDocumentDataView to get an edit form and two USMT document forms.
 * It also gets an import path, picked with the WPF OpenFileDialog. A grid handler keeps each row
 * object's IsDeleted flag in step with its cell.
 */
using System;
using System.Windows;
using Microsoft.Win32;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.UI.Common.ViewModels;
using IS.GTNExpert.UI.Common.WinControls;
using IS.GTNExpert.UI.Common.WinForms;
using IS.GTNExpert.UI.NSI.WinForms.USMT;
using IS.GTNExpert.UI.Stealing.ViewModels;
using IS.GTNExpert.UI.Stealing.Views;

namespace IS.GTNExpert.UI.Stealing.WinForms
{
    public class FakeStealingSpecialDocumentDataWinForm : AbstractDataWinForm<StealingSpecialDocument>
    {
    }

    /// <summary>
    /// Реестр похищенной/утраченной спецпродукции
    /// </summary>
    public class StealingSpecialDocumentDataWinForm : FakeStealingSpecialDocumentDataWinForm, IStealingSpecialDocumentDataView
    {
        private readonly DataBarManager bmData = new DataBarManager();
        private readonly DataGridControl gcData = new DataGridControl();
        private readonly DataGridView gvData = new DataGridView();

        public StealingSpecialDocumentDataWinForm()
        {
            DataFormLayout.Build(this, bmData, gcData, gvData, true,
                DataFormLayout.Column("Код инсп.", "Inspectorate.Code", 60),
                DataFormLayout.Column("Вид спецпродукции", "Subtype.Name", 200),
                DataFormLayout.Column("Серия", "Serie", 60),
                DataFormLayout.Column("Номер с", "StartNumber", 80),
                DataFormLayout.Column("Номер по", "EndNumber", 80),
                DataFormLayout.Column("Дата хищения/утраты", "DateStealing", 100),
                DataFormLayout.Column("Дата возврата", "DateReturn", 100),
                DataFormLayout.Column("Регион", "Region", 150),
                DataFormLayout.Column("Примечание", "Note", 200));
            gvData.CellValueChanging += gvData_CellValueChanging;
            Text = "Реестр похищенной/утраченной спецпродукции";
        }

        /// <summary>
        /// Unlike the other registers, this view model is built from the view alone: both the
        /// execute type and the extra properties are ignored.
        /// </summary>
        protected override IAbstractDataViewModel<StealingSpecialDocument> CreateDataViewModel(DataFormExecuteType executeType, object[] properties)
        {
            var model = new StealingSpecialDocumentDataViewModel(this);
            gcData.ViewModel = model;
            bmData.ViewModel = model;
            return model;
        }

        public IExecutableForm<StealingSpecialDocument> EditForm
        {
            get { return new StealingSpecialDocumentEditWinForm(); }
        }

        public IExecutableForm<Platform.Core.Data.USMTUnavailableDocuments> CreateUSMTUnavailableDocuments
        {
            get { return new USMTUnavailableDocumentsEditWinForm(); }
        }

        public IExecutableForm<Platform.Core.Data.USMTWrittenOrStealingSpecialDocument> CreateUSMTWrittenOrStealingSpecialDocument
        {
            get { return new USMTWrittenOrStealingSpecialDocumentEditWinForm(); }
        }

        /// <summary>
        /// Returns the chosen file's full name, or null. Cancelling gives null, and so does an
        /// error while opening the file; an error is also reported to the user with its message.
        /// </summary>
        public string GetImportPath()
        {
            var openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = false;
            openFileDialog.InitialDirectory = "c:\\";
            openFileDialog.Filter = "excel files | *.xls*";
            // ShowDialog here is the WPF one and returns bool?, hence the comparison with true.
            if (openFileDialog.ShowDialog() == true)
            {
                try
                {
                    // The stream is opened and closed at once to check that the file can be read
                    // before its name is returned.
                    using (var file = openFileDialog.OpenFile())
                    {
                        if (file != null)
                        {
                            return openFileDialog.FileName;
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
            // The delete tick is written onto the row at once, as in the theft register.
            if (e.Column.FieldName == "IsDeleted" && e.Value != null)
            {
                // For a row that holds no record, GetRow gives something other than a
                // StealingSpecialDocument, and that row is skipped. e.Value is cast, so it must be
                // a bool.
                var obj = gvData.GetRow(e.RowHandle) as StealingSpecialDocument;
                if (obj != null)
                    obj.IsDeleted = (bool)e.Value;
            }
        }
    }
}
