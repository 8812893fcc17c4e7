using System.Linq;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Core.Data.View;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.DAL.Certificate
{
    /// <summary>Operations on tractor drivers' licences.</summary>
    public class CommonCertificateOperationDAO : BaseDAO<CommonCertificateOperation>
    {
        public CommonCertificateOperationDAO(UnitOfWorkBase unitOfWork) : base(unitOfWork) { }

        /// <summary>
        /// The licence in force of the person with this number: the latest active operation, in any inspectorate
        /// (allInspectorates) or in the current one; null when there is none.
        /// </summary>
        public CommonCertificateOperation GetActiveCertificate(long personNumber, bool allInspectorates)
        {
            return Query(@"SELECT c.* FROM commoncertificateoperation c JOIN person p ON p.id = c.person_id
                WHERE p.number = @personNumber AND c.isactive AND (@allInspectorates OR c.inspectorate_id = @inspectorateId)
                ORDER BY c.operationdate DESC NULLS LAST, c.id DESC LIMIT 1",
                new { personNumber, allInspectorates, inspectorateId = Current.Inspectorate_Id }).FirstOrDefault();
        }

        /// <summary>The same licence as GetActiveCertificate, as an issued-licence view row.</summary>
        public CertificateIssueView GetActiveCertificateView(long personNumber, bool allInspectorates)
        {
            return QueryRows<CertificateIssueView>(@"SELECT * FROM certificateissueview
                WHERE personnumber = @personNumber AND isactive AND (@allInspectorates OR inspectorate_id = @inspectorateId)
                ORDER BY dateissued DESC NULLS LAST, id DESC LIMIT 1",
                new { personNumber, allInspectorates, inspectorateId = Current.Inspectorate_Id }).FirstOrDefault();
        }
    }
}
