/*
 * Edit view model for one UTMLimitationByFSSP record. New records are tied to the current
 * inspectorate. Validation rejects an end date earlier than the activation date before base
 * validation runs. SelectOwnerPerson opens a person picker for card owners and copies the chosen
 * person's names and birth date into the model.
 */
using System.Windows;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Core.Data.Consts.WorkOnLine;
using IS.GTNExpert.DAL.NSI;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.Platform.DAL.Common;
using IS.GTNExpert.UI.Common.ViewModels;
using IS.GTNExpert.UI.Stealing.Views;

namespace IS.GTNExpert.UI.Stealing.ViewModels
{
    public class UTMLimitationByFSSPEditViewModel :
        AbstractEditViewModel<UTMLimitationByFSSP, DAL.Stealing.UTMLImitationByFSSPDAO, IEditView>
    {
        public UTMLimitationByFSSPEditViewModel(ExecuteType execType, UTMLimitationByFSSP item, IEditView view)
            : base(execType, item, view)
        {
            if (execType == ExecuteType.Create)
            {
                // Only new records get the current inspectorate, and edits keep the stored one.
                Model.Inspectorate_Id = Current.Inspectorate_Id;
            }
        }

        protected override bool IsValidate(){
            
            // Equal dates pass. For example, an activation date of the 10th with an end date of
            // the 5th is rejected, and base validation is skipped.
            if (Model.EndDate < Model.ActivateDate)
            {
                var warning = "Дата вступления в силу должна быть больше или равной даты окончания срока лишения.";
                _view.ShowMessage(warning, "Внимание!", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            return base.IsValidate();
        }

        public void SelectOwnerPerson()
        {
            ((IUTMLimitationByFSSPEditView)_view).SelectedPersonDataWinForm.Execute(DataFormExecuteType.ChangeModel,
                                                                                    item =>
                                                                                        {
                                                                                            // The picked item is reloaded by Id. If no person is
                                                                                            // found, the model stays unchanged.
                                                                                            var result = GetDAO<PersonViewDAO>().GetById(item.Id);
                                                                                            if (result == null) return;
                                                                                            // Only the three name parts and the birth date are
                                                                                            // copied, and other person fields are left alone.
                                                                                            Model.Surname = result.Surname;
                                                                                            Model.Firstname = result.Firstname;
                                                                                            Model.Middlename = result.Middlename;
                                                                                            Model.BirthDate = result.BirthDate;
                                                                                        },
                                                                                    WorkOnLinePersonTypeEnum.CardOwner);
        }
    }
}
