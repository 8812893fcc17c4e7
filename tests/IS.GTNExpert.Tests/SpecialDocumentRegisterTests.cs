/*
 * Exercises the special-document theft register through its list and edit view models against a
 * test database. Rows are seeded with AddDoc, edits are built with Edit and Fill and committed
 * with Save, and results are read back as one string from Documents or as row counts. Fake views
 * stand in for the windows: RequestForm records how a request form was opened and with what
 * arguments, and the list view exposes two of them so the MSH request tests can tell which one a
 * command chose. Shown messages are read from Messages and scripted dialog answers come from
 * DialogAnswer. The tests cover listing, saving and validation, deletion rights, both spreadsheet
 * imports, template copies, MSH requests and the car check.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Core.Data.Consts.Stealing;
using IS.GTNExpert.DAL.Common;
using IS.GTNExpert.DAL.Stealing;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.UI.Common.ViewModels;
using IS.GTNExpert.UI.Stealing.Infrastructure;
using IS.GTNExpert.UI.Stealing.ViewModels;
using IS.GTNExpert.UI.Stealing.Views;
using Xunit;

namespace IS.GTNExpert.Tests
{
    /// <summary>Stands in for a modal request form: records how it was opened and with what.</summary>
    public class RequestForm<T> : IExecutableForm<T>
    {
        /// <summary>
        /// Stays null until Execute runs, so a test can assert that a form was never opened.
        /// </summary>
        public ExecuteType? OpenedAs;
        /// <summary>
        /// Only the params arguments of the last Execute call are kept; the item and the
        /// after-execute action are dropped.
        /// </summary>
        public object[] Properties;

        public void Execute(ExecuteType executeType, T item, AfterExecuteAction<T> action = null, params object[] properties)
        {
            OpenedAs = executeType;
            Properties = properties;
        }
    }

    /// <summary>
    /// Hands the view model one recording form per MSH kind, so a request test can see which of the
    /// two a command opened.
    /// </summary>
    public class SpecialDocumentListView : FakeDataView<StealingSpecialDocument>, IStealingSpecialDocumentDataView
    {
        /// <summary>
        /// Readonly and created once per view, so each command run on the same view overwrites the
        /// same recorder.
        /// </summary>
        public readonly RequestForm<USMTUnavailableDocuments> Unavailable = new RequestForm<USMTUnavailableDocuments>();
        public readonly RequestForm<USMTWrittenOrStealingSpecialDocument> WrittenOff = new RequestForm<USMTWrittenOrStealingSpecialDocument>();

        public SpecialDocumentListView(DbTest test) : base(test) { }

        public IExecutableForm<USMTUnavailableDocuments> CreateUSMTUnavailableDocuments { get { return Unavailable; } }
        public IExecutableForm<USMTWrittenOrStealingSpecialDocument> CreateUSMTWrittenOrStealingSpecialDocument { get { return WrittenOff; } }
    }

    /// <summary>
    /// Edit view double whose inherited Closed flag shows whether a save finished and closed the
    /// form.
    /// </summary>
    public class SpecialDocumentEditView : FakeEditView, IStealingSpecialDocumentEditView
    {
        public SpecialDocumentEditView(DbTest test) : base(test) { }
    }

    public class SpecialDocumentRegisterTests : DbTest
    {
        /// <summary>
        /// Caption of the MSH request command, which Command looks up by this text in both request
        /// tests.
        /// </summary>
        private const string Request = "Создать запрос на включение в реестр МСХ";

        /// <summary>
        /// Inserts one register row in its own unit of work and returns its id. Every row gets the
        /// theft date 1 March 2026, and by default inspectorate 1, not lost, no MSH kind and no
        /// return date, so only the arguments a test passes differ between rows.
        /// </summary>
        private static long AddDoc(long subtype, string serie, int start, int end, long inspectorate = 1, bool lost = false,
            int? msh = null, DateTime? returned = null)
        {
            using (var unitOfWork = new UnitOfWork())
            {
                var document = new StealingSpecialDocumentDAO(unitOfWork).Create();
                document.Subtype_Id = subtype;
                document.Serie = serie;
                document.StartNumber = start;
                document.EndNumber = end;
                document.DateStealing = new DateTime(2026, 3, 1);
                document.DateReturn = returned;
                document.IsLost = lost;
                document.IsMSHLost = msh;
                document.Inspectorate_Id = inspectorate;
                unitOfWork.SaveChanges();
                return document.Id;
            }
        }

        /// <summary>
        /// Flattens the whole table into one string, with rows in id order joined by '|'. Each row
        /// holds subtype, series, start-end, theft date, region and note separated by spaces.
        /// concat_ws skips nulls and nullif turns an empty note into null, so a row with neither
        /// region nor note reads like "35 АВ 1-3 2026-03-01".
        /// </summary>
        private static string Documents()
        {
            return Scalar<string>(@"SELECT string_agg(concat_ws(' ', subtype_id, serie, startnumber || '-' || endnumber, datestealing, region, nullif(note, '')),
                '|' ORDER BY id) FROM stealingspecialdocument");
        }

        /// <summary>
        /// Builds an edit view model for Create with no item, or for Update with a stub holding
        /// only the id, so the view model must load the rest itself. A fresh edit view is made
        /// unless the test passes one it wants to inspect, and the licence operation argument is
        /// null.
        /// </summary>
        private StealingSpecialDocumentEditViewModel Edit(ExecuteType type, long? id, SpecialDocumentEditView view = null)
        {
            return new StealingSpecialDocumentEditViewModel(type, id.HasValue ? new StealingSpecialDocument { Id = id.Value } : null,
                view ?? new SpecialDocumentEditView(this), null);
        }

        /// <summary>
        /// The cast reaches SaveAndExit through IAbstractEditViewModel. On success the edit view
        /// closes, and on a validation failure a message is shown and the view stays open, as the
        /// tests assert.
        /// </summary>
        private static void Save(StealingSpecialDocumentEditViewModel model)
        {
            ((IAbstractEditViewModel<StealingSpecialDocument>)model).SaveAndExit();
        }

        /// <summary>
        /// Sets every required field except region. The kind must be one of the view model's own
        /// subtype objects, and Single throws for an absent id, so an unknown kind fails here
        /// rather than on save.
        /// </summary>
        private static void Fill(StealingSpecialDocumentEditViewModel model, long subtype, string serie, int start, int end)
        {
            model.Model.Subtype = model.SubtypeCollection.SourceCollection.OfType<Subtype>().Single(x => x.Id == subtype);
            model.Model.Serie = serie;
            model.Model.StartNumber = start;
            model.Model.EndNumber = end;
            model.Model.DateStealing = new DateTime(2026, 3, 1);
        }

        [Fact]
        public void List_ShowsTheRecordsOfEveryInspectorate()
        {
            AddDoc(35, "АВ", 1, 3);
            AddDoc(36, "ТТ", 5, 5, 2);
            var viewModel = new StealingSpecialDocumentDataViewModel(new SpecialDocumentListView(this));
            // Rows of both inspectorates are listed with their kind name and inspectorate code
            // loaded, in insertion order.
            Assert.Equal(new[] { "Паспорт самоходной машины АВ 1", "Государственный регистрационный знак ТТ 2" },
                Rows<StealingSpecialDocument>(viewModel).Select(x => x.Subtype.Name + " " + x.Serie + " " + x.Inspectorate.Code));
        }

        // Saved, then the registered cars holding a form of the range are shown.
        [Fact]
        public void AddEdit_SavesTheRange_ThenShowsTheRegisteredCarsHoldingIt()
        {
            // Plate АВ 12 falls inside the new kind-36 range АВ 10-20, so the save dialog must
            // report this car and its owner.
            Cars.Register(grzNumber: 12, grzSerie: "АВ", grzRegion: 77);
            var edit = new SpecialDocumentEditView(this);
            var model = Edit(ExecuteType.Create, null, edit);
            Fill(model, 36, "АВ", 10, 20);
            model.Model.Region = "Тверская область";
            // The scripted answer closes the dialog with OK and captures its text for the asserts
            // below.
            using (var dialog = new DialogAnswer(DialogResult.OK))
            {
                Save(model);
                Assert.Contains("На спецпродукцию (ГРЗ: АВ 12)", dialog.Text);
                Assert.Contains("Владелец: Сидоров Пётр", dialog.Text);
            }
            Assert.True(edit.Closed);
            Assert.Equal("36 АВ 10-20 2026-03-01 Тверская область", Documents());
            // The test sets neither inspectorate nor lost flag, yet the saved row has inspectorate
            // 1 and islost false.
            Assert.Equal("1 false", Scalar<string>("SELECT inspectorate_id || ' ' || islost FROM stealingspecialdocument"));

            var view = new SpecialDocumentListView(this);
            var list = new StealingSpecialDocumentDataViewModel(view);
            // Create opens the shared form empty, and Edit opens it for the selected row, which is
            // the record just saved.
            Command(list, "Создать").Execute();
            Assert.Equal(ExecuteType.Create, view.Form.OpenedAs);
            Command(list, "Редактировать").Execute();
            Assert.Equal(ExecuteType.Update, view.Form.OpenedAs);
            Assert.Equal(model.Model.Id, view.Form.OpenedWith.Id);

            // Update loads the row by id, and raising the end from 20 to 25 changes only the range
            // in the stored text.
            var update = Edit(ExecuteType.Update, model.Model.Id);
            update.Model.EndNumber = 25;
            using (new DialogAnswer(DialogResult.OK))
                Save(update);
            Assert.Equal("36 АВ 10-25 2026-03-01 Тверская область", Documents());

            // opened from a licence whose operation has no kind: its number as a lost form, the kind left to choose
            var operation = Scalar<long>("INSERT INTO commoncertificateoperation (inspectorate_id, certificateserie, certificatenumber) VALUES (1, 'ББ', 77) RETURNING id");
            // Opening from a licence operation with series ББ and number 77 prefills a one-number
            // range 77-77 marked lost and leaves the kind unset.
            var lost = new StealingSpecialDocumentEditViewModel(ExecuteType.Create, null, new SpecialDocumentEditView(this),
                new CommonCertificateOperation { Id = operation }).Model;
            Assert.Equal("ББ 77-77 True True", string.Join(" ", lost.Serie, lost.StartNumber + "-" + lost.EndNumber, lost.IsLost, lost.Subtype == null));
        }

        [Fact]
        public void Save_RefusesMissingFields_AReversedRange_AndNumbersAlreadyListed()
        {
            var edit = new SpecialDocumentEditView(this);
            var model = Edit(ExecuteType.Create, null, edit);
            // An empty save names all five missing fields in one message, one per line.
            Save(model);
            Assert.Equal("Не заполнены обязательные поля формы:\r\nВид спецпродукции\r\nСерия\r\nНомер от\r\nНомер до\r\nДата хищения", Messages.Last());

            // Start 45 above end 40 is refused before any overlap check.
            Fill(model, 28, "АВ", 45, 40);
            Save(model);
            Assert.Equal("Начальный номер не может быть больше конечного.", Messages.Last());

            // Range 40-45 now overlaps the lost kind-28 row 41-42. Only 41 and 42 are named, each
            // as series plus a six-digit number followed by a comma. The kind-35 row with the same
            // range is not listed.
            AddDoc(28, "АВ", 41, 42, lost: true);
            AddDoc(35, "АВ", 40, 45);
            model.Model.StartNumber = 40;
            model.Model.EndNumber = 45;
            Save(model);
            Assert.StartsWith("Данная спецпродукция уже находится с списке утерянных: ", Messages.Last());
            Assert.EndsWith(": АВ 000041,АВ 000042,", Messages.Last());
            // Nothing is saved: the edit stays open and only the two seeded rows exist.
            Assert.False(edit.Closed);
            Assert.Equal(2, Count("stealingspecialdocument"));
        }

        [Fact]
        public void Delete_MarkedRows_OrTheSelectedOne()
        {
            AddDoc(35, "АВ", 1, 1);
            AddDoc(35, "АВ", 2, 2);
            AddDoc(35, "АВ", 3, 3);
            var viewModel = new StealingSpecialDocumentDataViewModel(new SpecialDocumentListView(this));
            var rows = Rows<StealingSpecialDocument>(viewModel);
            // Rows 1 and 3 are marked, so the confirmation reports 2 records and only row 2
            // remains.
            rows[0].IsDeleted = rows[2].IsDeleted = true;
            Command(viewModel, "Удалить").Execute();
            Assert.StartsWith("Выбрано записей для удаления:2.", Messages.Last());
            Assert.Equal("35 АВ 2-2 2026-03-01", Documents());

            // With no rows marked, the command falls back to a single-record confirmation for the
            // selected row; the count dropping to 0 shows that this was the remaining row.
            Command(viewModel, "Удалить").Execute();
            Assert.Equal("Вы уверены, что хотите удалить запись?", Messages.Last());
            Assert.Equal(0, Count("stealingspecialdocument"));
        }

        [Fact]
        public void Delete_AnotherInspectoratesRecord_IsRefused()
        {
            AddDoc(35, "АВ", 1, 1);
            AddDoc(35, "АВ", 2, 2, 2);
            var viewModel = new StealingSpecialDocumentDataViewModel(new SpecialDocumentListView(this));
            var rows = Rows<StealingSpecialDocument>(viewModel);
            // Deleting the selected inspectorate-2 row is refused with a message.
            viewModel.SelectedItem = rows[1];
            Command(viewModel, "Удалить").Execute();
            Assert.Equal("Редактирование, удаление записей и открытие операций других инспекций запрещено.", Messages.Last());

            // A marked set holding another inspectorate's row is refused as a whole. Exactly one
            // more message is shown, two in all, and neither row is removed, not even the
            // own-inspectorate one.
            rows[0].IsDeleted = rows[1].IsDeleted = true;
            Command(viewModel, "Удалить").Execute();
            Assert.Equal(2, Messages.Count);
            Assert.Equal("Редактирование, удаление записей и открытие операций других инспекций запрещено.", Messages.Last());
            Assert.Equal(2, Count("stealingspecialdocument"));
        }

        // Latin series translated, unknown kinds skipped, known ranges counted, old dates raised.
        [Fact]
        public void ImportGtn_AddsNewRanges_SkipsUnknownKindsAndKnownRanges()
        {
            AddDoc(35, "АВ", 1, 3);
            var view = new SpecialDocumentListView(this);
            var viewModel = new StealingSpecialDocumentDataViewModel(view);
            //                       A    B                                       C         D     E     F             G           H
            view.ImportPath = Workbook(
                new[] { "1", "Паспорт самоходной машины", "ab", "5", "7", "01.03.2026", "Тверская", "прим" },
                new[] { "2", "Неизвестный бланк", "АВ", "1", "", "01.03.2026" },
                new[] { "3", "паспорт самоходной машины", "АВ", "2", "", "01.03.2026" },
                new[] { "4", "Государственный регистрационный знак", "XII ab", "10", "", "01.01.1980" });
            Command(viewModel, "Импорт хищения в формате ГТН Эксперт").Execute();

            // The totals add up as 4 = 1 already present + 2 added + 1 unrecognised; newlines are
            // normalised before comparing.
            Assert.Equal("Всего записей: 4\r\nИз них уже имеется в базе хищения: 1\r\nДобавлено новых записей: 2\r\n" +
                         "Пропущены нераспознанные строки документа: 1", Messages.Last().Replace(Environment.NewLine, "\r\n"));
            Assert.Equal("35 АВ 1-3 2026-03-01|35 АВ 5-7 2026-03-01 Тверская прим|36 XII АВ 10-10 1990-01-01 НЕ УКАЗАНО", Documents());
            // The list is refreshed after the import and now shows the three stored rows.
            Assert.Equal(3, Rows<StealingSpecialDocument>(viewModel).Count);

            // The same series typed in Cyrillic is the same record: already in the register.
            view.ImportPath = Workbook(new[] { "1", "Государственный регистрационный знак", "XII АВ", "10", "", "01.01.1980" });
            Command(viewModel, "Импорт хищения в формате ГТН Эксперт").Execute();
            Assert.Contains("Из них уже имеется в базе хищения: 1", Messages.Last());
            Assert.Equal(3, Count("stealingspecialdocument"));
        }

        [Fact]
        public void ImportGtn_AWrongRow_AbortsTheWholeImport()
        {
            var view = new SpecialDocumentListView(this);
            var viewModel = new StealingSpecialDocumentDataViewModel(view);
            var valid = new[] { "1", "Паспорт самоходной машины", "АВ", "5", "7", "01.03.2026" };
            foreach (var wrong in new[]
            {
                new[] { new[] { "2", "Паспорт самоходной машины", "A  B", "5", "", "01.03.2026" }, new[] { "Неверно указана серия для записи № 2" } },
                new[] { new[] { "", "Паспорт самоходной машины", "АВ", "", "", "01.03.2026" }, new[] { "Не указан начальный номер в строке 2" } },
                new[] { new[] { "2", "Паспорт самоходной машины", "АВ", "9", "8", "01.03.2026" }, new[] { "Начальный номер больше конечного для записи № 2" } },
                new[] { new[] { "2", "Паспорт самоходной машины", "АВ", "9", "", "" }, new[] { "Не указана дата хищения для записи № 2" } }
            })
            {
                view.ImportPath = Workbook(valid, wrong[0]);
                Command(viewModel, "Импорт хищения в формате ГТН Эксперт").Execute();
                Assert.EndsWith(wrong[1][0], Messages.Last());
                Assert.Equal(0, Count("stealingspecialdocument"));
            }
        }

        // The kind by its MSH name (coupons by the word), the note gathered from the other columns.
        [Fact]
        public void ImportMsh_AddsNewForms_SkipsUnknownKindsAndKnownNumbers()
        {
            AddDoc(35, "АВ", 100, 200);
            var view = new SpecialDocumentListView(this);
            var viewModel = new StealingSpecialDocumentDataViewModel(view);
            //                       A    B    C   D                               E     F      G         H     I             J   K
            view.ImportPath = Workbook(
                new[] { "1", "x", "", "Паспорт самоходной машины", "АВ", "323", "Москва", "77", "05.03.2026", "", "Утрачен" },
                new[] { "2", "x", "", "Талон нового образца", "ТТ", "5" },
                new[] { "3", "x", "", "Непонятная бумага", "АВ", "1" },
                new[] { "4", "x", "", "паспорт самоходной машины", "АВ", "150" });
            Command(viewModel, "Импорт хищения в формате МСХ").Execute();

            Assert.Contains("Добавлено новых записей: 2", Messages.Last());
            Assert.Contains("Пропущены нераспознанные строки документа: 1", Messages.Last());
            Assert.Equal("35 АВ 100-200 2026-03-01|35 АВ 323-323 2026-03-05 Москва Код региона: 77\r\nСтатус: Утрачен\r\n" +
                         "|46 ТТ 5-5 1990-01-01 НЕ УКАЗАНО", Documents().Replace(Environment.NewLine, "\r\n"));
        }

        [Fact]
        public void Templates_AreCopiedForTheUser()
        {
            var viewModel = new StealingSpecialDocumentDataViewModel(new SpecialDocumentListView(this));
            foreach (var name in new[] { "StealingSpecialDocumentTemplate", "StealingSpecialDocumentTemplateMSH" })
            {
                // Temp files listed before the command let the new copy be singled out afterwards.
                // It must match the template byte for byte and is then deleted.
                var before = Directory.GetFiles(Path.GetTempPath(), name + "_*.xlsx");
                Command(viewModel, name.EndsWith("MSH")
                    ? "Шаблон для импорта хищения в формате МСХ" : "Шаблон для импорта хищения в формате ГТН Эксперт").Execute();
                var copy = Directory.GetFiles(Path.GetTempPath(), name + "_*.xlsx").Except(before).Single();
                Assert.Equal(File.ReadAllBytes(ReportHelper.FindTemplate(name + ".xlsx")), File.ReadAllBytes(copy));
                File.Delete(copy);
            }
        }

        // The request form of the record's MSH kind, handed the record.
        [Fact]
        public void MshRequest_OpensTheFormOfTheRecordsKind()
        {
            // The Lost kind should open the written-off form and the Invalid kind the unavailable
            // form.
            AddDoc(35, "АВ", 1, 1, msh: StealingSpecialDocumentMSHTypeConsts.Lost);
            AddDoc(35, "АВ", 2, 2, msh: StealingSpecialDocumentMSHTypeConsts.Invalid);
            var view = new SpecialDocumentListView(this);
            var viewModel = new StealingSpecialDocumentDataViewModel(view);
            var rows = Rows<StealingSpecialDocument>(viewModel);
            // With no selection set, the command acts on the first row and passes it as the form's
            // only property.
            Command(viewModel, Request).Execute();
            Assert.Equal(ExecuteType.Create, view.WrittenOff.OpenedAs);
            Assert.Same(rows[0], view.WrittenOff.Properties.Single());
            Assert.Null(view.Unavailable.OpenedAs);

            viewModel.SelectedItem = rows[1];
            Command(viewModel, Request).Execute();
            Assert.Equal(ExecuteType.Create, view.Unavailable.OpenedAs);
            Assert.Same(rows[1], view.Unavailable.Properties.Single());
        }

        [Fact]
        public void MshRequest_WithoutARecordOrItsMshKind_IsRefused()
        {
            var view = new SpecialDocumentListView(this);
            var viewModel = new StealingSpecialDocumentDataViewModel(view);
            // With the register empty there is no record to act on.
            Command(viewModel, Request).Execute();
            Assert.Equal("Запись не выбрана!", Messages.Last());

            AddDoc(35, "АВ", 1, 1);
            // The refresh loads the new row, which has no MSH kind, so no form may open.
            viewModel.RefreshCollection();
            Command(viewModel, Request).Execute();
            Assert.Equal("Отсутствует \"Признак МСХ\"! Запись неккоректна для автозаполнения!", Messages.Last());
            Assert.Null(view.WrittenOff.OpenedAs);
            Assert.Null(view.Unavailable.OpenedAs);
        }

        [Fact]
        public void CheckDocuments_FindsTheCarsFormsInTheRegister()
        {
            // The car's plate "ав" 12 lies in the АВ 10-20 range, matched despite the case. Its
            // SVR number СВ 3 lies in a range marked returned on 1 April, so only the plate row is
            // reported.
            var plate = AddDoc(36, "АВ", 10, 20);
            AddDoc(28, "СВ", 1, 5, returned: new DateTime(2026, 4, 1));
            var car = Cars.View(Cars.Register(grzNumber: 12, grzSerie: "ав", grzRegion: 77, svrSerie: "СВ", svrNumber: 3));

            var checker = new StealingSpecialDocumentChecker();
            // False means a listed form was found. Plate АВ 30 lies outside every range, so that
            // check returns true.
            Assert.False(checker.CheckDocuments(car, false));
            Assert.Equal(plate, checker.StealingSpecialDocumentList.Single().Id);
            Assert.True(checker.CheckDocuments(Cars.View(Cars.Register(grzNumber: 30, grzSerie: "АВ")), false));

            // With the dialog shown, Cancel makes the check fail and OK lets it pass, even though
            // the form is listed.
            using (var dialog = new DialogAnswer(DialogResult.Cancel))
            {
                Assert.False(checker.CheckDocuments(car, true));
                Assert.Contains("ГРЗ ав 12 числится в реестре похищенной спецпродукции (дата: 01.03.2026; инспекция № ", dialog.Text);
            }
            using (new DialogAnswer(DialogResult.OK))
                Assert.True(checker.CheckDocuments(car, true));
        }
    }
}
