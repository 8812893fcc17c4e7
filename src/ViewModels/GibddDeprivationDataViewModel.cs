/*
 * Shows deprivation records as GibddDeprivationView rows, either every record or only those
 * matching one physical person, and lets the user add, edit, delete and import them. The
 * constructor optionally loads the person and their active certificate, then builds the toolbar,
 * creates the BLL and loads the list. Import reads rows from the first worksheet of a spreadsheet
 * through Excel interop and turns them into new GibddDeprivation entities in a separate unit of
 * work. Deletion handles either the rows flagged IsDeleted or the single selected row.
 * UpdateModelPerson notifies the person card after adds and deletes.
 */
using IS.GTNExpert.BLL.Stealing;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Core.Data.Domain.Stealing.Views;
using IS.GTNExpert.Core.Data.Infrastructure.ParamQuery;
using IS.GTNExpert.DAL.Certificate;
using IS.GTNExpert.DAL.Common;
using IS.GTNExpert.DAL.NSI;
using IS.GTNExpert.DAL.Stealing;
using IS.GTNExpert.Platform.BLL;
using IS.GTNExpert.Platform.Common;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.Platform.DAL.Common;
using IS.GTNExpert.UI.Common;
using IS.GTNExpert.UI.Common.ViewModels;
using IS.GTNExpert.UI.Common.ViewModels.Controls;
using IS.GTNExpert.UI.Stealing.Views;
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Application = Microsoft.Office.Interop.Excel.Application;

namespace IS.GTNExpert.UI.Stealing.ViewModels
{
    /// <summary>
    /// Uses members not declared here (_view, _context, DataCollection, SelectedItem, properties,
    /// Client and the standard commands), and replaces the refresh, toolbar and delete behaviour.
    /// </summary>
    public class GibddDeprivationDataViewModel : AbstractDataViewModel<GibddDeprivationView, GibddDeprivation, GibddDeprivationViewDAO, IGibddDeprivationDataView>
    {
        /// <summary>
        /// Stays null until the constructor has built the toolbar, and RefreshCollection does
        /// nothing while it is null.
        /// </summary>
        private GibddDeprivationBLL _gibddDeprivationBLL;
        /// <summary>
        /// Set to the person view's OnForceUpdate only when a person is given; callers use
        /// ?.Invoke, so without a person nothing is notified.
        /// </summary>
        private System.Action UpdateModelPerson;
        /// <summary>
        /// Владелец ТС
        /// </summary>
        private PhysicalPerson _person;
        /// <summary>
        /// Active certificate for the person's number; it is passed to the edit form as the second
        /// entry of properties.
        /// </summary>
        private CommonCertificateOperation _utm;
        /// <summary>
        /// флаг, определяющий возможность выполнения операции импорта лишений из файла ГИБДД
        /// данная возможность доступна только когда добавление лишения происходит из подкартотеки (карточка физ. лица -> лишение по материалам ГИБДД)
        /// в случае если лишения открыты из раздела "Кражи" (рег. действия -> кражи -> лишение по материалам ГИБДД)
        /// импорт недоступен
        /// </summary>
        private bool _isImportAllowed = true;
        
