/*
 * Checks three data-access paths against the test database that DbTest provides. A UnitOfWork must
 * write tracked creations, changes and deletions only when SaveChanges is called. The
 * special-document register lookup must filter the inspectorate's active cars by document type,
 * serie and number range. The person search must match name and birth date across inspectorates
 * and keep only the latest version of each card. Each test seeds rows through helpers or raw SQL,
 * then reads them back through the DAO under test or through direct queries.
 */
using System;
using System.Linq;
using IS.GTNExpert.DAL.Common;
using IS.GTNExpert.DAL.NSI;
using IS.GTNExpert.DAL.Stealing;
using Xunit;

namespace IS.GTNExpert.Tests
{
    public class DataLayerTests : DbTest
    {
        [Fact]
        public void UnitOfWork_WritesNothingBeforeSaveChanges()
        {
            // The key is captured after the first unit of work saves, so a second, separate unit
            // of work can load the same row by it.
            long id;
            using (var unitOfWork = new UnitOfWork())
            {
                var dao = new StealingDAO(unitOfWork);
                var stealing = dao.Create();
                stealing.GrzNumber = "0012 АВ 77";
                stealing.Inspectorate_Id = 1;
                // Create only tracks the new object, so the table stays empty until SaveChanges
                // runs.
                Assert.Equal(0, Count("stealing"));
                unitOfWork.SaveChanges();
                id = stealing.Id;

                // The Note change and the second created record both come after the save and are
                // never saved, so the table keeps one row with a null note when the first unit of
                // work is disposed.
                stealing.Note = "изменено";
                dao.Create().Inspectorate_Id = 1;
                Assert.Null(Scalar<string>("SELECT note FROM stealing"));
                Assert.Equal(1, Count("stealing"));
            }
            using (var unitOfWork = new UnitOfWork())
            {
                var dao = new StealingDAO(unitOfWork);
                var stealing = dao.GetById(id);
                stealing.Note = "изменено";
                // Deletion is tracked like creation: the row stays in the table until SaveChanges.
                dao.Delete(stealing);
                Assert.Equal(1, Count("stealing"));
                unitOfWork.SaveChanges();
                Assert.Equal(0, Count("stealing"));
            }
        }

        [Fact]
        public void GetStealingInRegisterInfo_FindsTheInspectoratesActiveCarsByTypeSerieAndRange()
        {
            // Only the first car has SVR and PSM documents. The second belongs to inspectorate 2
            // and the third is inactive, so no query below may return either of them.
            Cars.Register(grzNumber: 12, grzSerie: "АВ", svrSerie: "СВ", svrNumber: 100, psmSerie: "ТС", psmNumber: 555);
            Cars.Register(grzNumber: 13, grzSerie: "АВ", inspectorate: 2);
            Cars.Register(grzNumber: 14, grzSerie: "АВ", active: false);
            var dao = new StealingSpecialDocumentDAO(new UnitOfWork());

            // The serie is passed in lower case and still matches the stored upper-case serie, and
            // 12 lies in 10..20. The type string comes back unchanged in the row's Type.
            var plate = dao.GetStealingInRegisterInfo(1, "ав", 10, 20, "ГРЗ").Single();
            Assert.Equal("ГРЗ АВ 12 Сидоров Пётр Беларус-82.1 Трактор 2020-05-01",
                string.Join(" ", plate.Type, plate.GrzSerie, plate.GrzNumber, plate.PersonName, plate.CarName, plate.RegistrationDate.ToString("yyyy-MM-dd")));
            // A null upper bound still finds number 100 when the lower bound is 100.
            Assert.Equal(100, dao.GetStealingInRegisterInfo(1, "СВ", 100, null, "СВР").Single().SVRNumber);
            Assert.Equal("ТС 555", dao.GetStealingInRegisterInfo(1, "ТС", 550, 560, "ПСМ").Single().CurrentPSM);
            // Each empty result isolates one filter: a type the car has no document of, another
            // serie, a range of 13..20 that holds only the other inspectorate's car and the
            // inactive car, and an empty type.
            Assert.Empty(dao.GetStealingInRegisterInfo(1, "АВ", 10, 20, "СВР"));
            Assert.Empty(dao.GetStealingInRegisterInfo(1, "АС", 10, 20, "ГРЗ"));
            Assert.Empty(dao.GetStealingInRegisterInfo(1, "АВ", 13, 20, "ГРЗ"));
            Assert.Empty(dao.GetStealingInRegisterInfo(1, "АВ", 10, 20, ""));
        }

        [Fact]
        public void PersonSearch_ByNameAndBirthDate_InEveryInspectorate_LatestVersionOnly()
        {
            // Card 1 has two versions, so only version 2 may appear. Card 2 is in inspectorate 2
            // and differs in letter case and middle name, card 3 has another birth date, card 4 is
            // not a physical person, and card 5 has no birth date.
            Sql(@"INSERT INTO person (number, version, inspectorate_id, isphysical, surname, firstname, middlename, birthdate, fullname) VALUES
                (1, 1, 1, true, 'Иванов', 'Иван', 'Петрович', '1980-01-01', 'старая версия'),
                (1, 2, 1, true, 'Иванов', 'Иван', 'Петрович', '1980-01-01', 'в инспекции 1'),
                (2, 1, 2, true, 'ИВАНОВ', 'иван', 'Сергеевич', '1980-01-01', 'в инспекции 2'),
                (3, 1, 1, true, 'Иванов', 'Иван', 'Петрович', '1981-01-01', 'другая дата'),
                (4, 1, 1, false, 'Иванов', 'Иван', NULL, '1980-01-01', 'юридическое лицо'),
                (5, 1, 1, true, 'Иванов', 'Иван', NULL, NULL, 'без даты')");
            var dao = new PersonViewDAO(new UnitOfWork());

            // Case and surrounding spaces are ignored, both inspectorates are searched, and card
            // 1's old version is left out.
            Assert.Equal(new[] { "в инспекции 1", "в инспекции 2" },
                dao.GetPersonByFIOAndBirthdateAllInspectorates(" иван", "Иванов ", new DateTime(1980, 1, 1)).Select(x => x.Name));
            // The overload that takes a middle name narrows the match, again ignoring case.
            Assert.Equal(new[] { "в инспекции 2" },
                dao.GetPersonByFIOAndBirthdateAllInspectorates("Иван", "Иванов", "сергеевич", new DateTime(1980, 1, 1)).Select(x => x.Name));
            // A null birth date matches only the person whose birth date is null; it does not drop
            // the date filter.
            Assert.Equal(new[] { "без даты" },
                dao.GetPersonByFIOAndBirthdateAllInspectorates("Иван", "Иванов", null).Select(x => x.Name));
        }
    }
}
