namespace IS.GTNExpert.UI.Stealing.WinForms
{
    partial class StealingSpecialDocumentEditWinForm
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
            this.teSerie = new IS.GTNExpert.UI.Common.WinControls.SpecialDocumentSerieEdit();
            this.modelBindingSource = new System.Windows.Forms.BindingSource();
            this.lblDescriptionSelectedMSHLost = new DevExpress.XtraEditors.LabelControl();
            this.ceTypeLostMSH = new DevExpress.XtraEditors.ComboBoxEdit();
            this.currentDateEdit2 = new IS.GTNExpert.UI.Common.WinControls.CurrentDateEdit();
            this.IsLostCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.IsStealCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.cbRegion = new DevExpress.XtraEditors.ComboBoxEdit();
            this.teNumberAfter = new IS.GTNExpert.UI.Common.WinControls.SpecialDocumentNumberEdit();
            this.teNumberFrom = new IS.GTNExpert.UI.Common.WinControls.SpecialDocumentNumberEdit();
            this.cbType = new IS.GTNExpert.UI.Common.WinControls.DataLookUpEdit();
            this.subtypeBindingSource = new System.Windows.Forms.BindingSource();
            this.dtDateStealing = new IS.GTNExpert.UI.Common.WinControls.CurrentDateEdit();
            this.memoEdit2 = new DevExpress.XtraEditors.MemoEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.liDateStealing = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem31 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.liTypeLostMSH = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcSerie = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.editFormButtonsControl1 = new IS.GTNExpert.UI.Common.WinControls.EditFormButtonsControl();
            this.regionBindingSource = new System.Windows.Forms.BindingSource();
            ((System.ComponentModel.ISupportInitialize)(this.viewModelBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teSerie.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.modelBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceTypeLostMSH.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.currentDateEdit2.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.currentDateEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsLostCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsStealCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRegion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teNumberAfter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teNumberFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.subtypeBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDateStealing.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDateStealing.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liDateStealing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem31)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liTypeLostMSH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSerie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.regionBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // viewModelBindingSource
            // 
            this.viewModelBindingSource.DataSource = typeof(IS.GTNExpert.UI.Stealing.ViewModels.StealingSpecialDocumentEditViewModel);
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.teSerie);
            this.layoutControl1.Controls.Add(this.lblDescriptionSelectedMSHLost);
            this.layoutControl1.Controls.Add(this.ceTypeLostMSH);
            this.layoutControl1.Controls.Add(this.currentDateEdit2);
            this.layoutControl1.Controls.Add(this.IsLostCheckEdit);
            this.layoutControl1.Controls.Add(this.IsStealCheckEdit);
            this.layoutControl1.Controls.Add(this.cbRegion);
            this.layoutControl1.Controls.Add(this.teNumberAfter);
            this.layoutControl1.Controls.Add(this.teNumberFrom);
            this.layoutControl1.Controls.Add(this.cbType);
            this.layoutControl1.Controls.Add(this.dtDateStealing);
            this.layoutControl1.Controls.Add(this.memoEdit2);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(897, 130, 250, 350);
            this.layoutControl1.OptionsFocus.AllowFocusControlOnActivatedTabPage = true;
            this.layoutControl1.OptionsFocus.AllowFocusControlOnLabelClick = true;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(625, 324);
            this.layoutControl1.TabIndex = 3;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // teSerie
            // 
            this.teSerie.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "Serie", true));
            this.teSerie.Location = new System.Drawing.Point(115, 59);
            this.teSerie.Name = "teSerie";
            this.teSerie.Properties.Mask.EditMask = "([А-Я]{1,2})|([A-Z]{2} [А-Я]{2})";
            this.teSerie.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.teSerie.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.teSerie.Size = new System.Drawing.Size(207, 20);
            this.teSerie.StyleController = this.layoutControl1;
            this.teSerie.TabIndex = 26;
            // 
            // modelBindingSource
            // 
            this.modelBindingSource.DataSource = typeof(IS.GTNExpert.Core.Data.StealingSpecialDocument);
            // 
            // lblDescriptionSelectedMSHLost
            // 
            this.lblDescriptionSelectedMSHLost.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic);
            this.lblDescriptionSelectedMSHLost.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lblDescriptionSelectedMSHLost.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblDescriptionSelectedMSHLost.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.viewModelBindingSource, "DescriptionLostByMSH", true));
            this.lblDescriptionSelectedMSHLost.Location = new System.Drawing.Point(12, 227);
            this.lblDescriptionSelectedMSHLost.Name = "lblDescriptionSelectedMSHLost";
            this.lblDescriptionSelectedMSHLost.Size = new System.Drawing.Size(601, 85);
            this.lblDescriptionSelectedMSHLost.StyleController = this.layoutControl1;
            this.lblDescriptionSelectedMSHLost.TabIndex = 154;
            // 
            // ceTypeLostMSH
            // 
            this.ceTypeLostMSH.DataBindings.Add(new System.Windows.Forms.Binding("SelectedIndex", this.viewModelBindingSource, "IsLostByMSH", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.ceTypeLostMSH.Location = new System.Drawing.Point(115, 203);
            this.ceTypeLostMSH.Name = "ceTypeLostMSH";
            this.ceTypeLostMSH.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ceTypeLostMSH.Properties.ReadOnly = true;
            this.ceTypeLostMSH.Size = new System.Drawing.Size(498, 20);
            this.ceTypeLostMSH.StyleController = this.layoutControl1;
            this.ceTypeLostMSH.TabIndex = 32;
            // 
            // currentDateEdit2
            // 
            this.currentDateEdit2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "DateReturn", true));
            this.currentDateEdit2.EditValue = null;
            this.currentDateEdit2.Location = new System.Drawing.Point(115, 107);
            this.currentDateEdit2.Name = "currentDateEdit2";
            this.currentDateEdit2.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.currentDateEdit2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.currentDateEdit2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.currentDateEdit2.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.currentDateEdit2.Properties.MinValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.currentDateEdit2.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.currentDateEdit2.Size = new System.Drawing.Size(207, 20);
            this.currentDateEdit2.StyleController = this.layoutControl1;
            this.currentDateEdit2.TabIndex = 37;
            // 
            // IsLostCheckEdit
            // 
            this.IsLostCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.viewModelBindingSource, "IsLost", true));
            this.IsLostCheckEdit.Location = new System.Drawing.Point(314, 12);
            this.IsLostCheckEdit.Name = "IsLostCheckEdit";
            this.IsLostCheckEdit.Properties.Caption = "Потерянная спецпродукция";
            this.IsLostCheckEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.IsLostCheckEdit.Properties.RadioGroupIndex = 0;
            this.IsLostCheckEdit.Size = new System.Drawing.Size(299, 19);
            this.IsLostCheckEdit.StyleController = this.layoutControl1;
            this.IsLostCheckEdit.TabIndex = 6;
            this.IsLostCheckEdit.TabStop = false;
            this.IsLostCheckEdit.CheckedChanged += new System.EventHandler(this.IsCheckEdit_CheckedChanged);
            // 
            // IsStealCheckEdit
            // 
            this.IsStealCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.viewModelBindingSource, "IsSteal", true));
            this.IsStealCheckEdit.Location = new System.Drawing.Point(12, 12);
            this.IsStealCheckEdit.Name = "IsStealCheckEdit";
            this.IsStealCheckEdit.Properties.Caption = "Похищенная спецпродукция";
            this.IsStealCheckEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.IsStealCheckEdit.Properties.RadioGroupIndex = 0;
            this.IsStealCheckEdit.Size = new System.Drawing.Size(298, 19);
            this.IsStealCheckEdit.StyleController = this.layoutControl1;
            this.IsStealCheckEdit.TabIndex = 5;
            this.IsStealCheckEdit.TabStop = false;
            this.IsStealCheckEdit.CheckedChanged += new System.EventHandler(this.IsCheckEdit_CheckedChanged);
            // 
            // cbRegion
            // 
            this.cbRegion.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.modelBindingSource, "Region", true));
            this.cbRegion.Location = new System.Drawing.Point(382, 83);
            this.cbRegion.Name = "cbRegion";
            this.cbRegion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbRegion.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.cbRegion.Size = new System.Drawing.Size(231, 20);
            this.cbRegion.StyleController = this.layoutControl1;
            this.cbRegion.TabIndex = 11;
            // 
            // teNumberAfter
            // 
            this.teNumberAfter.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "EndNumber", true));
            this.teNumberAfter.Location = new System.Drawing.Point(530, 59);
            this.teNumberAfter.Name = "teNumberAfter";
            this.teNumberAfter.Properties.Mask.EditMask = "000000";
            this.teNumberAfter.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.teNumberAfter.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.teNumberAfter.Size = new System.Drawing.Size(83, 20);
            this.teNumberAfter.StyleController = this.layoutControl1;
            this.teNumberAfter.TabIndex = 39;
            // 
            // teNumberFrom
            // 
            this.teNumberFrom.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "StartNumber", true));
            this.teNumberFrom.Location = new System.Drawing.Point(382, 59);
            this.teNumberFrom.Name = "teNumberFrom";
            this.teNumberFrom.Properties.Mask.EditMask = "000000";
            this.teNumberFrom.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.teNumberFrom.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.teNumberFrom.Size = new System.Drawing.Size(92, 20);
            this.teNumberFrom.StyleController = this.layoutControl1;
            this.teNumberFrom.TabIndex = 38;
            // 
            // cbType
            // 
            this.cbType.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "Subtype", true));
            this.cbType.Location = new System.Drawing.Point(115, 35);
            this.cbType.Name = "cbType";
            this.cbType.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cbType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbType.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name", 5, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
            this.cbType.Properties.DataSource = this.subtypeBindingSource;
            this.cbType.Properties.DisplayMember = "Name";
            this.cbType.Properties.ShowHeader = false;
            this.cbType.Size = new System.Drawing.Size(498, 20);
            this.cbType.StyleController = this.layoutControl1;
            this.cbType.TabIndex = 36;
            // 
            // subtypeBindingSource
            // 
            this.subtypeBindingSource.DataSource = typeof(IS.GTNExpert.Platform.Core.Data.Subtype);
            // 
            // dtDateStealing
            // 
            this.dtDateStealing.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "DateStealing", true));
            this.dtDateStealing.EditValue = null;
            this.dtDateStealing.Location = new System.Drawing.Point(115, 83);
            this.dtDateStealing.Name = "dtDateStealing";
            this.dtDateStealing.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.dtDateStealing.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtDateStealing.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dtDateStealing.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtDateStealing.Properties.MinValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtDateStealing.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtDateStealing.Size = new System.Drawing.Size(207, 20);
            this.dtDateStealing.StyleController = this.layoutControl1;
            this.dtDateStealing.TabIndex = 35;
            // 
            // memoEdit2
            // 
            this.memoEdit2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.modelBindingSource, "Note", true));
            this.memoEdit2.Location = new System.Drawing.Point(115, 131);
            this.memoEdit2.Name = "memoEdit2";
            this.memoEdit2.Size = new System.Drawing.Size(498, 68);
            this.memoEdit2.StyleController = this.layoutControl1;
            this.memoEdit2.TabIndex = 27;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.liDateStealing,
            this.layoutControlItem31,
            this.layoutControlItem1,
            this.layoutControlItem4,
            this.layoutControlItem5,
            this.layoutControlItem6,
            this.layoutControlItem9,
            this.emptySpaceItem1,
            this.liTypeLostMSH,
            this.layoutControlItem10,
            this.lcSerie,
            this.layoutControlItem7,
            this.layoutControlItem8});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(625, 324);
            this.layoutControlGroup1.Text = "Root";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // liDateStealing
            // 
            this.liDateStealing.Control = this.dtDateStealing;
            this.liDateStealing.CustomizationFormText = "Дата начала";
            this.liDateStealing.Location = new System.Drawing.Point(0, 71);
            this.liDateStealing.Name = "liDateStealing";
            this.liDateStealing.Size = new System.Drawing.Size(314, 24);
            this.liDateStealing.Text = "Дата хищения";
            this.liDateStealing.TextSize = new System.Drawing.Size(100, 13);
            // 
            // layoutControlItem31
            // 
            this.layoutControlItem31.Control = this.memoEdit2;
            this.layoutControlItem31.CustomizationFormText = "Примечание";
            this.layoutControlItem31.Location = new System.Drawing.Point(0, 119);
            this.layoutControlItem31.MaxSize = new System.Drawing.Size(0, 72);
            this.layoutControlItem31.MinSize = new System.Drawing.Size(100, 72);
            this.layoutControlItem31.Name = "layoutControlItem31";
            this.layoutControlItem31.Size = new System.Drawing.Size(605, 72);
            this.layoutControlItem31.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem31.Text = "Примечание";
            this.layoutControlItem31.TextSize = new System.Drawing.Size(100, 13);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.cbType;
            this.layoutControlItem1.CustomizationFormText = "Вид спецпродукции";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 23);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(605, 24);
            this.layoutControlItem1.Text = "Вид спецпродукции";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(100, 13);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.teNumberFrom;
            this.layoutControlItem4.CustomizationFormText = "Номер от";
            this.layoutControlItem4.Location = new System.Drawing.Point(314, 47);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(152, 24);
            this.layoutControlItem4.Text = "Номер от";
            this.layoutControlItem4.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(51, 20);
            this.layoutControlItem4.TextToControlDistance = 5;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.teNumberAfter;
            this.layoutControlItem5.CustomizationFormText = "Номер до";
            this.layoutControlItem5.Location = new System.Drawing.Point(466, 47);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(139, 24);
            this.layoutControlItem5.Text = "Номер до";
            this.layoutControlItem5.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem5.TextSize = new System.Drawing.Size(47, 13);
            this.layoutControlItem5.TextToControlDistance = 5;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.cbRegion;
            this.layoutControlItem6.CustomizationFormText = "Регион";
            this.layoutControlItem6.Location = new System.Drawing.Point(314, 71);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(291, 24);
            this.layoutControlItem6.Text = "Регион";
            this.layoutControlItem6.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem6.TextSize = new System.Drawing.Size(51, 20);
            this.layoutControlItem6.TextToControlDistance = 5;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.currentDateEdit2;
            this.layoutControlItem9.CustomizationFormText = "Дата возврата";
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 95);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(314, 24);
            this.layoutControlItem9.Text = "Дата возврата";
            this.layoutControlItem9.TextSize = new System.Drawing.Size(100, 13);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(314, 95);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(291, 24);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // liTypeLostMSH
            // 
            this.liTypeLostMSH.Control = this.ceTypeLostMSH;
            this.liTypeLostMSH.CustomizationFormText = "Признак МСХ";
            this.liTypeLostMSH.Location = new System.Drawing.Point(0, 191);
            this.liTypeLostMSH.Name = "liTypeLostMSH";
            this.liTypeLostMSH.Size = new System.Drawing.Size(605, 24);
            this.liTypeLostMSH.Text = "Признак МСХ";
            this.liTypeLostMSH.TextSize = new System.Drawing.Size(100, 13);
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.lblDescriptionSelectedMSHLost;
            this.layoutControlItem10.CustomizationFormText = "layoutControlItem10";
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 215);
            this.layoutControlItem10.MinSize = new System.Drawing.Size(16, 4);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(605, 89);
            this.layoutControlItem10.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem10.Text = "layoutControlItem10";
            this.layoutControlItem10.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem10.TextToControlDistance = 0;
            this.layoutControlItem10.TextVisible = false;
            // 
            // lcSerie
            // 
            this.lcSerie.Control = this.teSerie;
            this.lcSerie.CustomizationFormText = "layoutControlItem11";
            this.lcSerie.Location = new System.Drawing.Point(0, 47);
            this.lcSerie.Name = "lcSerie";
            this.lcSerie.Size = new System.Drawing.Size(314, 24);
            this.lcSerie.Text = "Серия";
            this.lcSerie.TextSize = new System.Drawing.Size(100, 13);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.IsStealCheckEdit;
            this.layoutControlItem7.CustomizationFormText = "Похищенная спецпродукция";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(302, 23);
            this.layoutControlItem7.Text = "Похищенная спецпродукция";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextToControlDistance = 0;
            this.layoutControlItem7.TextVisible = false;
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.IsLostCheckEdit;
            this.layoutControlItem8.CustomizationFormText = "Потеряная спецпродукция";
            this.layoutControlItem8.Location = new System.Drawing.Point(302, 0);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(303, 23);
            this.layoutControlItem8.Text = "Потеряная спецпродукция";
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextToControlDistance = 0;
            this.layoutControlItem8.TextVisible = false;
            // 
            // editFormButtonsControl1
            // 
            this.editFormButtonsControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.editFormButtonsControl1.Location = new System.Drawing.Point(0, 325);
            this.editFormButtonsControl1.MaximumSize = new System.Drawing.Size(20000, 36);
            this.editFormButtonsControl1.MinimumSize = new System.Drawing.Size(0, 36);
            this.editFormButtonsControl1.Name = "editFormButtonsControl1";
            this.editFormButtonsControl1.Size = new System.Drawing.Size(625, 36);
            this.editFormButtonsControl1.TabIndex = 4;
            // 
            // regionBindingSource
            // 
            this.regionBindingSource.DataSource = typeof(IS.GTNExpert.Platform.Core.Data.Region);
            // 
            // StealingSpecialDocumentEditWinForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(625, 361);
            this.Controls.Add(this.editFormButtonsControl1);
            this.Controls.Add(this.layoutControl1);
            this.Name = "StealingSpecialDocumentEditWinForm";
            this.Text = "Хищение/утрата спецпродукции";
            ((System.ComponentModel.ISupportInitialize)(this.viewModelBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.teSerie.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.modelBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceTypeLostMSH.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.currentDateEdit2.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.currentDateEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsLostCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsStealCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRegion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teNumberAfter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teNumberFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.subtypeBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDateStealing.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDateStealing.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liDateStealing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liTypeLostMSH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSerie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.regionBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource viewModelBindingSource;
        private System.Windows.Forms.BindingSource modelBindingSource;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private IS.GTNExpert.UI.Common.WinControls.CurrentDateEdit dtDateStealing;
        private DevExpress.XtraEditors.MemoEdit memoEdit2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private IS.GTNExpert.UI.Common.WinControls.EditFormButtonsControl editFormButtonsControl1;
        private IS.GTNExpert.UI.Common.WinControls.SpecialDocumentNumberEdit teNumberAfter;
        private IS.GTNExpert.UI.Common.WinControls.SpecialDocumentNumberEdit teNumberFrom;
        private IS.GTNExpert.UI.Common.WinControls.DataLookUpEdit cbType;
        private System.Windows.Forms.BindingSource subtypeBindingSource;
        private DevExpress.XtraEditors.ComboBoxEdit cbRegion;
        private System.Windows.Forms.BindingSource regionBindingSource;
        private DevExpress.XtraEditors.CheckEdit IsLostCheckEdit;
        private DevExpress.XtraEditors.CheckEdit IsStealCheckEdit;
        private IS.GTNExpert.UI.Common.WinControls.CurrentDateEdit currentDateEdit2;
        private DevExpress.XtraEditors.ComboBoxEdit ceTypeLostMSH;
        private DevExpress.XtraLayout.LayoutControlItem liDateStealing;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem31;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.LabelControl lblDescriptionSelectedMSHLost;
        private DevExpress.XtraLayout.LayoutControlItem liTypeLostMSH;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private IS.GTNExpert.UI.Common.WinControls.SpecialDocumentSerieEdit teSerie;
        private DevExpress.XtraLayout.LayoutControlItem lcSerie;

    }
}
