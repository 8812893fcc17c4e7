namespace IS.GTNExpert.Platform.Core.Data.Enum
{
    /// <summary>
    /// How a list form is opened: as a register to work in, read-only, or to choose a record.
    /// </summary>
    public enum DataFormExecuteType
    {
        /// <summary>A register the user may change (add, edit, delete).</summary>
        Edit = 0,
        /// <summary>A register shown read-only.</summary>
        View = 1,
        /// <summary>A modal list to choose one record from.</summary>
        SelectModal = 2,
        /// <summary>A modal list whose choice replaces the caller's data.</summary>
        ChangeModel = 3
    }
}
