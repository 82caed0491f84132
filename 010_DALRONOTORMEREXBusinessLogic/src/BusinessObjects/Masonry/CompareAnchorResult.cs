/*
 * Groups the per-anchor comparison rows for one design with that design's name, date, validity
 * flag and product version string.
 */
using System.Collections.Generic;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry
{
    public class CompareAnchorResult
    {
        public List<AnchorCompareResultObject> AnchorCompareResultObj { get; set; }

        public string DesignDate { get; set; }

        public bool IsDesignValid { get; set; }

        public string DesignName { get; set; }

        public string ProductVersion { get; set; }
    }
}
