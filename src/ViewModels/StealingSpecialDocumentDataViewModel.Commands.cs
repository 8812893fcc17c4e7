/*
 * Adds the import template, delete and autofill commands to the special-document view model.
 * Deletion follows one of two paths. If any rows in the collection are marked deleted, they are
 * checked against the current inspectorate, confirmed with one prompt and deleted one at a time.
 * Otherwise the selected item is checked, confirmed and removed through Delete.
 * CreateIncludeDataForUSMT picks a view command from the selected record's MSH flag, and shows an
 * error when there is no selection or no flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.Stealing;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.Platform.DAL.Common;
using IS.GTNExpert.Platform.Common;
using IS.GTNExpert.UI.Common.ViewModels;
using IS.GTNExpert.Core.Data.Consts.Stealing;
using IS.GTNExpert.UI.Stealing.Views;
using IS.GTNExpert.Core.Data.Consts;

namespace IS.GTNExpert.UI.Stealing.ViewModels
{
    public partial class StealingSpecialDocumentDataViewModel : AbstractDataViewModel<StealingSpecialDocument, StealingSpecialDocumentDAO, IStealingSpecialDocumentDataView>
    {

        #region Import Тамплейт
        /// <summary>
        /// Opens the GTN import template through ReportHelper. The MSH method below differs only in
        /// the template constant it passes.
        /// </summary>
        private void getImportTamplateGTN()
        {
            Common.ViewModels.ReportHelper.CreateDocument(ReportTemplateConsts.StealingSpecialDocumentTemplate);
        }
        private void getImportTamplateMSH()
        {
            Common.ViewModels.ReportHelper.CreateDocument(ReportTemplateConsts.StealingSpecialDocumentTemplateMSH);
        }
        #endregion//Import Тамплейт

        /// <summary>
        /// The checked delete entry point goes straight to AskAndDelete, which does its own
        /// inspectorate and edit checks.
        /// </summary>
        protected override void AskAndDeleteWithCheck()
        {
            AskAndDelete();
        }
        /// <summary>
        /// Walks DataCollection by index and returns the items whose IsDeleted flag is set, in
        /// collection order. An empty list means no row is marked. The cast expects every item to
        /// be a StealingSpecialDocument.
        /// </summary>
        public List<StealingSpecialDocument> GetDeleted()
        {
            var result = new List<StealingSpecialDocument>();
            for (var i = 0; i < DataCollection.Count; i++)
            {
                var item = (StealingSpecialDocument)DataCollection.GetItemAt(i);
                if (item.IsDeleted)
                {
                    result.Add(item);
                }
            }
            return result;
        }
        public void CreateIncludeDataForUSMT()
        {
            if (SelectedItem != null) 
            {
                if (SelectedItem.IsMSHLost != null)
	            {
                    // Lost runs the written-off/stealing document command and Invalid runs the
                    // unavailable documents command. Any other non-null value does nothing and
                    // shows no message. The selected record is passed as the last argument.
                    if (SelectedItem.IsMSHLost == StealingSpecialDocumentMSHTypeConsts.Lost)
                    {
                        _view.CreateUSMTWrittenOrStealingSpecialDocument.Execute(ExecuteType.NewObject, null, null, SelectedItem);
                    }
                    else if (SelectedItem.IsMSHLost == StealingSpecialDocumentMSHTypeConsts.Invalid)
                    {
                        _view.CreateUSMTUnavailableDocuments.Execute(ExecuteType.NewObject, null, null, SelectedItem);
                    }
	            }
                else
                {
                    _view.ShowMessage("Отсутствует \"Признак МСХ\"! Запись неккоректна для автозаполнения!", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            else
            {
                _view.ShowMessage("Запись не выбрана!", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        protected override void AskAndDelete()
        {
            var deleted = GetDeleted();
            if (deleted.Count > 0)
            {
                // One marked record from another inspectorate blocks the whole batch, before any
                // confirmation is asked.
                if (deleted.Any(e => e.Inspectorate.Id != Current.Inspectorate.Id))
                {
                    _view.ShowMessage(
                        "Редактирование, удаление записей и открытие операций других инспекций запрещено.",
                        MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                // For example, three marked rows give "Выбрано записей для удаления:3." followed
                // by a new line and the question.
                if (_view.ShowMessage(String.Format("Выбрано записей для удаления:{0}.{1}Вы уверены, что хотите удалить эти записи?", deleted.Count, Environment.NewLine), MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                {
                    try
                    {
                        foreach (var item in deleted)
                        {
                            // Each record is committed separately. If the loop throws partway,
                            // earlier records stay deleted, and the catch below refreshes the
                            // list too.
                            Client.DeleteAndCommit(item);
                        }
                        RefreshCollection();
                    }
                    catch (ApplicationException exc)
                    {
                        _view.ShowMessage("Невозможно удалить запись. " + ExceptionHelper.GetFullMessage(exc), MessageBoxButton.OK, MessageBoxImage.Warning);
                        RefreshCollection();
                    }
                }
            }
            // This branch runs only when no row was marked, so the batch and single-record paths
            // never both run in one call.
            if (deleted.Count == 0)
            {
                // With no selection, or when CheckCanEdit refuses the selected record, the method
                // returns without a prompt.
                if (SelectedItem == null) return;
                if (!CheckCanEdit(SelectedItem)) return;

                if (_view.ShowMessage("Вы уверены, что хотите удалить запись?", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                {
                    try
                    {
                        // An ApplicationException from Delete is shown as a warning instead of
                        // being passed to the caller.
                        Delete();
                    }
                    catch (ApplicationException exc)
                    {
                        _view.ShowMessage("Невозможно удалить запись. " + ExceptionHelper.GetFullMessage(exc), MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
            }
        }
    }
}
