using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.DAL.SpecialDocument
{
    public class SubtypeDAO : BaseDAO<Subtype>
    {
        public SubtypeDAO(UnitOfWorkBase unitOfWork) : base(unitOfWork) { }

        /// <summary>The subtype (kind of blank) of the licence issued by this licence operation.</summary>
        public long? GetSubtypeForOperation(long operationId)
        {
            return Scalar<long?>("SELECT subtype_id FROM commoncertificateoperation WHERE id = @operationId", new { operationId });
        }
    }
}
