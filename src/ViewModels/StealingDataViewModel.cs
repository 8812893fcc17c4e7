/*
 * View model for a grid of Stealing records. It builds a toolbar of mark, edit, import,
 * duplicate-removal and refresh commands, and it decides what a delete request removes. Each row's
 * IsDeleted flag serves as a mark. The mark commands set or clear it through the view's visible
 * rows or the source list. AskAndDelete then removes every marked row in one Client.Delete call,
 * or, when nothing is marked, the selected row. The two group commands are fields created once in
 * the constructor; CreateToolBar empties and refills them.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Linq;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.Stealing;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;
using IS.GTNExpert.Platform.Common;
using IS.GTNExpert.UI.Common.ViewModels;
using IS.GTNExpert.UI.Stealing.Infrastructure;
using IS.GTNExpert.UI.Stealing.Views;
using IS.GTNExpert.Core.Data.Consts;

namespace IS.GTNExpert.UI.Stealing.ViewModels
{
	public partial class StealingDataViewModel : AbstractDataViewModel<Core.Data.Stealing, DAL.Stealing.StealingDAO, IStealingDataView>
	{
		/// <summary>
		/// Builds the two toolbar groups with captions and icons, then loads the records through
		/// RefreshCollection.
		/// </summary>
		public StealingDataViewModel(IStealingDataView view)
			: base(view)
		{
            ImportGroupCommand = new MyGroupCommand()
            {
                Caption = "Импорт угона",
                LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/import_32.png"),
                SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/import_16.png"),
            };
            CheckGroupCommand = new MyGroupCommand()
            {
                Caption = "Отметка к удалению",
                LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/check2_32.png"),
                SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/check2_16.png"),
            };
            
            RefreshCollection();
		}

        /// <summary>
        /// Kept as a field rather than rebuilt, so CreateToolBar must clear its Commands before
        /// adding the four import entries again.
        /// </summary>
        protected MyGroupCommand ImportGroupCommand; // импорт по 2-м форматам
        private MyGroupCommand CheckGroupCommand; 

        /// <summary>
        /// Each get builds a new command, so UserHasRights("IN") is evaluated again every time the
        /// toolbar reads this property.
        /// </summary>
        protected MyCommand DeleteDublCommand
        {
            get
            {
                return new MyCommand(DeleteDublStealing, UserHasRights("IN"))
                {
                    Caption = "Удалить дубликаты",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/data_error_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/data_error_16.png"),
                };
            }
        }
        /// <summary>
        /// The GTN and MSH import commands and their template commands all share the same
        /// UserHasRights("IN") check as the duplicate command.
        /// </summary>
        protected MyParentCommand ImportGTNCommand
        {
            get { return new MyParentCommand(MyParentCommandType.Open, ImportGTN, UserHasRights("IN"))
                {
                    Caption = "Импорт угона в формате ГТН Эксперт"
                }; }
        }
        protected MyParentCommand ImportMSHCommand
        {
            get
            {
                return new MyParentCommand(MyParentCommandType.Open, ImportMSH, UserHasRights("IN"))
                {
                    Caption = "Импорт угона в формате МСХ"
                };
            }
        }
        protected MyParentCommand ImportTamplateGTNCommand
        {
            get
            {
                return new MyParentCommand(MyParentCommandType.Open, getImportTamplateGTN, UserHasRights("IN"))
                {
                    Caption = "Шаблон для импорта угона в формате ГТН Эксперт"
                };
            }
        }
        protected MyParentCommand ImportTamplateMSHCommand
        {
            get
            {
                return new MyParentCommand(MyParentCommandType.Open, getImportTamplateMSH, UserHasRights("IN"))
                {
                    Caption = "Шаблон для импорта угона в формате МСХ"
                };
            }
        }

        /// <summary>
        /// Scans DataCollection by index and returns the rows whose IsDeleted mark is set, in
        /// collection order; returns an empty list when no row is marked.
        /// </summary>
        public List<Core.Data.Stealing> GetDeleted()
        {
            var deleted = new List<Core.Data.Stealing>();
            for (var i = 0; i < DataCollection.Count; i++)
            {
                var item = ((Core.Data.Stealing)(DataCollection.GetItemAt(i)));
                if (item.IsDeleted)
                {
                    deleted.Add(item);
                }
            }
            return deleted;
        }

        /// <summary>
        /// Has two paths: bulk deletion of marked rows when at least one is marked, otherwise a
        /// single delete of SelectedItem.
        /// </summary>
        protected override void AskAndDelete()
        {
            var deleted = GetDeleted();
            if (deleted.Count > 0)
            {
                // A single marked row from another inspectorate blocks the whole batch. With 3
                // rows marked and 1 of them foreign, only the warning is shown and nothing is
                // deleted.
                if (deleted.Any(e => e.Inspectorate.Id != Current.Inspectorate.Id))
                {
                    _view.ShowMessage("Редактирование, удаление записей и открытие операций других инспекций запрещено.",
                    MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    // The prompt states the batch size, e.g. "Выбрано записей для удаления:3."
                    // followed by the question on a new line.
                    if (_view.ShowMessage(string.Format("Выбрано записей для удаления:{0}.{1}Вы уверены, что хотите удалить эти записи?", deleted.Count, Environment.NewLine),
                        MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                    {
                        try
                        {
                            // All ids go to the server in one Delete call. If it throws
                            // ApplicationException, the error is shown and RefreshCollection is
                            // skipped, so the grid keeps its old rows.
                            var ids = deleted.Select(x => x.Id).ToList();
                            Client.Delete(ids);
                            RefreshCollection();
                        }
                        catch (ApplicationException e)
                        {
                            _view.ShowMessage(string.Format("Невозможно удалить запись. {0}", ExceptionHelper.GetFullMessage(e)),
                                MessageBoxButton.OK, MessageBoxImage.Warning);
                        }
                    }
                }


            }
            // deleted is not changed above, so this branch runs only when no row was marked.
            if (deleted.Count == 0)
            {
                if (SelectedItem == null)
                    return;

                // For a single row, the edit-permission check comes from CheckCanEdit instead of
                // the inspectorate comparison used for batches.
                if (!CheckCanEdit(SelectedItem))
                    return;
                
                if (_view.ShowMessage("Вы уверены, что хотите удалить запись?", 
                    MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                {
                    try
                    {
                        // The single-row path uses the base Delete, not Client.Delete with an id
                        // list.
                        Delete();
                    }
                    catch (ApplicationException e)
                    {
                        _view.ShowMessage(string.Format("Невозможно удалить запись. {0}", ExceptionHelper.GetFullMessage(e)),
                            MessageBoxButton.OK, MessageBoxImage.Warning);
                    }

                }
            }
        }
        protected override void AskAndDeleteWithCheck()
        {
            // The override above deletes the marked rows (or the selected one) with the
            // inspectorate check; the marks are then cleared on every row.
            AskAndDelete();
            ClearSelectToDelete();
        }

        public event Action DeleteEvent;

        /// <summary>
        /// Clears the mark on every row in DataCollection, then raises DeleteEvent so subscribers
        /// can react once all marks are gone.
        /// </summary>
        protected void ClearSelectToDelete()
        {
            for (var i = 0; i < DataCollection.Count; i++)
            {
                ((Core.Data.Stealing)(DataCollection.GetItemAt(i))).IsDeleted = false;
            }
            DeleteEvent();
        }

        /// <summary>
        /// Toolbar order: mark group, then add/delete/edit (only while IsEditing), show, the import
        /// group, duplicate removal and refresh, all in one bar.
        /// </summary>
        protected override void CreateToolBar()
        {

            var beMain = new Common.ViewModels.Controls.BarModel();

            // The check group is a field reused across calls, so it is emptied before refilling,
            // as the import group below is.
            CheckGroupCommand.Commands.Clear();
            CheckGroupCommand.Commands.Add(CheckAllCommand);
            CheckGroupCommand.Commands.Add(UncheckVisibleCommand);
            CheckGroupCommand.Commands.Add(UncheckAllCommand);
            beMain.Commands.Add(CheckGroupCommand);

            if (IsEditing)
            {
                beMain.Commands.Add(AddCommand);
                beMain.Commands.Add(DeleteCommand);
                beMain.Commands.Add(EditCommand);
            }
            beMain.Commands.Add(ShowCommand);
            
            ImportGroupCommand.Commands.Clear();
            beMain.Commands.Add(ImportGroupCommand);
            // Within the import group, each format's import entry is followed by its template
            // entry: GTN first, then MSH.
            ImportGroupCommand.Commands.Add(ImportGTNCommand);
            ImportGroupCommand.Commands.Add(ImportTamplateGTNCommand);
            ImportGroupCommand.Commands.Add(ImportMSHCommand);
            ImportGroupCommand.Commands.Add(ImportTamplateMSHCommand);
            beMain.Commands.Add(DeleteDublCommand);
            beMain.Commands.Add(RefreshCommand);

            Bars.Add(beMain);
        }

        /// <summary>
        /// The mark commands pass no rights argument, unlike the import and duplicate commands.
        /// </summary>
        private MyParentCommand CheckAllCommand
        {
            get
            {
                return new MyParentCommand(MyParentCommandType.Open, CheckAll)
                {
                    Caption = "Отметить видимые записи"
                };
            }
        }

        private MyParentCommand UncheckVisibleCommand
        {
            get
            {
                return new MyParentCommand(MyParentCommandType.Open, UncheckVisible)
                {
                    Caption = "Снять отметки с видимых записей"
                };
            }
        }

        private MyParentCommand UncheckAllCommand
        {
            get
            {
                return new MyParentCommand(MyParentCommandType.Open, UncheckAll)
                {
                    Caption = "Снять отметки со всех записей"
                };
            }
        }

        /// <summary>
        /// Marks only rows the view reports as visible, then calls UpdateDataTable so the grid
        /// shows the new flags.
        /// </summary>
        private void CheckAll()
        {
            _view.VisibleRows.ForEach(x =>
            {
                x.IsDeleted = true;
            });
            _view.UpdateDataTable();
        }

        /// <summary>
        /// Mirror of CheckAll: clears marks on visible rows only, so marks on rows hidden from the
        /// view stay set.
        /// </summary>
        private void UncheckVisible()
        {
            _view.VisibleRows.ForEach(x =>
            {
                x.IsDeleted = false;
            });
            _view.UpdateDataTable();
        }

        /// <summary>
        /// Goes through SourceCollection rather than the view, so rows not currently visible are
        /// cleared too. This depends on the source being a List&lt;Core.Data.Stealing&gt;.
        /// </summary>
        private void UncheckAll()
        {
            ((DataCollection.SourceCollection as List<Core.Data.Stealing>)).ForEach(x =>
            {
                x.IsDeleted = false;
            });
            _view.UpdateDataTable();
        }

        /// <summary>
        /// The item argument is not used; the whole collection is reloaded from StealingDAO.GetAll
        /// and merged into DataCollection by CollectionHelper.Refresh.
        /// </summary>
        protected override void RefreshCollection(Core.Data.Stealing item)
        {
            CollectionHelper.Refresh(DataCollection, GetDAO<StealingDAO>().GetAll());
        }

        /// <summary>
        /// Event handler that reloads all records whenever the current item of the observed
        /// collection changes.
        /// </summary>
        protected void ColorCollection_CurrentChanged(object sender, EventArgs e)
        {
            RefreshCollection();
        }
        
        /// <summary>
        /// Duplicate removal is delegated to DubleStealingDeleter; the reload afterwards makes the
        /// grid drop the removed rows.
        /// </summary>
        protected void DeleteDublStealing()
        {
            DubleStealingDeleter.DeleteDublStealing();
            RefreshCollection();
        }
        //Метод получения шаблон для импорта факта угон
        protected void getImportTamplateGTN()
        {
            // Opens the template document for the GTN import format through ReportHelper.
            ReportHelper.CreateDocument(ReportTemplateConsts.StealingTemplate);
        }

        protected void getImportTamplateMSH()
        {
            // Same as the GTN template command, but uses the template constant for the MSH format.
            ReportHelper.CreateDocument(ReportTemplateConsts.StealingTemplateMSH);
        }
	}
}
