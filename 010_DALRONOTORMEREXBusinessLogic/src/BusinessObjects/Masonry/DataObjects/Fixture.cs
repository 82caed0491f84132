/*
 * Models a plate: its outline points, area, centroid, thickness, strength and material values,
 * standoff settings and per-anchor slotting flags. The copy constructor produces an independent
 * plate, creating new PointXY objects for the outline and centroid and new lists for the slotting
 * flags. MaxWidth, MaxLength and the eccentricities are computed on each read from Coordinates and
 * Centroid, and the partial part in Fixture.ext.cs fills Area, Centroid and the slotting lists
 * from the outline.
 */
using Newtonsoft.Json;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.DataObjects
{
    [Serializable]
    public partial class Fixture  // plate model
    {
        public Fixture()
        {

        }
        public Fixture(Fixture source)
        {
            if (source == null) throw new ArgumentNullException(nameof(source));

            Shape = source.Shape;
            HasFixture = source.HasFixture;
            StandoffName = source.StandoffName;
            Standoff = source.Standoff;
            HasStandoff = source.HasStandoff;
            IsStandoffConsidered = source.IsStandoffConsidered;
            Strength = source.Strength;
            Thickness = source.Thickness;
            Height = source.Height;
            Restraint = source.Restraint;
            Area = source.Area;
            SafetyFactor = source.SafetyFactor;
            MaterialName = source.MaterialName;
            PoissonsRatio = source.PoissonsRatio;
            ElasticityModulus = source.ElasticityModulus;
            // Select throws ArgumentNullException if the source's Coordinates is null, whereas a
            // null Centroid on the next line stays null.
            Coordinates = new List<PointXY>(source.Coordinates.Select(c => new PointXY(c)));
            Centroid = source.Centroid is object ? new PointXY(source.Centroid) : null;
            Radius = source.Radius;
            SlottingX = new List<bool>(source.SlottingX);
            SlottingY = new List<bool>(source.SlottingY);
            OriginalShape = source.OriginalShape;
            IsFEAStatusValid = source.IsFEAStatusValid;
        }
        /// <summary>
        /// A new plate starts with standoff considered and Restraint at 1; the copy constructor
        /// overwrites both from the source.
        /// </summary>
        public bool IsStandoffConsidered { get; set; } = true;
        public int Shape { get; set; }
        public bool HasFixture { get; set; }
        public string StandoffName { get; set; }
        public double Standoff { get; set; }
        public bool HasStandoff { get; set; }

        public double Strength { get; set; }
        public double Thickness { get; set; }
        public double Height { get; set; }


        public int Restraint { get; set; } = 1;

        public List<PointXY> Coordinates { get; set; } = new List<PointXY>();

        public double Area { get; set; }
        public double MaxWidth
        {
            get
            {
                // Twice the absolute X of the first point, rounded to 2 places: a first point of
                // (-3.125, 2) gives 6.25, and an empty or null list gives 0; MaxLength does the
                // same with Y, giving 4 here.
                return Coordinates == null || Coordinates.Count <= 0 ? 0 : Math.Round(Math.Abs(Coordinates[0].X * 2), 2);
            }
        }
        public double MaxLength
        {
            get
            {
                return Coordinates == null || Coordinates.Count <= 0 ? 0 : Math.Round(Math.Abs(Coordinates[0].Y * 2), 2);
            }
        }

        /// <summary>
        /// SafetyFactor, PoissonsRatio, ElasticityModulus and IsFEAStatusValid are XmlIgnore, so
        /// XmlSerializer leaves them at 0 or false after a round trip.
        /// </summary>
        [XmlIgnore]
        public double SafetyFactor { get; set; }
        public string MaterialName { get; set; }

        [XmlIgnore]
        public double PoissonsRatio { get; set; }

        [XmlIgnore]

        public double ElasticityModulus { get; set; }
        public PointXY Centroid { get; set; }
        public List<bool> SlottingX { get; set; } = new List<bool>();
        public List<bool> SlottingY { get; set; } = new List<bool>();

        /// <summary>
        /// Reads straight from Centroid, giving 0 while Centroid is null; the setter does
        /// nothing so that serializers can still assign the value.
        /// </summary>
        public double EccentricityX { get => Centroid?.X ?? 0; set { } }
        public double EccentricityY { get => Centroid?.Y ?? 0; set { } }

        /// <summary>
        /// Apply to round plates only that have Multiple Anchor in cluster
        /// </summary>
        public double Radius { get; set; }

        public string OriginalShape { get; set; }

        [XmlIgnore]
        public bool IsFEAStatusValid { get; set; }
    }
}
