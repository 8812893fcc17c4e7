using System;
using System.Windows;
using IS.GTNExpert.DAL.Common;
using IS.GTNExpert.DAL.Stealing;
using IS.GTNExpert.Platform.Common;
using IS.GTNExpert.UI.Common;
using IS.GTNExpert.UI.Common.ViewModels;
using IS.GTNExpert.UI.Stealing.Views;

namespace IS.GTNExpert.UI.Stealing.ViewModels
{
    public partial class StealingDataViewModel : AbstractDataViewModel<Core.Data.Stealing, StealingDAO, IStealingDataView>
    {
        /// <summary>
        /// Импорт угона в формате МСХ. Колонки шаблона StealingTemplateMSH.xlsx (строка 1 - заголовок):
        /// A № п/п, B дата угона, C субъект РФ, D наименование, E марка, F год выпуска, G заводской номер,
        /// H номер двигателя, I номер КПП, J номер основного ведущего моста, K номер иного моста, L цвет,
        /// M ГРЗ, N VIN, O владелец, P примечание.
        /// </summary>
        protected void ImportMSH()
        {
            string path = _view.GetImportPath();
            if (string.IsNullOrEmpty(path))
                return;

            var excelObject = new Microsoft.Office.Interop.Excel.Application();
            Microsoft.Office.Interop.Excel.Workbook excelBook = null;
            ImportProgressBarForm importProgressBarForm = null;

            try
            {
                MdiManager.SetWaitCursor();

                importProgressBarForm = new ImportProgressBarForm();

                //Открываем файл Excel только для чтения
                excelBook = excelObject.Workbooks.Open(path, 0, true, 5, "", "", true, Microsoft.Office.Interop.Excel.XlPlatform.xlWindows, "", true, false, 0, true, false, false);
                var excelSheet = (Microsoft.Office.Interop.Excel.Worksheet)excelBook.Sheets[1];

                Func<string, int, string> cell = (column, row) =>
                    Convert.ToString(excelSheet.Range[column + row, column + row].Text).Trim();

                // Запись - строка, в которой заполнены дата, наименование, заводской номер или ГРЗ:
                // строка без даты угона, но с данными машины прерывает весь импорт (как в формате ГТН).
                int recordCount = 0;
                for (int i = 2; i < 50000; i++)
                {
                    if (cell("B", i) == "" && cell("D", i) == "" && cell("G", i) == "" && cell("M", i) == "")
                        break;
                    recordCount++;
                }

                int stealingCount = 0;

                importProgressBarForm.Show();
                importProgressBarForm.setLabel("Запись 1 из " + recordCount);

                using (var unitOfWork = new UnitOfWork(false))
                {
                    var dao = new StealingDAO(unitOfWork);

                    for (int i = 2; i < recordCount + 2; i++)
                    {
                        importProgressBarForm.setLabel("Запись " + (i - 1) + " из " + recordCount);
                        importProgressBarForm.setProgressBar(((i - 1) * 100) / recordCount);

                        var recordNumber = cell("A", i);

                        //Приводим ГРЗ номер к виду "XXXX XX XX" или "XXXX XX XXX"
                        string grzNumber = cell("M", i).Replace(" ", "");
                        if (grzNumber.Length == 8)
                            grzNumber = string.Format("{0} {1} {2}", grzNumber.Substring(0, 4), grzNumber.Substring(4, 2), grzNumber.Substring(6, 2));
                        else if (grzNumber.Length == 9)
                            grzNumber = string.Format("{0} {1} {2}", grzNumber.Substring(0, 4), grzNumber.Substring(4, 2), grzNumber.Substring(6, 3));

                        var engineNumber = cell("H", i);
                        var workNumber = cell("G", i);

                        //Пропускаем запись, если в базе уже есть машина с таким же ГРЗ номером, номером двигателя и заводским номером
                        if (dao.IsNewCar(grzNumber) == false &&
                            dao.IsNewCarEngineNumber(engineNumber) == false &&
                            dao.IsNewCarWorkNumber(workNumber) == false)
                            continue;

                        DateTime dateStealing;
                        if (!DateTime.TryParse(cell("B", i), out dateStealing))
                            throw new ApplicationException(string.Format("Не указана дата угона для записи №{0}", recordNumber == "" ? (i - 1).ToString() : recordNumber));

                        var stealing = dao.Create();
                        stealing.DateStealing = dateStealing;
                        var region = cell("C", i);
                        stealing.ReceptFrom = region == "" ? "МСХ" : "МСХ, " + region;
                        stealing.CarName = cell("D", i);
                        stealing.Mark = cell("E", i);
                        int issueYear;
                        stealing.IssueYear = int.TryParse(cell("F", i), out issueYear) ? issueYear : (int?)null;
                        stealing.WorkNumber = workNumber;
                        stealing.EngineNumber = engineNumber;
                        stealing.TransmissionNumber = cell("I", i);
                        stealing.MainAxleNumber = cell("J", i);
                        stealing.OtherAxleNumber = cell("K", i);
                        stealing.Color = cell("L", i);
                        stealing.GrzNumber = grzNumber;
                        stealing.VIN = cell("N", i);
                        stealing.OwnerName = cell("O", i);
                        stealing.Note = cell("P", i);
                        stealing.Inspectorate_Id = Platform.DAL.Common.Current.Inspectorate_Id;

                        stealingCount++;
                    }

                    importProgressBarForm.Close();

                    // Все записи сохраняются одним вызовом: импорт либо проходит целиком, либо не сохраняет ничего.
                    unitOfWork.SaveChanges();

                    _view.ShowMessage(string.Format("Всего записей: {0};{2}Из них уже имеется в базе угона: {1};{2}Добавлено новых: {3}", recordCount, recordCount - stealingCount, Environment.NewLine, stealingCount), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }

                RefreshCollection();
            }
            catch (Exception ex)
            {
                _view.ShowMessage("Ошибка при импорте файла угона." + Environment.NewLine + ExceptionHelper.GetFullMessage(ex), MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            finally
            {
                MdiManager.SetDefaultCursor();
                if (importProgressBarForm != null && !importProgressBarForm.IsDisposed)
                    importProgressBarForm.Close();
                if (excelBook != null)
                    excelBook.Close(false, Type.Missing, Type.Missing);
                excelObject.Quit();
            }
        }
    }
}
