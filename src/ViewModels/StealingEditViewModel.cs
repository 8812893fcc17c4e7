/*
 * Backs the form for editing a theft record (`Stealing`), keeping the form's fields in the shared
 * `Model` supplied by the base edit view model. When a car operation is passed in, the constructor
 * fills `Model` from it and from the separately passed PSM, SVR, ownership and plate details, then
 * chooses whether the plate input gets its mask. Only after that does it subscribe to `Model`
 * changes. From then on, edits to unit numbers, VIN, PSM or SVR are sent to `Client` checks. If a
 * check returns a record, the user may open that record read-only in a car info form or a theft
 * form.
 */
using System;
using IS.GTNExpert.UI.Common.ViewModels;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.UI.Stealing.Views;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.DAL.Stealing;
using IS.GTNExpert.BLL.Stealing; 
using IS.GTNExpert.DAL.NSI;
using IS.GTNExpert.DAL.SpecialDocument;
using IS.GTNExpert.BLL.SpecialDocument;
using IS.GTNExpert.DAL.Common;
using System.Windows;
using System.Linq.Expressions;
using IS.GTNExpert.Platform.DAL.Common;
using System.Windows.Data; 
using IS.GTNExpert.DAL.Certificate;
using System.Text.RegularExpressions;

namespace IS.GTNExpert.UI.Stealing.ViewModels
{
    /// <summary>
    /// The generic arguments tie the base edit logic to the `Stealing` entity, its `StealingDAO`
    /// and the `IStealingEditView` window.
    /// </summary>
    public class StealingEditViewModel : AbstractEditViewModel<IS.GTNExpert.Core.Data.Stealing, StealingDAO, IStealingEditView>
    {
        #region Свойства

        public ListCollectionView ColorCollection { get; private set; }

        /// <summary>
        /// The `NotStandartGrz` setter and the change handler reach the window through this field.
        /// It must be assigned before `NotStandartGrz` is first set in the constructor, or the
        /// setter would dereference null.
        /// </summary>
        public IStealingEditView _view;

        public bool IsShowButtons { get; set; }

        // для номера на гос знак - 1506
        private bool _notStandartGrz;
        public bool NotStandartGrz
        {
            get { return _notStandartGrz; }
            // The mask is added or removed on every assignment, even when the value is unchanged,
            // so the view is always brought in line with the flag.
            set
            {
                if (value)
                {
                    _view.DeleteMaskFromGrz();
                }
                else
                {
                    _view.SetMaskToGrz();
                }
                _notStandartGrz = value;
                OnPropertyChanged(() => NotStandartGrz);
            }
        }

        /// <summary>
        /// Привязка формы: Марка
        /// </summary>
        public IS.GTNExpert.Core.Data.Mark Mark
        {
            // The model stores the mark only as a name string, so a new `Mark` carrying just that
            // `Name` is built on each read; no other field of it is filled from the model.
            get
            {
                if (Model != null && Model.Mark != null)
                {
                    return new IS.GTNExpert.Core.Data.Mark(){Name = Model.Mark}; 
                }
                else
                {
                    return null;
                }
            }

            // The full mark is fetched by `value.Id` because only its `Name` and its `CarName` are
            // copied into the model. If the mark has no `CarName`, the model's previous `CarName`
            // is kept. Clearing the mark clears both fields.
            set
            {
                if (value != null)
                {
                    IS.GTNExpert.Core.Data.Mark mark = GetDAO<IS.GTNExpert.DAL.NSI.MarkDAO>().GetById(value.Id);
                    Model.Mark = mark.Name;
                    if (mark.CarName != null)
                    {
                        Model.CarName = mark.CarName.Name;
                    }
                }
                else
                {
                    Model.Mark = null;
                    Model.CarName = null;
                }

                OnPropertyChanged(() => Mark);
            }
        }

        #endregion

