/*
 * Builds the closed outline of a T-section with square flange edges and curved web roots, centred
 * on the origin, and stores it in the inherited Boundry with an empty inner loop. The constructor
 * assigns the five dimensions before it calls ConstructBoundry, and later changes do not rebuild
 * it. ConstructBoundry traces the right half from the top-left corner to the web foot, mirrors it
 * across the y-axis, then closes and reverses the loop.
 */
using DALRONO.TORMEREX.Data.Models.Conditions.Geometric;
using DALRONO.TORMEREX.Logic.Geometry;
using System;
using System.Collections.Generic;
using UnitsNet;

namespace DALRONO.TORMEREX.Data.Models.Conditions.Attachements
{
	public class AttachmentProfileTSharp : TAttachment
	{
        #region
        public Length Width { get; set; }
        public Length Height { get; set; }
        public Length ThicknessFlange { get; set; }
        public Length ThicknessWeb { get; set; }
        public Length Kdet { get; set; }
        #endregion

        public AttachmentProfileTSharp(Length width, Length height, Length thicknessFlange, Length thicknessWeb, Length kdet)
        {
            Width = width;
            Height = height;
            ThicknessFlange = thicknessFlange;
            ThicknessWeb = thicknessWeb;
            Kdet = kdet;

            ConstructBoundry();
        }

        protected override void ConstructBoundry()
		{
            var coord = new List<PointXY>();
            // Half of Kdet is the root arc's horizontal reach from the centre line; Kdet 20 gives
            // 10.
            var kdet = Kdet / 2;
            // Arc radius chosen so the arc ends on the web face; kdet 10 and ThicknessWeb 10 give
            // r 5, ending at x 5.
            var r = kdet - ThicknessWeb / 2;
            double angle = Angle.FromDegrees(22.5).Radians;
            Length x;
            Length y;
            #region Boundary
            x = -Width / 2;
            y = Height / 2;
            coord.Add(new PointXY(x, y));

            x = coord[0].X + Width;
            coord.Add(new PointXY(x, y));

            y = coord[1].Y - ThicknessFlange;
            coord.Add(new PointXY(x, y));

            // coord[2].X - Width / 2 is zero, so point 3 sits at x = kdet on the flange underside.
            x = coord[2].X - Width / 2 + kdet;
            coord.Add(new PointXY(x, y));

            // Points 4 to 6 lie on a quarter circle centred at (kdet, Height / 2 - ThicknessFlange
            // - r), at 22.5, 45 and 67.5 degrees from point 3.
            x = coord[0].X + Width / 2 + kdet - r * Math.Sin(1 * angle);
            y = coord[0].Y - ThicknessFlange - r + r * Math.Cos(1 * angle);
            coord.Add(new PointXY(x, y));

            x = coord[0].X + Width / 2 + kdet - r * Math.Sin(2 * angle);
            y = coord[0].Y - ThicknessFlange - r + r * Math.Cos(2 * angle);
            coord.Add(new PointXY(x, y));

            x = coord[0].X + Width / 2 + kdet - r * Math.Sin(3 * angle);
            y = coord[0].Y - ThicknessFlange - r + r * Math.Cos(3 * angle);
            coord.Add(new PointXY(x, y));

            // Point 7 lies on the web face at depth Kdet below the top; point 8 keeps that x and
            // drops to -Height / 2.
            x = coord[3].X - kdet + ThicknessWeb / 2;
            y = coord[3].Y + ThicknessFlange - Kdet;
            coord.Add(new PointXY(x, y));

            y = coord[0].Y - Height;
            coord.Add(new PointXY(x, y));

            // Indices 9 to 15 copy points 8 down to 2 with x negated.
            x = coord[8].X * -1;
            y = coord[8].Y;
            coord.Add(new PointXY(x, y));

            x = coord[7].X * -1;
            y = coord[7].Y;
            coord.Add(new PointXY(x, y));

            x = coord[6].X * -1;
            y = coord[6].Y;
            coord.Add(new PointXY(x, y));

            x = coord[5].X * -1;
            y = coord[5].Y;
            coord.Add(new PointXY(x, y));

            x = coord[4].X * -1;
            y = coord[4].Y;
            coord.Add(new PointXY(x, y));

            x = coord[3].X * -1;
            y = coord[3].Y;
            coord.Add(new PointXY(x, y));

            x = coord[2].X * -1;
            y = coord[2].Y;
            coord.Add(new PointXY(x, y));

            // Closing gives 17 entries, and reversing makes the clockwise walk (x right, y up)
            // counterclockwise.
            coord.Add(coord[0]);

            coord.Reverse();
            #endregion
            Boundry = new ProfileBoundry();
            Boundry.Outline = coord;
            Boundry.Inline = new List<PointXY>();
        }
    }
}
