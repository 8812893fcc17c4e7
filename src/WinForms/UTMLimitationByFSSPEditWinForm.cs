/*
 * Edit form for a UTMLimitationByFSSP record, binding the name, birth date, court order number,
 * start and end dates and note editors to the model through a BindingSource. CreateEditViewModel
 * builds the view model and may pre-fill the name and birth date from a person loaded by the
 * PersonView constructor. It then connects the view model to the buttons control, binds the model
 * and sets every editor's read-only state from the view model. When the form is editable, a Plus
 * button on the surname editor sends clicks to the view model's person selection;
 * SelectedPersonDataWinForm supplies the picker form.
 */
using DevExpress.XtraGrid.Columns;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.Common;
using IS.GTNExpert.DAL.NSI;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.Platform.DAL.Common;
using IS.GTNExpert.UI.Common.ViewModels;

using IS.GTNExpert.UI.NSI.WinForms;
using IS.GTNExpert.UI.Stealing.ViewModels;
using IS.GTNExpert.UI.Stealing.Views;

using IS.GTNExpert.UI.Common.WinControls;


namespace IS.GTNExpert.UI.Stealing.WinForms
{
    ///<summary>
    ///  редактирование записи УТМ
    ///</summary>
    public class UTMLimitationByFSSPEditWinForm : FakeUTMLimitationByFSSPEditWinForm, IUTMLimitationByFSSPEditView
    {
        
        #region Поля приватные

        /// <summary>
        /// Set only by the PersonView constructor; stays null with the parameterless one, so
        /// CreateEditViewModel then leaves the model's name fields unchanged.
        /// </summary>
        private PhysicalPerson _person;

        #endregion

        #region Элементы формы

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private AutoCompleteEdit surnameEdit;
        private AutoCompleteEdit firstnameEdit;
        private AutoCompleteEdit middlenameEdit;
        private CurrentDateEdit birthDateEdit;
        private CurrentDateEdit activateDateEdit;
        private CurrentDateEdit endDateEdit;
        private DevExpress.XtraEditors.MemoEdit noteEdit;
        private DataTextEdit courtOrderNumberEdit;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem29;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem35;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private EditFormButtonsControl editFormButtonsControl1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private System.Windows.Forms.BindingSource modelBindingSource;

        #endregion

        #region Конструкторы

        ///<summary>
        /// конструктор
        ///</summary>
        public UTMLimitationByFSSPEditWinForm()
        {
            // Must run before SetMandatory, because it creates the editors that SetMandatory
            // receives.
            InitializeComponent();
            
            Common.MdiManager.SetMandatory(surnameEdit);
            Common.MdiManager.SetMandatory(firstnameEdit);

        }
        // этот конструктор создает запись с начальными значениями из физического лица, выбранного в ДК
        
        ///<summary>
        /// конструктор
        ///</summary>
        ///<param name="person"> предопределенное лицо (для новой записи) </param>
        public UTMLimitationByFSSPEditWinForm(PersonView person)
        {
            // The unit of work is disposed before the form is built. A null person throws at
            // person.Id, and a record that is not a PhysicalPerson throws InvalidCastException.
            using (UnitOfWork unitOfWork = new UnitOfWork(false))
            {
                _person = (PhysicalPerson)new PersonDAO(unitOfWork).GetById(person.Id);
            }
            // Same order as the parameterless constructor: create the controls first, then mark
            // surname and first name as mandatory.
            InitializeComponent();
            Common.MdiManager.SetMandatory(surnameEdit);
            Common.MdiManager.SetMandatory(firstnameEdit);
        }
        #endregion
        #region Реализация абстрактных методов

