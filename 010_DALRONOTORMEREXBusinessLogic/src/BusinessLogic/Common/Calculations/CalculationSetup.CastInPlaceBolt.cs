/*
 * Classifies an anchor family as a cast-in-place through bolt by matching its group and family IDs
 * against a fixed set.
 */
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations
{
    public partial class CalculationSetup
    {
        /// <summary>
        /// True if the selected anchor is a Cast-in-place through bolt
        /// </summary>
        public bool IsCastInPlaceBolt(AnchorFamily selectedAnchorFamily)
        {
            // A null selection counts as not a bolt instead of throwing.
            if (selectedAnchorFamily == null) return false;

            if (selectedAnchorFamily.AnchorGroupId == 3)
            {
                // Family 72 qualifies only while the global embedded-anchor flag is set, so the
                // same family can give different results between calls.
                if (selectedAnchorFamily.AnchorFamilyID == 20 || selectedAnchorFamily.AnchorFamilyID == 36 || selectedAnchorFamily.AnchorFamilyID == 37 || selectedAnchorFamily.AnchorFamilyID == 38 || (selectedAnchorFamily.AnchorFamilyID == 72 && Globals.Default.IsEmbeddedAnchor)) { return true; }
            }
            return false;
        }
    }
}
