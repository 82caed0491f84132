/*
 * Computes the diameter used to draw an adhesive anchor. It starts from the insert size's nominal
 * diameter and shrinks it only when both the anchor family id and the first entry's insert
 * geometry id match the constants below.
 */
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using System;
using System.Linq;

namespace DALRONO.TORMEREX.UIPresentation.Utility
{
    internal static class AnchorVisualizationHelper
    {
        private const int AnchorFamilyId_AC200Plus = 22;
        private const int AnchorFamilyId_Pure220Plus = 75;
        private const double VisualDiameterShrinkAmount_Inches = 0.25;

        private static readonly int[] InsertGeometryIds_HalfInchRodThreeQuarterSleeve = new int[] { 144, 145, 146 };

        public static double GetAdhesiveAnchorVisualDiameter(InsertSize selectedInsertSize, double scaleFactor)
        {
            double visualDiameter = selectedInsertSize.NominalDiameter;

            var additionalProperties = selectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors;
            if (additionalProperties == null || additionalProperties.Count == 0)
            {
                return visualDiameter;
            }

            int anchorFamilyId = selectedInsertSize.AnchorFamilyId;
            // Only the first additional-properties entry decides the geometry; any later entries
            // are ignored.
            int insertGeometryId = additionalProperties[0].InsertGeometryID;

            bool isTargetFamily = anchorFamilyId == AnchorFamilyId_AC200Plus || anchorFamilyId == AnchorFamilyId_Pure220Plus;
            bool isTargetGeometry = InsertGeometryIds_HalfInchRodThreeQuarterSleeve.Contains(insertGeometryId);

            if (isTargetFamily && isTargetGeometry)
            {
                // Only the shrink is scaled, not the nominal diameter: nominal 0.75 with
                // scaleFactor 2 gives 0.75 - 0.25 * 2 = 0.25.
                visualDiameter -= (VisualDiameterShrinkAmount_Inches * scaleFactor);
            }

            return visualDiameter;
        }
    }
}
