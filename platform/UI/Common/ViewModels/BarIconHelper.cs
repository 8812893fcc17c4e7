using System;
using System.Drawing;
using System.IO;

namespace IS.GTNExpert.UI.Common.ViewModels
{
    public static class BarIconHelper
    {
        /// <summary>The image at this path under the program's folder (e.g. "/Images/Icons32/add2_32.png"), or null when the file is not there.</summary>
        public static Image GetGlyph(string path)
        {
            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path.TrimStart('/', '\\'));
            if (!File.Exists(file))
                return null;
            using (var stream = File.OpenRead(file))
                return new Bitmap(Image.FromStream(stream));
        }
    }
}
