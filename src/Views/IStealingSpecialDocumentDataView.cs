/*
 * Declares the view contract for the stolen special-document list: the generic data view plus an
 * import file path and two report forms opened from it.
 */
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.UI.Common.ViewModels;
using Microsoft.Office.Interop.Excel;

namespace IS.GTNExpert.UI.Stealing.Views
{
    public interface IStealingSpecialDocumentDataView : IDataView<StealingSpecialDocument>
    {
        string GetImportPath();
        IExecutableForm<Platform.Core.Data.USMTUnavailableDocuments> CreateUSMTUnavailableDocuments { get; }
        IExecutableForm<Platform.Core.Data.USMTWrittenOrStealingSpecialDocument> CreateUSMTWrittenOrStealingSpecialDocument { get; }
    }
}
