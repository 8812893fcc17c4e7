/*
 * Tracks the entities the DAOs create, load and delete through one Npgsql connection, and writes
 * them only in SaveChanges, in one transaction. That transaction runs the inserts in creation
 * order, then updates of only the columns that differ from each load snapshot, then the deletes.
 * EntityMap decides per entity type and table which properties are columns, by asking
 * information_schema once per type and table and caching the answer for all units of work. After a
 * successful save, the created entities count as loaded, and every snapshot is refreshed so the
 * next save writes only later changes.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Dapper;
using IS.GTNExpert.Platform.Core.Data;
using Npgsql;

namespace IS.GTNExpert.Platform.DAL.Common
{
    /// <summary>
    /// One connection (opened for each statement, or for the whole of SaveChanges) and the entities the DAOs made,
    /// loaded and deleted through it. Nothing is written before SaveChanges(), which writes everything in one
    /// transaction: the new entities (in the order they were made), the changed columns of the loaded ones, the deletions.
    /// </summary>
    public abstract class UnitOfWorkBase : IDisposable
    {
        /// <summary>
        /// Static, so one value serves every unit of work. It is read from the config on first use
        /// unless it was set earlier.
        /// </summary>
        private static string _connectionString;

        /// <summary>The connection string "GTNExpert" of the application's config (tests may set another).</summary>
        public static string ConnectionString
        {
            get
            {
                if (_connectionString == null)
                    _connectionString = ConfigurationManager.ConnectionStrings["GTNExpert"].ConnectionString;
                return _connectionString;
            }
            set { _connectionString = value; }
        }

        /// <summary>
        /// _created keeps creation order, which is the insert order. _loaded holds entries with
        /// their snapshots. _deleted holds table and id pairs.
        /// </summary>
        private readonly List<Entry> _created = new List<Entry>();
        private readonly List<Entry> _loaded = new List<Entry>();
        private readonly List<KeyValuePair<string, long>> _deleted = new List<KeyValuePair<string, long>>();

        protected UnitOfWorkBase()
        {
            // The connection is only created here; Use opens it for each statement.
            Connection = new NpgsqlConnection(ConnectionString);
        }

        public NpgsqlConnection Connection { get; private set; }

        /// <summary>Referenced entities read for navigation properties, by type and id.</summary>
        internal readonly Dictionary<string, object> References = new Dictionary<string, object>();

        /// <summary>Runs the action on the open connection (opening and closing it around the action when it is closed).</summary>
        public TResult Use<TResult>(Func<NpgsqlConnection, TResult> action)
        {
            // During SaveChanges the connection is already open, so nested calls run inside the
            // transaction and leave the connection open.
            if (Connection.State == System.Data.ConnectionState.Open)
                return action(Connection);
            Connection.Open();
            try
            {
                return action(Connection);
            }
            finally
            {
                Connection.Close();
            }
        }

        /// <summary>True when the entity is new or loaded here and not deleted.</summary>
        public bool IsTracked(object entity)
        {
            // Entries are compared by reference. An entity removed by TrackDeleted or Forget
            // counts as untracked.
            return _created.Any(x => x.Entity == entity) || _loaded.Any(x => x.Entity == entity);
        }

        internal void TrackCreated(DomainObject entity, EntityMap map)
        {
            _created.Add(new Entry(entity, map));
        }

        internal void TrackLoaded(DomainObject entity, EntityMap map)
        {
            // The snapshot holds the column values at load time; SaveChanges compares against it
            // to find changed columns.
            _loaded.Add(new Entry(entity, map) { Snapshot = map.Values(entity) });
        }

        internal void TrackDeleted(DomainObject entity, string table)
        {
            // An entity created and deleted before any save is simply dropped, so no SQL is run
            // for it.
            if (_created.RemoveAll(x => x.Entity == entity) > 0)
                return;
            _loaded.RemoveAll(x => x.Entity == entity);
            // The loaded entry goes, so its edits are not written. Id 0 means the row was never
            // stored. A repeated delete of the same table and id is queued only once.
            if (entity.Id != 0 && !_deleted.Any(x => x.Key == table && x.Value == entity.Id))
                _deleted.Add(new KeyValuePair<string, long>(table, entity.Id));
        }

        internal void Forget(string table, ICollection<long> ids)
        {
            // Used after an immediate DELETE, so SaveChanges does not later update or re-track
            // rows that are gone. Only entries whose table matches and whose Id is in the list are
            // dropped.
            _created.RemoveAll(x => x.Map.Table == table && ids.Contains(x.Entity.Id));
            _loaded.RemoveAll(x => x.Map.Table == table && ids.Contains(x.Entity.Id));
        }

        public virtual void SaveChanges()
        {
            Use(connection =>
            {
                using (var transaction = connection.BeginTransaction())
                {
                    // Keyed by instance identity, so only these exact objects count as inserted.
                    var inserted = new HashSet<object>(ReferenceComparer.Instance);
                    foreach (var entry in _created)
                    {
                        // Runs before reading the columns, so a reference to an entity inserted
                        // earlier in this loop gets its new id. A referenced entity must therefore
                        // be created before the one that refers to it.
                        entry.Map.SyncForeignKeys(entry.Entity, inserted);
                        var columns = entry.Map.Columns;
                        var parameters = new DynamicParameters();
                        for (int i = 0; i < columns.Length; i++)
                            parameters.Add("p" + i, columns[i].GetValue(entry.Entity, null));
                        // With columns Name and Code on region this builds "INSERT INTO region
                        // (name, code) VALUES (@p0, @p1) RETURNING id". With no columns, DEFAULT
                        // VALUES is used.
                        var sql = columns.Length == 0
                            ? string.Format("INSERT INTO {0} DEFAULT VALUES RETURNING id", entry.Map.Table)
                            : string.Format("INSERT INTO {0} ({1}) VALUES ({2}) RETURNING id", entry.Map.Table,
                                string.Join(", ", columns.Select(c => c.Name.ToLowerInvariant())),
                                string.Join(", ", columns.Select((c, i) => "@p" + i)));
                        // The id comes back from RETURNING and is set through Set, so listeners
                        // see Id change.
                        entry.Entity.Id = connection.ExecuteScalar<long>(sql, parameters, transaction);
                        inserted.Add(entry.Entity);
                    }
                    foreach (var entry in _loaded)
                    {
                        // Loaded entities may also point at entities inserted above, so their
                        // foreign keys are synced before comparing.
                        entry.Map.SyncForeignKeys(entry.Entity, inserted);
                        var values = entry.Map.Values(entry.Entity);
                        // Boxed values are compared with Equals, index by index in Columns order.
                        // If only index 0 (name) changed, the statement is "UPDATE region SET name
                        // = @p0 WHERE id = @id".
                        var changed = Enumerable.Range(0, values.Length).Where(i => !Equals(values[i], entry.Snapshot[i])).ToList();
                        if (changed.Count == 0)
                            continue;
                        var parameters = new DynamicParameters();
                        parameters.Add("id", entry.Entity.Id);
                        foreach (var i in changed)
                            parameters.Add("p" + i, values[i]);
                        var sql = string.Format("UPDATE {0} SET {1} WHERE id = @id", entry.Map.Table,
                            string.Join(", ", changed.Select(i => entry.Map.Columns[i].Name.ToLowerInvariant() + " = @p" + i)));
                        connection.Execute(sql, parameters, transaction);
                    }
                    // Deletes run after inserts and updates.
                    foreach (var deleted in _deleted)
                        connection.Execute(string.Format("DELETE FROM {0} WHERE id = @id", deleted.Key), new { id = deleted.Value }, transaction);
                    // If any statement throws, the transaction is disposed without Commit and
                    // rolled back. The exception then leaves SaveChanges before the tracking lists
                    // below are touched.
                    transaction.Commit();
                }
                // The value only satisfies Use's Func signature.
                return 0;
            });
            // What was written is now the stored state: later changes are written by the next SaveChanges.
            foreach (var entry in _created)
                _loaded.Add(entry);
            // Created entries were copied into _loaded above, so clearing here loses none of them.
            _created.Clear();
            _deleted.Clear();
            foreach (var entry in _loaded)
                entry.Snapshot = entry.Map.Values(entry.Entity);
        }

        /// <summary>
        /// Only the connection is released. Tracked changes that were not saved are discarded.
        /// </summary>
        public virtual void Dispose()
        {
            Connection.Dispose();
        }

        /// <summary>
        /// One tracked entity with its map and, for loaded entries, its last snapshot.
        /// </summary>
        private class Entry
        {
            public Entry(DomainObject entity, EntityMap map)
            {
                Entity = entity;
                Map = map;
            }

            public DomainObject Entity { get; private set; }
            public EntityMap Map { get; private set; }
            public object[] Snapshot { get; set; }
        }

        private class ReferenceComparer : IEqualityComparer<object>
        {
            public static readonly ReferenceComparer Instance = new ReferenceComparer();
            /// <summary>
            /// Identity equality with RuntimeHelpers.GetHashCode, which stays consistent even where
            /// an entity overrides GetHashCode.
            /// </summary>
            public new bool Equals(object x, object y) { return ReferenceEquals(x, y); }
            public int GetHashCode(object obj) { return RuntimeHelpers.GetHashCode(obj); }
        }
    }

    /// <summary>
    /// The columns of a table that an entity type writes: its public settable properties of simple types whose
    /// lower-case names are columns of the table (except id), and its navigation properties X with a column x_id.
    /// </summary>
    internal class EntityMap
    {
        /// <summary>
        /// Shared by all units of work and guarded by a lock, because maps are built outside the
        /// lock.
        /// </summary>
        private static readonly Dictionary<string, EntityMap> Cache = new Dictionary<string, EntityMap>();

        private EntityMap(Type type, string table, ICollection<string> tableColumns)
        {
            Table = table;
            // Indexers and properties without both a getter and a setter are excluded.
            var properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0).ToList();
            // Id is left out because inserts take it from RETURNING and updates use it in WHERE.
            Columns = properties.Where(p => IsSimple(p.PropertyType) && p.Name != "Id"
                                            && tableColumns.Contains(p.Name.ToLowerInvariant())).ToArray();
            // A navigation X is paired with a column property X_Id. For Inspector this pairs
            // Inspectorate with Inspectorate_Id; a navigation without such a column is ignored.
            Navigations = properties.Where(p => typeof(DomainObject).IsAssignableFrom(p.PropertyType))
                .Select(p => new KeyValuePair<PropertyInfo, PropertyInfo>(p, Columns.FirstOrDefault(c => c.Name == p.Name + "_Id")))
                .Where(x => x.Value != null).ToArray();
        }

        public string Table { get; private set; }
        public PropertyInfo[] Columns { get; private set; }
        private KeyValuePair<PropertyInfo, PropertyInfo>[] Navigations { get; set; }

        public static EntityMap Get(Type type, string table, UnitOfWorkBase unitOfWork)
        {
            var key = type.FullName + "|" + table;
            lock (Cache)
            {
                EntityMap map;
                if (Cache.TryGetValue(key, out map))
                    return map;
            }
            // The lock is not held during the query. Two threads may each build an equal map for
            // the same key, and the later one is stored.
            var columns = unitOfWork.Use(c => c.Query<string>(
                "SELECT column_name FROM information_schema.columns WHERE table_schema = current_schema() AND table_name = @table",
                new { table }).ToList());
            // The table name is matched exactly against information_schema in the current schema.
            // A wrong name, or a table in another schema, throws.
            if (columns.Count == 0)
                throw new InvalidOperationException("Нет таблицы " + table);
            var result = new EntityMap(type, table, new HashSet<string>(columns));
            lock (Cache)
                Cache[key] = result;
            return result;
        }

        /// <summary>
        /// Values come in Columns order, so index i matches parameter p{i} and the snapshot index
        /// in SaveChanges.
        /// </summary>
        public object[] Values(object entity)
        {
            return Columns.Select(c => c.GetValue(entity, null)).ToArray();
        }

        /// <summary>Sets X_Id from X where X was inserted in this save (its id was not known before).</summary>
        public void SyncForeignKeys(object entity, HashSet<object> inserted)
        {
            foreach (var navigation in Navigations)
            {
                // Only targets inserted in this save are synced. Other targets keep whatever X_Id
                // already holds.
                var target = navigation.Key.GetValue(entity, null) as DomainObject;
                if (target != null && inserted.Contains(target))
                    navigation.Value.SetValue(entity, target.Id, null);
            }
        }

        private static bool IsSimple(Type type)
        {
            // Nullable types are unwrapped first, so int? counts as int. Types such as Guid are
            // not simple and are never written.
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime);
        }
    }
}
