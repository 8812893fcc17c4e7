using System;
using System.Collections.Generic;
using System.Linq;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Core.Data.Nsi;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.DAL.NSI
{
    /// <summary>Persons' cards; every row is read as a PhysicalPerson (a juridical person leaves its name fields empty).</summary>
    public class PersonDAO : BaseDAO<Person>
    {
        public PersonDAO(UnitOfWorkBase unitOfWork) : base(unitOfWork) { }

        protected override Type EntityType { get { return typeof(PhysicalPerson); } }
    }

    public class PersonViewDAO : BaseDAO<PersonView>
    {
        public PersonViewDAO(UnitOfWorkBase unitOfWork) : base(unitOfWork, "personview", "person") { }

        /// <summary>Physical persons of every inspectorate with this surname and first name (any middle name) and birth date.</summary>
        public IEnumerable<PersonView> GetPersonByFIOAndBirthdateAllInspectorates(string firstname, string surname, DateTime? birthDate)
        {
            return Find(firstname, surname, null, false, birthDate);
        }

        /// <summary>Physical persons of every inspectorate with this full name and birth date.</summary>
        public IEnumerable<PersonView> GetPersonByFIOAndBirthdateAllInspectorates(string firstname, string surname, string middlename, DateTime? birthDate)
        {
            return Find(firstname, surname, middlename, true, birthDate);
        }

        // Names compare trimmed and case-insensitive; a missing birth date matches a missing one. Of the versions of a
        // card in one inspectorate only the latest is returned.
        private List<PersonView> Find(string firstname, string surname, string middlename, bool byMiddlename, DateTime? birthDate)
        {
            return Query(@"SELECT * FROM (
                    SELECT DISTINCT ON (coalesce(number, -id), inspectorate_id) * FROM personview
                    WHERE isphysical
                      AND upper(trim(coalesce(surname, ''))) = upper(trim(coalesce(@surname, '')))
                      AND upper(trim(coalesce(firstname, ''))) = upper(trim(coalesce(@firstname, '')))
                      AND (NOT @byMiddlename OR upper(trim(coalesce(middlename, ''))) = upper(trim(coalesce(@middlename, ''))))
                      AND birthdate IS NOT DISTINCT FROM CAST(@birthDate AS date)
                    ORDER BY coalesce(number, -id), inspectorate_id, version DESC) p
                ORDER BY id",
                new { firstname, surname, middlename, byMiddlename, birthDate });
        }
    }

    public class MarkDAO : BaseDAO<Mark>
    {
        public MarkDAO(UnitOfWorkBase unitOfWork) : base(unitOfWork) { }

        protected override void Fill(Mark item)
        {
            item.CarName = Load<CarName, CarNameDAO>(item.CarName_Id);
        }
    }

    public class CarNameDAO : BaseDAO<CarName>
    {
        public CarNameDAO(UnitOfWorkBase unitOfWork) : base(unitOfWork) { }
    }

    public class CarConstraintTypeDAO : BaseDAO<CarConstraintType>
    {
        public CarConstraintTypeDAO(UnitOfWorkBase unitOfWork) : base(unitOfWork) { }

        public new List<CarConstraintType> GetAll()
        {
            return base.GetAll().ToList();
        }
    }
}
