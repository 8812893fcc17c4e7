using IS.GTNExpert.Platform.Core.Data;

namespace IS.GTNExpert.Core.Data.Nsi
{
    /// <summary>A kind of vehicle restriction (arrest, ban on registration actions, ...).</summary>
    public class CarConstraintType : DomainObject
    {
        private string _name;
        public string Name { get { return _name; } set { Set(ref _name, value); } }
    }
}
