/*
 * Empty edit form for UTMLimitationByFSSP records; all of its behaviour comes from
 * AbstractEditWinForm.
 */
#region

using IS.GTNExpert.Core.Data;
using IS.GTNExpert.UI.Common.WinForms;

#endregion

namespace IS.GTNExpert.UI.Stealing.WinForms
{
    public class FakeUTMLimitationByFSSPEditWinForm : AbstractEditWinForm<UTMLimitationByFSSP>
    {
        public FakeUTMLimitationByFSSPEditWinForm()
        {
        }
    }
}
