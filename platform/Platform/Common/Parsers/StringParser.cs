using System.Text.RegularExpressions;

namespace IS.GTNExpert.Platform.Common.Parsers
{
    public static class StringParser
    {
        /// <summary>Trims the text and collapses runs of spaces into one.</summary>
        public static string RemoveSpaces(string text)
        {
            if (text == null)
                return null;
            return Regex.Replace(text.Trim(), " {2,}", " ");
        }
    }
}
