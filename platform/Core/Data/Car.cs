/*
 * Domain classes for vehicles: a kind name, a mark tied to a kind, the car itself, each
 * registration of a car, and the flat row of the carview view. Every property stores its value
 * through the base class's Set. Each object reference (Mark.CarName, Car.Mark, CarOperation.Car)
 * has a plain _Id twin. Setting the reference copies its Id into the twin only when the object is
 * not null and its Id is nonzero, so null or an object with Id 0 leaves the earlier key in place.
 * The key can also be set on its own, without loading the object. CarView repeats the
 * registration's fields and adds text from joined rows.
 */
using System;
using IS.GTNExpert.Platform.Core.Data;

namespace IS.GTNExpert.Core.Data
{
    /// <summary>A vehicle kind name (e.g. "Трактор"); a mark names its kind.</summary>
    public class CarName : DomainObject
    {
        /// <summary>
        /// The kind's display name, e.g. "Трактор"; a Mark reaches it through CarName and
        /// CarName_Id.
        /// </summary>
        private string _name;
        public string Name { get { return _name; } set { Set(ref _name, value); } }
    }

    /// <summary>
    /// A make of vehicle belonging to one vehicle kind.
    /// </summary>
    public class Mark : DomainObject
    {
        private CarName _carName;
        public CarName CarName
        {
            get { return _carName; }
            // Example: assigning a CarName with Id 3 sets CarName_Id to 3; assigning null
            // afterwards clears the reference, but CarName_Id stays 3.
            set { Set(ref _carName, value); if (value != null && value.Id != 0) CarName_Id = value.Id; }
        }
        private string _name;
        public string Name { get { return _name; } set { Set(ref _name, value); } }
        /// <summary>
        /// Nullable key of the kind. It can be set directly, and CarName overwrites it only for a
        /// kind with a nonzero Id.
        /// </summary>
        private long? _carName_Id;
        public long? CarName_Id { get { return _carName_Id; } set { Set(ref _carName_Id, value); } }
    }

    /// <summary>A registered vehicle.</summary>
    public class Car : DomainObject
    {
        /// <summary>A standard plate as the forms write it: number (4 digits), series, region ("0012 АВ 77").</summary>
        public static readonly string GrzMask = @"^\d{4} [АВЕКМНОРСТУХ]{2} \d{2,3}$";

        private Mark _mark;
        public Mark Mark
        {
            get { return _mark; }
            // A Mark with Id 0 leaves Mark_Id as it was: if Mark_Id was 7, it stays 7 after such
            // an assignment.
            set { Set(ref _mark, value); if (value != null && value.Id != 0) Mark_Id = value.Id; }
        }
        private long? _mark_Id;
        public long? Mark_Id { get { return _mark_Id; } set { Set(ref _mark_Id, value); } }
        /// <summary>
        /// The car's own name string, held apart from Mark.Name and CarName.Name.
        /// </summary>
        private string _name;
        public string Name { get { return _name; } set { Set(ref _name, value); } }
        /// <summary>
        /// Nullable, so an unknown year stays null instead of 0.
        /// </summary>
        private int? _issueYear;
        public int? IssueYear { get { return _issueYear; } set { Set(ref _issueYear, value); } }
        private string _vIN;
        public string VIN { get { return _vIN; } set { Set(ref _vIN, value); } }
        /// <summary>
        /// The Discard* group (PSM and SVR serie, number, issue date, issuer) sits on the car
        /// itself, while the PSM and SVR numbers of each registration sit on CarOperation.
        /// </summary>
        private string _discardPsmSerie;
        public string DiscardPsmSerie { get { return _discardPsmSerie; } set { Set(ref _discardPsmSerie, value); } }
        /// <summary>
        /// The numbers are int?, so leading zeros are not kept; the series stay strings.
        /// </summary>
        private int? _discardPsmNumber;
        public int? DiscardPsmNumber { get { return _discardPsmNumber; } set { Set(ref _discardPsmNumber, value); } }
        private DateTime? _discardPsmIssueDate;
        public DateTime? DiscardPsmIssueDate { get { return _discardPsmIssueDate; } set { Set(ref _discardPsmIssueDate, value); } }
        private string _discardPsmIssued;
        public string DiscardPsmIssued { get { return _discardPsmIssued; } set { Set(ref _discardPsmIssued, value); } }
        private string _discardSvrSerie;
        public string DiscardSvrSerie { get { return _discardSvrSerie; } set { Set(ref _discardSvrSerie, value); } }
        private int? _discardSvrNumber;
        public int? DiscardSvrNumber { get { return _discardSvrNumber; } set { Set(ref _discardSvrNumber, value); } }
        private DateTime? _discardSvrIssueDate;
        public DateTime? DiscardSvrIssueDate { get { return _discardSvrIssueDate; } set { Set(ref _discardSvrIssueDate, value); } }
        private string _discardSvrIssued;
        public string DiscardSvrIssued { get { return _discardSvrIssued; } set { Set(ref _discardSvrIssued, value); } }
    }

