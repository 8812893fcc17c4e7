namespace IS.GTNExpert.Core.Data.Consts.WorkOnLine
{
    /// <summary>Which persons the person list offers.</summary>
    public enum WorkOnLinePersonTypeEnum
    {
        /// <summary>Physical persons.</summary>
        Person,
        /// <summary>Juridical persons.</summary>
        Company,
        /// <summary>Physical persons holding a licence.</summary>
        CardOwner,
        /// <summary>Physical persons of the current inspectorate.</summary>
        FromInspectorate
    }
}
