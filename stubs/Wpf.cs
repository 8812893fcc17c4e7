// Stand-in for the WPF types (PresentationFramework) that Mono lacks and the module uses from WinForms code:
// the message-box enums, CollectionView / ListCollectionView (over WindowsBase's ICollectionView) and
// Microsoft.Win32.OpenFileDialog, which hands on to the WinForms dialog.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;

namespace System.Windows
{
    public enum MessageBoxResult
    {
        None = 0,
        OK = 1,
        Cancel = 2,
        Yes = 6,
        No = 7
    }

    public enum MessageBoxButton
    {
        OK = 0,
        OKCancel = 1,
        YesNoCancel = 3,
        YesNo = 4
    }

    public enum MessageBoxImage
    {
        None = 0,
        Error = 16,
        Hand = 16,
        Question = 32,
        Exclamation = 48,
        Warning = 48,
        Asterisk = 64,
        Information = 64
    }
}

namespace System.Windows.Data
{
    /// <summary>A view over a collection with a current item.</summary>
    public class CollectionView : ICollectionView
    {
        private readonly IEnumerable _source;
        private IList _items;
        private int _position = -1;

        public CollectionView(IEnumerable collection)
        {
            _source = collection ?? throw new ArgumentNullException(nameof(collection));
            ReadItems();
            if (_items.Count > 0)
                _position = 0;
            // Any change to an observable source re-reads the whole list and raises a single
            // Reset, whereas WPF's ListCollectionView raises per-item add and remove
            // notifications.
            if (_source is INotifyCollectionChanged observable)
                observable.CollectionChanged += (s, e) => Refresh();
        }

        private void ReadItems()
        {
            _items = _source as IList ?? new ArrayList(_source.Cast<object>().ToList());
        }

        public IEnumerable SourceCollection => _source;
        public int Count => _items.Count;
        public bool IsEmpty => _items.Count == 0;
        public object GetItemAt(int index) => _items[index];
        public int IndexOf(object item) => _items.IndexOf(item);
        public bool Contains(object item) => _items.Contains(item);

        public object CurrentItem => _position >= 0 && _position < _items.Count ? _items[_position] : null;
        public int CurrentPosition => _position;
        public bool IsCurrentAfterLast => _position >= _items.Count;
        public bool IsCurrentBeforeFirst => _position < 0;

        public event EventHandler CurrentChanged;
        public event CurrentChangingEventHandler CurrentChanging;
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public bool MoveCurrentTo(object item)
        {
            if (Equals(item, CurrentItem) && (item != null || _position < 0))
                return item != null;
            return MoveCurrentToPosition(item == null ? -1 : _items.IndexOf(item));
        }

        public bool MoveCurrentToPosition(int position)
        {
            if (position < -1 || position > _items.Count)
                throw new ArgumentOutOfRangeException(nameof(position));
            if (position != _position)
            {
                var args = new CurrentChangingEventArgs();
                CurrentChanging?.Invoke(this, args);
                if (args.Cancel)
                    return false;
                _position = position;
                CurrentChanged?.Invoke(this, EventArgs.Empty);
            }
            return CurrentItem != null;
        }

        public bool MoveCurrentToFirst() => MoveCurrentToPosition(_items.Count > 0 ? 0 : -1);
        public bool MoveCurrentToLast() => MoveCurrentToPosition(_items.Count - 1);
        public bool MoveCurrentToNext() => _position < _items.Count && MoveCurrentToPosition(_position + 1);
        public bool MoveCurrentToPrevious() => _position >= 0 && MoveCurrentToPosition(_position - 1);

        /// <summary>Re-reads the source; the current item stays current if it is still there.</summary>
        public void Refresh()
        {
            var current = CurrentItem;
            ReadItems();
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            int index = current == null ? -1 : _items.IndexOf(current);
            if (index < 0 && _items.Count > 0)
                index = 0;
            if (index != _position || !Equals(current, CurrentItem))
            {
                _position = index;
                CurrentChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public IEnumerator GetEnumerator() => _items.GetEnumerator();

        public IDisposable DeferRefresh() => new RefreshOnDispose(this);

        private sealed class RefreshOnDispose : IDisposable
        {
            private readonly CollectionView _view;
            public RefreshOnDispose(CollectionView view) { _view = view; }
            public void Dispose() => _view.Refresh();
        }

        // Not used by the module: no filtering, sorting or grouping.
        public bool CanFilter => false;
        public bool CanSort => false;
        public bool CanGroup => false;
        public Predicate<object> Filter { get => null; set => throw new NotSupportedException(); }
        public CultureInfo Culture { get; set; }
        public SortDescriptionCollection SortDescriptions => SortDescriptionCollection.Empty;
        public ObservableCollection<GroupDescription> GroupDescriptions => null;
        public ReadOnlyObservableCollection<object> Groups => null;
    }

    /// <summary>A collection view over an IList.</summary>
    public class ListCollectionView : CollectionView
    {
        /// <summary>
        /// No sorting, filtering or grouping here: CanSort, CanFilter and CanGroup are false and
        /// setting Filter throws. WPF's ListCollectionView supports all three.
        /// </summary>
        public ListCollectionView(IList list)
            : base(list)
        {
        }
    }
}

namespace Microsoft.Win32
{
    /// <summary>The WPF file dialog's members, shown through the WinForms dialog.</summary>
    public class OpenFileDialog
    {
        public bool Multiselect { get; set; }
        public string InitialDirectory { get; set; }
        public string Filter { get; set; }
        public string FileName { get; set; }

        public bool? ShowDialog()
        {
            using (var dialog = new System.Windows.Forms.OpenFileDialog())
            {
                dialog.Multiselect = Multiselect;
                if (!string.IsNullOrEmpty(InitialDirectory) && Directory.Exists(InitialDirectory))
                    dialog.InitialDirectory = InitialDirectory;
                if (!string.IsNullOrEmpty(Filter))
                    dialog.Filter = Filter;
                dialog.FileName = FileName ?? "";
                bool ok = dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK;
                if (ok)
                    FileName = dialog.FileName;
                return ok;
            }
        }

        public Stream OpenFile()
        {
            return new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
        }
    }
}
