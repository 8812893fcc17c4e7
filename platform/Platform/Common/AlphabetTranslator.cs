using System.Text;

namespace IS.GTNExpert.Platform.Common
{
    /// <summary>
    /// Replaces the Latin letters that look like Cyrillic ones by those Cyrillic letters (series typed in the wrong layout).
    /// </summary>
    public class AlphabetTranslator
    {
        private const string Latin = "ABCEHKMOPTXYabcehkmoptxy";
        private const string Cyrillic = "АВСЕНКМОРТХУавсенкмортху";

        public string TranslateLatinToCyrillic(string text)
        {
            if (text == null)
                return null;
            var result = new StringBuilder(text.Length);
            foreach (var c in text)
            {
                var i = Latin.IndexOf(c);
                result.Append(i >= 0 ? Cyrillic[i] : c);
            }
            return result.ToString();
        }
    }
}
