/*
 * Returns the two-letter ISO code of the region the running system is set to.
 */
using System.Globalization;

namespace Spring.Comms.Core.Region
{
    public static class RegionHelper
    {
        public static string GetRegionString()
        {
            return RegionInfo.CurrentRegion.TwoLetterISORegionName;
        }
    }
}
