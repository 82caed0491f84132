using System.Collections.Generic;
using DALRONO.TORMEREX.Shared;
using System;
using System.Linq;
using UnitsNet;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.DataObjects
{
	public static class ForcesUtilityDTO
	{
		/// <summary>
		/// Rotates each point by ThetaI radians into a new list; the input list is left unchanged.
		/// Example: (1, 0) rotated by pi/2 becomes (0, -1).
		/// </summary>
		public static List<PointXY> RotateCoordinates(List<PointXY> CoordinatesOld, double ThetaI)
		{
			List<PointXY> CoordinatesNew = new List<PointXY>();

			foreach (PointXY coordinate in CoordinatesOld)
			{
				double tempX = coordinate.X * Math.Cos(ThetaI) + coordinate.Y * Math.Sin(ThetaI);
				double tempY = coordinate.Y * Math.Cos(ThetaI) - coordinate.X * Math.Sin(ThetaI);

				// Rounding to 12 places keeps points that should coincide after rotation equal; at
				// 15 places they stayed apart and gave wrong results.
				tempX = Math.Round(tempX, 12);
				tempY = Math.Round(tempY, 12); // 15 caused most points to split and cause result issues!

				PointXY newCoordinate = new PointXY(tempX, tempY);
				CoordinatesNew.Add(newCoordinate);
			}

			return  CoordinatesNew;
		}

		//''' *** Translates the Coordinates Using Translation (USAD 2016) ***
		public static List<PointXY> TranslateCoordinates(List<PointXY> CoordinatesOld, PointXY Translation)
		{
			List<PointXY> CoordinatesNew = new List<PointXY>();

			// With a zero translation the same list instance is returned, not a copy, so later
			// changes to the result also change the input.
			if (Translation.X == 0 && Translation.Y == 0)
			{
				return CoordinatesOld;
			}

			foreach (PointXY A in CoordinatesOld)
			{
				double tempX = A.X - Translation.X;
				double tempY = A.Y - Translation.Y;

				PointXY nuCoor = new PointXY(tempX, tempY);
				CoordinatesNew.Add(nuCoor);
			}

			return CoordinatesNew;
		}

		/// <summary>
		/// Average of the points, not the area centroid of the polygon. An empty list divides 0 by
		/// 0 and gives NaN for both coordinates.
		/// </summary>
		public static PointXY ComputeCentroid(List<PointXY> Coordinates)
		{
			// ''' *** Computes the Centroid of a Concrete Area (USAD 2012) ***
			double CentroidX = 0;
			double CentroidY = 0;

			foreach (PointXY C in Coordinates)
			{
				CentroidX += C.X;
				CentroidY += C.Y;
			}

			CentroidX /= Coordinates.Count;
			CentroidY /= Coordinates.Count;
			return new PointXY(CentroidX, CentroidY);
		}

		/// <summary>
		/// Sums of squared distances from the centroid, one per point, as for equal point areas; X
		/// holds the sum about the X axis (from Y offsets) and Y the sum about the Y axis.
		/// </summary>
		public static PointXY ComputeInertias(List<PointXY> Coordinates, PointXY Centroid)
		{
			double inertiaX = 0;
			double inertiaY = 0;

			foreach (PointXY C in Coordinates)
			{
				inertiaX += Math.Pow(C.Y - Centroid.Y, 2);
				inertiaY += Math.Pow(C.X - Centroid.X, 2);
			}

			return new PointXY(inertiaX, inertiaY);
		}

		/// <summary>
		/// Calculates the second moment of area (Ix, Iy, and Ixy), in mm to the 4th
		/// </summary>
		/// <param name="Coordinates_R">list of PointXY coordinates defining the perimeter, in assembly coord sys, in mm</param>
		/// <returns>Dictionary(string, double) where Vstrings are Ix, Iy, and Ixy, in mm to the 4th</returns>
		public static Dictionary<string, double> SecondMomentOfArea(List<PointXY> Coordinates_R)
        {
			Dictionary<string, double> secondMomentOfArea = new Dictionary<string, double>();


			int i;
			double x1, y1, x2, y2;
			double tempIx = 0;
			double tempIy = 0;
			double tempIxy = 0;

            for (i = 0; i <= Coordinates_R.Count - 1; i++)
            {
                x1 = Coordinates_R[i].X;
                y1 = Coordinates_R[i].Y;

                if (i == Coordinates_R.Count - 1)
                {
                    // Last coordinate - pair with first coordinate instead of i+1
                    x2 = Coordinates_R[0].X;
                    y2 = Coordinates_R[0].Y;
                }
                else
                {
                    x2 = Coordinates_R[i + 1].X;
                    y2 = Coordinates_R[i + 1].Y;
                }

				tempIy = tempIy + (x1 * y2 - x2 * y1) * ((Math.Pow(x1, 2)) + (x1 * x2) + (Math.Pow(x2, 2)));
				tempIx = tempIx + (x1 * y2 - x2 * y1) * ((Math.Pow(y1, 2)) + (y1 * y2) + (Math.Pow(y2, 2)));
				tempIxy = tempIxy + (x1 * y2 - x2 * y1) * ((x1 * y2) + (2 * x1 * y1) + (2 * x2 * y2) + (x2 * y1));
			}

			// Dictionary keys are "Iy", "Ix" and "Ixy"; callers read them by these exact names.
			secondMomentOfArea.Add("Iy", tempIy / 12);
			secondMomentOfArea.Add("Ix", tempIx / 12);
			secondMomentOfArea.Add("Ixy", tempIxy / 24);
			return secondMomentOfArea;
		}

		/// <summary>
		/// Edge by edge sum of trapezoid terms, closing the polygon back to the first point; the
		/// result is negated at the end, so its sign depends on the winding order.
		/// </summary>
		public static double ComputeMomentOfInertia(List<PointXY> Coordinates_R)
		{
		//	Computes moment of inertia

			int i;
			double x1, y1, x2, y2;
			double  minI = 0;

			for (i = 0; i <= Coordinates_R.Count - 1; i++)
			{
				x1 = Coordinates_R[i].X;
				y1 = Coordinates_R[i].Y;

				if (i == Coordinates_R.Count - 1)
				{
					// Last coordinate - pair with first coordinate instead of i+1
					x2 = Coordinates_R[0].X;
					y2 = Coordinates_R[0].Y;
				}
				else
				{
					x2 = Coordinates_R[i + 1].X;
					y2 = Coordinates_R[i + 1].Y;
				}

				//Enginerring calculations through code With
					minI = minI + (1.0 / 12) * (x2 - x1) * Math.Pow(y1, 3) + (1.0 / 36) * (x2 - x1) * Math.Pow((y2 - y1), 3) + (1.0 / 4) * (x2 - x1) * Math.Pow(y1, 3) + (1.0 / 2) * (x2 - x1) * (y2 - y1) * Math.Pow((y1 + (y2 - y1) / 3), 2);
			}

			minI = -minI;
			return  minI;
		}

		/// <summary>
		/// Returns a rotation angle in radians chosen from the signs of the two moments. Example:
		/// MomentX = -1, MomentY = -1 gives atan(1) = pi/4. Zero moments give 0.
		/// </summary>
		public static double ComputeTheta(double MomentX, double MomentY)
		{
			Angle Theta;

			
			// The single & evaluates both comparisons; the result is the same as with &&.
			if (MomentX == 0 & MomentY == 0)
			{
				Theta = Angle.Zero;
			}
			else if (MomentX < 0 && MomentY < 0)
			{
				Theta = Angle.FromRadians(Math.Atan(MomentY / MomentX));
			}
			else if (MomentX > 0 && MomentY > 0)
			{
				Theta = Angle.FromRadians(Math.Atan(MomentY / MomentX) - Math.PI);

			}
			else if (MomentX > 0 && MomentY < 0) // '4-th Quadrant (IV)
			{
				Theta = Angle.FromRadians(Math.Atan(MomentY / MomentX) + Math.PI);
			}
			else if (MomentX < 0 && MomentY > 0) //  '2-nd Quadrant (II)
			{
			    Theta = Angle.FromRadians(Math.Atan(MomentY / MomentX));

            }
			else if (MomentX == 0 && MomentY > 0) // Special Cases
			{
				Theta = Angle.FromRadians(-Math.PI / 2);
			}
			else if (MomentX == 0 && MomentY < 0)
			{
				Theta = Angle.FromRadians(Math.PI / 2);
			}
			else if (MomentX > 0 && MomentY == 0)
			{
				Theta = Angle.FromRadians(Math.PI);
			}
			else if (MomentX < 0 && MomentY == 0)
			{
				Theta = Angle.Zero;
			}
			else
			{
				Theta = Angle.Zero;
			}

			return Theta.Radians;
		}

		/// <summary>
		/// Same quadrant cases as ComputeTheta, but the angle comes from the stress gradients
		/// offset by pi/2. A DeltaStressX of zero makes Atan see an infinity and return plus or
		/// minus pi/2.
		/// </summary>
		public static double ComputeThetaB(double MomentX, double MomentY, double DeltaStressX, double DeltaStressY)
		{
			//' Compute Theta
			double Theta;

			if (MomentX == 0 && MomentY == 0)
			{
				Theta = 0;
			}
			else if (MomentX < 0 && MomentY < 0) // '3-rd Quadrant (III)
			{
				Theta = Math.Atan(DeltaStressY / DeltaStressX) +  Math.PI / 2;
			}
			else if (MomentX > 0 && MomentY > 0) //'1-st Quadrant (I)
			{
				Theta = Math.Atan(DeltaStressY / DeltaStressX) - Math.PI / 2;
			}
			else if (MomentX > 0 && MomentY < 0) //'4-th Quadrant(IV)
			{
				Theta = Math.Atan(DeltaStressY / DeltaStressX) + Math.PI / 2;
			}
			else if (MomentX < 0 && MomentY > 0) // '2-nd Quadrant (II)
			{
				Theta = Math.Atan(DeltaStressY / DeltaStressX) - Math.PI / 2;
			}
			else if (MomentX == 0 && MomentY > 0) // Special Cases
			{
				Theta = -Math.PI / 2;
			}
			else if (MomentX == 0 && MomentY < 0)
			{
				Theta = Math.PI / 2;
			}
			else if (MomentX > 0 && MomentY == 0)
			{
				Theta = Math.PI;
			}
			else if (MomentX < 0)
			{
				Theta = 0;
			}
			else
			{
				Theta = 0;
			}

			return Theta;
		}

		public static void Calc_Inertias()
		{
			throw new NotImplementedException("ComputeInertias Code not developed");

		}


		/// <summary>
		/// Bounding box of the points under the keys "Max" and "Min". With ZeroLimit the box always
		/// includes the origin; without it an empty list returns the infinities.
		/// </summary>
		public static Dictionary<string, PointXY> ComputeLimits(List<PointXY> Coordinates, bool ZeroLimit = false)
		{
			double MaxX, MaxY, MinX, MinY;

			// Infinite seeds let the first point set both bounds.
			if (ZeroLimit == false)
			{
				MaxX = double.NegativeInfinity;
				MaxY = double.NegativeInfinity;
				MinX = double.PositiveInfinity;
				MinY = double.PositiveInfinity;

			}
			else
			{
				MaxX = 0;
				MaxY = 0;
				MinX = 0;
				MinY = 0;
			}

			foreach (PointXY C in Coordinates)
			{
				MaxX = Math.Max(MaxX, C.X);
				MaxY = Math.Max(MaxY, C.Y);
				MinX = Math.Min(MinX, C.X);
				MinY = Math.Min(MinY, C.Y);
			}

			PointXY MaxPt = new PointXY(MaxX, MaxY);
			PointXY MinPt = new PointXY(MinX, MinY);

			Dictionary<string, PointXY> limits = new Dictionary<string, PointXY>
			{
				{  "Max", MaxPt },
				{  "Min", MinPt }
			};
			return limits;
		}

		/// <summary>
		/// Rotates the moment vector with the same formula and 12-place rounding as the
		/// coordinates.
		/// </summary>
		public static PointXY RotateMoments(double MomentX, double MomentY, double Theta)
		{

			PointXY oldMomt = new PointXY(MomentX, MomentY);
			var RotatedMom = RotateCoordinates(new List<PointXY>() { oldMomt }, Theta).FirstOrDefault();
			return RotatedMom;
		}

		/// <summary>
		/// Translates MomentX (about X-axis) and MomentY (about Y-axis) to the CG new lab axes
		/// </summary>
		/// <param name="Moments">PointXy where X=MomentX and Y=MomntY </param>
		/// <param name="Tension">N </param>
		/// <param name="Centroid"> where X=translate in x dir and Y=translate in y dir </param>
		/// <returns>MomentX and MomentY translated to centroidal lab axes </returns>
		public static PointXY TranslateMoments(PointXY Moments, double Tension, PointXY Centroid)
		{
			// Moves the moments to axes through Centroid: tension acting at an offset adds
			// Tension*Y about X and subtracts Tension*X about Y.
			double Tran_Moment_X = Moments.X + Tension * Centroid.Y;
			double Tran_Moment_Y = Moments.Y - Tension * Centroid.X;

			PointXY TranslatedMoments = new PointXY(Tran_Moment_X, Tran_Moment_Y);
			return TranslatedMoments;

		}

		/// <summary>
		/// Builds the plane A*x + B*y + C through a line a bearing length below the top fibre of
		/// the rotated shape, then scales it so its value at StressPoint equals StressPoint.Z.
		/// </summary>
		public static (double Coeff_A, double Coeff_B, double Coeff_C) ComputeNeutralAxis(
			List<PointXY> Coordinates, double Theta, double BearingLength, double Ratio, PointXYZ StressPoint)
		{
			Angle theta = Angle.FromRadians(Theta);

			//' Rotate the Coordinates
			var Coordinates_R = RotateCoordinates(Coordinates, Theta);

			//' Compute the Neutral Axis
			// First: Determine the Fibers Surface
			var C = Coordinates_R.OrderBy(p => p.Y).Last();
			// The top fibre is taken in inches and converted to mm, so coordinates are read as
			// inches here.
			var FibersSurface_R = Length.FromInches(Coordinates_R.Select(p => p.Y).Max());

			// Next: Subtrace the Bearin Length
			var FibersLevel_R = FibersSurface_R.Millimeters - Length.FromInches(BearingLength).Millimeters;

			// Create at Dummy point to the Hypothetical NA

			var Pt1 = new PointXY(-100, FibersLevel_R); // x1, y1
			var Pt2 = new PointXY(100, FibersLevel_R); // x2, y2
			var minus_Theta = -Theta;

			// Rotate the Points
			double Pt1_X = Pt1.X * Math.Cos(minus_Theta) + Pt1.Y * Math.Sin(minus_Theta);
			double Pt1_Y = Pt1.Y * Math.Cos(minus_Theta) - Pt1.X * Math.Sin(minus_Theta);

			double Pt2_X = Pt2.X * Math.Cos(minus_Theta) + Pt2.Y * Math.Sin(minus_Theta);
			double Pt2_Y = Pt2.Y * Math.Cos(minus_Theta) - Pt2.X * Math.Sin(minus_Theta);



			// Compute the Coeffincients of Linear Line
			double HypNAcoeffA;
			double HypNAcoeffB;
			double HypNAcoeffC;

			LinearCoeff(Pt1_X, Pt1_Y, Pt2_X, Pt2_Y, out HypNAcoeffA, out HypNAcoeffB, out HypNAcoeffC);

			// Normalize the Length of the A,B,C, Coefficients
			double ABCmag = Math.Sqrt(Math.Pow(HypNAcoeffA, 2) + Math.Pow(HypNAcoeffB, 2) + Math.Pow(HypNAcoeffC, 2));

			HypNAcoeffA /= ABCmag;
			HypNAcoeffB /= ABCmag;
			HypNAcoeffC /= ABCmag;

			//  Adjust the Magnitude of the Coeff so we obtain our desire Ratio

			double StressAtThisPoint = HypNAcoeffA * StressPoint.X + HypNAcoeffB * StressPoint.Y + HypNAcoeffC;
			// If StressPoint lies on the line, StressAtThisPoint is 0 and the coefficients become
			// infinite or NaN.
			double AdjustAmount = StressPoint.Z / StressAtThisPoint;
			HypNAcoeffA = HypNAcoeffA * AdjustAmount;
			HypNAcoeffB = HypNAcoeffB * AdjustAmount;
			HypNAcoeffC = HypNAcoeffC * AdjustAmount;

			return (HypNAcoeffA, HypNAcoeffB, HypNAcoeffC);
		}


		///<summary>
		///Given 2 points on a linear line, it calculates the coefficients that fit the line formula
		///The Line formula is Coeff_A*X + Coeff_B*Y + Coeff_C = 0 
		///</summary>
		private static void LinearCoeff(double X1, double Y1, double X2, double Y2, out double CoeffA, out double CoeffB, out double CoeffC)
		{
			double Dif_X = X2 - X1;
			// Make sure Points have different X
			if (Math.Abs(Dif_X) > 0.001)
			{
				double Slope = (Y2 - Y1) / Dif_X;


				//' Define coefficients
				// A, B, C are coefficients of the Hypothetical NA
				double yIntercept = Y1 - Slope * X1;
				CoeffA = -Slope;
				CoeffB = 1;
				CoeffC = -yIntercept;
			}
			else
			// Points Lay on Vertical line - not expected in our case
			{
				CoeffA = 1; //A = 1
				CoeffB = 0; // B = 0
				CoeffC = -X1; // C = -Point_1_X
			}
		}

		/// <summary>
		/// Linear stress over the compressed block: -Sc (psi, converted to MPa) at the top fibre
		/// and zero a bearing length below it. Returns m1*x + m2*y + m3 in the original axes.
		/// </summary>
		public static (double m1, double m2, double m3) ComputeStressFunction(double Theta, double BearingLength, double Sc, 
			List<PointXY> Coordinates)
		{
			// ' Rotate the Coordinates
			var Coordinates_R = RotateCoordinates(Coordinates, Theta);

			//' Compute the Hypothetical Linear Stress Distribution
			Length BearingLength1 = Length.FromInches(BearingLength);  // Defaults to inches
			var bearingLen_MM = BearingLength1.Millimeters;   // Convert the BearingLength value to mm
			Length FibersSurface_R1 = Length.FromInches(Coordinates_R.Select(p => p.Y).Max());  // Use inches since autocad
			double FibersSurface_R = FibersSurface_R1.Millimeters;       // Convert to mm

            double bearingStress = Pressure.FromPoundsForcePerSquareInch(-Sc).Megapascals;
            
			PointXYZ PointTop = new PointXYZ(0, FibersSurface_R, bearingStress);
			PointXYZ PointBottom = new PointXYZ(0, FibersSurface_R - bearingLen_MM, 0);

			//' Rotate the Points
			double theta1 = -Theta;
			var pointTop1X = PointTop.X * Math.Cos(theta1) + PointTop.Y * Math.Sin(theta1);
			var pointTop1Y = PointTop.Y * Math.Cos(theta1) - PointTop.X * Math.Sin(theta1);
			var pointTop1Z = PointTop.Z;

			var pointBottom1X = PointBottom.X * Math.Cos(theta1) + PointBottom.Y * Math.Sin(theta1);
			var pointBottom1Y = PointBottom.Y * Math.Cos(theta1) - PointBottom.X * Math.Sin(theta1);
			var pointBottom1Z = PointBottom.Z;
			
			// Calculate the Stress Function for the Area
			//Compute Stress Functionm, referring to the Compressed Block Area

			// USAD 6-12
			// Moment_X

			var difX = (pointBottom1X - pointTop1X);
			var difY = (pointBottom1Y - pointTop1Y);
			var difZ = (pointBottom1Z - pointTop1Z);
			var difLenSq = difX * difX + difY * difY;

			// In rare instances if our nail(s) are straight up and down the X axis for Moment_X will be 0
			double m1;
			double m2;
			// Each gradient is divided by the squared bearing length, difX*difX + difY*difY.
			// A component of 0.001 or less gives that axis a zero gradient.
			if (Math.Abs(difX) > .001)
			{
				m1 = difZ * difX / difLenSq;
			}
			else
			{
				m1 = 0;
			}

			if (Math.Abs(difY) > .001)
			{
				m2 = difZ * difY / difLenSq;
			}
			else
			{
				m2 = 0;
			}

			// m3 makes the function equal bearingStress at the rotated top point.
			double m3 = bearingStress - (m1 * pointTop1X + m2 * pointTop1Y);
			return (m1, m2, m3);
		}
	}
}
