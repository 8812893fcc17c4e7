/*
 * Tests the restriction register's list and edit view models against a database. Rows are inserted
 * straight with SQL through AddConstraint, and a view model is opened on the fake views defined
 * here. Commands are picked by the caption string passed to Command and then executed. Each test
 * then checks the stored rows, the view model's rows, the form mode or the last message. The
 * visible rows, the answer to questions and the request form are set by each test beforehand, so
 * they decide what a command acts on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.UI.Common.ViewModels;
using IS.GTNExpert.UI.NSI.WinForms.USMT;
using IS.GTNExpert.UI.Stealing.ViewModels;
using IS.GTNExpert.UI.Stealing.Views;
using Xunit;

namespace IS.GTNExpert.Tests
{
    /// <summary>
    /// VisibleRows is set by the tests to choose which rows the command that marks the visible
    /// records will mark. Request is returned as the request form and stays null unless a test
    /// assigns one.
    /// </summary>
    public class CarConstraintView : FakeDataView<CarConstraintRegister>, ICarConstraintRegisterDataView
    {
        public CarConstraintView(DbTest test) : base(test) { }
        public List<CarConstraintRegister> VisibleRows { get; set; }
        public IExecutableForm<USMTCarRestrictionAboutRegistration> Request;
        public IExecutableForm<USMTCarRestrictionAboutRegistration> CreateUSMTCarRestrictionAboutRegistration { get { return Request; } }
    }

    public class CarConstraintEditView : FakeEditView, ICarConstraintRegisterEditView
    {
        /// <summary>
        /// Holds the last mask call: null until the view model calls either method, true after
        /// SetMaskToGrz, and false after DeleteMaskFromGrz.
        /// </summary>
        public bool? Masked;
        public CarConstraintEditView(DbTest test) : base(test) { }
        public void SetMaskToGrz() { Masked = true; }
        public void DeleteMaskFromGrz() { Masked = false; }
        public IExecutableForm<CarConstraintRegister> CarConstraintRegisterForm { get { return null; } }
        public IExecutableForm<CarView> CarInfoForm { get { return null; } }
    }

    public class CarConstraintRegisterTests : DbTest
    {
        /// <summary>
        /// Every row gets the same mark text, and the date is passed as text and cast in SQL.
        /// RETURNING gives back the new id, which the tests compare with what the forms and
        /// requests receive.
        /// </summary>
        private static long AddConstraint(string grz, long inspectorateId = 1, string vin = "VIN1", string date = "2026-03-01")
        {
            return Scalar<long>(@"INSERT INTO carconstraintregister (inspectorate_id, grznumber, vin, dateconstraint, mark)
                VALUES (@inspectorateId, @grz, @vin, CAST(@date AS date), 'МТЗ-80') RETURNING id", new { inspectorateId, grz, vin, date });
        }

        private CarConstraintRegisterDataViewModel Open(CarConstraintView view)
        {
            var viewModel = new CarConstraintRegisterDataViewModel(view);
            viewModel.DeleteEvent += () => { }; // the list form refreshes its grid on it
            // All rows start out visible, so marking the visible records marks every row until a
            // test narrows VisibleRows.
            view.VisibleRows = Rows<CarConstraintRegister>(viewModel);
            return viewModel;
        }

        [Fact]
        public void List_ShowsTheRegister()
        {
            AddConstraint("0012 АВ 77");
            AddConstraint("0034 ВС 77", 2, "VIN2");
            var viewModel = Open(new CarConstraintView(this));
            // Both inspectorates' rows are listed, and the plates are sorted here because the
            // grid's row order is not what is being checked.
            Assert.Equal(new[] { "0012 АВ 77", "0034 ВС 77" }, Rows<CarConstraintRegister>(viewModel).Select(x => x.GrzNumber).OrderBy(x => x));
        }

        [Fact]
        public void AddEditView_OpenTheFormInTheirModes_AndTheEditFormSavesToTheCurrentInspectorate()
        {
            var id = AddConstraint("12АВ77");
            var view = new CarConstraintView(this);
            var viewModel = Open(view);
            // View and edit act on the selected record, so one row is selected before they run.
            viewModel.SelectedItem = Rows<CarConstraintRegister>(viewModel).Single();
            Command(viewModel, "Просмотреть").Execute();
            Assert.Equal(ExecuteType.View, view.Form.OpenedAs);
            Command(viewModel, "Редактировать").Execute();
            Assert.Equal(ExecuteType.Update, view.Form.OpenedAs);
            Assert.Equal(id, view.Form.OpenedWith.Id);
            Command(viewModel, "Создать").Execute();
            Assert.Equal(ExecuteType.Create, view.Form.OpenedAs);

            // a stored non-standard plate switches the mask off; a new record starts with the mask
            var editView = new CarConstraintEditView(this);
            // A stored record with id only; the expected false shows that the edit view model
            // reads the stored plate "12АВ77" and takes it as non-standard.
            new CarConstraintRegisterEditViewModel(ExecuteType.Update, new CarConstraintRegister { Id = id }, editView,
                null, null, null, null, null, null, null, null, null, null, null, null, null, null);
            Assert.False(editView.Masked);
            var edit = new CarConstraintRegisterEditViewModel(ExecuteType.Create, null, editView,
                null, null, null, null, null, null, null, null, null, null, null, null, null, null);
            Assert.True(editView.Masked);
            edit.Model.GrzNumber = "0056 ЕК 50";
            edit.Model.CarConstraintType_Id = edit.CarConstraintTypeCollection.First().Id;
            // Only the mark's id is set, yet the saved row is expected to hold 'МТЗ-80', so the
            // mark text is taken from id 2 on save; inspectorate 1 is expected as the current one.
            edit.Mark = new Mark { Id = 2 };
            ((IAbstractEditViewModel<CarConstraintRegister>)edit).SaveAndExit();

            Assert.True(editView.Closed);
            Assert.Equal("МТЗ-80|Трактор|1", Scalar<string>(
                "SELECT mark || '|' || carname || '|' || inspectorate_id FROM carconstraintregister WHERE grznumber = '0056 ЕК 50'"));
        }

        [Fact]
        public void Delete_MarkedRows_RefusedWhenOneIsAnotherInspectorates_ThenDeletesTheMarked_ThenTheSelected()
        {
            AddConstraint("0012 АВ 77");
            AddConstraint("0034 ВС 77", 2, "VIN2");
            var view = new CarConstraintView(this);
            var viewModel = Open(view);
            Command(viewModel, "Отметить видимые записи").Execute();
            // One marked row belongs to inspectorate 2, so the whole deletion is refused and both
            // rows remain.
            Command(viewModel, "Удалить").Execute();
            Assert.Equal(2, Count("carconstraintregister"));
            Assert.Contains("других инспекций запрещено", Messages.Last());
            // the refused marks are cleared
            Assert.DoesNotContain(Rows<CarConstraintRegister>(viewModel), x => x.IsDeleted);

            var own = AddConstraint("0056 ЕК 50", 1, "VIN3");
            viewModel.RefreshCollection();
            // Only inspectorate 1's rows are visible now (0012 АВ 77 and 0056 ЕК 50), so two are
            // marked and deleted, leaving 0034 ВС 77.
            view.VisibleRows = Rows<CarConstraintRegister>(viewModel).Where(x => x.Inspectorate_Id == 1).ToList();
            Command(viewModel, "Отметить видимые записи").Execute();
            Command(viewModel, "Удалить").Execute();
            Assert.Contains("Выбрано записей для удаления:2", Messages.Last());
            Assert.Equal(new[] { "0034 ВС 77" }, Rows<CarConstraintRegister>(viewModel).Select(x => x.GrzNumber));

            // no marks: the selected record, refused when it is another inspectorate's
            viewModel.SelectedItem = Rows<CarConstraintRegister>(viewModel).Single();
            // With no marks left, deletion falls back to the selected row, which belongs to
            // inspectorate 2 and is refused.
            Command(viewModel, "Удалить").Execute();
            Assert.Contains("других инспекций запрещено", Messages.Last());
            AddConstraint("0078 МН 50", 1, "VIN4");
            viewModel.RefreshCollection();
            viewModel.SelectedItem = Rows<CarConstraintRegister>(viewModel).Single(x => x.Inspectorate_Id == 1);
            Command(viewModel, "Удалить").Execute();
            // The selected own row gets the single-record confirmation and is deleted, leaving
            // only inspectorate 2's row.
            Assert.Equal("Вы уверены, что хотите удалить запись?", Messages.Last());
            Assert.Equal(1, Count("carconstraintregister"));
        }

        [Fact]
        public void DeleteDuplicates_KeepsTheOldestOfEachRestriction_InTheCurrentInspectorate()
        {
            // The ids are 1 to 5 in insertion order. Row 2 matches row 1 once spaces are ignored
            // and is removed, row 3 has another date, and rows 4 and 5 belong to inspectorate 2,
            // which gives the expected 1,3,4,5.
            AddConstraint("0012 АВ 77");
            AddConstraint("0012АВ77");                       // the same restriction, plate spaced otherwise
            AddConstraint("0012 АВ 77", 1, "VIN1", "2026-04-01"); // another date: another restriction
            AddConstraint("0012 АВ 77", 2);
            AddConstraint("0012 АВ 77", 2);                   // another inspectorate's duplicates stay
            var viewModel = Open(new CarConstraintView(this));

            // Answering No to the question deletes nothing; the count stays 5.
            Answer = System.Windows.MessageBoxResult.No;
            Command(viewModel, "Удалить дубликаты").Execute();
            Assert.Equal(5, Count("carconstraintregister"));
            Answer = System.Windows.MessageBoxResult.Yes;
            Command(viewModel, "Удалить дубликаты").Execute();
            Assert.Equal("1,3,4,5", Scalar<string>("SELECT string_agg(id::text, ',' ORDER BY id) FROM carconstraintregister"));
            // The list is refreshed after the deletion and shows the four remaining rows.
            Assert.Equal(4, Rows<CarConstraintRegister>(viewModel).Count);
        }

        [Fact]
        public void RequestForMshRegister_OpensTheRequestFormFilledFromTheSelectedRestriction()
        {
            var id = AddConstraint("0012 АВ 77");
            var form = new USMTCarRestrictionAboutRegistrationEditWinForm();
            // The form closes itself with OK as soon as it is shown, so the modal dialog does not
            // stop the test.
            form.Shown += (s, e) => form.DialogResult = DialogResult.OK;
            var view = new CarConstraintView(this) { Request = form };
            var viewModel = Open(view);
            var command = Command(viewModel, "Создать запрос на включение в реестр МСХ");
            // Without a selected row the command only reports it and creates no request.
            viewModel.SelectedItem = null;
            command.Execute();
            Assert.Equal("Запись не выбрана!", Messages.Last());

            viewModel.SelectedItem = Rows<CarConstraintRegister>(viewModel).Single();
            command.Execute();
            // The request copies plate, VIN, mark and inspectorate from the restriction and links
            // back to it by id.
            Assert.Equal("0012 АВ 77|VIN1|МТЗ-80|1|" + id, Scalar<string>(
                "SELECT concat_ws('|', grznumber, vin, mark, inspectorate_id, carconstraintregister_id) FROM usmtcarrestrictionaboutregistration"));
        }
    }
}
