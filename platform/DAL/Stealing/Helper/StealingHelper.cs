/*
 * Turns the theft-register matches for a checked vehicle into one confirmation message. It writes
 * a header, then a blank-line-separated paragraph per StealingCarInfo, and ends with a closing
 * question; an empty list yields only the header and the question.
 */
using System;
using System.Collections.Generic;
using System.Text;
using IS.GTNExpert.DAL.Stealing.Infrastructure;

namespace IS.GTNExpert.DAL.Stealing.Helper
{
    public static class StealingHelper
    {
        /// <summary>The text shown when a checked vehicle is in the theft register (one paragraph per record).</summary>
        public static string GetMessageStealing(List<StealingCarInfo> list)
        {
            var text = new StringBuilder("Техника числится в реестре угона:");
            foreach (var item in list)
            {
                text.Append(Environment.NewLine).Append(Environment.NewLine);
                // A null DateStealing or InspectorateCode prints as nothing. Mark and CarName are
                // joined and trimmed, so a missing mark leaves just the name.
                text.AppendFormat("Инспекция № {0}; дата угона: {1:dd.MM.yyyy}; {2}", item.InspectorateCode, item.DateStealing,
                    (item.Mark + " " + item.CarName).Trim());
                // A null or empty optional field is left out entirely, label included, for the
                // plate, VIN and source alike.
                if (!string.IsNullOrEmpty(item.GrzNumber))
                    text.Append("; ГРЗ: ").Append(item.GrzNumber);
                if (!string.IsNullOrEmpty(item.VIN))
                    text.Append("; VIN: ").Append(item.VIN);
                if (!string.IsNullOrEmpty(item.ReceptFrom))
                    text.Append("; сведения получены: ").Append(item.ReceptFrom);
                // The matched numbers always go on their own line at the end of the paragraph.
                text.Append(Environment.NewLine).Append("Совпадение: ").Append(item.Matches);
            }
            text.Append(Environment.NewLine).Append(Environment.NewLine).Append("Продолжить?");
            return text.ToString();
        }
    }
}
