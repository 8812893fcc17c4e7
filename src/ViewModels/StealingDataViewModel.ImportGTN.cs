using System;
using System.Windows;
using IS.GTNExpert.DAL.Common;
using IS.GTNExpert.DAL.Stealing;
using IS.GTNExpert.Platform.Common;
using IS.GTNExpert.UI.Common;
using IS.GTNExpert.UI.Common.ViewModels;
using IS.GTNExpert.UI.Stealing.Views;
using Microsoft.Office.Interop.Excel;

namespace IS.GTNExpert.UI.Stealing.ViewModels
{
    /// <summary>
    /// Представление-модель реестра угона
    /// </summary>
    public partial class StealingDataViewModel : AbstractDataViewModel<Core.Data.Stealing, StealingDAO, IStealingDataView>
    {
        protected void ImportGTN()
        {
            string path = _view.GetImportPath();

            // An empty path means the user cancelled the file choice, so Excel is never started.
            if (string.IsNullOrEmpty(path))
                return;

            // получаем ссылку на приложение
            var excelObject =
                new Microsoft.Office.Interop.Excel.Application();

            // создаём пока пустую ссылку на книгу
            Microsoft.Office.Interop.Excel.Workbook excelBook = null;

            //Показываем полосу прогресса
            ImportProgressBarForm importProgressBarForm = new ImportProgressBarForm();

            try
            {
                MdiManager.SetWaitCursor();
                
                //Открываем файл Excel только для чтения
                excelBook = excelObject.Workbooks.Open(path, 0, true, 5, "", "", true, Microsoft.Office.Interop.Excel.XlPlatform.xlWindows, "", true, false, 0, true, false, false);

                //Берем первый лист
                Microsoft.Office.Interop.Excel.Worksheet excelSheet = (Microsoft.Office.Interop.Excel.Worksheet)excelBook.Sheets[1];
                Microsoft.Office.Interop.Excel.Range excelCell;

                //Узнаем количество записей
                int recordCount = 0;

                // Row 1 is the header, so counting starts at row 2. The count stops at the first
                // empty theft-date cell (column M), and rows from 50000 on are never counted.
                for (int i = 2; i < 50000; i++)
                {
                    excelCell = excelSheet.Range["M" + i.ToString(), "M" + i.ToString()];

                    //Считаем, что первая незаполненная ячейка столбца с датой угона определяет, сколько записей в нашем Excel файле
                    if (string.IsNullOrEmpty(excelCell.Text))
                        break;

                    // Rows after an empty date cell are not imported, even if they are filled.
                    recordCount++;
                }

                //Счётчик добавленных записей
                int stealingCount = 0;

                importProgressBarForm.Show();

                importProgressBarForm.setLabel("Запись 1 из " + recordCount.ToString());

                using (var unitOfWork = new UnitOfWork(false))
                {
                    var dao = new StealingDAO(unitOfWork);

                    //Записываем данные
                    for (int i = 2; i < recordCount + 2; i++)
                    {
                        importProgressBarForm.setLabel("Запись " + (i-1).ToString() + " из " + recordCount.ToString());
                        // Row i is record i-1, so the last row shows 100. The loop does not run
                        // when recordCount is 0, so there is no division by zero.
                        importProgressBarForm.setProgressBar(((i - 1) * 100) / recordCount);

                        excelCell = excelSheet.Range["A" + i.ToString(), "A" + i.ToString()];
                        var recordNumber = excelCell.Text.ToString();

                        excelCell = excelSheet.Range["K" + i.ToString(), "K" + i.ToString()];
                        string grzNumber = excelCell.Text.ToString();

                        //Приводим ГРЗ номер к виду "XXXX XX XX" или "XXXX XX XXX"
                        grzNumber = grzNumber.Replace(" ", "");
                        // For example, "1234 AB 12" becomes "1234AB12" and then "1234 AB 12"
                        // again. Plates of other lengths are kept with their spaces removed.
                        if (grzNumber.Length == 8)
                            grzNumber = string.Format("{0} {1} {2}", grzNumber.Substring(0, 4), grzNumber.Substring(4, 2), grzNumber.Substring(6, 2));
                        else if (grzNumber.Length == 9)
                            grzNumber = string.Format("{0} {1} {2}", grzNumber.Substring(0, 4), grzNumber.Substring(4, 2), grzNumber.Substring(6, 3));

                        excelCell = excelSheet.Range["F" + i.ToString(), "F" + i.ToString()];
                        var engineNumber = excelCell.Text.ToString();

                        excelCell = excelSheet.Range["E" + i.ToString(), "E" + i.ToString()];
                        var workNumber = excelCell.Text.ToString();

                        //Пропускаем запись, если в базе уже есть машина с таким же ГРЗ номером, номером двигателя и заводским номером
                        if (dao.IsNewCar(grzNumber) == false &&
                            dao.IsNewCarEngineNumber(engineNumber) == false &&
                            dao.IsNewCarWorkNumber(workNumber) == false)
                            continue;

                        // A skipped row never reaches this point, so stealingCount counts only
                        // added rows. The summary takes recordCount minus it as the number already
                        // in the registry.
                        var stealing = dao.Create();

                        excelCell = excelSheet.Range["B" + i.ToString(), "B" + i.ToString()];
                        stealing.CarName = excelCell.Text.ToString();
                        excelCell = excelSheet.Range["C" + i.ToString(), "C" + i.ToString()];
                        stealing.Mark = excelCell.Text.ToString();

                        excelCell = excelSheet.Range["D" + i.ToString(), "D" + i.ToString()];
                        try
                        {
                            // A year that is empty or not a number is stored as null and does not
                            // stop the import.
                            stealing.IssueYear = Convert.ToInt32(excelCell.Text.ToString());
                        }
                        catch
                        {
                            stealing.IssueYear = null;
                        }

                        excelCell = excelSheet.Range["E" + i.ToString(), "E" + i.ToString()];
                        stealing.WorkNumber = excelCell.Text.ToString();

                        excelCell = excelSheet.Range["F" + i.ToString(), "F" + i.ToString()];
                        stealing.EngineNumber = excelCell.Text.ToString();

                        excelCell = excelSheet.Range["G" + i.ToString(), "G" + i.ToString()];
                        stealing.TransmissionNumber = excelCell.Text.ToString();

                        excelCell = excelSheet.Range["H" + i.ToString(), "H" + i.ToString()];
                        stealing.MainAxleNumber = excelCell.Text.ToString();

                        excelCell = excelSheet.Range["I" + i.ToString(), "I" + i.ToString()];
                        stealing.OtherAxleNumber = excelCell.Text.ToString();

                        excelCell = excelSheet.Range["J" + i.ToString(), "J" + i.ToString()];
                        stealing.Color = excelCell.Text.ToString();

                        excelCell = excelSheet.Range["K" + i.ToString(), "K" + i.ToString()];
                        // The normalised plate is stored, not the raw column K text.
                        stealing.GrzNumber = grzNumber;

                        excelCell = excelSheet.Range["L" + i.ToString(), "L" + i.ToString()];
                        stealing.ReceptFrom = excelCell.Text.ToString();

                        excelCell = excelSheet.Range["M" + i.ToString(), "M" + i.ToString()];

                        try
                        {
                            // The date is parsed with the current culture. Text that does not
                            // parse counts the same as a missing date.
                            stealing.DateStealing = Convert.ToDateTime(excelCell.Text.ToString());
                        }
                        catch
                        {
                            // Throwing here aborts the whole import. SaveChanges has not run yet,
                            // so no row from this file is stored, including rows already prepared.
                            throw new ApplicationException(string.Format("Не указана дата угона для записи №{0}", recordNumber));
                        }

                        // Every imported row is assigned to the current inspectorate.
                        stealing.Inspectorate_Id = Platform.DAL.Common.Current.Inspectorate_Id;

                        stealingCount++;
                    }

                    importProgressBarForm.Close();

                    // All added rows are saved in one call after the loop, so the import is all or
                    // nothing.
                    unitOfWork.SaveChanges();

                    _view.ShowMessage(string.Format("Всего записей: {0};{2}Из них уже имеется в базе угона: {1};{2}Добавлено новых: {3}", recordCount, recordCount - stealingCount, Environment.NewLine, stealingCount), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }

                // обновляем коллекцию для отображения нового элемента в списке
                RefreshCollection();
            }
            catch (Exception ex)
            {
                // Any failure, including a missing date, ends up here with the full exception
                // chain. The registry list is not refreshed.
                _view.ShowMessage("Ошибка при импорте файла угона." + Environment.NewLine + ExceptionHelper.GetFullMessage(ex), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            finally
            {
                // восстанавливаем выбранный для курсора пользовательский тип
                MdiManager.SetDefaultCursor();
                // a failed import leaves no progress window on screen
                importProgressBarForm.Close();

                // закрываем книгу без сохранения
                if (excelBook != null)
                    excelBook.Close(false, Type.Missing, Type.Missing);
                // закрываем Excel
                excelObject.Quit();
                // убираем его из памяти
                // (only a real COM object is released: Mono has no COM, and the Excel stand-in is a managed object)
                if (System.Runtime.InteropServices.Marshal.IsComObject(excelObject))
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(excelObject);
            }
        }
    }
}
