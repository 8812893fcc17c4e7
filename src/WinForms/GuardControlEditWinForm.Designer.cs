namespace IS.GTNExpert.UI.Stealing.WinForms
{
    public partial class GuardControlEditWinForm
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.viewModelBindingSource = new System.Windows.Forms.BindingSource();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.noteEdit = new DevExpress.XtraEditors.MemoEdit();
            this.modelBindingSource = new System.Windows.Forms.BindingSource();
            this.teINN = new DevExpress.XtraEditors.TextEdit();
            this.teName = new IS.GTNExpert.UI.Common.WinControls.AutoCompleteEdit();
            this.teSurname = new IS.GTNExpert.UI.Common.WinControls.AutoCompleteEdit();
            this.teFirstName = new IS.GTNExpert.UI.Common.WinControls.AutoCompleteEdit();
            this.teLastName = new IS.GTNExpert.UI.Common.WinControls.AutoCompleteEdit();
            this.deBirthDate = new IS.GTNExpert.UI.Common.WinControls.CurrentDateEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcgPhysical = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ciSurname = new DevExpress.XtraLayout.LayoutControlItem();
            this.ciFirstName = new DevExpress.XtraLayout.LayoutControlItem();
            this.ciLastName = new DevExpress.XtraLayout.LayoutControlItem();
            this.ciBirthDate = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcgJuridical = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ciName = new DevExpress.XtraLayout.LayoutControlItem();
            this.ciINN = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcgNote = new DevExpress.XtraLayout.LayoutControlGroup();
            this.liNoteEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.editFormButtonsControl1 = new IS.GTNExpert.UI.Common.WinControls.EditFormButtonsControl();
            ((System.ComponentModel.ISupportInitialize)(this.viewModelBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.noteEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.modelBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teINN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teSurname.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teFirstName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teLastName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deBirthDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deBirthDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgPhysical)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ciSurname)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ciFirstName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ciLastName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ciBirthDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgJuridical)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ciName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ciINN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liNoteEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // viewModelBindingSource
            // 
            this.viewModelBindingSource.DataSource = typeof(IS.GTNExpert.UI.Stealing.ViewModels.GuardControlEditViewModel);
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.noteEdit);
            this.layoutControl1.Controls.Add(this.teINN);
            this.layoutControl1.Controls.Add(this.teName);
            this.layoutControl1.Controls.Add(this.teSurname);
            this.layoutControl1.Controls.Add(this.teFirstName);
            this.layoutControl1.Controls.Add(this.teLastName);
            this.layoutControl1.Controls.Add(this.deBirthDate);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1116, 245, 250, 350);
            this.layoutControl1.OptionsFocus.AllowFocusControlOnActivatedTabPage = true;
            this.layoutControl1.OptionsFocus.AllowFocusControlOnLabelClick = true;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(804, 127);
            this.layoutControl1.TabIndex = 3;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // noteEdit
            // 
            this.noteEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "Note", true));
            this.noteEdit.Location = new System.Drawing.Point(88, 60);
            this.noteEdit.Name = "noteEdit";
            this.noteEdit.Size = new System.Drawing.Size(704, 55);
            this.noteEdit.StyleController = this.layoutControl1;
            this.noteEdit.TabIndex = 55;
            // 
            // modelBindingSource
            // 
            this.modelBindingSource.DataSource = typeof(IS.GTNExpert.Core.Data.GuardControl);
            // 
            // teINN
            // 
            this.teINN.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "INN", true));
            this.teINN.Location = new System.Drawing.Point(641, 36);
            this.teINN.Name = "teINN";
            this.teINN.Size = new System.Drawing.Size(151, 20);
            this.teINN.StyleController = this.layoutControl1;
            this.teINN.TabIndex = 64;
            // 
            // teName
            // 
            this.teName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "Name", true));
            this.teName.Location = new System.Drawing.Point(88, 36);
            this.teName.Name = "teName";
            this.teName.Size = new System.Drawing.Size(513, 20);
            this.teName.StyleController = this.layoutControl1;
            this.teName.TabIndex = 63;
            // 
            // teSurname
            // 
            this.teSurname.AutoCompleteTypeCode = "Surname";
            this.teSurname.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.viewModelBindingSource, "Surname", true));
            this.teSurname.Location = new System.Drawing.Point(61, 12);
            this.teSurname.Name = "teSurname";
            this.teSurname.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.teSurname.Properties.Sorted = true;
            this.teSurname.Size = new System.Drawing.Size(148, 20);
            this.teSurname.StyleController = this.layoutControl1;
            this.teSurname.TabIndex = 62;
            // 
            // teFirstName
            // 
            this.teFirstName.AutoCompleteTypeCode = "Name";
            this.teFirstName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.viewModelBindingSource, "FirstName", true));
            this.teFirstName.Location = new System.Drawing.Point(237, 12);
            this.teFirstName.Name = "teFirstName";
            this.teFirstName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.teFirstName.Properties.Sorted = true;
            this.teFirstName.Size = new System.Drawing.Size(155, 20);
            this.teFirstName.StyleController = this.layoutControl1;
            this.teFirstName.TabIndex = 61;
            // 
            // teLastName
            // 
            this.teLastName.AutoCompleteTypeCode = "Middlename";
            this.teLastName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.viewModelBindingSource, "LastName", true));
            this.teLastName.Location = new System.Drawing.Point(450, 12);
            this.teLastName.Name = "teLastName";
            this.teLastName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.teLastName.Properties.Sorted = true;
            this.teLastName.Size = new System.Drawing.Size(143, 20);
            this.teLastName.StyleController = this.layoutControl1;
            this.teLastName.TabIndex = 60;
            // 
            // deBirthDate
            // 
            this.deBirthDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "BirthDate", true));
            this.deBirthDate.EditValue = null;
            this.deBirthDate.Location = new System.Drawing.Point(682, 12);
            this.deBirthDate.Name = "deBirthDate";
            this.deBirthDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.deBirthDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deBirthDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.deBirthDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.deBirthDate.Properties.MinValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.deBirthDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.deBirthDate.Size = new System.Drawing.Size(110, 20);
            this.deBirthDate.StyleController = this.layoutControl1;
            this.deBirthDate.TabIndex = 59;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcgPhysical,
            this.lcgJuridical,
            this.lcgNote});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(804, 127);
            this.layoutControlGroup1.Text = "Root";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcgPhysical
            // 
            this.lcgPhysical.CustomizationFormText = "lcgPhysical";
            this.lcgPhysical.GroupBordersVisible = false;
            this.lcgPhysical.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ciSurname,
            this.ciFirstName,
            this.ciLastName,
            this.ciBirthDate});
            this.lcgPhysical.Location = new System.Drawing.Point(0, 0);
            this.lcgPhysical.Name = "lcgPhysical";
            this.lcgPhysical.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.lcgPhysical.Size = new System.Drawing.Size(784, 24);
            this.lcgPhysical.Text = "lcgPhysical";
            this.lcgPhysical.TextVisible = false;
            // 
            // ciSurname
            // 
            this.ciSurname.Control = this.teSurname;
            this.ciSurname.CustomizationFormText = "Фамилия";
            this.ciSurname.Location = new System.Drawing.Point(0, 0);
            this.ciSurname.Name = "ciSurname";
            this.ciSurname.Size = new System.Drawing.Size(201, 24);
            this.ciSurname.Text = "Фамилия";
            this.ciSurname.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ciSurname.TextSize = new System.Drawing.Size(44, 13);
            this.ciSurname.TextToControlDistance = 5;
            // 
            // ciFirstName
            // 
            this.ciFirstName.Control = this.teFirstName;
            this.ciFirstName.CustomizationFormText = "Имя";
            this.ciFirstName.Location = new System.Drawing.Point(201, 0);
            this.ciFirstName.Name = "ciFirstName";
            this.ciFirstName.Size = new System.Drawing.Size(183, 24);
            this.ciFirstName.Text = "Имя";
            this.ciFirstName.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ciFirstName.TextSize = new System.Drawing.Size(19, 13);
            this.ciFirstName.TextToControlDistance = 5;
            // 
            // ciLastName
            // 
            this.ciLastName.Control = this.teLastName;
            this.ciLastName.CustomizationFormText = "Отчество";
            this.ciLastName.Location = new System.Drawing.Point(384, 0);
            this.ciLastName.Name = "ciLastName";
            this.ciLastName.Size = new System.Drawing.Size(201, 24);
            this.ciLastName.Text = "Отчество";
            this.ciLastName.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ciLastName.TextSize = new System.Drawing.Size(49, 13);
            this.ciLastName.TextToControlDistance = 5;
            // 
            // ciBirthDate
            // 
            this.ciBirthDate.Control = this.deBirthDate;
            this.ciBirthDate.CustomizationFormText = "Дата рождения";
            this.ciBirthDate.Location = new System.Drawing.Point(585, 0);
            this.ciBirthDate.Name = "ciBirthDate";
            this.ciBirthDate.Size = new System.Drawing.Size(199, 24);
            this.ciBirthDate.Text = "Дата рождения";
            this.ciBirthDate.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ciBirthDate.TextSize = new System.Drawing.Size(80, 13);
            this.ciBirthDate.TextToControlDistance = 5;
            // 
            // lcgJuridical
            // 
            this.lcgJuridical.CustomizationFormText = "lcgJuridical";
            this.lcgJuridical.GroupBordersVisible = false;
            this.lcgJuridical.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ciName,
            this.ciINN});
            this.lcgJuridical.Location = new System.Drawing.Point(0, 24);
            this.lcgJuridical.Name = "lcgJuridical";
            this.lcgJuridical.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.lcgJuridical.Size = new System.Drawing.Size(784, 24);
            this.lcgJuridical.Text = "lcgJuridical";
            this.lcgJuridical.TextVisible = false;
            // 
            // ciName
            // 
            this.ciName.Control = this.teName;
            this.ciName.CustomizationFormText = "Наименование";
            this.ciName.Location = new System.Drawing.Point(0, 0);
            this.ciName.MaxSize = new System.Drawing.Size(0, 24);
            this.ciName.MinSize = new System.Drawing.Size(130, 24);
            this.ciName.Name = "ciName";
            this.ciName.Size = new System.Drawing.Size(593, 24);
            this.ciName.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ciName.Text = "Наименование";
            this.ciName.TextSize = new System.Drawing.Size(73, 13);
            // 
            // ciINN
            // 
            this.ciINN.Control = this.teINN;
            this.ciINN.CustomizationFormText = "ИНН";
            this.ciINN.Location = new System.Drawing.Point(593, 0);
            this.ciINN.Name = "ciINN";
            this.ciINN.Size = new System.Drawing.Size(191, 24);
            this.ciINN.Spacing = new DevExpress.XtraLayout.Utils.Padding(10, 0, 0, 0);
            this.ciINN.Text = "ИНН";
            this.ciINN.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.ciINN.TextSize = new System.Drawing.Size(25, 13);
            this.ciINN.TextToControlDistance = 1;
            // 
            // lcgNote
            // 
            this.lcgNote.CustomizationFormText = "lcgNote";
            this.lcgNote.GroupBordersVisible = false;
            this.lcgNote.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.liNoteEdit});
            this.lcgNote.Location = new System.Drawing.Point(0, 48);
            this.lcgNote.Name = "lcgNote";
            this.lcgNote.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.lcgNote.Size = new System.Drawing.Size(784, 59);
            this.lcgNote.Text = "lcgNote";
            this.lcgNote.TextVisible = false;
            // 
            // liNoteEdit
            // 
            this.liNoteEdit.Control = this.noteEdit;
            this.liNoteEdit.CustomizationFormText = "Примечание";
            this.liNoteEdit.Location = new System.Drawing.Point(0, 0);
            this.liNoteEdit.Name = "liNoteEdit";
            this.liNoteEdit.Size = new System.Drawing.Size(784, 59);
            this.liNoteEdit.Text = "Примечание";
            this.liNoteEdit.TextSize = new System.Drawing.Size(73, 13);
            // 
            // editFormButtonsControl1
            // 
            this.editFormButtonsControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.editFormButtonsControl1.Location = new System.Drawing.Point(0, 168);
            this.editFormButtonsControl1.MaximumSize = new System.Drawing.Size(20000, 36);
            this.editFormButtonsControl1.MinimumSize = new System.Drawing.Size(0, 36);
            this.editFormButtonsControl1.Name = "editFormButtonsControl1";
            this.editFormButtonsControl1.Size = new System.Drawing.Size(804, 36);
            this.editFormButtonsControl1.TabIndex = 4;
            // 
            // GuardControlEditWinForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(804, 204);
            this.Controls.Add(this.editFormButtonsControl1);
            this.Controls.Add(this.layoutControl1);
            this.Name = "GuardControlEditWinForm";
            this.Text = "Сторожевой контроль";
            ((System.ComponentModel.ISupportInitialize)(this.viewModelBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.noteEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.modelBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teINN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teSurname.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teFirstName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teLastName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deBirthDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deBirthDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgPhysical)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ciSurname)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ciFirstName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ciLastName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ciBirthDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgJuridical)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ciName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ciINN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liNoteEdit)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource viewModelBindingSource;
        private System.Windows.Forms.BindingSource modelBindingSource;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private IS.GTNExpert.UI.Common.WinControls.EditFormButtonsControl editFormButtonsControl1;
        private IS.GTNExpert.UI.Common.WinControls.AutoCompleteEdit teSurname;
        private IS.GTNExpert.UI.Common.WinControls.AutoCompleteEdit teFirstName;
        private IS.GTNExpert.UI.Common.WinControls.AutoCompleteEdit teLastName;
        private IS.GTNExpert.UI.Common.WinControls.CurrentDateEdit deBirthDate;
        private DevExpress.XtraLayout.LayoutControlItem ciBirthDate;
        private DevExpress.XtraLayout.LayoutControlItem ciLastName;
        private DevExpress.XtraLayout.LayoutControlItem ciFirstName;
        private DevExpress.XtraLayout.LayoutControlItem ciSurname;
        private DevExpress.XtraEditors.TextEdit teINN;
        private IS.GTNExpert.UI.Common.WinControls.AutoCompleteEdit teName;
        private DevExpress.XtraLayout.LayoutControlItem ciName;
        private DevExpress.XtraLayout.LayoutControlItem ciINN;
        private DevExpress.XtraEditors.MemoEdit noteEdit;
        private DevExpress.XtraLayout.LayoutControlItem liNoteEdit;
        private DevExpress.XtraLayout.LayoutControlGroup lcgPhysical;
        private DevExpress.XtraLayout.LayoutControlGroup lcgJuridical;
        private DevExpress.XtraLayout.LayoutControlGroup lcgNote;
    }
}
