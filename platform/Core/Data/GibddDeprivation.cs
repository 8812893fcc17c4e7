/*
 * Entity of a licence deprivation and of the articles it was imposed under. The deprivation holds
 * the inspectorate and the inspector both as objects and as keys, along with the person's name
 * parts and birth date, the court order, the term dates and the data of the licence taken. FIO
 * joins the name parts on each read. Each article points back to its deprivation through
 * GibddDeprivation and GibddDeprivation_Id and carries its own month count. Setting any object
 * reference copies its Id into the key only for a non-null object with a nonzero Id; null or Id 0
 * leaves the key as it was.
 */
using System;
using IS.GTNExpert.Platform.Core.Data;

namespace IS.GTNExpert.Core.Data
{
    /// <summary>A licence deprivation by the traffic police's materials.</summary>
    public class GibddDeprivation : DomainObject
    {
        private Inspectorate _inspectorate;
        public Inspectorate Inspectorate
        {
            get { return _inspectorate; }
            set { Set(ref _inspectorate, value); if (value != null && value.Id != 0) Inspectorate_Id = value.Id; }
        }
        /// <summary>
        /// Same rule as Inspectorate: Inspector_Id follows only an inspector with a nonzero Id.
        /// </summary>
        private Inspector _inspector;
        public Inspector Inspector
        {
            get { return _inspector; }
            set { Set(ref _inspector, value); if (value != null && value.Id != 0) Inspector_Id = value.Id; }
        }
        private long? _inspectorate_Id;
        public long? Inspectorate_Id { get { return _inspectorate_Id; } set { Set(ref _inspectorate_Id, value); } }
        private long? _inspector_Id;
        public long? Inspector_Id { get { return _inspector_Id; } set { Set(ref _inspector_Id, value); } }
        /// <summary>
        /// Takes PunishmentCaseTypeConsts values (1 administrative, 2 criminal case) and stays null
        /// until one is chosen.
        /// </summary>
        private int? _punishmentCaseType;
        public int? PunishmentCaseType { get { return _punishmentCaseType; } set { Set(ref _punishmentCaseType, value); } }
        /// <summary>
        /// A whole number of months; each GibddDeprivationArticle also carries its own count.
        /// </summary>
        private int? _deprivationMonthCount;
        public int? DeprivationMonthCount { get { return _deprivationMonthCount; } set { Set(ref _deprivationMonthCount, value); } }
        private DateTime? _activateDate;
        public DateTime? ActivateDate { get { return _activateDate; } set { Set(ref _activateDate, value); } }
        private DateTime? _deliveryDate;
        public DateTime? DeliveryDate { get { return _deliveryDate; } set { Set(ref _deliveryDate, value); } }
        private DateTime? _endDate;
        public DateTime? EndDate { get { return _endDate; } set { Set(ref _endDate, value); } }
        /// <summary>
        /// The name parts are separate nullable strings that FIO combines.
        /// </summary>
        private string _surname;
        public string Surname { get { return _surname; } set { Set(ref _surname, value); } }
        private string _firstname;
        public string Firstname { get { return _firstname; } set { Set(ref _firstname, value); } }
        private string _middlename;
        public string Middlename { get { return _middlename; } set { Set(ref _middlename, value); } }
        private DateTime? _birthDate;
        public DateTime? BirthDate { get { return _birthDate; } set { Set(ref _birthDate, value); } }
        private string _courtOrderNumber;
        public string CourtOrderNumber { get { return _courtOrderNumber; } set { Set(ref _courtOrderNumber, value); } }
        private string _note;
        public string Note { get { return _note; } set { Set(ref _note, value); } }
        /// <summary>
        /// Plain bools, false until set.
        /// </summary>
        private bool _isCertificateNotDeposited;
        public bool IsCertificateNotDeposited { get { return _isCertificateNotDeposited; } set { Set(ref _isCertificateNotDeposited, value); } }
        private bool _isDepositedCertificateIssued;
        public bool IsDepositedCertificateIssued { get { return _isDepositedCertificateIssued; } set { Set(ref _isDepositedCertificateIssued, value); } }
        private DateTime? _depositedCertificateIssueDate;
        public DateTime? DepositedCertificateIssueDate { get { return _depositedCertificateIssueDate; } set { Set(ref _depositedCertificateIssueDate, value); } }
        /// <summary>
        /// Serie and number are both strings here, unlike CommonCertificateOperation's int?
        /// CertificateNumber.
        /// </summary>
        private string _certificateSerie;
        public string CertificateSerie { get { return _certificateSerie; } set { Set(ref _certificateSerie, value); } }
        private string _certificateNumber;
        public string CertificateNumber { get { return _certificateNumber; } set { Set(ref _certificateNumber, value); } }
        private DateTime? _certificateIssueDate;
        public DateTime? CertificateIssueDate { get { return _certificateIssueDate; } set { Set(ref _certificateIssueDate, value); } }
        private string _certificateCategories;
        public string CertificateCategories { get { return _certificateCategories; } set { Set(ref _certificateCategories, value); } }
        private string _certificateSpecialNotes;
        public string CertificateSpecialNotes { get { return _certificateSpecialNotes; } set { Set(ref _certificateSpecialNotes, value); } }
        private string _certificateIssuedBy;
        public string CertificateIssuedBy { get { return _certificateIssuedBy; } set { Set(ref _certificateIssuedBy, value); } }

        /// <summary>
        /// Computed on each read, with no field or setter. string.Join writes null parts as empty
        /// strings, and Trim removes only the outer spaces. Examples: "A", null, "C" gives "A  C"
        /// with two spaces; "A", "B", null gives "A B"; all null gives "".
        /// </summary>
        public string FIO { get { return string.Join(" ", new[] { Surname, Firstname, Middlename }).Trim(); } }
    }

    /// <summary>An article of the code under which the licence was taken, with its term.</summary>
    public class GibddDeprivationArticle : DomainObject
    {
        /// <summary>
        /// The owning deprivation. A deprivation with Id 0 leaves GibddDeprivation_Id as it was.
        /// </summary>
        private GibddDeprivation _gibddDeprivation;
        public GibddDeprivation GibddDeprivation
        {
            get { return _gibddDeprivation; }
            set { Set(ref _gibddDeprivation, value); if (value != null && value.Id != 0) GibddDeprivation_Id = value.Id; }
        }
        private long? _gibddDeprivation_Id;
        public long? GibddDeprivation_Id { get { return _gibddDeprivation_Id; } set { Set(ref _gibddDeprivation_Id, value); } }
        /// <summary>
        /// The article as free text, with no link to a reference list.
        /// </summary>
        private string _article;
        public string Article { get { return _article; } set { Set(ref _article, value); } }
        private int? _deprivationMonthCount;
        public int? DeprivationMonthCount { get { return _deprivationMonthCount; } set { Set(ref _deprivationMonthCount, value); } }
    }
}
