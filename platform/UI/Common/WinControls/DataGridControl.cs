/*
 * Binds a GridControl to a ListCollectionView and keeps the grid's focused row and the view's
 * current item in step, in both directions. Setting DataCollection moves the CollectionChanged and
 * CurrentChanged handlers to the new view, hooks FocusedRowChanged on MainView when that is a
 * GridView, and sets the view as DataSource. The shared _syncing flag is set while one side
 * updates the other, so the echo event from the other side is ignored and no loop arises.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using IS.GTNExpert.UI.Common.ViewModels;

namespace IS.GTNExpert.UI.Common.WinControls
{
    /// <summary>
    /// The grid of a data form: shows the view model's DataCollection; the focused row is the collection's
    /// current item and the other way round.
    /// </summary>
    public class DataGridControl : GridControl
    {
        private ListCollectionView _collection;
        private GridView _view;
        /// <summary>
        /// True while a refresh or a focus update is running; the handlers check it to drop echoed
        /// events.
        /// </summary>
        private bool _syncing;

        public IAbstractDataViewModel ViewModel
        {
            set { DataCollection = value?.DataCollection; }
        }

        public ListCollectionView DataCollection
        {
            set
            {
                if (_collection != null)
                {
                    _collection.CollectionChanged -= Collection_CollectionChanged;
                    _collection.CurrentChanged -= Collection_CurrentChanged;
                }
                _collection = value;
                // With null, the grid keeps its DataSource and focus hook, but it no longer
                // follows the collection.
                if (_collection == null)
                    return;
                _collection.CollectionChanged += Collection_CollectionChanged;
                _collection.CurrentChanged += Collection_CurrentChanged;
                // Unhooks the earlier view, so a second assignment does not handle each focus
                // change twice.
                if (_view != null)
                    _view.FocusedRowChanged -= View_FocusedRowChanged;
                // Only a GridView main view takes part in focus syncing.
                _view = MainView as GridView;
                if (_view != null)
                    _view.FocusedRowChanged += View_FocusedRowChanged;
                DataSource = _collection;
            }
        }

        /// <summary>Re-reads the rows; the focus follows the collection's current item.</summary>
        public override void RefreshDataSource()
        {
            // Focus changes made by the grid while it reloads are not pushed into the collection.
            _syncing = true;
            try
            {
                base.RefreshDataSource();
            }
            finally
            {
                _syncing = false;
            }
            // After reloading, the focus is set again from the collection's current item.
            FocusCurrent();
        }

        private void Collection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RefreshDataSource();
        }

        private void Collection_CurrentChanged(object sender, EventArgs e)
        {
            if (!_syncing)
                FocusCurrent();
        }

        private void View_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Ignores focus changes that this class makes itself.
            if (_syncing || _collection == null)
                return;
            _syncing = true;
            try
            {
                _collection.MoveCurrentTo(_view.GetRow(e.FocusedRowHandle));
            }
            finally
            {
                _syncing = false;
            }
        }

        private void FocusCurrent()
        {
            if (_collection == null || _view == null)
                return;
            _syncing = true;
            try
            {
                var current = _collection.CurrentItem;
                // Uses the collection index as the row handle; for example, a current item at
                // index 2 focuses handle 2, and no current item clears the focus.
                _view.FocusedRowHandle = current == null ? InvalidRowHandle : _collection.IndexOf(current);
            }
            finally
            {
                _syncing = false;
            }
        }
    }

    /// <summary>The grid view of a data form.</summary>
    public class DataGridView : GridView
    {
    }
}
