/*
 * Manages a list of guard control records shown as GuardControlView rows. The toolbar's add button
 * opens a group with separate physical-person and juridical-person entries, and edit and show send
 * the selected row to one of two edit forms by its person type. Insert and update forms get
 * RefreshCollectionById as their callback so the list can refresh after saving, while read-only
 * viewing passes none. Deletion first checks that the row belongs to the current inspectorate and
 * asks for confirmation. It then loads the entity by id through a DAO on the shared context,
 * deletes it, saves and reloads the list.
 */
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Core.Data.Domain.Stealing.Views;
using IS.GTNExpert.DAL.Stealing;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;
using IS.GTNExpert.UI.Common.ViewModels;
using IS.GTNExpert.UI.Common.ViewModels.Controls;
using IS.GTNExpert.UI.Stealing.Views;
using IS.GTNExpert.Platform.Core.Data.Enum;
using System.Windows;

namespace IS.GTNExpert.UI.Stealing.ViewModels
{
    public class GuardControlDataViewModel : AbstractDataViewModel<GuardControlView, IS.GTNExpert.Core.Data.GuardControl, GuardControlViewDAO, IGuardControlDataView>
    {
        #region Составные команды

        /// <summary>
        /// One group command object is kept across toolbar rebuilds. Its Caption is empty, so only
        /// the glyphs identify it.
        /// </summary>
        private MyGroupCommand AddGroupCommand = new MyGroupCommand
        {
            Caption = "",
            LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/add2_32.png"),
            SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/add2_16.png")
        };
        #endregion

        #region Конструкторы

        public GuardControlDataViewModel(DataFormExecuteType execType, IGuardControlDataView view)
            : base(execType, view)
        {
        }

        #endregion

        # region Инициализация коллекций
        protected override void CreateToolBar()
        {
            Bars.Clear();
            var toolBar = new BarModel();

            // Clearing the group's children first stops repeated CreateToolBar calls from adding
            // the two person commands to the same group again.
            AddGroupCommand.Commands.Clear();
            toolBar.Commands.Add(AddGroupCommand);
            AddGroupCommand.Commands.Add(AddPhysicalPersonCommand);
            AddGroupCommand.Commands.Add(AddJuridicalPersonCommand);
            toolBar.Commands.Add(EditCommand);
            toolBar.Commands.Add(ShowCommand);
            toolBar.Commands.Add(DeleteCommand);
            toolBar.Commands.Add(RefreshCommand);
            Bars.Add(toolBar);
        }
        #endregion

        #region AddPhysicalPersonCommand

        /// <summary>
        /// Each get builds a new command. The toolbar keeps the instance made when CreateToolBar
        /// ran, along with the "IN" rights result as it stood at that moment.
        /// </summary>
        private MyParentCommand AddPhysicalPersonCommand
        {
            get
            {
                return new MyParentCommand(MyParentCommandType.Edit, AddPhysicalPerson, UserHasRights("IN"))
                {
                    Caption = "Физическое лицо"
                };
            }
        }
        #endregion

        #region AddJuridicalPersonCommand

        private MyParentCommand AddJuridicalPersonCommand
        {
            get
            {
                return new MyParentCommand(MyParentCommandType.Edit, AddJuridicalPerson, UserHasRights("IN"))
                {
                    Caption = "Юридическое лицо"
                };
            }
        }
        #endregion

        #region Операции

        #region AddPhysicalPerson
        /// <summary>
        /// The insert form starts with no entity and is handed the refresh callback so the list can
        /// pick up the new record.
        /// </summary>
        protected void AddPhysicalPerson()
        {
            _view.PhysicalPersonEditForm.Execute(
                ExecuteType.Insert,
                null,
                RefreshCollectionById);
        }
        #endregion
        #region AddJuridicalPerson
        protected void AddJuridicalPerson()
        {
            _view.JuridicalPersonEditForm.Execute(
                ExecuteType.Insert,
                null,
                RefreshCollectionById);
        }
        #endregion

        #region Edit

        protected override void Edit()
        {
            // Rows whose PersonType is exactly "ФЛ" open the physical person form, and every other
            // value, null included, opens the juridical form. Only Id is set on the entity passed
            // in.
            if (SelectedItem.PersonType == "ФЛ")
            {
                _view.PhysicalPersonEditForm
                .Execute(
                    ExecuteType.Update,
                    new IS.GTNExpert.Core.Data.GuardControl { Id = SelectedItem.Id },
                    RefreshCollectionById
                );
            }
            else
            {
                _view.JuridicalPersonEditForm
               .Execute(
                   ExecuteType.Update,
                   new IS.GTNExpert.Core.Data.GuardControl { Id = SelectedItem.Id },
                   RefreshCollectionById
               );
            }
        }

        #endregion

        #region Show

        protected override void Show()
        {
            // The same person-type split as in Edit applies here, but the form opens in Read mode
            // with a null callback because nothing is saved.
            if (SelectedItem.PersonType == "ФЛ")
            {
                _view.PhysicalPersonEditForm
                .Execute(
                    ExecuteType.Read,
                    new IS.GTNExpert.Core.Data.GuardControl { Id = SelectedItem.Id },
                    null
                );
            }
            else
            {
                _view.JuridicalPersonEditForm
               .Execute(
                   ExecuteType.Read,
                   new IS.GTNExpert.Core.Data.GuardControl { Id = SelectedItem.Id },
                   null
               );
            }
        }

        #endregion

        #region AskAndDeleteWithCheck
        protected override void AskAndDeleteWithCheck()
        {
            if (SelectedItem != null)
            {
                // A record from another inspectorate is refused with a warning before the
                // confirmation question is ever asked.
                if (SelectedItem.Inspectorate_Id != Current.Inspectorate_Id)
                {
                    _view.ShowMessage("Редактирование, удаление записей и открытие операций других инспекций запрещено.", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                // Only Cancel aborts, so OK goes on to delete.
                if (_view.ShowMessage("Вы уверены, что хотите удалить запись?", MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.Cancel) return;
                // The selected row is a view object, so the entity is loaded by id before
                // deletion. Nothing is written until SaveChanges, and afterwards the whole list is
                // reloaded rather than refreshed by id.
                var dao = new GuardControlDAO(_context);
                var guardControl = dao.GetById(SelectedItem.Id);
                dao.Delete(guardControl);
                _context.SaveChanges();
                RefreshCollection();
            }
        } 
        #endregion

        #endregion
    }
}
