using IS.GTNExpert.DAL.Common;
using IS.GTNExpert.DAL.Stealing;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.UI.NSI.WinForms.USMT
{
    public class USMTUnavailableDocumentsEditWinForm : USMTSpecialDocumentRequestEditWinForm<USMTUnavailableDocuments>
    {
        public USMTUnavailableDocumentsEditWinForm()
            : base("Запрос на включение в реестр МСХ: недействительная спецпродукция")
        {
        }

        protected override BaseDAO<USMTUnavailableDocuments> CreateDAO(UnitOfWork unitOfWork)
        {
            return new USMTUnavailableDocumentsDAO(unitOfWork);
        }
    }
}
