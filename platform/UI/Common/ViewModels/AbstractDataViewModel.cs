using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using IS.GTNExpert.DAL.Common;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.Platform.DAL.Common;
using IS.GTNExpert.UI.Common.ViewModels.Controls;

namespace IS.GTNExpert.UI.Common.ViewModels
{
    /// <summary>
    /// The view model of a register list whose rows (TItem) are the edited entities themselves.
    /// </summary>
    public abstract class AbstractDataViewModel<T, TDAO, TView> : AbstractDataViewModel<T, T, TDAO, TView>
        where T : DomainObject
        where TDAO : BaseDAO<T>
        where TView : class, IDataView<T>
    {
        protected AbstractDataViewModel(TView view)
            : base(view)
        {
        }

        protected AbstractDataViewModel(DataFormExecuteType executeType, TView view)
            : base(executeType, view)
        {
        }
    }

    /// <summary>
    /// The view model of a register list: rows of TItem (read through TDAO), records of T opened in the view's edit form.
    /// </summary>
    public abstract class AbstractDataViewModel<TItem, T, TDAO, TView> : IAbstractDataViewModel<TItem>
        where TItem : DomainObject
        where T : DomainObject
        where TDAO : BaseDAO<TItem>
        where TView : class, IDataView<T>
    {
        protected const string OtherInspectorateMessage = "Редактирование, удаление записей и открытие операций других инспекций запрещено.";

        protected TView _view;
        protected UnitOfWork _context;
        private readonly DataFormExecuteType _executeType;

        protected AbstractDataViewModel(TView view)
            : this(DataFormExecuteType.Edit, view)
        {
        }

        protected AbstractDataViewModel(DataFormExecuteType executeType, TView view)
        {
            _executeType = executeType;
            _view = view;
            Bars = new ObservableCollection<BarModel>();
            DataCollection = new ListCollectionView(new List<TItem>());
            RefreshCollection();
        }

        public ListCollectionView DataCollection { get; private set; }

        public ObservableCollection<BarModel> Bars { get; protected set; }

        public TItem SelectedItem
        {
            get { return DataCollection.CurrentItem as TItem; }
            set { DataCollection.MoveCurrentTo(value); }
        }

        /// <summary>What the list was opened with, handed on to the edit form (e.g. the person the list is filtered by).</summary>
        protected object[] properties { get; set; }

        /// <summary>The DAO of the rows, over the current unit of work.</summary>
        protected TDAO Client { get; private set; }

        /// <summary>The register may be changed (the list was opened for editing).</summary>
        protected bool IsEditing
        {
            get { return _executeType == DataFormExecuteType.Edit; }
        }

        // The older names of Client and _view.
        protected TDAO m_DAO
        {
            get { return Client; }
        }

        protected TView m_View
        {
            get { return _view; }
        }

        protected TD GetDAO<TD>()
        {
            return (TD)Activator.CreateInstance(typeof(TD), _context);
        }

        #region Commands

        protected MyParentCommand AddCommand
        {
            get
            {
                return new MyParentCommand(MyParentCommandType.AddItemCommand, Add, UserHasRights("IN"))
                {
                    Caption = "Создать",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/add2_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/add2_16.png")
                };
            }
        }

        protected MyParentCommand EditCommand
        {
            get
            {
                return new MyParentCommand(MyParentCommandType.Edit, WithSelectedItem(Edit), UserHasRights("IN"))
                {
                    Caption = "Редактировать",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/edit_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/edit_16.png")
                };
            }
        }

        protected MyParentCommand ShowCommand
        {
            get
            {
                return new MyParentCommand(MyParentCommandType.Open, WithSelectedItem(Show))
                {
                    Caption = "Просмотреть",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/view_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/view_16.png")
                };
            }
        }

        protected MyParentCommand DeleteCommand
        {
            get
            {
                return new MyParentCommand(MyParentCommandType.DefaultParentCommand, AskAndDeleteWithCheck, UserHasRights("IN"))
                {
                    Caption = "Удалить",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/delete2_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/delete2_16.png")
                };
            }
        }

        protected MyParentCommand RefreshCommand
        {
            get
            {
                return new MyParentCommand(MyParentCommandType.DefaultParentCommand, RefreshCollection)
                {
                    Caption = "Обновить",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/refresh_32.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/refresh_16.png")
                };
            }
        }

        /// <summary>The commands on a record do nothing while no row is selected.</summary>
        private Action WithSelectedItem(Action execute)
        {
            return () =>
            {
                if (SelectedItem != null)
                    execute();
            };
        }

        #endregion

        #region Tool bar

        public void InitToolBar()
        {
            Bars.Clear();
            CreateToolBar();
        }

        protected virtual void CreateToolBar()
        {
            var bar = new BarModel();
            if (IsEditing)
            {
                bar.Commands.Add(AddCommand);
                bar.Commands.Add(DeleteCommand);
                bar.Commands.Add(EditCommand);
            }
            bar.Commands.Add(ShowCommand);
            bar.Commands.Add(RefreshCommand);
            Bars.Add(bar);
        }

        #endregion

        #region Rights

        protected bool UserHasRights(string code)
        {
            return HasRight(typeof(T), code);
        }

        protected bool UserHasRights<TEntity>(string code)
        {
            return HasRight(typeof(TEntity), code);
        }

        private static bool HasRight(Type entityType, string code)
        {
            return Current.UserRights != null && Current.UserRights.HasRight(entityType.Name, code);
        }

        /// <summary>False (with the message) when the record belongs to another inspectorate than the user's.</summary>
        protected bool CheckCanEdit(TItem item)
        {
            if (item == null)
                return false;
            long? inspectorateId;
            if (!TryGetInspectorateId(item, out inspectorateId) || inspectorateId == Current.Inspectorate_Id)
                return true;
            _view.ShowMessage(OtherInspectorateMessage, MessageBoxButton.OK, MessageBoxImage.Warning);
            return false;
        }

        // The rows are of various types: the inspectorate is read from Inspectorate_Id, else from Inspectorate.Id.
        private static bool TryGetInspectorateId(object item, out long? id)
        {
            id = null;
            var idProperty = item.GetType().GetProperty("Inspectorate_Id");
            var inspectorateProperty = item.GetType().GetProperty("Inspectorate");
            if (idProperty == null && inspectorateProperty == null)
                return false;
            var value = idProperty != null ? idProperty.GetValue(item, null) : null;
            if (value == null && inspectorateProperty != null)
            {
                var inspectorate = inspectorateProperty.GetValue(item, null);
                var keyProperty = inspectorate != null ? inspectorate.GetType().GetProperty("Id") : null;
                value = keyProperty != null ? keyProperty.GetValue(inspectorate, null) : null;
            }
            if (value != null)
                id = Convert.ToInt64(value);
            return true;
        }

        #endregion

        #region Loading

        /// <summary>Reloads the list over a new unit of work.</summary>
        public void RefreshCollection()
        {
            _context = new UnitOfWork();
            Client = GetDAO<TDAO>();
            UpdateView();
        }

        protected virtual void UpdateView()
        {
            RefreshCollection(default(TItem));
        }

        /// <summary>Loads the rows into DataCollection and makes item (if any) the current row.</summary>
        protected virtual void RefreshCollection(TItem item)
        {
            CollectionHelper.Refresh(DataCollection, GetDAO<TDAO>().GetAll(), item);
        }

        /// <summary>Reloads the list and makes the row of this record current.</summary>
        public void RefreshCollectionById(T item)
        {
            RefreshCollection();
            if (item == null)
                return;
            var row = DataCollection.SourceCollection.OfType<TItem>().FirstOrDefault(x => x.Id == item.Id);
            if (row != null)
                DataCollection.MoveCurrentTo(row);
        }

        #endregion

        #region Operations

        protected virtual void Add()
        {
            _view.EditForm.Execute(ExecuteType.Create, null, RefreshCollectionById, properties);
        }

        protected virtual void Edit()
        {
            HandleEditEvent();
        }

        /// <summary>Opens the selected record for editing and, when it was saved, reloads the list showing it.</summary>
        protected virtual void HandleEditEvent()
        {
            object obj;
            EditResult result;
            if (!ExecEditForm(out obj, out result) || result == EditResult.CANCEL)
                return;
            RefreshCollectionById(obj as T);
        }

        /// <summary>Opens the selected record in the (modal) edit form: obj is the saved record, or null when cancelled.
        /// False when no record is selected or it may not be edited.</summary>
        protected bool ExecEditForm(out object obj, out EditResult result)
        {
            obj = null;
            result = EditResult.CANCEL;
            if (SelectedItem == null || !CheckCanEdit(SelectedItem))
                return false;
            T saved = null;
            _view.EditForm.Execute(ExecuteType.Update, ToRecord(SelectedItem), x => saved = x, properties);
            obj = saved;
            result = saved != null ? EditResult.OK : EditResult.CANCEL;
            return true;
        }

        protected virtual void Show()
        {
            if (SelectedItem == null)
                return;
            _view.EditForm.Execute(ExecuteType.View, ToRecord(SelectedItem), null, properties);
        }

        /// <summary>The record of a row: the row itself, or (for view rows) a record with the row's Id, which the edit form loads.</summary>
        private static T ToRecord(TItem row)
        {
            var record = row as T;
            if (record != null)
                return record;
            record = (T)Activator.CreateInstance(typeof(T));
            record.Id = row.Id;
            return record;
        }

        protected virtual void AskAndDeleteWithCheck()
        {
            if (SelectedItem != null && !CheckCanEdit(SelectedItem))
                return;
            AskAndDelete();
        }

        protected virtual void AskAndDelete()
        {
            if (SelectedItem == null)
                return;
            if (_view.ShowMessage("Вы уверены, что хотите удалить запись?", MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes)
                return;
            try
            {
                Delete();
            }
            catch (ApplicationException e)
            {
                _view.ShowMessage("Невозможно удалить запись. " + Platform.Common.ExceptionHelper.GetFullMessage(e),
                    MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>Deletes the selected record and reloads the list.</summary>
        protected void Delete()
        {
            if (SelectedItem == null)
                return;
            Client.DeleteAndCommit(SelectedItem);
            RefreshCollection();
        }

        #endregion
    }
}
