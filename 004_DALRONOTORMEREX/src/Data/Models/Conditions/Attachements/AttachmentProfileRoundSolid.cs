/*
 * Holds a solid round profile's diameter. The constructor sets it before ConstructBoundry, which
 * takes the outline from Shapes.DrawCircular and gives an empty inner loop.
 */
#region Directives
using DALRONO.TORMEREX.Data.Models.Conditions.Geometric;
using DALRONO.TORMEREX.Logic.Geometry;
using System.Collections.Generic;
using UnitsNet;
#endregion

namespace DALRONO.TORMEREX.Data.Models.Conditions.Attachements
{
	public class AttachmentProfileRoundSolid : TAttachment
	{
        #region
        public Length Diameter { get; set; }
        #endregion

        public AttachmentProfileRoundSolid(Length diameter)
        {
            Diameter = diameter;
            ConstructBoundry();
        }

        protected override void ConstructBoundry()
        {
            Boundry = new ProfileBoundry();
            // Changing Diameter later does not redraw this outline.
            Boundry.Outline = Shapes.DrawCircular(Diameter) ;
            Boundry.Inline = new List<PointXY>();
        }
    }
}
