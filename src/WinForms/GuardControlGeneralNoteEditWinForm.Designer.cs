using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;

namespace IS.GTNExpert.UI.Stealing.WinForms
{
    public class GuardControlGeneralNoteEditWinForm : UI.Common.WinForms.AbstractWinForm, UI.Common.ViewModels.IExecutableDataForm<Core.Data.GuardControl>, UI.Common.ViewModels.IExecutableDataForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Клиент-зона формы
        /// </summary>
        private DevExpress.XtraLayout.LayoutControl layoutControl1;

        /// <summary>
        /// Корневая лэйаут группа формы
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;

        /// <summary>
        /// Контэрл содержищий кнопки ОК и Отмена
        /// </summary>
        private IS.GTNExpert.UI.Common.WinControls.EditFormButtonsControl editFormButtonsControl1;

        /// <summary>
        /// Поле редактирования примечания
        /// </summary>
        private DevExpress.XtraEditors.MemoEdit noteEdit;

        /// <summary>
        /// Лэйаут контейнер тля примечаний
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem liNoteEdit;

        /// <summary>
        /// Конструктор формы
        /// </summary>
        public GuardControlGeneralNoteEditWinForm()
        {
            InitializeComponent();


            //Назначение результатов диалога на кнопках
            editFormButtonsControl1.btnOk.DialogResult = DialogResult.OK;
            editFormButtonsControl1.btnCancel.DialogResult = DialogResult.Cancel;
        }

        #region Методы интерфеса

        public void Execute()
        {
            throw new NotSupportedException();

        }

        public void Execute(Platform.Core.Data.Enum.DataFormExecuteType executeType, UI.Common.ViewModels.AfterExecuteAction<Core.Data.GuardControl> action, object[] properties)
        {
            if (ShowDialog() == DialogResult.OK)
            {
                try
                {
                    Core.Data.GuardControl guardControl = new Core.Data.GuardControl();

                    Common.MdiManager.SetWaitCursor();

                    guardControl.Note = noteEdit.Text;

                    action(guardControl);

                }
                finally
                {

                    Common.MdiManager.SetDefaultCursor();

                }

            }
        }

        public void Execute(Platform.Core.Data.Enum.DataFormExecuteType executeType, UI.Common.ViewModels.AfterExecuteActionList<Core.Data.GuardControl> actionList, object[] properties, bool withList)
        {
            throw new NotSupportedException();

        }

        #endregion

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
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.noteEdit = new DevExpress.XtraEditors.MemoEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.liNoteEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.editFormButtonsControl1 = new IS.GTNExpert.UI.Common.WinControls.EditFormButtonsControl();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.noteEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liNoteEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.noteEdit);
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
            this.noteEdit.Location = new System.Drawing.Point(76, 12);
            this.noteEdit.Name = "noteEdit";
            this.noteEdit.Size = new System.Drawing.Size(716, 103);
            this.noteEdit.StyleController = this.layoutControl1;
            this.noteEdit.TabIndex = 55;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.liNoteEdit});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(804, 127);
            this.layoutControlGroup1.Text = "Root";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // liNoteEdit
            // 
            this.liNoteEdit.Control = this.noteEdit;
            this.liNoteEdit.CustomizationFormText = "Примечание";
            this.liNoteEdit.Location = new System.Drawing.Point(0, 0);
            this.liNoteEdit.Name = "liNoteEdit";
            this.liNoteEdit.Size = new System.Drawing.Size(784, 107);
            this.liNoteEdit.Text = "Примечание";
            this.liNoteEdit.TextSize = new System.Drawing.Size(61, 13);
            // 
            // editFormButtonsControl1
            // 
            this.editFormButtonsControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.editFormButtonsControl1.Location = new System.Drawing.Point(0, 125);
            this.editFormButtonsControl1.MaximumSize = new System.Drawing.Size(20000, 36);
            this.editFormButtonsControl1.MinimumSize = new System.Drawing.Size(0, 36);
            this.editFormButtonsControl1.Name = "editFormButtonsControl1";
            this.editFormButtonsControl1.Size = new System.Drawing.Size(804, 36);
            this.editFormButtonsControl1.TabIndex = 4;
            // 
            // GuardControlGeneralNoteEditWinForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(804, 161);
            this.Controls.Add(this.editFormButtonsControl1);
            this.Controls.Add(this.layoutControl1);
            this.Name = "GuardControlGeneralNoteEditWinForm";
            this.Text = "Сторожевой контроль";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.noteEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liNoteEdit)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
