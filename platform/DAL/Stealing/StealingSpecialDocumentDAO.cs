using System;
using System.Collections.Generic;
using System.Linq;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.SpecialDocument;
using IS.GTNExpert.DAL.Stealing.Infrastructure;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.DAL.Stealing
{
    /// <summary>The register of stolen or lost special forms (ranges of numbers of one serie).</summary>
    public class StealingSpecialDocumentDAO : BaseDAO<StealingSpecialDocument>
    {
        public StealingSpecialDocumentDAO(UnitOfWorkBase unitOfWork) : base(unitOfWork) { }

        protected override void Fill(StealingSpecialDocument item)
        {
            item.Inspectorate = Load<Inspectorate, InspectorateDAO>(item.Inspectorate_Id);
            item.Subtype = Load<Subtype, SubtypeDAO>(item.Subtype_Id);
        }

        public List<Subtype> GetSubtypeList()
        {
            return new SubtypeDAO(UnitOfWork).GetAll().ToList();
        }

        public IEnumerable<Region> GetRegionList()
        {
            return new RegionDAO(UnitOfWork).GetAll();
        }

        public Subtype GetSubtypeById(int id)
        {
            return Load<Subtype, SubtypeDAO>(id);
        }

        /// <summary>The subtype that unrecognised coupons ("талон") are imported as: the latest coupon subtype.</summary>
        public Subtype GetSubtypeCouponNear()
        {
            return GetSubtypeList().Where(x => x.IsCoupon).OrderByDescending(x => x.Id).FirstOrDefault();
        }

        /// <summary>True when no record of this subtype and serie overlaps the range start..end.</summary>
        public bool IsNewStealing(long subtypeId, string serie, int start, int end)
        {
            return !Scalar<bool>(@"SELECT EXISTS (SELECT 1 FROM stealingspecialdocument WHERE subtype_id = @subtypeId
                AND upper(trim(serie)) = upper(trim(@serie)) AND startnumber <= @end AND endnumber >= @start)",
                new { subtypeId, serie, start = Math.Min(start, end), end = Math.Max(start, end) });
        }

        /// <summary>Another record (not id) whose range of this document type and serie holds the number; null when none.</summary>
        public StealingSpecialDocument CheckExistSpecialDocument(long id, long specialDocumentTypeId, string serie, int number)
        {
            return Query(@"SELECT d.* FROM stealingspecialdocument d JOIN subtype t ON t.id = d.subtype_id
                WHERE d.id <> @id AND t.specialdocumenttype_id = @specialDocumentTypeId
                  AND upper(trim(coalesce(d.serie, ''))) = upper(trim(coalesce(@serie, ''))) AND @number BETWEEN d.startnumber AND d.endnumber
                ORDER BY d.id LIMIT 1", new { id, specialDocumentTypeId, serie, number }).FirstOrDefault();
        }

        /// <summary>The record holding this document (type id, e.g. 7 for a licence; serie; number), or null.</summary>
        public StealingSpecialDocument CheckAndGetSpecialDocument(int specialDocumentTypeId, string serie, int? number)
        {
            return number.HasValue ? CheckExistSpecialDocument(0, specialDocumentTypeId, serie, number.Value) : null;
        }

        #region Registered vehicles holding the forms

        // typeStr -> the serie and number columns of carview.
        private static readonly Dictionary<string, string[]> RegisterColumns = new Dictionary<string, string[]>
        {
            { "ГРЗ", new[] { "grzserie", "grznumber" } },
            { "СВР", new[] { "svrserie", "svrnumber" } },
            { "ПСМ", new[] { "psmserie", "psmnumber" } }
        };

        /// <summary>True when a vehicle registered in the inspectorate holds a form ("ГРЗ", "СВР", "ПСМ") of the serie and range.</summary>
        public bool IsSubtypeInOperation(long inspectorateId, string serie, int? start, int? end, string typeStr)
        {
            return GetStealingInRegisterInfo(inspectorateId, serie, start, end, typeStr).Count > 0;
        }

        /// <summary>The vehicles registered (and not removed) in the inspectorate that hold a form of the serie and range.</summary>
        public List<StealingInRegisterInfo> GetStealingInRegisterInfo(long inspectorateId, string serie, int? start, int? end, string typeStr)
        {
            string[] columns;
            if (typeStr == null || !RegisterColumns.TryGetValue(typeStr, out columns) || (!start.HasValue && !end.HasValue))
                return new List<StealingInRegisterInfo>();
            var from = start ?? end.Value;
            var to = end ?? start.Value;
            return QueryRows<StealingInRegisterInfo>(string.Format(@"SELECT @typeStr AS type, grzserie, grznumber, svrserie,
                    svrnumber, nullif(trim(concat_ws(' ', psmserie, psmnumber)), '') AS currentpsm,
                    ownername AS personname, trim(concat_ws(' ', mark, name)) AS carname, registrationdate
                FROM carview
                WHERE isactive AND inspectorate_id = @inspectorateId AND upper(trim(coalesce({0}, ''))) = upper(trim(coalesce(@serie, '')))
                  AND {1} BETWEEN @from AND @to
                ORDER BY registrationdate, id", columns[0], columns[1]),
                new { typeStr, inspectorateId, serie, from = Math.Min(from, to), to = Math.Max(from, to) });
        }

        #endregion

        #region Checking a vehicle's documents

        /// <summary>The messages about the vehicle's plate, SVR and PSM found in the register (records not returned).</summary>
        public List<string> GetStealingByCarView(CarView carView)
        {
            return FindDocuments(carView).Select(x => string.Format(
                "{0} {1} {2} числится в реестре {3} спецпродукции (дата: {4:dd.MM.yyyy}; инспекция № {5})",
                x.Item1, x.Item2, x.Item3, x.Item4.IsLost ? "утраченной" : "похищенной", x.Item4.DateStealing,
                x.Item4.Inspectorate != null ? x.Item4.Inspectorate.CodeString : "")).ToList();
        }

        /// <summary>The register's records holding the vehicle's plate, SVR or PSM.</summary>
        public List<StealingSpecialDocument> GetStealingSDByCarView(CarView carView)
        {
            return FindDocuments(carView).Select(x => x.Item4).GroupBy(x => x.Id).Select(x => x.First()).ToList();
        }

        // (document name, serie, number, record) for each of the vehicle's documents found in the register.
        private List<Tuple<string, string, int, StealingSpecialDocument>> FindDocuments(CarView carView)
        {
            var result = new List<Tuple<string, string, int, StealingSpecialDocument>>();
            if (carView == null)
                return result;
            var documents = new[]
            {
                Tuple.Create("ГРЗ", Consts.PlatformSpecialDocumentTypeConsts.Grz, carView.GrzSerie, carView.GrzNumber),
                Tuple.Create("СВР", Consts.PlatformSpecialDocumentTypeConsts.Svr, carView.SvrSerie, carView.SvrNumber),
                Tuple.Create("ПСМ", Consts.PlatformSpecialDocumentTypeConsts.Psm, carView.PsmSerie, carView.PsmNumber)
            };
            foreach (var document in documents.Where(x => x.Item4.HasValue))
            {
                var found = Query(@"SELECT d.* FROM stealingspecialdocument d JOIN subtype t ON t.id = d.subtype_id
                    WHERE d.datereturn IS NULL AND t.specialdocumenttype_id = @type
                      AND upper(trim(coalesce(d.serie, ''))) = upper(trim(coalesce(@serie, ''))) AND @number BETWEEN d.startnumber AND d.endnumber
                    ORDER BY d.id", new { type = document.Item2, serie = document.Item3, number = document.Item4.Value });
                result.AddRange(found.Select(x => Tuple.Create(document.Item1, document.Item3, document.Item4.Value, x)));
            }
            return result;
        }

        #endregion
    }
}
