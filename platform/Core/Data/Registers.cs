/*
 * Entities of the registers: persons under guard control, operations on tractor driver's licences,
 * ranges of stolen or lost special forms, and bailiffs' restrictions of licences. Each property
 * stores its value through the base class's Set. StealingSpecialDocument links to its inspectorate
 * and its subtype both as objects and as keys, but by two different rules. Inspectorate_Id changes
 * only for a non-null inspectorate with a nonzero Id, while Subtype_Id always takes the subtype's
 * Id, so null clears it. StealingSpecialDocumentEditBLL.IsValidate requires Subtype, Serie,
 * StartNumber, EndNumber and DateStealing, and a start not above the end.
 */
using System;
using IS.GTNExpert.Platform.Core.Data;

namespace IS.GTNExpert.Core.Data
{
    /// <summary>A person (physical or juridical) under guard control.</summary>
    public class GuardControl : DomainObject
    {
        /// <summary>
        /// A plain long, 0 until set.
        /// </summary>
        private long _inspectorate_Id;
        public long Inspectorate_Id { get { return _inspectorate_Id; } set { Set(ref _inspectorate_Id, value); } }
        /// <summary>
        /// A bool here, where GuardControlView shows the kind as the text PersonType.
        /// </summary>
        private bool _isPhysicalPerson;
        public bool IsPhysicalPerson { get { return _isPhysicalPerson; } set { Set(ref _isPhysicalPerson, value); } }
        private string _name;
        public string Name { get { return _name; } set { Set(ref _name, value); } }
        private DateTime? _birthDate;
        public DateTime? BirthDate { get { return _birthDate; } set { Set(ref _birthDate, value); } }
        private string _iNN;
        public string INN { get { return _iNN; } set { Set(ref _iNN, value); } }
        private string _note;
        public string Note { get { return _note; } set { Set(ref _note, value); } }
    }

    /// <summary>An operation on a tractor driver's licence (УТМ): issue, replacement, ...</summary>
    public class CommonCertificateOperation : DomainObject
    {
        private long? _person_Id;
        public long? Person_Id { get { return _person_Id; } set { Set(ref _person_Id, value); } }
        private long? _inspectorate_Id;
        public long? Inspectorate_Id { get { return _inspectorate_Id; } set { Set(ref _inspectorate_Id, value); } }
        /// <summary>
        /// The licence's subtype, held by key only.
        /// </summary>
        private long? _subtype_Id;
        public long? Subtype_Id { get { return _subtype_Id; } set { Set(ref _subtype_Id, value); } }
        private string _certificateSerie;
        public string CertificateSerie { get { return _certificateSerie; } set { Set(ref _certificateSerie, value); } }
        /// <summary>
        /// The number is int? and the serie a string, whereas GibddDeprivation keeps both as
        /// strings.
        /// </summary>
        private int? _certificateNumber;
        public int? CertificateNumber { get { return _certificateNumber; } set { Set(ref _certificateNumber, value); } }
        private DateTime? _operationDate;
        public DateTime? OperationDate { get { return _operationDate; } set { Set(ref _operationDate, value); } }
        /// <summary>
        /// All categories held in one string.
        /// </summary>
        private string _categories;
        public string Categories { get { return _categories; } set { Set(ref _categories, value); } }
        private string _specialNotes;
        public string SpecialNotes { get { return _specialNotes; } set { Set(ref _specialNotes, value); } }
        private string _note;
        public string Note { get { return _note; } set { Set(ref _note, value); } }
        /// <summary>
        /// Plain bool, false until set.
        /// </summary>
        private bool _isActive;
        public bool IsActive { get { return _isActive; } set { Set(ref _isActive, value); } }
    }

    /// <summary>A range of stolen or lost special forms.</summary>
    public class StealingSpecialDocument : DomainObject
    {
        private bool _isDeleted;
        /// <summary>The grid's "marked for deletion" tick; not stored.</summary>
        public bool IsDeleted { get { return _isDeleted; } set { Set(ref _isDeleted, value); } }

