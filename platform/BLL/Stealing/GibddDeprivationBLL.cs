using System.Collections;
using System.Collections.Generic;
using IS.GTNExpert.Core.Data.Infrastructure.ParamQuery;
using IS.GTNExpert.DAL.Stealing;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.BLL.Stealing
{
    public class GibddDeprivationBLL
    {
        private readonly UnitOfWorkBase _unitOfWork;

        public GibddDeprivationBLL(UserRights userRights, UnitOfWorkBase unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        /// <summary>
        /// A page of the deprivations list (GibddDeprivationView rows): all, or one person's by surname, first name,
        /// middle name and birth date. additionalData["total"] is the number of rows of every page.
        /// </summary>
        public IEnumerable GetData(GibddDeprivationByPersonQueryParam param, out Dictionary<string, object> additionalData)
        {
            long total;
            var rows = new GibddDeprivationViewDAO(_unitOfWork).GetPage(param ?? new GibddDeprivationByPersonQueryParam(), out total);
            additionalData = new Dictionary<string, object> { { "total", total } };
            return rows;
        }
    }
}
