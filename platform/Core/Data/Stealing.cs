/*
 * Defines the vehicle record shared by two registers and the two records built on it. CarRecord
 * holds the identification numbers, vehicle documents, plate, owner and source fields. Stealing
 * and CarConstraintRegister each add only their own dates, plus a place or a restriction type id.
 * Every property writes its backing field through the base class's Set, so all writes take one
 * path. The only logic is the Inspectorate setter, which keeps Inspectorate_Id in step, and the
 * two read-only serie-and-number strings.
 */
using System;
using IS.GTNExpert.Platform.Core.Data;

namespace IS.GTNExpert.Core.Data
{
    /// <summary>The vehicle fields shared by the theft register and the vehicle restrictions register.</summary>
    public abstract class CarRecord : DomainObject
    {
        private bool _isDeleted;
        /// <summary>The grid's "marked for deletion" tick; not stored.</summary>
        public bool IsDeleted { get { return _isDeleted; } set { Set(ref _isDeleted, value); } }

        /// <summary>
        /// The DAOs' Fill methods load this object from Inspectorate_Id; in the other direction,
        /// only this setter copies the id back.
        /// </summary>
        private Inspectorate _inspectorate;
        public Inspectorate Inspectorate
        {
            get { return _inspectorate; }
            // The id is copied only for a non-null inspectorate with a nonzero Id. Assigning an
            // inspectorate with Id 5 sets Inspectorate_Id to 5, while assigning null or one with
            // Id 0 leaves the previous Inspectorate_Id, so the object and the id can then
            // disagree.
            set { Set(ref _inspectorate, value); if (value != null && value.Id != 0) Inspectorate_Id = value.Id; }
        }
        private long _inspectorate_Id;
        /// <summary>
        /// Setting the id directly neither clears nor reloads Inspectorate, so the object keeps
        /// showing the old inspectorate until the record is loaded again.
        /// </summary>
        public long Inspectorate_Id { get { return _inspectorate_Id; } set { Set(ref _inspectorate_Id, value); } }
        private string _carName;
        public string CarName { get { return _carName; } set { Set(ref _carName, value); } }
        private string _mark;
        public string Mark { get { return _mark; } set { Set(ref _mark, value); } }
        private string _color;
        public string Color { get { return _color; } set { Set(ref _color, value); } }
        private int? _issueYear;
        /// <summary>
        /// Like the other numbers and dates below, this is nullable, so an absent value stays null
        /// rather than becoming 0 or a minimum date.
        /// </summary>
        public int? IssueYear { get { return _issueYear; } set { Set(ref _issueYear, value); } }
        private string _vIN;
        public string VIN { get { return _vIN; } set { Set(ref _vIN, value); } }
        private string _workNumber;
        public string WorkNumber { get { return _workNumber; } set { Set(ref _workNumber, value); } }
        private string _engineNumber;
        public string EngineNumber { get { return _engineNumber; } set { Set(ref _engineNumber, value); } }
        private string _transmissionNumber;
        public string TransmissionNumber { get { return _transmissionNumber; } set { Set(ref _transmissionNumber, value); } }
        private string _mainAxleNumber;
        public string MainAxleNumber { get { return _mainAxleNumber; } set { Set(ref _mainAxleNumber, value); } }
        private string _otherAxleNumber;
        public string OtherAxleNumber { get { return _otherAxleNumber; } set { Set(ref _otherAxleNumber, value); } }
        private string _psmSerie;
        public string PsmSerie { get { return _psmSerie; } set { Set(ref _psmSerie, value); } }
        private int? _psmNumber;
        public int? PsmNumber { get { return _psmNumber; } set { Set(ref _psmNumber, value); } }
        private DateTime? _psmIssueDate;
        public DateTime? PsmIssueDate { get { return _psmIssueDate; } set { Set(ref _psmIssueDate, value); } }
        private string _psmIssued;
        public string PsmIssued { get { return _psmIssued; } set { Set(ref _psmIssued, value); } }
        private string _svrSerie;
        public string SvrSerie { get { return _svrSerie; } set { Set(ref _svrSerie, value); } }
        private int? _svrNumber;
        public int? SvrNumber { get { return _svrNumber; } set { Set(ref _svrNumber, value); } }
        private DateTime? _svrIssueDate;
        public DateTime? SvrIssueDate { get { return _svrIssueDate; } set { Set(ref _svrIssueDate, value); } }
        private string _svrIssued;
        public string SvrIssued { get { return _svrIssued; } set { Set(ref _svrIssued, value); } }
        private string _ownershipDocumentNumber;
        public string OwnershipDocumentNumber { get { return _ownershipDocumentNumber; } set { Set(ref _ownershipDocumentNumber, value); } }
        private string _ownershipDocumentIssued;
        public string OwnershipDocumentIssued { get { return _ownershipDocumentIssued; } set { Set(ref _ownershipDocumentIssued, value); } }
        private DateTime? _ownershipDocumentIssueDate;
        public DateTime? OwnershipDocumentIssueDate { get { return _ownershipDocumentIssueDate; } set { Set(ref _ownershipDocumentIssueDate, value); } }
        private string _grzNumber;
        public string GrzNumber { get { return _grzNumber; } set { Set(ref _grzNumber, value); } }
        private DateTime? _grzDateRegistration;
        public DateTime? GrzDateRegistration { get { return _grzDateRegistration; } set { Set(ref _grzDateRegistration, value); } }
        private string _ownerName;
        public string OwnerName { get { return _ownerName; } set { Set(ref _ownerName, value); } }
        private string _ownerAddress;
        public string OwnerAddress { get { return _ownerAddress; } set { Set(ref _ownerAddress, value); } }
        private string _receptFrom;
        public string ReceptFrom { get { return _receptFrom; } set { Set(ref _receptFrom, value); } }
        private string _numberLetter;
        public string NumberLetter { get { return _numberLetter; } set { Set(ref _numberLetter, value); } }
        private string _note;
        public string Note { get { return _note; } set { Set(ref _note, value); } }

