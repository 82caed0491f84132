/*
 * Holds one anchor layout for a calculation: its classification, attributes, insert and
 * installation data, and the plan coordinates of its anchor points. GetCoordinates loads the
 * points from the shared hole data in Globals. ComputeProperties then derives the centroid and the
 * multi-row flags from those points, so call the two in that order. Count and Grouping are read
 * from the coordinate list, and SelectKc and GetDiameter choose an attribute by the
 * classification's anchor group id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.BusinessLogic.Utility;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects.Product;
using AnchorGroup = DALRONO.TORMEREX.BusinessLogic.Codes.AnchorGroup;
using Points = DALRONO.TORMEREX.BusinessLogic.Utility.Points;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry
{
    /// <summary>
    /// Describes the location of an anchor relative to the datum coordinates of the datum point on the calculation sheet that it belongs to.
    /// </summary>
    [Serializable]
    public class Anchor
    {
        /// <summary>Anchor groups as Lookups.db numbers them.</summary>
        public enum Types { Mechanical = 1, Adhesive = 2, CastInPlace = 3 }

        /// <summary>Connection style of an adhesive insert.</summary>
        public enum ConnectionStyles { INSERT = 3 }

        public bool HasInsert { get; set; }

        public bool CanContinueCalculations { get; set; }

        public AnchorClassification Classification { get; set; }

        public AnchorAttributes Attributes { get; set; }

        public AnchorInsert Insert { get; set; }

        public Installation Installation { get; set; } = new Installation();

        /// <summary>
        /// True only when there are two or more coordinates, so a single anchor or an empty list
        /// gives false.
        /// </summary>
        public bool Grouping { get { return Count > 1; } }

        /// <summary>
        /// Always read from Coordinates: 0 when the list is null, otherwise its element count. A
        /// value assigned here is discarded, so change the list to change the count.
        /// </summary>
        public int Count
        {
            get
            {
                return this.Coordinates == null ? 0 : this.Coordinates.Count;
            }
            set
            {
                _ = value;
            }
        }

        public List<PointXY> Coordinates { get; set; } = new List<PointXY>();

        public PointXY Centroid { get; set; }

        public bool IsMultiRowX { get; set; }

        public bool IsMultiRowY { get; set; }

        public double Kc { get; set; }

        public Anchor()
        {
            Classification = new AnchorClassification();
            Insert = new AnchorInsert();
            Attributes = new AnchorAttributes();
            Installation = new Installation();
        }

        /// <summary>
        /// Throws ArgumentNullException for a null source; each sub-object is rebuilt through its
        /// own copy constructor.
        /// </summary>
        public Anchor(Anchor source)
        {
            // if the source passed is null then throw an exception otherwise do the copy
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }
            else
            {
                //Shallow copy primitives
                Classification = new AnchorClassification(source.Classification);
                Insert = new AnchorInsert(source.Insert);
                Attributes = new AnchorAttributes(source.Attributes);
                Installation = new Installation(source.Installation);
                HasInsert = source.HasInsert;
                CanContinueCalculations = source.CanContinueCalculations;
                //Deep copy reference types
                Coordinates = new List<PointXY>();
                foreach (PointXY coordinate in source.Coordinates)
                {
                    Coordinates.Add(coordinate);
                }

                Centroid = new PointXY(source.Centroid);
                IsMultiRowX = source.IsMultiRowX;
                IsMultiRowY = source.IsMultiRowY;
                Kc = source.Kc;
            }
        }

        /// <summary>
        /// Replaces Coordinates with one point per entry in the global anchor point list, keeping
        /// only X and Y; call this before ComputeProperties.
        /// </summary>
        public void GetCoordinates()
        {
            Coordinates = Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Select(points => new PointXY() { X = points.X, Y = points.Y }).ToList();
        }

        /// <summary>
        /// The centroid is the mean of the points: for (0,0), (4,0), (4,2) and (0,2), X is 8 / 4 =
        /// 2 and Y is 4 / 4 = 1. With an empty list both sums are 0, and 0 / 0 gives NaN.
        /// </summary>
        public void ComputeProperties()
        {
            // Compute Centroid
            double x = Coordinates.Sum(coord => coord.X) / Count;
            double y = Coordinates.Sum(coord => coord.Y) / Count;
            Centroid = new PointXY(x, y);

            // Check for Multirows
            IsMultiRowX = Points.IsMultiRow(Coordinates, TypesAxis.XInInch);
            IsMultiRowY = Points.IsMultiRow(Coordinates, TypesAxis.YInInch);
        }

        /// <summary>
        /// For undercut and screw bolt groups, returns Kuc when ConcreteStateId is 2 and Kcr
        /// otherwise. Expansion bolts get a fixed 24 or 10 depending on the global design unit, and
        /// other groups get 0; the result is not stored in Kc.
        /// </summary>
        public double SelectKc(int ConcreteStateId)
        {
            switch (Classification.AnchorGroupId)
            {
                case (int)AnchorGroup.Undercut:
                    return ConcreteStateId == 2 ? Attributes.Kuc : Attributes.Kcr;
                case (int)AnchorGroup.Screwbolt:
                    return ConcreteStateId == 2 ? Attributes.Kuc : Attributes.Kcr;
                case (int)AnchorGroup.ExpansionBolt:
                    return Globals.Default.ToCurrentDesignUnit == 1 ? 24d : 10d;
                default:
                    return 0;
            }
        }
        /// <summary>
        /// Expansion bolts use DiameterNominal when the classification reports cast-in-place bolts
        /// and AnchorDiameter otherwise; unknown groups fall back to DiameterNominal.
        /// </summary>
        public double GetDiameter()
        {
            switch (Classification.AnchorGroupId)
            {
                case (int)AnchorGroup.Undercut:
                    return Attributes.AnchorDiameter;
                case (int)AnchorGroup.Screwbolt:
                    return Attributes.DiameterNominal;
                case (int)AnchorGroup.ExpansionBolt:
                    return Classification.IsCastInPlaceBolts() ? Attributes.DiameterNominal : Attributes.AnchorDiameter;
                default:
                    return Attributes.DiameterNominal;
            }
        }
    }
}
