using System;
using System.Collections.Generic;

namespace IS.GTNExpert.Platform.Common
{
    public static class ExceptionHelper
    {
        /// <summary>The messages of the exception and of all its inner exceptions, one per line.</summary>
        public static string GetFullMessage(this Exception exception)
        {
            var messages = new List<string>();
            for (var e = exception; e != null; e = e.InnerException)
                messages.Add(e.Message);
            return string.Join(Environment.NewLine, messages);
        }
    }
}
