using System;
using System.Collections.Generic;
using System.Linq;
using Dapper;
using IS.GTNExpert.Platform.Core.Data;

namespace IS.GTNExpert.Platform.DAL.Common
{
    /// <summary>
    /// The members every DAO has, over one table (or SQL view) whose columns are the entity's property names in
    /// lower case. Rows are mapped by Dapper; a DAO over a view reads the view and deletes from its table.
    /// </summary>
    public abstract class BaseDAO<T> where T : class
    {
        protected BaseDAO(UnitOfWorkBase unitOfWork) : this(unitOfWork, null, null) { }

        /// <param name="tableName">Table or view read (default: the entity's class name in lower case).</param>
        /// <param name="writeTable">Table written (default: the same); when it differs, the rows read are not tracked.</param>
        protected BaseDAO(UnitOfWorkBase unitOfWork, string tableName, string writeTable)
        {
            UnitOfWork = unitOfWork;
            TableName = tableName ?? typeof(T).Name.ToLowerInvariant();
            WriteTable = writeTable ?? TableName;
        }

        public UnitOfWorkBase UnitOfWork { get; private set; }

        protected string TableName { get; private set; }
        protected string WriteTable { get; private set; }

        private bool IsWritable { get { return TableName == WriteTable; } }

        /// <summary>The class the rows are made of (a subclass of T where T is a base).</summary>
        protected virtual Type EntityType { get { return typeof(T); } }

        public virtual T GetById(long id)
        {
            return Query("SELECT * FROM " + TableName + " WHERE id = @id", new { id }).FirstOrDefault();
        }

        public virtual IEnumerable<T> GetAll()
        {
            return Query("SELECT * FROM " + TableName + " ORDER BY id");
        }

        /// <summary>A new entity, written by the next SaveChanges().</summary>
        public virtual T Create()
        {
            if (!IsWritable)
                throw new NotSupportedException("Записи " + TableName + " только читаются");
            var item = (T)Activator.CreateInstance(EntityType);
            UnitOfWork.TrackCreated((DomainObject)(object)item, EntityMap.Get(EntityType, WriteTable, UnitOfWork));
            return item;
        }

        /// <summary>Marks the entity deleted; written by the next SaveChanges().</summary>
        public virtual void Delete(T item)
        {
            if (item != null)
                UnitOfWork.TrackDeleted((DomainObject)(object)item, WriteTable);
        }

        /// <summary>Deletes the rows with these ids at once.</summary>
        public virtual void Delete(List<long> ids)
        {
            if (ids == null || ids.Count == 0)
                return;
            Execute("DELETE FROM " + WriteTable + " WHERE id = ANY(@ids)", new { ids = ids.ToArray() });
            UnitOfWork.Forget(WriteTable, ids);
        }

        public virtual void DeleteAndCommit(T item)
        {
            Delete(item);
            UnitOfWork.SaveChanges();
        }

        /// <summary>Rows of T: tracked by the unit of work (changes are written by SaveChanges), navigations filled.</summary>
        protected List<T> Query(string sql, object param = null)
        {
            var items = UnitOfWork.Use(c => c.Query(EntityType, sql, param).Cast<T>().ToList());
            var map = IsWritable ? EntityMap.Get(EntityType, WriteTable, UnitOfWork) : null;
            foreach (var item in items)
            {
                Fill(item);
                if (map != null)
                    UnitOfWork.TrackLoaded((DomainObject)(object)item, map);
            }
            return items;
        }

        /// <summary>Rows of any type, not tracked.</summary>
        protected List<TRow> QueryRows<TRow>(string sql, object param = null)
        {
            return UnitOfWork.Use(c => c.Query<TRow>(sql, param).ToList());
        }

        protected TValue Scalar<TValue>(string sql, object param = null)
        {
            return UnitOfWork.Use(c => c.ExecuteScalar<TValue>(sql, param));
        }

        /// <summary>Runs a statement at once (not through SaveChanges).</summary>
        protected int Execute(string sql, object param = null)
        {
            return UnitOfWork.Use(c => c.Execute(sql, param));
        }

        /// <summary>Fills the navigation properties of a loaded row (e.g. Inspectorate from Inspectorate_Id).</summary>
        protected virtual void Fill(T item)
        {
        }

        /// <summary>The entity with this id through its DAO in the same unit of work (read once per unit of work), or null.</summary>
        protected TEntity Load<TEntity, TDao>(long? id) where TEntity : class where TDao : BaseDAO<TEntity>
        {
            if (!id.HasValue)
                return null;
            var key = typeof(TEntity).FullName + "|" + id.Value;
            object cached;
            if (!UnitOfWork.References.TryGetValue(key, out cached))
            {
                var dao = (TDao)Activator.CreateInstance(typeof(TDao), UnitOfWork);
                cached = dao.GetById(id.Value);
                UnitOfWork.References[key] = cached;
            }
            return (TEntity)cached;
        }
    }
}
