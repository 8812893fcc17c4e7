/*
 * Builds a list form's tool bar and grid in code rather than in a designer. Column makes read-only
 * grid columns. Build registers one top bar and four dock controls with the bar manager, and it
 * orders the columns with the optional IsDeleted tick first. It puts a row-count summary on the
 * caller's first column, links the grid view and control, and adds the controls to the form in
 * dock order. The grid is editable only when the tick column is present.
 */
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using IS.GTNExpert.UI.Common.WinControls;

namespace IS.GTNExpert.UI.Stealing.WinForms
{
    /// <summary>
    /// Lays out a list form the way StealingDataWinForm's designer does: a tool bar on top and the
    /// grid filling the rest, with the "Удалить" tick column first.
    /// </summary>
    internal static class DataFormLayout
    {
        public static GridColumn Column(string caption, string fieldName, int width = 100)
        {
            // Dots are removed from the name, so a field path like Car.Mark gives colCarMark.
            var column = new GridColumn { Caption = caption, FieldName = fieldName, Name = "col" + fieldName.Replace(".", ""), Visible = true, Width = width };
            // Columns made here can't be edited, so in an editable view only the tick column takes
            // input.
            column.OptionsColumn.AllowEdit = false;
            return column;
        }

        public static void Build(Form form, DataBarManager bmData, DataGridControl gcData, IS.GTNExpert.UI.Common.WinControls.DataGridView gvData, bool withDeleteTick, params GridColumn[] columns)
        {
            // Layout is suspended while the controls are assembled, and ResumeLayout(false) on the
            // last line lifts it without forcing an immediate layout pass.
            form.SuspendLayout();
            var bar = new Bar { BarName = "Tools", DockCol = 0, DockRow = 0, DockStyle = BarDockStyle.Top, Text = "Tools" };
            var top = new BarDockControl { CausesValidation = false, Dock = DockStyle.Top, Size = new System.Drawing.Size(900, 29) };
            var bottom = new BarDockControl { CausesValidation = false, Dock = DockStyle.Bottom, Size = new System.Drawing.Size(900, 0) };
            var left = new BarDockControl { CausesValidation = false, Dock = DockStyle.Left, Size = new System.Drawing.Size(0, 530) };
            var right = new BarDockControl { CausesValidation = false, Dock = DockStyle.Right, Size = new System.Drawing.Size(0, 530) };
            bmData.Bars.AddRange(new[] { bar });
            bmData.DockControls.Add(top);
            bmData.DockControls.Add(bottom);
            bmData.DockControls.Add(left);
            bmData.DockControls.Add(right);
            bmData.Form = form;

            var all = new System.Collections.Generic.List<GridColumn>();
            if (withDeleteTick)
                all.Add(new GridColumn { Caption = "Удалить", FieldName = "IsDeleted", Name = "colIsDelete", Visible = true, Width = 60 });
            all.AddRange(columns);
            // With the tick column, IsDeleted gets index 0 and the caller's columns get 1, 2 and
            // so on; without it, they start at 0.
            for (int i = 0; i < all.Count; i++)
                all[i].VisibleIndex = i;
            gvData.Columns.AddRange(all.ToArray());
            // The count goes on the caller's first column, not on the tick column, and shows in
            // the footer as "Кол-во: n". With no caller columns there is no summary.
            if (columns.Length > 0)
                columns[0].Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
                    new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, columns[0].FieldName, "Кол-во: {0}")});
            gvData.GridControl = gcData;
            gvData.Name = "gvData";
            // Editing is on only when the tick column exists, because every other column has
            // AllowEdit off.
            gvData.OptionsBehavior.Editable = withDeleteTick;
            gvData.OptionsBehavior.ReadOnly = false;
            gvData.OptionsView.ShowFooter = true;

            gcData.Dock = DockStyle.Fill;
            gcData.MainView = gvData;
            gcData.MenuManager = bmData;
            gcData.Name = "gcData";
            gcData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvData });

            form.ClientSize = new System.Drawing.Size(900, 560);
            // The grid is added first so it docks last and fills whatever space the bar dock
            // controls leave.
            form.Controls.Add(gcData);
            form.Controls.Add(left);
            form.Controls.Add(right);
            form.Controls.Add(bottom);
            form.Controls.Add(top);
            form.ResumeLayout(false);
        }
    }
}
