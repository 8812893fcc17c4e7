/*
 * Covers the GIBDD deprivation register. It tests list filtering by person and creating a record
 * from a person's list. It checks the article month sum and the end-date rule switched by region
 * option 159, then validation and saving with articles. It also covers copying a chosen owner and
 * the licence in force, the criminal-case path that adds the owner's licence to the special-forms
 * register once, Excel import, the deletion rules, and the two printed notices. The fake views add
 * the members the deprivation interfaces need, and FakePersonList loads a real PersonView for the
 * chosen key. Helpers seed a licence holder and deprivations with direct SQL.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using DocumentFormat.OpenXml.Packaging;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Core.Data.Domain.Stealing.Views;
using IS.GTNExpert.DAL.Common;
using IS.GTNExpert.DAL.NSI;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.UI.Common.Helpers;
using IS.GTNExpert.UI.Common.ViewModels;
using IS.GTNExpert.UI.Stealing.ViewModels;
using IS.GTNExpert.UI.Stealing.Views;
using Xunit;

namespace IS.GTNExpert.Tests
{
    public class GibddView : FakeDataView<GibddDeprivation>, IGibddDeprivationDataView
    {
        public GibddView(DbTest test) : base(test) { }
    }

    /// <summary>Stands in for the person list opened to choose one: hands back the row of the person the test chose.</summary>
    public class FakePersonList : IExecutableDataForm<PersonView>
    {
        /// <summary>
        /// While ChosenId is null, Execute hands back null, as if nothing was chosen. OpenedAs and
        /// Kind record the mode and the first extra property the view model opened the list with,
        /// so tests can assert both.
        /// </summary>
        public long? ChosenId;
        public DataFormExecuteType? OpenedAs;
        public object Kind;

        public void Execute(DataFormExecuteType executeType, AfterExecuteAction<PersonView> action, params object[] properties)
        {
            OpenedAs = executeType;
            Kind = properties.FirstOrDefault();
            PersonView row = null;
            // A separate unit of work loads the chosen row by key and is disposed before the
            // callback runs.
            if (ChosenId != null)
                using (var unitOfWork = new UnitOfWork(false))
                    row = new PersonViewDAO(unitOfWork).GetById(ChosenId.Value);
            // The callback runs synchronously, so the view model already has the row when Execute
            // returns.
            action(row);
        }

        public void Execute(DataFormExecuteType executeType, AfterExecuteActionList<PersonView> actionList, object[] properties, bool withList)
        {
            throw new NotSupportedException();
        }
    }

    public class GibddEditView : FakeEditView, IGibddDeprivationEditView
    {
        /// <summary>
        /// Layout records the punishment type the view model last passed to
        /// SetViewByTypePunishment.
        /// </summary>
        public int Layout;
        public readonly FakePersonList Persons = new FakePersonList();
        public GibddEditView(DbTest test) : base(test) { }
        public void SetViewByTypePunishment(int type) { Layout = type; }
        public IExecutableDataForm<PersonView> SelectedPersonDataWinForm { get { return Persons; } }
    }

    public class GibddDeprivationTests : DbTest
    {
        /// <summary>A person (card number 500) of inspectorate 1 with the licence АА 123 in force.</summary>
        private static long AddLicenceHolder()
        {
            // Seeds card 500 in inspectorate 1, with an active licence operation of serie АА and
            // number 123. The owner-copy, criminal-case and notice tests expect to find that
            // licence.
            var id = Scalar<long>(@"INSERT INTO person (number, inspectorate_id, surname, firstname, middlename, birthdate, fullname, fulladdress)
                VALUES (500, 1, 'Иванов', 'Пётр', 'Ильич', '1980-05-01', 'Иванов Пётр Ильич', 'г. Клин, ул. Мира, 1') RETURNING id");
            Sql(@"INSERT INTO commoncertificateoperation (person_id, inspectorate_id, subtype_id, certificateserie, certificatenumber, operationdate, categories, isactive)
                VALUES (@id, 1, 13, 'АА', 123, '2015-06-01', 'B, C', true)", new { id });
            return id;
        }

        /// <summary>
        /// All seeded deprivations share first name, middle name and punishment type 1. The birth
        /// date is passed as text and cast to date in SQL, so callers can vary it.
        /// </summary>
        private static long AddDeprivation(string surname, long inspectorateId = 1, string birth = "1980-05-01")
        {
            return Scalar<long>(@"INSERT INTO gibdddeprivation (inspectorate_id, surname, firstname, middlename, birthdate, punishmentcasetype)
                VALUES (@inspectorateId, @surname, 'Пётр', 'Ильич', CAST(@birth AS date), 1) RETURNING id", new { surname, inspectorateId, birth });
        }

        private GibddDeprivationEditViewModel Edit(GibddEditView view, ExecuteType type = ExecuteType.Create, long id = 0)
        {
            // A key of 0 passes null, as for a new record; any other key passes a stub that
            // carries only the Id.
            return new GibddDeprivationEditViewModel(type, id == 0 ? null : new GibddDeprivation { Id = id }, view);
        }

        [Fact]
        public void List_AllOrOnePersons()
        {
            var personId = AddLicenceHolder();
            AddDeprivation("Иванов");
            AddDeprivation("Сидоров", 2);
            AddDeprivation("Иванов", 1, "1981-05-01");
            // Without a person, the list shows all three rows, including inspectorate 2's.
            Assert.Equal(3, Rows<GibddDeprivationView>(new GibddDeprivationDataViewModel(new GibddView(this))).Count);

            var person = new PersonView { Id = personId, Number = 500 };
            // With a person, only the deprivation matching that person's name and birth date
            // remains. The view model fills in the Surname of the PersonView, which the test
            // created holding only Id and Number.
            var viewModel = new GibddDeprivationDataViewModel(new GibddView(this), person);
            Assert.Equal(new[] { "Иванов Пётр Ильич" }, Rows<GibddDeprivationView>(viewModel).Select(x => x.FIO));
            Assert.Equal("Иванов", person.Surname);
        }

        [Fact]
        public void PersonsList_Create_OpensANewRecordForEditing()
        {
            var personId = AddLicenceHolder();
            var view = new GibddView(this);
            var viewModel = new GibddDeprivationDataViewModel(view, new PersonView { Id = personId, Number = 500 });
            Command(viewModel, "Создать").Execute();
            // Create from a person's list opens the edit form in Create mode.
            Assert.Equal(ExecuteType.Create, view.Form.OpenedAs);
        }

        [Fact]
        public void Edit_ArticlesSumTheMonths_AndTheEndDateCountsFromTheRulingOrTheDeliveryByOption159()
        {
            var edit = Edit(new GibddEditView(this));
            var articles = edit.GibddDeprivationArticleObservableCollection;
            // Article month counts are summed into the record, with the negative count left out: 6
            // + 12 = 18. Removing the last article leaves 6.
            articles.Add().Model.DeprivationMonthCount = 6;
            articles.Add().Model.DeprivationMonthCount = -1;
            articles.Add().Model.DeprivationMonthCount = 12;
            Assert.Equal(18, edit.Model.DeprivationMonthCount);
            articles.Remove(articles.Last());
            Assert.Equal(6, edit.Model.DeprivationMonthCount);
            edit.Model.DeliveryDate = new DateTime(2026, 2, 15);
            // With option 159 as seeded, the end date counts from the ruling date (ActivateDate),
            // so a delivery date alone gives none. The ruling date plus 6 months then sets it,
            // keeping the day of the month.
            Assert.Null(edit.Model.EndDate);
            edit.Model.ActivateDate = new DateTime(2026, 1, 31);
            Assert.Equal(new DateTime(2026, 7, 31), edit.Model.EndDate);

            // The option's value is read first and written back in finally, so later tests see it
            // unchanged.
            var option = Scalar<string>("SELECT valuedata FROM regionoption WHERE id = 159");
            try
            {
                // With value '1', the end date counts from the delivery date instead. A ruling
                // date alone gives none, and the delivery date plus 18 months sets it.
                Sql("UPDATE regionoption SET valuedata = '1' WHERE id = 159");
                edit = Edit(new GibddEditView(this));
                edit.Model.ActivateDate = new DateTime(2026, 1, 10);
                edit.GibddDeprivationArticleObservableCollection.Add().Model.DeprivationMonthCount = 18;
                Assert.Null(edit.Model.EndDate);
                edit.Model.DeliveryDate = new DateTime(2026, 3, 15);
                Assert.Equal(new DateTime(2027, 9, 15), edit.Model.EndDate);
            }
            finally
            {
                Sql("UPDATE regionoption SET valuedata = @option WHERE id = 159", new { option });
            }
        }

        [Fact]
        public void Edit_Validation_ThenSavesTheRecordWithItsArticles()
        {
            var view = new GibddEditView(this);
            var edit = Edit(view);
            // A new record starts with layout 1, matching punishment type 1 in the saved row
            // below.
            Assert.Equal(1, view.Layout);
            var save = (IAbstractEditViewModel<GibddDeprivation>)edit;
            save.SaveAndExit();
            // Saving an empty record lists each missing required field on its own line under the
            // heading: surname first, then first name.
            Assert.Equal("Не заполнены обязательные поля формы:" + Environment.NewLine + "Фамилия" + Environment.NewLine + "Имя", Messages.Last());

            edit.Model.Surname = "Иванов";
            edit.Model.Firstname = "Пётр";
            edit.Model.ActivateDate = new DateTime(2026, 5, 1);
            // An end date before the ruling date is refused.
            edit.Model.EndDate = new DateTime(2026, 4, 1);
            save.SaveAndExit();
            Assert.StartsWith("Дата вступления в силу должна быть меньше", Messages.Last());

            edit.GibddDeprivationArticleObservableCollection.Add().Model.DeprivationMonthCount = 6;
            edit.GibddDeprivationArticleObservableCollection.Add().Model.DeprivationMonthCount = 3;
            // The articles sum to 9 but the record states 12, so saving asks a question. Cancel
            // keeps the form open and writes nothing. Yes below saves with the typed 12.
            edit.Model.DeprivationMonthCount = 12;
            Answer = MessageBoxResult.Cancel;
            save.SaveAndExit();
            Assert.StartsWith("Сумма сроков лишения по статьям не совпадает", Messages.Last());
            Assert.Equal(0, Count("gibdddeprivation"));

            Answer = MessageBoxResult.Yes;
            save.SaveAndExit();
            Assert.True(view.Closed);
            // The stored end date is not the one typed earlier; it is the ruling date plus the 12
            // months.
            Assert.Equal("1|1|1|12|2027-05-01", Scalar<string>(
                "SELECT concat_ws('|', inspectorate_id, inspector_id, punishmentcasetype, deprivationmonthcount, enddate) FROM gibdddeprivation"));
            // Reopening the saved record in Update mode loads both of its articles.
            Assert.Equal(2, Edit(new GibddEditView(this), ExecuteType.Update, edit.Model.Id).GibddDeprivationArticleObservableCollection.Count);
        }

        [Fact]
        public void SelectOwner_CopiesThePersonAndTheLicenceInForce()
        {
            var view = new GibddEditView(this);
            var edit = Edit(view);
            view.Persons.ChosenId = AddLicenceHolder();
            // The fake list returns the licence holder. The view model copies the name, the birth
            // date and the person's active licence, with the number zero-padded to six digits and
            // the issuing body text filled in.
            edit.SelectOwnerPerson();
            var m = edit.Model;
            Assert.Equal("Иванов Пётр Ильич 01.05.1980", m.FIO + " " + m.BirthDate.Value.ToString("dd.MM.yyyy"));
            Assert.Equal("АА 000123 01.06.2015 B, C", m.CertificateSerie + " " + m.CertificateNumber + " "
                + m.CertificateIssueDate.Value.ToString("dd.MM.yyyy") + " " + m.CertificateCategories);
            Assert.StartsWith("Государственная инспекция", m.CertificateIssuedBy);
        }

        [Fact]
        public void CriminalCase_AddsTheOwnersLicenceToTheSpecialFormsRegister_Once()
        {
            AddLicenceHolder();
            // Each pass saves a new criminal-case deprivation with the licence holder's name and
            // birth date. However many passes run, the register must gain only one entry.
            for (var i = 0; i < 3; i++)
            {
                // the third time a namesake of another inspectorate, with no licence, is found too
                if (i == 2)
                    Sql(@"INSERT INTO person (number, inspectorate_id, surname, firstname, middlename, birthdate, fullname)
                        VALUES (501, 2, 'Иванов', 'Пётр', 'Ильич', '1980-05-01', 'Иванов Пётр Ильич')");
                var edit = Edit(new GibddEditView(this));
                // With the criminal punishment type, saving searches for owners by name and birth
                // date and reports what it finds.
                edit.TypeCasePunishment = "Уголовное наказание";
                edit.Model.Surname = "Иванов";
                edit.Model.Firstname = "Пётр";
                edit.Model.Middlename = "Ильич";
                edit.Model.BirthDate = new DateTime(1980, 5, 1);
                edit.Model.ActivateDate = new DateTime(2026, 3, 1);
                ((IAbstractEditViewModel<GibddDeprivation>)edit).SaveAndExit();
            }
            Assert.Equal(3, Count("gibdddeprivation"));
            // The register row uses the licence number as both start and end of the range, copies
            // subtype 13 from the licence, takes the ruling date as the stealing date, and belongs
            // to inspectorate 1.
            Assert.Equal("АА|123|123|13|2026-03-01|1", Scalar<string>(
                "SELECT concat_ws('|', serie, startnumber, endnumber, subtype_id, datestealing, inspectorate_id) FROM stealingspecialdocument"));
            // The first pass reports a single owner. On the third pass, with a namesake present,
            // the list of owners mentions the licence, and the last message says it is already
            // registered, so no second row is added.
            Assert.Contains(Messages, m => m.StartsWith("Найден владелец "));
            Assert.StartsWith("Найдены владельцы: ", Messages[Messages.Count - 2]);
            Assert.Contains("УТМ АА 123", Messages[Messages.Count - 2]);
            Assert.Equal("УТМ АА 123 уже находится в реестре похищенной/утраченной спецпродукции", Messages.Last());

            // Its MSH mark is the combo's item of invalid documents.
            var document = new StealingSpecialDocumentEditViewModel(ExecuteType.View,
                new StealingSpecialDocument { Id = Scalar<long>("SELECT id FROM stealingspecialdocument") }, new SpecialDocumentEditView(this), null);
            // IsLostByMSH serves as a position among the combo's values.
            Assert.StartsWith("Недействительные документы", document.TypeStealingMSHCollection.Values.ElementAt(document.IsLostByMSH));
        }

        [Fact]
        public void Import_AddsNewDeprivations_SkipsKnownOnes_AndReportsAnUnreadableFile()
        {
            AddDeprivation("Иванов");
            var view = new GibddView(this);
            var viewModel = new GibddDeprivationDataViewModel(view);
            //                       A ФИО               B рождение   C постановление D в силу     E вручено    F окончание   G основание
            view.ImportPath = Workbook(
                new[] { "Иванов Пётр Ильич", "01.05.1980", "5-1", "01.02.2026", "", "", "" },
                new[] { "Сидоров Иван Петрович Оглы", "02.03.1975", "5-2", "01.02.2026", "05.02.2026", "01.08.2027", "ст. 12.8" },
                new[] { "Петров", "", "5-3", "", "", "", "" });
            // The first row matches the existing deprivation and is skipped. The second splits the
            // full name on spaces and keeps every word after the first name as the middle name.
            // The third has only a surname, so it gets a placeholder first name and its empty
            // fields stay null.
            Command(viewModel, "Импорт лишения").Execute();
            File.Delete(view.ImportPath);

            Assert.Equal(3, Rows<GibddDeprivationView>(viewModel).Count);
            // concat_ws skips nulls, and nullif turns empty strings into nulls, so each missing
            // field simply drops out of its row's part.
            Assert.Equal("Сидоров|Иван|Петрович Оглы|1975-03-02|5-2|2026-02-01|2026-02-05|2027-08-01|ст. 12.8|1;Петров|Отсутствует|5-3|1",
                Scalar<string>(@"SELECT string_agg(concat_ws('|', surname, firstname, middlename, birthdate, nullif(courtordernumber, ''),
                    activatedate, deliverydate, enddate, nullif(note, ''), inspectorate_id), ';' ORDER BY id) FROM gibdddeprivation WHERE id > 1"));
            // A successful import shows no message.
            Assert.Empty(Messages);

            // A path to a missing file makes the import report its error heading.
            view.ImportPath = "/nonexistent.xlsx";
            Command(viewModel, "Импорт лишения").Execute();
            Assert.StartsWith("Ошибка при импорте файла лишения по материалам ГИБДД.", Messages.Last());
        }

        [Fact]
        public void Delete_MarkedRefusedWithAnotherInspectoratesRow_ThenMarkedOrSelected()
        {
            AddDeprivation("Иванов");
            AddDeprivation("Сидоров", 2);
            // The article hangs on the first deprivation, to show that deleting a parent removes
            // its articles too.
            Sql("INSERT INTO gibdddeprivationarticle (gibdddeprivation_id, deprivationmonthcount) VALUES (1, 6)");
            var viewModel = new GibddDeprivationDataViewModel(new GibddView(this));
            // Marking every row, including one from inspectorate 2, refuses the whole deletion, so
            // both rows stay.
            Rows<GibddDeprivationView>(viewModel).ForEach(x => x.IsDeleted = true);
            Command(viewModel, "Удалить").Execute();
            Assert.Contains("других инспекций запрещено", Messages.Last());
            Assert.Equal(2, Count("gibdddeprivation"));

            AddDeprivation("Петров");
            viewModel.RefreshCollection();
            // With only inspectorate 1's rows marked, the prompt counts the two and both are
            // deleted together with the article.
            Rows<GibddDeprivationView>(viewModel).Where(x => x.Inspectorate_Id == 1).ToList().ForEach(x => x.IsDeleted = true);
            Command(viewModel, "Удалить").Execute();
            Assert.Contains("Выбрано записей для удаления:2", Messages.Last());
            Assert.Equal("Сидоров", Scalar<string>("SELECT string_agg(surname, ',') FROM gibdddeprivation"));
            Assert.Equal(0, Count("gibdddeprivationarticle"));

            // With no marks left, Delete acts on the selected row: another inspectorate's row is
            // refused, and an own row is deleted.
            viewModel.SelectedItem = Rows<GibddDeprivationView>(viewModel).Single();
            Command(viewModel, "Удалить").Execute();
            Assert.Contains("других инспекций запрещено", Messages.Last());
            AddDeprivation("Петров");
            viewModel.RefreshCollection();
            viewModel.SelectedItem = Rows<GibddDeprivationView>(viewModel).Single(x => x.Inspectorate_Id == 1);
            Command(viewModel, "Удалить").Execute();
            Assert.Equal("Сидоров", Scalar<string>("SELECT string_agg(surname, ',') FROM gibdddeprivation"));
        }

        [Fact]
        public void PrintNotices_FillTheTemplates_WithTheRegisteredLicenceBeforeTheTypedOne()
        {
            AddLicenceHolder();
            var edit = Edit(new GibddEditView(this));
            var m = edit.Model;
            m.Surname = "Иванов";
            m.Firstname = "Пётр";
            m.Middlename = "Ильич";
            m.BirthDate = new DateTime(1980, 5, 1);
            // The typed licence differs from the registered one, and both notices must print the
            // registered licence.
            m.DeprivationMonthCount = 18;
            m.DeliveryDate = new DateTime(2026, 3, 15);
            m.CertificateSerie = "ББ";
            m.CertificateNumber = "999";

            // Each print writes a Word document to the path that WordHelper.LastDocumentPath then
            // returns.
            edit.PrintDeprivationNotificationPerson(m);
            var person = Text(WordHelper.LastDocumentPath);
            edit.PrintDeprivationNotificationGibdd(m);
            var gibdd = Text(WordHelper.LastDocumentPath);

            Assert.Empty(Messages);
            foreach (var text in new[] { person, gibdd })
            {
                Assert.Contains("Иванов Пётр Ильич", text);
                Assert.Contains("АА 123", text);
                Assert.DoesNotContain("ББ 999", text);
                Assert.Contains("15.03.2026", text);
                Assert.Contains("г. Клин, ул. Мира, 1", text);
            }
            Assert.Contains("1980", gibdd);
            // InnerText joins all body text with no separators, so the title runs straight into
            // the next sentence.
            Assert.Contains("УВЕДОМЛЕНИЕ о лишении права управленияИнспекция гостехнадзора № 1 сообщает", gibdd);
        }

        /// <summary>
        /// Opens the package read-only, takes the body's text, and deletes the file so printing
        /// leaves nothing behind.
        /// </summary>
        private static string Text(string path)
        {
            string text;
            using (var document = WordprocessingDocument.Open(path, false))
                text = document.MainDocumentPart.Document.Body.InnerText;
            File.Delete(path);
            return text;
        }
    }
}
