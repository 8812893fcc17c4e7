/*
 * Keeps the signed-in inspector and values derived from it in static properties that one call of
 * Load fills. Until then they hold their defaults: null, or 0 for Inspectorate_Id and
 * InspectorateCode. Load reads through a unit of work that is disposed when it returns, so the
 * entities it stores are no longer tracked by any open unit of work. UserRights turns the user's
 * userright rows into a case-insensitive set of "type|code" keys, and HasRight looks them up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IS.GTNExpert.Platform.Core.Data;

namespace IS.GTNExpert.Platform.DAL.Common
{
    /// <summary>The signed-in user, loaded at the start.</summary>
    public static class Current
    {
        public static Inspector Inspector { get; set; }
        public static long? Inspector_Id { get; set; }
        public static Inspectorate Inspectorate { get; set; }
        /// <summary>
        /// Not nullable, so it reads 0 before Load and never null.
        /// </summary>
        public static long Inspectorate_Id { get; set; }
        public static int InspectorateCode { get; set; }
        public static Region Region { get; set; }
        public static UserRights UserRights { get; set; }

        /// <summary>Loads the inspector with this id, its inspectorate, region and rights.</summary>
        public static void Load(long inspectorId)
        {
            // This unit of work serves only the reads below. Nothing is saved, and the connection
            // is disposed at the end of the block.
            using (var unitOfWork = new IS.GTNExpert.DAL.Common.UnitOfWork(false))
            {
                var inspector = new InspectorDAO(unitOfWork).GetById(inspectorId);
                // InspectorDAO.Fill loads Inspectorate from Inspectorate_Id, so the check fails
                // both when that id is null and when no row has it. The throw comes before any
                // property is assigned, so the previous values stay.
                if (inspector == null || inspector.Inspectorate == null)
                    throw new ApplicationException(string.Format("Инспектор с кодом {0} или его инспекция не найдены.", inspectorId));
                Inspector = inspector;
                Inspector_Id = inspector.Id;
                Inspectorate = inspector.Inspectorate;
                Inspectorate_Id = inspector.Inspectorate.Id;
                InspectorateCode = inspector.Inspectorate.Code;
                // Null when the inspectorate has no region id, and also when GetById finds no row.
                Region = inspector.Inspectorate.Region_Id.HasValue
                    ? new RegionDAO(unitOfWork).GetById(inspector.Inspectorate.Region_Id.Value)
                    : null;
                // Rights are read last. If this throws, the properties above already hold the new
                // inspector.
                UserRights = UserRights.Load(unitOfWork, inspectorId);
            }
        }
    }

    /// <summary>The rights of the signed-in user, read from the database (table userright).</summary>
    public class UserRights
    {
        private readonly HashSet<string> _rights;

        public UserRights(IEnumerable<KeyValuePair<string, string>> rights)
        {
            // Each pair becomes "type|code" in a set that ignores case, so duplicate rows
            // collapse. ("Person", "IN") is stored as "Person|IN", and HasRight("person", "in")
            // then finds it.
            _rights = new HashSet<string>(rights.Select(x => Key(x.Key, x.Value)), StringComparer.OrdinalIgnoreCase);
        }

        public static UserRights Load(UnitOfWorkBase unitOfWork, long inspectorId)
        {
            // Dapper fills RightRow from the entitytype and code columns by matching the property
            // names without regard to case.
            var rows = unitOfWork.Use(c => Dapper.SqlMapper.Query<RightRow>(c,
                "SELECT entitytype, code FROM userright WHERE inspector_id = @inspectorId", new { inspectorId }).ToList());
            return new UserRights(rows.Select(x => new KeyValuePair<string, string>(x.EntityType, x.Code)));
        }

        /// <summary>True when the user holds the right with this code (e.g. "IN") on the entity type (its class name).</summary>
        public virtual bool HasRight(string entityType, string code)
        {
            return _rights.Contains(Key(entityType, code));
        }

        private static string Key(string entityType, string code)
        {
            return entityType + "|" + code;
        }

        /// <summary>
        /// Private row shape used only by Load.
        /// </summary>
        private class RightRow
        {
            public string EntityType { get; set; }
            public string Code { get; set; }
        }
    }
}
