using System;

namespace IS.GTNExpert.DAL.Stealing.Infrastructure
{
    /// <summary>A theft record that a checked vehicle matches, and by which numbers.</summary>
    public class StealingCarInfo
    {
        public long Stealing_Id { get; set; }
        public int? InspectorateCode { get; set; }
        public DateTime? DateStealing { get; set; }
        public string Mark { get; set; }
        public string CarName { get; set; }
        public string GrzNumber { get; set; }
        public string VIN { get; set; }
        public string ReceptFrom { get; set; }
        /// <summary>The matching numbers, e.g. "VIN, номер двигателя".</summary>
        public string Matches { get; set; }
    }

    /// <summary>A registered vehicle holding a special form (plate, SVR or PSM) of a checked range.</summary>
    public class StealingInRegisterInfo
    {
        /// <summary>"ГРЗ", "СВР" or "ПСМ".</summary>
        public string Type { get; set; }
        public string GrzSerie { get; set; }
        public int? GrzNumber { get; set; }
        public string SvrSerie { get; set; }
        public int? SVRNumber { get; set; }
        public string CurrentPSM { get; set; }
        public string PersonName { get; set; }
        public string CarName { get; set; }
        public DateTime RegistrationDate { get; set; }
    }
}
