using IS.GTNExpert.Core.Data;
using IS.GTNExpert.UI.Common.WinForms;

namespace IS.GTNExpert.UI.Stealing.WinForms
{
    /// <summary>
    /// Closes the generic base over StealingSpecialDocument so the edit form has a non-generic base class.
    /// </summary>
    public class FakeStealingSpecialDocumentEditWinForm : AbstractEditWinForm<StealingSpecialDocument>
    {
    }
}
