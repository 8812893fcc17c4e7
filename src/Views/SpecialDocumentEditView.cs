/*
 * Declares the view contracts used by several register screens. List views extend IDataView<T>,
 * and edit views extend IEditView. Each adds only the extra hooks its screen needs, such as an
 * import path, a table refresh, the visible rows, child forms or a person picker.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using IS.GTNExpert.UI.Common.ViewModels;
using IS.GTNExpert.Core.Data;
using DevExpress.XtraEditors.DXErrorProvider;
using IS.GTNExpert.Platform.Core.Data;
using DevExpress.XtraEditors;
using System.ComponentModel.DataAnnotations;
using IS.GTNExpert.UI.Common;

namespace IS.GTNExpert.UI.Stealing.Views
{
    public interface ICarConstraintRegisterDataView : IDataView<CarConstraintRegister>
    {
        string GetImportPath();
        void UpdateDataTable();

        List<CarConstraintRegister> VisibleRows { get; }
        IExecutableForm<USMTCarRestrictionAboutRegistration> CreateUSMTCarRestrictionAboutRegistration { get; }
    }

    public interface ICarConstraintRegisterEditView : IEditView
    {
        /// <summary>
        /// SetMaskToGrz and DeleteMaskFromGrz are paired calls on the GRZ input; the interface
        /// leaves their use to the presenter.
        /// </summary>
        void SetMaskToGrz();
        void DeleteMaskFromGrz();
        IExecutableForm<CarConstraintRegister> CarConstraintRegisterForm { get; }
        IExecutableForm<CarView> CarInfoForm { get; }        
    }

    public interface IGibddDeprivationDataView : IDataView<GibddDeprivation>
    {
        string GetImportPath();
    }

    public interface IGibddDeprivationEditView : IEditView
    {
        /// <summary>
        /// Takes an int code; the interface defines no fixed set of values.
        /// </summary>
        void SetViewByTypePunishment(int type);
        IExecutableDataForm<PersonView> SelectedPersonDataWinForm { get; }
    }

    public interface IGuardControlDataView : IDataView<GuardControl>
    {
        IExecutableForm<GuardControl> JuridicalPersonEditForm { get; }
        IExecutableForm<GuardControl> PhysicalPersonEditForm { get; }
    }

    public interface IGuardControlEditView : IEditView
    {
        IExecutableDataForm<PersonView> SelectedPersonDataWinForm { get; }
    }

    public interface IStealingDataView : IDataView<Core.Data.Stealing>
    {
        string GetImportPath();
        void UpdateDataTable();

        List<Core.Data.Stealing> VisibleRows { get; }
    }

    public interface IStealingEditView : IEditView
    {
        void SetMaskToGrz();
        void DeleteMaskFromGrz();
        IExecutableForm<Core.Data.Stealing> StealingForm { get; }
        IExecutableForm<CarView> CarInfoForm { get; }
    }

    /// <summary>
    /// Unlike the other edit views here, this one does not extend IEditView and exposes only the
    /// person picker.
    /// </summary>
    public interface IUTMLimitationByFSSPEditView
    {
        IExecutableDataForm<PersonView> SelectedPersonDataWinForm { get; }
    }

    public interface IUTMLimitationByFSSPView : IDataView<UTMLimitationByFSSP>
    {
        void UpdateDataTable();
        List<UTMLimitationByFSSP> VisibleRows { get; }
    }
}
