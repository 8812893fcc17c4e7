/*
 * Row types of two list grids, each filled from an SQL view: licence deprivations and guard
 * control. Each property mirrors one column and stores its value through the base class's Set. The
 * deprivation row carries the person's name parts and a ready FIO, the punishment kind both as a
 * number and as text, and the data of the licence that was taken. IsDeleted is the only field in
 * either class that no column fills.
 */
using System;
using IS.GTNExpert.Platform.Core.Data;

namespace IS.GTNExpert.Core.Data.Domain.Stealing.Views
{
    /// <summary>A row of the deprivations list (SQL view gibdddeprivationview).</summary>
    public class GibddDeprivationView : DomainObject
    {
        private bool _isDeleted;
        /// <summary>The grid's "marked for deletion" tick; not stored.</summary>
        public bool IsDeleted { get { return _isDeleted; } set { Set(ref _isDeleted, value); } }
        /// <summary>
        /// Nullable here, while GuardControlView's Inspectorate_Id is a plain long.
        /// </summary>
        private long? _inspectorate_Id;
        public long? Inspectorate_Id { get { return _inspectorate_Id; } set { Set(ref _inspectorate_Id, value); } }
        /// <summary>
        /// The inspectorate's code number, carried beside its key.
        /// </summary>
        private int? _inspectorateCode;
        public int? InspectorateCode { get { return _inspectorateCode; } set { Set(ref _inspectorateCode, value); } }
        /// <summary>
        /// Surname, first name, middle name and birth date are the same four person fields that
        /// GibddDeprivationByPersonQueryParam carries.
        /// </summary>
        private string _surname;
        public string Surname { get { return _surname; } set { Set(ref _surname, value); } }
        private string _firstname;
        public string Firstname { get { return _firstname; } set { Set(ref _firstname, value); } }
        private string _middlename;
        public string Middlename { get { return _middlename; } set { Set(ref _middlename, value); } }
        /// <summary>
        /// FIO arrives as a column here, while GibddDeprivation.FIO is computed on read.
        /// </summary>
        private string _fIO;
        public string FIO { get { return _fIO; } set { Set(ref _fIO, value); } }
        private DateTime? _birthDate;
        public DateTime? BirthDate { get { return _birthDate; } set { Set(ref _birthDate, value); } }
        private string _courtOrderNumber;
        public string CourtOrderNumber { get { return _courtOrderNumber; } set { Set(ref _courtOrderNumber, value); } }
        /// <summary>
        /// The activation, delivery and end dates are all nullable, so any of them may be missing
        /// on a row.
        /// </summary>
        private DateTime? _activateDate;
        public DateTime? ActivateDate { get { return _activateDate; } set { Set(ref _activateDate, value); } }
        private DateTime? _deliveryDate;
        public DateTime? DeliveryDate { get { return _deliveryDate; } set { Set(ref _deliveryDate, value); } }
        private DateTime? _endDate;
        public DateTime? EndDate { get { return _endDate; } set { Set(ref _endDate, value); } }
        private string _note;
        public string Note { get { return _note; } set { Set(ref _note, value); } }
        /// <summary>
        /// Paired with NotiсeGibddDate at the end of the class; PrintTypeConsts has one
        /// notification template for the person and one for the traffic police.
        /// </summary>
        private DateTime? _noticePersonDate;
        public DateTime? NoticePersonDate { get { return _noticePersonDate; } set { Set(ref _noticePersonDate, value); } }
        /// <summary>
        /// One string holding serie and number together, while CertificateSerie and
        /// CertificateNumber below keep them apart.
        /// </summary>
        private string _serieNumber;
        public string SerieNumber { get { return _serieNumber; } set { Set(ref _serieNumber, value); } }
        /// <summary>
        /// Holds a PunishmentCaseTypeConsts value (1 administrative, 2 criminal case) or null;
        /// PunishmentCaseTypeStr holds its text as the view gives it.
        /// </summary>
        private int? _punishmentCaseType;
        public int? PunishmentCaseType { get { return _punishmentCaseType; } set { Set(ref _punishmentCaseType, value); } }
        private string _punishmentCaseTypeStr;
        public string PunishmentCaseTypeStr { get { return _punishmentCaseTypeStr; } set { Set(ref _punishmentCaseTypeStr, value); } }
        /// <summary>
        /// Both certificate flags are plain bools, false until set.
        /// </summary>
        private bool _isCertificateNotDeposited;
        public bool IsCertificateNotDeposited { get { return _isCertificateNotDeposited; } set { Set(ref _isCertificateNotDeposited, value); } }
        private bool _isDepositedCertificateIssued;
        public bool IsDepositedCertificateIssued { get { return _isDepositedCertificateIssued; } set { Set(ref _isDepositedCertificateIssued, value); } }
        private DateTime? _depositedCertificateIssueDate;
        public DateTime? DepositedCertificateIssueDate { get { return _depositedCertificateIssueDate; } set { Set(ref _depositedCertificateIssueDate, value); } }
        private string _certificateSerie;
        public string CertificateSerie { get { return _certificateSerie; } set { Set(ref _certificateSerie, value); } }
        private string _certificateNumber;
        public string CertificateNumber { get { return _certificateNumber; } set { Set(ref _certificateNumber, value); } }
        private DateTime? _certificateIssueDate;
        public DateTime? CertificateIssueDate { get { return _certificateIssueDate; } set { Set(ref _certificateIssueDate, value); } }
        private string _certificateIssuedBy;
        public string CertificateIssuedBy { get { return _certificateIssuedBy; } set { Set(ref _certificateIssuedBy, value); } }
        private string _certificateCategories;
        public string CertificateCategories { get { return _certificateCategories; } set { Set(ref _certificateCategories, value); } }
        private string _certificateSpecialNotes;
        public string CertificateSpecialNotes { get { return _certificateSpecialNotes; } set { Set(ref _certificateSpecialNotes, value); } }
        // The grid's field name has a Cyrillic "с" (U+0441): "NotiсeGibddDate".
        private DateTime? _noticeGibddDate;
        public DateTime? NotiсeGibddDate { get { return _noticeGibddDate; } set { Set(ref _noticeGibddDate, value); } }
    }

    /// <summary>A row of the guard-control list (SQL view guardcontrolview).</summary>
    public class GuardControlView : DomainObject
    {
        /// <summary>
        /// Non-nullable, so it reads 0 until set.
        /// </summary>
        private long _inspectorate_Id;
        public long Inspectorate_Id { get { return _inspectorate_Id; } set { Set(ref _inspectorate_Id, value); } }
        private int? _inspectorateCode;
        public int? InspectorateCode { get { return _inspectorateCode; } set { Set(ref _inspectorateCode, value); } }
        /// <summary>
        /// The person's kind as text, where GuardControl stores it as the bool IsPhysicalPerson.
        /// </summary>
        private string _personType;
        public string PersonType { get { return _personType; } set { Set(ref _personType, value); } }
        private string _name;
        public string Name { get { return _name; } set { Set(ref _name, value); } }
        private DateTime? _birthDate;
        public DateTime? BirthDate { get { return _birthDate; } set { Set(ref _birthDate, value); } }
        /// <summary>
        /// INN is kept as a string, so leading zeros survive.
        /// </summary>
        private string _iNN;
        public string INN { get { return _iNN; } set { Set(ref _iNN, value); } }
        private string _note;
        public string Note { get { return _note; } set { Set(ref _note, value); } }
    }
}
