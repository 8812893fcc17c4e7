using System;
using System.Windows.Forms;
using IS.GTNExpert.DAL.Common;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.Platform.DAL.Common;
using IS.GTNExpert.UI.Common;
using IS.GTNExpert.UI.Common.ViewModels;

namespace IS.GTNExpert.UI.NSI.WinForms.USMT
{
    /// <summary>
    /// Общая форма запроса на включение в реестр МСХ: поля запроса, заполненные из выбранной записи реестра
    /// (первый параметр Execute), сохраняются в свою таблицу по кнопке ОК.
    /// </summary>
    public abstract class USMTRequestEditWinForm<T> : Form, IExecutableForm<T> where T : DomainObject
    {
        private readonly TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true, Padding = new Padding(6) };
        private readonly Button btnOk = new Button { Text = "ОК", DialogResult = DialogResult.OK };
        /// <summary>
        /// AddField reads this flag when it creates each editor, so it must be set before
        /// AddFields.
        /// </summary>
        private bool readOnly;

        protected T Model { get; private set; }
        /// <summary>
        /// Valid only inside Execute; it is disposed when Execute ends.
        /// </summary>
        protected UnitOfWork UnitOfWork { get; private set; }

        protected USMTRequestEditWinForm(string caption)
        {
            Text = caption;
            Width = 560;
            Height = 420;
            StartPosition = FormStartPosition.CenterParent;
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            var btnCancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOk);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            Controls.Add(table);
            Controls.Add(buttons);
        }

        protected abstract BaseDAO<T> CreateDAO(UnitOfWork unitOfWork);

        /// <summary>Заполняет новый запрос из записи реестра (ограничение ТС или диапазон спецпродукции).</summary>
        protected abstract void Prefill(object source);

        protected abstract void AddFields();

        private void AddRow(string caption, Control editor)
        {
            table.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left }, 0, table.RowCount);
            editor.Dock = DockStyle.Fill;
            table.Controls.Add(editor, 1, table.RowCount);
            table.RowCount++;
        }

        /// <summary>Поле, привязанное к свойству запроса; format задаёт вид даты ("dd.MM.yyyy").</summary>
        protected void AddField(string caption, string property, string format = null, bool multiline = false)
        {
            var edit = new TextBox { ReadOnly = readOnly, Multiline = multiline, Height = multiline ? 60 : 20 };
            // The box writes back to Model only on validation. Null shows as empty text, and an
            // empty format means the default one.
            var binding = new Binding("Text", Model, property, true, DataSourceUpdateMode.OnValidation, "", format ?? "");
            // Clearing the box stores null in Model, not an empty string.
            binding.DataSourceNullValue = null;
            edit.DataBindings.Add(binding);
            AddRow(caption, edit);
        }

        /// <summary>Подпись без привязки (например, вид спецпродукции по его коду).</summary>
        protected void AddCaption(string caption, string value)
        {
            AddRow(caption, new TextBox { Text = value, ReadOnly = true });
        }

        public void Execute(ExecuteType executeType, T item, AfterExecuteAction<T> action = null, params object[] properties)
        {
            using (UnitOfWork = new UnitOfWork())
            {
                var dao = CreateDAO(UnitOfWork);
                // A null item always means a new request, whatever executeType is.
                bool isNew = item == null || executeType == ExecuteType.Create;
                Model = isNew ? dao.Create() : dao.GetById(item.Id);
                // Only a new request is prefilled; Edit and View show the stored values.
                if (isNew && properties != null && properties.Length > 0 && properties[0] != null)
                    Prefill(properties[0]);
                // Set before AddFields, which reads it; in View nothing can be edited or saved.
                readOnly = executeType == ExecuteType.View;
                btnOk.Enabled = !readOnly;
                AddFields();

                T saved = null;
                // Cancel, closing the window or View mode saves nothing, and action gets null.
                if (ShowDialog() == DialogResult.OK && !readOnly)
                {
                    // Pushes the pending text of the focused box into Model, because bindings
                    // update only on validation.
                    ValidateChildren();
                    try
                    {
                        UnitOfWork.SaveChanges();
                        saved = Model;
                    }
                    catch (Exception ex)
                    {
                        // After a failed save the message is shown and action gets null.
                        MdiManager.ShowMessage("Ошибка при сохранении запроса", ex);
                    }
                }
                // action runs while the unit of work is still open.
                if (action != null)
                    action(saved);
            }
            // Disposed after use, so an instance can run Execute once.
            Dispose();
        }
    }
}
