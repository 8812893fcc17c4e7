/*
 * List view model for UTMLimitationByFSSP records. Its toolbar has a group of marking commands
 * plus add, delete, edit and show. Marking reuses each record's IsDeleted flag as a selection
 * checkbox. Deleting removes every marked record after an inspectorate check and a confirmation.
 * When nothing is marked, deletion falls back to the base behaviour.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.Stealing;
using IS.GTNExpert.Platform.Common;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.Platform.DAL.Common;
using IS.GTNExpert.UI.Common.ViewModels;
using IS.GTNExpert.UI.Common.ViewModels.Controls;
using IS.GTNExpert.UI.Stealing.Views;

namespace IS.GTNExpert.UI.Stealing.ViewModels
{
    public class UTMLimitationByFSSPDataViewModel
        : AbstractDataViewModel<UTMLimitationByFSSP, UTMLImitationByFSSPDAO,
            IUTMLimitationByFSSPView>
    {
        /// <summary>
        /// Holds the marking sub-commands and is refilled on every CreateToolBar call.
        /// </summary>
        private MyGroupCommand CheckGroupCommand = new MyGroupCommand
        {
            Caption = "",
            LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/check2_32.png"),
            SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/check2_16.png")
        };

        public UTMLimitationByFSSPDataViewModel(DataFormExecuteType execType, IUTMLimitationByFSSPView view)
            : base(execType, view)
        {
        }

        protected override void CreateToolBar()
        {
            // Bars and the group's commands are cleared first, so repeated toolbar builds do not
            // stack duplicate entries.
            Bars.Clear();

            BarModel barModel = new BarModel();

            CheckGroupCommand.Commands.Clear();
            CheckGroupCommand.Commands.Add(CheckAllCommand);
            CheckGroupCommand.Commands.Add(UncheckVisibleCommand);
            CheckGroupCommand.Commands.Add(UncheckAllCommand);

            barModel.Commands.Add(CheckGroupCommand);
            barModel.Commands.Add(AddCommand);
            barModel.Commands.Add(DeleteCommand);
            barModel.Commands.Add(EditCommand);
            barModel.Commands.Add(ShowCommand);
            Bars.Add(barModel);
        }

        #region Mark

        /// <summary>
        /// Each read builds a new command instance with its own caption.
        /// </summary>
        private MyParentCommand CheckAllCommand
        {
            get
            {
                return
                    new MyParentCommand(MyParentCommandType.Load,
                                        CheckAll) {Caption = "Отметить видимых лиц"};
            }
        }

        private MyParentCommand UncheckVisibleCommand
        {
            get
            {
                return
                    new MyParentCommand(MyParentCommandType.Load,
                                        UncheckVisible) {Caption = "Снять отметки с видимых лиц"};
            }
        }

        private MyParentCommand UncheckAllCommand
        {
            get
            {
                return
                    new MyParentCommand(MyParentCommandType.Load,
                                        UncheckAll) {Caption = "Снять отметки со всех лиц"};
            }
        }

        /// <summary>
        /// Marks only the rows the view currently shows, for example after filtering, and then
        /// redraws the table so the checkboxes update.
        /// </summary>
        private void CheckAll() {
            _view.VisibleRows.ForEach(x => x.IsDeleted = true);
            _view.UpdateDataTable();
        }

        private void UncheckVisible() {
            _view.VisibleRows.ForEach(x => x.IsDeleted = false);
            _view.UpdateDataTable();
        }

        private void UncheckAll() {
            (DataCollection.SourceCollection as List<UTMLimitationByFSSP>).ForEach(x => x.IsDeleted = false);
            _view.UpdateDataTable();
        }

        #endregion

        protected override void AskAndDeleteWithCheck()
        {
            // Marked records are collected from the full source, so marked rows that are currently
            // hidden are deleted too.
            var listForDelete = (DataCollection.SourceCollection as IList<UTMLimitationByFSSP>).Where(
                x => x.IsDeleted).ToList();

            if (listForDelete.Count > 0)
            {
                // A single marked record from another inspectorate blocks the whole deletion, and
                // nothing is removed.
                if (listForDelete.Any(x => x.Inspectorate_Id != Current.Inspectorate_Id))
                {
                    _view.ShowMessage("Редактирование, удаление записей и открытие операций других инспекций запрещено.", "Внимание!", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }

                // With 3 marked records, the question reports 3 selected and asks for a Yes before
                // anything is deleted.
                if (
                    _view.ShowMessage(
                        string.Format("Выбрано записей для удаления:{0}."
                            + Environment.NewLine + "Вы уверены, что хотите удалить эти записи?",
                                      listForDelete.Count),
                        MessageBoxButton.YesNo, MessageBoxImage.Exclamation) ==
                    MessageBoxResult.Yes)
                {
                    try
                    {
                        // Each record is committed on its own, so if one fails the earlier ones
                        // stay deleted; the list is refreshed either way.
                        foreach (var item in listForDelete)
                        {
                            Client.DeleteAndCommit(item);
                        }

                        // Reloads the list so deleted records disappear and the remaining marks
                        // reflect stored data.
                        RefreshCollection();
                    }
                    catch (ApplicationException ex)
                    {
                        _view.ShowMessage("Невозможно удалить запись. " + ExceptionHelper.GetFullMessage(ex), MessageBoxButton.OK,
                                          MessageBoxImage.Exclamation);
                        RefreshCollection();
                    }
                }
            }
            else
            {
                // Nothing is marked, so deletion follows the base class behaviour.
                base.AskAndDeleteWithCheck();
            }
        }
    }
}
