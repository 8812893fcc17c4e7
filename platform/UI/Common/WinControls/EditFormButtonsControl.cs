using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using IS.GTNExpert.UI.Common.ViewModels;

namespace IS.GTNExpert.UI.Common.WinControls
{
    /// <summary>
    /// The OK and Cancel buttons of an edit form. OK saves through the edit view model (SaveAndExit) and is hidden
    /// when the model is read-only or does not show buttons; Cancel closes the form. Without a view model
    /// both buttons close the form with their DialogResult.
    /// </summary>
    public class EditFormButtonsControl : UserControl
    {
        public Button btnOk;
        public Button btnCancel;
        private object _viewModel;

        public EditFormButtonsControl()
        {
            btnOk = new Button { Text = "ОК", Width = 90, Anchor = AnchorStyles.Top | AnchorStyles.Right };
            btnCancel = new Button { Text = "Отмена", Width = 90, Anchor = AnchorStyles.Top | AnchorStyles.Right };
            btnOk.Click += BtnOk_Click;
            btnCancel.Click += BtnCancel_Click;
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            Height = 36;
            PlaceButtons();
        }

        /// <summary>An edit view model (IAbstractEditViewModel&lt;T&gt; for its T).</summary>
        public object ViewModel
        {
            set
            {
                if (_viewModel is INotifyPropertyChanged old)
                    old.PropertyChanged -= ViewModel_PropertyChanged;
                _viewModel = value;
                if (_viewModel is INotifyPropertyChanged observable)
                    observable.PropertyChanged += ViewModel_PropertyChanged;
                UpdateOk();
            }
        }

        // Placed at each layout, so that the buttons stay in view after the form's scaling and docking.
        protected override void OnLayout(LayoutEventArgs e)
        {
            PlaceButtons();
            base.OnLayout(e);
        }

        private void PlaceButtons()
        {
            int top = (Height - btnOk.Height) / 2;
            btnCancel.Location = new System.Drawing.Point(Width - btnCancel.Width - 8, top);
            btnOk.Location = new System.Drawing.Point(btnCancel.Left - btnOk.Width - 8, top);
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "IsReadOnly" || e.PropertyName == "IsShowButtons")
                UpdateOk();
        }

        private void UpdateOk()
        {
            if (_viewModel == null)
                return;
            bool readOnly = (bool)(GetEditInterface().GetProperty("IsReadOnly").GetValue(_viewModel, null));
            btnOk.Visible = !readOnly && (bool)GetMostDerived("IsShowButtons");
        }

        // The edit view models redeclare IsShowButtons: the concrete class's one counts.
        private object GetMostDerived(string name)
        {
            for (var type = _viewModel.GetType(); type != null; type = type.BaseType)
            {
                var property = type.GetProperty(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (property != null)
                    return property.GetValue(_viewModel, null);
            }
            return GetEditInterface().GetProperty(name).GetValue(_viewModel, null);
        }

        private Type GetEditInterface()
        {
            return _viewModel.GetType().GetInterfaces()
                .First(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IAbstractEditViewModel<>));
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            if (_viewModel == null)
            {
                CloseForm(btnOk.DialogResult);
                return;
            }
            try
            {
                GetEditInterface().GetMethod("SaveAndExit").Invoke(_viewModel, null);
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            CloseForm(DialogResult.Cancel);
        }

        private void CloseForm(DialogResult result)
        {
            var form = FindForm();
            if (form == null)
                return;
            form.DialogResult = result;
            if (!form.Modal)
                form.Close();
        }
    }
}