        #region Конструкторы
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="executeType">Тип открываемого окна</param>
        /// <param name="view">Интерфейс окна</param>
        /// <param name="co">Транспортное средство</param>
        /// <param name="PsmNumber">psmnumber из операции</param>
        public StealingEditViewModel(ExecuteType executeType, IS.GTNExpert.Core.Data.Stealing item, IStealingEditView view, IS.GTNExpert.Core.Data.CarOperation co, Nullable<int> PsmNumber, string PsmSerie, Nullable<DateTime> PsmIssueDate, Nullable<int> SvrNumber, string SvrSerie, Nullable<DateTime> SvrIssueDate, string OwnershipNumber, string OwnershipIssued, Nullable<DateTime> OwnershipIssueDate, string GrzNumber, string GrzSerie, Nullable<int> GrzRegion, Nullable<DateTime> GrzIssueDate, string SvrIssued, string PsmIssued)
            : base(executeType, item, view)
        {
            // Must come first; see the `_view` field.
            _view = view;
            IsShowButtons = true;
            // Every record edited here is stamped with the current user's inspectorate, whether or
            // not an operation was passed.
            Model.Inspectorate_Id = Current.Inspectorate_Id;

            // The same plate mask the view applies is used further down to decide whether an
            // existing plate number fits the standard format.
            Regex regex = new Regex(Car.GrzMask);
            // Данные из операции
            if (co != null)
            {
                Model.CarName = co.Car.Name;
                Model.Color = co.Color;
                Model.EngineNumber = co.EngineNumber;
                Model.IssueYear = co.Car.IssueYear;
                Model.MainAxleNumber = co.MainAxleNumber;
                Model.Mark = co.Car.Mark.Name;
                Model.OtherAxleNumber = co.OtherAxleNumbers;

                // ПСМ
                if (PsmSerie != null)
                {
                    Model.PsmIssueDate = PsmIssueDate;
                    Model.PsmNumber = PsmNumber;
                    Model.PsmSerie = PsmSerie;
                    Model.PsmIssued = PsmIssued;
                }
                else if (co.Car != null)
                {
                    Model.PsmIssueDate = co.Car.DiscardPsmIssueDate;
                    Model.PsmSerie = co.Car.DiscardPsmSerie;
                    Model.PsmNumber = co.Car.DiscardPsmNumber;
                    Model.PsmIssued = co.Car.DiscardPsmIssued;
                }

                // СВР
                if (SvrSerie != null)
                {
                    Model.SvrIssueDate = SvrIssueDate;
                    Model.SvrNumber = SvrNumber;
                    Model.SvrSerie = SvrSerie;
                    Model.SvrIssued = SvrIssued;
                }
                else if (co.Car != null)
                {
                    Model.SvrIssueDate = co.Car.DiscardSvrIssueDate;
                    Model.SvrNumber = co.Car.DiscardSvrNumber;
                    Model.SvrSerie = co.Car.DiscardSvrSerie;
                    Model.SvrIssued = co.Car.DiscardSvrIssued;
                }

                Model.TransmissionNumber = co.TransmissionNumber;
                Model.VIN = co.Car.VIN;
                Model.WorkNumber = co.WorkNumber;

                // Документ подтверждающий право собственности
                Model.OwnershipDocumentIssued = OwnershipIssued;
                Model.OwnershipDocumentIssueDate = OwnershipIssueDate;
                Model.OwnershipDocumentNumber = OwnershipNumber;

                // Pads the number to four digits and the region to two, e.g. number 12 and region
                // 5 become "0012 <serie> 05"; a null region gives "00". An operation with no plate
                // number leaves the plate empty.
                Model.GrzNumber = GrzNumber == null ? null : string.Format("{0} {1} {2}", GrzNumber.PadLeft(4, '0'), GrzSerie, GrzRegion.ToString().PadLeft(2, '0'));

                Model.GrzDateRegistration = GrzIssueDate;

                // Owner name and address are copied from the person record of the operation, not
                // passed in; this needs `co.Person_Id` to have a value.
                IS.GTNExpert.Platform.Core.Data.Person owner = GetDAO<PersonDAO>().GetById(co.Person_Id.Value);
                Model.OwnerName = owner.Fullname;
                Model.OwnerAddress = owner.FullAddress;

            }

            // A plate matching the mask keeps the mask on. Anything else, including no plate at
            // all, is treated as non-standard, so the mask is removed. For example, a null
            // `GrzNumber` sets `NotStandartGrz` to true here.
            if (Model.GrzNumber != null && regex.IsMatch(Model.GrzNumber))
            {
                NotStandartGrz = false;
            }
            else
            {
                NotStandartGrz = true;
            }

            // A new record opened without an operation starts with the mask on. This overrides the
            // non-standard result the check above gives when no plate is set.
            if ((executeType == IS.GTNExpert.Platform.Core.Data.Enum.ExecuteType.EtAdd) && (co == null))
            {
                NotStandartGrz = false;
            }

            // Subscribing last means the many assignments above do not trigger number checks or
            // prompts while the form is being filled.
            Model.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Model_PropertyChanged);
        }