        private Inspectorate _inspectorate;
        public Inspectorate Inspectorate
        {
            get { return _inspectorate; }
            set { Set(ref _inspectorate, value); if (value != null && value.Id != 0) Inspectorate_Id = value.Id; }
        }
        private Subtype _subtype;
        public Subtype Subtype
        {
            get { return _subtype; }
            // Unlike Inspectorate above, Subtype_Id always follows the subtype: null sets it to
            // null, and a subtype with Id 0 sets it to 0. Example: with Subtype_Id 4, assigning
            // Subtype = null makes Subtype_Id null.
            set { Set(ref _subtype, value); Subtype_Id = value?.Id; }
        }
        private long? _inspectorate_Id;
        public long? Inspectorate_Id { get { return _inspectorate_Id; } set { Set(ref _inspectorate_Id, value); } }
        private long? _subtype_Id;
        public long? Subtype_Id { get { return _subtype_Id; } set { Set(ref _subtype_Id, value); } }
        /// <summary>
        /// Required: IsValidate rejects a null, empty or whitespace-only serie.
        /// </summary>
        private string _serie;
        public string Serie { get { return _serie; } set { Set(ref _serie, value); } }
        /// <summary>
        /// The start and end of the range; IsValidate requires both. Equal numbers pass, so a range
        /// can be a single form. Example: 100 to 105 passes, while 105 to 100 fails with the
        /// start-above-end message.
        /// </summary>
        private int? _startNumber;
        public int? StartNumber { get { return _startNumber; } set { Set(ref _startNumber, value); } }
        private int? _endNumber;
        public int? EndNumber { get { return _endNumber; } set { Set(ref _endNumber, value); } }
        /// <summary>
        /// Required by IsValidate; DateReturn below is not checked there.
        /// </summary>
        private DateTime? _dateStealing;
        public DateTime? DateStealing { get { return _dateStealing; } set { Set(ref _dateStealing, value); } }
        private DateTime? _dateReturn;
        public DateTime? DateReturn { get { return _dateReturn; } set { Set(ref _dateReturn, value); } }
        private string _region;
        public string Region { get { return _region; } set { Set(ref _region, value); } }
        private string _note;
        public string Note { get { return _note; } set { Set(ref _note, value); } }
        /// <summary>
        /// A plain bool, while IsMSHLost below is an int? index.
        /// </summary>
        private bool _isLost;
        public bool IsLost { get { return _isLost; } set { Set(ref _isLost, value); } }
        /// <summary>
        /// Holds a StealingSpecialDocumentMSHTypeConsts value (0 Lost, 1 Invalid) and is bound to
        /// the edit form combo's SelectedIndex. GetTypeDescription returns "" for any other number.
        /// </summary>
        private int? _isMSHLost;
        public int? IsMSHLost { get { return _isMSHLost; } set { Set(ref _isMSHLost, value); } }
        /// <summary>
        /// The key of an operation, held without an object reference.
        /// </summary>
        private long? _operation_Id;
        public long? Operation_Id { get { return _operation_Id; } set { Set(ref _operation_Id, value); } }
    }

    /// <summary>A restriction of a tractor driver's licence by the bailiffs (ФССП).</summary>
    public class UTMLimitationByFSSP : DomainObject
    {
        private bool _isDeleted;
        /// <summary>The grid's "marked for deletion" tick; not stored.</summary>
        public bool IsDeleted { get { return _isDeleted; } set { Set(ref _isDeleted, value); } }
        /// <summary>
        /// A plain long, 0 until set, unlike the nullable inspectorate keys of the other classes in
        /// this file.
        /// </summary>
        private long _inspectorate_Id;
        public long Inspectorate_Id { get { return _inspectorate_Id; } set { Set(ref _inspectorate_Id, value); } }
        /// <summary>
        /// Name parts and birth date are separate, as on GibddDeprivation, but no FIO is built
        /// here.
        /// </summary>
        private string _surname;
        public string Surname { get { return _surname; } set { Set(ref _surname, value); } }
        private string _firstname;
        public string Firstname { get { return _firstname; } set { Set(ref _firstname, value); } }
        private string _middlename;
        public string Middlename { get { return _middlename; } set { Set(ref _middlename, value); } }
        private DateTime? _birthDate;
        public DateTime? BirthDate { get { return _birthDate; } set { Set(ref _birthDate, value); } }
        /// <summary>
        /// Start and end dates of the restriction, both nullable.
        /// </summary>
        private DateTime? _activateDate;
        public DateTime? ActivateDate { get { return _activateDate; } set { Set(ref _activateDate, value); } }
        private DateTime? _endDate;
        public DateTime? EndDate { get { return _endDate; } set { Set(ref _endDate, value); } }
        /// <summary>
        /// The court order number as free text.
        /// </summary>
        private string _courtOrderNumber;
        public string CourtOrderNumber { get { return _courtOrderNumber; } set { Set(ref _courtOrderNumber, value); } }
        private string _note;
        public string Note { get { return _note; } set { Set(ref _note, value); } }
    }
}
