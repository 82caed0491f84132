/*
 * Holds one anchor design's product data (classification, insert, attributes, installation)
 * together with the plan positions of its anchors and values derived from those positions.
 * GetCoordinates fills Coordinates from the shared global plate-and-anchor hole data.
 * ComputeProperties must run after it, because it derives Centroid and the multi-row flags from
 * those points. SelectKc and GetDiameter choose a value by Classification.AnchorGroupId, so both
 * need Classification and Attributes to be set, which both constructors do.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices.ComTypes;
using System.Xml.Linq;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP
{
    [Serializable]
    public class Anchor
    {
        /// <summary>
        /// Creates empty product sub-objects so SelectKc and GetDiameter can read Classification
        /// and Attributes without null checks; Centroid stays null until ComputeProperties or a
        /// copy sets it.
        /// </summary>
        public Anchor() 
        {
            Classification = new BusinessObjects.CBP.DataObjects.Product.AnchorClassification();
            Insert = new BusinessObjects.CBP.DataObjects.Product.AnchorInsert();
            Attributes = new BusinessObjects.CBP.DataObjects.Product.AnchorAttributes();
            Installation = new DataObjects.Product.Installation();
        }

        /// <summary>
        /// Copies another anchor: the product sub-objects and Centroid go through their own copy
        /// constructors, while Coordinates is rebuilt as a new list holding the source's points as
        /// they are, so adding or removing points on the copy leaves the source list untouched.
        /// </summary>
        public Anchor(Anchor source) 
        {
            if (source == null)
                throw new ArgumentNullException(nameof(source));

            Classification = new BusinessObjects.CBP.DataObjects.Product.AnchorClassification(source.Classification);
            Insert = new BusinessObjects.CBP.DataObjects.Product.AnchorInsert(source.Insert);
            Attributes = new BusinessObjects.CBP.DataObjects.Product.AnchorAttributes(source.Attributes);
            Installation = new DataObjects.Product.Installation(source.Installation);
            HasInsert = source.HasInsert;
            CanContinueCalculations = source.CanContinueCalculations;
            Coordinates = new List<Shared.PointXY>();
            foreach(var point in source.Coordinates)
            {
                Coordinates.Add(point);
            }
            Centroid = new Shared.PointXY(source.Centroid);
            IsMultiRowX = source.IsMultiRowX;
            IsMultiRowY = source.IsMultiRowY;
            Kc = source.Kc;
        }

        #region Properties

        public bool HasInsert { get; set; }

        public bool CanContinueCalculations { get; set; }

        public BusinessObjects.CBP.DataObjects.Product.AnchorClassification Classification
        {
            get;
            set;
        }

        public BusinessObjects.CBP.DataObjects.Product.AnchorAttributes Attributes
        {
            get;
            set;
        }

        public List<Shared.PointXY> Coordinates { get; set; } = new List<Shared.PointXY>();

        public DataObjects.Product.Installation Installation { get; set; } = new BusinessObjects.CBP.DataObjects.Product.Installation();

        public BusinessObjects.CBP.DataObjects.Product.AnchorInsert Insert { get; set; }

        /// <summary>
        /// True only for more than one anchor point, e.g. one point gives false and two or more
        /// give true.
        /// </summary>
        public bool Grouping
        {
            get
            {
                return Count > 1;
            }
        }

        /// <summary>
        /// Always derived from Coordinates, returning 0 when the list is null; assigning a value
        /// changes nothing.
        /// </summary>
        public int Count 
        { 
            get
            {
                if (Coordinates == null)
                    return 0;
                return Coordinates.Count;
            }
            set {}
        }

        public Shared.PointXY Centroid { get; set; }

        public bool IsMultiRowX { get; set; }

        public bool IsMultiRowY { get; set; }

        public double Kc { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Replaces Coordinates with new PointXY objects built from the X and Y of the global hole
        /// data's anchor points, skipping null entries; if any link in that chain is null the
        /// result is an empty list rather than null, so Count reads 0.
        /// </summary>
        public void GetCoordinates()
        {
            if (Shared.Globals.Default?.PlateAndAnchorData?.holeData?.listAnchorPoints != null)
            {
                Coordinates = Shared.Globals.Default?.PlateAndAnchorData?.holeData?.listAnchorPoints
                           .Where(points =>points != null)
                           .Select(points => new Shared.PointXY
                           {
                               X = points.X,
                               Y = points.Y
                           }).ToList();
            }
            else
            {
                Coordinates = new List<Shared.PointXY>();
            }
        }
        /// <summary>
        /// Averages the points for the centroid, e.g. (0,0), (4,0) and (4,2) give (8/3, 2/3) ≈
        /// (2.667, 0.667); call after Coordinates is filled, because with no points both sums are 0
        /// and 0.0/0 gives a NaN centroid.
        /// </summary>
        public void ComputeProperties()
        {
            double centroidX = Coordinates.Sum(coord => coord.X) / Count;
            double centroidY = Coordinates.Sum(coord => coord.Y) / Count;
            Centroid = new Shared.PointXY(centroidX, centroidY);
            IsMultiRowX = Utility.Points.IsMultiRow(Coordinates, Shared.TypesAxis.X);
            IsMultiRowY = Utility.Points.IsMultiRow(Coordinates, Shared.TypesAxis.Y);
        }

        /// <summary>
        /// Groups 1 and 2 take Kuc when ConcreteStateId is 2 and Kcr for any other id, group 3
        /// takes a fixed 24.0 in imperial units and 10.0 otherwise, and any other group gives 0.0.
        /// </summary>
        public double SelectKc(int ConcreteStateId)
        {
            switch (Classification.AnchorGroupId)
            {
                case 1:
                if(ConcreteStateId == 2)
                    {
                        return Attributes.Kuc;
                    }
                else
                {
                        return Attributes.Kcr;
                }
                case 2:
                    if (ConcreteStateId == 2)
                    {
                        return Attributes.Kuc;
                    }
                    else
                    {
                        return Attributes.Kcr;
                    }
                case 3:
                    if (Shared.Globals.Default.ToCurrentDesignUnit == Codes.DesignUnit.Imperial)
                    {
                        return 24.0;
                    }
                    else
                    {
                        return 10.0;
                    }
                default:
                    return 0.0;
            }
        }

        /// <summary>
        /// Group 1 uses AnchorDiameter, group 2 and unknown groups use DiameterNominal, and group 3
        /// uses DiameterNominal for cast-in-place bolts and AnchorDiameter for everything else.
        /// </summary>
        public double GetDiameter()
        {
            switch (Classification.AnchorGroupId)
            {
                case 1:
                    return Attributes.AnchorDiameter;
                case 2:
                    return Attributes.DiameterNominal;
                case 3:
                    return Classification.IsCastInPlaceBolts() ?
                        Attributes.DiameterNominal : Attributes.AnchorDiameter;
                default:
                    return Attributes.DiameterNominal;
            }
        }
        #endregion
    }
}
