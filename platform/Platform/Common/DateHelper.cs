using System;

namespace IS.GTNExpert.Platform.Common
{
    public static class DateHelper
    {
        /// <summary>The earliest date the register accepts; older or unreadable dates are replaced by it.</summary>
        public static DateTime GtnBeginDate
        {
            get { return new DateTime(1990, 1, 1); }
        }
    }
}
