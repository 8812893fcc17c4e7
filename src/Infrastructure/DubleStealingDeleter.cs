/*
 * Counts duplicate theft-register records, asks the user whether to delete them and deletes them
 * only on a Yes answer. Each StealingDAO call gets its own new UnitOfWork. The message text
 * depends on the current inspectorate code. Code 0 reports across all inspectorates, and any other
 * code names that inspectorate.
 */
using IS.GTNExpert.DAL.Common;
using IS.GTNExpert.DAL.Stealing;
using IS.GTNExpert.Platform.Common;
using IS.GTNExpert.Platform.DAL.Common;
using IS.GTNExpert.UI.Common;
using System.Windows;

namespace IS.GTNExpert.UI.Stealing.Infrastructure
{
    public static class DubleStealingDeleter
    {
        public static void DeleteDublStealing()
        {
            var countDubl = new StealingDAO(new UnitOfWork()).GetDublicatQuantity();
            // The dialog is always shown, even when the count is zero, so the user is told there
            // is nothing to delete.
            if (YesDelete(countDubl, CreateMessage(countDubl)))
            {
                new StealingDAO(new UnitOfWork()).DeleteDublicateStealing();
            }
        }

        private static bool YesDelete(int countDubl, string message)
        {
            // The dialog is shown before the count is tested. With no duplicates the box has only
            // an OK button, whose result is never Yes, and the count check also blocks deletion.
            return ShowModalWindow(countDubl, message) == MessageBoxResult.Yes && countDubl > 0;
        }

        /// <summary>
        /// The button set follows the count: YesNo when there is something to delete, OK when there
        /// is nothing.
        /// </summary>
        private static MessageBoxResult ShowModalWindow(int countDubl, string message)
        {
            //Если есть дубликаты
            if (countDubl > 0)
            {
                return MdiManager.ShowMessage(message, "Количество дубликатов", MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
            }
            else
            {
                return MdiManager.ShowMessage(message, 
                                              "Количество дубликатов", MessageBoxButton.OK,
                                              MessageBoxImage.Asterisk);
            }
        }

        private static string CreateMessage(int countDubl)
        {
            //По центральному офису и россельхознадзору
            if (Current.Inspectorate.Code == 0)
            {
                return CreateMessageForMainInspectorate(countDubl);
            }
            else//По инспекциям
            {
                return CreateMessageForRayon(countDubl);
            }
        }

        /// <summary>
        /// For inspectorate 12 with 3 duplicates, this yields the question naming inspection 12 and
        /// the count 3.
        /// </summary>
        private static string CreateMessageForRayon(int countDubl)
        {
            if (countDubl > 0)
            {
                return "По инспекции № " + Current.Inspectorate.Code.ToString()
                        + " найдено дубликатов " + countDubl.ToString() + " штук, удалить?";
            }
            else
            {
                return "По инспекции № " + Current.Inspectorate.Code.ToString() + " дубликатов не найдено.";
            }
        }

        private static string CreateMessageForMainInspectorate(int countDubl)
        {
            if (countDubl > 0)
            {
                return "По всем инспекциям найдено дубликатов " + countDubl.ToString() + "штук,  удалить?";
            }
            else
            {
                return "По всем инспекциям  дубликатов не найдено.";
            }
        }
    }
}
