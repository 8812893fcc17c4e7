/*
 * Three DAOs over tables named after their entity classes in lower case. Only InspectorDAO fills a
 * navigation; it goes through Load, so each inspectorate is read at most once per unit of work.
 */
using IS.GTNExpert.Platform.Core.Data;

namespace IS.GTNExpert.Platform.DAL.Common
{
    public class InspectorateDAO : BaseDAO<Inspectorate>
    {
        public InspectorateDAO(UnitOfWorkBase unitOfWork) : base(unitOfWork) { }
    }

    public class InspectorDAO : BaseDAO<Inspector>
    {
        public InspectorDAO(UnitOfWorkBase unitOfWork) : base(unitOfWork) { }

        protected override void Fill(Inspector item)
        {
            item.Inspectorate = Load<Inspectorate, InspectorateDAO>(item.Inspectorate_Id);
        }
    }

    public class RegionDAO : BaseDAO<Region>
    {
        public RegionDAO(UnitOfWorkBase unitOfWork) : base(unitOfWork) { }
    }
}
