/*
 * Closes the generic data form base over Core.Data.Stealing, adding no members.
 */
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.UI.Common.WinForms;
using IS.GTNExpert.UI.Stealing.Views;

namespace IS.GTNExpert.UI.Stealing.WinForms
{
    public class FakeStealingDataWinForm : AbstractDataWinForm<Core.Data.Stealing>
    {
    }
}