    /// <summary>A registration of a vehicle: its numbers at registration, the owner and the documents issued (GRZ, SVR, PSM).</summary>
    public class CarOperation : DomainObject
    {
        /// <summary>
        /// The registered car. Car_Id follows it only for a car with a nonzero Id.
        /// </summary>
        private Car _car;
        public Car Car
        {
            get { return _car; }
            set { Set(ref _car, value); if (value != null && value.Id != 0) Car_Id = value.Id; }
        }
        private long? _car_Id;
        public long? Car_Id { get { return _car_Id; } set { Set(ref _car_Id, value); } }
        /// <summary>
        /// The owner and the inspectorate are held by key only, with no object reference beside
        /// them.
        /// </summary>
        private long? _person_Id;
        public long? Person_Id { get { return _person_Id; } set { Set(ref _person_Id, value); } }
        private long? _inspectorate_Id;
        public long? Inspectorate_Id { get { return _inspectorate_Id; } set { Set(ref _inspectorate_Id, value); } }
        /// <summary>
        /// Non-nullable, so a new operation holds DateTime.MinValue until it is set.
        /// </summary>
        private DateTime _registrationDate;
        public DateTime RegistrationDate { get { return _registrationDate; } set { Set(ref _registrationDate, value); } }
        /// <summary>
        /// Plain bool, false until set.
        /// </summary>
        private bool _isActive;
        public bool IsActive { get { return _isActive; } set { Set(ref _isActive, value); } }
        private string _color;
        public string Color { get { return _color; } set { Set(ref _color, value); } }
        /// <summary>
        /// The unit numbers (work, engine, transmission, main axle, other axles) are free strings;
        /// OtherAxleNumbers is a single string whatever the number of axles.
        /// </summary>
        private string _workNumber;
        public string WorkNumber { get { return _workNumber; } set { Set(ref _workNumber, value); } }
        private string _engineNumber;
        public string EngineNumber { get { return _engineNumber; } set { Set(ref _engineNumber, value); } }
        private string _transmissionNumber;
        public string TransmissionNumber { get { return _transmissionNumber; } set { Set(ref _transmissionNumber, value); } }
        private string _mainAxleNumber;
        public string MainAxleNumber { get { return _mainAxleNumber; } set { Set(ref _mainAxleNumber, value); } }
        private string _otherAxleNumbers;
        public string OtherAxleNumbers { get { return _otherAxleNumbers; } set { Set(ref _otherAxleNumbers, value); } }
        /// <summary>
        /// The plate is split into parts: GrzSerie holds the letters, GrzNumber the four digits and
        /// GrzRegion the code. Car.GrzMask describes them joined, as in "0012 АВ 77".
        /// </summary>
        private string _grzSerie;
        public string GrzSerie { get { return _grzSerie; } set { Set(ref _grzSerie, value); } }
        /// <summary>
        /// Because this is an int, it keeps no leading zeros: the 0012 of GrzMask's example is
        /// stored as 12.
        /// </summary>
        private int? _grzNumber;
        public int? GrzNumber { get { return _grzNumber; } set { Set(ref _grzNumber, value); } }
        /// <summary>
        /// GrzMask allows two or three region digits, e.g. 77 or 177; both fit this int?.
        /// </summary>
        private int? _grzRegion;
        public int? GrzRegion { get { return _grzRegion; } set { Set(ref _grzRegion, value); } }
        /// <summary>
        /// SVR and PSM keep the serie as text and the number as int?, like the plate.
        /// </summary>
        private string _svrSerie;
        public string SvrSerie { get { return _svrSerie; } set { Set(ref _svrSerie, value); } }
        private int? _svrNumber;
        public int? SvrNumber { get { return _svrNumber; } set { Set(ref _svrNumber, value); } }
        private string _psmSerie;
        public string PsmSerie { get { return _psmSerie; } set { Set(ref _psmSerie, value); } }
        private int? _psmNumber;
        public int? PsmNumber { get { return _psmNumber; } set { Set(ref _psmNumber, value); } }
    }

