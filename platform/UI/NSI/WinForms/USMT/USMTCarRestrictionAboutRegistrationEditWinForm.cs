using System;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.Common;
using IS.GTNExpert.DAL.Stealing;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.UI.NSI.WinForms.USMT
{
    /// <summary>
    /// Запрос на включение в реестр МСХ сведений об ограничении регистрационных действий с ТС.
    /// </summary>
    public class USMTCarRestrictionAboutRegistrationEditWinForm : USMTRequestEditWinForm<USMTCarRestrictionAboutRegistration>
    {
        public USMTCarRestrictionAboutRegistrationEditWinForm()
            : base("Запрос на включение в реестр МСХ: ограничение регистрационных действий")
        {
        }

        protected override BaseDAO<USMTCarRestrictionAboutRegistration> CreateDAO(UnitOfWork unitOfWork)
        {
            return new USMTCarRestrictionAboutRegistrationDAO(unitOfWork);
        }

        /// <summary>
        /// The base calls this only for a new request with a non-null source. The date and
        /// inspectorate are set even when the source is not a CarConstraintRegister.
        /// </summary>
        protected override void Prefill(object source)
        {
            var constraint = source as CarConstraintRegister;
            Model.RequestDate = DateTime.Today;
            Model.Inspectorate_Id = Current.Inspectorate_Id;
            if (constraint == null)
                return;
            // Links the request to the register record, then copies the car and owner data from
            // it.
            Model.CarConstraintRegister_Id = constraint.Id;
            Model.GrzNumber = constraint.GrzNumber;
            Model.VIN = constraint.VIN;
            Model.Mark = constraint.Mark;
            Model.CarName = constraint.CarName;
            Model.OwnerName = constraint.OwnerName;
            Model.DateConstraint = constraint.DateConstraint;
            Model.Note = constraint.Note;
        }

        protected override void AddFields()
        {
            // Rows appear in the order of these calls. Properties are bound by name, so a renamed
            // property fails only at run time.
            AddField("Дата запроса", "RequestDate", "dd.MM.yyyy");
            AddField("Гос. рег. знак", "GrzNumber");
            AddField("VIN", "VIN");
            AddField("Марка", "Mark");
            AddField("Наименование", "CarName");
            AddField("Владелец", "OwnerName");
            AddField("Дата ограничения", "DateConstraint", "dd.MM.yyyy");
            AddField("Примечание", "Note", null, true);
        }
    }
}
