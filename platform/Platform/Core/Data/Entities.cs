/*
 * Entity classes that stand for table rows, each derived from DomainObject and storing every
 * property through Set, so PropertyChanged fires only when a value actually changes. Public
 * settable properties of simple types are the ones EntityMap can write, each to the column with
 * its lower-case name. Inspector also holds an Inspectorate navigation and keeps Inspectorate_Id
 * in step with it. The two USMT special-document requests share one abstract base and add no
 * members. Consts holds numeric ids of special-document types.
 */
using System;

namespace IS.GTNExpert.Platform.Core.Data
{
    public class Inspectorate : DomainObject
    {
        private int _code;
        private string _name, _longPrintName, _shortPrintName;
        private long? _region_Id;
        public int Code { get { return _code; } set { Set(ref _code, value); } }
        /// <summary>
        /// Read-only and derived, so EntityMap, which takes only properties with a setter, never
        /// writes it. A change of Code raises PropertyChanged for "Code" only, not for this
        /// property.
        /// </summary>
        public string CodeString { get { return Code.ToString(); } }
        public string Name { get { return _name; } set { Set(ref _name, value); } }
        public string LongPrintName { get { return _longPrintName; } set { Set(ref _longPrintName, value); } }
        public string ShortPrintName { get { return _shortPrintName; } set { Set(ref _shortPrintName, value); } }
        /// <summary>
        /// Nullable. Current.Load leaves Current.Region null when this has no value.
        /// </summary>
        public long? Region_Id { get { return _region_Id; } set { Set(ref _region_Id, value); } }
    }

    public class Inspector : DomainObject
    {
        private long? _inspectorate_Id;
        /// <summary>
        /// Backing field of the navigation. InspectorDAO.Fill sets it after a load, and SaveChanges
        /// reads it to copy a newly inserted inspectorate's id into Inspectorate_Id.
        /// </summary>
        private Inspectorate _inspectorate;
        private string _surname, _firstname, _middlename, _post;
        public long? Inspectorate_Id { get { return _inspectorate_Id; } set { Set(ref _inspectorate_Id, value); } }
        public Inspectorate Inspectorate
        {
            get { return _inspectorate; }
            // The id is copied only from an inspectorate that already has one. Assigning an
            // inspectorate with Id 12 sets Inspectorate_Id to 12. An unsaved one (Id 0) or null
            // leaves Inspectorate_Id as it was. For an unsaved one, SyncForeignKeys fills the id
            // in SaveChanges once that inspectorate has been inserted earlier in the same save.
            set { Set(ref _inspectorate, value); if (value != null && value.Id != 0) Inspectorate_Id = value.Id; }
        }
        public string Surname { get { return _surname; } set { Set(ref _surname, value); } }
        public string Firstname { get { return _firstname; } set { Set(ref _firstname, value); } }
        public string Middlename { get { return _middlename; } set { Set(ref _middlename, value); } }
        public string Post { get { return _post; } set { Set(ref _post, value); } }
        /// <summary>
        /// Null parts join as empty strings, and Trim removes only the outer spaces. Surname
        /// "Иванов" with no other names gives "Иванов".
        /// </summary>
        public string FullName { get { return string.Join(" ", new[] { Surname, Firstname, Middlename }).Trim(); } }
        /// <summary>"Иванов И.И."</summary>
        public string InitialsName
        {
            get
            {
                // Each non-empty first or middle name adds its first letter and a dot. Surname
                // "Иванов", Firstname "Иван" and Middlename "Иванович" give "Иванов И.И.". With an
                // empty Middlename the result is "Иванов И.". A null Surname with Firstname "Иван"
                // gives " И.", which Trim turns into "И.".
                return (Surname + " " + (string.IsNullOrEmpty(Firstname) ? "" : Firstname.Substring(0, 1) + ".")
                        + (string.IsNullOrEmpty(Middlename) ? "" : Middlename.Substring(0, 1) + ".")).Trim();
            }
        }
    }

    public class Region : DomainObject
    {
        private string _name;
        private int? _code;
        public string Name { get { return _name; } set { Set(ref _name, value); } }
        public int? Code { get { return _code; } set { Set(ref _code, value); } }
    }

    /// <summary>A setting of the region; Id is the option's number (e.g. 159).</summary>
    public class RegionOption : DomainObject
    {
        /// <summary>
        /// ValueData is kept as the raw string; any conversion is left to whoever reads the option.
        /// </summary>
        private string _name, _valueData;
        public string Name { get { return _name; } set { Set(ref _name, value); } }
        public string ValueData { get { return _valueData; } set { Set(ref _valueData, value); } }
    }

    /// <summary>A kind of special form (e.g. a registration certificate blank).</summary>
    public class Subtype : DomainObject
    {
        private string _name;
        private long? _specialDocumentType_Id;
        /// <summary>
        /// Plain flag, written like any other simple column when the table has an iscoupon column.
        /// </summary>
        private bool _isCoupon;
        public string Name { get { return _name; } set { Set(ref _name, value); } }
        public long? SpecialDocumentType_Id { get { return _specialDocumentType_Id; } set { Set(ref _specialDocumentType_Id, value); } }
        /// <summary>A coupon of the technical inspection (the import maps unknown "талон" names to it).</summary>
        public bool IsCoupon { get { return _isCoupon; } set { Set(ref _isCoupon, value); } }
    }

