/*
 * Describes a fixture outline as a list of points and derives its area, centroid and per-anchor
 * slotting flags. ComputeProperties drives this: for a real outline it calls ComputeArea, then
 * ComputeAreaCentroid, which divides by the Area just stored, then ComputeSlotting, which reads
 * the global anchor hole list instead of this object's points. The eccentricities, MaxWidth and
 * MaxLength are worked out on each read from Centroid and the first point.
 */
using System;
using System.Collections.Generic;
using Shared = DALRONO.TORMEREX.Shared;
using System.Linq;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.DataObjects
{
    public class FixtureDTO
    {
        public bool IsStandoffConsidered { get; set; } = true;

        public int Restraint { get; set; } = 1 ;
        public List<PointXYDTO> Coordinates { get; set; } = new List<PointXYDTO>();
        public List<bool> SlottingX { get; set; } = new List<bool>();

        public List<bool> SlottingY { get; set; } = new List<bool>();

        public FixtureDTO()
        {

        }

        public FixtureDTO(FixtureDTO source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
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
            // Each point is rebuilt with new PointXYDTO(c), so the two lists share no point
            // objects; a null source Coordinates, SlottingX or SlottingY list makes this
            // constructor throw.
            this.Coordinates = new List<PointXYDTO>(source.Coordinates.Select(c => new PointXYDTO(c)));
            this.Centroid = source.Centroid == null ? null : new PointXYDTO(source.Centroid);
            this.Radius = source.Radius;
            this.OriginalShape = source.OriginalShape;
            this.SlottingX = new List<bool>(source.SlottingX);
            this.SlottingY = new List<bool>(source.SlottingY);
            this.IsFEAStatusValid = source.IsFEAStatusValid;
        }

        public int Shape { get; set; }
        public bool HasFixture { get; set; }

        public string StandoffName { get; set; }

        public double Standoff { get; set; }

        public bool HasStandoff { get; set; }

        public double Strength { get; set; }

        public double Thickness { get; set; }

        public double Height { get; set; }

        public double Area { get; set; }

        public double MaxWidth
        {
            get
            {
                if (this.Coordinates == null || this.Coordinates.Count <= 0)
                {
                    return 0;
                }
                else
                {
                    // Takes twice the absolute X of the first point, rounded to two places, so a
                    // first point of (-3.125, 2) gives MaxWidth 6.25 and MaxLength 4; an empty or
                    // null list gives 0.
                    return Math.Round(Math.Abs(this.Coordinates[0].X * 2), 2);
                }
            }
        }

        public double MaxLength
        {
            get
            {
                if (this.Coordinates == null || this.Coordinates.Count <= 0)
                {
                    return 0;
                }
                else
                {
                    return Math.Round(Math.Abs(this.Coordinates[0].Y * 2), 2);
                }
            }
        }

        public double SafetyFactor { get; set; }

        public string MaterialName { get; set; }

        public double PoissonsRatio { get; set; }

        public double ElasticityModulus { get; set; }

        public PointXYDTO Centroid { get; set; }
        /// <summary>
        /// The setter discards its value; both eccentricities always follow Centroid, and read as
        /// zero while Centroid is null.
        /// </summary>
        public double EccentricityX { get => this.Centroid?.X ?? 0; set { } }

        public double EccentricityY { get => this.Centroid?.Y ?? 0; set { } }

        public double Radius { get; set; }
        public string OriginalShape { get; set; }

        public bool IsFEAStatusValid { get; set; }

        /// <summary>
        /// Computes the properties of the fixture, including area and centroid.
        /// </summary>
        public void ComputeProperties()
        {
            // Shape 1 or fewer than three points means no fixture: both flags off, Area 0 and the
            // centroid at the origin, with the slotting lists left as they were.
            if (this.Shape == 1 || this.Coordinates.Count < 3)
            {
                this.HasFixture = false;
                this.HasStandoff = false;
                this.Area = 0;
                this.Centroid = new PointXYDTO(0, 0);
            }
            else
            {
                this.HasFixture = true;
                // Any Standoff other than exactly 1.0 counts as having a standoff.
                this.HasStandoff = this.Standoff == 1.0 ? false : true;

                // ComputeArea must run before ComputeAreaCentroid, which divides by Area; in the
                // other order the centroid would use the previous area.
                ComputeArea();

                ComputeAreaCentroid();

                this.ComputeSlotting();
            }
        }

        /// <summary>
        /// Computes the area of the fixture.
        /// </summary>
        public void ComputeArea()
        {
            // Applies the shoelace sum to consecutive pairs without wrapping from the last point
            // to the first, so the enclosed area comes out when the list repeats its first point
            // at the end: (0,0),(2,0),(2,2),(0,2),(0,0) gives 0.5 × (0 + 4 + 4 + 0) = 4.
            // Counter-clockwise order gives a positive area and clockwise a negative one.
            this.Area = 0;

            for (int i = 0; i < this.Coordinates.Count - 1; i++)
            {
                double x1 = this.Coordinates[i].X;
                double x2 = this.Coordinates[i + 1].X;

                double y1 = this.Coordinates[i].Y;
                double y2 = this.Coordinates[i + 1].Y;

                Area = Area + 0.5 * ((x1 * y2) - (y1 * x2));
            }
        }

        private void ComputeAreaCentroid()
        {
            Double sumX = 0, sumY = 0;

            int i;

            // Uses the same pair cross products as ComputeArea; for that square sumX and sumY are
            // both 24, and 24 / (6 × 4) puts the centroid at (1, 1). A negative area from
            // clockwise order also flips the sums, so the centroid is the same.
            for (i = 0; i < this.Coordinates.Count - 1; i++)
            {
                double x = (this.Coordinates[i].X * this.Coordinates[i + 1].Y - this.Coordinates[i + 1].X
                    * this.Coordinates[i].Y);
                sumX += (this.Coordinates[i].X + this.Coordinates[i + 1].X) * x;
                sumY += (this.Coordinates[i].Y + this.Coordinates[i + 1].Y) * x;
            }

            // A zero area would mean dividing by zero, so the centroid falls back to the origin.
            if (this.Area == 0)
            {
                this.Centroid = new PointXYDTO(0.0, 0.0);
                return;
            }

            double areaX = Math.Round((sumX / (6 * this.Area)), 3);
            double areaY = Math.Round((sumY / (6 * this.Area)), 3);

            this.Centroid = new PointXYDTO(areaX, areaY);
        }

        public void ComputeSlotting()
        {

            // One entry per anchor point in the global hole data, in that list's order, so
            // SlottingX and SlottingY always match that list's length and ignore this fixture's
            // own points.
            var slotBuffer = Shared.Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Select(
                            points => new { slotX = points.m_bIsSlottAlongX, slotY = points.m_bIsSlottAlongY }).ToList();

            this.SlottingX = slotBuffer.Select(a => a.slotX).ToList();

            this.SlottingY = slotBuffer.Select(a => a.slotY).ToList();
        }
    }
}
