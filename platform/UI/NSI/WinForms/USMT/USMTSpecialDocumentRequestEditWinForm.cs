using System;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.SpecialDocument;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.UI.NSI.WinForms.USMT
{
    /// <summary>
    /// Запрос на включение в реестр МСХ по диапазону из реестра похищенной/утраченной спецпродукции.
    /// </summary>
    public abstract class USMTSpecialDocumentRequestEditWinForm<T> : USMTRequestEditWinForm<T> where T : USMTSpecialDocumentRequest
    {
        protected USMTSpecialDocumentRequestEditWinForm(string caption)
            : base(caption)
        {
        }

        /// <summary>
        /// As in the base, the date and inspectorate are set even when the source is not a
        /// StealingSpecialDocument.
        /// </summary>
        protected override void Prefill(object source)
        {
            var document = source as StealingSpecialDocument;
            Model.RequestDate = DateTime.Today;
            Model.Inspectorate_Id = Current.Inspectorate_Id;
            if (document == null)
                return;
            Model.StealingSpecialDocument_Id = document.Id;
            // A document with no subtype leaves Subtype_Id empty.
            Model.Subtype_Id = document.Subtype?.Id;
            Model.Serie = document.Serie;
            Model.StartNumber = document.StartNumber;
            Model.EndNumber = document.EndNumber;
            Model.DateStealing = document.DateStealing;
            Model.Note = document.Note;
        }

        protected override void AddFields()
        {
            // Reads the subtype through the request's unit of work, so AddFields must run inside
            // Execute while it is open.
            var subtype = Model.Subtype_Id.HasValue ? new SubtypeDAO(UnitOfWork).GetById(Model.Subtype_Id.Value) : null;
            AddField("Дата запроса", "RequestDate", "dd.MM.yyyy");
            // Shown as text with no binding, so the subtype cannot be changed here.
            AddCaption("Вид спецпродукции", subtype == null ? "" : subtype.Name);
            AddField("Серия", "Serie");
            // Start and end of the range are copied as they are; there is no check that start is
            // not above end.
            AddField("Номер с", "StartNumber");
            AddField("Номер по", "EndNumber");
            AddField("Дата хищения (утраты)", "DateStealing", "dd.MM.yyyy");
            AddField("Примечание", "Note", null, true);
        }
    }
}
