/*
 * Marks the edit view of a stealing special document; it adds no members to IEditView.
 */
using IS.GTNExpert.UI.Common.ViewModels;

namespace IS.GTNExpert.UI.Stealing.Views
{
    public interface IStealingSpecialDocumentEditView : IEditView
    {
    }
}
