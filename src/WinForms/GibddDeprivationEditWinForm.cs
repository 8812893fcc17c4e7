/*
 * Edit form for a deprivation record from GIBDD materials. The constructor lays out a three-pair
 * EditFormLayout: person, case and licence fields bound to the record, inspector labels bound to
 * the view model, a plain WinForms grid of articles, and buttons that call the view model. The
 * handlers read _editViewModel, which exists only after CreateEditViewModel. That method fills the
 * case-type combo, loads the article rows, applies read-only mode, and sets the binding sources
 * last. SetViewByTypePunishment changes captions and hides the handed-in licence fields for a
 * criminal case. Adding or removing an article changes the view model's collection and then
 * rebuilds the grid's list from it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Core.Data.Consts.Stealing;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.UI.Common.ViewModels;
using IS.GTNExpert.UI.Common.WinControls;
using IS.GTNExpert.UI.NSI.WinForms;
using IS.GTNExpert.UI.Stealing.ViewModels;
using IS.GTNExpert.UI.Stealing.Views;

namespace IS.GTNExpert.UI.Stealing.WinForms
{
    /// <summary>
    /// Лишение по материалам ГИБДД
    /// </summary>
    public class GibddDeprivationEditWinForm : FakeGibddDeprivationEditWinForm, IGibddDeprivationEditView
    {
        /// <summary>
        /// Null until CreateEditViewModel runs. Every button and combo handler dereferences it when
        /// it fires.
        /// </summary>
        private GibddDeprivationEditViewModel _editViewModel;
        private readonly BindingSource modelBindingSource = new BindingSource();
        private readonly BindingSource viewModelBindingSource = new BindingSource();
        private readonly BindingSource articleBindingSource = new BindingSource();
        /// <summary>
        /// Three caption/editor pairs per row, which gives six table columns.
        /// </summary>
        private readonly EditFormLayout layout = new EditFormLayout(3);
        private readonly EditFormButtonsControl editFormButtonsControl1 = new EditFormButtonsControl();
        private readonly ComboBoxEdit cbTypeCase = new ComboBoxEdit();
        private readonly TextEdit teCourtOrderNumber = new TextEdit();
        private readonly CurrentDateEdit deActivateDate = new CurrentDateEdit();
        private readonly CurrentDateEdit deDeliveryDate = new CurrentDateEdit();
        private readonly CheckEdit ceDeposited = new CheckEdit();
        private readonly CurrentDateEdit deDepositedDate = new CurrentDateEdit();
        /// <summary>
        /// The plain WinForms grid, fully qualified because the namespace also holds a grid class
        /// of that name.
        /// </summary>
        private readonly System.Windows.Forms.DataGridView gvArticles = new System.Windows.Forms.DataGridView();
        private readonly Button btnSelectOwner = new Button { Text = "Выбрать владельца...", AutoSize = true };
        private readonly Button btnAddArticle = new Button { Text = "Добавить статью", AutoSize = true };
        private readonly Button btnRemoveArticle = new Button { Text = "Удалить статью", AutoSize = true };
        private readonly Button btnPrintPerson = new Button { Text = "Уведомление лицу", AutoSize = true };
        private readonly Button btnPrintGibdd = new Button { Text = "Уведомление в ГИБДД", AutoSize = true };

        public GibddDeprivationEditWinForm()
        {
            layout.Add("Фамилия", new TextEdit(), modelBindingSource, "Surname");
            layout.Add("Имя", new TextEdit(), modelBindingSource, "Firstname");
            layout.Add("Отчество", new TextEdit(), modelBindingSource, "Middlename");
            layout.Add("Дата рождения", new CurrentDateEdit(), modelBindingSource, "BirthDate");
            // The button sits in a field cell with an empty caption.
            layout.Add("", btnSelectOwner);
            // The five person fields fill cells 0 to 4. Since 5 % 3 = 2, the cell moves to 6, and
            // the case fields start a row.
            layout.NewRow();
            // Unbound: its items and selection come from the view model's TypeCase keys in
            // CreateEditViewModel.
            layout.Add("Вид наказания", cbTypeCase);
            layout.Add("Номер постановления", teCourtOrderNumber, modelBindingSource, "CourtOrderNumber");
            layout.Add("Дата вступления в силу", deActivateDate, modelBindingSource, "ActivateDate");
            layout.Add("Дата сдачи УТМ", deDeliveryDate, modelBindingSource, "DeliveryDate");
            // A null month count shows as an empty box.
            layout.Add("Срок лишения, мес.", new TextEdit(), modelBindingSource, "DeprivationMonthCount").DataBindings[0].NullValue = "";
            layout.Add("Дата окончания срока", new CurrentDateEdit(), modelBindingSource, "EndDate");
            // The article fields start at cell 12, so the grid spans two pairs (cells 12 and 13)
            // and its buttons take cell 14. It has no binding; RefreshArticles gives it rows.
            layout.Add("Статьи", gvArticles, null, null, 2);
            var articleButtons = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.TopDown };
            articleButtons.Controls.AddRange(new Control[] { btnAddArticle, btnRemoveArticle });
            layout.Add("", articleButtons);
            layout.Add("УТМ серия", new TextEdit(), modelBindingSource, "CertificateSerie");
            layout.Add("УТМ номер", new TextEdit(), modelBindingSource, "CertificateNumber");
            layout.Add("Дата выдачи УТМ", new CurrentDateEdit(), modelBindingSource, "CertificateIssueDate");
            layout.Add("Категории", new TextEdit(), modelBindingSource, "CertificateCategories");
            layout.Add("Особые отметки", new TextEdit(), modelBindingSource, "CertificateSpecialNotes");
            layout.Add("Кем выдано УТМ", new TextEdit(), modelBindingSource, "CertificateIssuedBy");
            layout.Add("Изъятое УТМ выдано", ceDeposited, modelBindingSource, "IsDepositedCertificateIssued");
            layout.Add("Дата выдачи изъятого УТМ", deDepositedDate, modelBindingSource, "DepositedCertificateIssueDate");
            // The licence fields end at cell 22, so the cell moves to 24 and the note gets a full
            // row with a span of 3.
            layout.NewRow();
            layout.Add("Примечание", new MemoEdit(), modelBindingSource, "Note", 3);
            // Label editors bind Text instead of EditValue; these show view model values, not
            // record fields.
            layout.Add("Инспектор", new Label { AutoSize = true }, viewModelBindingSource, "InspectorName");
            layout.Add("Инспекция", new Label { AutoSize = true }, viewModelBindingSource, "InspectorateNumber");
            var printButtons = new FlowLayoutPanel { AutoSize = true };
            printButtons.Controls.AddRange(new Control[] { btnPrintPerson, btnPrintGibdd });
            layout.Add("Печать", printButtons);

            gvArticles.Height = 110;
            gvArticles.AutoGenerateColumns = false;
            gvArticles.AllowUserToAddRows = false;
            // AutoGenerateColumns is off, so only these two columns show, read from each
            // GibddDeprivationArticle's Article and DeprivationMonthCount.
            gvArticles.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Статья", DataPropertyName = "Article", Width = 200 });
            gvArticles.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Срок, мес.", DataPropertyName = "DeprivationMonthCount", Width = 80 });

            btnSelectOwner.Click += (s, e) => _editViewModel.SelectOwnerPerson();
            btnAddArticle.Click += (s, e) => AddArticle();
            btnRemoveArticle.Click += (s, e) => RemoveArticle();
            // Both notices are printed from the record as it currently stands in the view model.
            btnPrintPerson.Click += (s, e) => _editViewModel.PrintDeprivationNotificationPerson(_editViewModel.Model);
            btnPrintGibdd.Click += (s, e) => _editViewModel.PrintDeprivationNotificationGibdd(_editViewModel.Model);
            // Only unticking with a date already set clears the date; ticking changes nothing
            // else. The null test skips changes made before a view model exists.
            ceDeposited.CheckedChanged += (s, e) =>
            {
                // Unticking the flag clears its date too.
                if (_editViewModel != null && !ceDeposited.Checked && _editViewModel.Model.DepositedCertificateIssueDate != null)
                    _editViewModel.ClearDepositedCertificateIssueDate();
            };

            editFormButtonsControl1.Dock = DockStyle.Bottom;
            Controls.Add(layout);
            Controls.Add(editFormButtonsControl1);
            ClientSize = new System.Drawing.Size(980, 560);
            Text = "Лишение по материалам ГИБДД";
        }

        protected override IAbstractEditViewModel<GibddDeprivation> CreateEditViewModel(ExecuteType executeType, GibddDeprivation item, object[] properties)
        {
            _editViewModel = new GibddDeprivationEditViewModel(executeType, item, this);

            // The key list lets an item's index map to its key both ways, through IndexOf here and
            // ElementAt in the handler.
            cbTypeCase.Properties.Items.AddRange(_editViewModel.TypeCase.Keys.ToList());
            // A current value that isn't among the keys gives -1, so nothing is selected. This
            // runs before the handler is attached, so the initial selection isn't written back.
            cbTypeCase.SelectedIndex = _editViewModel.TypeCase.Keys.ToList().IndexOf(_editViewModel.TypeCasePunishment);
            cbTypeCase.SelectedIndexChanged += (s, e) =>
            {
                if (cbTypeCase.SelectedIndex >= 0)
                    _editViewModel.TypeCasePunishment = _editViewModel.TypeCase.Keys.ElementAt(cbTypeCase.SelectedIndex);
            };

            // Loads the article rows before read-only mode and the bindings are applied.
            RefreshArticles();
            layout.SetReadOnly(_editViewModel.IsReadOnly);
            gvArticles.ReadOnly = _editViewModel.IsReadOnly;
            // Owner and article edits are barred in read-only mode.
            btnSelectOwner.Enabled = btnAddArticle.Enabled = btnRemoveArticle.Enabled = !_editViewModel.IsReadOnly;
            // The notices print in every mode: their panel stays enabled on a read-only layout.
            btnPrintPerson.Parent.Enabled = btnPrintPerson.Enabled = btnPrintGibdd.Enabled = true;
            editFormButtonsControl1.ViewModel = _editViewModel;
            // Binding sources are filled last, so every editor bound in the constructor picks up
            // the record.
            modelBindingSource.DataSource = _editViewModel.Model;
            viewModelBindingSource.DataSource = _editViewModel;
            return _editViewModel;
        }

        /// <summary>
        /// Administrative case: a ruling with its date of taking effect and the licence handed in;
        /// criminal case: a sentence, with no handed-in licence to give back.
        /// </summary>
        public void SetViewByTypePunishment(int type)
        {
            // Any type other than PunishmentCaseTypeConsts.CriminalCase gets the administrative
            // layout.
            bool criminal = type == PunishmentCaseTypeConsts.CriminalCase;
            layout.CaptionOf(teCourtOrderNumber).Text = criminal ? "Номер приговора суда" : "Номер постановления";
            layout.CaptionOf(deActivateDate).Text = criminal ? "Дата вступления приговора в силу" : "Дата вступления в силу";
            // SetVisible hides each editor along with its caption.
            layout.SetVisible(ceDeposited, !criminal);
            layout.SetVisible(deDepositedDate, !criminal);
        }

        public IExecutableDataForm<PersonView> SelectedPersonDataWinForm
        {
            // Each read returns a new person selection form.
            get { return new SelectedPersonDataWinForm(); }
        }

        private void RefreshArticles()
        {
            // ToList makes a separate list of the wrapped models, which doesn't track the
            // collection. So every change must call this again to be seen.
            articleBindingSource.DataSource = _editViewModel.GibddDeprivationArticleObservableCollection.Select(x => x.Model).ToList();
            gvArticles.DataSource = articleBindingSource;
        }

        private void AddArticle()
        {
            // The collection creates the new article itself, and the grid list is then rebuilt to
            // show it.
            _editViewModel.GibddDeprivationArticleObservableCollection.Add();
            RefreshArticles();
        }

        private void RemoveArticle()
        {
            // An empty grid has no current item, and then nothing is removed.
            var article = articleBindingSource.Current as GibddDeprivationArticle;
            if (article == null) return;
            var articles = _editViewModel.GibddDeprivationArticleObservableCollection;
            // The wrapper is found by reference to the model shown in the grid. That model came
            // from the last rebuild, so its wrapper is in the collection.
            articles.Remove(articles.First(x => x.Model == article));
            RefreshArticles();
        }
    }
}
