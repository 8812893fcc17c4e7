/*
 * Runs an edit form for a stolen-or-lost special-document record. CreateEditViewModel builds the
 * view model and passes it back to the caller. It also fills the region and MSH-type combos from
 * the view model, points the designer's binding sources at live objects and sets the series input
 * mask. Later changes to IsPsmEAC reapply that mask through the PropertyChanged handler. Toggling
 * the steal/lost radio pair relabels the date field.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraEditors.Controls;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.UI.Common;
using IS.GTNExpert.UI.Common.WinControls;
using IS.GTNExpert.UI.Common.ViewModels;
using IS.GTNExpert.UI.Stealing.ViewModels;
using IS.GTNExpert.UI.Stealing.Views;

namespace IS.GTNExpert.UI.Stealing.WinForms
{
    public partial class StealingSpecialDocumentEditWinForm : FakeStealingSpecialDocumentEditWinForm, IStealingSpecialDocumentEditView
    {
        public StealingSpecialDocumentEditWinForm()
        {
            // InitializeComponent must come first because it creates the controls that the
            // following calls mark as mandatory.
            InitializeComponent();
            cbType.SetMandatory();
            teNumberAfter.SetMandatory();
            teNumberFrom.SetMandatory();
            cbRegion.SetMandatory();
            teSerie.SetMandatory();
            dtDateStealing.SetMandatory();
            ceTypeLostMSH.SetMandatory();
        }

        protected override IAbstractEditViewModel<StealingSpecialDocument> CreateEditViewModel(ExecuteType executeType, StealingSpecialDocument item, object[] properties)
        {
            // Keeps the caller's item, because Create mode replaces the item with null before the
            // view model is built.
            StealingSpecialDocument passedItem = item;

            // In Create mode the view model is built without an item and is seeded afterwards
            // through LoadModel with the passed item.
            if (executeType == ExecuteType.Create) item = null;

            CommonCertificateOperation commonCertificateOperation = null;
            // Only the first property is examined. Any other type there leaves the operation null.
            if (properties != null && properties[0] is CommonCertificateOperation)
                commonCertificateOperation = properties[0] as CommonCertificateOperation;

            var viewModel = new StealingSpecialDocumentEditViewModel(executeType, item, this, commonCertificateOperation);
            if (executeType == ExecuteType.Create)
            {
                viewModel.LoadModel(passedItem);
            }

            // cbRegion binds its Text to the model's Region, so plain region names are added
            // rather than Region objects.
            ComboBoxItemCollection regionCollection = cbRegion.Properties.Items;
            regionCollection.BeginUpdate();
            foreach (var region in viewModel.RegionCollection)
            {
                regionCollection.Add(((IS.GTNExpert.Platform.Core.Data.Region)region).Name);
            }
            regionCollection.EndUpdate();

            layoutControl1.OptionsView.IsReadOnly = viewModel.IsReadOnly ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;

            editFormButtonsControl1.ViewModel = viewModel;

            // The designer set these sources to types only. Assigning instances here makes the
            // bindings live.
            modelBindingSource.DataSource = viewModel.Model;
            viewModelBindingSource.DataSource = viewModel;
            subtypeBindingSource.DataSource = viewModel.SubtypeCollection;
            regionBindingSource.DataSource = viewModel.RegionCollection;

            ceTypeLostMSH.Properties.Items.BeginUpdate();
            ceTypeLostMSH.Properties.Items.AddRange(viewModel.TypeStealingMSHCollection.Values);
            ceTypeLostMSH.Properties.Items.EndUpdate();

            // The series mask comes from the view model, not from the designer value, so the
            // allowed series format follows the view model's SubtypeMask; it is reapplied in
            // ViewModel_PropertyChanged when IsPsmEAC changes.
            this.teSerie.Properties.Mask.EditMask = viewModel.SubtypeMask;
            // Subscribed after the first mask is applied, so only later IsPsmEAC changes reach the
            // handler.
            viewModel.PropertyChanged += ViewModel_PropertyChanged;
            return viewModel;
        }

        private void IsCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // Both check edits share radio group 0 and this handler. If neither is checked, the
            // label keeps its current text.
            if (IsLostCheckEdit.Checked)
                liDateStealing.Text = "Дата утраты";

            if (IsStealCheckEdit.Checked)
                liDateStealing.Text = "Дата хищения";
        }
               
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsPsmEAC")
                teSerie.Properties.Mask.EditMask = ((StealingSpecialDocumentEditViewModel)this._viewModel).SubtypeMask;
        }
    }
}
