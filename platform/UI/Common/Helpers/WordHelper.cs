using System;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using IS.GTNExpert.UI.Common.ViewModels;

namespace IS.GTNExpert.UI.Common.Helpers
{
    /// <summary>
    /// Printing through the Word print templates (.docx in the templates folder): a copy of the template is filled, field by
    /// field at the bookmark of the field's name, saved and opened.
    /// </summary>
    public static class WordHelper
    {
        // What OpenWorkbook hands out: the filled copy and its path.
        private class Session
        {
            public string Path;
            public WordprocessingDocument Document;
        }

        /// <summary>The path of the last filled document.</summary>
        public static string LastDocumentPath { get; private set; }

        public static object OpenWorkbook()
        {
            return new Session();
        }

        /// <summary>Copies the template named by printType (a file name; ".docx" is added when it has no extension) to a temp
        /// file and opens it for filling.</summary>
        public static object GetDoc(object printType, ref object wb)
        {
            var session = (Session)(wb ?? (wb = new Session()));
            var name = printType.ToString();
            if (!System.IO.Path.HasExtension(name))
                name += ".docx";
            var template = ReportHelper.FindTemplate(name);
            session.Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(),
                System.IO.Path.GetFileNameWithoutExtension(name) + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".docx");
            File.Copy(template, session.Path, true);
            session.Document = WordprocessingDocument.Open(session.Path, true);
            return session.Document;
        }

        public static void SetTemplate(object doc, object wb, string field, string value)
        {
            var document = (WordprocessingDocument)doc;
            var start = document.MainDocumentPart.Document.Body.Descendants<BookmarkStart>().FirstOrDefault(x => x.Name == field);
            if (start == null)
                return;
            // The bookmark's old text (the runs up to its end in the same paragraph) gives way to the value, in the first run's format.
            RunProperties format = null;
            var next = start.NextSibling();
            while (next != null && !(next is BookmarkEnd && ((BookmarkEnd)next).Id.Value == start.Id.Value))
            {
                var following = next.NextSibling();
                var run = next as Run;
                if (run != null)
                {
                    if (format == null && run.RunProperties != null)
                        format = (RunProperties)run.RunProperties.CloneNode(true);
                    run.Remove();
                }
                next = following;
            }
            var text = new Run(new Text(value ?? "") { Space = SpaceProcessingModeValues.Preserve });
            if (format != null)
                text.PrependChild(format);
            start.InsertAfterSelf(text);
        }

        /// <summary>The width the field has in the printed form; the template's layout keeps it, so the value goes in as it is.</summary>
        public static void SetTemplate(object doc, object wb, string field, string value, int width)
        {
            SetTemplate(doc, wb, field, value);
        }

        /// <summary>Saves the filled document and opens it.</summary>
        public static void ReleaseWord(object wb)
        {
            var session = wb as Session;
            if (session == null || session.Document == null)
                return;
            session.Document.Dispose();
            session.Document = null;
            LastDocumentPath = session.Path;
            ReportHelper.OpenFile(session.Path);
        }
    }
}
