/*
 * Exercises rules shared by the edit and list view models, using the UTMLimitationByFSSP and
 * GibddDeprivation screens. A failed save reports the whole exception chain and leaves the form
 * open. A list reload keeps the current record, or moves to a newly saved one. Child rows follow
 * their parent only when the parent is saved. Without the right to change, only viewing is
 * enabled. Look-alike Latin letters in series text are turned into Cyrillic ones. Fake views take
 * the place of the forms, and rows are seeded and checked with direct SQL.
 */
using System;
using System.Linq;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.Common;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.Platform.DAL.Common;
using IS.GTNExpert.UI.Common.ViewModels;
using IS.GTNExpert.UI.Stealing.ViewModels;
using Xunit;

namespace IS.GTNExpert.Tests
{
    public class FrameworkRuleTests : DbTest
    {
        /// <summary>
        /// Inserts a limitation for inspectorate 1 and returns its key via RETURNING id, so tests
        /// can compare it with the Id of the selected item.
        /// </summary>
        private static long AddLimitation(string surname)
        {
            return Scalar<long>("INSERT INTO utmlimitationbyfssp (inspectorate_id, surname) VALUES (1, @surname) RETURNING id", new { surname });
        }

        [Fact]
        public void FailedSave_ShowsEveryMessageOfTheExceptionChain_AndKeepsTheFormOpen()
        {
            var chain = new ApplicationException("внешняя", new InvalidOperationException("средняя", new Exception("внутренняя")));
            // GetFullMessage joins each exception's message from outermost to innermost, one per
            // line.
            Assert.Equal(string.Join(Environment.NewLine, "внешняя", "средняя", "внутренняя"), chain.GetFullMessage());

            var view = new FakeEditView(this);
            var edit = new UTMLimitationByFSSPEditViewModel(ExecuteType.Create, null, view);
            // As the assertions below show, inspectorate 999 makes the insert fail. The shown
            // message names the table, and no row is written.
            edit.Model.Inspectorate_Id = 999;
            ((IAbstractEditViewModel<UTMLimitationByFSSP>)edit).SaveAndExit();
            Assert.StartsWith("Ошибка при сохранении записи." + Environment.NewLine, Messages.Single());
            Assert.Contains("utmlimitationbyfssp", Messages.Single());
            // After the failure the view is not closed and IsSaved stays false, so the user can
            // correct the record and retry.
            Assert.False(view.Closed || edit.IsSaved);
            Assert.Equal(0, Count("utmlimitationbyfssp"));
        }

        [Fact]
        public void ListReload_KeepsTheCurrentRecord_AndAfterASaveMakesTheSavedOneCurrent()
        {
            AddLimitation("Иванов");
            var second = AddLimitation("Петров");
            var view = new FsspListView(this);
            var viewModel = new UTMLimitationByFSSPDataViewModel(DataFormExecuteType.Edit, view);
            // Selecting the last row and then reloading must leave the same record current,
            // matched by its Id.
            viewModel.SelectedItem = Rows<UTMLimitationByFSSP>(viewModel).Last();
            viewModel.RefreshCollection();
            Assert.Equal(second, viewModel.SelectedItem.Id);

            viewModel.SelectedItem = Rows<UTMLimitationByFSSP>(viewModel).First();
            // The row is inserted directly and handed back as the fake create form's result. After
            // Create the list reloads and makes that record current, even though another row was
            // selected.
            var saved = AddLimitation("Сидоров");
            view.Form.Result = new UTMLimitationByFSSP { Id = saved };
            Command(viewModel, "Создать").Execute();
            Assert.Equal(3, Rows<UTMLimitationByFSSP>(viewModel).Count);
            Assert.Equal(saved, viewModel.SelectedItem.Id);
        }

        [Fact]
        public void ChildRecords_AreWrittenAndDeletedWithTheRecordOnlyWhenItIsSaved()
        {
            var id = Scalar<long>("INSERT INTO gibdddeprivation (inspectorate_id, surname, firstname, punishmentcasetype) VALUES (1, 'Иванов', 'Пётр', 1) RETURNING id");
            Sql("INSERT INTO gibdddeprivationarticle (gibdddeprivation_id, article, deprivationmonthcount) VALUES (@id, '12.8', 6), (@id, '12.26', 12)", new { id });
            var edit = new GibddDeprivationEditViewModel(ExecuteType.Update, new GibddDeprivation { Id = id }, new GibddEditView(this));
            var articles = edit.GibddDeprivationArticleObservableCollection;
            // Removing one article and adding another changes only the view model's collection.
            // The database keeps both original articles until the parent is saved.
            articles.Remove(articles.First());
            articles.Add().Model.Article = "12.8.1";
            Assert.Equal("12.8,12.26", Scalar<string>("SELECT string_agg(article, ',' ORDER BY id) FROM gibdddeprivationarticle"));
            edit.Model.DeprivationMonthCount = 12;
            ((IAbstractEditViewModel<GibddDeprivation>)edit).SaveAndExit();
            // Saving deletes the removed article and inserts the new one under the same parent, so
            // ordering by id puts the new one last.
            Assert.Equal("12.26,12.8.1", Scalar<string>(
                "SELECT string_agg(article, ',' ORDER BY id) FROM gibdddeprivationarticle WHERE gibdddeprivation_id = @id", new { id }));
        }

        [Fact]
        public void WithoutTheRightToChange_OnlyViewingIsOpen()
        {
            // Deleting inspector 1's right for this entity and reloading Current makes the rights
            // check see no change right. The finally block reinserts the row, where ON CONFLICT DO
            // NOTHING avoids a duplicate, and reloads Current so later tests keep full rights.
            Sql("DELETE FROM userright WHERE inspector_id = 1 AND entitytype = 'UTMLimitationByFSSP'");
            try
            {
                Current.Load(1);
                var viewModel = new UTMLimitationByFSSPDataViewModel(DataFormExecuteType.Edit, new FsspListView(this));
                // Create, Delete and Edit must be disabled, while View stays enabled.
                Assert.Equal(new[] { false, false, false, true }, new[] { "Создать", "Удалить", "Редактировать", "Просмотреть" }
                    .Select(x => Command(viewModel, x).CanExecute));
            }
            finally
            {
                Sql("INSERT INTO userright (inspector_id, entitytype, code) VALUES (1, 'UTMLimitationByFSSP', 'IN') ON CONFLICT DO NOTHING");
                Current.Load(1);
            }
        }

        [Fact]
        public void SeriesTranslation_ReplacesOnlyTheLatinLettersThatLookCyrillic()
        {
            var translator = new AlphabetTranslator();
            // Only Latin letters that have a Cyrillic look-alike are replaced, upper and lower
            // case alike. D, Z, digits, punctuation and letters already in Cyrillic pass through,
            // and null input gives null.
            Assert.Equal("АВЕКМНОРСТУХ авекморсТху DZ-12 ЖЯ", translator.TranslateLatinToCyrillic("ABEKMHOPCTYX abekmopcTxy DZ-12 ЖЯ"));
            Assert.Null(translator.TranslateLatinToCyrillic(null));
        }
    }
}
