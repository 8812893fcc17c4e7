using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using IS.GTNExpert.Platform.Common.Parsers;

namespace IS.GTNExpert.UI.Common.ViewModels
{
    public static class ReportHelper
    {
        /// <summary>Copies the named template to a new file in the temp folder, opens it and returns its path.</summary>
        public static string CreateDocument(string templateFileName)
        {
            var template = FindTemplate(templateFileName);
            var path = Path.Combine(Path.GetTempPath(),
                Path.GetFileNameWithoutExtension(templateFileName) + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + Path.GetExtension(templateFileName));
            File.Copy(template, path, true);
            OpenFile(path);
            return path;
        }

        /// <summary>The template file: in the folder of the TemplatesPath setting ("templates" by default) under the working
        /// folder, else under the program's folder or one of its parents.</summary>
        public static string FindTemplate(string fileName)
        {
            var folder = ConfigurationManager.AppSettings["TemplatesPath"];
            if (string.IsNullOrEmpty(folder))
                folder = "templates";
            var path = Path.Combine(Path.GetFullPath(folder), fileName);
            if (File.Exists(path))
                return path;
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                path = Path.Combine(dir.FullName, folder, fileName);
                if (File.Exists(path))
                    return path;
            }
            throw new FileNotFoundException("Не найден шаблон " + fileName, fileName);
        }

        /// <summary>Opens the file with the program the system has for it; where there is none, nothing happens.</summary>
        public static void OpenFile(string path)
        {
            try
            {
                Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>The text without commas (when remove is set), e.g. for addresses printed in a line.</summary>
        public static string RemoveCommas(string text, bool remove)
        {
            if (!remove || text == null)
                return text;
            return StringParser.RemoveSpaces(text.Replace(",", " "));
        }
    }
}
