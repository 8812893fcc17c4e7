namespace IS.GTNExpert.Platform.Core.Data.Enum
{
    /// <summary>
    /// How an edit form is opened. The modules name the same three modes under several names
    /// (older and newer ones), so those names are aliases of one value.
    /// </summary>
    public enum ExecuteType
    {
        /// <summary>A new record.</summary>
        Create = 0,
        New = Create,
        Add = Create,
        Insert = Create,
        EtAdd = Create,
        NewObject = Create,

        /// <summary>An existing record, editable.</summary>
        Update = 1,

        /// <summary>An existing record, read-only.</summary>
        View = 2,
        Read = View,
        EtRead = View,

        /// <summary>A new record filled from an existing one.</summary>
        Copy = 3
    }
}
