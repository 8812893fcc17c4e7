using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Core.Data.Consts.WorkOnLine;
using IS.GTNExpert.DAL.Common;
using IS.GTNExpert.DAL.NSI;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.Platform.DAL.Common;
using IS.GTNExpert.UI.Common.ViewModels;

namespace IS.GTNExpert.UI.NSI.WinForms
{
    /// <summary>
    /// Справочник лиц для выбора: физические лица, юридические лица, владельцы удостоверений или лица своей инспекции
    /// (вид передаётся первым параметром, WorkOnLinePersonTypeEnum).
    /// </summary>
    public class SelectedPersonDataWinForm : Form, IExecutableDataForm<PersonView>
    {
        private readonly TextBox filterEdit = new TextBox { Dock = DockStyle.Fill };
        private readonly DataGridView grid = new DataGridView
        {
            Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            AutoGenerateColumns = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, RowHeadersVisible = false
        };
        private List<PersonView> persons = new List<PersonView>();

        public SelectedPersonDataWinForm()
        {
            Text = "Выбор лица";
            Width = 760;
            Height = 480;
            StartPosition = FormStartPosition.CenterParent;

            var filterPanel = new TableLayoutPanel { Dock = DockStyle.Top, Height = 30, ColumnCount = 2 };
            filterPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            filterPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            filterPanel.Controls.Add(new Label { Text = "Поиск по наименованию:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            filterPanel.Controls.Add(filterEdit, 1, 0);
            filterEdit.TextChanged += (s, e) => ApplyFilter();

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            var btnCancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel };
            var btnOk = new Button { Text = "Выбрать", DialogResult = DialogResult.OK };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOk);
            AcceptButton = btnOk;
            CancelButton = btnCancel;

            // Double-clicking a header (RowIndex -1) is ignored; double-clicking a row closes the
            // form with OK.
            grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) DialogResult = DialogResult.OK; };

            // The grid is added first so that the top filter panel and the bottom buttons take
            // their edges and the grid fills the rest.
            Controls.Add(grid);
            Controls.Add(filterPanel);
            Controls.Add(buttons);
        }

        public PersonView SelectedPerson
        {
            // Null when no row is current, for example when the filter matches nobody.
            get { return grid.CurrentRow == null ? null : grid.CurrentRow.DataBoundItem as PersonView; }
        }

        private void AddColumn(string field, string caption)
        {
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = field, HeaderText = caption });
        }

        /// <summary>
        /// Загружает лиц выбранного вида. 
        /// </summary>
        private void LoadPersons(object[] properties)
        {
            // A missing first parameter, or one that is not a WorkOnLinePersonTypeEnum, means
            // Person.
            var kind = properties != null && properties.Length > 0 && properties[0] is WorkOnLinePersonTypeEnum
                ? (WorkOnLinePersonTypeEnum)properties[0]
                : WorkOnLinePersonTypeEnum.Person;
            // Every kind except Company lists physical persons, including certificate holders and
            // persons of the own inspectorate.
            bool physical = kind != WorkOnLinePersonTypeEnum.Company;

            using (var unitOfWork = new UnitOfWork())
            {
                // The whole view is read and filtered in memory, and the list is built before the
                // unit of work is disposed.
                persons = new PersonViewDAO(unitOfWork).GetAll()
                    .Where(p => p.IsPhysical == physical)
                    .Where(p => kind != WorkOnLinePersonTypeEnum.FromInspectorate || p.Inspectorate_Id == Current.Inspectorate_Id)
                    .OrderBy(p => FullName(p))
                    .ToList();
            }

            // The columns depend on the kind, so they are rebuilt on every load.
            grid.Columns.Clear();
            if (physical)
            {
                AddColumn("Surname", "Фамилия");
                AddColumn("Firstname", "Имя");
                AddColumn("Middlename", "Отчество");
                grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "BirthDate", HeaderText = "Дата рождения", DefaultCellStyle = { Format = "dd.MM.yyyy" } });
            }
            else
            {
                AddColumn("Name", "Наименование");
                AddColumn("Inn", "ИНН");
            }
            AddColumn("Address", "Адрес");
            Text = physical ? "Выбор физического лица" : "Выбор юридического лица";
            // Applies the current filter text to the new list.
            ApplyFilter();
        }

        private static string FullName(PersonView p)
        {
            // Companies go by Name; persons by surname, first name and middle name with blanks
            // skipped. For example "Ivanov", null, "Petrovich" gives "Ivanov Petrovich".
            return !p.IsPhysical
                ? p.Name ?? ""
                : string.Join(" ", new[] { p.Surname, p.Firstname, p.Middlename }.Where(x => !string.IsNullOrWhiteSpace(x)));
        }

        private void ApplyFilter()
        {
            // An empty filter shows everyone. Otherwise a person matches on a case-insensitive
            // substring of the full name or of Name.
            var text = filterEdit.Text.Trim();
            grid.DataSource = persons
                .Where(p => text == "" || FullName(p).IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0
                                       || (p.Name ?? "").IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0)
                .ToList();
        }

        /// <summary>
        /// Показывает справочник и передаёт выбранное лицо. При закрытии без выбора режим SelectModal получает null,
        /// прочие режимы не вызываются (их обработчики ждут лицо).
        /// </summary>
        public void Execute(DataFormExecuteType executeType, AfterExecuteAction<PersonView> action, params object[] properties)
        {
            LoadPersons(properties);
            // Cancel, or OK with no current row, yields null.
            PersonView chosen = ShowDialog() == DialogResult.OK ? SelectedPerson : null;
            // The form is disposed here, so an instance can run Execute once.
            Dispose();
            if (action != null && (chosen != null || executeType == DataFormExecuteType.SelectModal))
                action(chosen);
        }

        public void Execute(DataFormExecuteType executeType, AfterExecuteActionList<PersonView> actionList, object[] properties, bool withList)
        {
            LoadPersons(properties);
            PersonView chosen = ShowDialog() == DialogResult.OK ? SelectedPerson : null;
            Dispose();
            // The list callback is always called, with an empty list when nothing was chosen.
            if (actionList != null)
                actionList(chosen == null ? new List<PersonView>() : new List<PersonView> { chosen });
        }
    }
}
