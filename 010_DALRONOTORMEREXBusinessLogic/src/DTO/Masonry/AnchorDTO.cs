/*
 * Holds one anchor selection: its classification, insert, attributes and installation data, plus
 * the plan positions of every anchor in the group. GetCoordinates replaces Coordinates with the
 * global anchor-hole points, and ComputeProperties then derives Centroid and the multi-row flags
 * from that list, so the two must be called in that order. SelectKc and GetDiameter read values
 * from Attributes, choosing them by Classification.AnchorGroupId. The copy constructor builds each
 * sub-object through its own copy constructor.
 */
namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.DataObjects.Product;
    using DALRONO.TORMEREX.BusinessLogic.Utility;
    using DALRONO.TORMEREX.Shared;
    using Points = DALRONO.TORMEREX.BusinessLogic.Utility.Points;
       

    public class AnchorDTO
    {
        public InstallationDTO Installation { get; set; } = new InstallationDTO();
        public AnchorDTO()
        {
            Classification = new AnchorClassificationDTO();
            Insert = new AnchorInsertDTO();
            Attributes = new AnchorAttributesDTO();
            Installation = new InstallationDTO();
        }

        /// <summary>
        /// Throws on a null source. The Coordinates list is new, but its elements are added as they
        /// are rather than passed through the PointXY constructor the way Centroid is.
        /// </summary>
        public AnchorDTO(AnchorDTO source) 
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            Classification = new AnchorClassificationDTO(source.Classification);
            Insert = new AnchorInsertDTO(source.Insert);
            Attributes = new AnchorAttributesDTO(source.Attributes);
            Installation = new InstallationDTO(source.Installation);
            HasInsert = source.HasInsert;
            CanContinueCalculations = source.CanContinueCalculations;
            Coordinates = new List<PointXY>();
            foreach (var coordinate in source.Coordinates)
            {
                Coordinates.Add(coordinate);
            }

            Centroid = new PointXY(source.Centroid);
            IsMultiRowX = source.IsMultiRowX;
            IsMultiRowY = source.IsMultiRowY;
            Kc = source.Kc;
        }

        public bool HasInsert { get; set; }
        

        public bool CanContinueCalculations { get; set; }

        public AnchorClassificationDTO Classification { get; set; }

        public AnchorAttributesDTO Attributes { get; set; }

        public AnchorInsertDTO Insert { get; set; }

        /// <summary>
        /// True only with two or more coordinates. A single anchor or an empty or null list counts
        /// as ungrouped.
        /// </summary>
        public bool Grouping
        {
            get { return Count > 1; }
        }

        /// <summary>
        /// Always derived from Coordinates: a null list reads as 0, and the empty setter discards
        /// any assigned value.
        /// </summary>
        public int Count
        {
            get
            {
                if (Coordinates == null)
                {
                    return 0;
                }
                else
                {
                    return Coordinates.Count;
                }
            }

            set { }
        }

        public List<PointXY> Coordinates { get; set; } = new List<PointXY>();

        public PointXY Centroid { get; set; }

        public bool IsMultiRowX { get; set; }

        public bool IsMultiRowY { get; set; }

        public double Kc { get; set; }

        public void GetCoordinates()
        {
            // Keeps only X and Y of each global anchor point and replaces the whole list, so
            // earlier edits to Coordinates are lost.
            Coordinates = Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Select<AnchorPoint, PointXY>((AnchorPoint points) => new PointXY()
            {
                X = points.X,
                Y = points.Y
            }).ToList<PointXY>();
        }
        public void ComputeProperties()
        {
            // Arithmetic mean of the points. For example, (0,0), (100,0) and (50,60) give a
            // centroid of (50,20). An empty list divides 0 by 0 and gives NaN, and a null list
            // makes Sum throw.
            double cX = Coordinates.Sum<PointXY>((PointXY coord) => coord.X) / Count;
            double cY = Coordinates.Sum<PointXY>((PointXY coord) => coord.Y) / Count;
            Centroid = new PointXY(cX, cY);

            IsMultiRowX = Points.IsMultiRow(Coordinates, TypesAxis.X);
            IsMultiRowY = Points.IsMultiRow(Coordinates, TypesAxis.Y);
        }

        /// <summary>
        /// Groups 1 and 2 return Kuc when ConcreteStateId is 2 and Kcr for any other id. Group 3
        /// ignores the concrete state and returns 24 when ToCurrentDesignUnit is 1, otherwise 10.
        /// Unknown groups return 0.0. The result is only returned and is not stored in Kc.
        /// </summary>
        public double SelectKc(int ConcreteStateId)
        {
            switch (Classification.AnchorGroupId)
            {
                case 1:
                    if (ConcreteStateId == 2)
                    {
                        return Attributes.Kuc;
                    }
                    return Attributes.Kcr;
                case 2:
                    if (ConcreteStateId == 2)
                    {
                        return Attributes.Kuc;
                    }
                    return Attributes.Kcr;
                case 3:
                    return Globals.Default.ToCurrentDesignUnit == 1 ? 24 : 10;
            }
            return 0.0;
        }

        /// <summary>
        /// Group 1 uses AnchorDiameter, group 2 and any unlisted group use DiameterNominal, and
        /// group 3 chooses between them by IsCastInPlaceBolts.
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
                    if (Classification.IsCastInPlaceBolts())
                    {
                        return Attributes.DiameterNominal;
                    }
                    else
                    {
                        return Attributes.AnchorDiameter;
                    }
                default:
                    return Attributes.DiameterNominal;
            }
        }
    }
}
