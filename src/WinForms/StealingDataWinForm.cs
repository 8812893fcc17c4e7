/*
 * Grid form listing Stealing records. CreateDataViewModel builds a StealingDataViewModel, hands it
 * to the grid and toolbar, and makes model deletions refresh the grid. EditForm builds edit forms
 * and passes on the car-info delegate. GetImportPath asks the user for an Excel file. Checkbox
 * edits in the IsDeleted column are written to the row object as they happen, and VisibleRows
 * reads the rows in the grid's current order.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using DevExpress.XtraGrid.Views.Base;
using Microsoft.Win32;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.Common.Delegates;
using IS.GTNExpert.UI.Common.ViewModels;
using IS.GTNExpert.UI.Common.ViewModels.Controls;
using IS.GTNExpert.UI.Common.WinControls;
using IS.GTNExpert.UI.Stealing.ViewModels;
using IS.GTNExpert.UI.Stealing.Views;

namespace IS.GTNExpert.UI.Stealing.WinForms
{
    public partial class StealingDataWinForm : FakeStealingDataWinForm, IStealingDataView
    {
        /// <summary>
        /// Stored once in the constructor and handed to every edit form that EditForm creates.
        /// </summary>
        private readonly Platform.Common.Delegates.OpenCarInfoFormDelegate _openCarInfoFormDelegate;

        public StealingDataWinForm(Platform.Common.Delegates.OpenCarInfoFormDelegate del)
            : base()
        {
            InitializeComponent();
            _openCarInfoFormDelegate = del;
        }
        #region Overrides

        /// <summary>
        /// The grid and the bar manager share this one model. Hooking DeleteEvent to
        /// RefreshDataSource makes the grid redraw after the model deletes items.
        /// </summary>
        protected override IAbstractDataViewModel<Core.Data.Stealing> CreateDataViewModel(Platform.Core.Data.Enum.DataFormExecuteType executeType, object[] properties)
        {
            var model = new StealingDataViewModel(this);
            gcData.ViewModel = model;
            bmData.ViewModel = model;
            model.DeleteEvent += gcData.RefreshDataSource;
            return model;
        }
        #endregion

        #region Implementation of IStealingDataView

        /// <summary>
        /// Each read builds a new form, so a caller should keep the returned instance rather than
        /// read the property twice.
        /// </summary>
        public IExecutableForm<Core.Data.Stealing> EditForm
        {
            get { return new StealingEditWinForm(_openCarInfoFormDelegate); }
        }

        /// <summary>
        /// Returns the chosen file's full path. Returns null when the dialog is cancelled or the
        /// file cannot be opened.
        /// </summary>
        public string GetImportPath()
        {
            var openFileDialog = new OpenFileDialog();
            
            openFileDialog.Multiselect = false;
            openFileDialog.InitialDirectory = "c:\\";
            // The *.xls* pattern matches .xls, .xlsx and .xlsm files.
            openFileDialog.Filter    = "excel files | *.xls*";
            // ShowDialog returns bool?, so comparing with true treats both false and null as a
            // cancel.
            if (openFileDialog.ShowDialog() == true)
            {
                try
                {
                    // OpenFile checks that the file can be opened, and the file is closed again;
                    // an exception here goes to the message below and the method returns null.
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
                    ShowMessage("Ошибка открытия файла " + ex.Message,
                        MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            return null;
        }

        #endregion

        /// <summary>
        /// CellValueChanging fires while the editor changes, so a ticked box reaches the object at
        /// once, not when the cell is left.
        /// </summary>
        private void gvData_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName == "IsDeleted" && e.Value != null && DataCollection.CurrentItem != null)
            {
                var obj = gvData.GetRow(e.RowHandle) as Core.Data.Stealing;
                if (obj != null)
                    obj.IsDeleted = (bool)e.Value;
            }
        }


        /// <summary>
        /// Maps each visible index to a row handle, so the list follows the grid's filter and sort.
        /// A row that is not a Stealing is added as null.
        /// </summary>
        public List<Core.Data.Stealing> VisibleRows
        {
            get
            {
                var list=new List<Core.Data.Stealing>();
                for (int i = 0; i < gvData.RowCount; i++)
                {
                    var item = gvData.GetRow(gvData.GetVisibleRowHandle(i)) as Core.Data.Stealing;
                    list.Add(item);
                }

                return list;
            }
        }


        /// <summary>
        /// Makes the grid re-read its bound data source.
        /// </summary>
        public void UpdateDataTable()
        {
            gcData.RefreshDataSource();
        }
    }
}