        /// <summary>
        /// создает ViewModel для редактирования 
        /// </summary>
        protected override IAbstractEditViewModel<UTMLimitationByFSSP> CreateEditViewModel(ExecuteType executeType,
            UTMLimitationByFSSP item, params object[] properties)
        {
            
            //Создаем ViewModel редактирования данных
            UTMLimitationByFSSPEditViewModel viewModel = new UTMLimitationByFSSPEditViewModel(executeType, item, this);

            // присваиваем реквизиты физического лица, выбранного в ДК добавления записи
            if (_person != null)
            {
                // Only these four fields are copied, and they overwrite whatever the incoming item
                // held. This happens before the binding below, so the editors show the pre-filled
                // values.
                viewModel.Model.Surname = _person.Surname;
                viewModel.Model.Firstname = _person.Firstname;
                viewModel.Model.Middlename = _person.Middlename;
                viewModel.Model.BirthDate = _person.BirthDate;
            } 

            editFormButtonsControl1.ViewModel = viewModel;
            // Replaces the design-time type placeholder with the live model instance.
            modelBindingSource.DataSource = viewModel.Model;

            //for read only forms: Биндим ReadOnly-поля
            surnameEdit.Properties.ReadOnly = viewModel.IsReadOnly;
            // Each editor takes the same read-only flag as the surname editor, so a read-only form
            // cannot change any bound field.
            firstnameEdit.Properties.ReadOnly = viewModel.IsReadOnly;
            middlenameEdit.Properties.ReadOnly = viewModel.IsReadOnly;
            birthDateEdit.Properties.ReadOnly = viewModel.IsReadOnly;
            courtOrderNumberEdit.Properties.ReadOnly = viewModel.IsReadOnly;
            activateDateEdit.Properties.ReadOnly = viewModel.IsReadOnly;
            endDateEdit.Properties.ReadOnly = viewModel.IsReadOnly;
            noteEdit.Properties.ReadOnly = viewModel.IsReadOnly;
            // The Plus button and its handler are added only for editable forms. They are appended
            // beside the Combo button created in InitializeComponent.
            if (!viewModel.IsReadOnly)
            { surnameEdit.Properties.Buttons.Add(
                                         new DevExpress.XtraEditors.Controls.
                                         EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)
                                         { IsDefaultButton = true });
                surnameEdit.ButtonClick += DropdownAddButtonClickEventHandler; }

            // The base form receives this view model.
            return viewModel;
        }

