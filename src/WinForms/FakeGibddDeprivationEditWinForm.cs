/*
 * Makes AbstractEditWinForm over GibddDeprivation a non-generic class that adds no members.
 */
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.UI.Common.WinForms;

namespace IS.GTNExpert.UI.Stealing.WinForms
{
    public class FakeGibddDeprivationEditWinForm : AbstractEditWinForm<GibddDeprivation>
    {
    }
}