        private void Model_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Work, transmission, engine and main axle numbers go through `CheckNumbers`. VIN and
            // the PSM and SVR fields are handled by the second check below.
            if (e.PropertyName == GetPropertyName(x => x.WorkNumber) ||
                e.PropertyName == GetPropertyName(x => x.TransmissionNumber) ||
                e.PropertyName == GetPropertyName(x => x.EngineNumber) ||
                e.PropertyName == GetPropertyName(x => x.MainAxleNumber))
            {
                string message = null;
                // A non-null result is the record that the check found for this number, and
                // `message` is the text shown to the user. A null result means nothing is shown.
                object obj = Client.CheckNumbers(Model, e.PropertyName, out message);
                if (obj != null && _view.ShowMessage(message, MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                {
                    if (obj is CarView)
                    {
                        // Both possible targets open read-only (`EtRead`), so the user can inspect
                        // the found record without changing it from here.
                        _view.CarInfoForm.Execute(ExecuteType.EtRead, obj as CarView);
                    }
                    else if (obj is Core.Data.Stealing)
                    {
                        _view.StealingForm.Execute(ExecuteType.EtRead, obj as Core.Data.Stealing);
                    }
                    else
                    {
                        // Any result type other than `CarView` or `Stealing` stops processing with
                        // an exception instead of being ignored.
                        throw new NotSupportedException(string.Format("Неподдерживаемый тип элемента при проверке номеров: {0}", obj.GetType().Name));
                    }
                }
            }

           
            // Same flow as above, using `CheckNumbersPsmSvr`. One edit to `VIN` runs only this
            // check, because the two property groups do not overlap.
            if (e.PropertyName == GetPropertyName(x => x.VIN) ||
                e.PropertyName == GetPropertyName(x => x.PsmSerie) ||
                e.PropertyName == GetPropertyName<int?>(x => x.PsmNumber) ||
                e.PropertyName == GetPropertyName(x => x.SvrSerie) ||
                e.PropertyName == GetPropertyName<int?>(x => x.SvrNumber))
            {
                string message = null;
                object obj = Client.CheckNumbersPsmSvr(Model, e.PropertyName, out message);
                if (obj != null && _view.ShowMessage(message, MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                {
                    if (obj is CarView)
                    {
                        _view.CarInfoForm.Execute(ExecuteType.EtRead, obj as CarView);
                    }
                    else if (obj is Core.Data.Stealing)
                    {
                        _view.StealingForm.Execute(ExecuteType.EtRead, obj as Core.Data.Stealing);
                    }
                    else
                    {
                        throw new NotSupportedException(string.Format("Неподдерживаемый тип элемента при проверке номеров: {0}", obj.GetType().Name));
                    }
                }
            }
        }
        #endregion

        
        #region Методы

        /// <summary>
        /// Сохранить
        /// </summary>
        protected override void SaveChanges()
        {
            // Only delegates to the base save; no extra steps are added for theft records.
            base.SaveChanges();
        }
        #endregion
    }
}
