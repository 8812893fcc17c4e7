using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.UI.Common.Helpers
{
    public static class RegionHelper
    {
        /// <summary>The name of the region of the inspectorate with this code (the signed-in user's region).</summary>
        public static string GetRegionName(int inspectorateCode)
        {
            return inspectorateCode == Current.InspectorateCode && Current.Region != null ? Current.Region.Name : null;
        }
    }
}
