using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.UI.Common.ViewModels
{
    /// <summary>A row of a DomainObjectObservableCollection.</summary>
    public class DomainObjectItem<T> where T : DomainObject
    {
        public DomainObjectItem(T model)
        {
            Model = model;
        }

        public T Model { get; private set; }
    }

    /// <summary>
    /// The child records of an edited record (e.g. the articles of a deprivation): adds go through dao.Create() and removes
    /// through dao.Delete(), so the caller's unit of work writes them with the record.
    /// </summary>
    public class DomainObjectObservableCollection<T> : IEnumerable<DomainObjectItem<T>>, INotifyCollectionChanged where T : DomainObject
    {
        private readonly List<DomainObjectItem<T>> _items = new List<DomainObjectItem<T>>();
        private readonly BaseDAO<T> _dao;
        private readonly Action<T> _onAdd;

        /// <param name="items">The stored child records.</param>
        /// <param name="loadExisting">False for a new (or copied) record: it starts with no children.</param>
        /// <param name="onAdd">Runs on each added record (e.g. links it to the parent).</param>
        public DomainObjectObservableCollection(List<T> items, BaseDAO<T> dao, bool loadExisting, Action<T> onAdd)
        {
            _dao = dao;
            _onAdd = onAdd;
            if (loadExisting)
                foreach (var item in items)
                    Attach(item);
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public int Count
        {
            get { return _items.Count; }
        }

        /// <summary>Adds a new child record.</summary>
        public DomainObjectItem<T> Add()
        {
            var model = _dao.Create();
            if (_onAdd != null)
                _onAdd(model);
            var item = Attach(model);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, _items.Count - 1));
            return item;
        }

        public void Remove(DomainObjectItem<T> item)
        {
            var index = _items.IndexOf(item);
            if (index < 0)
                return;
            _items.RemoveAt(index);
            item.Model.PropertyChanged -= Model_PropertyChanged;
            _dao.Delete(item.Model);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));
        }

        public IEnumerator<DomainObjectItem<T>> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private DomainObjectItem<T> Attach(T model)
        {
            var item = new DomainObjectItem<T>(model);
            _items.Add(item);
            model.PropertyChanged += Model_PropertyChanged;
            return item;
        }

        // A changed child (e.g. its months) changes what the listeners sum, so they hear of it as of a changed collection.
        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        private void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            var handler = CollectionChanged;
            if (handler != null)
                handler(this, e);
        }
    }
}
