using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace IS.GTNExpert.Platform.Core.Data
{
    /// <summary>
    /// Base of every entity and view row: the key and the change notification the forms bind to.
    /// </summary>
    public abstract class DomainObject : INotifyPropertyChanged
    {
        private long _id;
        public long Id { get { return _id; } set { Set(ref _id, value); } }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void Set<TValue>(ref TValue field, TValue value, [CallerMemberName] string propertyName = null)
        {
            if (Equals(field, value)) return;
            field = value;
            OnPropertyChanged(propertyName);
        }
    }
}
