/*
 * A row shape for one issued licence, with every key and number nullable so that rows with missing
 * links still map. GetActiveCertificateView fills it by matching PersonNumber and IsActive,
 * limited to Inspectorate_Id's inspectorate unless all inspectorates are requested, then taking
 * the newest DateIssued and, on ties, the highest id.
 */
using System;
using IS.GTNExpert.Platform.Core.Data;

namespace IS.GTNExpert.Core.Data.View
{
    /// <summary>An issued licence (SQL view certificateissueview over the licence operations).</summary>
    public class CertificateIssueView : DomainObject
    {
        private long? _person_Id;
        public long? Person_Id { get { return _person_Id; } set { Set(ref _person_Id, value); } }
        /// <summary>
        /// The person's number, which the lookup matches on; Person_Id is the card's row id, a
        /// different value.
        /// </summary>
        private long? _personNumber;
        public long? PersonNumber { get { return _personNumber; } set { Set(ref _personNumber, value); } }
        private long? _inspectorate_Id;
        public long? Inspectorate_Id { get { return _inspectorate_Id; } set { Set(ref _inspectorate_Id, value); } }
        private long? _subtype_Id;
        public long? Subtype_Id { get { return _subtype_Id; } set { Set(ref _subtype_Id, value); } }
        private string _serie;
        public string Serie { get { return _serie; } set { Set(ref _serie, value); } }
        /// <summary>
        /// Number holds the numeric form and NumberText the textual one; nothing here derives one
        /// from the other.
        /// </summary>
        private int? _number;
        public int? Number { get { return _number; } set { Set(ref _number, value); } }
        private string _numberText;
        public string NumberText { get { return _numberText; } set { Set(ref _numberText, value); } }
        private DateTime? _dateIssued;
        public DateTime? DateIssued { get { return _dateIssued; } set { Set(ref _dateIssued, value); } }
        private string _categories;
        public string Categories { get { return _categories; } set { Set(ref _categories, value); } }
        private string _specialNotes;
        public string SpecialNotes { get { return _specialNotes; } set { Set(ref _specialNotes, value); } }
        private bool _isActive;
        public bool IsActive { get { return _isActive; } set { Set(ref _isActive, value); } }
    }
}
