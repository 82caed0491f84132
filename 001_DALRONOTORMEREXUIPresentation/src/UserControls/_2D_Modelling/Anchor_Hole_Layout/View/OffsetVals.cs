using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.UIPresentation.UserControls._2D_Modelling.Anchor_Hole_Layout.View
{
    /// <summary>
    /// A row of the hole layout's offset grid: the eccentricity of the anchor pattern and the
    /// direction its slotted holes run in.
    /// </summary>
    public class OffsetVals
    {
        public OffsetVals()
        {
        }

        public OffsetVals(double dXOffset, double dYOffset, eSlotDirection eSlotDir)
        {
            xOffset = dXOffset;
            yOffset = dYOffset;
            slotDir = eSlotDir;
        }

        public double xOffset { get; set; }

        public double yOffset { get; set; }

        public eSlotDirection slotDir { get; set; }
    }
}
