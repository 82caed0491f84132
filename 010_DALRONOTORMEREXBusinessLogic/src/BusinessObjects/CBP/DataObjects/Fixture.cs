using DALRONO.TORMEREX.BusinessLogic.Utility;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects
{
    /// <summary>
    /// This property denotes all the fixture inputs selected by the user in Inputs->Fixture
    /// </summary>
    [Serializable]
    public class Fixture
    {
        public Fixture()
        {
        }

        /// <summary>
        /// Coordinates and Centroid are rebuilt with new PointXY instances. Throws if the source's
        /// Coordinates, SlottingX or SlottingY is null.
        /// </summary>
        public Fixture(Fixture source)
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
            this.Coordinates = new List<PointXY>(source.Coordinates.Select(c => new PointXY(c)));
            // A null centroid stays null; EccentricityX and EccentricityY then throw when read.
            this.Centroid = source.Centroid != null ? new PointXY(source.Centroid) : null;
            this.SlottingX = new List<bool>(source.SlottingX);
            this.SlottingY = new List<bool>(source.SlottingY);
        }

        /// <summary>
        /// This denotes the fixture shape (Square,Rectangle,I shape,L-Shape,O-shape,T-shape,Circle,Trapezoid,Parallelogram,Kite,Rhombus,Icoseles Trapezoid)
        /// </summary>
        public int Shape { get; set; }

        /// <summary>
        /// This denotes whether the fixture has a fixture (i.e, it can be either anchors or a fixture) or not
        /// </summary>
        public bool HasFixture { get; set; }

        /// <summary>
        /// This denotes the selected standoff name
        /// </summary>
        public string StandoffName { get; set; }

        /// <summary>
        /// This denotes the standoff value
        /// </summary>
        public double Standoff { get; set; }

        /// <summary>
        /// This denotes whether the selected design has a standoff or not
        /// </summary>
        public bool HasStandoff { get; set; }

        /// <summary>
        /// This denotes whether to consider the standoff of fixture in calculation.
        /// If the Standoff is greater than 1 then we will consider the fixture standoff 
        /// </summary>
        public bool IsStandoffConsidered { get; set; } = true;

        /// <summary>
        /// This denotes the value of the strength
        /// </summary>
        public double Strength { get; set; }

        /// <summary>
        /// This denotes the selected thickness of the fixture
        /// </summary>
        public double Thickness { get; set; }

        /// <summary>
        /// This denotes the Height of the fixture
        /// </summary>
        public double Height { get; set; }

        /// <summary>
        /// This denotes the selected restraint value in the fixture tab
        /// </summary>
        public int Restraint { get; set; } = 1;

        public double Area { get; set; }

        /// <summary>
        /// Half-width is taken from the first vertex, so this equals the full width only when the
        /// outline is symmetric about the origin and the first vertex lies at the extreme X.
        /// Rounded to 2 decimals; an empty or null list gives 0.
        /// </summary>
        public double MaxWidth
        {
            get
            {
                if (Coordinates == null || Coordinates.Count <= 0)
                    return 0;

                return Math.Round(Math.Abs(Coordinates[0].X * 2), 2);
            }

        }

        /// <summary>
        /// Same as MaxWidth using Y: a first vertex at (3, -2.5) gives MaxLength 5.
        /// </summary>
        public double MaxLength
        {
            get
            {
                if (Coordinates == null || Coordinates.Count <= 0)
                    return 0;

                return Math.Round(Math.Abs(Coordinates[0].Y * 2), 2);
            }
        }

        /// <summary>
        /// This denotes the value of safety factor
        /// </summary>
        [XmlIgnore]
        public double SafetyFactor { get; set; }

        /// <summary>
        /// This denotes the selected name of a material
        /// </summary>
        public string MaterialName { get; set; }

        /// <summary>
        /// This denotes the value of poissionss ratio
        /// </summary>
        [XmlIgnore]
        public double PoissonsRatio { get; set; }

        /// <summary>
        /// This denotes the value of ElasticityModulus
        /// </summary>
        [XmlIgnore]
        public double ElasticityModulus { get; set; }

        public List<PointXY> Coordinates { get; set; } = new List<PointXY>();

        public PointXY Centroid { get; set; }

        /// <summary>
        /// Read-only in practice: the setter ignores the value so the serializer can still assign
        /// it. Reading it throws while Centroid is null.
        /// </summary>
        [XmlIgnore]
        public double EccentricityX { get { return this.Centroid.X; } set { } }

        [XmlIgnore]
        public double EccentricityY { get { return this.Centroid.Y; } set { } }

        /// <summary>
        /// This denotes the value of radius if the selected shape is circle-shaped fixture
        /// </summary>
        public double Radius { get; set; }

        /// <summary>
        /// this property will be initialized when user changes the shape of Fixture. Earlier it was Misc now it has set to it preset restaint value. Hence the Fixtureviewmodel 
        /// will Re-initializes the Fixture.Shape with it's original value.
        /// this will be assigned null after re-initialization with original value(which is integer).
        /// It will be referenced in Design->Fixture->Shape to Re-Initialize.
        /// </summary>
        public string OriginalShape { get; set; }

        /// <summary>
        /// This denotes whehter we can feed the fixture shape to FEA or not.
        /// Eg:- if the fixture shape contains 4-sides are in a line , then this status is invalid yet we would have shown it in the sketcher.
        ///      but we can't feed it to FEA. 
        /// It will be checked before calling the FEA.
        /// </summary>
        [XmlIgnore]
        public bool IsFEAStatusValid { get; set; }

        /// <summary>
        /// One entry per hole, in the order of the shared hole list, filled by ComputeSlotting.
        /// </summary>
        public List<bool> SlottingX { get; set; } = new List<bool>();

        public List<bool> SlottingY { get; set; } = new List<bool>();

        /// <summary>
        /// Shape 1, or fewer than three points, means there is no plate: the flags are cleared and
        /// area and centroid are zeroed. Throws if Coordinates is null.
        /// </summary>
        public void ComputeProperties()
        {
            if (this.Shape == 1 || Coordinates.Count < 3)
            {
                this.HasFixture = false;
                this.HasStandoff = false;
                this.Area = 0;
                this.Centroid = new PointXY(0, 0);

                return;
            }

            this.HasFixture = true;
            // A Standoff of exactly 1 counts as no standoff; any other value, including 0, sets
            // HasStandoff.
            this.HasStandoff = this.Standoff == 1 ? false : true;
            // Area must be computed before the centroid, because the centroid divides by it.
            this.ComputeArea();
            this.ComputeAreaCentroid();
            this.ComputeSlotting();
        }


        /// <summary>
        /// Computes Area of profile using shoelace method.
        /// </summary>
        public void ComputeArea()
        {
            // The sum only runs from point i to i+1, with no wrap-around, so the list must repeat
            // its first point at the end to close the polygon. The result is signed: a square
            // (0,0),(2,0),(2,2),(0,2),(0,0) gives +4, and the same points listed clockwise give
            // -4.
            this.Area = 0;
            for (int i = 0; i < this.Coordinates.Count - 1; i++)
            {
                var x1 = this.Coordinates[i].X;
                var y1 = this.Coordinates[i].Y;
                var x2 = this.Coordinates[i + 1].X;
                var y2 = this.Coordinates[i + 1].Y;

                this.Area += 0.5 * (x1 * y2 - y1 * x2);
            }
        }

        /// <summary>
        /// Computes Centroid of profile.
        /// </summary>
        private void ComputeAreaCentroid()
        {
            var sumX = 0D;
            double sumY = 0;

            int i;
            double crossProduct;
            // Shoelace centroid. For the closed 2x2 square above, sumX = 24 and 24/(6*4) = 1, so
            // the centroid is (1, 1).
            for (i = 0; i < this.Coordinates.Count - 1; i++)
            {
                crossProduct = (this.Coordinates[i].X * this.Coordinates[i + 1].Y - this.Coordinates[i + 1].X * this.Coordinates[i].Y);

                sumX += (this.Coordinates[i].X + this.Coordinates[i + 1].X) * (crossProduct);
                sumY += (this.Coordinates[i].Y + this.Coordinates[i + 1].Y) * (crossProduct);
            }

            // A degenerate outline (collinear points) has zero area; returning the origin avoids
            // dividing by zero.
            if (Area == 0)
            {
                Centroid = new PointXY(0, 0);
                return;
            }

            // Both coordinates are rounded to 3 decimals. Because the area is signed, the sign
            // cancels and the centroid is correct for either winding direction.
            var X = Math.Round(sumX / (6 * Area), 3);
            var Y = Math.Round(sumY / (6 * Area), 3);

            this.Centroid = new PointXY(X, Y);
        }

        public void ComputeSlotting()
        {
            // Slotting is read from global shared plate data, not from this fixture, so the result
            // depends on that state being current when this runs.
            var holes = DALRONO.TORMEREX.Shared.Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Select(points => new { slotX = points.m_bIsSlottAlongX, slotY = points.m_bIsSlottAlongY }).ToList();

            this.SlottingX = holes.Select(a => a.slotX).ToList();
            this.SlottingY = holes.Select(a => a.slotY).ToList();
        }
    }
}