        /// <summary>
        /// обработчик нажатия кнопки + (добавления) в поле фамилии
        /// </summary>
        public void DropdownAddButtonClickEventHandler(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The Kind check ignores clicks on the surname editor's Combo button, so only Plus
            // starts person selection.
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)
                (_viewModel as UTMLimitationByFSSPEditViewModel).SelectOwnerPerson();
        }

        /// <summary>  Форма выбора физического лица  </summary>
        public IExecutableDataForm<PersonView> SelectedPersonDataWinForm
        {
            // Returns a new picker form on every read.
            get { return new SelectedPersonDataWinForm(); }
        }
        #endregion

        #region Код дизайнера формы

        /// <summary>
        /// освобождает используемые ресурсы
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only on an explicit dispose, then lets the base form
            // release the rest.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: every BeginInit is paired with an EndInit, so property setup is
        /// applied in one batch. The binding source starts typed as UTMLimitationByFSSP until
        /// CreateEditViewModel gives it a real model.
        /// </summary>
        private void InitializeComponent()
        {
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            surnameEdit = new AutoCompleteEdit();
            modelBindingSource = new System.Windows.Forms.BindingSource();
            firstnameEdit = new AutoCompleteEdit();
            middlenameEdit = new AutoCompleteEdit();
            birthDateEdit = new CurrentDateEdit();
            activateDateEdit = new CurrentDateEdit();
            endDateEdit = new CurrentDateEdit();
            noteEdit = new DevExpress.XtraEditors.MemoEdit();
            courtOrderNumberEdit = new DataTextEdit();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem29 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem35 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            editFormButtonsControl1 = new EditFormButtonsControl();
            ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)surnameEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)modelBindingSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize)firstnameEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)middlenameEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)birthDateEdit.Properties.VistaTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)birthDateEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)activateDateEdit.Properties.VistaTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)activateDateEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)endDateEdit.Properties.VistaTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)endDateEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)noteEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)courtOrderNumberEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem29).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem35).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem6).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem7).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem8).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem9).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).BeginInit();
            SuspendLayout();
            // 
            // layoutControl1
            // 
            layoutControl1.Controls.Add(surnameEdit);
            layoutControl1.Controls.Add(firstnameEdit);
            layoutControl1.Controls.Add(middlenameEdit);
            layoutControl1.Controls.Add(birthDateEdit);
            layoutControl1.Controls.Add(activateDateEdit);
            layoutControl1.Controls.Add(endDateEdit);
            layoutControl1.Controls.Add(noteEdit);
            layoutControl1.Controls.Add(courtOrderNumberEdit);
            layoutControl1.Dock = System.Windows.Forms.DockStyle.Top;
            layoutControl1.Location = new System.Drawing.Point(0, 0);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1287, 245, 250, 350);
            layoutControl1.OptionsFocus.AllowFocusControlOnActivatedTabPage = true;
            layoutControl1.OptionsFocus.AllowFocusControlOnLabelClick = true;
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new System.Drawing.Size(740, 139);
            layoutControl1.TabIndex = 4;
            layoutControl1.Text = "layoutControl1";
            // 
            // surnameEdit
            // 
            surnameEdit.AutoCompleteTypeCode = "Surname";
            surnameEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", modelBindingSource, "Surname", true));
            surnameEdit.Location = new System.Drawing.Point(61, 12);
            surnameEdit.Name = "surnameEdit";
            surnameEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            surnameEdit.Properties.Sorted = true;
            surnameEdit.Size = new System.Drawing.Size(131, 20);
            surnameEdit.StyleController = layoutControl1;
            surnameEdit.TabIndex = 62;
            // 
            // modelBindingSource
            // 
            modelBindingSource.DataSource = typeof(UTMLimitationByFSSP);
            // 
            // firstnameEdit
            // 
            firstnameEdit.AutoCompleteTypeCode = "Name";
            firstnameEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", modelBindingSource, "Firstname", true));
            firstnameEdit.Location = new System.Drawing.Point(220, 12);
            firstnameEdit.Name = "firstnameEdit";
            firstnameEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            firstnameEdit.Properties.Sorted = true;
            firstnameEdit.Size = new System.Drawing.Size(140, 20);
            firstnameEdit.StyleController = layoutControl1;
            firstnameEdit.TabIndex = 61;
            // 
            // middlenameEdit
            // 
            middlenameEdit.AutoCompleteTypeCode = "Middlename";
            middlenameEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", modelBindingSource, "Middlename", true));
            middlenameEdit.Location = new System.Drawing.Point(418, 12);
            middlenameEdit.Name = "middlenameEdit";
            middlenameEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            middlenameEdit.Properties.Sorted = true;
            middlenameEdit.Size = new System.Drawing.Size(126, 20);
            middlenameEdit.StyleController = layoutControl1;
            middlenameEdit.TabIndex = 60;
            // 
            // birthDateEdit
            // 
            birthDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", modelBindingSource, "BirthDate", true));
            birthDateEdit.EditValue = null;
            birthDateEdit.Location = new System.Drawing.Point(633, 12);
            birthDateEdit.Name = "birthDateEdit";
            birthDateEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            birthDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            birthDateEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            birthDateEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            birthDateEdit.Properties.MinValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            birthDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            birthDateEdit.Size = new System.Drawing.Size(95, 20);
            birthDateEdit.StyleController = layoutControl1;
            birthDateEdit.TabIndex = 59;
            // 
            // activateDateEdit
            // 
            activateDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", modelBindingSource, "ActivateDate", true));
            activateDateEdit.EditValue = null;
            activateDateEdit.Location = new System.Drawing.Point(501, 36);
            activateDateEdit.Name = "activateDateEdit";
            activateDateEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            activateDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            activateDateEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            activateDateEdit.Properties.MinValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            activateDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            activateDateEdit.Size = new System.Drawing.Size(227, 20);
            activateDateEdit.StyleController = layoutControl1;
            activateDateEdit.TabIndex = 58;
            // 
            // endDateEdit
            // 
            endDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", modelBindingSource, "EndDate", true));
            endDateEdit.EditValue = null;
            endDateEdit.Location = new System.Drawing.Point(501, 60);
            endDateEdit.Name = "endDateEdit";
            endDateEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            endDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            endDateEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            endDateEdit.Properties.MinValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            endDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            endDateEdit.Size = new System.Drawing.Size(227, 20);
            endDateEdit.StyleController = layoutControl1;
            endDateEdit.TabIndex = 57;
            // 
            // noteEdit
            // 
            noteEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", modelBindingSource, "Note", true));
            noteEdit.Location = new System.Drawing.Point(78, 84);
            noteEdit.Name = "noteEdit";
            noteEdit.Size = new System.Drawing.Size(650, 43);
            noteEdit.StyleController = layoutControl1;
            noteEdit.TabIndex = 54;
            // 
            // courtOrderNumberEdit
            // 
            courtOrderNumberEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", modelBindingSource, "CourtOrderNumber", true));
            courtOrderNumberEdit.Location = new System.Drawing.Point(155, 36);
            courtOrderNumberEdit.Name = "courtOrderNumberEdit";
            courtOrderNumberEdit.Size = new System.Drawing.Size(205, 20);
            courtOrderNumberEdit.StyleController = layoutControl1;
            courtOrderNumberEdit.TabIndex = 50;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                layoutControlItem29,
                layoutControlItem35,
                layoutControlItem4,
                layoutControlItem6,
                layoutControlItem7,
                layoutControlItem8,
                layoutControlItem9,
                layoutControlItem5,
                emptySpaceItem1});
            layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Size = new System.Drawing.Size(740, 139);
            layoutControlGroup1.Text = "Root";
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem29
            // 
            layoutControlItem29.Control = courtOrderNumberEdit;
            layoutControlItem29.CustomizationFormText = "Номер постановления суда";
            layoutControlItem29.Location = new System.Drawing.Point(0, 24);
            layoutControlItem29.Name = "layoutControlItem29";
            layoutControlItem29.Size = new System.Drawing.Size(352, 24);
            layoutControlItem29.Text = "Номер постановления суда";
            layoutControlItem29.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            layoutControlItem29.TextSize = new System.Drawing.Size(138, 13);
            layoutControlItem29.TextToControlDistance = 5;
            // 
            // layoutControlItem35
            // 
            layoutControlItem35.Control = noteEdit;
            layoutControlItem35.CustomizationFormText = "Примечание";
            layoutControlItem35.Location = new System.Drawing.Point(0, 72);
            layoutControlItem35.MinSize = new System.Drawing.Size(155, 20);
            layoutControlItem35.Name = "layoutControlItem35";
            layoutControlItem35.Size = new System.Drawing.Size(720, 47);
            layoutControlItem35.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem35.Text = "Примечание";
            layoutControlItem35.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            layoutControlItem35.TextSize = new System.Drawing.Size(61, 13);
            layoutControlItem35.TextToControlDistance = 5;
            // 
            // layoutControlItem4
            // 
            layoutControlItem4.Control = endDateEdit;
            layoutControlItem4.CustomizationFormText = "Дата окончания срока";
            layoutControlItem4.Location = new System.Drawing.Point(352, 48);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Size = new System.Drawing.Size(368, 24);
            layoutControlItem4.Text = "Дата окончания действия";
            layoutControlItem4.TextSize = new System.Drawing.Size(134, 13);
            // 
            // layoutControlItem6
            // 
            layoutControlItem6.Control = birthDateEdit;
            layoutControlItem6.CustomizationFormText = "Дата рождения";
            layoutControlItem6.Location = new System.Drawing.Point(536, 0);
            layoutControlItem6.Name = "layoutControlItem6";
            layoutControlItem6.Size = new System.Drawing.Size(184, 24);
            layoutControlItem6.Text = "Дата рождения";
            layoutControlItem6.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            layoutControlItem6.TextSize = new System.Drawing.Size(80, 13);
            layoutControlItem6.TextToControlDistance = 5;
            // 
            // layoutControlItem7
            // 
            layoutControlItem7.Control = middlenameEdit;
            layoutControlItem7.CustomizationFormText = "Отчество";
            layoutControlItem7.Location = new System.Drawing.Point(352, 0);
            layoutControlItem7.Name = "layoutControlItem7";
            layoutControlItem7.Size = new System.Drawing.Size(184, 24);
            layoutControlItem7.Text = "Отчество";
            layoutControlItem7.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            layoutControlItem7.TextSize = new System.Drawing.Size(49, 13);
            layoutControlItem7.TextToControlDistance = 5;
            // 
            // layoutControlItem8
            // 
            layoutControlItem8.Control = firstnameEdit;
            layoutControlItem8.CustomizationFormText = "Имя";
            layoutControlItem8.Location = new System.Drawing.Point(184, 0);
            layoutControlItem8.Name = "layoutControlItem8";
            layoutControlItem8.Size = new System.Drawing.Size(168, 24);
            layoutControlItem8.Text = "Имя";
            layoutControlItem8.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            layoutControlItem8.TextSize = new System.Drawing.Size(19, 13);
            layoutControlItem8.TextToControlDistance = 5;
            // 
            // layoutControlItem9
            // 
            layoutControlItem9.Control = surnameEdit;
            layoutControlItem9.CustomizationFormText = "Фамилия";
            layoutControlItem9.Location = new System.Drawing.Point(0, 0);
            layoutControlItem9.Name = "layoutControlItem9";
            layoutControlItem9.Size = new System.Drawing.Size(184, 24);
            layoutControlItem9.Text = "Фамилия";
            layoutControlItem9.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            layoutControlItem9.TextSize = new System.Drawing.Size(44, 13);
            layoutControlItem9.TextToControlDistance = 5;
            // 
            // layoutControlItem5
            // 
            layoutControlItem5.Control = activateDateEdit;
            layoutControlItem5.CustomizationFormText = "Дата вступления в силу";
            layoutControlItem5.Location = new System.Drawing.Point(352, 24);
            layoutControlItem5.Name = "layoutControlItem5";
            layoutControlItem5.Size = new System.Drawing.Size(368, 24);
            layoutControlItem5.Text = "Дата вступления в силу";
            layoutControlItem5.TextSize = new System.Drawing.Size(134, 13);
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            emptySpaceItem1.Location = new System.Drawing.Point(0, 48);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(352, 24);
            emptySpaceItem1.Text = "emptySpaceItem1";
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // editFormButtonsControl1
            // 
            editFormButtonsControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            editFormButtonsControl1.Location = new System.Drawing.Point(0, 135);
            editFormButtonsControl1.MaximumSize = new System.Drawing.Size(20000, 36);
            editFormButtonsControl1.MinimumSize = new System.Drawing.Size(0, 36);
            editFormButtonsControl1.Name = "editFormButtonsControl1";
            editFormButtonsControl1.Size = new System.Drawing.Size(740, 36);
            editFormButtonsControl1.TabIndex = 5;
            // 
            // UTMLimitationByFSSPEditWinForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(740, 171);
            Controls.Add(editFormButtonsControl1);
            Controls.Add(layoutControl1);
            Name = "UTMLimitationByFSSPEditWinForm";
            Text = "Запрет пользования УТМ по ФССП";
            ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)surnameEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)modelBindingSource).EndInit();
            ((System.ComponentModel.ISupportInitialize)firstnameEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)middlenameEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)birthDateEdit.Properties.VistaTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)birthDateEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)activateDateEdit.Properties.VistaTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)activateDateEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)endDateEdit.Properties.VistaTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)endDateEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)noteEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)courtOrderNumberEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem29).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem35).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem6).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem7).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem8).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem9).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem5).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