    /// <summary>A registered vehicle as shown (SQL view carview; Id is the registration's id).</summary>
    public class CarView : DomainObject
    {
        /// <summary>
        /// The car's key. Id is the registration's id, so rows of different registrations of one
        /// car share this value.
        /// </summary>
        private long? _car_Id;
        public long? Car_Id { get { return _car_Id; } set { Set(ref _car_Id, value); } }
        private string _name;
        public string Name { get { return _name; } set { Set(ref _name, value); } }
        /// <summary>
        /// The mark as text, not a Mark object as on Car.
        /// </summary>
        private string _mark;
        public string Mark { get { return _mark; } set { Set(ref _mark, value); } }
        private int? _issueYear;
        public int? IssueYear { get { return _issueYear; } set { Set(ref _issueYear, value); } }
        private string _vIN;
        public string VIN { get { return _vIN; } set { Set(ref _vIN, value); } }
        private string _color;
        public string Color { get { return _color; } set { Set(ref _color, value); } }
        private string _workNumber;
        public string WorkNumber { get { return _workNumber; } set { Set(ref _workNumber, value); } }
        private string _engineNumber;
        public string EngineNumber { get { return _engineNumber; } set { Set(ref _engineNumber, value); } }
        private string _transmissionNumber;
        public string TransmissionNumber { get { return _transmissionNumber; } set { Set(ref _transmissionNumber, value); } }
        private string _mainAxleNumber;
        public string MainAxleNumber { get { return _mainAxleNumber; } set { Set(ref _mainAxleNumber, value); } }
        private string _otherAxleNumbers;
        public string OtherAxleNumbers { get { return _otherAxleNumbers; } set { Set(ref _otherAxleNumbers, value); } }
        private string _grzSerie;
        public string GrzSerie { get { return _grzSerie; } set { Set(ref _grzSerie, value); } }
        private int? _grzNumber;
        public int? GrzNumber { get { return _grzNumber; } set { Set(ref _grzNumber, value); } }
        private int? _grzRegion;
        public int? GrzRegion { get { return _grzRegion; } set { Set(ref _grzRegion, value); } }
        /// <summary>
        /// The whole plate as one string beside its three parts; its format comes from the view.
        /// </summary>
        private string _grzFull;
        public string GrzFull { get { return _grzFull; } set { Set(ref _grzFull, value); } }
        private string _svrSerie;
        public string SvrSerie { get { return _svrSerie; } set { Set(ref _svrSerie, value); } }
        private int? _svrNumber;
        public int? SvrNumber { get { return _svrNumber; } set { Set(ref _svrNumber, value); } }
        private string _psmSerie;
        public string PsmSerie { get { return _psmSerie; } set { Set(ref _psmSerie, value); } }
        private int? _psmNumber;
        public int? PsmNumber { get { return _psmNumber; } set { Set(ref _psmNumber, value); } }
        private long? _person_Id;
        public long? Person_Id { get { return _person_Id; } set { Set(ref _person_Id, value); } }
        /// <summary>
        /// The owner's name and address and, further down, the inspectorate's name come as text
        /// beside their keys Person_Id and Inspectorate_Id.
        /// </summary>
        private string _ownerName;
        public string OwnerName { get { return _ownerName; } set { Set(ref _ownerName, value); } }
        private string _ownerAddress;
        public string OwnerAddress { get { return _ownerAddress; } set { Set(ref _ownerAddress, value); } }
        /// <summary>
        /// Non-nullable, as on CarOperation.
        /// </summary>
        private DateTime _registrationDate;
        public DateTime RegistrationDate { get { return _registrationDate; } set { Set(ref _registrationDate, value); } }
        private bool _isActive;
        public bool IsActive { get { return _isActive; } set { Set(ref _isActive, value); } }
        private long? _inspectorate_Id;
        public long? Inspectorate_Id { get { return _inspectorate_Id; } set { Set(ref _inspectorate_Id, value); } }
        private string _inspectorateName;
        public string InspectorateName { get { return _inspectorateName; } set { Set(ref _inspectorateName, value); } }
    }
}
