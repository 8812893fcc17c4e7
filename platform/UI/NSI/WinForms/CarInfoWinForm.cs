using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.UI.Common.ViewModels;

namespace IS.GTNExpert.UI.NSI.WinForms
{
    /// <summary>
    /// Сведения о зарегистрированной машине (только просмотр): все простые поля CarView с русскими подписями.
    /// </summary>
    public class CarInfoWinForm : Form, IExecutableForm<CarView>
    {
        private static readonly Dictionary<string, string> Captions = new Dictionary<string, string>
        {
            { "Name", "Наименование" }, { "CarName", "Наименование" }, { "Mark", "Марка" }, { "MarkName", "Марка" },
            { "IssueYear", "Год выпуска" }, { "VIN", "VIN" }, { "WorkNumber", "Заводской номер" },
            { "EngineNumber", "Номер двигателя" }, { "TransmissionNumber", "Номер КПП" },
            { "MainAxleNumber", "Номер основного ведущего моста" }, { "OtherAxleNumber", "Номер иного моста" },
            { "Color", "Цвет" }, { "GrzNumber", "Гос. рег. знак" }, { "GrzSerie", "Серия ГРЗ" },
            { "RegistrationDate", "Дата регистрации" }, { "OwnerName", "Владелец" }, { "PersonName", "Владелец" },
            { "OwnerAddress", "Адрес владельца" }, { "PsmSerie", "Серия ПСМ" }, { "PsmNumber", "Номер ПСМ" },
            { "SvrSerie", "Серия СВР" }, { "SvrNumber", "Номер СВР" }, { "InspectorateName", "Инспекция" }
        };

        public void Execute(ExecuteType executeType, CarView item, AfterExecuteAction<CarView> action = null, params object[] properties)
        {
            if (item == null)
                return;
            Text = "Сведения о машине";
            Width = 520;
            Height = 480;
            StartPosition = FormStartPosition.CenterParent;

            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true, Padding = new Padding(6) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            foreach (var property in item.GetType().GetProperties())
            {
                var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                if (property.Name == "Id" || property.Name.EndsWith("_Id") || property.GetIndexParameters().Length > 0
                    || !(type.IsPrimitive || type == typeof(string) || type == typeof(DateTime) || type == typeof(decimal)))
                    continue;
                var value = property.GetValue(item, null);
                string caption;
                table.Controls.Add(new Label { Text = Captions.TryGetValue(property.Name, out caption) ? caption : property.Name, AutoSize = true, Anchor = AnchorStyles.Left }, 0, table.RowCount);
                table.Controls.Add(new TextBox { ReadOnly = true, Dock = DockStyle.Fill, Text = value is DateTime ? ((DateTime)value).ToString("dd.MM.yyyy") : Convert.ToString(value) }, 1, table.RowCount);
                table.RowCount++;
            }

            var btnClose = new Button { Text = "Закрыть", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            CancelButton = btnClose;
            Controls.Add(table);
            Controls.Add(btnClose);
            ShowDialog();
            Dispose();
            if (action != null)
                action(null);
        }
    }
}
