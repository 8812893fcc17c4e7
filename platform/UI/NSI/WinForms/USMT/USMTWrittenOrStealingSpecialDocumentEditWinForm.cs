using IS.GTNExpert.DAL.Common;
using IS.GTNExpert.DAL.Stealing;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.UI.NSI.WinForms.USMT
{
    public class USMTWrittenOrStealingSpecialDocumentEditWinForm : USMTSpecialDocumentRequestEditWinForm<USMTWrittenOrStealingSpecialDocument>
    {
        public USMTWrittenOrStealingSpecialDocumentEditWinForm()
            : base("Запрос на включение в реестр МСХ: списанная или похищенная спецпродукция")
        {
        }

        protected override BaseDAO<USMTWrittenOrStealingSpecialDocument> CreateDAO(UnitOfWork unitOfWork)
        {
            return new USMTWrittenOrStealingSpecialDocumentDAO(unitOfWork);
        }
    }
}
