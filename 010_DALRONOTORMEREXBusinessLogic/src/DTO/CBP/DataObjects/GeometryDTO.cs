/*
 * Holds the geometry results for one anchor layout: spacings between anchors, distances from
 * anchors to the concrete member edges, and whether each anchor lies inside a base plate outline.
 * Each Compute method takes the anchor coordinates and replaces the matching properties. The
 * Validate methods read those stored results, so they must run after the matching Compute call:
 * ValidateSpacingD after ComputeSpacings, and ValidateEdgeDistances after ComputeEdgeDistances or
 * ComputeEdgeDistancesCEN. The copy constructor builds new lists, dictionaries and arrays, so a
 * copy can be recomputed without changing its source.
 */
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using static DALRONO.TORMEREX.Logging.Log;
using DALRONO.TORMEREX.Logging;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.DataObjects
{
    public class GeometryDTO
    {
        #region Class
        /// <summary>
        /// This class holds the information about the anchor spacings for the anchors. 
        /// </summary>
        public class AnchorSpacing_DesignAnalyticsDTO
        {
            public AnchorSpacing_DesignAnalyticsDTO() { } // Default Constructor expression

            /// <summary>
            /// Copies all six values field by field; a null source throws ArgumentNullException
            /// instead of producing an empty row.
            /// </summary>
            public AnchorSpacing_DesignAnalyticsDTO(AnchorSpacing_DesignAnalyticsDTO source) // Copy Constructor expression
            {
                if (source == null)
                {
                    throw new ArgumentNullException(nameof(source));
                }

                FromAnchor = source.FromAnchor;
                ToAnchor = source.ToAnchor;
                SpacingDistance = source.SpacingDistance;
                SpacingGreaterThanEdging = source.SpacingGreaterThanEdging;
                SpacingXValue = source.SpacingXValue;
                SpacingYValue = source.SpacingYValue;
            }


            public int FromAnchor { get; set; }
            public int ToAnchor { get; set; }
            public double SpacingDistance { get; set; }
            public bool SpacingGreaterThanEdging { get; set; }
            public double SpacingXValue { get; set; }
            public double SpacingYValue { get; set; }
        }

        /// <summary>
        /// One row per anchor and member edge, filled by ComputeEdgeDistances; despite its name,
        /// ToAnchor holds the edge, not a second anchor.
        /// </summary>
        public class EdgeSpacing_DesignAnalyticsDTO
        {
            public EdgeSpacing_DesignAnalyticsDTO() { } // Default Constructor expression

            /// <summary>
            /// Copies the four values; IsEdgeSpacingGreaterThanMinSpacing is copied but is never
            /// set by any method in this class.
            /// </summary>
            public EdgeSpacing_DesignAnalyticsDTO(EdgeSpacing_DesignAnalyticsDTO source) // Copy Constructor expression
            {
                if (source == null)
                {
                    throw new ArgumentNullException(nameof(source));
                }

                FromAnchor = source.FromAnchor;
                ToAnchor = source.ToAnchor;
                SpacingDistance = source.SpacingDistance;
                IsEdgeSpacingGreaterThanMinSpacing = source.IsEdgeSpacingGreaterThanMinSpacing;
            }

            public int FromAnchor { get; set; }
            public EdgeEnum ToAnchor { get; set; }
            public double SpacingDistance { get; set; }
            public bool IsEdgeSpacingGreaterThanMinSpacing { get; set; }
        }

        #endregion

        #region CTOR
        /// <summary>
        /// Builds new outer and inner collections, so changing a list in the copy does not change
        /// the source. A null source throws.
        /// </summary>
        public GeometryDTO(GeometryDTO source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }
            // When the source's analytics lists are null, the copy gets empty lists rather than
            // null; each row is copied through its own copy constructor.
            AnchorSpacings_DesignAnalytics = source.AnchorSpacings_DesignAnalytics != null ? source.AnchorSpacings_DesignAnalytics.Select(a => new AnchorSpacing_DesignAnalyticsDTO(a)).ToList() : new List<AnchorSpacing_DesignAnalyticsDTO>();
            EdgeSpacings_DesignAnalytics = source.EdgeSpacings_DesignAnalytics != null ? source.EdgeSpacings_DesignAnalytics.Select(e => new EdgeSpacing_DesignAnalyticsDTO(e)).ToList() : new List<EdgeSpacing_DesignAnalyticsDTO>();
            AnchorSpacingsD = source.AnchorSpacingsD.Select(a => new List<double>(a)).ToList();
            AnchorSpacingsX = source.AnchorSpacingsX.Select(a => new List<double>(a)).ToList();
            AnchorSpacingsY = source.AnchorSpacingsY.Select(a => new List<double>(a)).ToList();
            // The null-conditional operator keeps null as null here, because these lists stay null
            // until ComputeSpacingsArray runs.
            ASpacingsX = source.ASpacingsX?.Select(a => new List<double>(a)).ToList();
            ASpacingsY = source.ASpacingsY?.Select(a => new List<double>(a)).ToList();
            ASpacingsD = source.ASpacingsD?.Select(a => new List<double>(a)).ToList();
            ScaleFactor = source.ScaleFactor;
            // Clone on a double or bool array returns a new array with the same values, so later
            // writes to either copy stay separate. When the source array is null, the copy's array
            // also stays null.
            if (source.AnchorSpacingsMax != null)
            {
                AnchorSpacingsMax = (double[,])source.AnchorSpacingsMax.Clone();
            }
            if (source.ASpacingsValid != null)
            {
                ASpacingsValid = (bool[,])source.ASpacingsValid.Clone();
            }
            if (source.GroupIndex != null)
            {
                GroupIndex = (double[,])source.GroupIndex.Clone();
            }
            GroupSpacing = new List<double>(source.GroupSpacing);

            // Each anchor's edge dictionary is rebuilt, so the copy gets its own four key/value
            // pairs.
            AnchorMemberEdgeDistances = source.AnchorMemberEdgeDistances.Select(a => new Dictionary<EdgeEnum, double>(a)).ToList();
            AnchorFixtureEdgeDistances = source.AnchorFixtureEdgeDistances.Select(a => new List<double>(a)).ToList();
            IsAnchorOnPlate = source.IsAnchorOnPlate;
            AMEdgeDistanceMin = source.AMEdgeDistanceMin;
            CminGlobal = source.CminGlobal;
            SminGlobal = source.SminGlobal;
            IsAnchorSpacingValid = source.IsAnchorSpacingValid;
            groutStrength = source.groutStrength;
            SelectedStandoffType = source.SelectedStandoffType;
            Rotation = source.Rotation;
            CminDisp = source.CminDisp;
        }
        #endregion
        #region Entity

        /// <summary>
        /// These two lists are null after the parameterless constructor until ComputeSpacings or
        /// ComputeEdgeDistances assigns them.
        /// </summary>
        public List<AnchorSpacing_DesignAnalyticsDTO> AnchorSpacings_DesignAnalytics { get; set; }
        public List<EdgeSpacing_DesignAnalyticsDTO> EdgeSpacings_DesignAnalytics { get; set; }
        public List<List<double>> AnchorSpacingsD { get; set; } = new List<List<double>>();
        public List<List<double>> AnchorSpacingsX { get; set; } = new List<List<double>>();
        public List<List<double>> AnchorSpacingsY { get; set; } = new List<List<double>>();
        /// <summary>
        /// Upper-triangle matrices written by ComputeSpacingsArray; each is null until that method
        /// runs.
        /// </summary>
        public List<List<double>> ASpacingsX { get; set; }
        public List<List<double>> ASpacingsY { get; set; }
        public List<List<double>> ASpacingsD { get; set; }
        public double[,] AnchorSpacingsMax { get; set; }
        public bool[,] ASpacingsValid { get; set; }
        public double[,] GroupIndex { get; set; }
        /// <summary>
        /// A public field rather than a property, with a default of 1.0 that the copy constructor
        /// carries over.
        /// </summary>
        public double ScaleFactor = 1.0;
        public List<double> GroupSpacing { get; set; } = new List<double>();
        public List<Dictionary<EdgeEnum, double>> AnchorMemberEdgeDistances { get; set; } = new List<Dictionary<EdgeEnum, double>>();
        public List<List<double>> AnchorFixtureEdgeDistances { get; set; } = new List<List<double>>();
        public bool IsAnchorOnPlate { get; set; }
        /// <summary>
        /// The smallest of the four edge distances over all anchors; it stays positive infinity
        /// when there are no coordinates.
        /// </summary>
        public double AMEdgeDistanceMin { get; set; }
        /// <summary>
        /// Not computed in this class; it must be set before ValidateEdgeDistances(EdgeEnum), which
        /// compares every edge distance against it.
        /// </summary>
        public double CminGlobal { get; set; }
        /// <summary>
        /// Smallest centre-to-centre distance over all anchor pairs, set by ComputeSpacingsArray.
        /// </summary>
        public double SminGlobal { get; set; }
        public bool IsAnchorSpacingValid { get; set; }

        private double _groutStrength;
        public double groutStrength
        {
            get { return _groutStrength; }
            set
            {
                _groutStrength = value;
            }
        }
        private StandoffTypeDTO _selectedStandoffType;
        public StandoffTypeDTO SelectedStandoffType
        {
            get { return _selectedStandoffType; }
            set
            {
                _selectedStandoffType = value;
            }
        }
        public double Rotation { get; set; }

        /// <summary> This property stores the minimum displacement allowed in the X and Y direction </summary>
        public double CminDisp = 2.75;

        #endregion Entity
        #region Methods
        public GeometryDTO() { }
        public void Update()
        {
        }

        /// <summary>
        /// Builds full N by N matrices, one row per anchor, in input order. Anchor numbers are
        /// 1-based list positions. AnchorSpacingsD, AnchorSpacingsX and AnchorSpacingsY are reset
        /// first, so each call holds only the current layout.
        /// </summary>
        public void ComputeSpacings(List<PointXY> Coordinates)
        {
            double value;
            int slno, lpoint;
            // One analytics row is added for every ordered pair, including each anchor paired with
            // itself, so N anchors give N*N rows.
            List<AnchorSpacing_DesignAnalyticsDTO> _anchorSpacings_DesignAnalytics = new List<AnchorSpacing_DesignAnalyticsDTO>();
            AnchorSpacingsD = new List<List<double>>();
            AnchorSpacingsX = new List<List<double>>();
            AnchorSpacingsY = new List<List<double>>();
            foreach (PointXY fromPoint in Coordinates)
            {
                // IndexOf returns the first position equal to fromPoint, and adding 1 gives the
                // 1-based anchor number.
                slno = Coordinates.IndexOf(fromPoint) + 1;
                List<double> DLst = new List<double>();
                List<double> XLst = new List<double>();
                List<double> YLst = new List<double>();
                foreach (PointXY item in Coordinates)
                {
                    lpoint = Coordinates.IndexOf(item) + 1;
                    AnchorSpacing_DesignAnalyticsDTO anchorSpacing_DesignAnalytics = new AnchorSpacing_DesignAnalyticsDTO();
                    // When the two points coincide, both in the diagonal pairing and for two
                    // anchors at the same spot, the distance is 0 and the row's X and Y values
                    // keep their default of 0.
                    if (fromPoint.X == item.X && fromPoint.Y == item.Y)
                    {
                        value = 0.0;
                        DLst.Add(0.0);
                        XLst.Add(0.0);
                        YLst.Add(0.0);
                    }
                    else
                    {
                        // Euclidean distance. Example: from (0,0) to (3,4) gives D = 5, X = 3 and
                        // Y = 4, so for two anchors AnchorSpacingsD becomes [[0,5],[5,0]].
                        value = Math.Sqrt(Math.Pow((item.X - fromPoint.X), 2) + Math.Pow((item.Y - fromPoint.Y), 2));
                        DLst.Add(value);
                        XLst.Add(Math.Abs(item.X - fromPoint.X));
                        YLst.Add(Math.Abs(item.Y - fromPoint.Y));
                        anchorSpacing_DesignAnalytics.SpacingXValue = Math.Abs(item.X - fromPoint.X);
                        anchorSpacing_DesignAnalytics.SpacingYValue = Math.Abs(item.Y - fromPoint.Y);
                    }
                    anchorSpacing_DesignAnalytics.FromAnchor = slno;
                    anchorSpacing_DesignAnalytics.ToAnchor = lpoint;
                    anchorSpacing_DesignAnalytics.SpacingDistance = value;
                    _anchorSpacings_DesignAnalytics?.Add(anchorSpacing_DesignAnalytics);
                    // The property is pointed at the local list on every inner pass. With an empty
                    // coordinate list it is never assigned and keeps its previous value, while the
                    // three matrices become empty.
                    AnchorSpacings_DesignAnalytics = _anchorSpacings_DesignAnalytics;
                }

                AnchorSpacingsD.Add(DLst);
                AnchorSpacingsX.Add(XLst);
                AnchorSpacingsY.Add(YLst);
            }

        }
        /// <summary>
        /// Fills only the upper triangle (i &lt; j) of N by N matrices. The diagonal and lower half
        /// stay at 0 or false, so readers must index with the lower anchor number first.
        /// </summary>
        public void ComputeSpacingsArray(List<PointXY> Coordinates, double? ProductSpacingMin)
        {
            // A new zero-filled N by N array is converted to nested lists, so the loop below can
            // assign through [i][j] without adding rows.
            ASpacingsX = ConvertToListOfLists(new double[Coordinates.Count, Coordinates.Count]);
            ASpacingsY = ConvertToListOfLists(new double[Coordinates.Count, Coordinates.Count]);
            ASpacingsD = ConvertToListOfLists(new double[Coordinates.Count, Coordinates.Count]);
            AnchorSpacingsMax = new double[Coordinates.Count, Coordinates.Count];
            ASpacingsValid = new bool[Coordinates.Count, Coordinates.Count];
            // Starts at positive infinity so Math.Min takes the first pair's distance. With fewer
            // than two anchors no pair exists and it stays infinite.
            SminGlobal = double.PositiveInfinity;
            if (Coordinates.Count >= 2)
            {
                for (int i = 0; i < Coordinates.Count - 1; i++)
                {
                    for (int j = i + 1; j < Coordinates.Count; j++)
                    {
                        ASpacingsX[i][j] = Math.Abs(Coordinates[i].X - Coordinates[j].X);
                        ASpacingsY[i][j] = Math.Abs(Coordinates[i].Y - Coordinates[j].Y);
                        ASpacingsD[i][j] = Math.Sqrt(Math.Pow((Coordinates[j].X - Coordinates[i].X), 2) + Math.Pow((Coordinates[j].Y - Coordinates[i].Y), 2));
                        // When ProductSpacingMin is null, the lifted comparison is false and every
                        // pair is marked invalid. Example: (0,0) to (3,4) with a minimum of 4
                        // gives D = 5, so the pair is valid.
                        if (ASpacingsD[i][j] >= ProductSpacingMin)
                            ASpacingsValid[i, j] = true;
                        else
                            ASpacingsValid[i, j] = false;
                        SminGlobal = Math.Min(SminGlobal, ASpacingsD[i][j]);
                        // The larger of the two axis offsets; for the example pair this is max(3,
                        // 4) = 4.
                        AnchorSpacingsMax[i, j] = Math.Max(ASpacingsX[i][j], ASpacingsY[i][j]);
                    }
                }
            }

        }

        /// <summary> This Method calculates the edge distances from the anchors to the concrete limits </summary>
        public void ComputeEdgeDistances(List<PointXY> Coordinates, Dictionary<EdgeEnum, double> ConcreteLimits)
        {
            // The list is replaced on every call, so it holds one dictionary per anchor, in
            // coordinate order, for the current layout only.
            AnchorMemberEdgeDistances = new List<Dictionary<EdgeEnum, double>>();
            EdgeSpacing_DesignAnalyticsDTO ed;
            List<EdgeSpacing_DesignAnalyticsDTO> _edgeSpacings_DesignAnalytics = new List<EdgeSpacing_DesignAnalyticsDTO>();
            double YaP = double.PositiveInfinity;
            double XaP = double.PositiveInfinity;
            double YaM = double.PositiveInfinity;
            double XaM = double.PositiveInfinity;
            // Starts at infinity so the first anchor's smallest distance replaces it.
            AMEdgeDistanceMin = double.PositiveInfinity;

            foreach (PointXY coor in Coordinates)
            {
                // Each distance is the absolute gap to one limit, rounded to 2 decimals.
                // ConcreteLimits must contain the YP, XM, XP and YM keys, or the lookup throws.
                // Example: anchor (1,2) with XM = 0, XP = 10, YM = 0 and YP = 8 gives XM 1, XP 9,
                // YM 2 and YP 6.
                double YaP1 = Math.Round(Math.Abs(ConcreteLimits[EdgeEnum.YP] - coor.Y), 2);
                double XaM1 = Math.Round(Math.Abs(coor.X - ConcreteLimits[EdgeEnum.XM]), 2);
                double XaP1 = Math.Round(Math.Abs(ConcreteLimits[EdgeEnum.XP] - coor.X), 2);
                double YaM1 = Math.Round(Math.Abs(coor.Y - ConcreteLimits[EdgeEnum.YM]), 2);
                YaP = Math.Min(YaP, YaP1);
                XaP = Math.Min(XaP, XaP1);
                YaM = Math.Min(YaM, YaM1);
                XaM = Math.Min(XaM, XaM1);
                Dictionary<EdgeEnum, double> edist = new Dictionary<EdgeEnum, double>(4)
                {
                    { EdgeEnum.YP, YaP1 },
                    { EdgeEnum.XP, XaP1 },
                    { EdgeEnum.YM, YaM1 },
                    { EdgeEnum.XM, XaM1 }
                };
                // The anchor's nearest edge, here 1 for the example. It feeds the layout-wide
                // minimum in AMEdgeDistanceMin.
                double tempMin = edist.Min(E => E.Value);
                AMEdgeDistanceMin = Math.Min(tempMin, AMEdgeDistanceMin);
                AnchorMemberEdgeDistances.Add(edist);
                // Four rows per anchor, in the order XP, XM, YP, YM. A new object is created for
                // each row so the rows do not share one instance.
                ed = new EdgeSpacing_DesignAnalyticsDTO();
                ed.SpacingDistance = XaP1;
                ed.FromAnchor = Coordinates.IndexOf(coor) + 1;
                ed.ToAnchor = EdgeEnum.XP;
                _edgeSpacings_DesignAnalytics?.Add(ed);
                ed = new EdgeSpacing_DesignAnalyticsDTO();

                ed.SpacingDistance = XaM1;
                ed.FromAnchor = Coordinates.IndexOf(coor) + 1;
                ed.ToAnchor = EdgeEnum.XM;
                _edgeSpacings_DesignAnalytics?.Add(ed);
                ed = new EdgeSpacing_DesignAnalyticsDTO();

                ed.SpacingDistance = YaP1;
                ed.FromAnchor = Coordinates.IndexOf(coor) + 1;
                ed.ToAnchor = EdgeEnum.YP;
                _edgeSpacings_DesignAnalytics?.Add(ed);
                ed = new EdgeSpacing_DesignAnalyticsDTO();

                ed.SpacingDistance = YaM1;
                ed.FromAnchor = Coordinates.IndexOf(coor) + 1;
                ed.ToAnchor = EdgeEnum.YM;
                _edgeSpacings_DesignAnalytics?.Add(ed);

                // Assigned inside the loop, so with no coordinates the property keeps its previous
                // value.
                EdgeSpacings_DesignAnalytics = _edgeSpacings_DesignAnalytics;
            }
        }

        /// <summary> This Method calculates the edge distances from the anchors to the concrete limits For CEN</summary>
        public void ComputeEdgeDistancesCEN(List<PointXY> Coordinates, List<double> ConcreteLimits)
        {
            // Like ComputeEdgeDistances, but the limits come as a positional list whose first four
            // entries must exist, and values are not rounded.
            AnchorMemberEdgeDistances = new List<Dictionary<EdgeEnum, double>>();
            double YaP = double.PositiveInfinity;
            double XaP = double.PositiveInfinity;
            double YaM = double.PositiveInfinity;
            double XaM = double.PositiveInfinity;
            AMEdgeDistanceMin = double.PositiveInfinity;
            foreach (PointXY coor in Coordinates)
            {
                // Each key is filled from a fixed list index: YP from entry 3, XP from entry 2
                // against X, YM from entry 1 against Y, and XM from entry 0 against X, as built
                // into the dictionary below.
                double YaP1 = Math.Abs(ConcreteLimits[3] - coor.Y);
                double XaM1 = Math.Abs(ConcreteLimits[2] - coor.X);
                double XaP1 = Math.Abs(coor.Y - ConcreteLimits[1]);
                double YaM1 = Math.Abs(coor.X - ConcreteLimits[0]);
                YaP = Math.Min(YaP, YaP1);
                XaP = Math.Min(XaP, XaP1);
                YaM = Math.Min(YaM, YaM1);
                XaM = Math.Min(XaM, XaM1);
                Dictionary<EdgeEnum, double> edist = new Dictionary<EdgeEnum, double>(4)
                {
                    { EdgeEnum.YP, YaP1 },
                    { EdgeEnum.XP, XaM1 },
                    { EdgeEnum.YM, XaP1 },
                    { EdgeEnum.XM, YaM1 }
                };
                // The smallest of the anchor's four values updates AMEdgeDistanceMin, which stays
                // infinite for an empty coordinate list.
                double tempMin = edist.Min(E => E.Value);
                AMEdgeDistanceMin = Math.Min(tempMin, AMEdgeDistanceMin);
                AnchorMemberEdgeDistances.Add(edist);
            }
        }

        /// <summary> This method validates the Edge distance of the anchors </summary>
        public bool ValidateEdgeDistances(EdgeEnum edgeEnum, double? MinSpacing)
        {
            //added below condition to check the product edge distance
            if (AnchorMemberEdgeDistances.All(ac => ac[edgeEnum] >= MinSpacing))
            {
                // Reached when every anchor's distance on the given edge is at least MinSpacing,
                // and also when there are no anchors. A null MinSpacing makes each comparison
                // false, so any anchor leads to false. A dictionary without edgeEnum throws.
                return true;
            }
            return false;
        }

        /// <summary> This method validates the Edge distance of the anchors </summary>
        public bool ValidateEdgeDistances(EdgeEnum edgeEnum)
        {
            // Stops at the first anchor closer to the edge than CminGlobal. With no anchors the
            // result is true.
            foreach (var item in AnchorMemberEdgeDistances)
            {
                if (item[edgeEnum] < CminGlobal)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary> This method validates the spacing of the anchors </summary>
        public bool ValidateSpacingD(double? MinEdging)
        {
            // Only positive entries are checked, which skips the zero diagonal and coincident
            // anchors. Because a comparison with a null MinEdging is always false, a null minimum
            // returns true.
            foreach (var item in AnchorSpacingsD.SelectMany(a => a.Where(b => b > 0)).ToList())
            {
                if (item < MinEdging)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary> This method checks whether the anchors are on plate or not </summary>
        public List<bool> CheckAnchorsOnPlate(List<PointXY> TCoordinates, List<PointXY> BCoordinates)
        {
            // Returns one flag per anchor, in TCoordinates order, using an even-odd crossing test
            // against the segments joining consecutive BCoordinates points. It also appends
            // per-anchor segment distances to AnchorFixtureEdgeDistances, which is not cleared
            // first, so rows build up across calls.
            List<bool> lgch = new List<bool>();
            List<double> C1 = new List<double>();
            List<double> C2 = new List<double>();
            List<double> Slope1 = new List<double>();
            List<double> Slope2 = new List<double>();
            try
            {
                // One pass per segment from point i to point i+1, so Count-1 segments. With fewer
                // than two points nothing is computed, every anchor is reported false, and each
                // distance row is empty.
                for (int i = 0; i < BCoordinates.Count - 1; i++)
                {
                    int j;
                    if (i == BCoordinates.Count - 1)
                    { j = 0; }
                    else
                    { j = i + 1; }

                    //Calculating Slopes, Constants        
                    if (BCoordinates[j].Y == BCoordinates[i].Y)
                    {
                        Slope1.Add(0);
                        C1.Add(BCoordinates[i].X);
                    }
                    else
                    {
                        // Slope1 and C1 describe the segment as x = Slope1*y + C1; the C1
                        // expression simplifies to xi - yi*Slope1. A horizontal segment stores 0
                        // and xi, but the crossing test below never selects a horizontal segment.
                        Slope1.Add((BCoordinates[j].X - BCoordinates[i].X) / (BCoordinates[j].Y - BCoordinates[i].Y));
                        C1.Add(BCoordinates[i].X - (BCoordinates[i].Y * BCoordinates[j].X) / (BCoordinates[j].Y - BCoordinates[i].Y) + (BCoordinates[i].Y * BCoordinates[i].X) / (BCoordinates[j].Y - BCoordinates[i].Y));
                    }

                    if (BCoordinates[j].X == BCoordinates[i].X)
                    {
                        // Slope2 and C2 describe the line as y = Slope2*x + C2. A vertical segment
                        // has no such form, so the infinity marker tells the distance step to use
                        // C2 as its x position.
                        Slope2.Add(double.PositiveInfinity);
                        C2.Add(BCoordinates[i].X);
                    }
                    else
                    {
                        Slope2.Add((BCoordinates[j].Y - BCoordinates[i].Y) / (BCoordinates[j].X - BCoordinates[i].X));
                        C2.Add(BCoordinates[j].Y - Slope2[i] * BCoordinates[j].X);
                    }
                    j = i;
                }

                int a = 0;
                foreach (PointXY coordinate in TCoordinates)
                {
                    double d = double.PositiveInfinity;
                    // Starts as outside; each qualifying crossing flips it, so an odd number of
                    // crossings leaves it true.
                    lgch.Add(false);
                    double total;
                    List<double> TotalD = new List<double>();

                    for (int i = 0; i < BCoordinates.Count - 1; i++)
                    {
                        int j;
                        if (i == BCoordinates.Count - 1)
                        {
                            j = 0;
                        }
                        else
                        {
                            j = i + 1;
                        }

                        // The segment counts only if it straddles the anchor's Y, with one end
                        // strictly below and the other at or above. This half-open rule stops a
                        // vertex shared by two segments from being counted twice.
                        if ((BCoordinates[i].Y < coordinate.Y && BCoordinates[j].Y >= coordinate.Y) || (BCoordinates[j].Y < coordinate.Y && BCoordinates[i].Y >= coordinate.Y))
                        {
                            // The segment's X at the anchor's height lies left of the anchor, so a
                            // ray cast toward +X crosses it. Example: for a unit square, an anchor
                            // at (0.5,0.5) crosses only the left side, so it is inside.
                            if (coordinate.Y * Slope1[i] + C1[i] < coordinate.X)
                            {
                                lgch[a] = !lgch[a];
                            }
                        }

                        total = 0;
                        // Perpendicular distance from the anchor to the segment's infinite line,
                        // not to the finite segment. For a vertical line it is the horizontal gap;
                        // otherwise |m*x + c - y| / sqrt(m^2 + 1).
                        if (Slope2[i] == double.PositiveInfinity)
                        {
                            total = Math.Abs(coordinate.X - C2[i]);
                        }
                        else

                        {
                            total = Math.Abs(C2[i] + Slope2[i] * coordinate.X - coordinate.Y) / Math.Sqrt(Math.Pow(Slope2[i], 2) + 1);
                        }


                        // d is a running minimum, so each TotalD entry is the nearest distance
                        // over the segments seen so far, and the last entry is the overall
                        // nearest.
                        d = Math.Min(d, total);
                        TotalD.Add(d);
                    }
                    AnchorFixtureEdgeDistances.Add(TotalD);
                    a++;
                }
            }
            catch (Exception e)
            {

                // Any exception is logged and swallowed, so the returned flags, and the rows
                // already added to AnchorFixtureEdgeDistances, may cover only part of the anchors.
                WriteLog("Exception in function CheckAnchorsOnPlate:" + e.Message + e.StackTrace, LogType.ERROR);
            }


            return lgch;
        }

        /// <summary>
        /// Keeps the first point seen for each position, in input order. Two points count as the
        /// same when both coordinates match after rounding to 6 decimals.
        /// </summary>
        public List<PointXY> GetDistinctBasePlatePoints(List<PointXY> BCoordinates)
        {
            List<PointXY> distinctPoints = new List<PointXY>();
            foreach (PointXY item in BCoordinates)
            {
                var match = distinctPoints.Any(x => Math.Round(x.X, 6) == Math.Round(item.X, 6) && Math.Round(x.Y, 6) == Math.Round(item.Y, 6));
                // Each new point is added, stored as float, so precision beyond float is lost.
                PointXY np = new PointXY() { X = (float)Math.Round(item.X, 6), Y = (float)Math.Round(item.Y, 6) };
                if (!match)
                    distinctPoints.Add(np);
            }
            return distinctPoints;
        }

        /// <summary>
        /// Copies a 2-D array row by row into nested lists. Row i of the result is array[i,
        /// 0..cols-1], so [i][j] addresses the same cell as [i, j].
        /// </summary>
        private List<List<double>> ConvertToListOfLists(double[,] array)
        {
            List<List<double>> listOfLists = new List<List<double>>();

            for (int i = 0; i < array.GetLength(0); i++)
            {
                List<double> innerList = new List<double>();
                for (int j = 0; j < array.GetLength(1); j++)
                {
                    innerList.Add(array[i, j]);
                }
                listOfLists.Add(innerList);
            }
            return listOfLists;
        }
        #endregion Methods
    }
}
