/*
 * Holds a fixture's outline polygon with its material and standoff values, and derives area,
 * centroid and per-anchor slotting flags from it. ComputeProperties is the entry point: it clears
 * the fixture for Shape 1 or fewer than three points, otherwise sets the flags and calls
 * ComputeArea, ComputeAreaCentroid and ComputeSlotting in that order, because the centroid divides
 * by the area just computed. MaxWidth, MaxLength and the eccentricities are read live from
 * Coordinates and Centroid. The copy constructor gives the copy its own points and lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;

using MoreLinq;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.DataObjects
{
    public class FixtureDTO
    {

        public FixtureDTO() { }

        /// <summary>
        /// Copy constructor for FixtureDTO.
        /// </summary>
        /// <param name="source">Source FixtureDTO instance.</param>
        public FixtureDTO(FixtureDTO source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            this.Shape = source.Shape;
            this.HasFixture = source.HasFixture;
            this.StandoffName = source.StandoffName;
            this.Standoff = source.Standoff;
            this.HasStandoff = source.HasStandoff;
            this.IsStandoffConsidered = source.IsStandoffConsidered;
            this.Strength = source.Strength;
            this.Thickness = source.Thickness;
            this.Height = source.Height;
            this.Restraint = source.Restraint;
            this.Area = source.Area;
            this.SafetyFactor = source.SafetyFactor;
            this.MaterialName = source.MaterialName;
            this.PoissonsRatio = source.PoissonsRatio;
            this.ElasticityModulus = source.ElasticityModulus;
            this.Radius = source.Radius;
            this.OriginalShape = source.OriginalShape;
            this.IsFEAStatusValid = source.IsFEAStatusValid;

            // Each point is rebuilt through PointXYDTO's copy constructor; a null Coordinates,
            // SlottingX or SlottingY on the source makes this constructor throw.
            this.Coordinates = new List<PointXYDTO>(source.Coordinates.Select(c => new PointXYDTO(c)));
            this.Centroid = source.Centroid != null ? new PointXYDTO(source.Centroid) : null;

            this.SlottingX = new List<bool>(source.SlottingX);
            this.SlottingY = new List<bool>(source.SlottingY);
        }

        public int Shape { get; set; }
        public bool HasFixture { get; set; }

        public string StandoffName { get; set; }

        public double Standoff { get; set; }
        public bool HasStandoff { get; set; }
        public bool IsStandoffConsidered { get; set; } = true;
        public double Strength { get; set; }
        public double Thickness { get; set; }
        public double Height { get; set; }
        public double Area { get; set; }

        /// <summary>
        /// Twice the absolute X of the first point, rounded to 2 decimals: a first point at
        /// (-3.125, 2) gives 6.25; a null or empty list gives 0.
        /// </summary>
        public double MaxWidth
        {
            get
            {
                if (Coordinates != null && Coordinates.Count > 0)
                {
                    return Math.Round(Math.Abs(Coordinates[0].X * 2), 2);
                }
                else
                    return 0;
            }
        }
        /// <summary>
        /// Same rule on Y: a first point at (-3.125, 2) gives 4.
        /// </summary>
        public double MaxLength
        {
            get
            {
                if (Coordinates != null && Coordinates.Count > 0)
                {
                    return Math.Round(Math.Abs(Coordinates[0].Y * 2), 2);
                }
                else
                    return 0;
            }
        }

        public int Restraint { get; set; } = 1;
        public double SafetyFactor { get; set; }
        public string MaterialName { get; set; }
        public double PoissonsRatio { get; set; }
        public double ElasticityModulus { get; set; }
        public PointXYDTO Centroid
        {
            get; set;
        }
        public List<PointXYDTO> Coordinates
        {
            get; set;
        } = new List<PointXYDTO>();

        /// <summary>
        /// Reads Centroid.X, so it throws NullReferenceException until Centroid has been set by
        /// ComputeProperties or the copy constructor; assigning to it leaves the value unchanged.
        /// </summary>
        public double EccentricityX
        {
            get
            {
                return Centroid.X;
            }
            set
            {
            }
        }

        public double EccentricityY
        {
            get
            {
                return Centroid.Y;
            }
            set
            {
            }
        }
        public double Radius { get; set; }
        public string OriginalShape { get; set; }
        public bool IsFEAStatusValid { get; set; }
        public List<bool> SlottingX { get; set; } = new List<bool> { };
        public List<bool> SlottingY { get; set; } = new List<bool> { };
        public void ComputeProperties()
        {
            // Shape 1 or fewer than three points both mark the fixture absent, with zero area and
            // a centroid at the origin, and skip the slotting update.
            if (Shape == 1 || Coordinates.Count < 3)
            {
                HasFixture = false;
                HasStandoff = false;
                Area = 0;
                Centroid = new PointXYDTO(0, 0);
                return;
            }
            HasFixture = true;
            // A Standoff of exactly 1 counts as no standoff; any other value, including 0, sets
            // HasStandoff.
            HasStandoff = Standoff != 1;
            ComputeArea();
            ComputeAreaCentroid();
            ComputeSlotting();
        }

        /// <summary>
        /// Signed shoelace sum over consecutive point pairs; the pair from the last point back to
        /// the first is not added, so the list must repeat its first point at the end to close the
        /// polygon. For (0,0),(2,0),(2,2),(0,2),(0,0) the terms are 0, 2, 2, 0, giving 4; the same
        /// points listed clockwise give -4.
        /// </summary>
        public void ComputeArea()
        {
            Area = 0;

            for (int i = 0; i < (Coordinates.Count - 1); i++)
            {
                double x1 = Coordinates[i].X;
                double y1 = Coordinates[i].Y;

                double x2 = Coordinates[i + 1].X;
                double y2 = Coordinates[i + 1].Y;

                Area += 0.5 * (x1 * y2 - y1 * x2);
            }
        }

        /// <summary>
        /// Applies the polygon centroid formula, sum((xj + xj+1) * k) / (6 * Area), over the same
        /// pairs as ComputeArea and relies on Area having been set by it first. For the 2 by 2
        /// square above, cx and cy both sum to 24, and 24 / (6 * 4) = 1 gives (1, 1); a clockwise
        /// list flips the signs of both sums and of Area, giving the same point.
        /// </summary>
        void ComputeAreaCentroid()
        {
            double cx = 0;
            double cy = 0;

            int j = 0;
            for (j = 0; j < Coordinates.Count - 1; j++)
            {
                double k = (Coordinates[j].X * Coordinates[j + 1].Y) - (Coordinates[j + 1].X * Coordinates[j].Y);
                cx += (Coordinates[j].X + Coordinates[j + 1].X) * k;
                cy += (Coordinates[j].Y + Coordinates[j + 1].Y) * k;
            }
            // A zero area would make the division below divide by zero, so the centroid falls back
            // to the origin.
            if (Area == 0)
            {
                Centroid = new PointXYDTO(0, 0);
                return;
            }


            double X = Math.Round(cx / (6 * Area), 3);
            double Y = Math.Round(cy / (6 * Area), 3);

            Centroid = new PointXYDTO(X, Y);
        }

        public void ComputeSlotting()
        {
            // Takes one X and one Y slot flag per anchor point from the global plate and anchor
            // data, in list order, and replaces both lists, so their lengths follow the anchor
            // count rather than the fixture outline.
            var SlottingXY = Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Select(points => new { slotX = points.m_bIsSlottAlongX, slotY = points.m_bIsSlottAlongY }).ToList();
            SlottingX = SlottingXY.Select(a => a.slotX).ToList();
            SlottingY = SlottingXY.Select(a => a.slotY).ToList();
        }
    }
}
