/*
 * Checks a car against the theft register and keeps the matches in resultList, which
 * ShowStealingIfFound then reads. One of the CheckCar overloads should run first. Every error is
 * shown to the user and swallowed. A failed check leaves resultList as it was. ShowStealingIfFound
 * returns true when the caller may go on: no matches, the user pressed OK, or an error. It returns
 * false when matches exist and no form is wanted, or the user cancels.
 */
using System.Collections.Generic;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.Common;
using IS.GTNExpert.DAL.Stealing;
using IS.GTNExpert.DAL.Stealing.Helper;
using System;
using System.Linq.Expressions;
using IS.GTNExpert.DAL.Stealing.Infrastructure;
using IS.GTNExpert.UI.Common;
using System.Windows.Forms;

namespace IS.GTNExpert.UI.Stealing.Infrastructure
{
    public class StealingCarChecker
    {
        /// <summary>
        /// Each successful check replaces the list rather than appending to it.
        /// </summary>
        public List<StealingCarInfo> resultList = new List<StealingCarInfo>();
      
        public void CheckCar(CarOperation carOperation)
        {
            try
            {
                resultList = new StealingDAO(new UnitOfWork()).GetStealingByCarOperation(carOperation);
            }
            catch (Exception ex)
            {
                MdiManager.ShowMessage("Ошибка при проверке по реестру угона. " + ex.Message);
            }
        }

        public void CheckCar(CarView carView)
        {
            try
            {
                resultList = new StealingDAO(new UnitOfWork()).GetStealingByCarView(carView, false);
            }
            catch (Exception ex)
            {
                MdiManager.ShowMessage("Ошибка при проверке по реестру угона. " + ex.Message);
            }
        }

        public bool ShowStealingIfFound(bool needToShowForm)
        {
            try
            {
                if (resultList.Count == 0)
                {
                    return true;
                }

                if (needToShowForm)
                {
                    Form form = new MessageWinFormOkCancel(CreateMessage());
                    form.ShowDialog();
                    // The list is cleared after the dialog, so a second call without a new check
                    // returns true and shows nothing.
                    resultList.Clear();
                    if (form.DialogResult == DialogResult.OK)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // Matches exist but no form is wanted, so the caller is blocked and the list
                    // is kept.
                    return false;
                }
            }
            catch (Exception ex)
            {
                MdiManager.ShowMessage("Ошибка при проверке по реестру угона. " + ex.Message);
                // An error does not block the caller.
                return true;
            }
        }

        private string CreateMessage()
        {
            string outstr = "";
            try
            {
                // If building the text fails, the dialog is shown with an empty message.
                outstr = StealingHelper.GetMessageStealing(resultList);
            }
            catch (Exception ex)
            {
                MdiManager.ShowMessage("Ошибка при проверке по реестру угона. " + ex.Message);
            }
            return outstr;
        }
    }
}
