/*
 * The Реестры menu builds a new register form on every click and opens it through Execute, so
 * repeated clicks give separate windows. The theft register and the vehicle-restriction register
 * also receive OpenCarInfo. That method loads a car by id and shows it in CarInfoWinForm in view
 * mode.
 */
using System;
using System.Windows.Forms;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.Common;
using IS.GTNExpert.Platform.DAL.Common;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.UI.Common.WinForms;
using IS.GTNExpert.UI.NSI.WinForms;

namespace IS.GTNExpert.UI.Stealing.WinForms
{
    /// <summary>
    /// Главное окно: MDI-контейнер, меню «Реестры» открывает каждый реестр дочерним окном.
    /// </summary>
    public class MainWinForm : Form
    {
        public MainWinForm()
        {
            IsMdiContainer = true;
            Text = "Реестры угона и ограничений";
            WindowState = FormWindowState.Maximized;
            // The size only matters once the user restores the window from maximized.
            Size = new System.Drawing.Size(1200, 850);

            var menu = new MenuStrip();
            var registers = new ToolStripMenuItem("Реестры");
            registers.DropDownItems.Add("Реестр угона", null, (s, e) => Open(new StealingDataWinForm(OpenCarInfo)));
            registers.DropDownItems.Add("Реестр похищенной/утраченной спецпродукции", null, (s, e) => Open(new StealingSpecialDocumentDataWinForm()));
            registers.DropDownItems.Add("Реестр ограничений ТС", null, (s, e) => Open(new CarConstraintRegisterDataWinForm(OpenCarInfo)));
            registers.DropDownItems.Add("Лишения по материалам ГИБДД", null, (s, e) => Open(new GibddDeprivationDataWinForm()));
            registers.DropDownItems.Add("Сторожевой контроль", null, (s, e) => Open(new GuardControlDataWinForm()));
            registers.DropDownItems.Add("Ограничения УТМ по данным ФССП", null, (s, e) => Open(new UTMLimitationByFSSPDataWinForm()));
            menu.Items.Add(registers);
            // Setting MainMenuStrip as well as adding the strip to Controls is what lets the menus
            // of MDI children merge into it.
            MainMenuStrip = menu;
            Controls.Add(menu);
        }

        /// <summary>
        /// Generic so that any register form, whatever its row type, can be passed.
        /// </summary>
        private void Open<T>(AbstractDataWinForm<T> form)
        {
            // Execute makes the form a child of MdiManager.MainForm and shows it.
            form.Execute();
        }

        /// <summary>
        /// The car is read inside its own unit of work, which is disposed before CarInfoWinForm
        /// opens in view mode with the already loaded object.
        /// </summary>
        private static void OpenCarInfo(long carId)
        {
            CarView car;
            using (var unitOfWork = new UnitOfWork(false))
            {
                car = new CarViewDAO(unitOfWork).GetById(carId);
            }
            new CarInfoWinForm().Execute(ExecuteType.View, car);
        }

        /// <summary>The registered cars (SQL view carview), read by id.</summary>
        private class CarViewDAO : BaseDAO<CarView>
        {
            public CarViewDAO(UnitOfWorkBase unitOfWork) : base(unitOfWork) { }
        }
    }
}
