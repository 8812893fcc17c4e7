using System.Collections.Generic;

namespace IS.GTNExpert.Core.Data.Consts.Stealing
{
    /// <summary>
    /// The MSH register's kinds of special forms (StealingSpecialDocument.IsMSHLost): the edit form's
    /// combo binds its SelectedIndex to the mark, so the values are the indices of GetTypesDictionary().
    /// </summary>
    public static class StealingSpecialDocumentMSHTypeConsts
    {
        /// <summary>Written off, lost or stolen blanks.</summary>
        public const int Lost = 0;
        /// <summary>Invalid documents (withdrawn, not to be used).</summary>
        public const int Invalid = 1;

        public static Dictionary<int, string> GetTypesDictionary()
        {
            return new Dictionary<int, string>
            {
                { Lost, "Списанные, утраченные или похищенные бланки спецпродукции" },
                { Invalid, "Недействительные документы (изъятые, не подлежащие использованию)" }
            };
        }

        public static string GetTypeDescription(int type)
        {
            string description;
            return GetTypesDictionary().TryGetValue(type, out description) ? description : string.Empty;
        }
    }

    /// <summary>GibddDeprivation.PunishmentCaseType.</summary>
    public static class PunishmentCaseTypeConsts
    {
        public const int Administrative = 1;
        public const int CriminalCase = 2;
    }
}
