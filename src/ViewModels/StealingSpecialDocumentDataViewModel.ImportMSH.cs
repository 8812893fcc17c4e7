/*
 * Imports stolen special-document records from the first sheet of an Excel workbook, chosen
 * through the view, into the stealing register of the current inspectorate. ImportMSH opens the
 * workbook read-only through Excel interop. It counts data rows from row 2 up to the first blank
 * row, then walks those rows again inside one UnitOfWork. On that second pass it maps the document
 * name in column D to a subtype, skips rows it cannot map, and creates a record only when the DAO
 * reports the series and number as not yet registered. Progress is shown in an
 * ImportProgressBarForm, new records are saved together after the loop and a summary of totals is
 * shown, and the finally block closes the workbook without saving and quits Excel.
 */
using System;
using System.Linq;
using System.Windows;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.Certificate;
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
        /// Загрузка из файлов
        /// </summary>
        private void ImportMSH()
        {
            // A null or empty path from the view ends the method before Excel is started.
            string filename = _view.GetImportPath();
            if (!string.IsNullOrEmpty(filename))
            {
                try
                {
                    Microsoft.Office.Interop.Excel.Application app = new Microsoft.Office.Interop.Excel.Application();
                    // The workbook is opened read-only, so the import never changes the source
                    // file, and the finally block closes it with SaveChanges set to false.
                    Microsoft.Office.Interop.Excel.Workbook workbook = app.Workbooks.Open(filename, 0, true, 5, "", "", true,
                        Microsoft.Office.Interop.Excel.XlPlatform.xlWindows, "", true,
                        false, 0, true, false, false);
                    ImportProgressBarForm form = new ImportProgressBarForm();
                    try
                    {
                        MdiManager.SetWaitCursor();

                        // Only the first worksheet is read; interop sheet indexes start at 1.
                        Microsoft.Office.Interop.Excel.Worksheet worksheet = (Microsoft.Office.Interop.Excel.Worksheet)workbook.Sheets[1];


                        form.Show();

                        int rows_count = 0;
                        for (int i = 2; i < 50000; i++)
                        {
                            if (!string.IsNullOrEmpty((worksheet.Range["B" + i, "B" + i].Text))) { rows_count++; }
                            else if (!string.IsNullOrEmpty((worksheet.Range["C" + i, "C" + i].Text))) { rows_count++; }
                            else if (!string.IsNullOrEmpty((worksheet.Range["D" + i, "D" + i].Text))) { rows_count++; }
                            else if (!string.IsNullOrEmpty((worksheet.Range["E" + i, "E" + i].Text))) { rows_count++; }
                            else if (!string.IsNullOrEmpty((worksheet.Range["F" + i, "F" + i].Text))) { rows_count++; }
                            else if (!string.IsNullOrEmpty((worksheet.Range["J" + i, "J" + i].Text))) { rows_count++; }
                            else if (!string.IsNullOrEmpty((worksheet.Range["K" + i, "K" + i].Text))) { rows_count++; }
                            else if (!string.IsNullOrEmpty((worksheet.Range["L" + i, "L" + i].Text))) { rows_count++; }
                            else if (!string.IsNullOrEmpty((worksheet.Range["M" + i, "M" + i].Text))) { rows_count++; }
                            else if (!string.IsNullOrEmpty((worksheet.Range["N" + i, "N" + i].Text))) { rows_count++; }
                            else { break; }
                        }

                        int countSkipped = 0;
                        int countNew = 0;
                        int countExists = 0;

                        // All DAO lookups and new records share this one unit of work, and new
                        // records are committed only by the SaveChanges call after the loop.
                        using (UnitOfWork unitOfWork = new UnitOfWork(false))
                        {
                            StealingSpecialDocumentDAO stealingSpecialDocumentDAO = new StealingSpecialDocumentDAO(unitOfWork);
                            // The inspectorate is fetched once by Current.Inspectorate_Id and
                            // assigned to every record created in this import.
                            Inspectorate inspectorate = new InspectorateDAO(unitOfWork).GetById(Current.Inspectorate_Id);
                            // Second pass over rows 2 to rows_count + 1. Each row increments
                            // exactly one of countSkipped, countNew and countExists, so the three
                            // add up to rows_count in the summary.
                            for (int i = 2; i < (rows_count) + 2; i++)
                            {
                                // Percentage from the 1-based position: with rows_count 4, row 2
                                // gives 25 and row 5 gives 100. When rows_count is 0 the loop body
                                // never runs, so there is no division by zero.
                                form.setProgressBar(((i - 1)*100)/(rows_count));
                                form.setLabel("Запись " + (i - 1) + " из " + rows_count);

                                Microsoft.Office.Interop.Excel.Range range_num = worksheet.Range["A" + i, "A" + i];
                                Microsoft.Office.Interop.Excel.Range range_name = worksheet.Range["D" + i, "D" + i];
                                Microsoft.Office.Interop.Excel.Range range_seria = worksheet.Range["E" + i, "E" + i];
                                Microsoft.Office.Interop.Excel.Range range_number = worksheet.Range["F" + i, "F" + i];
                                Microsoft.Office.Interop.Excel.Range range_region = worksheet.Range["G" + i, "G" + i];
                                Microsoft.Office.Interop.Excel.Range range_regioncode = worksheet.Range["H" + i, "H" + i];
                                Microsoft.Office.Interop.Excel.Range range_stealdate = worksheet.Range["I" + i, "I" + i];
                                Microsoft.Office.Interop.Excel.Range range_note = worksheet.Range["J" + i, "J" + i];
                                Microsoft.Office.Interop.Excel.Range range_status = worksheet.Range["K" + i, "K" + i];
                                Microsoft.Office.Interop.Excel.Range range_description = worksheet.Range["L" + i, "L" + i];
                                Microsoft.Office.Interop.Excel.Range range_whofind = worksheet.Range["M" + i, "M" + i];
                                Microsoft.Office.Interop.Excel.Range range_whenfind = worksheet.Range["N" + i, "N" + i];

                                // The cell text is trimmed and lowercased before the switch, so
                                // surrounding spaces and letter case in the sheet do not affect
                                // matching.
                                string name_st = range_name.Text.ToString().Trim().ToLower();
                                int id_st = -1;

                                // Maps known document names to subtype ids, with several spellings
                                // mapping to the same id. Any other name leaves id_st at -1.
                                switch (name_st)
                                {
                                    case "акты о запрещении эксплуатации машин (оборудования)": id_st = 16; break;
                                    case "бланк Паспорта самоходной машины": id_st = 35; break;                                    
                                    case "бланк паспорта самоходной машины": id_st = 35; break; 
                                    case "бланки удостоверений тракториста-машиниста старого образца": id_st = 27; break;
                                    case "временное разрешение": id_st = 31; break; 
                                    case "временное разрешение к удостоверению тракториста-машиниста": id_st = 24; break; 
                                    case "временное разрешение на право управления самоходными машинами": id_st = 31; break; 
                                    case "государственный регистрационный знак": id_st = 36; break; 
                                    case "государственный регистрационный знак «транзит»": id_st = 38; break;
                                    case "паспорт самоходной машины": id_st = 35; break;
                                    case "постановление для физических лиц":id_st = 18; break;
                                    case "протокол для физических лиц": id_st = 41; break; 
                                    case "свидетельства на высвободившийся номерной агрегат": id_st = 7; break; 
                                    case "свидетельства о регистрации машины": id_st = 28; break; 
                                    case "свидетельства, подтверждающие соответствие оборудования и оснащенности образовательного процесса": id_st = 17; break;
                                    case "свидетельство на высвободившийся номерной агрегат": id_st = 7; break;
                                    case "свидетельство о регистрации": id_st = 28; break; 
                                    case "свидетельство о регистрации аттракционов": id_st = 5; break; 
                                    case "свидетельство о регистрации залога группы машин": id_st = 25; break; 
                                    case "свидетельство о регистрации залога машины": id_st = 4; break; 
                                    case "свидетельство о регистрации залога на машину": id_st = 4; break; 
                                    case "свидетельство о регистрации залога на одну машину": id_st = 4; break; 
                                    case "свидетельство о регистрации залога тракторов, самоходных дорожно-строительных и иных машин и прицепов к ним": id_st = 25; break;
                                    case "свидетельство о регистрации машины": id_st = 28; break;
                                    case "свидетельство учебного заведения": id_st = 28; break;
                                    case "справка-счет": id_st = 23; break; 
                                    case "счет-справки": id_st = 23; break; 
                                    case "талон (допуск на эксплуатацию)": id_st = 46; break; 
                                    case "талон (допуск на эксплуатацию) 2014": id_st = 46; break; 
                                    case "талон предупреждения": id_st = 46; break; 
                                    case "талон-допуск для аттракционов": id_st = 15; break; 
                                    case "талоны (допуски на эксплуатацию) о прохождении государственного технического осмотра": id_st = 46; break; 
                                    case "технический паспорт": id_st = 35; break; 
                                    case "удостоверение тракториста-машиниста (тракториста)": id_st = 13; break; 
                                    case "временное удостоверение": id_st = 24; break; 
                                }

                                Subtype subtype = null;

                                // A mapped id is looked up directly. An unmapped name containing
                                // the coupon word in any letter case falls back to
                                // GetSubtypeCouponNear, and any other name leaves subtype null.
                                if (id_st > -1)
                                {
                                    subtype = stealingSpecialDocumentDAO.GetSubtypeById(id_st);
                                }
                                else if (name_st.ToUpper().Contains("ТАЛОН"))
                                {
                                    subtype = stealingSpecialDocumentDAO.GetSubtypeCouponNear();
                                }

                                // Unmapped rows, and ids for which the DAO returns no subtype, are
                                // counted as skipped and create nothing.
                                if (subtype == null)
                                {
                                    countSkipped++;
                                }
                                else
                                {
                                    // A number cell that is empty or not an integer makes Convert
                                    // throw, and the empty catch leaves number at 0, so the row is
                                    // still processed with number 0.
                                    int number = 0;
                                    try
                                    {
                                        number = Convert.ToInt32(Convert.ToString(range_number.Text));
                                    }
                                    catch { }

                                    var serie = range_seria.Text.ToString();
                                    // A record is created only for a non-blank series whose
                                    // single-number range (start and end both equal to number)
                                    // IsNewStealing accepts. A blank series, or a number already
                                    // registered for this subtype and series, is counted in
                                    // countExists instead.
                                    if (!String.IsNullOrWhiteSpace(serie) && stealingSpecialDocumentDAO.IsNewStealing(subtype.Id, serie, number, number))
                                    {
                                        StealingSpecialDocument stealingSpecialDocument = stealingSpecialDocumentDAO.Create();
                                        stealingSpecialDocument.Subtype = subtype;
                                        stealingSpecialDocument.Serie = serie;
                                        stealingSpecialDocument.StartNumber = number;
                                        stealingSpecialDocument.EndNumber = number;

                                        // After a failed TryParse, dt holds default(DateTime), the
                                        // smallest DateTime value, so both branches assign dt and
                                        // the clamp below settles the final date.
                                        DateTime dt;
                                        if (DateTime.TryParse(range_stealdate.Text, out dt))
                                        {
                                            stealingSpecialDocument.DateStealing = dt;
                                        }
                                        else
                                        {
                                            stealingSpecialDocument.DateStealing = dt;
                                        }

                                        // Dates earlier than DateHelper.GtnBeginDate, including
                                        // the default left by an unparsed cell, are raised to that
                                        // date.
                                        if (stealingSpecialDocument.DateStealing < DateHelper.GtnBeginDate)
                                        {
                                            stealingSpecialDocument.DateStealing = DateHelper.GtnBeginDate;
                                        }

                                        // A blank region cell is stored as a fixed placeholder
                                        // text rather than an empty string.
                                        if (String.IsNullOrWhiteSpace(range_region.Text))
                                        {
                                            stealingSpecialDocument.Region = "НЕ УКАЗАНО";
                                        }
                                        else
                                        {
                                            stealingSpecialDocument.Region = Convert.ToString(range_region.Text);
                                        }


                                        stealingSpecialDocument.Inspectorate = inspectorate;

                                        // Optional columns L, J, H, K, M and N are appended to
                                        // Note in this order, each as a labelled line ending in a
                                        // newline, and blank cells add nothing. Because += on a
                                        // null string yields just the appended text, the first
                                        // appended line works even if Note starts out null.
                                        if (!string.IsNullOrWhiteSpace(Convert.ToString(range_description.Text)))
                                        {
                                            stealingSpecialDocument.Note += "Описание заявки: " + range_description.Text + Environment.NewLine;
                                        }

                                        if (!string.IsNullOrWhiteSpace(Convert.ToString(range_note.Text)))
                                        {
                                            stealingSpecialDocument.Note += "Примечание: " + range_note.Text + Environment.NewLine;
                                        }

                                        if (!string.IsNullOrWhiteSpace(Convert.ToString(range_regioncode.Text)))
                                        {
                                            stealingSpecialDocument.Note += "Код региона: " + range_regioncode.Text + Environment.NewLine;
                                        }

                                        if (!string.IsNullOrWhiteSpace(Convert.ToString(range_status.Text)))
                                        {
                                            stealingSpecialDocument.Note += "Статус: " + range_status.Text + Environment.NewLine;
                                        }

                                        if (!string.IsNullOrWhiteSpace(Convert.ToString(range_whofind.Text)))
                                        {
                                            stealingSpecialDocument.Note += "Кем найдена: " + range_whofind.Text + Environment.NewLine;
                                        }

                                        if (!string.IsNullOrWhiteSpace(Convert.ToString(range_whenfind.Text)))
                                        {
                                            stealingSpecialDocument.Note += "Когда найдена" + range_whenfind.Text + Environment.NewLine;
                                        }

                                        // countNew is incremented when the record is built, before
                                        // SaveChanges, so it reports rows prepared for saving in
                                        // this unit of work.
                                        countNew++;

                                        // stealChecker receives the document type id of the
                                        // subtype, the series and the start and end numbers of
                                        // each new record. ShowStealingRegister is called only
                                        // after the save and the summary message.
                                        stealChecker.CheckStealingRegister(
                                                      stealingSpecialDocument.Subtype.SpecialDocumentType_Id,
                                                      stealingSpecialDocument.Serie,
                                                      stealingSpecialDocument.StartNumber,
                                                      stealingSpecialDocument.EndNumber);
                                    }
                                    else
                                    {
                                        countExists++;
                                    }
                                }
                            }

                            // The progress form is closed before the save, so the summary message
                            // appears without it.
                            form.Close();

                            // Single commit for every new record. An exception thrown before this
                            // call goes to the catch below, so SaveChanges and the summary are
                            // never reached.
                            unitOfWork.SaveChanges();
                            // The summary lists the counted rows, then rows already in the
                            // register, new records and skipped unrecognised rows, in that order.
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
                        // The collection is refreshed only after a completed import, so the list
                        // picks up the saved records.
                        RefreshCollection();
                    }
                    catch (Exception e)
                    {
                        // Any failure during counting, mapping, saving or the summary ends here
                        // with the full exception message, and the finally block still restores
                        // the cursor and closes Excel.
                        _view.ShowMessage("Ошибка при импорте файла хищения спецпродукции." + Environment.NewLine + ExceptionHelper.GetFullMessage(e), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                    finally
                    {
                        // The cursor is reset whether the import succeeded or failed, undoing
                        // SetWaitCursor.
                        MdiManager.SetDefaultCursor();
                        // a failed import leaves no progress window on screen
                        form.Close();
                        // The workbook is closed without saving, and Quit ends the Excel instance
                        // started for this import.
                        workbook.Close(false);
                        app.Quit();
                    }
                }
                catch
                {
                }
            }
        }
    }
}
