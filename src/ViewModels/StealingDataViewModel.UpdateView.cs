#region Using directives

using System.Collections.Generic;
using System.Data;
using System.Linq;

using Microsoft.CSharp.RuntimeBinder;

using IS.GTNExpert.BLL.Stealing;
using IS.GTNExpert.BLL.SpecialDocument;

using IS.GTNExpert.Core.Data;

using IS.GTNExpert.DAL.Stealing;

using IS.GTNExpert.Platform.BLL;
using IS.GTNExpert.Platform.DAL.Common;

using IS.GTNExpert.UI.Common.ViewModels;
using IS.GTNExpert.UI.Stealing.Views;

using DevExpress.XtraEditors;

#endregion

namespace IS.GTNExpert.UI.Stealing.ViewModels
{
    public partial class StealingDataViewModel : AbstractDataViewModel<Core.Data.Stealing, StealingDAO, IStealingDataView>
    {
        protected override void UpdateView()
        {
            List<Core.Data.Stealing> stealings = m_DAO.GetActual();

            //дополнительно проверим инспекцию
            stealings = stealings.Where(e => e.Inspectorate.Id == Current.Inspectorate.Id).ToList();

            // Sorting by Id gives the list a fixed order no matter how GetActual returns the
            // records.
            stealings = stealings.OrderBy(x => x.Id).ToList();

            //дополняем каждое хищение последним измеением связанное с ним
            foreach (Core.Data.Stealing stealing in stealings)
                m_DAO.ExtendFull(stealing);


            //следующие операторы заставят выгрузиться тех детей или родителей, у кого доп просмотр имеет 
            //или статус "удален" или статус "показывать не последнюю версию"
            //стоит это дополнительной загрузки для каждого загруженного процесса - время на загрузку
            stealings.ForEach(x =>
                                  {
                                      // Only the read of PlaceStealing matters here; the local is
                                      // never used, but dropping the read drops that extra load
                                      // for each record.
                                      var placeStealing = x.PlaceStealing;
                                  });

            // Runs after ExtendFull, so every listed record is shown as not deleted whatever the
            // load or extension set.
            stealings.ForEach(x=> x.IsDeleted = false);

            m_View.SetDataSource(stealings);
        }

        protected override void HandleEditEvent()
        {
            object obj;
            EditResult editResult;

            // If the edit form did not run, nothing changed, so the list is left as it is.
            if (!ExecEditForm(out obj, out editResult))
                return;

            if (editResult == EditResult.CANCEL)
                return;

            // The whole list is fetched, filtered and extended again, not only the edited record.
            UpdateView();
        }
    }
}
