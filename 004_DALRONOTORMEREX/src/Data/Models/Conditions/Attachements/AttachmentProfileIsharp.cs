/*
 * Builds the closed outline of an I-section with square flange edges and curved web roots, centred
 * on the origin, and stores it in the inherited Boundry with an empty inner loop. The constructor
 * assigns all six dimensions before it calls ConstructBoundry, and later property changes do not
 * rebuild the outline. ConstructBoundry works out the top-right quarter and mirrors it across the
 * x-axis. It then mirrors the right half across the y-axis, closes the loop and reverses its
 * order.
 */
using DALRONO.TORMEREX.Data.Models.Conditions.Geometric;
using DALRONO.TORMEREX.Logic.Geometry;
using System;
using System.Collections.Generic;
using UnitsNet;

namespace DALRONO.TORMEREX.Data.Models.Conditions.Attachements
{
	public class AttachmentProfileISharp : TAttachment
	{
		#region Properties
		public Length Width { get; set; }
		public Length Height { get; set; }
		public Length ThicknessFlange { get; set; }
		public Length ThicknessWeb { get; set; }
		public Length Kdet { get; set; }
		public Length K1 { get; set; }
		#endregion
		public AttachmentProfileISharp(Length width, Length height, Length thicknessFlange, Length thicknessWeb, Length kdet, Length k1)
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
			// Root arc radius, K1 less half the web; K1 20 and ThicknessWeb 10 give 15, so the arc
			// ends at x 5 on the web face.
			var r = K1 - ThicknessWeb / 2;
			double angle = Angle.FromDegrees(22.5).Radians;
			Length x;
			Length y;

			x = -Width / 2;
			y = Height / 2;
			coord.Add(new PointXY(x, y));

			x = coord[0].X + Width;
			coord.Add(new PointXY(x, y));

			y = coord[1].Y - ThicknessFlange;
			coord.Add(new PointXY(x, y));

			// coord[2].X - Width / 2 is zero, so point 3 sits at x = K1 on the flange underside,
			// where the root arc starts.
			x = coord[2].X - Width / 2 + K1;
			coord.Add(new PointXY(x, y));

			// Points 4 to 6 lie on a quarter circle of radius r centred at (K1, Height / 2 -
			// ThicknessFlange - r), at 22.5, 45 and 67.5 degrees from point 3.
			x = coord[0].X + Width / 2 + K1 - r * Math.Sin(1 * angle);
			y = coord[0].Y - ThicknessFlange - r + r * Math.Cos(1 * angle);
			coord.Add(new PointXY(x, y));

			x = coord[0].X + Width / 2 + K1 - r * Math.Sin(2 * angle);
			y = coord[0].Y - ThicknessFlange - r + r * Math.Cos(2 * angle);
			coord.Add(new PointXY(x, y));

			x = coord[0].X + Width / 2 + K1 - r * Math.Sin(3 * angle);
			y = coord[0].Y - ThicknessFlange - r + r * Math.Cos(3 * angle);
			coord.Add(new PointXY(x, y));

			// Point 7 lies on the web face, x = ThicknessWeb / 2, at depth Kdet below the top.
			x = coord[3].X - K1 + ThicknessWeb / 2;
			y = coord[3].Y + ThicknessFlange - Kdet;
			coord.Add(new PointXY(x, y));

			// Indices 8 to 14 copy points 7 down to 1 with y negated, ending at the bottom-right
			// corner.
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

			// Indices 15 to 27 copy points 14 down to 2 with x negated, from the bottom-left
			// corner up to the left flange underside.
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

			// Closing with point 0 gives 29 entries, and reversing turns the clockwise walk (x
			// right, y up) counterclockwise.
			coord.Add(coord[0]);

			coord.Reverse();

			Boundry = new ProfileBoundry();
			Boundry.Outline = coord;
			Boundry.Inline = new List<PointXY>();
		}
	}
}
