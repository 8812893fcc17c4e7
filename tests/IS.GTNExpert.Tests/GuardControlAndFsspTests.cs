/*
 * Covers the guard control register and the FSSP limitation register through their view models and
 * two WinForms dialogs. It tests listing, choosing the physical or juridical edit form by person
 * kind, validation, and filling names from a chosen person. It also tests deletion of marked or
 * selected rows across inspectorates and how the dialogs hand values back. GuardControlListView
 * keeps one fake edit form per person kind, so tests can see which one opened.
 * PersonChoosingEditView serves both edit view models and returns the chosen person through
 * FakePersonList, and FsspListView's VisibleRows decides which rows the mark commands touch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Core.Data.Consts.WorkOnLine;
using IS.GTNExpert.Core.Data.Domain.Stealing.Views;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.UI.Common.ViewModels;
using IS.GTNExpert.UI.Stealing.ViewModels;
using IS.GTNExpert.UI.Stealing.Views;
using IS.GTNExpert.UI.Stealing.WinForms;
using Xunit;

namespace IS.GTNExpert.Tests
{
    public class GuardControlListView : FakeDataView<GuardControl>, IGuardControlDataView
    {
        /// <summary>
        /// One fake form per person kind; each records the mode and the record it was opened with.
        /// </summary>
        public readonly FakeEditForm<GuardControl> Physical = new FakeEditForm<GuardControl>();
        public readonly FakeEditForm<GuardControl> Juridical = new FakeEditForm<GuardControl>();
        public GuardControlListView(DbTest test) : base(test) { }
        public IExecutableForm<GuardControl> PhysicalPersonEditForm { get { return Physical; } }
        public IExecutableForm<GuardControl> JuridicalPersonEditForm { get { return Juridical; } }
    }

    public class PersonChoosingEditView : FakeEditView, IGuardControlEditView, IUTMLimitationByFSSPEditView
    {
        public readonly FakePersonList Persons = new FakePersonList();
        public PersonChoosingEditView(DbTest test) : base(test) { }
        public IExecutableDataForm<PersonView> SelectedPersonDataWinForm { get { return Persons; } }
    }

    public class FsspListView : FakeDataView<UTMLimitationByFSSP>, IUTMLimitationByFSSPView
    {
        public FsspListView(DbTest test) : base(test) { }
        /// <summary>
        /// The test sets VisibleRows before each mark command; those commands read it to choose the
        /// rows to mark or unmark.
        /// </summary>
        public List<UTMLimitationByFSSP> VisibleRows { get; set; }
    }

    public class GuardControlAndFsspTests : DbTest
    {
        private static long AddGuard(string name, bool physical, long inspectorateId = 1)
        {
            return Scalar<long>("INSERT INTO guardcontrol (inspectorate_id, isphysicalperson, name) VALUES (@inspectorateId, @physical, @name) RETURNING id",
                new { inspectorateId, physical, name });
        }

        private static long AddPerson(bool physical)
        {
            // Both kinds share card 7 and the INN; only the physical flag and the full name
            // differ.
            return Scalar<long>(@"INSERT INTO person (number, inspectorate_id, isphysical, surname, firstname, middlename, birthdate, fullname, inn)
                VALUES (7, 1, @physical, 'Иванов', 'Пётр', 'Ильич', '1980-05-01', @name, '5020001234') RETURNING id",
                new { physical, name = physical ? "Иванов Пётр Ильич" : "ООО «Нива»" });
        }

        private static long AddLimitation(string surname, long inspectorateId = 1)
        {
            return Scalar<long>("INSERT INTO utmlimitationbyfssp (inspectorate_id, surname, firstname) VALUES (@inspectorateId, @surname, 'Пётр') RETURNING id",
                new { inspectorateId, surname });
        }

        [Fact]
        public void GuardControl_List()
        {
            // An empty list: editing or viewing opens nothing.
            var emptyView = new GuardControlListView(this);
            var empty = new GuardControlDataViewModel(DataFormExecuteType.Edit, emptyView);
            // With no selected row, Edit and View open neither form.
            Command(empty, "Редактировать").Execute();
            Command(empty, "Просмотреть").Execute();
            Assert.Null(emptyView.Physical.OpenedAs ?? emptyView.Juridical.OpenedAs);

            AddGuard("Иванов Пётр", true);
            AddGuard("ООО «Нива»", false, 2);
            var viewModel = new GuardControlDataViewModel(DataFormExecuteType.Edit, new GuardControlListView(this));
            // The list shows entries of every inspectorate, each prefixed by a person-kind label
            // taken from its physical flag.
            Assert.Equal(new[] { "ФЛ Иванов Пётр", "ЮЛ ООО «Нива»" }, Rows<GuardControlView>(viewModel).Select(x => x.PersonType + " " + x.Name));
        }

        [Fact]
        public void GuardControl_AddPhysicalOrJuridical_EditAndViewInTheFormOfThePersonKind()
        {
            var physical = AddGuard("Иванов Пётр", true);
            var juridical = AddGuard("ООО «Нива»", false);
            var view = new GuardControlListView(this);
            var viewModel = new GuardControlDataViewModel(DataFormExecuteType.Edit, view);
            // Each add command opens the create form of its own kind.
            Command(viewModel, "Физическое лицо").Execute();
            Command(viewModel, "Юридическое лицо").Execute();
            Assert.Equal(new ExecuteType?[] { ExecuteType.Create, ExecuteType.Create }, new[] { view.Physical.OpenedAs, view.Juridical.OpenedAs });

            viewModel.SelectedItem = Rows<GuardControlView>(viewModel).Single(x => x.Id == juridical);
            // Edit and View pick the form by the selected entry's kind and pass the entry, whose
            // Id is checked.
            Command(viewModel, "Редактировать").Execute();
            Assert.Equal(ExecuteType.Update, view.Juridical.OpenedAs);
            Assert.Equal(juridical, view.Juridical.OpenedWith.Id);
            viewModel.SelectedItem = Rows<GuardControlView>(viewModel).Single(x => x.Id == physical);
            Command(viewModel, "Просмотреть").Execute();
            Assert.Equal(ExecuteType.View, view.Physical.OpenedAs);
            Assert.Equal(physical, view.Physical.OpenedWith.Id);
        }

        [Fact]
        public void GuardControlEdit_PhysicalNeedsTheNames_ChosenPersonFillsThem_AndTheNameIsJoined()
        {
            var editView = new PersonChoosingEditView(this);
            var edit = new GuardControlEditViewModel(ExecuteType.Create, null, editView);
            edit.Model.IsPhysicalPerson = true; // as the physical person's form sets it
            var save = (IAbstractEditViewModel<GuardControl>)edit;
            // A physical entry saved with no name parts is refused.
            save.SaveAndExit();
            Assert.Equal("Имя и фамилия должны быть обязательно указаны!", Messages.Last());

            editView.Persons.ChosenId = AddPerson(true);
            // The person list opens in SelectModal mode with the Person kind, and the chosen
            // person fills the names and the birth date.
            edit.SelectOwnerPerson();
            Assert.Equal(DataFormExecuteType.SelectModal, editView.Persons.OpenedAs);
            Assert.Equal(WorkOnLinePersonTypeEnum.Person, editView.Persons.Kind);
            // With LastName cleared, the save passes and the stored name joins the two remaining
            // parts with a space.
            edit.LastName = null;
            save.SaveAndExit();
            Assert.True(editView.Closed);
            Assert.Equal("Иванов Пётр|1980-05-01|1", Scalar<string>("SELECT concat_ws('|', name, birthdate, inspectorate_id) FROM guardcontrol"));

            // an entry that has a name is saved without its parts and keeps the name
            edit = new GuardControlEditViewModel(ExecuteType.Update, new GuardControl { Id = edit.Model.Id }, editView);
            edit.Model.BirthDate = new DateTime(1980, 5, 2);
            ((IAbstractEditViewModel<GuardControl>)edit).SaveAndExit();
            Assert.Equal("Иванов Пётр|1980-05-02", Scalar<string>("SELECT concat_ws('|', name, birthdate) FROM guardcontrol"));

            // a juridical person takes the chosen company's name and INN; viewing saves nothing
            editView.Persons.ChosenId = AddPerson(false);
            edit = new GuardControlEditViewModel(ExecuteType.Create, null, editView);
            // This Create model has no physical flag set, so the list opens with the Company kind
            // and the entry takes the company's full name and INN.
            edit.SelectOwnerPerson();
            Assert.Equal(WorkOnLinePersonTypeEnum.Company, editView.Persons.Kind);
            ((IAbstractEditViewModel<GuardControl>)edit).SaveAndExit();
            var id = edit.Model.Id;
            Assert.Equal("ООО «Нива»|5020001234", Scalar<string>("SELECT concat_ws('|', name, inn) FROM guardcontrol WHERE id = @id", new { id }));
            edit = new GuardControlEditViewModel(ExecuteType.View, new GuardControl { Id = id }, editView);
            edit.Model.Note = "просмотр";
            ((IAbstractEditViewModel<GuardControl>)edit).SaveAndExit();
            Assert.Equal(0, Scalar<long>("SELECT count(*) FROM guardcontrol WHERE note IS NOT NULL"));
        }

        [Fact]
        public void GuardControl_Delete_RefusesAnotherInspectorates_AsksAndDeletes()
        {
            AddGuard("ООО «Нива»", false, 2);
            var own = AddGuard("Иванов Пётр", true);
            var viewModel = new GuardControlDataViewModel(DataFormExecuteType.Edit, new GuardControlListView(this));
            // The other inspectorate's entry is refused. For the own entry, Cancel on the
            // confirmation keeps it, and Yes deletes it and reloads the list.
            viewModel.SelectedItem = Rows<GuardControlView>(viewModel).Single(x => x.Id != own);
            Command(viewModel, "Удалить").Execute();
            Assert.Contains("других инспекций запрещено", Messages.Last());
            viewModel.SelectedItem = Rows<GuardControlView>(viewModel).Single(x => x.Id == own);
            Answer = MessageBoxResult.Cancel;
            Command(viewModel, "Удалить").Execute();
            Assert.Equal(2, Count("guardcontrol"));
            Answer = MessageBoxResult.Yes;
            Command(viewModel, "Удалить").Execute();
            Assert.Equal(new[] { "ООО «Нива»" }, Rows<GuardControlView>(viewModel).Select(x => x.Name));
            Assert.Equal(1, Count("guardcontrol"));
        }

        [Fact]
        public void GeneralNoteDialog_HandsTheNoteBackOnOk_AndNothingOnCancel()
        {
            var notes = new List<string>();
            foreach (var result in new[] { DialogResult.OK, DialogResult.Cancel })
            {
                // The Shown handler fills the note box and sets DialogResult, which closes the
                // modal dialog. The callback must receive the note only for OK.
                using (var form = new GuardControlGeneralNoteEditWinForm())
                {
                    form.Shown += (s, e) =>
                    {
                        form.Controls.Find("noteEdit", true).Single().Text = "общее примечание";
                        form.DialogResult = result;
                    };
                    form.Execute(DataFormExecuteType.Edit, x => notes.Add(x.Note), null);
                }
            }
            Assert.Equal(new[] { "общее примечание" }, notes);
        }

        [Fact]
        public void Fssp_List_AddEditView()
        {
            var id = AddLimitation("Иванов");
            AddLimitation("Сидоров", 2);
            var view = new FsspListView(this);
            var viewModel = new UTMLimitationByFSSPDataViewModel(DataFormExecuteType.Edit, view);
            // The list holds both inspectorates' rows, ordered as inserted.
            Assert.Equal(new[] { "Иванов", "Сидоров" }, Rows<UTMLimitationByFSSP>(viewModel).Select(x => x.Surname));
            viewModel.SelectedItem = Rows<UTMLimitationByFSSP>(viewModel).First();
            Command(viewModel, "Редактировать").Execute();
            Assert.Equal(ExecuteType.Update, view.Form.OpenedAs);
            // Edit opens the selected row by its Id in Update mode. View and Create reuse the same
            // fake form, and each call changes its recorded mode.
            Assert.Equal(id, view.Form.OpenedWith.Id);
            Command(viewModel, "Просмотреть").Execute();
            Assert.Equal(ExecuteType.View, view.Form.OpenedAs);
            Command(viewModel, "Создать").Execute();
            Assert.Equal(ExecuteType.Create, view.Form.OpenedAs);
        }

        [Fact]
        public void FsspEdit_RefusesAnEndBeforeTheStart_ChosenPersonFillsTheNames_AndSaves()
        {
            var editView = new PersonChoosingEditView(this);
            var edit = new UTMLimitationByFSSPEditViewModel(ExecuteType.Create, null, editView);
            editView.Persons.ChosenId = AddPerson(true);
            edit.SelectOwnerPerson();
            // Unlike guard control, the FSSP edit opens the person list in ChangeModel mode with
            // the CardOwner kind.
            Assert.Equal(DataFormExecuteType.ChangeModel, editView.Persons.OpenedAs);
            Assert.Equal(WorkOnLinePersonTypeEnum.CardOwner, editView.Persons.Kind);
            edit.Model.ActivateDate = new DateTime(2026, 5, 1);
            // An end date one day before the ruling date is refused and nothing is written.
            // Further down, an end date equal to the ruling date passes.
            edit.Model.EndDate = new DateTime(2026, 4, 30);
            var save = (IAbstractEditViewModel<UTMLimitationByFSSP>)edit;
            save.SaveAndExit();
            Assert.StartsWith("Дата вступления в силу должна быть", Messages.Last());
            Assert.Equal(0, Count("utmlimitationbyfssp"));

            edit.Model.EndDate = edit.Model.ActivateDate;
            save.SaveAndExit();
            Assert.True(editView.Closed);
            // The chosen person's surname, first name, middle name and birth date were copied, and
            // the end date equals the ruling date.
            Assert.Equal("Иванов|Пётр|Ильич|1980-05-01|2026-05-01|1", Scalar<string>(
                "SELECT concat_ws('|', surname, firstname, middlename, birthdate, enddate, inspectorate_id) FROM utmlimitationbyfssp"));
        }

        [Fact]
        public void FsspEditForm_KeepsTheTextOfItsOwnEdit_AndShowsAValueTheProgramSets()
        {
            var seen = new List<string>();
            UTMLimitationByFSSP saved = null;
            using (var form = new UTMLimitationByFSSPEditWinForm())
            {
                form.Shown += (s, e) =>
                {
                    var end = form.Controls.Find("endDateEdit", true).Single();
                    var surname = form.Controls.Find("surnameEdit", true).Single();
                    // Text written into the date box stays as written, even the unparsable "0",
                    // and only the final valid text reaches the saved model.
                    end.Text = "01.01.2024";
                    end.Text = "0";
                    seen.Add(end.Text);
                    end.Text = "01.06.2025";
                    ((UTMLimitationByFSSP)((BindingSource)surname.DataBindings[0].DataSource).DataSource).Surname = "Петров";
                    seen.Add(surname.Text);
                    form.DialogResult = DialogResult.OK;
                };
                // Create mode with a null record: on OK, the callback receives the edited model.
                form.Execute(ExecuteType.Create, null, x => saved = x);
            }
            Assert.Equal(new[] { "0", "Петров" }, seen);
            Assert.Equal(new DateTime(2025, 6, 1), saved.EndDate);
        }

        [Fact]
        public void Fssp_MarkCommands_AndDeleteOfTheMarkedOrTheSelected()
        {
            AddLimitation("Сидоров", 2);
            AddLimitation("Иванов");
            AddLimitation("Петров");
            var view = new FsspListView(this);
            var viewModel = new UTMLimitationByFSSPDataViewModel(DataFormExecuteType.Edit, view);
            // Joins the surnames of rows flagged IsDeleted, in row order, so the marks can be
            // compared as one string.
            Func<string> marked = () => string.Join(",", Rows<UTMLimitationByFSSP>(viewModel).Where(x => x.IsDeleted).Select(x => x.Surname));
            view.VisibleRows = Rows<UTMLimitationByFSSP>(viewModel);
            // Marking all visible rows includes inspectorate 2's row, so Delete is refused and the
            // marks stay in place.
            Command(viewModel, "Отметить видимых лиц").Execute();
            Command(viewModel, "Удалить").Execute();
            Assert.Contains("других инспекций запрещено", Messages.Last());
            // Only the first row, inspectorate 2's, stays visible, so unmarking the visible rows
            // clears just its mark.
            view.VisibleRows = view.VisibleRows.Take(1).ToList();
            Command(viewModel, "Снять отметки с видимых лиц").Execute();
            Assert.Equal("Иванов,Петров", marked());
            Command(viewModel, "Снять отметки со всех лиц").Execute();
            Assert.Equal("", marked());

            // no marks: the selected record
            viewModel.SelectedItem = Rows<UTMLimitationByFSSP>(viewModel).Single(x => x.Surname == "Петров");
            // With no marks, Delete asks about the selected record, and the count falling from 3
            // to 2 shows it went ahead.
            Command(viewModel, "Удалить").Execute();
            Assert.Equal("Вы уверены, что хотите удалить запись?", Messages.Last());
            Assert.Equal(2, Count("utmlimitationbyfssp"));

            AddLimitation("Козлов");
            viewModel.RefreshCollection();
            // Only inspectorate 1's rows are visible and marked, so Delete proceeds: the prompt
            // counts the two, and only inspectorate 2's row remains.
            view.VisibleRows = Rows<UTMLimitationByFSSP>(viewModel).Where(x => x.Inspectorate_Id == 1).ToList();
            Command(viewModel, "Отметить видимых лиц").Execute();
            Command(viewModel, "Удалить").Execute();
            Assert.Contains("Выбрано записей для удаления:2", Messages.Last());
            Assert.Equal(new[] { "Сидоров" }, Rows<UTMLimitationByFSSP>(viewModel).Select(x => x.Surname));
        }
    }
}
