using System;

namespace IS.GTNExpert.Core.Data.Infrastructure.ParamQuery
{
    /// <summary>Query of the deprivations: a page (start is 1-based, limit rows), all or one person's.</summary>
    public class GibddDeprivationByPersonQueryParam
    {
        public int start { get; set; }
        public int limit { get; set; }
        public bool IsByPerson { get; set; }
        public string Surname { get; set; }
        public string Firstname { get; set; }
        public string Middlename { get; set; }
        public DateTime? PersonBirthDate { get; set; }
    }
}
