using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.DAL.Common
{
    public class UnitOfWork : UnitOfWorkBase
    {
        public UnitOfWork() : this(true) { }

        /// <param name="lazyLoading">Kept for the callers; navigation properties are always filled on load.</param>
        public UnitOfWork(bool lazyLoading) { }
    }

    public class RegionOptionDAO : BaseDAO<RegionOption>
    {
        public RegionOptionDAO(UnitOfWorkBase unitOfWork) : base(unitOfWork) { }

        /// <summary>The region's option with this number.</summary>
        public RegionOption Get(int optionNumber)
        {
            return GetById(optionNumber);
        }
    }
}
