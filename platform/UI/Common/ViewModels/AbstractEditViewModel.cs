/*
 * Backs an edit form with one record. The constructor opens a unit of work, builds the DAO over it
 * and sets Model to a stored, new or copied record, then calls LoadData. Save runs IsValidate and
 * SaveChanges, marks IsSaved and closes the view, and Dispose closes the unit of work. Subclasses
 * hook in through LoadData, IsValidate and SaveChanges, and PropertyChanged is raised with names
 * taken from lambda expressions.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Forms;
using IS.GTNExpert.DAL.Common;
using IS.GTNExpert.Platform.Common;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.UI.Common.ViewModels
{
    /// <summary>
    /// The view model of an edit form: one record (Model) loaded or created through its DAO over a unit of work of its own.
    /// </summary>
    public abstract class AbstractEditViewModel<T, TDAO, TView> : IAbstractEditViewModel<T>, IDisposable
        where T : DomainObject
        where TDAO : BaseDAO<T>
        where TView : class
    {
        protected TView _view;
        protected UnitOfWork _context;

        protected AbstractEditViewModel(ExecuteType executeType, T item, TView view)
        {
            ExecuteType = executeType;
            _view = view;
            IsShowButtons = true;
            // GetDAO passes _context to the DAO's constructor, so the unit of work must exist
            // before Client is built.
            _context = new UnitOfWork();
            Client = GetDAO<TDAO>();
            // Create, or a null item, gives a new record. Copy reads the stored record and copies
            // its values (or the passed item's, when nothing is stored) into a new one. Any other
            // type uses the stored record as it is, which is null when the Id is not found.
            if (item != null && executeType != ExecuteType.Create)
            {
                var stored = Client.GetById(item.Id);
                if (executeType == ExecuteType.Copy)
                {
                    Model = Client.Create();
                    CopyValues(stored ?? item, Model);
                }
                else
                    Model = stored;
            }
            else
                Model = Client.Create();
            // LoadData runs last, so an override already sees Model and Client set.
            LoadData();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public T Model { get; private set; }

        public ExecuteType ExecuteType { get; private set; }

        public bool IsReadOnly
        {
            get { return ExecuteType == ExecuteType.View; }
        }

        public bool IsShowButtons { get; protected set; }

        /// <summary>The record was saved (the edit form hands Model back to its caller).</summary>
        public bool IsSaved { get; private set; }

        protected TDAO Client { get; private set; }

        protected TD GetDAO<TD>()
        {
            return (TD)Activator.CreateInstance(typeof(TD), _context);
        }

        protected virtual void LoadData()
        {
        }

        protected virtual bool IsValidate()
        {
            return true;
        }

        protected virtual void SaveChanges()
        {
            _context.SaveChanges();
        }

        protected virtual void SaveAndExit()
        {
            Save(true);
        }

        void IAbstractEditViewModel<T>.SaveAndExit()
        {
            SaveAndExit();
        }

        /// <summary>Validates, saves and, when exit is set, closes the form with OK.</summary>
        protected void Save(bool exit)
        {
            if (!IsValidate())
                return;
            try
            {
                // When saving throws and the view is an IEditView, the error is shown and the form
                // stays open with IsSaved unchanged. Any other view gets the exception rethrown.
                SaveChanges();
            }
            catch (Exception e)
            {
                var view = _view as IEditView;
                if (view == null)
                    throw;
                view.ShowMessage("Ошибка при сохранении записи." + Environment.NewLine + e.GetFullMessage(),
                    MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            IsSaved = true;
            if (!exit)
                return;
            var form = _view as Form;
            var editView = _view as IEditView;
            // A modal Form is closed by setting DialogResult to OK. A non-modal view is closed
            // through IEditView, and any other view stays open.
            if (form != null && form.Modal)
                form.DialogResult = DialogResult.OK;
            else if (editView != null)
                editView.Close();
        }

        /// <summary>Closes the unit of work (the edit form does it once it is closed).</summary>
        public void Dispose()
        {
            _context.Dispose();
        }

        protected void OnPropertyChanged<TP>(Expression<Func<TP>> property)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(MemberName(property.Body)));
        }

        protected string GetPropertyName<TP>(Expression<Func<T, TP>> property)
        {
            return MemberName(property.Body);
        }

        private static string MemberName(System.Linq.Expressions.Expression body)
        {
            // When TP differs from the property's type, such as an int property read as object,
            // the body is a Convert around the member access, so the operand is unwrapped first.
            var unary = body as UnaryExpression;
            if (unary != null)
                body = unary.Operand;
            return ((MemberExpression)body).Member.Name;
        }

        // A copy is a new record with the stored values of the original (all but its key).
        private static void CopyValues(T from, T to)
        {
            foreach (var property in typeof(T).GetProperties())
            {
                // Id, read-only and write-only properties, and indexers are skipped, so the copy
                // keeps the key Create gave it.
                if (property.Name != "Id" && property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0)
                    property.SetValue(to, property.GetValue(from, null), null);
            }
        }
    }
}