    /// <summary>A person's card (physical or juridical).</summary>
    public class Person : DomainObject
    {
        /// <summary>
        /// Number and Inspectorate_Id are nullable. Under EntityMap, a null is written to the
        /// column as null.
        /// </summary>
        private long? _number, _inspectorate_Id;
        /// <summary>
        /// A plain int, so a new card starts at 0 unless the caller sets it.
        /// </summary>
        private int _version;
        private bool _isPhysical;
        private string _fullname, _fullAddress, _inn;
        /// <summary>The person's number, common to the versions of the card in every inspectorate.</summary>
        public long? Number { get { return _number; } set { Set(ref _number, value); } }
        public int Version { get { return _version; } set { Set(ref _version, value); } }
        public long? Inspectorate_Id { get { return _inspectorate_Id; } set { Set(ref _inspectorate_Id, value); } }
        public bool IsPhysical { get { return _isPhysical; } set { Set(ref _isPhysical, value); } }
        public string Fullname { get { return _fullname; } set { Set(ref _fullname, value); } }
        public string FullAddress { get { return _fullAddress; } set { Set(ref _fullAddress, value); } }
        public string Inn { get { return _inn; } set { Set(ref _inn, value); } }
    }

    /// <summary>Request for inclusion of a vehicle restriction in the MSH register.</summary>
    public class USMTCarRestrictionAboutRegistration : DomainObject
    {
        /// <summary>
        /// Nullable links by id only. No navigation properties are declared here, so
        /// SyncForeignKeys has nothing to fill for this type.
        /// </summary>
        private long? _carConstraintRegister_Id, _inspectorate_Id;
        private string _grzNumber, _vin, _mark, _carName, _ownerName, _note;
        private DateTime? _dateConstraint, _requestDate;
        public long? CarConstraintRegister_Id { get { return _carConstraintRegister_Id; } set { Set(ref _carConstraintRegister_Id, value); } }
        public string GrzNumber { get { return _grzNumber; } set { Set(ref _grzNumber, value); } }
        public string VIN { get { return _vin; } set { Set(ref _vin, value); } }
        public string Mark { get { return _mark; } set { Set(ref _mark, value); } }
        public string CarName { get { return _carName; } set { Set(ref _carName, value); } }
        public string OwnerName { get { return _ownerName; } set { Set(ref _ownerName, value); } }
        public DateTime? DateConstraint { get { return _dateConstraint; } set { Set(ref _dateConstraint, value); } }
        public string Note { get { return _note; } set { Set(ref _note, value); } }
        public long? Inspectorate_Id { get { return _inspectorate_Id; } set { Set(ref _inspectorate_Id, value); } }
        public DateTime? RequestDate { get { return _requestDate; } set { Set(ref _requestDate, value); } }
    }

    /// <summary>Common fields of the two MSH requests about special forms.</summary>
    public abstract class USMTSpecialDocumentRequest : DomainObject
    {
        /// <summary>
        /// Only ids are held, with no navigation objects, so a referenced row must already have its
        /// id when one of these is set.
        /// </summary>
        private long? _stealingSpecialDocument_Id, _subtype_Id, _inspectorate_Id;
        private string _serie, _note;
        /// <summary>
        /// Nullable bounds of the numbers. Nothing here checks them against each other.
        /// </summary>
        private int? _startNumber, _endNumber;
        private DateTime? _dateStealing, _requestDate;
        public long? StealingSpecialDocument_Id { get { return _stealingSpecialDocument_Id; } set { Set(ref _stealingSpecialDocument_Id, value); } }
        public long? Subtype_Id { get { return _subtype_Id; } set { Set(ref _subtype_Id, value); } }
        public string Serie { get { return _serie; } set { Set(ref _serie, value); } }
        public int? StartNumber { get { return _startNumber; } set { Set(ref _startNumber, value); } }
        public int? EndNumber { get { return _endNumber; } set { Set(ref _endNumber, value); } }
        public DateTime? DateStealing { get { return _dateStealing; } set { Set(ref _dateStealing, value); } }
        public string Note { get { return _note; } set { Set(ref _note, value); } }
        public long? Inspectorate_Id { get { return _inspectorate_Id; } set { Set(ref _inspectorate_Id, value); } }
        public DateTime? RequestDate { get { return _requestDate; } set { Set(ref _requestDate, value); } }
    }

    /// <summary>Request about special forms that were written off or stolen.</summary>
    public class USMTWrittenOrStealingSpecialDocument : USMTSpecialDocumentRequest
    {
    }

    /// <summary>Request about special forms that are invalid (unavailable).</summary>
    public class USMTUnavailableDocuments : USMTSpecialDocumentRequest
    {
    }

    /// <summary>
    /// The values are const, so they are compiled into every caller. A changed id takes effect only
    /// once those callers are rebuilt.
    /// </summary>
    public static class Consts
    {
        /// <summary>Ids of the special-document types (table specialdocumenttype).</summary>
        public static class PlatformSpecialDocumentTypeConsts
        {
            public const long Svr = 1;
            public const long Psm = 2;
            public const long Grz = 3;
            /// <summary>Licence of a tractor driver (УТМ).</summary>
            public const long Utm = 7;
        }
    }
}
