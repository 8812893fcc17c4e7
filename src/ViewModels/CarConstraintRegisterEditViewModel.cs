/*
 * Edit screen model for one CarConstraintRegister record. When it is opened from a CarOperation,
 * the constructor fills the record from that operation, its car and its owner. Passed PSM and SVR
 * document details take priority over the car's discard data, and the GRZ text is built from the
 * passed parts. The constructor then chooses the GRZ input mode by testing that text against
 * Car.GrzMask, and NotStandartGrz tells the view to remove or restore its input mask. The Mark
 * property maps between a Mark object and the mark and car names that the record stores as text.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Data;
using DevExpress.Utils;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.NSI;
using IS.GTNExpert.DAL.Stealing;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;
using IS.GTNExpert.UI.Common.ViewModels;
using IS.GTNExpert.UI.Stealing.Views;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using IS.GTNExpert.Core.Data.Nsi;


namespace IS.GTNExpert.UI.Stealing.ViewModels
{
    public class CarConstraintRegisterEditViewModel : AbstractEditViewModel<CarConstraintRegister, CarConstraintRegisterDAO, ICarConstraintRegisterEditView>
    {
        #region Properties

        public ICarConstraintRegisterEditView _view;
        private bool _notStandartGrz;

        public List<CarConstraintType> CarConstraintTypeCollection { get; private set; }

        public ListCollectionView ColorCollection { get; private set; }

        public bool NotStandartGrz
        {
            get
            {
                return _notStandartGrz;
            }
            set
            {

                // The view is updated before the field is set and listeners are notified; true
                // removes the GRZ mask and false restores it, and assigning the same value again
                // still calls the view.
                if (value)
                    _view.DeleteMaskFromGrz();
                else
                    _view.SetMaskToGrz();
                _notStandartGrz = value;
                OnPropertyChanged(() => NotStandartGrz);
            }
        }

        #endregion

        public CarConstraintRegisterEditViewModel(Platform.Core.Data.Enum.ExecuteType executeType, CarConstraintRegister item, ICarConstraintRegisterEditView view, CarOperation co, int? PsmNumber, string PsmSerie, DateTime? PsmIssueDate, int? SvrNumber, string SvrSerie, DateTime? SvrIssueDate, string OwnershipNumber, string OwnershipIssued, DateTime? OwnershipIssueDate, string GrzNumber, string GrzSerie, int? GrzRegion, DateTime? GrzIssueDate)
            : base(executeType, item, view)
        {
            _view = view;
            IsShowButtons = true;
            // Every record opened here, including an existing one, is given the current
            // inspectorate id.
            Model.Inspectorate_Id = Current.Inspectorate_Id;
            var regexMask = new Regex(Car.GrzMask);

            if (co != null)
            {
                Model.CarName = co.Car.Name;
                Model.Color = co.Color;
                Model.EngineNumber = co.EngineNumber;
                Model.IssueYear = co.Car.IssueYear;
                Model.MainAxleNumber = co.MainAxleNumber;
                Model.Mark = co.Car.Mark.Name;
                // Passed PSM values are used only when PsmSerie is not null, and in that case
                // PsmIssued is left unset, unlike the fallback from the car's discard fields; the
                // SVR block below follows the same rule.
                if(PsmSerie != null)
                    {
                        Model.PsmIssueDate = PsmIssueDate;
                        Model.PsmNumber = PsmNumber;
                        Model.PsmSerie = PsmSerie;
                    }
                else if (co.Car != null)
                    {
                        Model.PsmIssueDate = co.Car.DiscardPsmIssueDate;
                        Model.PsmSerie = co.Car.DiscardPsmSerie;
                        Model.PsmNumber = co.Car.DiscardPsmNumber;
                        Model.PsmIssued = co.Car.DiscardPsmIssued;
                        
                    }
                if(SvrSerie != null)
                    {
                        Model.SvrIssueDate = SvrIssueDate;
                        Model.SvrNumber = SvrNumber;
                        Model.SvrSerie = SvrSerie;
                    }
                else if(co.Car != null)
                    {
                        Model.SvrIssueDate = co.Car.DiscardSvrIssueDate;
                        Model.SvrNumber = co.Car.DiscardSvrNumber;
                        Model.SvrSerie = co.Car.DiscardSvrSerie;
                        Model.SvrIssued = co.Car.DiscardSvrIssued;
                        
                    }

                Model.TransmissionNumber = co.TransmissionNumber;
                Model.VIN = co.Car.VIN;
                Model.WorkNumber = co.WorkNumber;
                Model.OwnershipDocumentIssued = OwnershipIssued;
                Model.OwnershipDocumentIssueDate = OwnershipIssueDate;
                Model.OwnershipDocumentNumber = OwnershipNumber;
                // Example: GrzNumber "12", GrzSerie "AB" and GrzRegion 77 give "0012 AB 77"; a
                // null region leaves a trailing space.
                Model.GrzNumber = GrzNumber.PadLeft(4, '0') + " " + GrzSerie + " " + GrzRegion;
                Model.GrzDateRegistration = GrzIssueDate;
                // The owner is loaded by co.Person_Id, and its Value is read directly, so the
                // operation is expected to have a person.
                var person = GetDAO<PersonDAO>().GetById(co.Person_Id.Value);
                Model.OwnerName = person.Fullname;
                Model.OwnerAddress = person.FullAddress;              
            }

            // A non-null GRZ that matches Car.GrzMask selects masked standard input; a null or
            // non-matching GRZ selects free text.
            if (Model.GrzNumber != null && regexMask.IsMatch(Model.GrzNumber))
            {
                NotStandartGrz = false;
            }
            else
            {
                NotStandartGrz = true;
            }

            // A new record with no source operation overrides the test above and starts in masked
            // mode.
            if (executeType == Platform.Core.Data.Enum.ExecuteType.Create && co == null)
            {
                NotStandartGrz = false;
            }

            Model.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Model_PropertyChanged);
        }

        /// <summary>
        /// The getter builds a Mark that carries only a Name and no Id. The setter reloads the
        /// chosen mark by Id and copies its name and, if it has one, its car name; null clears
        /// both.
        /// </summary>
        public Mark Mark
        {
            get
            {
                if (Model != null && Model.Mark != null)
                {
                    return new Mark { Name = Model.Mark };
                }
                return null;
            }
            set
            {
                if (value != null) 
                {
                    Mark mark = GetDAO<MarkDAO>().GetById(value.Id);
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

        #region LoadData

        protected override void LoadData()
        {
            // Loads every constraint type, and this list is what the view offers for selection.
            CarConstraintTypeCollection = GetDAO<CarConstraintTypeDAO>().GetAll();
        } 
        #endregion

        private void Model_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            
        }

        #region SaveChanges

        protected override void SaveChanges()
        {
           
            base.SaveChanges();
        }
        #endregion
    }
}
