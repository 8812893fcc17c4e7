using System;

namespace IS.GTNExpert.Platform.DAL.Common
{
    // CONTRACT (filled in by the data layer): one connection; nothing is written before SaveChanges().
    public abstract class UnitOfWorkBase : IDisposable
    {
        public virtual void SaveChanges() { throw new NotImplementedException(); }
        public virtual void Dispose() { }
    }
}
