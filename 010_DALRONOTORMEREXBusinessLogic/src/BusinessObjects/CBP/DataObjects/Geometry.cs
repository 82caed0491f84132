/*
 * Holds the geometry of an anchor layout: spacing between each pair of anchor points, each
 * anchor's distance to the four concrete member edges, and whether anchors lie inside a base-plate
 * outline. Callers pass anchor coordinates to ComputeSpacings or ComputeSpacingsArray and to
 * ComputeEdgeDistances or ComputeEdgeDistancesCEN. Those methods fill the public matrices, lists
 * and minimums that the Validate methods then read, so a compute call must come before its
 * matching validation. ComputeSpacings and ComputeEdgeDistances also build flat record lists of
 * the nested analytics types. The copy constructor rebuilds these collections so a copy can be
 * recomputed without changing the source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using System.Xml.Serialization;
using BusinessObjects;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects
{
    /// <summary>
    /// Implements the Geometry properties
    /// </summary>
    [Serializable]
    public class Geometry
    {
        private double _groutStrength;
        private StandoffType _selectedStandoffType;

        public Geometry()
        {

        }

        /// <summary>
        /// copy constructor
        /// </summary>
        /// <param name="source">The source object must be passed to constructor</param>
        public Geometry(Geometry source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            // Analytics record lists are rebuilt item by item through their copy constructors; a
            // null list in the source becomes an empty list here rather than staying null.
            this.AnchorSpacings_DesignAnalytics = source.AnchorSpacings_DesignAnalytics != null
                ? source.AnchorSpacings_DesignAnalytics.Select(a => new AnchorSpacing_DesignAnalytics(a)).ToList()
                : new List<AnchorSpacing_DesignAnalytics>();
            this.EdgeSpacings_DesignAnalytics = source.EdgeSpacings_DesignAnalytics != null
                ? source.EdgeSpacings_DesignAnalytics.Select(e => new EdgeSpacing_DesignAnalytics(e)).ToList()
                : new List<EdgeSpacing_DesignAnalytics>();
            // Each inner row is copied into a new list, so editing a row of the copy leaves the
            // source matrix unchanged.
            this.AnchorSpacingsD = source.AnchorSpacingsD.Select(a => new List<double>(a)).ToList();
            this.AnchorSpacingsX = source.AnchorSpacingsX.Select(a => new List<double>(a)).ToList();
            this.AnchorSpacingsY = source.AnchorSpacingsY.Select(a => new List<double>(a)).ToList();
            this.ASpacingsX = source.ASpacingsX.Select(a => new List<double>(a)).ToList();
            this.ASpacingsY = source.ASpacingsY.Select(a => new List<double>(a)).ToList();
            this.ASpacingsD = source.ASpacingsD.Select(a => new List<double>(a)).ToList();
            this.ScaleFactor = source.ScaleFactor;

            // Clone on these value-type arrays gives independent copies; null arrays stay null in
            // the copy.
            if (source.AnchorSpacingsMax != null)
                this.AnchorSpacingsMax = (double[,])source.AnchorSpacingsMax.Clone();

            if (source.ASpacingsValid != null)
                this.ASpacingsValid = (bool[,])source.ASpacingsValid.Clone();

            if (source.GroupIndex != null)
                this.GroupIndex = (double[,])source.GroupIndex.Clone();

            this.GroupSpacing = new List<double>(source.GroupSpacing);
            // Each per-anchor edge dictionary is copied into a new dictionary with the same keys
            // and values.
            this.AnchorMemberEdgeDistances = source.AnchorMemberEdgeDistances.Select(a => new Dictionary<EdgeEnum, double>(a)).ToList();
            this.AnchorFixtureEdgeDistances = source.AnchorFixtureEdgeDistances.Select(a => new List<double>(a)).ToList();
            this.IsAnchorOnPlate = source.IsAnchorOnPlate;
            this.AMEdgeDistanceMin = source.AMEdgeDistanceMin;
            this.CminGlobal = source.CminGlobal;
            this.SminGlobal = source.SminGlobal;
            this.IsAnchorSpacingValid = source.IsAnchorSpacingValid;
            this.groutStrength = source.groutStrength;
            this.SelectedStandoffType = source.SelectedStandoffType;
            this.Rotation = source.Rotation;
            this.CminDisp = source.CminDisp;
        }

        public List<AnchorSpacing_DesignAnalytics> AnchorSpacings_DesignAnalytics { get; set; }
        public List<EdgeSpacing_DesignAnalytics> EdgeSpacings_DesignAnalytics { get; set; }
        /// <summary>
        /// Square jagged matrices filled by ComputeSpacings: row i, column j holds the
        /// straight-line (D) or absolute X or Y offset between anchor i and anchor j, both 0-based,
        /// with zeros on the diagonal.
        /// </summary>
        public List<List<double>> AnchorSpacingsD { get; set; } = new List<List<double>>();
        public List<List<double>> AnchorSpacingsX { get; set; } = new List<List<double>>();
        public List<List<double>> AnchorSpacingsY { get; set; } = new List<List<double>>();
        /// <summary>
        /// Set by ComputeSpacingsArray as n-by-n matrices in which only the upper triangle (column
        /// greater than row) is filled; the diagonal and lower triangle stay zero.
        /// </summary>
        public List<List<double>> ASpacingsX { get; set; }
        public List<List<double>> ASpacingsY { get; set; }
        public List<List<double>> ASpacingsD { get; set; }
        /// <summary>
        /// XmlSerializer cannot write multidimensional arrays, so these matrices are excluded from
        /// XML serialization and are not restored when XML is read back.
        /// </summary>
        [XmlIgnore]
        public double[,] AnchorSpacingsMax { get; set; }
        [XmlIgnore]
        public bool[,] ASpacingsValid { get; set; }
        [XmlIgnore]
        public double[,] GroupIndex { get; set; }
        public double ScaleFactor = 1;
        public List<double> GroupSpacing { get; set; } = new List<double>();
        /// <summary>
        /// Excluded from XML serialization because XmlSerializer does not handle dictionaries; each
        /// entry maps the edges to one anchor's distances, in coordinate order.
        /// </summary>
        [XmlIgnore]
        public List<Dictionary<EdgeEnum, double>> AnchorMemberEdgeDistances { get; set; } = new List<Dictionary<EdgeEnum, double>>();
        /// <summary>
        /// One list per anchor, appended by CheckAnchorsOnPlate; that method never clears it, so
        /// repeated calls keep adding rows.
        /// </summary>
        public List<List<double>> AnchorFixtureEdgeDistances { get; set; } = new List<List<double>>();
        public bool IsAnchorOnPlate { get; set; }
        /// <summary>
        /// Smallest distance over all anchors and all four edges, set by either edge-distance
        /// method; positive infinity when no coordinates were given.
        /// </summary>
        public double AMEdgeDistanceMin { get; set; }
        /// <summary>
        /// Threshold read by the single-argument ValidateEdgeDistances; no method of this class
        /// computes it, so it must be assigned before that call.
        /// </summary>
        public double CminGlobal { get; set; }
        /// <summary>
        /// Set by ComputeSpacingsArray to the shortest pair distance, or positive infinity for
        /// fewer than two anchors.
        /// </summary>
        public double SminGlobal { get; set; }
        public bool IsAnchorSpacingValid { get; set; }
        public double groutStrength
        {
            get
            {
                return _groutStrength;
            }
            set
            {
                _groutStrength = value;
            }
        }
        public StandoffType SelectedStandoffType
        {
            get
            {
                return _selectedStandoffType;
            }
            set
            {
                _selectedStandoffType = value;
            }
        }
        public double Rotation { get; set; }
        public double CminDisp = 2.75;

        public void Update()
        {

        }

        /// <summary>
        /// Compares every ordered pair of anchors, including each anchor with itself, so n points
        /// give n rows of n values and n² analytics records. For points (0,0) and (3,4) the D rows
        /// are [0,5] and [5,0], the X rows [0,3] and [3,0], and the Y rows [0,4] and [4,0]. Rows
        /// are appended to the existing matrices rather than replacing them, so row i matches
        /// anchor i only if the matrices start empty.
        /// </summary>
        public void ComputeSpacings(List<PointXY> Coordinates)
        {
            double SpacingValue;
            int FromAnchorValue;
            int ToAnchorValue;
            List<AnchorSpacing_DesignAnalytics> AnchorSpacings_DesignAnalytics = new List<AnchorSpacing_DesignAnalytics>();
            foreach (PointXY FromPoint in Coordinates)
            {
                // Anchor numbers in the records are 1-based positions found with IndexOf, which
                // returns the first element that compares equal.
                FromAnchorValue = Coordinates.IndexOf(FromPoint) + 1;
                List<double> DList = new List<double>();
                List<double> XList = new List<double>();
                List<double> YList = new List<double>();
                foreach (PointXY ToPoint in Coordinates)
                {
                    ToAnchorValue = Coordinates.IndexOf(ToPoint) + 1;
                    AnchorSpacing_DesignAnalytics AnchorSpacingsDA = new AnchorSpacing_DesignAnalytics();
                    // Identical coordinates take this branch, not only the self pair, so two
                    // anchors on the same spot get zero spacing and their record keeps
                    // SpacingXValue and SpacingYValue at the default 0.
                    if (FromPoint.X == ToPoint.X && FromPoint.Y == ToPoint.Y)
                    {
                        SpacingValue = 0;
                        DList.Add(0);
                        XList.Add(0);
                        YList.Add(0);
                    }
                    else
                    {
                        SpacingValue = Math.Sqrt(Math.Pow((ToPoint.X - FromPoint.X), 2) + Math.Pow((ToPoint.Y - FromPoint.Y), 2));
                        DList.Add(SpacingValue);
                        XList.Add(Math.Abs(ToPoint.X - FromPoint.X));
                        YList.Add(Math.Abs(ToPoint.Y - FromPoint.Y));
                        AnchorSpacingsDA.SpacingXValue = Math.Abs(ToPoint.X - FromPoint.X);
                        AnchorSpacingsDA.SpacingYValue = Math.Abs(ToPoint.Y - FromPoint.Y);
                    }
                    AnchorSpacingsDA.FromAnchor = FromAnchorValue;
                    AnchorSpacingsDA.ToAnchor = ToAnchorValue;
                    AnchorSpacingsDA.SpacingDistance = SpacingValue;
                    if (AnchorSpacings_DesignAnalytics != null && AnchorSpacings_DesignAnalytics != null)
                    {
                        AnchorSpacings_DesignAnalytics.Add(AnchorSpacingsDA);
                    }
                    // The property points at the local list being filled, so after the loops it
                    // holds every record from this call and earlier records are gone; with no
                    // coordinates it keeps its previous value.
                    this.AnchorSpacings_DesignAnalytics = AnchorSpacings_DesignAnalytics;
                }
                AnchorSpacingsD.Add(DList);
                AnchorSpacingsX.Add(XList);
                AnchorSpacingsY.Add(YList);
            }
        }

        /// <summary>
        /// Rebuilds all five matrices at n-by-n on every call, then fills only pairs with i less
        /// than j. For (0,0) and (3,4) with ProductSpacingMin 4: D[0][1] is 5, so
        /// ASpacingsValid[0,1] is true, AnchorSpacingsMax[0,1] is max(3,4) = 4 and SminGlobal
        /// becomes 5.
        /// </summary>
        public void ComputeSpacingsArray(List<PointXY> Coordinates, double? ProductSpacingMin)
        {
            // ConvertToListOfLists turns a new zero-filled array into jagged lists so the cells
            // below can be assigned by index.
            ASpacingsX = ConvertToListOfLists(new double[Coordinates.Count(), Coordinates.Count()]);
            ASpacingsY = ConvertToListOfLists(new double[Coordinates.Count(), Coordinates.Count()]);
            ASpacingsD = ConvertToListOfLists(new double[Coordinates.Count(), Coordinates.Count()]);
            AnchorSpacingsMax = new double[Coordinates.Count(), Coordinates.Count()];
            ASpacingsValid = new bool[Coordinates.Count(), Coordinates.Count()];
            // Starts at infinity so the first pair sets it; with fewer than two anchors it stays
            // infinity.
            SminGlobal = double.PositiveInfinity;
            if (Coordinates.Count() >= 2)
            {
                for (int i = 0; i < Coordinates.Count() - 1; i++)
                {
                    for (int j = i + 1; j < Coordinates.Count(); j++)
                    {
                        ASpacingsX[i][j] = Math.Abs(Coordinates[i].X - Coordinates[j].X);
                        ASpacingsY[i][j] = Math.Abs(Coordinates[i].Y - Coordinates[j].Y);
                        ASpacingsD[i][j] = Math.Sqrt((Math.Pow(((Coordinates[j].X - Coordinates[i].X)), 2) + Math.Pow(((Coordinates[j].Y - Coordinates[i].Y)), 2)));
                        // Comparing a double with a null nullable double yields false, so a null
                        // minimum marks every pair invalid.
                        if (ASpacingsD[i][j] >= ProductSpacingMin)
                        {
                            ASpacingsValid[i, j] = true;
                        }
                        else
                        {
                            ASpacingsValid[i, j] = false;
                        }
                        SminGlobal = Math.Min(SminGlobal, ASpacingsD[i][j]);
                        AnchorSpacingsMax[i, j] = Math.Max(ASpacingsX[i][j], ASpacingsY[i][j]);
                    }
                }
            }
        }

        /// <summary>
        /// ConcreteLimits must contain the YP, XM, XP and YM keys, or the indexer throws; YP and YM
        /// are edge coordinates compared with an anchor's Y, and XP and XM with its X.
        /// </summary>
        public void ComputeEdgeDistances(List<PointXY> Coordinates, Dictionary<EdgeEnum, double> ConcreteLimits)
        {
            AnchorMemberEdgeDistances = new List<Dictionary<EdgeEnum, double>>();
            EdgeSpacing_DesignAnalytics EdgeSpacings_DesignAnalytics;
            List<EdgeSpacing_DesignAnalytics> EdgeSpacingsANAnalytics = new List<EdgeSpacing_DesignAnalytics>();

            double UEdgeDistance = double.PositiveInfinity;
            double REdgeDistance = double.PositiveInfinity;
            double BEdgeDistance = double.PositiveInfinity;
            double LEdgeDistance = double.PositiveInfinity;
            AMEdgeDistanceMin = double.PositiveInfinity;
            foreach (PointXY point in Coordinates)
            {
                // Distances are absolute and rounded to two decimals before any minimum is taken.
                // With XM 0, XP 10, YM 0, YP 8 and an anchor at (2,3): YP gives 5, XM 2, XP 8 and
                // YM 3, so this anchor's minimum is 2.
                double UMract = Math.Round(Math.Abs(ConcreteLimits[EdgeEnum.YP] - point.Y), 2);
                double LMract = Math.Round(Math.Abs(point.X - ConcreteLimits[EdgeEnum.XM]), 2);
                double RMract = Math.Round(Math.Abs(ConcreteLimits[EdgeEnum.XP] - point.X), 2);
                double BMract = Math.Round(Math.Abs(point.Y - ConcreteLimits[EdgeEnum.YM]), 2);

                UEdgeDistance = Math.Min(UEdgeDistance, UMract);
                REdgeDistance = Math.Min(REdgeDistance, RMract);
                BEdgeDistance = Math.Min(BEdgeDistance, BMract);
                LEdgeDistance = Math.Min(LEdgeDistance, LMract);

                Dictionary<EdgeEnum, double> Edist = new Dictionary<EdgeEnum, double>
                {
                    { EdgeEnum.YP, UMract },
                    { EdgeEnum.XP, RMract },
                    { EdgeEnum.YM, BMract },
                    { EdgeEnum.XM, LMract }
                };
                // The per-anchor minimum folds into AMEdgeDistanceMin, giving the smallest
                // distance from any anchor to any edge.
                double LocCminDisp = Edist.Min(E => E.Value);
                AMEdgeDistanceMin = Math.Min(LocCminDisp, AMEdgeDistanceMin);
                AnchorMemberEdgeDistances.Add(Edist);

                // Four records are added per anchor, in the order XP, XM, YP, YM; ToAnchor holds
                // the edge, not a second anchor.
                EdgeSpacings_DesignAnalytics = new EdgeSpacing_DesignAnalytics();
                EdgeSpacings_DesignAnalytics.SpacingDistance = RMract;
                EdgeSpacings_DesignAnalytics.FromAnchor = Coordinates.IndexOf(point) + 1;
                EdgeSpacings_DesignAnalytics.ToAnchor = EdgeEnum.XP;
                if (EdgeSpacingsANAnalytics != null)
                {
                    EdgeSpacingsANAnalytics.Add(EdgeSpacings_DesignAnalytics);
                }

                EdgeSpacings_DesignAnalytics = new EdgeSpacing_DesignAnalytics();
                EdgeSpacings_DesignAnalytics.SpacingDistance = LMract;
                EdgeSpacings_DesignAnalytics.FromAnchor = Coordinates.IndexOf(point) + 1;
                EdgeSpacings_DesignAnalytics.ToAnchor = EdgeEnum.XM;
                if (EdgeSpacingsANAnalytics != null)
                {
                    EdgeSpacingsANAnalytics.Add(EdgeSpacings_DesignAnalytics);
                }

                EdgeSpacings_DesignAnalytics = new EdgeSpacing_DesignAnalytics();
                EdgeSpacings_DesignAnalytics.SpacingDistance = UMract;
                EdgeSpacings_DesignAnalytics.FromAnchor = Coordinates.IndexOf(point) + 1;
                EdgeSpacings_DesignAnalytics.ToAnchor = EdgeEnum.YP;
                if (EdgeSpacingsANAnalytics != null)
                {
                    EdgeSpacingsANAnalytics.Add(EdgeSpacings_DesignAnalytics);
                }

                EdgeSpacings_DesignAnalytics = new EdgeSpacing_DesignAnalytics();
                EdgeSpacings_DesignAnalytics.SpacingDistance = BMract;
                EdgeSpacings_DesignAnalytics.FromAnchor = Coordinates.IndexOf(point) + 1;
                EdgeSpacings_DesignAnalytics.ToAnchor = EdgeEnum.YM;
                if (EdgeSpacingsANAnalytics != null)
                {
                    EdgeSpacingsANAnalytics.Add(EdgeSpacings_DesignAnalytics);
                }
                // Assigned inside the loop, so with no coordinates the previous
                // EdgeSpacings_DesignAnalytics list is kept while AMEdgeDistanceMin is reset to
                // infinity.
                this.EdgeSpacings_DesignAnalytics = EdgeSpacingsANAnalytics;
            }
        }

        /// <summary>
        /// Computes the same per-anchor distances as ComputeEdgeDistances, but from a positional
        /// list: index 0 is the XM limit, 1 YM, 2 XP and 3 YP, so the list needs at least four
        /// entries. Values are not rounded, and no analytics records are built.
        /// </summary>
        public void ComputeEdgeDistancesCEN(List<PointXY> Coordinates, List<double> ConcreteLimits)
        {
            AnchorMemberEdgeDistances = new List<Dictionary<EdgeEnum, double>>();

            double UEdgeDistance = double.PositiveInfinity;
            double REdgeDistance = double.PositiveInfinity;
            double BEdgeDistance = double.PositiveInfinity;
            double LEdgeDistance = double.PositiveInfinity;
            AMEdgeDistanceMin = double.PositiveInfinity;
            foreach (PointXY point in Coordinates)
            {
                // Measure edge distances
                double UMract = Math.Abs(ConcreteLimits[3] - point.Y);
                double RMract = Math.Abs(ConcreteLimits[2] - point.X);
                double BMract = Math.Abs(point.Y - ConcreteLimits[1]);
                double LMract = Math.Abs(point.X - ConcreteLimits[0]);

                UEdgeDistance = Math.Min(UEdgeDistance, UMract);
                REdgeDistance = Math.Min(REdgeDistance, RMract);
                BEdgeDistance = Math.Min(BEdgeDistance, BMract);
                LEdgeDistance = Math.Min(LEdgeDistance, LMract);

                Dictionary<EdgeEnum, double> Edist = new Dictionary<EdgeEnum, double>
                {
                    { EdgeEnum.YP, UMract },
                    { EdgeEnum.XP, RMract },
                    { EdgeEnum.YM, BMract },
                    { EdgeEnum.XM, LMract }
                };
                double LocCminDisp = Edist.Min(E => E.Value);
                AMEdgeDistanceMin = Math.Min(LocCminDisp, AMEdgeDistanceMin);

                // Add the edge distances dictionary to the List container
                AnchorMemberEdgeDistances.Add(Edist);
            }
        }

        /// <summary>
        /// Returns true only if every anchor's distance to the given edge is at least MinSpacing;
        /// with no anchors All returns true, and a null MinSpacing makes each comparison false, so
        /// any anchor fails. Both edge-distance methods add only the YP, XP, YM and XM keys, so
        /// edgeEnum must be one of these.
        /// </summary>
        public bool ValidateEdgeDistances(EdgeEnum edgeEnum, double? MinSpacing)
        {
            if (AnchorMemberEdgeDistances.All(ac => ac[edgeEnum] >= MinSpacing))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Runs the same test against CminGlobal instead of a passed minimum and stops at the first
        /// anchor below it; no anchors means true.
        /// </summary>
        public bool ValidateEdgeDistances(EdgeEnum edgeEnum)
        {
            foreach (var edgeDistances in AnchorMemberEdgeDistances)
            {
                if (edgeDistances[edgeEnum] < CminGlobal)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Reads AnchorSpacingsD from ComputeSpacings and drops zero entries, which removes the
        /// diagonal and any coincident anchors from the check. A null MinEdging makes each
        /// less-than comparison false, so the method then returns true.
        /// </summary>
        public bool ValidateSpacingD(double? MinEdging)
        {
            List<double> ValidSpacingD = AnchorSpacingsD.SelectMany(a => a.Where(b => b > 0)).ToList();
            foreach (var spacingD in ValidSpacingD)
            {
                if (spacingD < MinEdging)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Tests each anchor in TCoordinates against the outline whose vertices are BCoordinates,
        /// using ray casting for inside or outside and the perpendicular distance to each edge's
        /// line. The first loop stores per-edge line data in lists indexed by edge, and the second
        /// loop reads them by the same index.
        /// </summary>
        public List<bool> CheckAnchorsOnPlate(List<PointXY> TCoordinates, List<PointXY> BCoordinates)
        {
            List<bool> AnchorOnPlate = new List<bool>();
            List<double> Slope = new List<double>();
            List<double> InvSlope = new List<double>();
            List<double> XIntercept = new List<double>();
            List<double> ClosestLineIntercept = new List<double>();
            try
            {
                // The bound keeps i below Count minus 1, so j is always i+1 and the closing edge
                // from last vertex to first is used only when the list repeats its first vertex at
                // the end.
                for (int i = 0; i < BCoordinates.Count() - 1; i++)
                {
                    int j;
                    if (i == BCoordinates.Count() - 1)
                    {
                        j = 0;
                    }
                    else
                    {
                        j = i + 1;
                    }
                    // InvSlope is dx/dy and XIntercept is the x where the edge's line meets y = 0
                    // (Xi minus Yi times InvSlope), so the line's x at height y is y*InvSlope +
                    // XIntercept. Horizontal edges store 0 and Xi and never pass the crossing test
                    // below.
                    if (BCoordinates[j].Y == BCoordinates[i].Y)
                    {
                        InvSlope.Add(0);
                        XIntercept.Add(BCoordinates[i].X);
                    }
                    else
                    {
                        InvSlope.Add((BCoordinates[j].X - BCoordinates[i].X) / (BCoordinates[j].Y - BCoordinates[i].Y));
                        XIntercept.Add(BCoordinates[i].X - BCoordinates[i].Y * BCoordinates[j].X / (BCoordinates[j].Y - BCoordinates[i].Y) + BCoordinates[i].Y * BCoordinates[i].X / (BCoordinates[j].Y - BCoordinates[i].Y));
                    }

                    // Slope is dy/dx and ClosestLineIntercept is the y-intercept, used in the
                    // distance formula; vertical edges store infinity as a marker and keep their X
                    // value instead.
                    if (BCoordinates[j].X == BCoordinates[i].X)
                    {
                        Slope.Add(double.PositiveInfinity);
                        ClosestLineIntercept.Add(BCoordinates[i].X);
                    }
                    else
                    {
                        Slope.Add((BCoordinates[j].Y - BCoordinates[i].Y) / (BCoordinates[j].X - BCoordinates[i].X));
                        ClosestLineIntercept.Add(BCoordinates[j].Y - Slope[i] * BCoordinates[j].X);
                    }
                }

                int Count = 0;
                List<double> Distance;
                foreach (PointXY Coordinate in TCoordinates)
                {
                    double ClosestDistance = double.PositiveInfinity;
                    // Each anchor starts outside and is flipped once for each edge crossed by a
                    // ray running left from it, so an odd number of crossings leaves it inside.
                    AnchorOnPlate.Add(false);
                    double CurrentDistance;
                    Distance = new List<double>();
                    for (int i = 0; i < BCoordinates.Count() - 1; i++)
                    {
                        int j;
                        if (i == BCoordinates.Count() - 1)
                        {
                            j = 0;
                        }
                        else
                        {
                            j = i + 1;
                        }
                        // The edge must straddle the anchor's height, with one end strictly below
                        // and the other at or above, and must cross that height left of the
                        // anchor. For the outline (0,0),(4,0),(4,4),(0,4),(0,0) and anchor (1,1),
                        // only the edge from (0,4) to (0,0) qualifies, crossing at x 0, so the
                        // anchor ends inside.
                        if ((BCoordinates[i].Y < Coordinate.Y && BCoordinates[j].Y >= Coordinate.Y ||
                        BCoordinates[j].Y < Coordinate.Y && BCoordinates[i].Y >= Coordinate.Y) &&
                        Coordinate.Y * InvSlope[i] + XIntercept[i] < Coordinate.X)
                        {
                            AnchorOnPlate[Count] = !AnchorOnPlate[Count];
                        }

                        CurrentDistance = 0;
                        // The distance is to the infinite line through the edge, not to the
                        // segment, so it can be shorter than the true distance to the outline.
                        if (Slope[i] == double.PositiveInfinity)
                        {
                            CurrentDistance = Math.Abs(Coordinate.X - ClosestLineIntercept[i]);
                        }
                        else
                        {
                            CurrentDistance = Math.Abs(ClosestLineIntercept[i] + Slope[i] * Coordinate.X - Coordinate.Y) / Math.Sqrt(Math.Pow(Slope[i], 2) + 1);
                        }

                        ClosestDistance = Math.Min(ClosestDistance, CurrentDistance);
                        // The running minimum is added after every edge, so the list has one entry
                        // per edge and its last entry is the closest edge distance.
                        Distance.Add(ClosestDistance);
                    }

                    AnchorFixtureEdgeDistances.Add(Distance);
                    Count += 1;
                }
            }
            catch (Exception ex)
            {
                // On any exception the error is logged and the partly built list is returned, so
                // it can have fewer entries than TCoordinates.
                Log.WriteLog("Exception in function CheckAnchorsOnPlate:" + ex.Message + ex.StackTrace, LogType.ERROR);
            }

            return AnchorOnPlate;
        }

        /// <summary>
        /// Keeps the first point of each group that matches to six decimals in both X and Y, in
        /// input order, and stores the rounded values cast to float.
        /// </summary>
        public List<PointXY> GetDistinctBasePlatePoints(List<PointXY> BCoordinates)
        {
            List<PointXY> distinctList = new List<PointXY>();
            foreach (PointXY item in BCoordinates)
            {
                bool exists = distinctList.Any(x => Math.Round(x.X, 6) == Math.Round(item.X, 6) && Math.Round(x.Y, 6) == Math.Round(item.Y, 6));

                PointXY newItem = new PointXY()
                {
                    X = (float)Math.Round(item.X, 6),
                    Y = (float)Math.Round(item.Y, 6),
                };
                if (!exists)
                {
                    distinctList.Add(newItem);
                }
            }
            return distinctList;
        }

        /// <summary>
        /// Copies a rectangular array row by row into jagged lists of the same shape.
        /// </summary>
        private List<List<double>> ConvertToListOfLists(double[,] array)
        {
            List<List<double>> result = new List<List<double>>();

            for (int row = 0; row < array.GetLength(0); row++)
            {
                List<double> rowList = new List<double>();
                for (int col = 0; col < array.GetLength(1); col++)
                {
                    rowList.Add(array[row, col]);
                }
                result.Add(rowList);
            }

            return result;
        }

        /// <summary>
        /// Record of one ordered anchor pair from ComputeSpacings, with 1-based anchor numbers;
        /// SpacingGreaterThanEdging is copied but never set in this class.
        /// </summary>
        [Serializable]
        public class AnchorSpacing_DesignAnalytics
        {
            public AnchorSpacing_DesignAnalytics()
            {

            }
            /// <summary>
            /// Field-by-field copy used by the Geometry copy constructor; a null source throws.
            /// </summary>
            public AnchorSpacing_DesignAnalytics(AnchorSpacing_DesignAnalytics source)
            {
                if (source == null)
                {
                    throw new ArgumentNullException("source");
                }

                this.FromAnchor = source.FromAnchor;
                this.ToAnchor = source.ToAnchor;
                this.SpacingDistance = source.SpacingDistance;
                this.SpacingGreaterThanEdging = source.SpacingGreaterThanEdging;
                this.SpacingXValue = source.SpacingXValue;
                this.SpacingYValue = source.SpacingYValue;
            }
            public int FromAnchor { get; set; }
            public int ToAnchor { get; set; }
            public double SpacingDistance { get; set; }
            public bool SpacingGreaterThanEdging { get; set; }
            public double SpacingXValue { get; set; }
            public double SpacingYValue { get; set; }

        }
        /// <summary>
        /// Record of one anchor-to-edge distance from ComputeEdgeDistances, where FromAnchor is the
        /// 1-based anchor number and ToAnchor names the edge.
        /// </summary>
        [Serializable]
        public class EdgeSpacing_DesignAnalytics
        {
            public EdgeSpacing_DesignAnalytics()
            {

            }
            public EdgeSpacing_DesignAnalytics(EdgeSpacing_DesignAnalytics source)
            {
                if (source == null)
                {
                    throw new ArgumentNullException("source");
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

    }
}
