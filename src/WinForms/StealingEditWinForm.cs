/*
 * Edit form for one theft-register record. The constructor lays out the region, letter number, car
 * fields, theft and return dates and note, and binds them to two BindingSources. Those sources
 * stay empty until CreateEditViewModel builds the StealingEditViewModel, pointing one source at
 * its Model and the other at the view model itself. The view model then drives the form through
 * IStealingEditView: it turns the Grz mask on or off and asks for fresh stealing and car-info
 * forms.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.Common.Delegates;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.UI.Common.ViewModels;
using IS.GTNExpert.UI.Common.WinControls;
using IS.GTNExpert.UI.NSI.WinForms;
using IS.GTNExpert.UI.Stealing.ViewModels;
using IS.GTNExpert.UI.Stealing.Views;

namespace IS.GTNExpert.UI.Stealing.WinForms
{
    /// <summary>
    /// Запись реестра угона
    /// </summary>
    public class StealingEditWinForm : FakeStealingEditWinForm, IStealingEditView
    {
        /// <summary>
        /// Kept only to hand on to the new instances that StealingForm creates.
        /// </summary>
        private readonly OpenCarInfoFormDelegate _openCarInfoFormDelegate;
        private readonly BindingSource modelBindingSource = new BindingSource();
        /// <summary>
        /// CarEditFields receives both sources; this one is bound to the view model itself rather
        /// than to its Model.
        /// </summary>
        private readonly BindingSource viewModelBindingSource = new BindingSource();
        private readonly EditFormLayout layout = new EditFormLayout(2);
        private readonly CarEditFields car = new CarEditFields();
        private readonly EditFormButtonsControl editFormButtonsControl1 = new EditFormButtonsControl();

        public StealingEditWinForm(OpenCarInfoFormDelegate del)
        {
            _openCarInfoFormDelegate = del;
            layout.Add("Регион", new TextEdit(), modelBindingSource, "ReceptFrom");
            layout.Add("№ письма", new TextEdit(), modelBindingSource, "NumberLetter");
            car.Add(layout, modelBindingSource, viewModelBindingSource);
            layout.Add("Дата угона", new CurrentDateEdit(), modelBindingSource, "DateStealing");
            layout.Add("Дата возврата", new CurrentDateEdit(), modelBindingSource, "DateReturn");
            layout.Add("Примечание", new MemoEdit(), modelBindingSource, "Note", 2);
            editFormButtonsControl1.Dock = DockStyle.Bottom;
            Controls.Add(layout);
            Controls.Add(editFormButtonsControl1);
            ClientSize = new System.Drawing.Size(820, 600);
            Text = "Угон";
        }

        protected override IAbstractEditViewModel<Core.Data.Stealing> CreateEditViewModel(ExecuteType executeType, Core.Data.Stealing item, object[] properties)
        {
            // A caller creating the record from a registration operation passes the view model's
            // extra arguments in its order: operation, PSM number, PSM serie, ...
            Func<int, object> p = i => properties != null && properties.Length > i ? properties[i] : null;
            // p returns null for any index past the end, or when properties is null, so a caller
            // may pass fewer values. For example, three values leave arguments 3 to 15 null. A
            // value of another type, such as a long where int? is expected, throws
            // InvalidCastException.
            var viewModel = new StealingEditViewModel(executeType, item, this, p(0) as CarOperation,
                (int?)p(1), (string)p(2), (DateTime?)p(3), (int?)p(4), (string)p(5), (DateTime?)p(6),
                (string)p(7), (string)p(8), (DateTime?)p(9), (string)p(10), (string)p(11), (int?)p(12),
                (DateTime?)p(13), (string)p(14), (string)p(15));

            // The lists are loaded before the binding sources get their data. A mark chosen in the
            // car fields is written back through viewModel.Mark.
            car.LoadLists(viewModel.Model.Mark, mark => viewModel.Mark = mark, viewModel.ColorCollection);
            layout.SetReadOnly(viewModel.IsReadOnly);
            editFormButtonsControl1.ViewModel = viewModel;
            // Only from here do the bindings added in the constructor get values to show.
            modelBindingSource.DataSource = viewModel.Model;
            viewModelBindingSource.DataSource = viewModel;
            return viewModel;
        }

        public void SetMaskToGrz()
        {
            car.SetMaskToGrz();
        }

        public void DeleteMaskFromGrz()
        {
            car.DeleteMaskFromGrz();
        }

        public IExecutableForm<Core.Data.Stealing> StealingForm
        {
            get { return new StealingEditWinForm(_openCarInfoFormDelegate); }
        }

        public IExecutableForm<CarView> CarInfoForm
        {
            get { return new CarInfoWinForm(); }
        }
    }
}
