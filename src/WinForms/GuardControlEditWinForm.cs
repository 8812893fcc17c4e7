/*
 * Edits the owner of a guard-control record, who is either a natural person or a legal entity. The
 * constructors fix IsPhysicalPerson and may store a name, birth date or INN taken from a
 * PersonView; SetVisibility then hides the group of editors not in use and marks the required
 * ones. CreateEditViewModel, an override of the base form, builds the view model, copies the
 * stored values into a new model, adds the owner-selection button and points both binding sources
 * at live objects. The fields it reads are filled by the constructor, which runs first.
 */
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.Platform.Common.Parsers;
using IS.GTNExpert.UI.Common;
using IS.GTNExpert.UI.Common.ViewModels;
using IS.GTNExpert.UI.Common.WinControls;
using IS.GTNExpert.UI.NSI.WinForms;
using IS.GTNExpert.UI.Stealing.Views;
using IS.GTNExpert.UI.Stealing.ViewModels;
using System;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;


namespace IS.GTNExpert.UI.Stealing.WinForms
{
    /// <summary>
    /// Форма редактирования владельца сторожевого контроля
    /// </summary>
    public partial class GuardControlEditWinForm : FakeGuardControlEditWinForm, IEditView, IGuardControlEditView
    {
        #region Private fields
        /// <summary>
        /// Наименование или ФИО
        /// </summary>
        private string _name;

        /// <summary>
        /// ИНН (Для юридического лица)
        /// </summary>
        private string _inn;

        /// <summary>
        /// Дата рождения
        /// </summary>
        private DateTime? _birthDate;

        /// <summary>
        /// ВьюМодель формы сторожевого контроля
        /// </summary>
        private GuardControlEditViewModel _viewModel;

        #endregion

        #region Properties

        /// <summary>
        /// Признак физического лица
        /// </summary>
        public bool IsPhysicalPerson { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="isPhysicalPerson">Признак физического лица</param>
        public GuardControlEditWinForm( bool isPhysicalPerson )
        {
            // InitializeComponent must come first because it creates the layout groups and editors
            // that SetVisibility changes.
            InitializeComponent();

            IsPhysicalPerson = isPhysicalPerson;

            SetVisibility( IsPhysicalPerson );
        }

        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="person">Сущность для создания сторожевого контроля</param>
        public GuardControlEditWinForm( PersonView person )
        {
            InitializeComponent();

            // With a null person nothing is stored and IsPhysicalPerson keeps its default false,
            // so the legal-entity fields are shown.
            if ( person != null )
            {
                // Only the group name "ФЛ" marks a natural person; any other value is treated as a
                // legal entity. Only the field matching that kind is kept.
                IsPhysicalPerson = person.PersonGroupName == "ФЛ";
                _name = person.Name;

                if ( IsPhysicalPerson )
                    _birthDate = person.BirthDate;
                else
                    _inn = person.Inn;
            }

            SetVisibility( IsPhysicalPerson );
        }

        /// <summary>
        /// Пустой конструктор 
        /// </summary>
        public GuardControlEditWinForm()
        {
            // Only builds the controls: IsPhysicalPerson stays false, both groups stay visible and
            // no editor is marked mandatory.
            InitializeComponent();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Присвоить видимоть полей формы
        /// </summary>
        /// <param name="isPhysicalPerson">Признак физического лица</param>
        private void SetVisibility( bool isPhysicalPerson )
        {
            // The unused group is hidden with LayoutVisibility.Never. Both branches end with the
            // same fixed 820x200 size.
            if ( isPhysicalPerson )
            {
                MdiManager.SetMandatory( teFirstName );
                MdiManager.SetMandatory( teSurname );
                lcgJuridical.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
            else
            {
                MdiManager.SetMandatory( teName );
                lcgPhysical.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }

            Size = new System.Drawing.Size( 820, 200 );
        }

        #endregion

        #region Override methods

        /// <summary>
        /// Создать ВьюМодель
        /// </summary>
        /// <param name="executeType">Тип открытия формы</param>
        /// <param name="item">Объект для редактирования</param>
        /// <param name="properties">Контекст</param>
        /// <returns>ВьюМодель</returns>
        protected override IAbstractEditViewModel<GuardControl> CreateEditViewModel( ExecuteType executeType, GuardControl item, object[] properties )
        {
            _viewModel = new GuardControlEditViewModel( executeType, item, this );

            // Stored values reach the model only when adding, and a null _name leaves the model's
            // name as it is. View mode makes the whole layout read-only; other modes get neither
            // step.
            if ( executeType == ExecuteType.Add )
            {
                _viewModel.Model.IsPhysicalPerson = this.IsPhysicalPerson;

                if ( _name != null )
                    _viewModel.Model.Name = _name;

                if ( IsPhysicalPerson )
                    _viewModel.Model.BirthDate = _birthDate;
                else
                    _viewModel.Model.INN = _inn;
            }
            else
                if ( executeType == ExecuteType.View )
                    layoutControl1.OptionsView.IsReadOnly = DefaultBoolean.True;

            // One button instance is added to both the surname and name editors. The handler
            // checks its Ellipsis kind, so the designer's Combo buttons do not start a selection.
            EditorButton button = new EditorButton( ButtonPredefines.Ellipsis )
            {
                IsDefaultButton = true
            };

            teSurname.Properties.Buttons.Add( button );
            teSurname.ButtonClick += DropdownAddButtonClickEventHandler;

            teName.Properties.Buttons.AddRange( new[] { button } );
            teName.ButtonClick += DropdownAddButtonClickEventHandler;

            // The name is split at spaces after StringParser.RemoveSpaces into at most three
            // parts. For example, "A B C" gives Surname "A", FirstName "B" and LastName "C", while
            // "A" alone leaves FirstName and LastName empty; any words past the third are dropped.
            if ( IsPhysicalPerson && !string.IsNullOrEmpty( _viewModel.Model.Name ) )
            {
                string[] names = StringParser.RemoveSpaces( _viewModel.Model.Name ).Split( ' ' );
                _viewModel.Surname = names.Length > 0 ? names[ 0 ] : "";
                _viewModel.FirstName = names.Length > 1 ? names[ 1 ] : "";
                _viewModel.LastName = names.Length > 2 ? names[ 2 ] : "";
            }

            // The designer bound the sources to types only; the name-part editors bind to the view
            // model and the rest to the model.
            editFormButtonsControl1.ViewModel = _viewModel;
            modelBindingSource.DataSource = _viewModel.Model;
            viewModelBindingSource.DataSource = _viewModel;

            return _viewModel;
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// _viewModel is assigned in CreateEditViewModel, which is also where this handler is
        /// subscribed.
        /// </summary>
        public void DropdownAddButtonClickEventHandler(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Ellipsis)
                _viewModel.SelectOwnerPerson();
        }

        #endregion

        /// <summary>
        /// Each read of this property builds a new form instance.
        /// </summary>
        public IExecutableDataForm<PersonView> SelectedPersonDataWinForm
        {
            get { return new SelectedPersonDataWinForm(); }
        }
    }
}
