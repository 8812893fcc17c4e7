/*
 * Closes the generic edit form base over Core.Data.Stealing, adding no members.
 */
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.UI.Common.WinForms;
using IS.GTNExpert.UI.Stealing.Views;

namespace IS.GTNExpert.UI.Stealing.WinForms
{
    public class FakeStealingEditWinForm :  AbstractEditWinForm<Core.Data.Stealing>
    {
    }
}
