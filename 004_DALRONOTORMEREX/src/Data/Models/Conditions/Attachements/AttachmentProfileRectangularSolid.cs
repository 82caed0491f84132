/*
 * Holds a solid rectangle's width and height. The constructor sets both before ConstructBoundry,
 * which takes the outline from Shapes.DrawRectangular and leaves the inner loop empty.
 */
using DALRONO.TORMEREX.Data.Models.Conditions.Geometric;
using DALRONO.TORMEREX.Logic.Geometry;
using System.Collections.Generic;
using UnitsNet;

namespace DALRONO.TORMEREX.Data.Models.Conditions.Attachements
{
	public class AttachmentProfileRectangularSolid : TAttachment
	{
        #region
        public Length Width { get; set; }
        public Length Height { get; set; }
        #endregion

        public AttachmentProfileRectangularSolid(Length width, Length height)
        {
            Width = width;
            Height = height;
            ConstructBoundry();
        }

        protected override void ConstructBoundry()
        {
            // The boundary is built only once, at construction, so changing Width or Height
            // afterwards leaves it stale.
            Boundry = new ProfileBoundry();
            Boundry.Outline = Shapes.DrawRectangular(Width, Height);
            Boundry.Inline = new List<PointXY>();
        }
    }
}
