namespace IS.GTNExpert.UI.Stealing.WinForms
{
    partial class GibddDeprivationDataWinForm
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
            this.clnIsDeleted = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInspectorateCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFIO = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBirthDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCourtOrderNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colActivateDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliveryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEndDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNoticePersonDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNotiсeGibddDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSerieNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsCertificateDeposited = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsCertificateIssued = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDepositedCertificateIssueDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCertificateSerie = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCertificateNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCertificateIssueDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCertificateIssuedBy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCertificateCategories = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCertificateSpecialNotes = new DevExpress.XtraGrid.Columns.GridColumn();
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
            this.barDockControlTop.Size = new System.Drawing.Size(742, 29);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 574);
            this.barDockControlBottom.Size = new System.Drawing.Size(742, 0);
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
            this.barDockControlRight.Location = new System.Drawing.Point(742, 29);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 545);
            // 
            // dataBindingSource
            // 
            this.dataBindingSource.DataSource = typeof(IS.GTNExpert.Core.Data.Domain.Stealing.Views.GibddDeprivationView);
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
            this.gcData.Size = new System.Drawing.Size(742, 545);
            this.gcData.TabIndex = 15;
            this.gcData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvData});
            // 
            // gvData
            // 
            this.gvData.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.clnIsDeleted,
            this.colInspectorateCode,
            this.colFIO,
            this.colBirthDate,
            this.colCourtOrderNumber,
            this.colActivateDate,
            this.colDeliveryDate,
            this.colEndDate,
            this.colNote,
            this.colNoticePersonDate,
            this.colNotiсeGibddDate,
            this.colSerieNumber,
            this.colType,
            this.colIsCertificateDeposited,
            this.colIsCertificateIssued,
            this.colDepositedCertificateIssueDate,
            this.colCertificateSerie,
            this.colCertificateNumber,
            this.colCertificateIssueDate,
            this.colCertificateIssuedBy,
            this.colCertificateCategories,
            this.colCertificateSpecialNotes,
            });
            this.gvData.GridControl = this.gcData;
            this.gvData.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
            this.gvData.Name = "gvData";
            this.gvData.OptionsBehavior.Editable = true;
            this.gvData.OptionsBehavior.ReadOnly = false;
            this.gvData.OptionsView.ShowFooter = true;
            this.gvData.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvData_CellValueChanging);
            // 
            // clnIsDeleted
            // 
            this.clnIsDeleted.Caption = "Удалить";
            this.clnIsDeleted.FieldName = "IsDeleted";
            this.clnIsDeleted.Name = "clnIsDeleted";
            this.clnIsDeleted.Visible = true;
            this.clnIsDeleted.VisibleIndex = 0;
            this.clnIsDeleted.Width = 60;
            // 
            // colInspectorateCode
            // 
            this.colInspectorateCode.Caption = "Код инсп.";
            this.colInspectorateCode.FieldName = "InspectorateCode";
            this.colInspectorateCode.Name = "colInspectorateCode";
            this.colInspectorateCode.OptionsColumn.AllowEdit = false;
            this.colInspectorateCode.OptionsColumn.ReadOnly = true;
            this.colInspectorateCode.Visible = true;
            this.colInspectorateCode.VisibleIndex = 1;
            this.colInspectorateCode.Width = 57;
            // 
            // colFIO
            // 
            this.colFIO.Caption = "ФИО";
            this.colFIO.FieldName = "FIO";
            this.colFIO.Name = "colFIO";
            this.colFIO.OptionsColumn.AllowEdit = false;
            this.colFIO.OptionsColumn.ReadOnly = true;
            this.colFIO.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "FIO", "Кол-во: {0}")});
            this.colFIO.Visible = true;
            this.colFIO.VisibleIndex = 2;
            this.colFIO.Width = 176;
            // 
            // colBirthDate
            // 
            this.colBirthDate.Caption = "Дата рождения";
            this.colBirthDate.FieldName = "BirthDate";
            this.colBirthDate.Name = "colBirthDate";
            this.colBirthDate.OptionsColumn.AllowEdit = false;
            this.colBirthDate.Visible = true;
            this.colBirthDate.VisibleIndex = 3;
            this.colBirthDate.Width = 91;
            // 
            // colCourtOrderNumber
            // 
            this.colCourtOrderNumber.Caption = "№ постановления";
            this.colCourtOrderNumber.FieldName = "CourtOrderNumber";
            this.colCourtOrderNumber.Name = "colCourtOrderNumber";
            this.colCourtOrderNumber.OptionsColumn.AllowEdit = false;
            this.colCourtOrderNumber.Visible = true;
            this.colCourtOrderNumber.VisibleIndex = 4;
            this.colCourtOrderNumber.Width = 87;
            // 
            // colActivateDate
            // 
            this.colActivateDate.Caption = "Дата вступл. в зак. силу";
            this.colActivateDate.FieldName = "ActivateDate";
            this.colActivateDate.Name = "colActivateDate";
            this.colActivateDate.OptionsColumn.AllowEdit = false;
            this.colActivateDate.Visible = true;
            this.colActivateDate.VisibleIndex = 5;
            this.colActivateDate.Width = 79;
            // 
            // colDeliveryDate
            // 
            this.colDeliveryDate.Caption = "Дата сдачи УТМ";
            this.colDeliveryDate.FieldName = "DeliveryDate";
            this.colDeliveryDate.Name = "colDeliveryDate";
            this.colDeliveryDate.OptionsColumn.AllowEdit = false;
            this.colDeliveryDate.Visible = true;
            this.colDeliveryDate.VisibleIndex = 6;
            this.colDeliveryDate.Width = 54;
            // 
            // colEndDate
            // 
            this.colEndDate.Caption = "Дата окончания срока";
            this.colEndDate.FieldName = "EndDate";
            this.colEndDate.Name = "colEndDate";
            this.colEndDate.OptionsColumn.AllowEdit = false;
            this.colEndDate.Visible = true;
            this.colEndDate.VisibleIndex = 7;
            this.colEndDate.Width = 82;
            // 
            // colNote
            // 
            this.colNote.Caption = "Примечание";
            this.colNote.FieldName = "Note";
            this.colNote.Name = "colNote";
            this.colNote.OptionsColumn.AllowEdit = false;
            this.colNote.Visible = true;
            this.colNote.VisibleIndex = 8;
            this.colNote.Width = 118;
            // 
            // colNoticePersonDate
            // 
            this.colNoticePersonDate.Caption = "Дата отправки уведомления гражданину";
            this.colNoticePersonDate.FieldName = "NoticePersonDate";
            this.colNoticePersonDate.Name = "colNoticePersonDate";
            this.colNoticePersonDate.OptionsColumn.AllowEdit = false;
            this.colNoticePersonDate.Visible = true;
            this.colNoticePersonDate.VisibleIndex = 9;
            this.colNoticePersonDate.Width = 93;
            // 
            // colNotiсeGibddDate
            // 
            this.colNotiсeGibddDate.Caption = "Дата отправки уведомления в ГИБДД";
            this.colNotiсeGibddDate.FieldName = "NotiсeGibddDate";
            this.colNotiсeGibddDate.Name = "colNotiсeGibddDate";
            this.colNotiсeGibddDate.OptionsColumn.AllowEdit = false;
            this.colNotiсeGibddDate.Visible = true;
            this.colNotiсeGibddDate.VisibleIndex = 10;
            this.colNotiсeGibddDate.Width = 104;
            // 
            // colSerieNumber
            // 
            this.colSerieNumber.Caption = "УТМ";
            this.colSerieNumber.FieldName = "SerieNumber";
            this.colSerieNumber.Name = "colSerieNumber";
            this.colSerieNumber.OptionsColumn.AllowEdit = false;
            this.colSerieNumber.Visible = true;
            this.colSerieNumber.VisibleIndex = 11;
            // 
            // colType
            // 
            this.colType.Caption = "Тип наказания";
            this.colType.FieldName = "PunishmentCaseTypeStr";
            this.colType.Name = "colType";
            this.colType.Visible = true;
            this.colType.VisibleIndex = 12;
            this.colType.Width = 188;
            // 
            // colIsCertificateDeposited
            // 
            this.colIsCertificateDeposited.Caption = "УТМ не сдан";
            this.colIsCertificateDeposited.FieldName = "IsCertificateNotDeposited";
            this.colIsCertificateDeposited.Name = "colIsCertificateDeposited";
            this.colIsCertificateDeposited.Visible = true;
            this.colIsCertificateDeposited.VisibleIndex = 13;
            // 
            // colIsCertificateIssued
            // 
            this.colIsCertificateIssued.Caption = "УТМ выдано после лишения";
            this.colIsCertificateIssued.FieldName = "IsDepositedCertificateIssued";
            this.colIsCertificateIssued.Name = "colIsCertificateIssued";
            this.colIsCertificateIssued.Visible = true;
            this.colIsCertificateIssued.VisibleIndex = 14;
            // 
            // colDepositedCertificateIssueDate
            // 
            this.colDepositedCertificateIssueDate.Caption = "Дата выдачи УТМ";
            this.colDepositedCertificateIssueDate.FieldName = "DepositedCertificateIssueDate";
            this.colDepositedCertificateIssueDate.Name = "colDepositedCertificateIssueDate";
            this.colDepositedCertificateIssueDate.Visible = true;
            this.colDepositedCertificateIssueDate.VisibleIndex = 15;
            // 
            // colCertificateSerie
            // 
            this.colCertificateSerie.Caption = "Серия УТМ";
            this.colCertificateSerie.FieldName = "CertificateSerie";
            this.colCertificateSerie.Name = "colCertificateSerie";
            this.colCertificateSerie.Visible = true;
            this.colCertificateSerie.VisibleIndex = 16;
            // 
            // colCertificateNumber
            // 
            this.colCertificateNumber.Caption = "Номер УТМ";
            this.colCertificateNumber.FieldName = "CertificateNumber";
            this.colCertificateNumber.Name = "colCertificateNumber";
            this.colCertificateNumber.Visible = true;
            this.colCertificateNumber.VisibleIndex = 17;
            // 
            // colCertificateIssueDate
            // 
            this.colCertificateIssueDate.Caption = "Дата выдачи УТМ";
            this.colCertificateIssueDate.FieldName = "CertificateIssueDate";
            this.colCertificateIssueDate.Name = "colCertificateIssueDate";
            this.colCertificateIssueDate.Visible = true;
            this.colCertificateIssueDate.VisibleIndex = 18;
            // 
            // colCertificateIssuedBy
            // 
            this.colCertificateIssuedBy.Caption = "Кем выдан";
            this.colCertificateIssuedBy.FieldName = "CertificateIssuedBy";
            this.colCertificateIssuedBy.Name = "colCertificateIssuedBy";
            this.colCertificateIssuedBy.Visible = true;
            this.colCertificateIssuedBy.VisibleIndex = 19;
            // 
            // colCertificateCategories
            // 
            this.colCertificateCategories.Caption = "Категории";
            this.colCertificateCategories.FieldName = "CertificateCategories";
            this.colCertificateCategories.Name = "colCertificateCategories";
            this.colCertificateCategories.Visible = true;
            this.colCertificateCategories.VisibleIndex = 20;
            // 
            // colCertificateSpecialNotes
            // 
            this.colCertificateSpecialNotes.Caption = "Особые отметки";
            this.colCertificateSpecialNotes.FieldName = "CertificateSpecialNotes";
            this.colCertificateSpecialNotes.Name = "colCertificateSpecialNotes";
            this.colCertificateSpecialNotes.Visible = true;
            this.colCertificateSpecialNotes.VisibleIndex = 21;
            // 
            // GibddDeprivationDataWinForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(742, 574);
            this.Controls.Add(this.gcData);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "GibddDeprivationDataWinForm";
            this.Text = "Лишение по материалам ГИБДД";
            ((System.ComponentModel.ISupportInitialize)(this.bmData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Common.WinControls.DataBarManager bmData;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private System.Windows.Forms.BindingSource dataBindingSource;
        private UI.Common.WinControls.DataGridControl gcData;
        private UI.Common.WinControls.DataGridView gvData;
        private DevExpress.XtraGrid.Columns.GridColumn colFIO;
        private DevExpress.XtraGrid.Columns.GridColumn colBirthDate;
        private DevExpress.XtraGrid.Columns.GridColumn colCourtOrderNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colActivateDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliveryDate;
        private DevExpress.XtraGrid.Columns.GridColumn colEndDate;
        private DevExpress.XtraGrid.Columns.GridColumn colNote;
        private DevExpress.XtraGrid.Columns.GridColumn colInspectorateCode;
        private DevExpress.XtraGrid.Columns.GridColumn clnIsDeleted;
        private DevExpress.XtraGrid.Columns.GridColumn colNoticePersonDate;
        private DevExpress.XtraGrid.Columns.GridColumn colNotiсeGibddDate;
        private DevExpress.XtraGrid.Columns.GridColumn colSerieNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colType;
        private DevExpress.XtraGrid.Columns.GridColumn colIsCertificateDeposited;
        private DevExpress.XtraGrid.Columns.GridColumn colIsCertificateIssued;
        private DevExpress.XtraGrid.Columns.GridColumn colDepositedCertificateIssueDate;
        private DevExpress.XtraGrid.Columns.GridColumn colCertificateSerie;
        private DevExpress.XtraGrid.Columns.GridColumn colCertificateNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colCertificateIssueDate;
        private DevExpress.XtraGrid.Columns.GridColumn colCertificateIssuedBy;
        private DevExpress.XtraGrid.Columns.GridColumn colCertificateCategories;
        private DevExpress.XtraGrid.Columns.GridColumn colCertificateSpecialNotes;
    }
}
