using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.UI.Common.ViewModels;

namespace IS.GTNExpert.UI.Common.WinForms
{
    /// <summary>
    /// A modal edit form of one record; its view model is made when the form is executed.
    /// </summary>
    public abstract class AbstractEditWinForm<T> : AbstractWinForm, IEditView, IExecutableForm<T>
    {
        protected IAbstractEditViewModel<T> _viewModel;

        protected virtual IAbstractEditViewModel<T> CreateEditViewModel(ExecuteType executeType, T item, object[] properties)
        {
            throw new NotSupportedException("Форма не создаёт модель представления.");
        }

        /// <summary>Shows the record in the given mode; once the form is closed the action gets the saved record, or null.</summary>
        public void Execute(ExecuteType executeType, T item, AfterExecuteAction<T> action = null, params object[] properties)
        {
            _viewModel = CreateEditViewModel(executeType, item, properties);
            var unhook = ReadBindingsOnPropertyChanged(this);
            var result = ShowDialog();
            unhook();
            if (action != null)
                action(result == DialogResult.OK ? _viewModel.Model : default(T));
            var disposable = _viewModel as IDisposable;
            if (disposable != null)
                disposable.Dispose();
        }

        /// <summary>
        /// A BindingSource over one record does not pass the record's PropertyChanged on to the controls (Mono):
        /// the controls bound to a property re-read it when the record or view model behind them raises it,
        /// but for the binding that is writing the control's own edit (from its Parse until its BindingComplete).
        /// Gives the action that stops listening.
        /// </summary>
        private static Action ReadBindingsOnPropertyChanged(Control root)
        {
            Action unhook = () => { };
            Binding writing = null;
            ConvertEventHandler parse = (s, e) => writing = (Binding)s;
            BindingCompleteEventHandler complete = (s, e) => { if (e.BindingCompleteContext == BindingCompleteContext.DataSourceUpdate) writing = null; };
            foreach (var bindings in AllControls(root).SelectMany(c => c.DataBindings.Cast<Binding>()).GroupBy(b => b.DataSource))
            {
                var source = (bindings.Key is BindingSource ? ((BindingSource)bindings.Key).DataSource : bindings.Key) as INotifyPropertyChanged;
                if (source == null)
                    continue;
                var list = bindings.ToList();
                PropertyChangedEventHandler handler = (s, e) =>
                {
                    foreach (var binding in list)
                        if (binding != writing && (string.IsNullOrEmpty(e.PropertyName) || binding.BindingMemberInfo.BindingMember.Split('.')[0] == e.PropertyName))
                            binding.ReadValue();
                };
                source.PropertyChanged += handler;
                unhook += () => source.PropertyChanged -= handler;
                foreach (var binding in list)
                {
                    binding.Parse += parse;
                    binding.BindingComplete += complete;
                    unhook += () => { binding.Parse -= parse; binding.BindingComplete -= complete; };
                }
            }
            return unhook;
        }

        private static IEnumerable<Control> AllControls(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));
        }

        public MessageBoxResult ShowMessage(string message, MessageBoxButton button, MessageBoxImage image)
        {
            return MdiManager.ShowMessage(message, button, image);
        }

        public MessageBoxResult ShowMessage(string message, string caption, MessageBoxButton button, MessageBoxImage image)
        {
            return MdiManager.ShowMessage(message, caption, button, image);
        }
    }
}
