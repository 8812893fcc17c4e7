/*
 * Reads and checks the theft register (the stealing table) through the BaseDAO query helpers.
 * Duplicate removal builds one SQL expression, d, that numbers the records of each theft by id;
 * the count and the delete both reuse it with the same scope parameters, and the restrictions
 * register's DAO calls the same pair. Import checks and vehicle checks compare numbers after
 * Normalize (trimmed, upper case, plates also without spaces), so the C# side and the SQL side
 * must keep the same rule. The entry-form checks look first among active registered vehicles and
 * then among other theft records, and return what they find together with a question for the user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.Stealing.Infrastructure;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.DAL.Stealing
{
    /// <summary>The theft register.</summary>
    public class StealingDAO : BaseDAO<Core.Data.Stealing>
    {
        public StealingDAO(UnitOfWorkBase unitOfWork) : base(unitOfWork) { }

        /// <summary>
        /// Sets the inspectorate reference from its id; FindThefts reads Inspectorate?.Code, which
        /// stays null while the reference is not filled.
        /// </summary>
        protected override void Fill(Core.Data.Stealing item)
        {
            item.Inspectorate = Load<Inspectorate, InspectorateDAO>(item.Inspectorate_Id);
        }

        #region Duplicates

        /// <summary>
        /// Records that repeat an older record of the same theft: the same theft date and the same VIN, plate, engine
        /// and work numbers (compared trimmed, case- and space-insensitive; at least one of them given). Searched among
        /// the current inspectorate's records, or among all when its code is 0. The oldest record (least id) is kept.
        /// </summary>
        internal static string DuplicatesSql(string table, string dateColumn)
        {
            // {0} is the table and {1} the date column. The text ends after the WITH part, so the
            // caller must append a statement that reads d. In each group n is 1 for the least id:
            // ids 5, 9 and 12 with the same date and numbers get n 1, 2 and 3, so n > 1 picks 9
            // and 12. Null and '' group together, as do "ab 12" and "AB12". Rows whose four
            // numbers are all empty or blank are never numbered, so they are never counted or
            // deleted.
            return string.Format(@"WITH d AS (
                    SELECT id, row_number() OVER (PARTITION BY {1},
                        upper(replace(coalesce(vin, ''), ' ', '')), upper(replace(coalesce(grznumber, ''), ' ', '')),
                        upper(replace(coalesce(enginenumber, ''), ' ', '')), upper(replace(coalesce(worknumber, ''), ' ', ''))
                        ORDER BY id) AS n
                    FROM {0}
                    WHERE (@all OR inspectorate_id = @inspectorateId)
                      AND trim(coalesce(vin, '') || coalesce(grznumber, '') || coalesce(enginenumber, '') || coalesce(worknumber, '')) <> '')
                ", table, dateColumn);
        }

        internal static object DuplicatesScope()
        {
            var code = Current.Inspectorate != null ? Current.Inspectorate.Code : Current.InspectorateCode;
            return new { all = code == 0, inspectorateId = Current.Inspectorate_Id };
        }

        /// <summary>How many records DeleteDublicateStealing would delete.</summary>
        public int GetDublicatQuantity()
        {
            // count(*) comes back as a 64-bit value, so it is read as long and then narrowed to
            // int.
            return (int)Scalar<long>(DuplicatesSql("stealing", "datestealing") + "SELECT count(*) FROM d WHERE n > 1", DuplicatesScope());
        }

        /// <summary>Deletes the duplicates at once, keeping the oldest record of each theft.</summary>
        public void DeleteDublicateStealing()
        {
            // A single statement, so the rows deleted are exactly the ones GetDublicatQuantity
            // counts under the same scope; nothing is returned.
            Execute(DuplicatesSql("stealing", "datestealing") + "DELETE FROM stealing WHERE id IN (SELECT id FROM d WHERE n > 1)", DuplicatesScope());
        }

        #endregion

        #region Import checks

        /// <summary>False when a theft record has this plate (compared without spaces, case-insensitive); an empty plate is new.</summary>
        public bool IsNewCar(string grzNumber)
        {
            // Both sides lose every space and are upper-cased: " 1234 ab 56" becomes "1234AB56"
            // and matches a stored "1234AB56".
            return IsNew("upper(replace(grznumber, ' ', ''))", Normalize(grzNumber).Replace(" ", ""));
        }

        /// <summary>
        /// Engine and work numbers keep their inner spaces; only the ends are trimmed on both
        /// sides.
        /// </summary>
        public bool IsNewCarEngineNumber(string engineNumber)
        {
            return IsNew("upper(trim(enginenumber))", Normalize(engineNumber));
        }

        public bool IsNewCarWorkNumber(string workNumber)
        {
            return IsNew("upper(trim(worknumber))", Normalize(workNumber));
        }

        private bool IsNew(string columnExpression, string value)
        {
            // An empty value returns true without a query. The column expression is pasted into
            // the SQL text while the value travels as a parameter; a record whose column is null
            // never equals it.
            return value == "" || !Scalar<bool>("SELECT EXISTS (SELECT 1 FROM stealing WHERE " + columnExpression + " = @value)", new { value });
        }

        internal static string Normalize(string value)
        {
            // Null becomes "", so callers test for == "" to mean the number is missing.
            return (value ?? "").Trim().ToUpperInvariant();
        }

        #endregion

        #region Checking a vehicle

        /// <summary>The thefts not yet returned that the vehicle of this registration matches by any of its numbers.</summary>
        public List<StealingCarInfo> GetStealingByCarOperation(CarOperation carOperation)
        {
            // A null operation gives an empty list without a query.
            if (carOperation == null)
                return new List<StealingCarInfo>();
            // The plate is built as the number padded to four digits, then the serie, then the
            // region padded to two digits: number 12, serie "АВ", region 5 gives "0012АВ05".
            // Without a number no plate is compared.
            var grz = carOperation.GrzNumber.HasValue
                ? carOperation.GrzNumber.Value.ToString().PadLeft(4, '0') + carOperation.GrzSerie + (carOperation.GrzRegion.HasValue ? carOperation.GrzRegion.Value.ToString().PadLeft(2, '0') : "")
                : null;
            // The VIN comes from the linked Car and is null when it is not set; records of every
            // inspectorate are searched.
            return FindThefts(carOperation.Car != null ? carOperation.Car.VIN : null, carOperation.WorkNumber, carOperation.EngineNumber,
                carOperation.TransmissionNumber, carOperation.MainAxleNumber, grz, false);
        }

        /// <summary>The same for a registered vehicle; onlyCurrentInspectorate limits it to the current inspectorate's records.</summary>
        public List<StealingCarInfo> GetStealingByCarView(CarView carView, bool onlyCurrentInspectorate)
        {
            if (carView == null)
                return new List<StealingCarInfo>();
            // GrzFull is taken as it is; FindThefts strips its spaces before comparing.
            return FindThefts(carView.VIN, carView.WorkNumber, carView.EngineNumber, carView.TransmissionNumber,
                carView.MainAxleNumber, carView.GrzFull, onlyCurrentInspectorate);
        }

        private List<StealingCarInfo> FindThefts(string vin, string work, string engine, string transmission, string axle, string grz, bool onlyCurrentInspectorate)
        {
            // Every number is normalized once; the same object is the query's parameters and the
            // reference for naming the matches below.
            var p = new
            {
                vin = Normalize(vin), work = Normalize(work), engine = Normalize(engine), transmission = Normalize(transmission),
                axle = Normalize(axle), grz = Normalize(grz).Replace(" ", ""), onlyCurrentInspectorate, inspectorateId = Current.Inspectorate_Id
            };
            // Each condition is guarded by @x <> '', so a missing number matches nothing and a
            // vehicle with no numbers finds no thefts. Returned thefts (datereturn set) are left
            // out.
            var thefts = Query(@"SELECT * FROM stealing WHERE datereturn IS NULL
                AND (NOT @onlyCurrentInspectorate OR inspectorate_id = @inspectorateId)
                AND ((@vin <> '' AND upper(trim(vin)) = @vin) OR (@work <> '' AND upper(trim(worknumber)) = @work)
                  OR (@engine <> '' AND upper(trim(enginenumber)) = @engine) OR (@transmission <> '' AND upper(trim(transmissionnumber)) = @transmission)
                  OR (@axle <> '' AND upper(trim(mainaxlenumber)) = @axle) OR (@grz <> '' AND upper(replace(grznumber, ' ', '')) = @grz))
                ORDER BY id", p);
            // Each row is compared again in C# to name which numbers matched, joined in this fixed
            // order, e.g. "VIN, ГРЗ".
            return thefts.Select(s =>
            {
                var matches = new List<string>();
                if (p.vin != "" && Normalize(s.VIN) == p.vin) matches.Add("VIN");
                if (p.work != "" && Normalize(s.WorkNumber) == p.work) matches.Add("заводской номер");
                if (p.engine != "" && Normalize(s.EngineNumber) == p.engine) matches.Add("номер двигателя");
                if (p.transmission != "" && Normalize(s.TransmissionNumber) == p.transmission) matches.Add("номер КПП");
                if (p.axle != "" && Normalize(s.MainAxleNumber) == p.axle) matches.Add("номер основного ведущего моста");
                if (p.grz != "" && Normalize(s.GrzNumber).Replace(" ", "") == p.grz) matches.Add("ГРЗ");
                return new StealingCarInfo
                {
                    Stealing_Id = s.Id, InspectorateCode = s.Inspectorate?.Code,
                    DateStealing = s.DateStealing, Mark = s.Mark, CarName = s.CarName, GrzNumber = s.GrzNumber, VIN = s.VIN,
                    ReceptFrom = s.ReceptFrom, Matches = string.Join(", ", matches)
                };
            }).ToList();
        }

        #endregion

        #region Checking the numbers entered

        // Property of the record -> its column (the same in carview and stealing) and its name in messages.
        private static readonly Dictionary<string, Tuple<string, string>> Numbers = new Dictionary<string, Tuple<string, string>>
        {
            { "WorkNumber", Tuple.Create("worknumber", "таким заводским номером") },
            { "TransmissionNumber", Tuple.Create("transmissionnumber", "таким номером КПП") },
            { "EngineNumber", Tuple.Create("enginenumber", "таким номером двигателя") },
            { "MainAxleNumber", Tuple.Create("mainaxlenumber", "таким номером основного ведущего моста") },
            { "VIN", Tuple.Create("vin", "таким VIN") }
        };

        /// <summary>
        /// A registered vehicle (CarView) or another theft record with the work, gearbox, engine or main axle number
        /// just entered (the property named), with the question to open it; null when there is none.
        /// </summary>
        public object CheckNumbers(Core.Data.Stealing stealing, string propertyName, out string message)
        {
            // The out value is cleared first so every early return leaves it null.
            message = null;
            Tuple<string, string> number;
            // VIN is in Numbers but is answered only by CheckNumbersPsmSvr; a property name
            // outside Numbers returns null before reflection is reached.
            if (stealing == null || propertyName == "VIN" || !Numbers.TryGetValue(propertyName, out number))
                return null;
            // Reads the named property by reflection, so each key of Numbers must be a string
            // property of Stealing.
            var value = Normalize((string)typeof(Core.Data.Stealing).GetProperty(propertyName).GetValue(stealing, null));
            // The id parameter lets Find leave out the record being edited when it searches the
            // theft register.
            return value == "" ? null : Find(stealing, "upper(trim({0})) = @value", number.Item1, number.Item2, new { value, id = stealing.Id }, out message);
        }

        /// <summary>The same check for the VIN and for the PSM and SVR (serie and number, once both are entered).</summary>
        public object CheckNumbersPsmSvr(Core.Data.Stealing stealing, string propertyName, out string message)
        {
            message = null;
            if (stealing == null)
                return null;
            if (propertyName == "VIN")
            {
                var value = Normalize(stealing.VIN);
                return value == "" ? null : Find(stealing, "upper(trim({0})) = @value", "vin", "таким VIN", new { value, id = stealing.Id }, out message);
            }
            if (propertyName == "PsmSerie" || propertyName == "PsmNumber")
            {
                // Waits until both serie and number are entered; either one missing gives null and
                // no query.
                if (Normalize(stealing.PsmSerie) == "" || !stealing.PsmNumber.HasValue)
                    return null;
                // The condition has no {0}, so the null column passed here leaves it unchanged.
                return Find(stealing, "upper(trim(psmserie)) = @serie AND psmnumber = @number", null, "такими серией и номером ПСМ",
                    new { serie = Normalize(stealing.PsmSerie), number = stealing.PsmNumber, id = stealing.Id }, out message);
            }
            if (propertyName == "SvrSerie" || propertyName == "SvrNumber")
            {
                if (Normalize(stealing.SvrSerie) == "" || !stealing.SvrNumber.HasValue)
                    return null;
                return Find(stealing, "upper(trim(svrserie)) = @serie AND svrnumber = @number", null, "такими серией и номером СВР",
                    new { serie = Normalize(stealing.SvrSerie), number = stealing.SvrNumber, id = stealing.Id }, out message);
            }
            return null;
        }

        // condition: SQL over the columns of carview and stealing (they share the names); {0} is the column.
        private object Find(Core.Data.Stealing stealing, string condition, string column, string what, object param, out string message)
        {
            // The same condition text serves both tables because carview and stealing share these
            // column names.
            var where = string.Format(condition, column);
            // Only active registered vehicles are searched, the highest id first, and a vehicle
            // found wins over any theft record.
            var car = QueryRows<CarView>("SELECT * FROM carview WHERE isactive AND " + where + " ORDER BY id DESC LIMIT 1", param).FirstOrDefault();
            if (car != null)
            {
                message = string.Format("Найдена зарегистрированная машина с {0}: {1}, ГРЗ {2}, владелец {3}.{4}Открыть сведения о машине?",
                    what, (car.Mark + " " + car.Name).Trim(), car.GrzFull, car.OwnerName, Environment.NewLine);
                return car;
            }
            // Searches other theft records, the least id first, leaving out the edited record by
            // its id.
            var theft = Query("SELECT * FROM stealing WHERE id <> @id AND " + where + " ORDER BY id LIMIT 1", param).FirstOrDefault();
            if (theft != null)
            {
                // A null theft date formats as an empty string in the message.
                message = string.Format("В реестре угона уже есть запись с {0}: {1}, дата угона {2:dd.MM.yyyy}.{3}Открыть запись?",
                    what, (theft.Mark + " " + theft.CarName).Trim(), theft.DateStealing, Environment.NewLine);
                return theft;
            }
            message = null;
            return null;
        }

        #endregion

        /// <summary>The thefts not yet returned.</summary>
        public List<Core.Data.Stealing> GetActual()
        {
            // Ordered by id, so the list keeps the order of entry.
            return Query("SELECT * FROM stealing WHERE datereturn IS NULL ORDER BY id");
        }

        /// <summary>Fills the record's references again (its inspectorate).</summary>
        public void ExtendFull(Core.Data.Stealing stealing)
        {
            // A null record is ignored.
            if (stealing != null)
                Fill(stealing);
        }
    }
}
