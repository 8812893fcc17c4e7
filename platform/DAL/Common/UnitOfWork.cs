using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.DAL.Common
{
    // CONTRACT (filled in by the data layer)
    public class UnitOfWork : UnitOfWorkBase
    {
        public UnitOfWork() : this(true) { }
        public UnitOfWork(bool lazyLoading) { }
    }
}
