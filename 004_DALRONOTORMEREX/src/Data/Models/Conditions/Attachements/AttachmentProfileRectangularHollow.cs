/*
 * Holds width, height and thickness for a rectangular hollow profile. The constructor sets them
 * and then calls ConstructBoundry, which builds no points from them.
 */
using DALRONO.TORMEREX.Data.Models.Conditions.Geometric;
using DALRONO.TORMEREX.Logic.Geometry;
using UnitsNet;

namespace DALRONO.TORMEREX.Data.Models.Conditions.Attachements
{
	public class AttachmentProfileRectangularHollow : TAttachment
	{
        #region
        public Length Width { get; set; }
        public Length Height { get; set; }
        public Length Thickness { get; set; }
        #endregion

        public AttachmentProfileRectangularHollow(Length width, Length height, Length thickness)
        {
            Width = width;
            Height = height;
            Thickness = thickness;
            ConstructBoundry();
        }
        protected override void ConstructBoundry()
        {
            // Assigns the default of ProfileBoundry, which is null if it is a class, so no outline
            // or inner list exists.
            Boundry = default(ProfileBoundry);
        }
    }
}
