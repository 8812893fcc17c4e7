/*
 * Edit form for a vehicle restriction record. The constructor builds a two-pair EditFormLayout
 * whose editors bind by property name to modelBindingSource (the record) and
 * viewModelBindingSource (the view model), and it takes the car, document and owner fields from
 * CarEditFields. CreateEditViewModel reads the view model's optional arguments from the properties
 * array. It then fills the mark, colour and restriction-type lists, applies read-only mode, and
 * only last gives the binding sources their data, so the editors show the record's values. The
 * view interface members hand plate-mask switching to the car fields and return new forms.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.Common.Delegates;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.UI.Common.ViewModels;
using IS.GTNExpert.UI.Common.WinControls;
using IS.GTNExpert.UI.Common.WinForms;
using IS.GTNExpert.UI.NSI.WinForms;
using IS.GTNExpert.UI.Stealing.ViewModels;
using IS.GTNExpert.UI.Stealing.Views;

namespace IS.GTNExpert.UI.Stealing.WinForms
{
    /// <summary>
    /// Closes the generic base over CarConstraintRegister, so the form below derives from a
    /// non-generic class.
    /// </summary>
    public class FakeCarConstraintRegisterEditWinForm : AbstractEditWinForm<CarConstraintRegister>
    {
    }

    /// <summary>
    /// Запись реестра ограничений ТС
    /// </summary>
    public class CarConstraintRegisterEditWinForm : FakeCarConstraintRegisterEditWinForm, ICarConstraintRegisterEditView
    {
        /// <summary>
        /// Only handed on to each new form that CarConstraintRegisterForm returns.
        /// </summary>
        private readonly OpenCarInfoFormDelegate _openCarInfoFormDelegate;
        private readonly BindingSource modelBindingSource = new BindingSource();
        private readonly BindingSource viewModelBindingSource = new BindingSource();
        private readonly BindingSource constraintTypeBindingSource = new BindingSource();
        /// <summary>
        /// Two caption/editor pairs per row, which gives four table columns.
        /// </summary>
        private readonly EditFormLayout layout = new EditFormLayout(2);
        private readonly CarEditFields car = new CarEditFields();
        private readonly EditFormButtonsControl editFormButtonsControl1 = new EditFormButtonsControl();
        private readonly ComboBox cbConstraintType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };

        public CarConstraintRegisterEditWinForm(OpenCarInfoFormDelegate del)
        {
            _openCarInfoFormDelegate = del;
            // Not bound here: its items and its binding to the type id are set up in
            // CreateEditViewModel, once the view model's type collection exists.
            layout.Add("Вид ограничения", cbConstraintType);
            layout.Add("№ письма", new TextEdit(), modelBindingSource, "NumberLetter");
            layout.Add("Регион", new TextEdit(), modelBindingSource, "ReceptFrom");
            // The first three fields fill cells 0 to 2, so the next cell is 3. Since 3 % 2 = 1,
            // the cell moves to 4, and the car fields start on a fresh row.
            layout.NewRow();
            car.Add(layout, modelBindingSource, viewModelBindingSource);
            layout.Add("Дата ограничения", new CurrentDateEdit(), modelBindingSource, "DateConstraint");
            layout.Add("Дата снятия", new CurrentDateEdit(), modelBindingSource, "DateRemoval");
            // A span of 2 takes the whole row, so the memo editor covers three table columns.
            layout.Add("Примечание", new MemoEdit(), modelBindingSource, "Note", 2);
            editFormButtonsControl1.Dock = DockStyle.Bottom;
            Controls.Add(layout);
            Controls.Add(editFormButtonsControl1);
            ClientSize = new System.Drawing.Size(820, 620);
            Text = "Ограничение ТС";
        }

        /// <summary>
        /// Runs after the constructor. By then every binding is attached to an empty binding
        /// source, and it fills in the sources last.
        /// </summary>
        protected override IAbstractEditViewModel<CarConstraintRegister> CreateEditViewModel(ExecuteType executeType, CarConstraintRegister item, object[] properties)
        {
            // A caller creating the record from a registration operation passes the view model's
            // extra arguments in its order: operation, PSM number, PSM serie, ...
            Func<int, object> p = i => properties != null && properties.Length > i ? properties[i] : null;
            // When the array is null or shorter than an index, that argument is null. For example,
            // with three elements every argument from p(3) on is null, and a null cast to int? or
            // DateTime? stays null. Index 0 uses as, so a value of another type also becomes null;
            // the other casts throw on a value of the wrong type.
            var viewModel = new CarConstraintRegisterEditViewModel(executeType, item, this, p(0) as CarOperation,
                (int?)p(1), (string)p(2), (DateTime?)p(3), (int?)p(4), (string)p(5), (DateTime?)p(6),
                (string)p(7), (string)p(8), (DateTime?)p(9), (string)p(10), (string)p(11), (int?)p(12),
                (DateTime?)p(13));

            // The setter captures this viewModel, so a mark the user picks afterwards goes to this
            // form's view model.
            car.LoadLists(viewModel.Model.Mark, mark => viewModel.Mark = mark, viewModel.ColorCollection);
            constraintTypeBindingSource.DataSource = viewModel.CarConstraintTypeCollection;
            cbConstraintType.DisplayMember = "Name";
            cbConstraintType.ValueMember = "Id";
            cbConstraintType.DataSource = constraintTypeBindingSource;
            // Formatting is on, and DataSourceNullValue is null rather than the default DBNull, so
            // an unselected type writes null to CarConstraintType_Id.
            cbConstraintType.DataBindings.Add(new Binding("SelectedValue", modelBindingSource, "CarConstraintType_Id", true) { DataSourceNullValue = null });
            // Applied before the data arrives; it covers only editors added through the layout.
            layout.SetReadOnly(viewModel.IsReadOnly);
            editFormButtonsControl1.ViewModel = viewModel;
            // Setting the data sources pushes the model's values into every editor bound in the
            // constructor.
            modelBindingSource.DataSource = viewModel.Model;
            viewModelBindingSource.DataSource = viewModel;
            return viewModel;
        }

        /// <summary>
        /// Plate-mask switching is passed to the shared car fields, which swap the plate editor's
        /// regex mask on or off.
        /// </summary>
        public void SetMaskToGrz()
        {
            car.SetMaskToGrz();
        }

        public void DeleteMaskFromGrz()
        {
            car.DeleteMaskFromGrz();
        }

        public IExecutableForm<CarConstraintRegister> CarConstraintRegisterForm
        {
            // Each read builds a new, separate form that carries the same car-info delegate.
            get { return new CarConstraintRegisterEditWinForm(_openCarInfoFormDelegate); }
        }

        public IExecutableForm<CarView> CarInfoForm
        {
            // Each read returns a new car info form.
            get { return new CarInfoWinForm(); }
        }
    }
}
