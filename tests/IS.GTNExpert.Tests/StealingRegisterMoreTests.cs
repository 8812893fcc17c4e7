/*
 * Tests the theft register's list and edit view models against a real PostgreSQL database, with
 * fakes in place of the forms. StealingGrid and StealingEditView are handed to the view models and
 * record what the models do to them: the rows shown, the plate mask switched on or off, and the
 * forms opened. Cars and Add seed rows straight through SQL or the DAO. DialogAnswer answers a
 * real modal message form that the car checker shows. Each test inherits DbTest, so tables are
 * emptied around it, and every message a model raises lands in Messages and is answered by Answer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using Dapper;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.Common;
using IS.GTNExpert.DAL.Stealing;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.Platform.DAL.Common;
using IS.GTNExpert.UI.Common;
using IS.GTNExpert.UI.Common.ViewModels;
using IS.GTNExpert.UI.Stealing.Infrastructure;
using IS.GTNExpert.UI.Stealing.ViewModels;
using IS.GTNExpert.UI.Stealing.Views;
using Npgsql;
using Xunit;

namespace IS.GTNExpert.Tests
{
    /// <summary>Stands in for the theft list form: its rows go to the view model's collection, as the grid's do.</summary>
    public class StealingGrid : FakeDataView<Stealing>, IStealingDataView, IDataView<Stealing>
    {
        /// <summary>
        /// Stays null while the view model's constructor runs, because Open assigns it only after
        /// construction, so the null check in SetDataSource lets that first load go only to Shown.
        /// </summary>
        public StealingDataViewModel ViewModel;
        /// <summary>
        /// Stands in for the grid's user filter. It starts by letting every row through, tests
        /// replace it to hide rows, and VisibleRows applies it for the mark-visible commands.
        /// </summary>
        public Func<Stealing, bool> Visible = x => true;

        public StealingGrid(DbTest test) : base(test) { }

        /// <summary>
        /// The order matters: ViewModel must be set before RefreshCollection so that the reload
        /// reaches DataCollection. The empty DeleteEvent handler gives the delete commands a
        /// subscriber, as a real form would.
        /// </summary>
        public static StealingGrid Open(DbTest test)
        {
            var view = new StealingGrid(test);
            view.ViewModel = new StealingDataViewModel(view);
            view.ViewModel.DeleteEvent += () => { };
            view.ViewModel.RefreshCollection();
            return view;
        }

        /// <summary>
        /// The view model calls through IDataView&lt;Stealing&gt;. Besides the base behaviour of
        /// keeping the rows in Shown, this also copies them into the model's DataCollection, as the
        /// bound grid would.
        /// </summary>
        void IDataView<Stealing>.SetDataSource(IEnumerable rows)
        {
            SetDataSource(rows);
            if (ViewModel != null)
                CollectionHelper.Refresh(ViewModel.DataCollection, rows.Cast<Stealing>());
        }

        /// <summary>
        /// Reads from DataCollection, not Shown, so it also sees rows a test pushes in with
        /// CollectionHelper.Refresh; each call builds a new list.
        /// </summary>
        public List<Stealing> Rows { get { return ViewModel.DataCollection.SourceCollection.OfType<Stealing>().ToList(); } }

        public List<Stealing> VisibleRows { get { return Rows.Where(Visible).ToList(); } }
    }

    /// <summary>Stands in for the theft edit form: records the plate mask and the forms opened.</summary>
    public class StealingEditView : FakeEditView, IStealingEditView
    {
        /// <summary>
        /// Null until the model calls one of the two methods below; afterwards it holds only the
        /// latest call, true for masked and false for unmasked.
        /// </summary>
        public bool? Masked;
        /// <summary>
        /// Found is opened with a theft record that already has the same number, Car with a
        /// matching registered vehicle. Their Result stays null, so any after-action receives null.
        /// </summary>
        public readonly FakeEditForm<Stealing> Found = new FakeEditForm<Stealing>();
        public readonly FakeEditForm<CarView> Car = new FakeEditForm<CarView>();

        public StealingEditView(DbTest test) : base(test) { }

        public void SetMaskToGrz() { Masked = true; }
        public void DeleteMaskFromGrz() { Masked = false; }
        public IExecutableForm<Stealing> StealingForm { get { return Found; } }
        public IExecutableForm<CarView> CarInfoForm { get { return Car; } }
    }

    /// <summary>Registered vehicles (person, car, registration) written straight to the database.</summary>
    public static class Cars
    {
        /// <summary>
        /// One statement with two CTEs inserts a person and a car, then a caroperation that links
        /// them, and returns the caroperation id. Every number part is optional so that a test sets
        /// only the ones it wants matched. The inspectorate defaults to 1, the one DbTest signs in
        /// as.
        /// </summary>
        public static long Register(string work = null, string engine = null, int? grzNumber = null, string grzSerie = null,
            int? grzRegion = null, string svrSerie = null, int? svrNumber = null, string psmSerie = null, int? psmNumber = null,
            long inspectorate = 1, bool active = true)
        {
            using (var connection = new NpgsqlConnection(UnitOfWorkBase.ConnectionString))
                return connection.ExecuteScalar<long>(@"WITH p AS (INSERT INTO person (surname, fullname, fulladdress)
                        VALUES ('Сидоров', 'Сидоров Пётр', 'г. Тверь') RETURNING id),
                    c AS (INSERT INTO car (mark_id, name, issueyear) VALUES (1, 'Трактор', 2010) RETURNING id)
                    INSERT INTO caroperation (car_id, person_id, inspectorate_id, registrationdate, isactive, worknumber, enginenumber,
                        grznumber, grzserie, grzregion, svrserie, svrnumber, psmserie, psmnumber)
                    SELECT c.id, p.id, @inspectorate, '2020-05-01', @active, @work, @engine, @grzNumber, @grzSerie, @grzRegion,
                        @svrSerie, @svrNumber, @psmSerie, @psmNumber FROM p, c RETURNING id",
                    new { work, engine, grzNumber, grzSerie, grzRegion, svrSerie, svrNumber, psmSerie, psmNumber, inspectorate, active });
        }

        /// <summary>
        /// Takes the id that Register returns; the tests compare CarView.Id with that id.
        /// QueryFirst throws if no row matches.
        /// </summary>
        public static CarView View(long id)
        {
            using (var connection = new NpgsqlConnection(UnitOfWorkBase.ConnectionString))
                return connection.QueryFirst<CarView>("SELECT * FROM carview WHERE id = @id", new { id });
        }
    }

    /// <summary>Acts as the user at the next modal message form the code shows: keeps its text and presses the button.</summary>
    public sealed class DialogAnswer : IDisposable
    {
        /// <summary>
        /// The Windows Forms timer ticks on the UI thread's message loop, so it still fires while a
        /// modal form's own loop blocks the code under test. It polls every 20 ms.
        /// </summary>
        private readonly Timer _timer = new Timer { Interval = 20 };
        /// <summary>
        /// Stays null if no message form appeared before Dispose.
        /// </summary>
        public string Text;

        public DialogAnswer(DialogResult result)
        {
            _timer.Tick += (s, e) =>
            {
                // If no form is visible yet, the tick returns and polling goes on. Single throws
                // unless the form has exactly one TextBox.
                var form = Application.OpenForms.OfType<MessageWinForm>().FirstOrDefault(f => f.Visible);
                if (form == null)
                    return;
                // Stopped before answering, so one instance answers exactly one form.
                _timer.Stop();
                Text = form.Controls.OfType<TextBox>().Single().Text;
                // Setting DialogResult on a modal form closes it and makes ShowDialog return this
                // value.
                form.DialogResult = result;
            };
            _timer.Start();
        }

        /// <summary>
        /// Dispose once the call under test returns; otherwise a timer that found no form would
        /// keep polling and could answer a later one.
        /// </summary>
        public void Dispose()
        {
            _timer.Dispose();
        }
    }

    public class StealingRegisterMoreTests : DbTest
    {
        /// <summary>
        /// Saves one theft through the DAO in its own unit of work and returns the new id.
        /// Inspectorate 1 is the signed-in one, so passing 2 makes a row of another inspectorate. A
        /// null returned date leaves the theft open.
        /// </summary>
        private static long Add(string grz, long inspectorate = 1, string engine = "E-1", string work = "W-1", DateTime? returned = null)
        {
            using (var unitOfWork = new UnitOfWork())
            {
                var stealing = new StealingDAO(unitOfWork).Create();
                stealing.GrzNumber = grz;
                stealing.EngineNumber = engine;
                stealing.WorkNumber = work;
                stealing.DateStealing = new DateTime(2026, 3, 1);
                stealing.DateReturn = returned;
                stealing.Inspectorate_Id = inspectorate;
                unitOfWork.SaveChanges();
                return stealing.Id;
            }
        }

        /// <summary>
        /// A null id means Create. Update and View pass a Stealing carrying only its Id, and the
        /// model loads the rest from the database. When an operation is given, the trailing "12",
        /// "АВ", 5 become the plate 0012 АВ 05, as the prefill test shows.
        /// </summary>
        private static StealingEditViewModel Edit(ExecuteType type, long? id, StealingEditView view, CarOperation operation = null)
        {
            return new StealingEditViewModel(type, id.HasValue ? new Stealing { Id = id.Value } : null, view, operation,
                null, null, null, null, null, null, null, null, null, "12", "АВ", 5, null, null, null);
        }

        /// <summary>
        /// Comma-joined plates in insertion order, so "1,2" means both rows survive; string_agg
        /// returns NULL when the table is empty.
        /// </summary>
        private static string Plates()
        {
            return Scalar<string>("SELECT string_agg(grznumber, ',' ORDER BY id) FROM stealing");
        }

        // The list opens the edit form in each mode; the edit form's model saves the record with its mark.
        [Fact]
        public void AddEditView_OpenTheEditForm_WhichSavesTheRecord()
        {
            // SaveAndExit must both save and close the view. On save, the record gets its mark
            // text, car name and the current inspectorate.
            var edit = new StealingEditView(this);
            var model = Edit(ExecuteType.Create, null, edit);
            model.Mark = new Mark { Id = 1 };
            model.Model.GrzNumber = "0012 АВ 77";
            model.Model.DateStealing = new DateTime(2026, 3, 1);
            ((IAbstractEditViewModel<Stealing>)model).SaveAndExit();
            Assert.True(edit.Closed);
            Assert.Equal("Беларус-82.1 Трактор 1", Scalar<string>("SELECT concat_ws(' ', mark, carname, inspectorate_id) FROM stealing"));

            var view = StealingGrid.Open(this);
            // Create's after-action receives this Result, so the list can select the saved record,
            // as the next asserts check.
            view.Form.Result = model.Model;
            Command(view.ViewModel, "Создать").Execute();
            Assert.Equal(ExecuteType.Create, view.Form.OpenedAs);
            Assert.Equal(model.Model.Id, view.ViewModel.SelectedItem.Id);
            Command(view.ViewModel, "Редактировать").Execute();
            Assert.Equal(ExecuteType.Update, view.Form.OpenedAs);
            Assert.Equal(model.Model.Id, view.Form.OpenedWith.Id);
            Command(view.ViewModel, "Просмотреть").Execute();
            Assert.Equal(ExecuteType.View, view.Form.OpenedAs);

            // An Update model reloads the record by id; only Note changes, and that change must
            // reach the database.
            var update = Edit(ExecuteType.Update, model.Model.Id, new StealingEditView(this));
            update.Model.Note = "найден";
            ((IAbstractEditViewModel<Stealing>)update).SaveAndExit();
            Assert.Equal("найден", Scalar<string>("SELECT note FROM stealing"));
            Assert.True(Edit(ExecuteType.View, model.Model.Id, new StealingEditView(this)).IsReadOnly);
        }

        [Fact]
        public void EditModel_DuplicateNumbers_OfferTheFoundRecordOrCar_ButNotTheRecordItself()
        {
            var theft = Add("0012 АВ 77", engine: "E-1");
            var car = Cars.Register(work: "W-9");
            var view = new StealingEditView(this);
            var model = Edit(ExecuteType.Create, null, view);

            // " e-1" differs from the stored "E-1" only by a leading space and case, yet it is
            // reported. So setting the property alone runs the check, which trims and ignores
            // case, and opens the found record read-only.
            model.Model.EngineNumber = " e-1";
            Assert.StartsWith("В реестре угона уже есть запись с таким номером двигателя", Messages.Last());
            Assert.Equal(ExecuteType.View, view.Found.OpenedAs);
            Assert.Equal(theft, view.Found.OpenedWith.Id);

            // The work number is compared with registered cars in the same case-insensitive way,
            // and the car form opens with the caroperation id.
            model.Model.WorkNumber = "w-9";
            Assert.StartsWith("Найдена зарегистрированная машина с таким заводским номером", Messages.Last());
            Assert.Equal(car, view.Car.OpenedWith.Id);

            // The user declines the offer, so the car form must not open. Clearing OpenedWith
            // first makes any new opening visible.
            Answer = MessageBoxResult.No;
            view.Car.OpenedWith = null;
            model.Model.WorkNumber = "W-9";
            Assert.Null(view.Car.OpenedWith);

            // Updating the found record itself with its own engine number raises no message, so
            // the duplicate search leaves out the record being edited.
            var count = Messages.Count;
            Edit(ExecuteType.Update, theft, view).Model.EngineNumber = "e-1";
            Assert.Equal(count, Messages.Count);
        }

        [Fact]
        public void EditModel_PlateMask_StandardForAStandardPlateOrANewRecord_AndOperationPrefill()
        {
            var view = new StealingEditView(this);
            // A plate in the standard form switches the mask on; "AB-123" does not fit that form
            // and switches it off until NotStandartGrz is set back to false.
            Edit(ExecuteType.Update, Add("0012 АВ 77"), view);
            Assert.True(view.Masked);
            var model = Edit(ExecuteType.Update, Add("AB-123"), view);
            Assert.False(view.Masked);
            model.NotStandartGrz = false;
            Assert.True(view.Masked);
            // A new, empty record starts masked.
            Edit(ExecuteType.Create, null, view);
            Assert.True(view.Masked);

            // from a registration: the plate from its parts, the owner from the person, the PSM from the car's discarded one
            var person = Scalar<long>("INSERT INTO person (fullname, fulladdress) VALUES ('Сидоров Пётр', 'г. Тверь') RETURNING id");
            var operation = new CarOperation
            {
                Person_Id = person, EngineNumber = "E-5",
                Car = new Car { Mark = new Mark { Name = "МТЗ-80" }, Name = "Трактор", DiscardPsmSerie = "ТС", DiscardPsmNumber = 555 }
            };
            var prefilled = Edit(ExecuteType.Create, null, view, operation).Model;
            Assert.Equal("0012 АВ 05|Сидоров Пётр|г. Тверь|ТС 555|МТЗ-80",
                string.Join("|", prefilled.GrzNumber, prefilled.OwnerName, prefilled.OwnerAddress, prefilled.PsmSerie + " " + prefilled.PsmNumber, prefilled.Mark));
            Assert.True(view.Masked);
            // an operation with no plate number leaves the plate to free-form input
            var noPlate = new StealingEditViewModel(ExecuteType.Create, null, view, operation,
                null, null, null, null, null, null, null, null, null, null, "АВ", 5, null, null, null);
            // Null in the plate-number slot leaves the plate unset, even though series and region
            // are given.
            Assert.Null(noPlate.Model.GrzNumber);
            Assert.False(view.Masked);
        }

        // The visible rows marked are deleted in one go.
        [Fact]
        public void Delete_MarkedVisibleRows()
        {
            Add("1");
            Add("2");
            Add("3");
            var view = StealingGrid.Open(this);
            // The filter hides "3", so "mark visible" marks only "1" and "2". Delete then reports
            // two and removes them from both the database and the model's rows.
            view.Visible = x => x.GrzNumber != "3";
            Command(view.ViewModel, "Отметить видимые записи").Execute();
            Command(view.ViewModel, "Удалить").Execute();

            Assert.StartsWith("Выбрано записей для удаления:2.", Messages.Last());
            Assert.Equal("3", Plates());
            Assert.Equal(new[] { "3" }, view.Rows.Select(x => x.GrzNumber));
        }

        [Fact]
        public void Delete_Unmarked_DeletesTheSelected_AndAnotherInspectoratesRowRefusesTheBatch()
        {
            Add("1");
            Add("2");
            var view = StealingGrid.Open(this);
            // Marks both rows; unmarking with only "1" visible must leave "2" marked.
            Command(view.ViewModel, "Отметить видимые записи").Execute();
            view.Visible = x => x.GrzNumber == "1";
            Command(view.ViewModel, "Снять отметки с видимых записей").Execute();
            Assert.Equal(new[] { "2" }, view.Rows.Where(x => x.IsDeleted).Select(x => x.GrzNumber));
            Command(view.ViewModel, "Снять отметки со всех записей").Execute();
            Assert.DoesNotContain(view.Rows, x => x.IsDeleted);

            // With nothing marked, Delete falls back to the selected row, "2", and asks for
            // confirmation first. Answering No keeps both rows.
            view.ViewModel.SelectedItem = view.Rows[1];
            Answer = MessageBoxResult.No;
            Command(view.ViewModel, "Удалить").Execute();
            Assert.Equal("Вы уверены, что хотите удалить запись?", Messages.Last());
            Assert.Equal("1,2", Plates());
            Answer = MessageBoxResult.Yes;
            Command(view.ViewModel, "Удалить").Execute();
            Assert.Equal("1", Plates());

            // a row of another inspectorate among the marked ones: nothing is deleted
            var foreign = new StealingDAO(new UnitOfWork()).GetById(Add("9", 2));
            CollectionHelper.Refresh(view.ViewModel.DataCollection, view.Rows.Concat(new[] { foreign }));
            view.Visible = x => true;
            Command(view.ViewModel, "Отметить видимые записи").Execute();
            Command(view.ViewModel, "Удалить").Execute();
            Assert.Equal("Редактирование, удаление записей и открытие операций других инспекций запрещено.", Messages.Last());
            Assert.Equal("1,9", Plates());
        }

        [Fact]
        public void ImportMsh_AddsNewRowsWithNormalisedPlates_AndSkipsKnownCars()
        {
            // Workbook row 1 is the seeded theft with its plate written without spaces. It must be
            // recognised after normalisation and skipped. Row 2 is added with a spaced plate, a
            // fixed source text joined with column C, mark and name from E and D, and the date
            // from B.
            Add("0012 АВ 77", engine: "E-1", work: "W-1");
            var view = new StealingView(this);
            var viewModel = new StealingDataViewModel(view);
            //                    A    B             C          D          E        F       G      H      I    J    K    L        M              N      O          P
            view.ImportPath = Workbook(
                new[] { "1", "01.03.2026", "", "Трактор", "МТЗ", "2010", "W-1", "E-1", "", "", "", "", "0012АВ77", "", "", "" },
                new[] { "2", "02.03.2026", "Тверская", "Комбайн", "Нива", "2015", "W-2", "E-2", "K-2", "", "", "синий", "0034ВС123", "VIN2", "Иванов", "прим" });
            Command(viewModel, "Импорт угона в формате МСХ").Execute();

            Assert.Contains("Добавлено новых: 1", Messages.Last());
            Assert.Equal("0034 ВС 123|МСХ, Тверская|Нива Комбайн|2015|W-2 E-2 K-2|VIN2|Иванов|2026-03-02",
                Scalar<string>(@"SELECT concat_ws('|', grznumber, receptfrom, mark || ' ' || carname, issueyear,
                    concat_ws(' ', worknumber, enginenumber, transmissionnumber), vin, ownername, datestealing) FROM stealing WHERE id > 1"));
        }

        [Fact]
        public void ImportMsh_MissingTheftDate_SavesNothing()
        {
            // Record 2 has an empty theft date. The import stops for the whole file, so valid
            // record 1 is not saved either.
            var view = new StealingView(this);
            var viewModel = new StealingDataViewModel(view);
            view.ImportPath = Workbook(
                new[] { "1", "01.03.2026", "", "Трактор", "", "", "W-1", "", "", "", "", "", "0012АВ77" },
                new[] { "2", "", "", "Комбайн", "", "", "W-2", "", "", "", "", "", "0034ВС77" });
            Command(viewModel, "Импорт угона в формате МСХ").Execute();

            Assert.Equal(0, Count("stealing"));
            Assert.Contains("Не указана дата угона для записи №2", Messages.Last());
        }

        [Fact]
        public void Templates_AreCopiedForTheUser()
        {
            // Each command copies its template into the temp folder as name_*.xlsx. Listing the
            // folder before and after finds the new copy; Single fails unless exactly one file
            // appeared. The copy must match the template byte for byte.
            var viewModel = new StealingDataViewModel(new StealingView(this));
            foreach (var name in new[] { "StealingTemplate", "StealingTemplateMSH" })
            {
                var before = Directory.GetFiles(Path.GetTempPath(), name + "_*.xlsx");
                Command(viewModel, name == "StealingTemplate"
                    ? "Шаблон для импорта угона в формате ГТН Эксперт" : "Шаблон для импорта угона в формате МСХ").Execute();
                var copy = Directory.GetFiles(Path.GetTempPath(), name + "_*.xlsx").Except(before).Single();
                Assert.Equal(File.ReadAllBytes(ReportHelper.FindTemplate(name + ".xlsx")), File.ReadAllBytes(copy));
                File.Delete(copy);
            }
        }

        [Fact]
        public void DeleteDuplicates_CountsAsks_AndKeepsTheOldest()
        {
            // "0012АВ77 " normalises to the first plate. The newer row is the one removed, and the
            // question counts one duplicate for inspectorate 1.
            Add("0012 АВ 77");
            Add("0012АВ77 ");
            Add("0034 ВС 77");
            var viewModel = new StealingDataViewModel(new StealingView(this));
            Command(viewModel, "Удалить дубликаты").Execute();

            Assert.Equal("По инспекции № 1 найдено дубликатов 1 штук, удалить?", Messages.Last());
            Assert.Equal("0012 АВ 77,0034 ВС 77", Plates());
        }

        [Fact]
        public void DeleteDuplicates_NotConfirmed_OrOnlyInAnotherInspectorate_DeletesNothing()
        {
            Add("0012 АВ 77");
            Add("0012 АВ 77");
            var viewModel = new StealingDataViewModel(new StealingView(this));
            // Declining deletes nothing. After every row moves to inspectorate 2, the search
            // covers only the signed-in inspectorate, so it finds no duplicates.
            Answer = MessageBoxResult.No;
            Command(viewModel, "Удалить дубликаты").Execute();
            Assert.Equal(2, Count("stealing"));

            Sql("UPDATE stealing SET inspectorate_id = 2");
            Answer = MessageBoxResult.Yes;
            Command(viewModel, "Удалить дубликаты").Execute();
            Assert.Equal("По инспекции № 1 дубликатов не найдено.", Messages.Last());
            Assert.Equal(2, Count("stealing"));
        }

        [Fact]
        public void CarChecker_FindsTheTheftsOfTheCar()
        {
            // The returned theft is not reported even though its work number W-7 matches the car.
            // Theft 1 matches on engine, case-insensitively, and on the plate built from 12, АВ
            // and 77, and Matches lists both fields.
            var theft = Add("0012 АВ 77", engine: "E-1", work: "W-1");
            Add("0099 АВ 77", engine: "E-7", work: "W-7", returned: new DateTime(2026, 4, 1));
            var car = Cars.View(Cars.Register(engine: "e-1", work: "W-7", grzNumber: 12, grzSerie: "АВ", grzRegion: 77));

            var checker = new StealingCarChecker();
            checker.CheckCar(car);
            Assert.Equal(theft, checker.resultList.Single().Stealing_Id);
            Assert.Equal("номер двигателя, ГРЗ", checker.resultList.Single().Matches);
            // With a theft found, ShowStealingIfFound(false) returns false; a checker that found
            // nothing returns true.
            Assert.False(checker.ShowStealingIfFound(false));
            Assert.True(new StealingCarChecker().ShowStealingIfFound(false));
        }

        [Fact]
        public void CarChecker_ByRegistration_AndTheUsersAnswer()
        {
            // With no engine or work number stored, the registration plate parts alone must find
            // the record.
            Add("0012 АВ 05", engine: null, work: null);
            var checker = new StealingCarChecker();
            checker.CheckCar(new CarOperation { GrzNumber = 12, GrzSerie = "АВ", GrzRegion = 5, Car = new Car() });
            Assert.Single(checker.resultList);

            using (var dialog = new DialogAnswer(DialogResult.Cancel))
            {
                // Cancelling gives false, and the message names the inspectorate and the theft
                // date.
                Assert.False(checker.ShowStealingIfFound(true));
                Assert.Contains("Инспекция № 1; дата угона: 01.03.2026", dialog.Text);
            }
            // Showing clears resultList, so the car must be checked again before the OK case.
            Assert.Empty(checker.resultList);
            checker.CheckCar(new CarOperation { GrzNumber = 12, GrzSerie = "АВ", GrzRegion = 5, Car = new Car() });
            using (new DialogAnswer(DialogResult.OK))
                Assert.True(checker.ShowStealingIfFound(true));
        }
    }
}