        /// <summary>
        /// With person null the list is unfiltered and the toolbar offers AddCommand instead of
        /// AddPersonalCommand; isImportAllowed decides whether the import button appears.
        /// </summary>
        public GibddDeprivationDataViewModel(IGibddDeprivationDataView view, PersonView person = null, bool isImportAllowed = true)
            : base(view)
        {
            if (person != null)
            {
                UpdateModelPerson = person.OnForceUpdate;
                // Reloads the person from the database through its own unit of work; the cast
                // throws if the stored record is not a PhysicalPerson.
                _person = (PhysicalPerson)new PersonDAO(new UnitOfWork(false)).GetById(person.Id);
                // person.Number must have a value, because .Value on an empty nullable throws.
                _utm = GetDAO<CommonCertificateOperationDAO>().GetActiveCertificate(person.Number.Value,true);
                // Copies the stored names back onto the passed view, so the edit form and the
                // person filter use the database values.
                person.Surname = _person.Surname;
                person.Firstname = _person.Firstname;
                person.Middlename = _person.Middlename;
                // The edit form receives this array in this order: the person view first, then the
                // certificate.
                properties = new object[2] { person, _utm};

            }

            // Must be set before CreateToolBar runs on the next lines, because it decides whether
            // ImportCommand is added.
            _isImportAllowed = isImportAllowed;

            // Bars has to exist before CreateToolBar adds to it.
            Bars = new ObservableCollection<BarModel>();
            CreateToolBar();

            // Assigned after the toolbar, so the RefreshCollection call that follows is the first
            // one that actually loads data.
            _gibddDeprivationBLL = new GibddDeprivationBLL(Current.UserRights, _context);
            RefreshCollection();
        }
        /// <summary>
        /// Загрузка лишений в EF-колллекцию View
        /// </summary>
        /// <param name="item">Элемент списка для выделения после обновления</param>
        protected override void RefreshCollection(GibddDeprivationView item)
        {
            // Skips loading while the BLL is not yet created.
            if (( _gibddDeprivationBLL != null))
            {
                // Requests one page starting at 1 with a limit of 1,000,000, so the whole result
                // comes back in one call.
                var pr = new GibddDeprivationByPersonQueryParam { start = 1, limit = 1000000 };
                List<GibddDeprivationView> gibddDeprivationViews;
                Dictionary<string, object> additionalData;

                if (_person == null)
                {
                    // No person, so no filter fields are set and GetData returns every deprivation
                    // it provides.
                    gibddDeprivationViews = _gibddDeprivationBLL.GetData(pr, out additionalData).OfType<GibddDeprivationView>().ToList();
                }
                else
                {
                    // Установка параметров фильтра
                    pr.IsByPerson = true;
                    // Filter values come from the reloaded person entity, and IsByPerson marks the
                    // query as person-specific.
                    pr.Surname = _person.Surname;
                    pr.Firstname = _person.Firstname;
                    pr.Middlename = _person.Middlename;
                    pr.PersonBirthDate = _person.BirthDate;
                    gibddDeprivationViews = _gibddDeprivationBLL.GetData(pr, out additionalData).OfType<GibddDeprivationView>().ToList();
                }

                // Загрузка в коллекцию
                CollectionHelper.Refresh(DataCollection, gibddDeprivationViews, null);
            }
        }
        /// <summary>
        /// Создание панели инструментов
        /// </summary>
        protected override void CreateToolBar()
        {
            // A single bar holds all commands.
            var barEditing = new BarModel();
            Bars.Add(barEditing);

            // Add, delete and edit appear only in editing mode; for example, with a person and
            // editing on, the bar holds AddPersonal, Delete, Edit, Show and, if allowed, Import.
            if (IsEditing)
            {
                barEditing.Commands.Add(_person == null ? AddCommand : AddPersonalCommand);
                barEditing.Commands.Add(DeleteCommand);
                barEditing.Commands.Add(EditCommand);
            }
            barEditing.Commands.Add(ShowCommand);

            if (_isImportAllowed)
                barEditing.Commands.Add(ImportCommand);
        }

        #region Команды
        /// <summary>
        /// Команда - "Импорт лишения ВУ по материалам ГИБДД"
        /// </summary>
        protected MyCommand ImportCommand
        {
            get
            {
                // A new command object is built on each get. It is enabled by the same "IN" rights
                // check as AddPersonalCommand.
                return new MyCommand(Import, UserHasRights("IN"))
                {
                    Caption = "Импорт лишения",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/import_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/import_16.png")
                };
            }
        }
        /// <summary>
        /// Команда - "Создать"
        /// </summary>
        private MyParentCommand AddPersonalCommand
        {
            get
            {
                // Used instead of AddCommand when a person is set, so the new record opens with
                // the person and certificate from properties.
                return new MyParentCommand(MyParentCommandType.AddItemCommand, AddPersonal, UserHasRights("IN"))
                {
                    Caption = "Создать",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/add2_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/add2_16.png")
                };
            }
        }
        #endregion

