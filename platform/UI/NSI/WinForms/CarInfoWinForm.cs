using System;
using System.Windows.Forms;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.UI.Common.ViewModels;

namespace IS.GTNExpert.UI.NSI.WinForms
{
    /// <summary>
    /// Сведения о зарегистрированной машине (только просмотр).
    /// </summary>
    public class CarInfoWinForm : Form, IExecutableForm<CarView>
    {
        public void Execute(ExecuteType executeType, CarView item, AfterExecuteAction<CarView> action = null, params object[] properties)
        {
            // With no car, no form is shown and action is never called.
            if (item == null)
                return;
            Text = "Сведения о машине";
            Width = 520;
            Height = 480;
            StartPosition = FormStartPosition.CenterParent;

            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true, Padding = new Padding(6) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            // A missing date shows as an empty field.
            Func<DateTime?, string> date = d => d.HasValue ? d.Value.ToString("dd.MM.yyyy") : "";
            // Caption and value pairs, shown one per row in this order.
            var fields = new[]
            {
                new[] { "Наименование", item.Name }, new[] { "Марка", item.Mark }, new[] { "Год выпуска", Convert.ToString(item.IssueYear) },
                new[] { "VIN", item.VIN }, new[] { "Цвет", item.Color }, new[] { "Заводской номер", item.WorkNumber },
                new[] { "Номер двигателя", item.EngineNumber }, new[] { "Номер КПП", item.TransmissionNumber },
                new[] { "Номер основного ведущего моста", item.MainAxleNumber }, new[] { "Номера иных мостов", item.OtherAxleNumbers },
                new[] { "Гос. рег. знак", item.GrzFull }, new[] { "СВР", item.SvrSerie + " " + item.SvrNumber },
                new[] { "ПСМ", item.PsmSerie + " " + item.PsmNumber }, new[] { "Владелец", item.OwnerName },
                new[] { "Адрес владельца", item.OwnerAddress }, new[] { "Дата регистрации", date(item.RegistrationDate) },
                new[] { "Состоит на учёте", item.IsActive ? "да" : "нет" }, new[] { "Инспекция", item.InspectorateName }
            };
            foreach (var field in fields)
            {
                // RowCount is the next free row; it is raised only after both cells are placed.
                table.Controls.Add(new Label { Text = field[0], AutoSize = true, Anchor = AnchorStyles.Left }, 0, table.RowCount);
                // Null values show as empty text.
                table.Controls.Add(new TextBox { ReadOnly = true, Dock = DockStyle.Fill, Text = field[1] ?? "" }, 1, table.RowCount);
                table.RowCount++;
            }

            var btnClose = new Button { Text = "Закрыть", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            CancelButton = btnClose;
            // Docking order matters: the button, added last, takes the bottom edge first and the
            // table fills the rest.
            Controls.Add(table);
            Controls.Add(btnClose);
            ShowDialog();
            // The form is disposed after the dialog, so an instance can run Execute once.
            Dispose();
            // A view-only form returns nothing, so action always gets null.
            if (action != null)
                action(null);
        }
    }
}
