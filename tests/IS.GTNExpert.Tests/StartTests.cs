/*
 * Opens the main MDI window over a database holding one row in each of six registers, then clicks
 * each entry of the first menu in turn. Each click must open a single child of the expected form
 * type whose DataCollection holds exactly that one row. MdiManager.MainForm points at the window
 * only for the test and is cleared in finally. Each child is closed and disposed before the next
 * click, so MdiChildren holds one form at a time, and no message may appear.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using IS.GTNExpert.UI.Common;
using IS.GTNExpert.UI.Stealing.WinForms;
using Xunit;

namespace IS.GTNExpert.Tests
{
    public class StartTests : DbTest
    {
        [Fact]
        public void MainWindow_OpensEveryRegisterAsAChildWithItsRecords()
        {
            // One row per register, in the same order as the menu entries and the expected form
            // types.
            Sql(@"INSERT INTO stealing (inspectorate_id, grznumber, datestealing) VALUES (1, '0012 АВ 77', '2026-03-01');
                  INSERT INTO stealingspecialdocument (inspectorate_id, subtype_id, serie, startnumber, endnumber, datestealing) VALUES (1, 36, 'АВ', 1, 5, '2026-03-01');
                  INSERT INTO carconstraintregister (inspectorate_id, grznumber) VALUES (1, '0012 АВ 77');
                  INSERT INTO gibdddeprivation (inspectorate_id, surname, firstname) VALUES (1, 'Иванов', 'Пётр');
                  INSERT INTO guardcontrol (inspectorate_id, name) VALUES (1, 'Иванов Пётр');
                  INSERT INTO utmlimitationbyfssp (inspectorate_id, surname) VALUES (1, 'Иванов');");
            var expected = new[]
            {
                typeof(StealingDataWinForm), typeof(StealingSpecialDocumentDataWinForm), typeof(CarConstraintRegisterDataWinForm),
                typeof(GibddDeprivationDataWinForm), typeof(GuardControlDataWinForm), typeof(UTMLimitationByFSSPDataWinForm)
            };
            using (var main = new MainWinForm())
            {
                MdiManager.MainForm = main;
                try
                {
                    main.Show();
                    var items = ((ToolStripMenuItem)main.MainMenuStrip.Items[0]).DropDownItems;
                    // The menu must hold exactly the six register entries.
                    Assert.Equal(expected.Length, items.Count);
                    for (var i = 0; i < expected.Length; i++)
                    {
                        items[i].PerformClick();
                        var child = main.MdiChildren.Single();
                        Assert.IsType(expected[i], child);
                        // DataCollection is read by reflection so one loop serves all six form
                        // types.
                        var rows = (System.Windows.Data.CollectionView)child.GetType().GetProperty("DataCollection").GetValue(child, null);
                        Assert.Equal(1, rows.Count);
                        child.Close();
                        child.Dispose();
                    }
                    Assert.Empty(Messages);
                }
                finally
                {
                    MdiManager.MainForm = null;
                }
            }
        }
    }
}