        /// <summary>
        /// Добавление лишения
        /// </summary>
        private void AddPersonal()
        {
            // окно ввода данных новой операции
            _view.EditForm.Execute(ExecuteType.New, null, item =>
            {
                // The person card is notified only when the form returns an item, but the list is
                // refreshed in both cases.
                if (item != null)
                {
                    UpdateModelPerson?.Invoke();
                }

                // обновление на форме операций по изменившемуся ВУ
                RefreshCollectionById(item);

            }, properties);
        }
        /// <summary>
        /// Обработчик команды импорта лишений ВУ по материалам ГИБДД
        /// </summary>
        private void Import()
        {
            // A null or empty path means the user chose nothing, so no import takes place.
            string path = _view.GetImportPath();
            if (!string.IsNullOrEmpty(path))
            {
                // Declared outside try so that finally can close Excel if an exception occurs
                // before the explicit Quit.
                Application excelApp = null;
                try
                {
                    MdiManager.SetWaitCursor();

                    // SetWaitCursor is called first; finally always restores the default cursor.
                    excelApp = new Application();
                    //Открыть в Excel указанный файл
                    var excelWorkBook = excelApp.Workbooks.Open(path,
                        0, false, 5, "",
                        "", true, XlPlatform.xlWindows, "",
                        true, false, 0, true,
                        false, false);

                    //Получить первый лист
                    Worksheet excelWorkSheet =
                        (Worksheet) excelWorkBook.Sheets[1];

                    //Определить количество строк для заполнения
                    int rowCount = 0;
                    // Row 1 is skipped. The loop counts consecutive non-blank cells in column A
                    // and stops at the first blank, with at most 49,998 data rows (rows 2 to
                    // 49,999). For example, if A2 to A4 are filled and A5 is blank, rowCount is 3
                    // and rows 2 to 4 are imported.
                    for (int i = 2; i < 50000; i++)
                    {
                        Range range =
                            excelWorkSheet.Range["A" + i, "A" + i];
                        if (String.IsNullOrEmpty(range.Text))
                        {
                            break;
                        }
                        else
                        {
                            rowCount += 1;
                        }
                    }

                    // Uses its own unit of work rather than _context, and saves once at the end,
                    // so an exception before SaveChanges writes nothing from this file.
                    using (var dataContext = new UnitOfWork(false))
                    {
                        var gibddDeprivationDAO = new GibddDeprivationDAO(dataContext);

                        //Заполняем параметры addParams данными
                        for (int i = 2; i < rowCount + 2; i++)
                        {
                            //Ф.И.О.
                            Range range = excelWorkSheet.Range["A" + i, "A" + i];
                            // The full name text is used both for the duplicate check and for
                            // splitting into name parts.
                            var fioText = range.Text.ToString();
                            // Splits on single spaces. "A B C D" becomes Surname "A", Firstname
                            // "B" and Middlename "C D"; repeated spaces produce empty parts.
                            string[] fio = fioText.Split(' ');

                            //*************************************************************//
                            //Дата рождения
                            DateTime birthDate;
                            range = excelWorkSheet.Range["B" + i, "B" + i];
                            // The birth date is parsed with the current culture and is used here
                            // only for the duplicate check; an unparsable cell passes null.
                            bool hasValue = DateTime.TryParse(range.Text.ToString(), out birthDate);
                            //*************************************************************//

                            if (gibddDeprivationDAO.IsNewDeprivation(fioText, hasValue ? birthDate : (DateTime?)null))
                            {
                                // Columns map to fields: D is the activation date, B the birth
                                // date, C the order number, E the delivery date, F the end date
                                // and G the note. An unparsable date cell leaves its property
                                // unset.
                                GibddDeprivation deprivation = gibddDeprivationDAO.Create();
                                //*************************************************************//
                                //Дата вступления в силу
                                DateTime dateFrom;
                                range =
                                    excelWorkSheet.Range["D" + i, "D" + i];
                                if (DateTime.TryParse(range.Text.ToString(), out dateFrom))
                                    deprivation.ActivateDate = dateFrom;
                                //*************************************************************//
                                //Дата рождения
                                range = excelWorkSheet.Range["B" + i, "B" + i];
                                if (DateTime.TryParse(range.Text.ToString(), out dateFrom))
                                    deprivation.BirthDate = dateFrom;
                                //*************************************************************//
                                //Номер приказа
                                range = excelWorkSheet.Range["C" + i, "C" + i];
                                deprivation.CourtOrderNumber = range.Text.ToString();
                                //*************************************************************//
                                //Дата вручения
                                range = excelWorkSheet.Range["E" + i, "E" + i];
                                if (DateTime.TryParse(range.Text.ToString(), out dateFrom))
                                    deprivation.DeliveryDate = dateFrom;
                                //*************************************************************//
                                //Дата окончания
                                range = excelWorkSheet.Range["F" + i, "F" + i];
                                if (DateTime.TryParse(range.Text.ToString(), out dateFrom))
                                    deprivation.EndDate = dateFrom;
                                //*************************************************************//
                                //Ф.И.О.
                                if (fio.Count() > 0)
                                    deprivation.Surname = fio[0];
                                // An empty surname or first name is replaced with the placeholder
                                // text, so these two fields are never left blank.
                                if (string.IsNullOrWhiteSpace(deprivation.Surname))
                                    deprivation.Surname = "Отсутствует";
                                if (fio.Count() > 1)
                                    deprivation.Firstname = fio[1];
                                if (string.IsNullOrWhiteSpace(deprivation.Firstname))
                                    deprivation.Firstname = "Отсутствует";
                                // Every word from the third onward is appended with a trailing
                                // space, then trimmed. If Middlename started as null, += begins
                                // from an empty string.
                                for (int j1 = 2; j1 < fio.Count(); j1++)
                                {
                                    deprivation.Middlename += fio[j1] + " ";
                                }
                                if (deprivation.Middlename != null)
                                    deprivation.Middlename = deprivation.Middlename.Trim();

                                // Stamps the current inspectorate, which AskAndDelete later
                                // compares against before allowing deletion.
                                deprivation.Inspectorate_Id = Current.Inspectorate_Id;

                                //*************************************************************//
                                //Основание
                                range = excelWorkSheet.Range["G" + i, "G" + i];
                                deprivation.Note = range.Text.ToString();
                                //*************************************************************//
                            }
                        }

                        // Excel is closed before saving so a database error does not leave the
                        // instance open; an exception while reading the sheet closes it below.
                        excelApp.Quit();
                        // Set to null so that finally does not call Quit a second time.
                        excelApp = null;
                        dataContext.SaveChanges();
                    }

                    // Reloads the list so the newly saved records appear.
                    RefreshCollection();
                }
                catch (Exception e)
                {
                    // Any exception from reading, parsing or saving is shown as one message, and
                    // the list is not refreshed.
                    _view.ShowMessage(
                        "Ошибка при импорте файла лишения по материалам ГИБДД." + Environment.NewLine + e.GetFullMessage(),
                        MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                finally
                {
                    MdiManager.SetDefaultCursor();
                    if (excelApp != null)
                        excelApp.Quit();
                }
            }
        }

        /// <summary>
        /// The person card is notified after AskAndDelete returns, whether or not anything was
        /// deleted.
        /// </summary>
        protected override void AskAndDeleteWithCheck()
        {
            AskAndDelete();

            UpdateModelPerson?.Invoke();
        }

        /// <summary>
        /// Collects the items whose IsDeleted flag is set, in collection order; each item must be a
        /// GibddDeprivationView or the cast throws.
        /// </summary>
        public List<GibddDeprivationView> GetDeleted()
        {
            var toRet = new List<GibddDeprivationView>();
            for (int i = 0; i < DataCollection.Count; i++)
            {
                var v = (GibddDeprivationView)DataCollection.GetItemAt(i);
                if (v.IsDeleted)
                    toRet.Add(v);
            }
            return toRet;
        }

        protected override void AskAndDelete()
        {
            // A non-empty list selects the batch path; an empty one falls through to deleting the
            // single selected row.
            List<GibddDeprivationView> listData = GetDeleted();

                        
            if (listData.Count > 0)
            {
                // если среди выделенных записей есть чужие ВУ, операции по ним и решения
                if (listData.Any(e => e.Inspectorate_Id != Current.Inspectorate.Id))
                {
                     // If even one flagged record belongs to another inspectorate, the whole batch
                     // is refused before the user is asked to confirm.
                     _view.ShowMessage("Редактирование, удаление записей и открытие операций других инспекций запрещено.",
                                      MessageBoxButton.OK, MessageBoxImage.Exclamation);
                     return;
                }
                var result = _view.ShowMessage(
                                               string.Format(
                                                             "Выбрано записей для удаления:{0}." + Environment.NewLine +
                                                             "Вы уверены, что хотите удалить эти записи?",
                                                             listData.Count), MessageBoxButton.YesNo, MessageBoxImage.Exclamation);

                if (result == MessageBoxResult.Yes)
                {
                    try
                    {
                        foreach (GibddDeprivationView item in listData)
                        {
                            // Each record is deleted and committed on its own, so if one fails,
                            // the earlier deletions stay committed and the refresh is skipped.
                            Client.DeleteAndCommit(item);
                        }
                        RefreshCollection();
                    }
                    catch (ApplicationException exception)
                    {
                        _view.ShowMessage(
                            "Невозможно удалить запись. " + exception.GetFullMessage(),
                            MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
            }
            // Reached only when nothing is flagged. It needs a selected item that passes
            // CheckCanEdit before asking for confirmation.
            if (listData.Count == 0)
            {
                if (SelectedItem == null)
                    return;
                if (!CheckCanEdit(SelectedItem))
                    return;
                var result = _view.ShowMessage(
                                               "Вы уверены, что хотите удалить запись?", MessageBoxButton.YesNo,
                                               MessageBoxImage.Exclamation);

                if (result == MessageBoxResult.Yes)
                {
                    try
                    {
                        // Delegates the single-record deletion to the base implementation; only an
                        // ApplicationException is turned into a message here.
                        base.Delete();
                    }
                    catch (ApplicationException exception)
                    {
                        _view.ShowMessage(
                            "Невозможно удалить запись. " + exception.GetFullMessage(),
                            MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
            }
        }
    }
}
