/*
 * Builds the closed outline of an I-section with rounded flange tips and filleted web roots,
 * centred on the origin, and stores it in the inherited Boundry with an empty inner loop. The
 * constructor assigns the six dimensions before it calls ConstructBoundry, which reads them.
 * Setting a property later does not rebuild the outline. ConstructBoundry works out the top-right
 * quarter point by point and mirrors it across the x-axis. It then mirrors the right half across
 * the y-axis, closes the loop and reverses its order.
 */
using DALRONO.TORMEREX.Data.Models.Conditions.Geometric;
using DALRONO.TORMEREX.Logic.Geometry;
using System;
using System.Collections.Generic;
using UnitsNet;
using UnitsNet.Units;

namespace DALRONO.TORMEREX.Data.Models.Conditions.Attachements
{
    public class AttachmentProfileIRounded : TAttachment
	{
        #region
        public Length Width { get; set; }
        public Length Height { get; set; }
        public Length ThicknessFlange { get; set; }
        public Length ThicknessWeb { get; set; }
        public Length Kdet { get; set; }
        public Length K1 { get; set; }
        #endregion
        public AttachmentProfileIRounded(Length width, Length height, Length thicknessFlange, Length thicknessWeb, Length kdet, Length k1)
		{
            Width = width;
            Height = height;
            ThicknessFlange = thicknessFlange;
            ThicknessWeb = thicknessWeb;
            Kdet = kdet;
            K1 = k1;
            ConstructBoundry();
        }
		protected override void ConstructBoundry() 
		{
			var coord = new List<PointXY>();
            // Fillet radius at the web root, the part of Kdet below the flange thickness; Kdet 30
            // and ThicknessFlange 15 give 15.
            var kdet = Kdet - ThicknessFlange;
            // Tip radius, two thirds of the flange thickness; ThicknessFlange 15 gives 10.
            var r = ThicknessFlange * 2 / 3;
            // Each quarter arc is cut into four 22.5 degree steps. The code adds the three inner
            // points, and the 0 and 90 degree ends are the neighbouring points.
            double angle = Angle.FromDegrees(22.5).Radians;
            Length x;
            Length y;

            x = -Width / 2;
            y = Height / 2;
            coord.Add(new PointXY(x, y));

            x += Width;
            coord.Add(new PointXY(x, y));

            // Points 2 to 4 lie on a quarter circle of radius r centred at (coord[1].X - r,
            // coord[1].Y), running from the top-right corner down to point 5.
            x = coord[1].X - r + r * Math.Cos(1 * angle);
            y = coord[1].Y - r * Math.Sin(1 * angle);
            coord.Add(new PointXY(x, y));

            x = coord[1].X - r + r * Math.Cos(2 * angle);
            y = coord[1].Y - r * Math.Sin(2 * angle);
            coord.Add(new PointXY(x, y));

            x = coord[1].X - r + r * Math.Cos(3 * angle);
            y = coord[1].Y - r * Math.Sin(3 * angle);
            coord.Add(new PointXY(x, y));

            // Point 5 is the 90 degree end of the tip arc; with r 10 it sits 10 left of and 10
            // below the top-right corner.
            x = coord[1].X - r;
            y = coord[1].Y - r;
            coord.Add(new PointXY(x, y));

            // coord[0].X + Width / 2 is zero, so point 6 is at x = kdet + ThicknessWeb / 2, y =
            // Height / 2 - ThicknessFlange, where the root fillet starts.
            x = coord[0].X + Width / 2 + kdet + ThicknessWeb / 2;
            y = coord[0].Y - Kdet + kdet;
            coord.Add(new PointXY(x, y));

            // Points 7 to 9 lie on a quarter circle of radius kdet centred at (coord[6].X,
            // coord[6].Y - kdet), curving from point 6 down to the web face.
            x = coord[6].X - kdet * Math.Sin(1 * angle);
            y = coord[6].Y - kdet + kdet * Math.Cos(1 * angle);
			coord.Add(new PointXY(x, y));

			x = coord[6].X - kdet * Math.Sin(2 * angle);
			y = coord[6].Y - kdet + kdet * Math.Cos(2 * angle);
			coord.Add(new PointXY(x, y));

			x = coord[6].X - kdet * Math.Sin(3 * angle);
			y = coord[6].Y - kdet + kdet * Math.Cos(3 * angle);
			coord.Add(new PointXY(x, y));

			// Point 10 ends the fillet on the web face at depth Kdet; with kdet 15 and
			// ThicknessWeb 10, point 6 is at x 20 and point 10 at x 5, 15 lower.
			x = coord[0].X + Width / 2 + ThicknessWeb / 2;
			y = coord[0].Y - Kdet;
			coord.Add(new PointXY(x, y));

			// Indices 11 to 21 copy points 10 down to 0 with y negated, ending at the bottom-right
			// corner (20) and then the bottom-left corner (21).
			x = coord[10].X;
			y = coord[10].Y * -1;
			coord.Add(new PointXY(x, y));

			x = coord[9].X;
			y = coord[9].Y * -1;
			coord.Add(new PointXY(x, y));

			x = coord[8].X;
			y = coord[8].Y * -1;
			coord.Add(new PointXY(x, y));

			x = coord[7].X;
			y = coord[7].Y * -1;
			coord.Add(new PointXY(x, y));

			x = coord[6].X;
			y = coord[6].Y * -1;
			coord.Add(new PointXY(x, y));

			x = coord[5].X;
			y = coord[5].Y * -1;
			coord.Add(new PointXY(x, y));

			x = coord[4].X;
			y = coord[4].Y * -1;
			coord.Add(new PointXY(x, y));

			x = coord[3].X;
			y = coord[3].Y * -1;
			coord.Add(new PointXY(x, y));

			x = coord[2].X;
			y = coord[2].Y * -1;
			coord.Add(new PointXY(x, y));

			x = coord[1].X;
			y = coord[1].Y * -1;
			coord.Add(new PointXY(x, y));

            x = coord[0].X;
            y = coord[0].Y * -1;
            coord.Add(new PointXY(x, y));

			// Indices 22 to 39 copy points 19 down to 2 with x negated, tracing the left half
			// upward; 20 and 21 are skipped because 20 mirrors onto 21.
			x = coord[19].X * -1;
			y = coord[19].Y;
			coord.Add(new PointXY(x, y));

			x = coord[18].X * -1;
			y = coord[18].Y;
			coord.Add(new PointXY(x, y));

			x = coord[17].X * -1;
			y = coord[17].Y;
			coord.Add(new PointXY(x, y));

			x = coord[16].X * -1;
			y = coord[16].Y;
			coord.Add(new PointXY(x, y));

			x = coord[15].X * -1;
			y = coord[15].Y;
			coord.Add(new PointXY(x, y));

			x = coord[14].X * -1;
			y = coord[14].Y;
			coord.Add(new PointXY(x, y));

			x = coord[13].X * -1;
			y = coord[13].Y;
			coord.Add(new PointXY(x, y));

			x = coord[12].X * -1;
			y = coord[12].Y;
			coord.Add(new PointXY(x, y));

			x = coord[11].X * -1;
			y = coord[11].Y;
			coord.Add(new PointXY(x, y));

			x = coord[10].X * -1;
			y = coord[10].Y;
			coord.Add(new PointXY(x, y));

			x = coord[9].X * -1;
			y = coord[9].Y;
			coord.Add(new PointXY(x, y));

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

			// Repeating the first point closes the loop at 41 entries.
			coord.Add(coord[0]);

            // The walk runs top-left, top-right, then down the right side, which is clockwise with
            // x right and y up; reversing it makes it counterclockwise.
            coord.Reverse();

			Boundry = new ProfileBoundry();
			Boundry.Outline = coord;
			Boundry.Inline = new List<PointXY>();
        }
    }
}
