using System;
using System.Linq;
using System.Windows;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.Common;
using IS.GTNExpert.DAL.Stealing;
using IS.GTNExpert.Platform.Common;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;
using IS.GTNExpert.UI.Common;
using IS.GTNExpert.UI.Common.ViewModels;
using IS.GTNExpert.UI.Stealing.Views;

namespace IS.GTNExpert.UI.Stealing.ViewModels
{
    public partial class StealingSpecialDocumentDataViewModel : AbstractDataViewModel<StealingSpecialDocument, StealingSpecialDocumentDAO, IStealingSpecialDocumentDataView>
    {
        /// <summary>
        /// Импорт хищения спецпродукции в формате ГТН. Колонки шаблона StealingSpecialDocumentTemplate.xlsx
        /// (строка 1 - заголовок): A № п/п, B вид спецпродукции, C серия, D номер с, E номер по, F дата хищения,
        /// G регион, H примечание. Неизвестный вид пропускается, ошибка в серии, номерах или дате прерывает весь импорт.
        /// </summary>
        private void ImportGTN()
        {
            string filename = _view.GetImportPath();
            if (string.IsNullOrEmpty(filename))
                return;

            Microsoft.Office.Interop.Excel.Application app = new Microsoft.Office.Interop.Excel.Application();
            Microsoft.Office.Interop.Excel.Workbook workbook = null;
            ImportProgressBarForm form = null;
            try
            {
                MdiManager.SetWaitCursor();

                workbook = app.Workbooks.Open(filename, 0, true, 5, "", "", true,
                    Microsoft.Office.Interop.Excel.XlPlatform.xlWindows, "", true,
                    false, 0, true, false, false);
                Microsoft.Office.Interop.Excel.Worksheet worksheet = (Microsoft.Office.Interop.Excel.Worksheet)workbook.Sheets[1];

                Func<string, int, string> cell = (column, row) =>
                    Convert.ToString(worksheet.Range[column + row, column + row].Text).Trim();

                stealChecker.resultList.Clear();
                form = new ImportProgressBarForm();
                form.Show();

                int rows_count = 0;
                for (int i = 2; i < 50000; i++)
                {
                    if (cell("B", i) == "" && cell("C", i) == "" && cell("D", i) == "" && cell("F", i) == "")
                        break;
                    rows_count++;
                }

                int countSkipped = 0;
                int countNew = 0;
                int countExists = 0;

                using (UnitOfWork unitOfWork = new UnitOfWork(false))
                {
                    StealingSpecialDocumentDAO stealingSpecialDocumentDAO = new StealingSpecialDocumentDAO(unitOfWork);
                    Inspectorate inspectorate = new InspectorateDAO(unitOfWork).GetById(Current.Inspectorate_Id);
                    var subtypes = stealingSpecialDocumentDAO.GetSubtypeList();

                    for (int i = 2; i < rows_count + 2; i++)
                    {
                        form.setProgressBar(((i - 1) * 100) / rows_count);
                        form.setLabel("Запись " + (i - 1) + " из " + rows_count);

                        string place = GetImportGtnExeptionTextEndingWithNumber(cell("A", i), i - 1);

                        string typeName = cell("B", i).ToLower();
                        Subtype subtype = subtypes.FirstOrDefault(s => s.Name != null && s.Name.Trim().ToLower() == typeName);
                        if (subtype == null)
                        {
                            countSkipped++;
                            continue;
                        }

                        string serie;
                        if (cell("C", i) == "")
                            throw new ApplicationException("Не указана серия " + place);
                        if (!CheckSerieAndTranslate(cell("C", i).ToUpper(), out serie))
                            throw new ApplicationException("Неверно указана серия " + place);

                        int startNumber;
                        if (!int.TryParse(cell("D", i), out startNumber))
                            throw new ApplicationException("Не указан начальный номер " + place);

                        int endNumber = startNumber;
                        if (cell("E", i) != "" && !int.TryParse(cell("E", i), out endNumber))
                            throw new ApplicationException("Неверно указан конечный номер " + place);
                        if (endNumber < startNumber)
                            throw new ApplicationException("Начальный номер больше конечного " + place);

                        DateTime dateStealing;
                        if (!DateTime.TryParse(cell("F", i), out dateStealing))
                            throw new ApplicationException("Не указана дата хищения " + place);

                        if (!stealingSpecialDocumentDAO.IsNewStealing(subtype.Id, serie, startNumber, endNumber))
                        {
                            countExists++;
                            continue;
                        }

                        StealingSpecialDocument stealingSpecialDocument = stealingSpecialDocumentDAO.Create();
                        stealingSpecialDocument.Subtype = subtype;
                        stealingSpecialDocument.Serie = serie;
                        stealingSpecialDocument.StartNumber = startNumber;
                        stealingSpecialDocument.EndNumber = endNumber;
                        stealingSpecialDocument.DateStealing = dateStealing < DateHelper.GtnBeginDate ? DateHelper.GtnBeginDate : dateStealing;
                        stealingSpecialDocument.Region = cell("G", i) == "" ? "НЕ УКАЗАНО" : cell("G", i);
                        stealingSpecialDocument.Note = cell("H", i);
                        stealingSpecialDocument.Inspectorate = inspectorate;

                        countNew++;

                        stealChecker.CheckStealingRegister(
                                      stealingSpecialDocument.Subtype.SpecialDocumentType_Id,
                                      stealingSpecialDocument.Serie,
                                      stealingSpecialDocument.StartNumber,
                                      stealingSpecialDocument.EndNumber);
                    }

                    form.Close();

                    unitOfWork.SaveChanges();
                    MdiManager.ShowMessage(string.Format("Всего записей: {0}" +
                                                         Environment.NewLine +
                                                         "Из них уже имеется в базе хищения: {1}" +
                                                         Environment.NewLine +
                                                         "Добавлено новых записей: {2}" +
                                                         Environment.NewLine +
                                                         "Пропущены нераспознанные строки документа: {3}",
                                                         rows_count,
                                                         countExists,
                                                         countNew,
                                                         countSkipped),
                                                         "Результат загрузки",
                                                         MessageBoxButton.OK, MessageBoxImage.Information);
                    stealChecker.ShowStealingRegister();
                }
                RefreshCollection();
            }
            catch (Exception e)
            {
                _view.ShowMessage("Ошибка при импорте файла хищения спецпродукции." + Environment.NewLine + ExceptionHelper.GetFullMessage(e), MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            finally
            {
                MdiManager.SetDefaultCursor();
                if (form != null && !form.IsDisposed)
                    form.Close();
                if (workbook != null)
                    workbook.Close(false);
                app.Quit();
            }
        }
    }
}
