namespace IS.GTNExpert.UI.Stealing.WinForms
{
    partial class CarConstraintRegisterDataWinForm
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private IS.GTNExpert.UI.Common.WinControls.DataBarManager bmData;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private System.Windows.Forms.BindingSource dataBindingSource;
        private IS.GTNExpert.UI.Common.WinControls.DataGridControl gcData;
        private IS.GTNExpert.UI.Common.WinControls.DataGridView gvData;
        private DevExpress.XtraGrid.Columns.GridColumn colReceptFrom;
        private DevExpress.XtraGrid.Columns.GridColumn colGrzNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colOwnerName;
        private DevExpress.XtraGrid.Columns.GridColumn colMark;
        private DevExpress.XtraGrid.Columns.GridColumn colCarName;
        private DevExpress.XtraGrid.Columns.GridColumn colColor;
        private DevExpress.XtraGrid.Columns.GridColumn colWorkNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colEngineNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colTransmissionNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colMainAxleNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colOtherAxleNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colIssueYear;
        private DevExpress.XtraGrid.Columns.GridColumn colDateConstraint;
        private DevExpress.XtraGrid.Columns.GridColumn colDateRemoval;
        private DevExpress.XtraGrid.Columns.GridColumn colNote;
        private DevExpress.XtraGrid.Columns.GridColumn colInspectorate;
        private DevExpress.XtraGrid.Columns.GridColumn colIsDelete;
        private DevExpress.XtraGrid.Columns.GridColumn address;
        private DevExpress.XtraGrid.Columns.GridColumn dateRegistration;
        private DevExpress.XtraGrid.Columns.GridColumn psm;
        private DevExpress.XtraGrid.Columns.GridColumn svr;
        private DevExpress.XtraGrid.Columns.GridColumn docOwnership;
        private DevExpress.XtraGrid.Columns.GridColumn numberLetter;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bmData = new IS.GTNExpert.UI.Common.WinControls.DataBarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.dataBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gcData = new IS.GTNExpert.UI.Common.WinControls.DataGridControl();
            this.gvData = new IS.GTNExpert.UI.Common.WinControls.DataGridView();
            this.colIsDelete = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInspectorate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReceptFrom = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGrzNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOwnerName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMark = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCarName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colColor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWorkNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEngineNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTransmissionNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMainAxleNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOtherAxleNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIssueYear = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDateConstraint = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDateRemoval = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.address = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dateRegistration = new DevExpress.XtraGrid.Columns.GridColumn();
            this.psm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.svr = new DevExpress.XtraGrid.Columns.GridColumn();
            this.docOwnership = new DevExpress.XtraGrid.Columns.GridColumn();
            this.numberLetter = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.bmData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).BeginInit();
            this.SuspendLayout();
            // 
            // bmData
            // 
            this.bmData.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.bmData.BarsCollection = null;
            this.bmData.DockControls.Add(this.barDockControlTop);
            this.bmData.DockControls.Add(this.barDockControlBottom);
            this.bmData.DockControls.Add(this.barDockControlLeft);
            this.bmData.DockControls.Add(this.barDockControlRight);
            this.bmData.Form = this;
            this.bmData.MaxItemId = 0;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.Text = "Tools";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(753, 29);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 574);
            this.barDockControlBottom.Size = new System.Drawing.Size(753, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 29);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 545);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(753, 29);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 545);
            // 
            // dataBindingSource
            // 
            this.dataBindingSource.DataSource = typeof(IS.GTNExpert.Core.Data.CarConstraintRegister);
            this.dataBindingSource.Sort = "";
            // 
            // gcData
            // 
            this.gcData.DataCollection = null;
            this.gcData.DataSource = this.dataBindingSource;
            this.gcData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcData.Location = new System.Drawing.Point(0, 29);
            this.gcData.MainView = this.gvData;
            this.gcData.MenuManager = this.bmData;
            this.gcData.Name = "gcData";
            this.gcData.Size = new System.Drawing.Size(753, 545);
            this.gcData.TabIndex = 15;
            this.gcData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvData});
            // 
            // gvData
            // 
            this.gvData.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colIsDelete,
            this.colInspectorate,
            this.colReceptFrom,
            this.colGrzNumber,
            this.colOwnerName,
            this.colMark,
            this.colCarName,
            this.colColor,
            this.colWorkNumber,
            this.colEngineNumber,
            this.colTransmissionNumber,
            this.colMainAxleNumber,
            this.colOtherAxleNumber,
            this.colIssueYear,
            this.colDateConstraint,
            this.colDateRemoval,
            this.colNote,
            this.address,
            this.dateRegistration,
            this.psm,
            this.svr,
            this.docOwnership,
            this.numberLetter});
            this.gvData.GridControl = this.gcData;
            this.gvData.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
            this.gvData.Name = "gvData";
            this.gvData.OptionsBehavior.Editable = true;
            this.gvData.OptionsBehavior.ReadOnly = false;
            this.gvData.OptionsView.ShowFooter = true;
            this.gvData.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvData_CellValueChanging);
            // 
            // colIsDelete
            // 
            this.colIsDelete.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colIsDelete.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colIsDelete.AppearanceCell.ForeColor = System.Drawing.Color.Black;
            this.colIsDelete.AppearanceCell.Options.UseBackColor = true;
            this.colIsDelete.AppearanceCell.Options.UseForeColor = true;
            this.colIsDelete.Caption = "Удалить";
            this.colIsDelete.FieldName = "IsDeleted";
            this.colIsDelete.Name = "colIsDelete";
            this.colIsDelete.Visible = true;
            this.colIsDelete.VisibleIndex = 0;
            this.colIsDelete.Width = 60;
            // 
            // colInspectorate
            // 
            this.colInspectorate.Caption = "Код инсп.";
            this.colInspectorate.FieldName = "Inspectorate.Code";
            this.colInspectorate.Name = "colInspectorate";
            this.colInspectorate.OptionsColumn.AllowEdit = false;
            this.colInspectorate.Visible = true;
            this.colInspectorate.VisibleIndex = 1;
            this.colInspectorate.Width = 60;
            // 
            // colReceptFrom
            // 
            this.colReceptFrom.Caption = "Регион";
            this.colReceptFrom.FieldName = "ReceptFrom";
            this.colReceptFrom.Name = "colReceptFrom";
            this.colReceptFrom.OptionsColumn.AllowEdit = false;
            this.colReceptFrom.Visible = true;
            this.colReceptFrom.VisibleIndex = 2;
            this.colReceptFrom.Width = 150;
            // 
            // colGrzNumber
            // 
            this.colGrzNumber.Caption = "Гос. рег. знак";
            this.colGrzNumber.FieldName = "GrzNumber";
            this.colGrzNumber.Name = "colGrzNumber";
            this.colGrzNumber.OptionsColumn.AllowEdit = false;
            this.colGrzNumber.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "GrzNumber", "Кол-во: {0}")});
            this.colGrzNumber.Visible = true;
            this.colGrzNumber.VisibleIndex = 3;
            this.colGrzNumber.Width = 100;
            // 
            // colOwnerName
            // 
            this.colOwnerName.Caption = "Владелец";
            this.colOwnerName.FieldName = "OwnerName";
            this.colOwnerName.Name = "colOwnerName";
            this.colOwnerName.OptionsColumn.AllowEdit = false;
            this.colOwnerName.Visible = true;
            this.colOwnerName.VisibleIndex = 4;
            this.colOwnerName.Width = 150;
            // 
            // colMark
            // 
            this.colMark.Caption = "Марка";
            this.colMark.FieldName = "Mark";
            this.colMark.Name = "colMark";
            this.colMark.OptionsColumn.AllowEdit = false;
            this.colMark.Visible = true;
            this.colMark.VisibleIndex = 5;
            this.colMark.Width = 120;
            // 
            // colCarName
            // 
            this.colCarName.Caption = "Наименование";
            this.colCarName.FieldName = "CarName";
            this.colCarName.Name = "colCarName";
            this.colCarName.OptionsColumn.AllowEdit = false;
            this.colCarName.Visible = true;
            this.colCarName.VisibleIndex = 6;
            this.colCarName.Width = 100;
            // 
            // colColor
            // 
            this.colColor.Caption = "Цвет";
            this.colColor.FieldName = "Color";
            this.colColor.Name = "colColor";
            this.colColor.OptionsColumn.AllowEdit = false;
            this.colColor.Visible = true;
            this.colColor.VisibleIndex = 7;
            // 
            // colWorkNumber
            // 
            this.colWorkNumber.Caption = "Зав. №";
            this.colWorkNumber.FieldName = "WorkNumber";
            this.colWorkNumber.Name = "colWorkNumber";
            this.colWorkNumber.OptionsColumn.AllowEdit = false;
            this.colWorkNumber.Visible = true;
            this.colWorkNumber.VisibleIndex = 8;
            // 
            // colEngineNumber
            // 
            this.colEngineNumber.Caption = "№ двиг.";
            this.colEngineNumber.FieldName = "EngineNumber";
            this.colEngineNumber.Name = "colEngineNumber";
            this.colEngineNumber.OptionsColumn.AllowEdit = false;
            this.colEngineNumber.Visible = true;
            this.colEngineNumber.VisibleIndex = 9;
            // 
            // colTransmissionNumber
            // 
            this.colTransmissionNumber.Caption = "№ КПП";
            this.colTransmissionNumber.FieldName = "TransmissionNumber";
            this.colTransmissionNumber.Name = "colTransmissionNumber";
            this.colTransmissionNumber.OptionsColumn.AllowEdit = false;
            this.colTransmissionNumber.Visible = true;
            this.colTransmissionNumber.VisibleIndex = 10;
            // 
            // colMainAxleNumber
            // 
            this.colMainAxleNumber.Caption = "№ осн. моста";
            this.colMainAxleNumber.FieldName = "MainAxleNumber";
            this.colMainAxleNumber.Name = "colMainAxleNumber";
            this.colMainAxleNumber.OptionsColumn.AllowEdit = false;
            this.colMainAxleNumber.Visible = true;
            this.colMainAxleNumber.VisibleIndex = 11;
            // 
            // colOtherAxleNumber
            // 
            this.colOtherAxleNumber.Caption = "№ доп. мостов";
            this.colOtherAxleNumber.FieldName = "OtherAxleNumber";
            this.colOtherAxleNumber.Name = "colOtherAxleNumber";
            this.colOtherAxleNumber.OptionsColumn.AllowEdit = false;
            this.colOtherAxleNumber.Visible = true;
            this.colOtherAxleNumber.VisibleIndex = 12;
            // 
            // colIssueYear
            // 
            this.colIssueYear.Caption = "Год выпуска";
            this.colIssueYear.FieldName = "IssueYear";
            this.colIssueYear.Name = "colIssueYear";
            this.colIssueYear.OptionsColumn.AllowEdit = false;
            this.colIssueYear.Visible = true;
            this.colIssueYear.VisibleIndex = 13;
            // 
            // colDateConstraint
            // 
            this.colDateConstraint.Caption = "Дата ограничения";
            this.colDateConstraint.FieldName = "DateConstraint";
            this.colDateConstraint.Name = "colDateConstraint";
            this.colDateConstraint.OptionsColumn.AllowEdit = false;
            this.colDateConstraint.Visible = true;
            this.colDateConstraint.VisibleIndex = 14;
            // 
            // colDateRemoval
            // 
            this.colDateRemoval.Caption = "Дата снятия ограничения";
            this.colDateRemoval.FieldName = "DateRemoval";
            this.colDateRemoval.Name = "colDateRemoval";
            this.colDateRemoval.OptionsColumn.AllowEdit = false;
            this.colDateRemoval.Visible = true;
            this.colDateRemoval.VisibleIndex = 15;
            // 
            // colNote
            // 
            this.colNote.Caption = "Примечание";
            this.colNote.FieldName = "Note";
            this.colNote.Name = "colNote";
            this.colNote.OptionsColumn.AllowEdit = false;
            this.colNote.Visible = true;
            this.colNote.VisibleIndex = 16;
            this.colNote.Width = 150;
            // 
            // address
            // 
            this.address.Caption = "Адрес";
            this.address.FieldName = "OwnerAddress";
            this.address.Name = "address";
            this.address.Visible = true;
            this.address.VisibleIndex = 17;
            // 
            // dateRegistration
            // 
            this.dateRegistration.Caption = "Дата регистрации";
            this.dateRegistration.FieldName = "GrzDateRegistration";
            this.dateRegistration.Name = "dateRegistration";
            this.dateRegistration.Visible = true;
            this.dateRegistration.VisibleIndex = 18;
            // 
            // psm
            // 
            this.psm.Caption = "ПСМ";
            this.psm.FieldName = "PsmSerieNumber";
            this.psm.Name = "psm";
            this.psm.Visible = true;
            this.psm.VisibleIndex = 19;
            // 
            // svr
            // 
            this.svr.Caption = "СВР";
            this.svr.FieldName = "SvrSerieNumber";
            this.svr.Name = "svr";
            this.svr.Visible = true;
            this.svr.VisibleIndex = 20;
            // 
            // docOwnership
            // 
            this.docOwnership.Caption = "Док. на право собств.";
            this.docOwnership.FieldName = "OwnershipDocumentNumber";
            this.docOwnership.Name = "docOwnership";
            this.docOwnership.Visible = true;
            this.docOwnership.VisibleIndex = 21;
            // 
            // numberLetter
            // 
            this.numberLetter.Caption = "№ письма";
            this.numberLetter.FieldName = "NumberLetter";
            this.numberLetter.Name = "numberLetter";
            this.numberLetter.Visible = true;
            this.numberLetter.VisibleIndex = 22;
            // 
            // CarConstraintRegisterDataWinForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(753, 574);
            this.Controls.Add(this.gcData);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "CarConstraintRegisterDataWinForm";
            this.Text = "Ограничение ТС";
            ((System.ComponentModel.ISupportInitialize)(this.bmData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
