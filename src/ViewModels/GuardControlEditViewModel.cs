/*
 * Backs the edit form for a guard control record and keeps a person's surname, first name and
 * middle part outside the model until save. Saving stamps the current inspectorate on the model.
 * For a physical person, it then requires a surname and first name unless the model already has a
 * name, and composes Name from the parts. SelectOwnerPerson opens a modal picker restricted to
 * persons or companies. It copies the chosen entry either into the name parts or directly onto the
 * model.
 */
using IS.GTNExpert.Core.Data.Consts.WorkOnLine;
using IS.GTNExpert.DAL.Stealing;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.Platform.DAL.Common;
using IS.GTNExpert.UI.Common.ViewModels;
using IS.GTNExpert.UI.Stealing.Views;
using IS.GTNExpert.Platform.Common.Parsers;
using System.Windows;

namespace IS.GTNExpert.UI.Stealing.ViewModels
{
    public class GuardControlEditViewModel : AbstractEditViewModel<IS.GTNExpert.Core.Data.GuardControl, GuardControlDAO, IEditView>
    {
        #region Свойства
        #region Surname
        /// <summary>
        /// These backing fields are public. Writing them directly skips the change notification
        /// that the matching properties raise.
        /// </summary>
        public string _surname;
        #endregion

        #region FirstName
        public string _firstName;
        #endregion

        #region LastName
        /// <summary>
        /// SelectOwnerPerson fills this from the picked person's Middlename, and it becomes the
        /// third part of the composed name.
        /// </summary>
        public string _lastname;
        #endregion

        #endregion

        /// <summary>
        /// The view is kept under its guard-control interface so SelectedPersonDataWinForm can be
        /// reached.
        /// </summary>
        public IGuardControlEditView _view;
        #region Конструкторы

        public GuardControlEditViewModel(ExecuteType executeType, IS.GTNExpert.Core.Data.GuardControl item, IGuardControlEditView view)
            : base(executeType, item, view)
        {
            _view = view;
        }
        #endregion

        #region Операции
        #region SelectOwnerPerson

        public string Surname
        {
            get
            {
                return _surname;
            }
            set
            {
                _surname = value;
                OnPropertyChanged(() => Surname);
            }
        }
        public string FirstName
        {
            get
            {
                return _firstName;
            }
            set
            {
                _firstName = value;
                OnPropertyChanged(() => FirstName);
            }
        }
        public string LastName
        {
            get
            {
                return _lastname;
            }
            set
            {
                _lastname = value;
                OnPropertyChanged(() => LastName);
            }
        }
        #endregion

        #region SaveAndExit

        protected override void SaveAndExit()
        {
            // This runs before validation, so a save rejected below has already changed the
            // model's Inspectorate_Id.
            Model.Inspectorate_Id = Current.Inspectorate_Id;

            if (Model.IsPhysicalPerson)
            {
                if (string.IsNullOrEmpty(Model.Name))
                {
                    // Example: with Model.Name empty, Surname "A" and FirstName null, the message
                    // is shown and the method returns without saving.
                    if (string.IsNullOrEmpty(Surname) || string.IsNullOrEmpty(FirstName))
                    {
                        _view.ShowMessage("Имя и фамилия должны быть обязательно указаны!", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                        return;
                    }
                }
                // The name is rebuilt from the three parts once surname and first name are given;
                // an entry that already has a name keeps it without them. An empty middle name
                // leaves a gap that RemoveSpaces is there to tidy.
                if (!string.IsNullOrEmpty(Surname) && !string.IsNullOrEmpty(FirstName))
                    Model.Name = StringParser.RemoveSpaces(string.Format("{0} {1} {2}", Surname, FirstName, LastName));
            }

            // A read-only form skips Save, but the inspectorate and name changes above have still
            // been made on the model.
            if (!IsReadOnly)
                Save(true);
        }
        public void SelectOwnerPerson()
        {
            _view.SelectedPersonDataWinForm
                .Execute(
                    DataFormExecuteType.SelectModal
                    , (item) =>
                    {
                        // A null item means nothing was picked, and the model is left unchanged.
                        if (item == null)
                        {
                            return;
                        }
                        // For a physical person, the parts go to the properties and Model.Name is
                        // left alone until SaveAndExit composes it. For a company, the name and
                        // INN are written to the model directly.
                        if (Model.IsPhysicalPerson)
                        {
                            Surname = item.Surname;
                            FirstName = item.Firstname;
                            LastName = item.Middlename;
                            Model.BirthDate = item.BirthDate;
                        }
                        else
                        {
                            Model.Name = item.Name;
                            Model.INN = item.Inn;
                        }
                    }
                    , Model.IsPhysicalPerson ? WorkOnLinePersonTypeEnum.Person : WorkOnLinePersonTypeEnum.Company);
            System.GC.Collect();

        }
        #endregion
        #endregion
    }
}
