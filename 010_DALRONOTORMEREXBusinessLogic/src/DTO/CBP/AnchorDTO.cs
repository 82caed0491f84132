/*
 * Holds one anchor group's product data (classification, insert, attributes, installation) with
 * its hole layout, and derives group geometry and product-dependent values from them.
 * GetCoordinates fills Coordinates from the shared global hole data. ComputeProperties then
 * derives Centroid and the two multi-row flags from that list, so it needs Coordinates filled and
 * non-empty first. SelectKc and GetDiameter branch on Classification.AnchorGroupId to choose which
 * attribute supplies the value. The copy constructor builds each sub-object through its own copy
 * constructor and gives the copy a new coordinate list.
 */
using DALRONO.TORMEREX.BusinessLogic.DTO.CBP.DataObjects.Product;
using DALRONO.TORMEREX.BusinessLogic.Utility;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls.Primitives;
using Points = DALRONO.TORMEREX.BusinessLogic.Utility.Points;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP
{
    public class AnchorDTO
    {
        public AnchorDTO()
        {
            this.Classification = new DataObjects.Product.AnchorClassificationDTO();
            this.Insert = new AnchorInsertDTO();
            this.Attributes = new AnchorAttributesDTO();
            this.Installation = new InstallationDTO();
        }

        /// <summary>
        /// Throws ArgumentNullException for a null source. The coordinate list is new, so adding to
        /// or removing from the copy leaves the source list alone, but its elements are added as
        /// they are rather than through the PointXY copy constructor used for Centroid.
        /// </summary>
        public AnchorDTO(AnchorDTO source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            this.Classification = new AnchorClassificationDTO(source.Classification);
            this.Insert = new AnchorInsertDTO(source.Insert);
            this.Attributes = new AnchorAttributesDTO(source.Attributes);
            this.Installation = new InstallationDTO(source.Installation);
            this.HasInsert = source.HasInsert;
            this.CanContinueCalculations = source.CanContinueCalculations;

            this.Coordinates = new List<DALRONO.TORMEREX.Shared.PointXY>();
            foreach (var item in source.Coordinates)
            {
                this.Coordinates.Add(item);
            }

            this.Centroid = new PointXY(source.Centroid);
            this.IsMultiRowX = source.IsMultiRowX;
            this.IsMultiRowY = source.IsMultiRowY;
            this.Kc = source.Kc;
        }

        public bool HasInsert { get; set; }

        public bool CanContinueCalculations { get; set; }

        public AnchorClassificationDTO Classification { get; set; }
        public AnchorAttributesDTO Attributes { get; set; }
        public AnchorInsertDTO Insert { get; set; }
        /// <summary>
        /// True only with two or more coordinates: four holes give true, one hole false, and a null
        /// list gives Count 0 and so false.
        /// </summary>
        public bool Grouping { get { return Count > 1; } }

        /// <summary>
        /// Always derived from Coordinates; the setter discards whatever is assigned.
        /// </summary>
        public int Count
        {
            get
            {
                return Coordinates != null ? Coordinates.Count : 0;
            }
            set
            {
            }
        }

        public PointXY Centroid { get; set; }
        public bool IsMultiRowX { get; set; }
        public bool IsMultiRowY { get; set; }

        public double Kc { get; set; }


        public List<PointXY> Coordinates { get; set; } = new List<PointXY>();


        public InstallationDTO Installation { get; set; } = new InstallationDTO();

        /// <summary>
        /// Replaces the whole list with new PointXY values built from the X and Y of each entry in
        /// the global anchor point list; any earlier coordinates are dropped.
        /// </summary>
        public void GetCoordinates()
        {
            Coordinates = Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Select(points => new PointXY() { X = points.X, Y = points.Y }).ToList();
        }

        public void ComputeProperties()
        {
            // Centroid is the plain mean: holes (0,0), (100,0), (0,100) and (100,100) sum to 200
            // on each axis, and 200 / 4 gives (50, 50). An empty list gives 0 / 0, which is NaN in
            // double arithmetic.
            double x = Coordinates.Sum(coord => coord.X) / Count;
            double y = Coordinates.Sum(coord => coord.Y) / Count;
            Centroid = new PointXY(x, y);


            IsMultiRowX = Points.IsMultiRow(Coordinates, TypesAxis.X);
            IsMultiRowY = Points.IsMultiRow(Coordinates, TypesAxis.Y);
        }

        /// <summary>
        /// Hilti and BRATERIO return Kuc for uncracked concrete and Kcr for any other state id.
        /// Generic ignores the concrete state and returns 24 when the global design unit is
        /// imperial, else 10. Unknown groups return 0. The result is returned, not written to Kc.
        /// </summary>
        public double SelectKc(int ConcreteStateId)
        {
            switch (Classification.AnchorGroupId)
            {
                case (int)ManufacturersEnum.Hilti:

                    if (ConcreteStateId == (int)ConcreteState.Uncracked)
                    {
                        return Attributes.Kuc;
                    }
                    return Attributes.Kcr;
                case (int)ManufacturersEnum.BRATERIO:
                    if (ConcreteStateId == (int)ConcreteState.Uncracked)
                    {
                        return Attributes.Kuc;
                    }
                    return Attributes.Kcr;

                case (int)ManufacturersEnum.Generic:
                    if (Globals.Default.ToCurrentDesignUnit == (int)ConcreteLibrary.ConcreteStrengthDesignUnit.Imperial)
                    {
                        return (double)24;
                    }
                    return (double)10;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Hilti uses AnchorDiameter and BRATERIO uses DiameterNominal. Generic uses
        /// DiameterNominal only for cast-in-place bolts, and the default case uses DiameterNominal.
        /// </summary>
        public double GetDiameter()
        {
            switch (Classification.AnchorGroupId)
            {
                case (int)ManufacturersEnum.Hilti:
                    return this.Attributes.AnchorDiameter;
                case (int)ManufacturersEnum.BRATERIO:
                    return this.Attributes.DiameterNominal;
                // Generic anchors that are not cast-in-place bolts fall through to AnchorDiameter.
                case (int)ManufacturersEnum.Generic:
                    if (this.Classification.IsCastInPlaceBolts())
                    {
                        return this.Attributes.DiameterNominal;
                    }
                    return this.Attributes.AnchorDiameter;

                default:
                    return this.Attributes.DiameterNominal;
            }
        }
    }
}