        /// <summary>
        /// Built on every read from PsmSerie and PsmNumber, with a null part printing as nothing.
        /// Serie "AB" and 123 give "AB 123", a null serie and 123 give "123", and both null give an
        /// empty string rather than null.
        /// </summary>
        public string PsmSerieNumber { get { return (PsmSerie + " " + PsmNumber).Trim(); } }
        /// <summary>
        /// Same rule as PsmSerieNumber, applied to the SVR serie and number.
        /// </summary>
        public string SvrSerieNumber { get { return (SvrSerie + " " + SvrNumber).Trim(); } }
    }

    /// <summary>A record of the theft register.</summary>
    public class Stealing : CarRecord
    {
        private DateTime? _dateStealing;
        public DateTime? DateStealing { get { return _dateStealing; } set { Set(ref _dateStealing, value); } }
        private DateTime? _dateReturn;
        /// <summary>
        /// Nullable; this class enforces no ordering between it and DateStealing.
        /// </summary>
        public DateTime? DateReturn { get { return _dateReturn; } set { Set(ref _dateReturn, value); } }
        private string _placeStealing;
        public string PlaceStealing { get { return _placeStealing; } set { Set(ref _placeStealing, value); } }
    }

    /// <summary>A record of the vehicle restrictions register.</summary>
    public class CarConstraintRegister : CarRecord
    {
        private long? _carConstraintType_Id;
        /// <summary>
        /// Only the restriction type's id is held, with no object property as there is for
        /// Inspectorate, so the type's details must be looked up separately, for example from
        /// CarConstraintTypeDAO.GetAll.
        /// </summary>
        public long? CarConstraintType_Id { get { return _carConstraintType_Id; } set { Set(ref _carConstraintType_Id, value); } }
        private DateTime? _dateConstraint;
        /// <summary>
        /// DeleteDublicateStealing uses this date, together with the VIN, plate, engine and work
        /// numbers, to decide which restrictions repeat an older one.
        /// </summary>
        public DateTime? DateConstraint { get { return _dateConstraint; } set { Set(ref _dateConstraint, value); } }
        private DateTime? _dateRemoval;
        public DateTime? DateRemoval { get { return _dateRemoval; } set { Set(ref _dateRemoval, value); } }
    }
}
