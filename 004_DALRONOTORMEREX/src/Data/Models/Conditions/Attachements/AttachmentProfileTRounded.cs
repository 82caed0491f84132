/*
 * Builds the closed outline of a T-section with rounded flange tips and filleted web roots,
 * centred on the origin, and stores it in the inherited Boundry with an empty inner loop. The
 * constructor sets the five dimensions and then calls ConstructBoundry, so the outline uses only
 * the values passed in. ConstructBoundry traces the right half from the top-left corner down to
 * the web foot, mirrors it across the y-axis, then closes and reverses the loop.
 */
using DALRONO.TORMEREX.Data.Models.Conditions.Geometric;
using DALRONO.TORMEREX.Logic.Geometry;
using System;
using System.Collections.Generic;
using UnitsNet;

namespace DALRONO.TORMEREX.Data.Models.Conditions.Attachements
{
	public class AttachmentProfileTRounded : TAttachment
	{
		#region Properties
		public Length Width { get; set; }
		public Length Height { get; set; }
		public Length ThicknessFlange { get; set; }
		public Length ThicknessWeb { get; set; }
		public Length KDet { get; set; }
		#endregion
		public AttachmentProfileTRounded(Length width, Length height, Length thicknessFlange, Length thicknessWeb, Length kdet)
		{
			Width = width;
			Height = height;
			ThicknessFlange = thicknessFlange;
			ThicknessWeb = thicknessWeb;
			KDet = kdet;

			ConstructBoundry();
		}

		protected override void ConstructBoundry() 
		{
			var coord = new List<PointXY>();
            // Fillet radius, KDet less the flange thickness; KDet 30 and ThicknessFlange 15 give
            // 15.
            var kdet = KDet - ThicknessFlange;
			// Tip radius, about two thirds of the flange thickness; 15 gives 9.999.
			var r = ThicknessFlange * 0.6666;
			double angle = Angle.FromDegrees(22.5).Radians;
			Length x;
			Length y;
            #region Boundary
            x = -Width / 2;
            y = Height / 2;
            coord.Add(new PointXY(x, y));

			x += Width;
			coord.Add(new PointXY(x, y));

			// Points 2 to 4 lie on the quarter arc centred at (coord[1].X - r, coord[1].Y), from
			// the top-right corner down to point 5.
			x = coord[1].X - r + r * Math.Cos(1 * angle);
			y = coord[1].Y - r * Math.Sin(1 * angle);
			coord.Add(new PointXY(x, y));

			x = coord[1].X - r + r * Math.Cos(2 * angle);
			y = coord[1].Y - r * Math.Sin(2 * angle);
			coord.Add(new PointXY(x, y));

			x = coord[1].X - r + r * Math.Cos(3 * angle);
			y = coord[1].Y - r * Math.Sin(3 * angle);
			coord.Add(new PointXY(x, y));

			x = coord[1].X - r;
			y = coord[1].Y - r;
			coord.Add(new PointXY(x, y));

			x = coord[0].X + Width / 2 + kdet + ThicknessWeb / 2;
			y = coord[0].Y - KDet + kdet;
			coord.Add(new PointXY(x, y));

			// Points 7 to 9 lie on the fillet arc of radius kdet centred at (coord[6].X,
			// coord[6].Y - kdet), ending at point 10 on the web face.
			x = coord[6].X - kdet * Math.Sin(1 * angle);
			y = coord[6].Y - kdet + kdet * Math.Cos(1 * angle);
			coord.Add(new PointXY(x, y));

			x = coord[6].X - kdet * Math.Sin(2 * angle);
			y = coord[6].Y - kdet + kdet * Math.Cos(2 * angle);
			coord.Add(new PointXY(x, y));

			x = coord[6].X - kdet * Math.Sin(3 * angle);
			y = coord[6].Y - kdet + kdet * Math.Cos(3 * angle);
			coord.Add(new PointXY(x, y));

			x = coord[0].X + Width / 2 + ThicknessWeb / 2;
			y = coord[0].Y - KDet;
			coord.Add(new PointXY(x, y));

			// Point 11 is the web foot, x = ThicknessWeb / 2, y = -Height / 2.
			x = coord[10].X;
			y = coord[0].Y * -1;
			coord.Add(new PointXY(x, y));

			// Indices 12 to 21 copy points 11 down to 2 with x negated, from the left web foot up
			// to the left tip arc.
			x = coord[11].X *-1;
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

			// Closing with point 0 gives 23 entries, and reversing turns the clockwise walk (x
			// right, y up) counterclockwise.
			coord.Add(coord[0]);

			coord.Reverse();
            #endregion
            Boundry = new ProfileBoundry();
			Boundry.Outline = coord;
			Boundry.Inline = new List<PointXY>();
		}
        
	}
}
