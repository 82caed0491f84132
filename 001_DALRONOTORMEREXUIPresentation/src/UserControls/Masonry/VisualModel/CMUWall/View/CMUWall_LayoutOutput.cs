/*
 * Carries layout output values as plain settable properties, with no validation or logic linking
 * them.
 */
using DALRONO.TORMEREX.BusinessLogic.Models;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    using MasonryUnitForm = DALRONO.TORMEREX.BusinessLogic.Models.MasonryUnitForm;
    public class CMUWall_LayoutOutput
    {
        public FixtureLocation CMUWall_LayoutPatternType { get; set; }

        public ProfileType CMUWall_LayoutProfileType { get; set; }
        public string CMUWall_LayoutOutputName { get; set; }

        public double CMUWall_LayoutOutputValue { get; set; }

        public ProfileMember CMUWall_LayoutProfileMember { get; set; }
        public string CMUWall_LayoutComponent { get; set; }

        /// <summary>
        /// Hnom is named by its full business-object path, while the other model types come in
        /// through the Models using directive and the MasonryUnitForm alias.
        /// </summary>
        public DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.Hnom CMUWall_LayoutSelectedHnom { get; set; }
        public double CMUWall_LayoutProfileRotation { get; set; }


        public double CMUWall_LayoutProfileEccentrictyX { get; set; }
        public double CMUWall_LayoutProfileEccentrictyY { get; set; }


        public double CMUWall_BasePlateThickness { get; set; }

        public bool CMUWall_LayoutOutputGrouting { get; set; }

        public MasonryUnitSize CMUWall_LayoutOutputUnitSize { get; set; }

        public MasonryUnitForm CMUWall_LayoutOutputUnitForm { get; set; }

        public MasonryStructure CMUWall_LayoutOutputMasonryStructure { get; set; }

        /// <summary>
        /// Has the same type as CMUWall_LayoutOutputUnitForm; the two are set separately, and
        /// nothing here keeps them equal.
        /// </summary>
        public MasonryUnitForm CMUWall_LayoutOutputMasonryUnitForm { get; set; }
    }
}
