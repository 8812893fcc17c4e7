/*
 * Specializes AbstractEditWinForm for GuardControl, adding only an empty parameterless
 * constructor.
 */
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.UI.Common.WinForms;

namespace IS.GTNExpert.UI.Stealing.WinForms
{
    public class FakeGuardControlEditWinForm : AbstractEditWinForm<GuardControl>
    {
        public FakeGuardControlEditWinForm() { }
    }
}
