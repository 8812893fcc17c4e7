using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using IS.GTNExpert.Platform.Core.Data;

namespace IS.GTNExpert.UI.Common.ViewModels
{
    public static class CollectionHelper
    {
        /// <summary>Replaces the rows of the view's source list, keeping the current row (found again by its Id).</summary>
        public static void Refresh<T>(ListCollectionView view, IEnumerable<T> items) where T : class
        {
            Refresh(view, items, null);
        }

        /// <summary>Replaces the rows of the view's source list and makes itemToSelect (or the row with its Id) current;
        /// without one, the current row is kept.</summary>
        public static void Refresh<T>(ListCollectionView view, IEnumerable<T> items, T itemToSelect) where T : class
        {
            object wanted = itemToSelect ?? view.CurrentItem;
            var list = (IList)view.SourceCollection;
            var rows = items.ToList();
            list.Clear();
            foreach (var row in rows)
                list.Add(row);
            view.Refresh();

            var current = wanted == null ? null : rows.FirstOrDefault(x => ReferenceEquals(x, wanted) || SameId(x, wanted));
            if (current != null)
                view.MoveCurrentTo(current);
            else
                view.MoveCurrentToFirst();
        }

        private static bool SameId(object a, object b)
        {
            var x = a as DomainObject;
            var y = b as DomainObject;
            return x != null && y != null && x.Id == y.Id;
        }
    }
}
