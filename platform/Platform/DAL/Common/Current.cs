using System;
using IS.GTNExpert.Platform.Core.Data;

namespace IS.GTNExpert.Platform.DAL.Common
{
    // CONTRACT (filled in by the data layer): the signed-in user, loaded at the start.
    public static class Current
    {
        public static Inspector Inspector { get; set; }
        public static long? Inspector_Id { get; set; }
        public static Inspectorate Inspectorate { get; set; }
        public static long Inspectorate_Id { get; set; }
        public static int InspectorateCode { get; set; }
        public static Region Region { get; set; }
        public static UserRights UserRights { get; set; }

        /// <summary>Loads the inspector with this id, its inspectorate, region and rights.</summary>
        public static void Load(long inspectorId) { throw new NotImplementedException(); }
    }

    // CONTRACT: the rights of the signed-in user, read from the database.
    public class UserRights
    {
        /// <summary>True when the user holds the right with this code (e.g. "IN") on the entity type (its class name).</summary>
        public virtual bool HasRight(string entityType, string code) { throw new NotImplementedException(); }
    }
}
