/*
 * View model for editing a lost or stolen special-document record. The constructor fills defaults
 * for new records, optionally from a certificate operation, and then such a record is marked lost.
 * Subtype changes reach Model_PropertyChanged, which recomputes IsPsmEAC, and that flag selects
 * the input mask. Saving runs in a fixed order: BLL and base validation, a per-number check for
 * existing registrations, the save, and finally a theft-register check whose results are shown.
 * LoadData supplies the sorted subtype and region lists that LoadModel depends on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using IS.GTNExpert.BLL.SpecialDocument;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Core.Data.Consts.Stealing;
using IS.GTNExpert.DAL.Certificate;
using IS.GTNExpert.DAL.SpecialDocument;
using IS.GTNExpert.DAL.Stealing;
using IS.GTNExpert.Platform.BLL.Param;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.Platform.DAL.Common;
using IS.GTNExpert.UI.Common.ViewModels;
using IS.GTNExpert.UI.Stealing.Infrastructure;
using IS.GTNExpert.UI.Stealing.Views;

namespace IS.GTNExpert.UI.Stealing.ViewModels
{
    public class StealingSpecialDocumentEditViewModel
        : AbstractEditViewModel<StealingSpecialDocument, StealingSpecialDocumentDAO, IEditView>
    {
        /// <summary>
        /// Created at the end of the constructor and used only by IsValidate.
        /// </summary>
        private StealingSpecialDocumentEditBLL stealingSpecialDocumentBLL;

        public ListCollectionView SubtypeCollection { get; set; }
        public ListCollectionView RegionCollection { get; set; }
        public Dictionary<int, string> TypeStealingMSHCollection { get; set; }
        public bool IsShowButtons { get; set; }

        private string _descriptionLostByMSH;

        public string DescriptionLostByMSH
        {
            get { return _descriptionLostByMSH; }
            set
            {
                _descriptionLostByMSH = value;
                OnPropertyChanged(() => DescriptionLostByMSH);
            }
        }

        /// <summary>
        /// Returns -1 when the model value is null. Setting a value stores it and refreshes
        /// DescriptionLostByMSH from the constants, so the description always follows the last
        /// value set.
        /// </summary>
        public int IsLostByMSH
        {
            get
            {
                if (!Model.IsMSHLost.HasValue)
                    return -1;

                return Model.IsMSHLost.Value;
            }
            set
            {
                Model.IsMSHLost = value;
                DescriptionLostByMSH =
                    StealingSpecialDocumentMSHTypeConsts.GetTypeDescription(Model.IsMSHLost.Value);
            }
        }

        public bool IsLost
        {
            get { return Model.IsLost; }
            set { Model.IsLost = value; }
        }

        /// <summary>
        /// IsSteal is the inverse view of the same model field as IsLost, so setting IsSteal to
        /// true sets IsLost to false. Neither setter raises a change notification here.
        /// </summary>
        public bool IsSteal
        {
            get { return !Model.IsLost; }
            set { Model.IsLost = !value; }
        }
        
        public bool IsPsmEAC
        {
            get { return _isPsmEAC; }
            set
            {
                _isPsmEAC = value;
                OnPropertyChanged(() => IsPsmEAC);
            }
        }

        private bool _isPsmEAC;

        public StealingSpecialDocumentEditViewModel(
            ExecuteType executeType, StealingSpecialDocument item, IStealingSpecialDocumentEditView view, CommonCertificateOperation certificate)
            : base(executeType, item, view)
        {
            IsShowButtons = true;
            // Subscribed before the defaults are filled, so a subtype change made below can also
            // reach Model_PropertyChanged.
            Model.PropertyChanged += Model_PropertyChanged;
            if (executeType == ExecuteType.Create)
            {
                Model.Inspectorate = GetDAO<InspectorateDAO>().GetById(Current.Inspectorate_Id);
                // New records default to theft. Creation from a certificate operation switches
                // them to lost further down.
                IsSteal = true;

                if (certificate != null)
                {
                    // The operation is reloaded by Id through this view model's context instead of
                    // using the passed object's fields.
                    var cert = new CommonCertificateOperationDAO(_context).GetById(certificate.Id);
                    var subtypeDao = new SubtypeDAO(_context);
                    var subtypeId = subtypeDao.GetSubtypeForOperation(certificate.Id);
                    // An operation with no subtype leaves the kind for the user to choose.
                    var subtype = subtypeId.HasValue ? subtypeDao.GetById(subtypeId.Value) : null;

                    if (cert!=null)
                    {
                        // Start and end get the same certificate number, so the range covers one
                        // document.
                        Model.EndNumber = cert.CertificateNumber;
                        Model.StartNumber = cert.CertificateNumber;
                        Model.Serie = cert.CertificateSerie;
                        Model.Note = cert.Note;
                    }

                    if (subtype!=null)
                    {
                        Model.Subtype = subtype;
                    }

                    IsLost = true;
                    Model.Region = Current.Region.Name;
                    Model.DateStealing = DateTime.Now;
                }
            }

            // True only when the subtype Id equals 59. It is computed here for existing records
            // and again whenever the subtype changes.
            IsPsmEAC = Model.Subtype != null && Model.Subtype.Id == 59;

            stealingSpecialDocumentBLL = new StealingSpecialDocumentEditBLL(Current.UserRights, _context);
        }

        /// <summary>
        /// Copies the key fields of another document into the model. The subtype is taken from
        /// SubtypeCollection by Id, so the model holds the collection's own instance, or null when
        /// the document has no subtype. LoadData must have filled SubtypeCollection first.
        /// </summary>
        public void LoadModel(StealingSpecialDocument document)
        {
            if (document == null)
                return;

            Model.Subtype = SubtypeCollection.SourceCollection.OfType<Subtype>().FirstOrDefault(
                x => document.Subtype != null && x.Id == document.Subtype.Id);
            Model.StartNumber = document.StartNumber;
            Model.EndNumber = document.EndNumber;
            Model.Serie = document.Serie;
            Model.IsLost = document.IsLost;
            Model.Operation_Id = document.Operation_Id;
        }

        /// <summary>
        /// For PSM-EAC the series is two Latin capitals, a space and two Cyrillic capitals.
        /// Otherwise it is one or two digits or Cyrillic capitals.
        /// </summary>
        public string SubtypeMask
        {
            get
            {
                if (IsPsmEAC)
                    return "([A-Z]{2} [А-Я]{2})";
                else
                    return "[0-9А-Я][0-9А-Я]?";
            }
        }

        protected override void LoadData()
        {
            // Both lookup lists are sorted by name before being wrapped for binding.
            SubtypeCollection = new ListCollectionView(
                Client.GetSubtypeList().OrderBy(x => x.Name).ToList());
            RegionCollection = new ListCollectionView(Client.GetRegionList().OrderBy(x => x.Name).ToList());
            TypeStealingMSHCollection = StealingSpecialDocumentMSHTypeConsts.GetTypesDictionary();
        }

        protected override void SaveAndExit()
        {
            if (!IsValidate())
                return;

            // Conflicts are checked before saving, so a record that would duplicate a registered
            // number is never saved. The user instead sees the list of conflicting numbers.
            var errorMessageList = CheckExists();

            if (errorMessageList.Length == 0)
            {
                base.SaveAndExit();

                var stealingSpecialDocumentChecker = new StealingSpecialDocumentChecker();
                // Runs only after a successful save and checks the whole saved range against the
                // theft register.
                stealingSpecialDocumentChecker.CheckStealingRegister(Model.Subtype.SpecialDocumentType_Id,
                    Model.Serie,
                    Model.StartNumber, Model.EndNumber);
                stealingSpecialDocumentChecker.ShowStealingRegister();

                return;
            }

            _view.ShowMessage(errorMessageList, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// A valid BLL result that carries a message is a warning, and saving continues only if the
        /// user answers Yes. An invalid result with a message is an error that stops saving.
        /// Otherwise base validation decides.
        /// </summary>
        protected override bool IsValidate()
        {
            var valid =
                stealingSpecialDocumentBLL.IsValidate(Model, new BaseParamValidate());

            if (valid.IsValidate && !String.IsNullOrEmpty(valid.Message))
            {
                if (_view.ShowMessage(valid.Message, "Ошибка", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) != MessageBoxResult.Yes)
                    return false;
            }

            if (!valid.IsValidate && !String.IsNullOrEmpty(valid.Message))
            {
                _view.ShowMessage(valid.Message, "Ошибка", MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
            
            return base.IsValidate();
        }

        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == GetPropertyName<Subtype>(x => x.Subtype)
                && Model != null)
            {
                IsPsmEAC = (Model.Subtype != null && Model.Subtype.Id == 59);
            }
        }

        /// <summary>
        /// Asks the server about each number in the range and collects the ones already registered,
        /// excluding this record by Id. For serie "AB" and numbers 41..42 both found lost, the
        /// result is the lost-list prefix followed by "AB 000041,AB 000042,"; stolen numbers follow
        /// under their own prefix. An empty string means no conflicts.
        /// </summary>
        public string CheckExists()
        {
            var lost = string.Empty;
            var stolen = string.Empty;

            // The bounds are inclusive and each number costs one server call. For example, 41..45
            // makes five calls. StartNumber.Value throws if the start is null. A null EndNumber
            // makes the comparison false, so the loop does not run.
            for (int i = Model.StartNumber.Value; i <= Model.EndNumber; i++)
            {
                var stealingSpecialDocument =
                    Client.CheckExistSpecialDocument(Model.Id, Model.Subtype.SpecialDocumentType_Id.Value,
                        Model.Serie, i);

                if (stealingSpecialDocument != null)
                {
                    if (stealingSpecialDocument.IsLost)
                        lost += Model.Serie + " " + i.ToString().PadLeft(6, '0') + ",";
                    else
                        stolen += Model.Serie + " " + i.ToString().PadLeft(6, '0') + ",";
                }
            }

            // Lost numbers come first, then stolen ones. Each group appears only if non-empty.
            return (lost.Length > 0 ? "Данная спецпродукция уже находится с списке утерянных: " + lost : "")
                + (stolen.Length > 0 ? "Данная спецпродукция уже находится с списке хищения: " + stolen : "");
        }
    }
}
