/*
 * Drives the list screen of CarConstraintRegister records: it loads every record through
 * CarConstraintRegisterDAO into DataCollection, builds the toolbar, and handles deletion,
 * duplicate removal and the start of a register-inclusion request for the selected record. Rows
 * are marked for deletion by setting their IsDeleted flag, either one at a time in the view or in
 * bulk through the check commands. Those commands act on the view's visible rows or on the whole
 * source list, then ask the view to redraw. AskAndDelete deletes the marked rows as one batch if
 * any exist, and otherwise falls back to the single selected item. AskAndDeleteWithCheck then
 * clears every mark and raises DeleteEvent.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.NSI;
using IS.GTNExpert.DAL.Stealing;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;
using IS.GTNExpert.UI.Common.ViewModels.Controls;
using IS.GTNExpert.UI.Common.ViewModels;
using IS.GTNExpert.UI.Stealing.Views;
using System;


namespace IS.GTNExpert.UI.Stealing.ViewModels
{
    public class CarConstraintRegisterDataViewModel : AbstractDataViewModel<CarConstraintRegister, CarConstraintRegisterDAO, ICarConstraintRegisterDataView>
    {
        /// <summary>
        /// Group button that holds the three check commands; it is created once in the constructor
        /// and refilled by CreateToolBar.
        /// </summary>
        private MyGroupCommand CheckGroupCommand;

        protected MyCommand DeleteDublCommand
        {
            get
            {
                // A new command object is built on every read, so UserHasRights("IN") is evaluated
                // again each time the toolbar asks for it.
                return new MyCommand(DeleteDublConstraint, UserHasRights("IN")) { Caption = "Удалить дубликаты", LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/data_error_32.png"), SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/data_error_16.png") };
            }
        }
        /// <summary>
        /// Walks DataCollection by index and returns the rows whose IsDeleted flag is set, meaning
        /// rows checked for deletion rather than rows already removed; the list is empty when
        /// nothing is checked.
        /// </summary>
        public List<CarConstraintRegister> GetDeleted()
        {
            var result = new List<CarConstraintRegister>();
            for (int i = 0; i < DataCollection.Count; i++)
            {
                var record = (CarConstraintRegister)DataCollection.GetItemAt(i);
                if (record.IsDeleted)
                {
                    result.Add(record);
                }
            }
            return result;
        }


        protected override void AskAndDelete()
        {
            // The marked rows are collected once and not re-read after the delete, so after a
            // batch delete Count stays above zero and the single-item branch below is skipped.
            var selectedArr = GetDeleted();
            if (selectedArr.Count > 0)
            {
                // The whole batch is refused if even one marked row belongs to a different
                // inspectorate than Current.Inspectorate; nothing is deleted in that case.
                if (selectedArr.Any(e => e.Inspectorate.Id != Current.Inspectorate.Id))
                {
                    _view.ShowMessage("Редактирование, удаление записей и открытие операций других инспекций запрещено.", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }
                // Example: three marked rows produce a prompt that reports 3 records, with the
                // question on the next line.
                if (_view.ShowMessage(string.Format("Выбрано записей для удаления:{0}.{1}Вы уверены, что хотите удалить эти записи?", selectedArr.Count, Environment.NewLine), MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                {
                    try
                    {
                        // All marked Ids go to Client.Delete in one call, and then the list is
                        // reloaded from the DAO.
                        var ids = selectedArr.Select(x => x.Id).ToList();
                        Client.Delete(ids);
                        RefreshCollection();
                    }
                    catch (System.ApplicationException ex)
                    {
                        // Only ApplicationException is caught and shown here; other exception
                        // types propagate to the caller.
                        _view.ShowMessage("Невозможно удалить запись. " + Platform.Common.ExceptionHelper.GetFullMessage(ex),
                            MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
            }
            // With no marked rows, deletion falls back to SelectedItem, which must exist and pass
            // CheckCanEdit before the user is asked.
            if (selectedArr.Count == 0)
            {
                if (SelectedItem == null)
                    return;
                if (!CheckCanEdit(SelectedItem))
                    return;
                if (_view.ShowMessage("Вы уверены, что хотите удалить запись?", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                {
                    try
                    {
                        Delete();
                    }
                    catch (System.ApplicationException ex)
                    {
                        _view.ShowMessage("Невозможно удалить запись. " + Platform.Common.ExceptionHelper.GetFullMessage(ex),
                                          MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
            }
        }
        protected override void AskAndDeleteWithCheck()
        {
            AskAndDelete();
            // Marks are cleared whether the user answered No, the delete failed or it succeeded,
            // so each delete attempt drops every check.
            ClearSelectToDelete();
        }
        /// <summary>
        /// Raised by ClearSelectToDelete once the IsDeleted flag of every row has been reset.
        /// </summary>
        public event Action DeleteEvent;

      
        protected void ClearSelectToDelete()
        {
            // Unlike UncheckVisible, this walks every row in DataCollection, not only the rows the
            // view shows.
            for (int i = 0; i < DataCollection.Count; i++)
            {
                var record = (CarConstraintRegister)DataCollection.GetItemAt(i);
                record.IsDeleted = false;

            }
            DeleteEvent();
        }
        /// <summary>
        /// CheckGroupCommand is built once in the constructor, so it is emptied before the check
        /// commands are added on each call. Add, delete and edit appear only in editing mode;
        /// duplicate removal and the register request are always added and rely on their own
        /// rights checks.
        /// </summary>
        protected override void CreateToolBar()
        {
            var mainBar = new BarModel();
            CheckGroupCommand.Commands.Clear();
            CheckGroupCommand.Commands.Add(CheckAllCommand);
            CheckGroupCommand.Commands.Add(UncheckVisibleCommand);
            CheckGroupCommand.Commands.Add(UncheckAllCommand);
            mainBar.Commands.Add(CheckGroupCommand);
            if (IsEditing)
            {

                mainBar.Commands.Add(AddCommand);
                mainBar.Commands.Add(DeleteCommand);
                mainBar.Commands.Add(EditCommand);
            }
            
            mainBar.Commands.Add(ShowCommand);
            mainBar.Commands.Add(DeleteDublCommand);
            mainBar.Commands.Add(CreateIncludeDataForUSMTCommand);
            Bars.Add(mainBar);
        }
        #region Commands

        /// <summary>
        /// Each check-command property returns a fresh MyParentCommand on every read, so each
        /// CreateToolBar call adds new instances to the cleared group.
        /// </summary>
        private MyParentCommand CheckAllCommand
        {
            get
            {
                return new MyParentCommand(MyParentCommandType.OnlyTwoWay, CheckAll)
                {
                    Caption = "Отметить видимые записи",
                };
            }
        }
        private MyParentCommand UncheckVisibleCommand
        {
            get
            {
                return new MyParentCommand(MyParentCommandType.OnlyTwoWay, UncheckVisible)
                {
                    Caption = "Снять отметки с видимых записей",
                };
            }
        }
        private MyParentCommand UncheckAllCommand
        {
            get
            {
                return new MyParentCommand(MyParentCommandType.OnlyTwoWay, UncheckAll)
                {
                    Caption = "Снять отметки со всех записей",
                };
            }

        }
        private MyCommand CreateIncludeDataForUSMTCommand
        {
            get
            {
                // Rights are checked for USMTCarRestrictionAboutRegistration rather than for
                // CarConstraintRegister.
                return new MyCommand(CreateIncludeDataForUSMT, UserHasRights<USMTCarRestrictionAboutRegistration>("IN"))
                           {
                               Caption = "Создать запрос на включение в реестр МСХ",
                               LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/note_new.png"),
                               SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/note_new_16.png")
                           };
            }
        }
        public void CreateIncludeDataForUSMT()
        {
            if (SelectedItem != null)
            {
                // Opens the request view in Create mode and passes the selected register record as
                // the only extra argument; the register record itself is not changed here.
                _view.CreateUSMTCarRestrictionAboutRegistration.Execute(Platform.Core.Data.Enum.ExecuteType.Create, null, null, new object[] { SelectedItem });
            }
            else
            {
                _view.ShowMessage("Запись не выбрана!", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }
        private void CheckAll()
        {
            // Only rows in VisibleRows are marked, and other rows keep their flag; UpdateDataTable
            // then makes the grid show the new flags.
            _view.VisibleRows.ForEach(x => x.IsDeleted = true);
            _view.UpdateDataTable();
        }
        private void UncheckVisible()
        {
            _view.VisibleRows.ForEach(x => x.IsDeleted = false);
            _view.UpdateDataTable();
        }
        /// <summary>
        /// Resets the flag on every row of the underlying source collection, cast to
        /// List&lt;CarConstraintRegister&gt;, no matter which rows the view shows.
        /// </summary>
        private void UncheckAll()
        {
            (DataCollection.SourceCollection as List<CarConstraintRegister>).ForEach(x => x.IsDeleted = false);
            _view.UpdateDataTable();
        }
        #endregion

        #region Конструктор

        public CarConstraintRegisterDataViewModel(ICarConstraintRegisterDataView view)
            : base(view)
        {
            // Created once here, because CreateToolBar only clears and refills its Commands.
            CheckGroupCommand = new MyGroupCommand() { Caption = "", LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/check2_32.png"), SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/check2_16.png") };
            RefreshCollection();
        }
        #endregion

        #region RefreshCollection

        /// <summary>
        /// The item argument is ignored: the whole set from CarConstraintRegisterDAO.GetAll is
        /// passed with DataCollection to CollectionHelper.Refresh.
        /// </summary>
        protected override void RefreshCollection(CarConstraintRegister item)
        {
            CollectionHelper.Refresh(DataCollection, GetDAO<CarConstraintRegisterDAO>().GetAll());
        }
        #endregion

        /// <summary>
        /// Reloads the full list whenever the event it handles fires.
        /// </summary>
        protected void ColorCollection_CurrentChanged(object sender, System.EventArgs e)
        {
            RefreshCollection();
        }

        protected void DeleteDublConstraint()
        {
            if (_view.ShowMessage("Удалить дублирующиеся ограничения ТС ?", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) == MessageBoxResult.Yes)
            {
                // Duplicate removal is left entirely to Client.DeleteDublicateStealing, with no
                // use of row marks and no inspectorate check; the list is reloaded afterwards.
                Client.DeleteDublicateStealing();
                RefreshCollection();
            }
        }
    }
}
