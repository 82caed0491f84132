/*
 * Rotates anchor coordinates into axes turned by an angle given in radians. It returns new points
 * rounded to six decimals and leaves the input collection unchanged.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using System;
using System.Collections.ObjectModel;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Forces
{
    public class ForceRes
    {
        /// <summary>
        /// The rotation is x' = x cosθ + y sinθ and y' = -x sinθ + y cosθ. For θ = π/2, the point
        /// (1,0) becomes (0,-1), because rounding clears the tiny cosine residue. Only PointX and
        /// PointY are set on the new objects.
        /// </summary>
        public static ObservableCollection<AnchorLocation> Rotate_Coords(ObservableCollection<AnchorLocation> anchorLocations, double theta)
        {
            ObservableCollection<AnchorLocation> Rotated_AL_Results = new ObservableCollection<AnchorLocation>();

            foreach (var anchorLocation in anchorLocations)
            {
                AnchorLocation rotated_Al = new AnchorLocation()
                {
                    PointX = Math.Round((anchorLocation.PointX * Math.Cos(theta) + anchorLocation.PointY * Math.Sin(theta)), 6),
                    PointY = Math.Round((-1 * anchorLocation.PointX * Math.Sin(theta) + anchorLocation.PointY * Math.Cos(theta)), 6),
                };
                Rotated_AL_Results.Add(rotated_Al);
            }
            return Rotated_AL_Results;
        }
    }
}
