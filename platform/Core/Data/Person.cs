/*
 * Person entities: the card of a physical person, with name parts and birth date, and the flat
 * personview row that lists physical and juridical persons together. Each property stores its
 * value through the base class's Set. A form bound to a PersonView can be told to re-read the
 * whole row with a single OnForceUpdate call, instead of one notification per column.
 */
using System;
using IS.GTNExpert.Platform.Core.Data;

namespace IS.GTNExpert.Core.Data
{
    /// <summary>A physical person's card.</summary>
    public class PhysicalPerson : Person
    {
        /// <summary>
        /// The name parts stay separate; no combined name is built here.
        /// </summary>
        private string _surname;
        public string Surname { get { return _surname; } set { Set(ref _surname, value); } }
        private string _firstname;
        public string Firstname { get { return _firstname; } set { Set(ref _firstname, value); } }
        private string _middlename;
        public string Middlename { get { return _middlename; } set { Set(ref _middlename, value); } }
        /// <summary>
        /// Nullable, so a card may have no birth date.
        /// </summary>
        private DateTime? _birthDate;
        public DateTime? BirthDate { get { return _birthDate; } set { Set(ref _birthDate, value); } }
    }

    /// <summary>A person as listed (SQL view personview).</summary>
    public class PersonView : DomainObject
    {
        /// <summary>
        /// A nullable number of the person, separate from Id.
        /// </summary>
        private long? _number;
        public long? Number { get { return _number; } set { Set(ref _number, value); } }
        /// <summary>
        /// A plain int, 0 until set.
        /// </summary>
        private int _version;
        public int Version { get { return _version; } set { Set(ref _version, value); } }
        private long? _inspectorate_Id;
        public long? Inspectorate_Id { get { return _inspectorate_Id; } set { Set(ref _inspectorate_Id, value); } }
        /// <summary>
        /// Marks a row as physical or juridical within the one list.
        /// </summary>
        private bool _isPhysical;
        public bool IsPhysical { get { return _isPhysical; } set { Set(ref _isPhysical, value); } }
        private string _surname;
        public string Surname { get { return _surname; } set { Set(ref _surname, value); } }
        private string _firstname;
        public string Firstname { get { return _firstname; } set { Set(ref _firstname, value); } }
        private string _middlename;
        public string Middlename { get { return _middlename; } set { Set(ref _middlename, value); } }
        private DateTime? _birthDate;
        public DateTime? BirthDate { get { return _birthDate; } set { Set(ref _birthDate, value); } }
        private string _name;
        public string Name { get { return _name; } set { Set(ref _name, value); } }
        private string _inn;
        public string Inn { get { return _inn; } set { Set(ref _inn, value); } }
        private string _personGroupName;
        public string PersonGroupName { get { return _personGroupName; } set { Set(ref _personGroupName, value); } }
        private string _address;
        public string Address { get { return _address; } set { Set(ref _address, value); } }

        /// <summary>Tells the bound forms that every property may have changed.</summary>
        public void OnForceUpdate()
        {
            // In the INotifyPropertyChanged convention, an empty property name stands for all
            // properties, so this single event covers every column.
            OnPropertyChanged(string.Empty);
        }
    }
}
