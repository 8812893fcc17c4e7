using System.Collections.Generic;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.BLL.Param;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.BLL.SpecialDocument
{
    public class StealingSpecialDocumentEditBLL
    {
        // The rules need neither the rights nor the database; the signature is the callers'.
        public StealingSpecialDocumentEditBLL(UserRights userRights, UnitOfWorkBase unitOfWork)
        {
        }

        /// <summary>The form's mandatory fields (subtype, serie, start and end number, date) and a start not above the end.</summary>
        public ValidateResult IsValidate(StealingSpecialDocument document, BaseParamValidate param)
        {
            var missing = new List<string>();
            if (document.Subtype == null)
                missing.Add("Вид спецпродукции");
            if (string.IsNullOrWhiteSpace(document.Serie))
                missing.Add("Серия");
            if (!document.StartNumber.HasValue)
                missing.Add("Номер от");
            if (!document.EndNumber.HasValue)
                missing.Add("Номер до");
            if (!document.DateStealing.HasValue)
                missing.Add("Дата хищения");
            if (missing.Count > 0)
                return new ValidateResult(false, "Не заполнены обязательные поля формы:\r\n" + string.Join("\r\n", missing));
            if (document.StartNumber.Value > document.EndNumber.Value)
                return new ValidateResult(false, "Начальный номер не может быть больше конечного.");
            return new ValidateResult(true, null);
        }
    }
}
