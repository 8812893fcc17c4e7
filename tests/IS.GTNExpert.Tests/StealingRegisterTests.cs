/*
 * Covers the basics of the theft register list. The list view model shows only the current
 * inspectorate's rows. The own-format import adds new rows with normalised plates, skips known
 * ones, and saves nothing when a date is bad. StealingView is the minimal list-view fake that both
 * test files use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.Common;
using IS.GTNExpert.DAL.Stealing;
using IS.GTNExpert.UI.Stealing.ViewModels;
using IS.GTNExpert.UI.Stealing.Views;
using Xunit;

namespace IS.GTNExpert.Tests
{
    public class StealingView : FakeDataView<Stealing>, IStealingDataView
    {
        public StealingView(DbTest test) : base(test) { }
        /// <summary>
        /// Stays null unless set; these tests never run the mark-visible commands that read it.
        /// </summary>
        public List<Stealing> VisibleRows { get; set; }
    }

    public class StealingRegisterTests : DbTest
    {
        /// <summary>
        /// Same seeding as Add in the other test file, minus the return date.
        /// </summary>
        private static long AddStealing(string grz, long inspectorateId = 1, string engine = "E-1", string work = "W-1")
        {
            using (var unitOfWork = new UnitOfWork())
            {
                var stealing = new StealingDAO(unitOfWork).Create();
                stealing.GrzNumber = grz;
                stealing.EngineNumber = engine;
                stealing.WorkNumber = work;
                stealing.DateStealing = new DateTime(2026, 3, 1);
                stealing.Inspectorate_Id = inspectorateId;
                unitOfWork.SaveChanges();
                return stealing.Id;
            }
        }

        [Fact]
        public void List_ShowsTheRegisterRecords()
        {
            AddStealing("0012 АВ 77");
            AddStealing("0034 ВС 77", 2);
            var view = new StealingView(this);
            // No command is run: the constructor alone loads the list and hands it to the view.
            new StealingDataViewModel(view);
            // the list of the current inspectorate's records goes to the view
            Assert.Equal(new[] { "0012 АВ 77" }, view.Shown.Cast<Stealing>().Select(x => x.GrzNumber));
        }

        [Fact]
        public void ImportGtn_AddsNewRowsWithNormalisedPlates_AndSkipsKnownCars()
        {
            // The seeded plate comes back in workbook row 1 without spaces and is skipped. Row 2
            // is stored with the plate as written, and ids give the order.
            AddStealing("0012 АВ 77");
            var view = new StealingView(this);
            var viewModel = new StealingDataViewModel(view);
            //            A    B           C         D       E        F         G    H    I    J          K             L         M
            view.ImportPath = Workbook(
                new[] { "1", "Трактор", "Беларус", "2010", "W-1", "E-1", "", "", "", "синий", "0012АВ77", "ОВД", "01.03.2026" },
                new[] { "2", "Комбайн", "Нива", "2015", "W-2", "E-2", "", "", "", "", "0034 ВС 123", "ОВД", "02.03.2026" });
            Command(viewModel, "Импорт угона в формате ГТН Эксперт").Execute();

            Assert.Equal(new[] { "0012 АВ 77", "0034 ВС 123" },
                Scalar<string>("SELECT string_agg(grznumber, ',' ORDER BY id) FROM stealing").Split(','));
            Assert.Contains("Добавлено новых: 1", Messages.Last());
        }

        [Fact]
        public void ImportGtn_MissingTheftDate_SavesNothing()
        {
            var view = new StealingView(this);
            var viewModel = new StealingDataViewModel(view);
            // "не дата" cannot be read as a date, so it is reported like a missing one. Nothing is
            // saved, and the progress form is closed on this path too.
            view.ImportPath = Workbook(
                new[] { "1", "Трактор", "Беларус", "2010", "W-1", "E-1", "", "", "", "", "0012АВ77", "ОВД", "01.03.2026" },
                new[] { "2", "Комбайн", "Нива", "2015", "W-2", "E-2", "", "", "", "", "0034ВС77", "ОВД", "не дата" });
            Command(viewModel, "Импорт угона в формате ГТН Эксперт").Execute();

            Assert.Equal(0, Count("stealing"));
            Assert.Contains("Не указана дата угона для записи №2", Messages.Last());
            Assert.Empty(System.Windows.Forms.Application.OpenForms.OfType<UI.Common.ImportProgressBarForm>());
        }
    }
}
