/*
 * Shows guard-control records (GuardControlView) in a six-column grid with a bar manager above it.
 * Both are tied to the one GuardControlDataViewModel that CreateDataViewModel builds with this
 * form as its view. Through the IGuardControlDataView properties the view model gets edit forms.
 * Each read of those properties creates a new GuardControlEditWinForm, and the three differ only
 * in the constructor flag.
 */
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Core.Data.Domain.Stealing.Views;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.UI.Common.ViewModels;
using IS.GTNExpert.UI.Common.WinControls;
using IS.GTNExpert.UI.Common.WinForms;
using IS.GTNExpert.UI.Stealing.ViewModels;
using IS.GTNExpert.UI.Stealing.Views;

namespace IS.GTNExpert.UI.Stealing.WinForms
{
    /// <summary>
    /// Closes the generic AbstractDataWinForm over GuardControlView and adds no members of its own.
    /// </summary>
    public class FakeGuardControlDataWinForm : AbstractDataWinForm<GuardControlView>
    {
    }

    /// <summary>
    /// Сторожевой контроль
    /// </summary>
    public class GuardControlDataWinForm : FakeGuardControlDataWinForm, IGuardControlDataView
    {
        private readonly DataBarManager bmData = new DataBarManager();
        private readonly DataGridControl gcData = new DataGridControl();
        private readonly DataGridView gvData = new DataGridView();

        public GuardControlDataWinForm()
        {
            DataFormLayout.Build(this, bmData, gcData, gvData, false,
                DataFormLayout.Column("Тип лица", "PersonType", 80),
                DataFormLayout.Column("Наименование / ФИО", "Name", 250),
                DataFormLayout.Column("Дата рождения", "BirthDate", 100),
                DataFormLayout.Column("ИНН", "INN", 100),
                DataFormLayout.Column("Примечание", "Note", 250),
                DataFormLayout.Column("Код инсп.", "InspectorateCode", 60));
            Text = "Сторожевой контроль";
        }

        /// <summary>
        /// The execute type goes to the view model and the extra properties are not used. The grid
        /// and bar manager receive the same model instance that is returned to the base form.
        /// </summary>
        protected override IAbstractDataViewModel<GuardControlView> CreateDataViewModel(DataFormExecuteType executeType, object[] properties)
        {
            var model = new GuardControlDataViewModel(executeType, this);
            gcData.ViewModel = model;
            bmData.ViewModel = model;
            return model;
        }

        public IExecutableForm<GuardControl> EditForm
        {
            get { return new GuardControlEditWinForm(true); }
        }

        /// <summary>
        /// Gives the same form as EditForm, built with true; JuridicalPersonEditForm alone passes
        /// false.
        /// </summary>
        public IExecutableForm<GuardControl> PhysicalPersonEditForm
        {
            get { return new GuardControlEditWinForm(true); }
        }

        public IExecutableForm<GuardControl> JuridicalPersonEditForm
        {
            get { return new GuardControlEditWinForm(false); }
        }
    }
}
