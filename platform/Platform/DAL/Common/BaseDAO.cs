using System;
using System.Collections.Generic;

namespace IS.GTNExpert.Platform.DAL.Common
{
    // CONTRACT (filled in by the data layer): the members every DAO has.
    public abstract class BaseDAO<T> where T : class
    {
        protected BaseDAO(UnitOfWorkBase unitOfWork) { UnitOfWork = unitOfWork; }

        public UnitOfWorkBase UnitOfWork { get; private set; }

        public virtual T GetById(long id) { throw new NotImplementedException(); }
        public virtual IEnumerable<T> GetAll() { throw new NotImplementedException(); }
        /// <summary>A new entity, written by the next SaveChanges().</summary>
        public virtual T Create() { throw new NotImplementedException(); }
        /// <summary>Marks the entity deleted; written by the next SaveChanges().</summary>
        public virtual void Delete(T item) { throw new NotImplementedException(); }
        /// <summary>Deletes the rows with these ids at once.</summary>
        public virtual void Delete(List<long> ids) { throw new NotImplementedException(); }
        public virtual void DeleteAndCommit(T item) { throw new NotImplementedException(); }
    }
}
