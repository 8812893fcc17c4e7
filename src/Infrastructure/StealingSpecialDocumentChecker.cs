/*
 * Checks special-document number ranges and cars against the register of stolen or lost special
 * items and reports matches to the user. CheckStealingRegister turns a document type id into a
 * type code, asks the DAO about the current inspectorate and appends any matches to the shared
 * resultList. It can be called several times before ShowStealingRegister shows everything gathered
 * in one dialog and clears the list. CheckDocuments queries by a CarView and either asks the user
 * to confirm via an OK/Cancel form or stores the matching records in StealingSpecialDocumentList.
 */
using System;
using System.Collections.Generic;
using IS.GTNExpert.DAL.Stealing;
using IS.GTNExpert.DAL.Stealing.Infrastructure;
using IS.GTNExpert.DAL.Common;
using IS.GTNExpert.UI.Common;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;
using IS.GTNExpert.Core.Data.Infrastructure;
using IS.GTNExpert.Core.Data;

namespace IS.GTNExpert.UI.Stealing.Infrastructure
{
    public class StealingSpecialDocumentChecker
    {
        /// <summary>
        /// Gathers matches across CheckStealingRegister calls until ShowStealingRegister shows and
        /// clears them. It is public, so callers can also read or reset it directly.
        /// </summary>
        public List<StealingInRegisterInfo> resultList = new List<StealingInRegisterInfo>();

        public void CheckStealingRegister(long? SpecialDocumentTypeId, string Serie, int? StartNumber, int? EndNumber)
        {
           
            try
            {
                {
                    // Each check opens its own unit of work; none is shared between calls or with
                    // CheckDocuments.
                    UnitOfWorkBase unitOfWorkMain = new UnitOfWork(false);

                    StealingSpecialDocumentDAO stealingSpecialDocumentDAO = new StealingSpecialDocumentDAO(unitOfWorkMain);

                    // A null id, or one equal to none of the three constants, leaves the code as
                    // an empty string, and that is passed to the DAO unchanged.
                    string typeStr = "";

                    // The three checks are independent ifs, so if several constants matched, the
                    // last one would win.
                    if (Consts.PlatformSpecialDocumentTypeConsts.Svr == SpecialDocumentTypeId)
                    {
                        typeStr = "СВР";
                    }

                    if (Consts.PlatformSpecialDocumentTypeConsts.Psm == SpecialDocumentTypeId)
                    {
                        typeStr = "ПСМ";
                    }

                    if (Consts.PlatformSpecialDocumentTypeConsts.Grz == SpecialDocumentTypeId)
                    {
                        typeStr = "ГРЗ";
                    }

                    // The detail query runs only after this check returns true, with the same
                    // inspectorate, series, range and type arguments.
                    if (stealingSpecialDocumentDAO.IsSubtypeInOperation(Current.Inspectorate_Id, Serie, StartNumber, EndNumber, typeStr))
                    {                        
                        List<StealingInRegisterInfo> findList = stealingSpecialDocumentDAO.GetStealingInRegisterInfo(Current.Inspectorate_Id, Serie, StartNumber, EndNumber, typeStr);

                        if (findList.Count != 0)
                        {
                            AddInResultList(resultList, findList);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // The error is shown to the user and not rethrown; entries already in resultList
                // stay there.
                MdiManager.ShowMessage("Ошибка при проверке по реестру похищенной/утраченной спецпродукции. " + exc.Message);
            }
        }        
               
        /// <summary>
        /// Appends every found item in order. Items already present from earlier calls are not
        /// de-duplicated, so checking the same range twice lists it twice.
        /// </summary>
        private static void AddInResultList(List<StealingInRegisterInfo> resultList, List<StealingInRegisterInfo> findList)
        {
            try
            {
                if (findList.Count > 0)
                {
                    foreach (StealingInRegisterInfo item in findList)
                    {
                        resultList.Add(item);
                    }
                }
            }
            catch
            {
            }
        }
        public void ShowStealingRegister()
        {
            try
            {
                // With nothing gathered, no dialog is shown at all.
                if (resultList.Count > 0)
                {
                    string message = "";

                    foreach (StealingInRegisterInfo item in resultList)
                    {
                        string doc = "";
                        // The type code picks which fields identify the document; an unknown code
                        // leaves doc empty.
                        if (item.Type == "ГРЗ")
                        {
                            doc = item.GrzSerie + " " + item.GrzNumber;
                        }
                        if (item.Type == "СВР")
                        {
                            doc = item.SvrSerie + " " + item.SVRNumber;
                        }
                        if (item.Type == "ПСМ")
                        {
                            doc = item.CurrentPSM;
                        }
                        // The GRZ number is zero-padded to four characters, so 7 becomes "0007",
                        // while 12345 stays as is. The date uses the current culture's short date
                        // format.
                        message += "\r\nНа спецпродукцию " + "(" + item.Type + ": " + doc + ") имеется зарегистрированная " + " техника " +
                                   "\r\nВладелец: " + item.PersonName + "; Наименование: " + item.CarName + "\r\nГРЗ серия: " + item.GrzSerie + "; ГРЗ номер: " + item.GrzNumber.ToString().PadLeft(4, '0') +
                                   "; Дата регистрации: " + item.RegistrationDate.ToShortDateString() + "\r\n";
                    }

                    MessageWinForm form = new MessageWinForm(message);
                    form.ShowDialog();
                    // The list is cleared only after the modal dialog closes. An exception while
                    // building the text skips the clear and keeps the matches.
                    resultList.Clear();
                }

            }
            catch (Exception exc)
            {
                MdiManager.ShowMessage("Ошибка при проверке по реестру похищенной/утраченной спецпродукции. " + exc.Message);
            }
        }

        /// <summary>
        /// Set only when CheckDocuments runs with needToShowForm false. Otherwise it keeps its
        /// earlier value, or null if never set.
        /// </summary>
        public List<StealingSpecialDocument> StealingSpecialDocumentList;

        /// <summary>
        /// Returns true when the car has no register messages. When messages exist, it returns the
        /// user's OK (true) or Cancel (false) if the form is shown, and false otherwise.
        /// </summary>
        public bool CheckDocuments(CarView carView, bool needToShowForm)
        {
            try
            {
                StealingSpecialDocumentDAO dao = new StealingSpecialDocumentDAO(new UnitOfWork(false));
                List<string> messages = dao.GetStealingByCarView(carView);

                if (!needToShowForm)
                {                    
                    // Filled before the message count is checked, so it is refreshed even when no
                    // messages are found.
                    StealingSpecialDocumentList = dao.GetStealingSDByCarView(carView);                
                }

                if (messages.Count == 0)
                { 
                    return true; 
                }
                if (needToShowForm)
                {
                    System.Windows.Forms.Form form = new MessageWinFormOkCancel(CreateMessage(messages));
                    form.ShowDialog();
                    resultList.Clear();

                    if (form.DialogResult == System.Windows.Forms.DialogResult.OK)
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
                        return false;
                    }
            }
            catch(Exception exc)
            {
                MdiManager.ShowMessage("Ошибка при проверке по реестру похищенной/утраченной спецпродукции. " + exc.Message);
                return true;
            }
        }

        /// <summary>
        /// Each message is prefixed with a line break, so ["a","b"] gives "\r\na\r\nb" and an empty
        /// list gives "".
        /// </summary>
        private string CreateMessage(List<string> data)
        {
            string s = "";
            foreach (string item in data)
            {
                s += "\r\n" + item;
            }
            return s;
        }       
    }
}
