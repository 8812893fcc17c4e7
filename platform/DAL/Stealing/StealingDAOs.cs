using System;
using System.Collections.Generic;
using System.Linq;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Core.Data.Domain.Stealing.Views;
using IS.GTNExpert.Core.Data.Infrastructure.ParamQuery;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.DAL.Stealing
{
    /// <summary>The vehicle restrictions register.</summary>
    public class CarConstraintRegisterDAO : BaseDAO<CarConstraintRegister>
    {
        public CarConstraintRegisterDAO(UnitOfWorkBase unitOfWork) : base(unitOfWork) { }

        protected override void Fill(CarConstraintRegister item)
        {
            item.Inspectorate = Load<Inspectorate, InspectorateDAO>(item.Inspectorate_Id);
        }

        /// <summary>
        /// Deletes at once the restrictions that repeat an older one: the same restriction date and the same VIN, plate,
        /// engine and work numbers (the rule of the theft register), in the current inspectorate or in all when its code is 0.
        /// </summary>
        public void DeleteDublicateStealing()
        {
            Execute(StealingDAO.DuplicatesSql("carconstraintregister", "dateconstraint")
                    + "DELETE FROM carconstraintregister WHERE id IN (SELECT id FROM d WHERE n > 1)", StealingDAO.DuplicatesScope());
        }
    }

    public class GibddDeprivationDAO : BaseDAO<GibddDeprivation>
    {
        public GibddDeprivationDAO(UnitOfWorkBase unitOfWork) : base(unitOfWork) { }

        protected override void Fill(GibddDeprivation item)
        {
            item.Inspectorate = Load<Inspectorate, InspectorateDAO>(item.Inspectorate_Id);
            item.Inspector = Load<Inspector, InspectorDAO>(item.Inspector_Id);
        }

        /// <summary>True when no deprivation has this full name ("Фамилия Имя Отчество"; spaces and case aside) and birth date.</summary>
        public bool IsNewDeprivation(string fio, DateTime? birthDate)
        {
            return !Scalar<bool>(@"SELECT EXISTS (SELECT 1 FROM gibdddeprivation
                WHERE upper(concat_ws(' ', nullif(trim(surname), ''), nullif(trim(firstname), ''), nullif(trim(middlename), '')))
                      = upper(regexp_replace(trim(coalesce(@fio, '')), '\s+', ' ', 'g'))
                  AND birthdate IS NOT DISTINCT FROM CAST(@birthDate AS date))", new { fio, birthDate });
        }
    }

    /// <summary>The rows of the deprivations list; deleting one deletes the deprivation.</summary>
    public class GibddDeprivationViewDAO : BaseDAO<GibddDeprivationView>
    {
        public GibddDeprivationViewDAO(UnitOfWorkBase unitOfWork) : base(unitOfWork, "gibdddeprivationview", "gibdddeprivation") { }

        /// <summary>A page (start is 1-based) of all deprivations, or of one person's (by full name and birth date), and the count.</summary>
        public List<GibddDeprivationView> GetPage(GibddDeprivationByPersonQueryParam param, out long total)
        {
            const string where = @" WHERE NOT @byPerson OR (
                    upper(trim(coalesce(surname, ''))) = upper(trim(coalesce(@surname, '')))
                    AND upper(trim(coalesce(firstname, ''))) = upper(trim(coalesce(@firstname, '')))
                    AND upper(trim(coalesce(middlename, ''))) = upper(trim(coalesce(@middlename, '')))
                    AND birthdate IS NOT DISTINCT FROM CAST(@birthDate AS date))";
            var p = new
            {
                byPerson = param.IsByPerson, surname = param.Surname, firstname = param.Firstname, middlename = param.Middlename,
                birthDate = param.PersonBirthDate, offset = Math.Max(param.start, 1) - 1, limit = param.limit > 0 ? param.limit : int.MaxValue
            };
            total = Scalar<long>("SELECT count(*) FROM gibdddeprivationview" + where, p);
            return Query("SELECT * FROM gibdddeprivationview" + where + " ORDER BY id OFFSET @offset LIMIT @limit", p);
        }
    }

    public class GibddDeprivationArticleDAO : BaseDAO<GibddDeprivationArticle>
    {
        public GibddDeprivationArticleDAO(UnitOfWorkBase unitOfWork) : base(unitOfWork) { }

        public IEnumerable<GibddDeprivationArticle> GetByGibddDeprivationId(long gibddDeprivationId)
        {
            return Query("SELECT * FROM gibdddeprivationarticle WHERE gibdddeprivation_id = @gibddDeprivationId ORDER BY id",
                new { gibddDeprivationId });
        }
    }

    public class GuardControlDAO : BaseDAO<GuardControl>
    {
        public GuardControlDAO(UnitOfWorkBase unitOfWork) : base(unitOfWork) { }
    }

    /// <summary>The rows of the guard-control list; deleting one deletes the guard-control record.</summary>
    public class GuardControlViewDAO : BaseDAO<GuardControlView>
    {
        public GuardControlViewDAO(UnitOfWorkBase unitOfWork) : base(unitOfWork, "guardcontrolview", "guardcontrol") { }
    }

    public class UTMLImitationByFSSPDAO : BaseDAO<UTMLimitationByFSSP>
    {
        public UTMLImitationByFSSPDAO(UnitOfWorkBase unitOfWork) : base(unitOfWork) { }
    }

    public class USMTCarRestrictionAboutRegistrationDAO : BaseDAO<USMTCarRestrictionAboutRegistration>
    {
        public USMTCarRestrictionAboutRegistrationDAO(UnitOfWorkBase unitOfWork) : base(unitOfWork) { }
    }

    public class USMTUnavailableDocumentsDAO : BaseDAO<USMTUnavailableDocuments>
    {
        public USMTUnavailableDocumentsDAO(UnitOfWorkBase unitOfWork) : base(unitOfWork) { }
    }

    public class USMTWrittenOrStealingSpecialDocumentDAO : BaseDAO<USMTWrittenOrStealingSpecialDocument>
    {
        public USMTWrittenOrStealingSpecialDocumentDAO(UnitOfWorkBase unitOfWork) : base(unitOfWork) { }
    }
}
