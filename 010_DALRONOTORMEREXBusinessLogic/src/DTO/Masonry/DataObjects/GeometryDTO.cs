/*
 * Computes and stores the plane geometry of an anchor layout: spacings between anchor pairs, each
 * anchor's distances to the four member edges, and each anchor's inside/outside status and
 * distances relative to a fixture outline. ComputeSpacings fills the full AnchorSpacingsD/X/Y
 * matrices and their report rows, ComputeSpacingsArray fills the upper-triangle ASpacings
 * matrices, validity flags and SminGlobal, and ComputeEdgeDistances or ComputeEdgeDistancesCEN
 * fills AnchorMemberEdgeDistances and AMEdgeDistanceMin. The validation methods only read those
 * results, so the matching compute method must run first on the same coordinates.
 * CheckAnchorsOnPlate runs a ray-crossing test against the outline and appends to
 * AnchorFixtureEdgeDistances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using LogType = DALRONO.TORMEREX.Logging.LogType;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.DataObjects
{
    public class GeometryDTO
    {
        public GeometryDTO(GeometryDTO source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            // The copy constructor makes deep copies of the lists and arrays, so the copy can be
            // changed without touching the source. The AnchorSpacings lists on the source must not
            // be null, or Select throws; null ASpacings lists stay null in the copy.
            AnchorSpacings_DesignAnalytics = source.AnchorSpacings_DesignAnalytics != null ? source.AnchorSpacings_DesignAnalytics.Select(a => new AnchorSpacing_DesignAnalyticsDTO(a)).ToList()
                : new List<AnchorSpacing_DesignAnalyticsDTO>();
            // Unlike the spacing matrices, a null EdgeSpacings list on the source becomes an empty
            // list in the copy rather than throwing.
            EdgeSpacings_DesignAnalytics = source.EdgeSpacings_DesignAnalytics != null ? source.EdgeSpacings_DesignAnalytics.Select(e => new EdgeSpacing_DesignAnalyticsDTO(e)).ToList() : new List<EdgeSpacing_DesignAnalyticsDTO>();
            AnchorSpacingsD = source.AnchorSpacingsD.Select(a => new List<double>(a)).ToList();
            AnchorSpacingsX = source.AnchorSpacingsX.Select(a => new List<double>(a)).ToList();
            AnchorSpacingsY = source.AnchorSpacingsY.Select(a => new List<double>(a)).ToList();
            ASpacingsX = source.ASpacingsX?.Select(a => new List<double>(a)).ToList();
            ASpacingsY = source.ASpacingsY?.Select(a => new List<double>(a)).ToList();
            ASpacingsD = source.ASpacingsD?.Select(a => new List<double>(a)).ToList();
            ScaleFactor = source.ScaleFactor;
            if (source.AnchorSpacingsMax != null)
            {
                // Clone on an array of doubles or bools copies every value, so the copy's matrices
                // are independent; a null array on the source leaves the copy's array null.
                this.AnchorSpacingsMax = (double[,])source.AnchorSpacingsMax.Clone();
            }
            if (source.ASpacingsValid != null)
            {
                this.ASpacingsValid = (bool[,])source.ASpacingsValid.Clone();
            }
            if (source.GroupIndex != null)
            {
                this.GroupIndex = (double[,])source.GroupIndex.Clone();
            }
            // GroupSpacing, AnchorMemberEdgeDistances and AnchorFixtureEdgeDistances on the source
            // must not be null, or this constructor throws.
            this.GroupSpacing = new List<double>(source.GroupSpacing);
            // Each per-anchor dictionary is copied, so changing one anchor's edge distances in the
            // copy does not reach the source.
            AnchorMemberEdgeDistances = source.AnchorMemberEdgeDistances.Select(a => new Dictionary<EdgeEnum, double>(a)).ToList();
            AnchorFixtureEdgeDistances = source.AnchorFixtureEdgeDistances.Select(a => new List<double>(a)).ToList();
            IsAnchorOnPlate = source.IsAnchorOnPlate;
            AMEdgeDistanceMin = source.AMEdgeDistanceMin;
            CminGlobal = source.CminGlobal;
            this.SminGlobal = source.SminGlobal;
            IsAnchorSpacingValid = source.IsAnchorSpacingValid;
            groutStrength = source.groutStrength;
            SelectedStandoffType = source.SelectedStandoffType;
            Rotation = source.Rotation;
            CminDisp = source.CminDisp;
        }

        #region "Variable Declarations"
        private double _groutStrength;
        #endregion
        #region "Class Properties"

        private StandoffTypeDTO _selectedStandoffType;
        /// <summary>
        /// Report rows filled by ComputeSpacings, one per ordered anchor pair, including each
        /// anchor paired with itself; null on an instance made with the empty constructor.
        /// </summary>
        public List<AnchorSpacing_DesignAnalyticsDTO> AnchorSpacings_DesignAnalytics
        {
            get;
            set;
        }
        /// <summary>
        /// Report rows filled by ComputeEdgeDistances, four per anchor; null on an instance made
        /// with the empty constructor.
        /// </summary>
        public List<EdgeSpacing_DesignAnalyticsDTO> EdgeSpacings_DesignAnalytics { get; set; }

        /// <summary>
        /// Full n-by-n matrices from ComputeSpacings: row i, column j holds the spacing between
        /// anchors at positions i and j, so each matrix is symmetric with a zero diagonal.
        /// ValidateSpacingD reads the D matrix.
        /// </summary>
        public List<List<double>> AnchorSpacingsD { get; set; } = new List<List<double>>();
        public List<List<double>> AnchorSpacingsX { get; set; } = new List<List<double>>();
        public List<List<double>> AnchorSpacingsY { get; set; } = new List<List<double>>();

        /// <summary>
        /// Filled by ComputeSpacingsArray, and null until it runs; only cells with row &lt; column
        /// hold values, the rest stay zero.
        /// </summary>
        public List<List<double>> ASpacingsX { get; set; }
        public List<List<double>> ASpacingsY { get; set; }
        public List<List<double>> ASpacingsD { get; set; }
        /// <summary>
        /// Per pair, the larger of the X and Y spacings, upper triangle only, filled alongside
        /// ASpacingsValid by ComputeSpacingsArray.
        /// </summary>
        public double[,] AnchorSpacingsMax { get; set; }
        public bool[,] ASpacingsValid { get; set; }
        public double[,] GroupIndex { get; set; }

        public double ScaleFactor = 1.0;

        public List<double> GroupSpacing { get; set; } = new List<double>();
        /// <summary>
        /// One dictionary per anchor in coordinate order, each keyed by the four member edges,
        /// written by either edge-distance method.
        /// </summary>
        public List<Dictionary<EdgeEnum, double>> AnchorMemberEdgeDistances { get; set; } = new List<Dictionary<EdgeEnum, double>>();
        /// <summary>
        /// One row per tested anchor from CheckAnchorsOnPlate; rows are appended, so repeated calls
        /// keep adding rows.
        /// </summary>
        public List<List<double>> AnchorFixtureEdgeDistances { get; set; } = new List<List<double>>();
        public bool IsAnchorOnPlate { get; set; }
        /// <summary>
        /// Smallest distance from any anchor to any member edge; positive infinity when the last
        /// computation had no anchors.
        /// </summary>
        public double AMEdgeDistanceMin { get; set; }
        /// <summary>
        /// Threshold for the single-argument ValidateEdgeDistances; no method here assigns it, so
        /// it comes from a caller or the copy constructor and defaults to zero.
        /// </summary>
        public double CminGlobal { get; set; }
        /// <summary>
        /// Smallest pair distance from ComputeSpacingsArray; stays positive infinity when there are
        /// fewer than two anchors.
        /// </summary>
        public double SminGlobal { get; set; }

        public bool IsAnchorSpacingValid { get; set; }
        public double groutStrength
        {
            get { return _groutStrength; }
            set { _groutStrength = value; }
        }
        public StandoffTypeDTO SelectedStandoffType
        {
            get { return _selectedStandoffType; }
            set { _selectedStandoffType = value; }
        }

        public double Rotation { get; set; }

        public double CminDisp = 2.75;
        #endregion
        #region "Class Events"

        /// <summary>
        /// Empty Constructor for the DTO
        /// </summary>
        public GeometryDTO()
        {

        }

        #endregion
        #region "Class Functions"

        public void Update()
        {


        }

        /// <summary>
        /// Function to compute distances between anchors
        /// </summary>
        /// <param name="Coordinates"></param>
        public void ComputeSpacings(List<PointXY> Coordinates)
        {
            double distance = 0.0;
            int fromindex;
            int toindex;
            List<AnchorSpacing_DesignAnalyticsDTO> designAnalytics = new List<AnchorSpacing_DesignAnalyticsDTO>();
            AnchorSpacingsD = new List<List<double>>();
            AnchorSpacingsX = new List<List<double>>();
            AnchorSpacingsY = new List<List<double>>();

            foreach (var fromAnchor in Coordinates)
            {
                // IndexOf returns the first position whose element is equal, so anchor numbers are
                // 1-based and two equal points in the list get the same number; each call also
                // scans the list.
                fromindex = Coordinates.IndexOf(fromAnchor) + 1;
                List<double> spacingsD = new List<double>();
                List<double> spacingsX = new List<double>();
                List<double> spacingsY = new List<double>();
                foreach (var toAnchor in Coordinates)
                {
                    toindex = Coordinates.IndexOf(toAnchor) + 1;
                    var analytics = new AnchorSpacing_DesignAnalyticsDTO();
                    // Coordinates are compared exactly; the diagonal and any anchors at the same
                    // position get zero in all three matrices, and their report row keeps
                    // SpacingXValue and SpacingYValue at the default zero.
                    if (fromAnchor.X == toAnchor.X && fromAnchor.Y == toAnchor.Y)
                    {
                        distance = 0.0;
                        spacingsD.Add(0);
                        spacingsX.Add(0);
                        spacingsY.Add(0);
                    }
                    else
                    {
                        // For anchors (0,0) and (3,4): X spacing 3, Y spacing 4, distance 5,
                        // giving D = [[0,5],[5,0]] and report rows (1,1,0), (1,2,5), (2,1,5),
                        // (2,2,0).
                        distance = Math.Sqrt(Math.Pow((toAnchor.X - fromAnchor.X), 2) + Math.Pow((toAnchor.Y - fromAnchor.Y), 2));
                        spacingsD.Add(distance);// Calculate the distance using Pythagorean theorem
                        spacingsX.Add(Math.Abs(toAnchor.X - fromAnchor.X));
                        spacingsY.Add(Math.Abs(toAnchor.Y - fromAnchor.Y));

                        analytics.SpacingXValue = Math.Abs(toAnchor.X - fromAnchor.X);
                        analytics.SpacingYValue = Math.Abs(toAnchor.Y - fromAnchor.Y);
                    }
                    analytics.FromAnchor = fromindex;
                    analytics.ToAnchor = toindex;
                    analytics.SpacingDistance = distance;

                    if (designAnalytics != null)
                    {
                        designAnalytics.Add(analytics);
                    }
                    // The property is pointed at the same growing list on every inner pass; with
                    // an empty coordinate list the loop never runs and the property keeps its
                    // earlier value while the matrices are reset.
                    AnchorSpacings_DesignAnalytics = designAnalytics;
                }
                // Rows are appended to lists that are reset at the start of this method, so each
                // call holds only the current n-by-n block.
                AnchorSpacingsD.Add(spacingsD);
                AnchorSpacingsX.Add(spacingsX);
                AnchorSpacingsY.Add(spacingsY);
            }

        }

        /// <summary>
        /// New Function to compute distances between anchors
        /// </summary>
        /// <param name="Coordinates"></param>
        public void ComputeSpacingsArray(List<PointXY> Coordinates, double? ProductSpacingMin)
        {
            // ConvertToListOfLists turns a fresh n-by-n array into n rows of n zeros, so the loop
            // below can index rows and columns directly.
            ASpacingsX = ConvertToListOfLists(new double[Coordinates.Count, Coordinates.Count]);
            ASpacingsY = ConvertToListOfLists(new double[Coordinates.Count, Coordinates.Count]);
            ASpacingsD = ConvertToListOfLists(new double[Coordinates.Count, Coordinates.Count]);

            AnchorSpacingsMax = new double[Coordinates.Count, Coordinates.Count];
            ASpacingsValid = new bool[Coordinates.Count, Coordinates.Count];
            // Starting at positive infinity lets Math.Min take the first real spacing, and leaves
            // infinity when no pair exists.
            SminGlobal = double.PositiveInfinity;

            if (Coordinates.Count >= 2)
            {
                // Only pairs with row < column are visited, so each unordered pair is computed
                // once; the diagonal and lower triangle stay zero and false.
                for (int fromindex = 0; fromindex < Coordinates.Count - 1; fromindex++)
                {

                    for (int toindex = fromindex + 1; toindex < Coordinates.Count; toindex++)
                    {
                        ASpacingsX[fromindex][toindex] = Math.Abs(Coordinates[fromindex].X - Coordinates[toindex].X);
                        ASpacingsY[fromindex][toindex] = Math.Abs(Coordinates[fromindex].Y - Coordinates[toindex].Y);
                        ASpacingsD[fromindex][toindex] = Math.Sqrt(Math.Pow((Coordinates[toindex].X - Coordinates[fromindex].X), 2) + Math.Pow((Coordinates[toindex].Y - Coordinates[fromindex].Y), 2));
                        // The comparison with a nullable minimum is false when ProductSpacingMin
                        // is null, so every pair is then marked invalid.
                        if (ASpacingsD[fromindex][toindex] >= ProductSpacingMin)
                        {
                            ASpacingsValid[fromindex, toindex] = true;
                        }
                        else
                        {
                            ASpacingsValid[fromindex, toindex] = false;
                        }
                        SminGlobal = Math.Min(SminGlobal, ASpacingsD[fromindex][toindex]);

                        // For anchors (0,0), (3,4), (6,0) with minimum 4.5: pairs (0,1) and (1,2)
                        // give distance 5 and max 4, pair (0,2) gives distance 6 and max 6, all
                        // are valid and SminGlobal becomes 5.
                        AnchorSpacingsMax[fromindex, toindex] = Math.Max(ASpacingsX[fromindex][toindex], ASpacingsY[fromindex][toindex]);
                    }
                }
            }

        }

        /// <summary>
        /// Function to compute edge distances between anchors and concrete edges
        /// </summary>
        /// <param name="Coordinates"></param>
        /// <param name="ConcreteLimits"></param>
        public void ComputeEdgeDistances(List<PointXY> Coordinates, Dictionary<EdgeEnum, double> ConcreteLimits)
        {
            AnchorMemberEdgeDistances = new List<Dictionary<EdgeEnum, double>>();
            EdgeSpacing_DesignAnalyticsDTO edgeAnalytics;
            List<EdgeSpacing_DesignAnalyticsDTO> designAnalytics = new List<EdgeSpacing_DesignAnalyticsDTO>();


            // Positive infinity lets the first anchor's minimum win and remains when the list is
            // empty.
            AMEdgeDistanceMin = double.PositiveInfinity;


            foreach (var item in Coordinates)
            {
                // ConcreteLimits must hold the YP, XM, XP and YM keys, or the lookup throws.
                // Absolute values keep distances positive even for an anchor outside the limits,
                // and each is rounded to two decimals.
                double cy = Math.Round(Math.Abs(ConcreteLimits[EdgeEnum.YP] - item.Y), 2);
                double cxm = Math.Round(Math.Abs(item.X - ConcreteLimits[EdgeEnum.XM]), 2);
                double cxp = Math.Round(Math.Abs(ConcreteLimits[EdgeEnum.XP] - item.X), 2);
                double cym = Math.Round(Math.Abs(item.Y - ConcreteLimits[EdgeEnum.YM]), 2);

                Dictionary<EdgeEnum, double> minDistances = new Dictionary<EdgeEnum, double>
                {
                    { EdgeEnum.YP, cy },
                    { EdgeEnum.XP, cxp },
                    { EdgeEnum.YM, cym },
                    { EdgeEnum.XM, cxm }
                };
                // With limits XM 0, XP 10, YM 0, YP 8 and an anchor at (2,3): XM 2, XP 8, YM 3, YP
                // 5, so this anchor's minimum is 2.
                var CminMem = minDistances.Min(E => E.Value);
                AMEdgeDistanceMin = Math.Min(CminMem, AMEdgeDistanceMin);

                AnchorMemberEdgeDistances.Add(minDistances);

                // Each anchor adds four report rows, always in the order XP, XM, YP, YM, and each
                // row is a new object.
                edgeAnalytics = new EdgeSpacing_DesignAnalyticsDTO();
                edgeAnalytics.SpacingDistance = cxp;
                // The anchor number is 1-based, found with IndexOf, so equal points share the
                // lower number.
                edgeAnalytics.FromAnchor = Coordinates.IndexOf(item) + 1;
                edgeAnalytics.ToAnchor = EdgeEnum.XP;

                if (designAnalytics != null)
                {
                    designAnalytics.Add(edgeAnalytics);
                }

                edgeAnalytics = new EdgeSpacing_DesignAnalyticsDTO();

                edgeAnalytics.SpacingDistance = cxm;
                edgeAnalytics.FromAnchor = Coordinates.IndexOf(item) + 1;
                edgeAnalytics.ToAnchor = EdgeEnum.XM;

                if (designAnalytics != null)
                {
                    designAnalytics.Add(edgeAnalytics);
                }
                edgeAnalytics = new EdgeSpacing_DesignAnalyticsDTO();
                edgeAnalytics.SpacingDistance = cy;
                edgeAnalytics.FromAnchor = Coordinates.IndexOf(item) + 1;
                edgeAnalytics.ToAnchor = EdgeEnum.YP;

                if (designAnalytics != null)
                {
                    designAnalytics.Add(edgeAnalytics);
                }
                edgeAnalytics = new EdgeSpacing_DesignAnalyticsDTO();
                edgeAnalytics.SpacingDistance = cym;
                edgeAnalytics.FromAnchor = Coordinates.IndexOf(item) + 1;
                edgeAnalytics.ToAnchor = EdgeEnum.YM;

                if (designAnalytics != null)
                {
                    designAnalytics.Add(edgeAnalytics);
                }
                // Reassigned once per anchor; with no anchors it keeps its earlier value while the
                // distance dictionaries are reset.
                EdgeSpacings_DesignAnalytics = designAnalytics;
            }
        }
        /// <summary>
        /// Function to compute edge distances between anchors and concrete edges from a list of limits
        /// </summary>
        /// <param name="Coordinates"></param>
        /// <param name="ConcreteLimits"></param>
        public void ComputeEdgeDistancesCEN(List<PointXY> Coordinates, List<double> ConcreteLimits)
        {
            // Does the same work as ComputeEdgeDistances, but adds no report rows and does not
            // round.
            AnchorMemberEdgeDistances = new List<Dictionary<EdgeEnum, double>>();

            AMEdgeDistanceMin = double.PositiveInfinity;

            foreach (var item in Coordinates)
            {
                // The list is read by position: index 0 is the XM limit, 1 is YM, 2 is XP and 3 is
                // YP, so it needs at least four entries.
                double cy = Math.Abs(ConcreteLimits[3] - item.Y);
                double cxp = Math.Abs(ConcreteLimits[2] - item.X);
                double cym = Math.Abs(item.Y - ConcreteLimits[1]);
                double cxm = Math.Abs(item.X - ConcreteLimits[0]);

                Dictionary<EdgeEnum, double> minDistances = new Dictionary<EdgeEnum, double>
                {
                    { EdgeEnum.YP, cy },
                    { EdgeEnum.XP, cxp },
                    { EdgeEnum.YM, cym },
                    { EdgeEnum.XM, cxm }
                };
                var CminMem = minDistances.Min(E => E.Value);

                AMEdgeDistanceMin = Math.Min(CminMem, AMEdgeDistanceMin);

                AnchorMemberEdgeDistances.Add(minDistances);

            }
        }
        /// <summary>
        /// Validate EdgeDistances
        /// </summary>
        /// <param name="edgeEnum"></param>
        /// <returns></returns>
        public bool ValidateEdgeDistances(EdgeEnum edgeEnum, double? MinSpacing)
        {
            // All is true for an empty list. When MinSpacing is null every comparison is false, so
            // the result is false unless there are no anchors. Each dictionary must contain
            // edgeEnum.
            if (AnchorMemberEdgeDistances.All(ac => ac[edgeEnum] >= MinSpacing))
                return true;
            else
                return false;
        }

        public bool ValidateEdgeDistances(EdgeEnum edgeEnum)
        {
            foreach (var E in AnchorMemberEdgeDistances)
            {
                // With CminGlobal left at its default zero, every non-negative distance passes; an
                // empty list returns true.
                if (E[edgeEnum] < CminGlobal)
                    return false;
            }
            return true;
        }


        /// <summary>
        /// Validate Spacing
        /// </summary>
        /// <param name="MinEdging"></param>
        /// <returns></returns>
        public bool ValidateSpacingD(double? MinEdging)
        {

            // Reads AnchorSpacingsD from ComputeSpacings, not ASpacingsD. Dropping zero values
            // removes the diagonal and any coincident anchors, so those never fail; each pair is
            // checked twice, once in each direction.
            List<double> filteredValues = AnchorSpacingsD
                    .SelectMany(a => a.Where(b => b > 0))
                    .ToList();
            foreach (var E in filteredValues)
            {
                // A null MinEdging makes this comparison false for every value, so the method then
                // returns true.
                if (E < MinEdging)
                    return false;
            }
            return true;
        }


        /// <summary>
        /// Function To Check Point is Inside or Outside the Plate
        /// </summary>
        /// <param name="TCoordinates"></param>
        /// <param name="BCoordinates"></param>

        public List<bool> CheckAnchorsOnPlate(List<PointXY> TCoordinates, List<PointXY> BCoordinates)
        {
            // FPB gets one entry per tested anchor, in TCoordinates order, true when the
            // ray-crossing count below is odd.
            List<bool> FPB = new List<bool>();
            List<double> mlist = new List<double>();
            List<double> clist = new List<double>();
            List<double> _Vmlist = new List<double>();
            List<double> _VClist = new List<double>();

            try
            {

                double distmin;
                int j;

                int i = 0;
                // The loop stops at Count - 2, so j is always i + 1 and each edge joins
                // consecutive points; the outline is closed only when its last point repeats the
                // first. With fewer than two points there are no edges, every anchor reads false
                // and its distance row is empty.
                for (; i < BCoordinates.Count - 1; i++)
                {

                    if (i == BCoordinates.Count - 1)
                    {
                        j = 0;
                    }
                    else
                    {
                        j = i + 1;
                    }

                    // These lists describe each edge as x = m*y + c, used for the crossing test; a
                    // horizontal edge gets slope 0 and its X as the intercept.
                    if (BCoordinates[j].Y == BCoordinates[i].Y)
                    {
                        _Vmlist.Add(0);
                        _VClist.Add(BCoordinates[i].X);
                    }
                    else
                    {
                        _Vmlist.Add((BCoordinates[j].X - BCoordinates[i].X) / (BCoordinates[j].Y - BCoordinates[i].Y));
                        // The intercept simplifies to Xi - Yi*(Xj - Xi)/(Yj - Yi), the X at which
                        // the edge's line meets y = 0.
                        _VClist.Add((BCoordinates[i].X - BCoordinates[i].Y * BCoordinates[j].X / (BCoordinates[j].Y - BCoordinates[i].Y)) + (BCoordinates[i].Y * BCoordinates[i].X / (BCoordinates[j].Y - BCoordinates[i].Y)));
                    }

                    // These lists describe each edge as y = m*x + c for the distance step; a
                    // vertical edge is marked with slope positive infinity and keeps its X in
                    // clist.
                    if (BCoordinates[j].X == BCoordinates[i].X)
                    {
                        mlist.Add(double.PositiveInfinity);
                        clist.Add(BCoordinates[i].X);
                    }
                    else
                    {
                        mlist.Add((BCoordinates[j].Y - BCoordinates[i].Y) / (BCoordinates[j].X - BCoordinates[i].X));
                        clist.Add(BCoordinates[j].Y - mlist[i] * BCoordinates[j].X);
                    }
                    j = i;

                }

                int index = 0;
                foreach (PointXY p in TCoordinates)
                {
                    distmin = double.PositiveInfinity;
                    FPB.Add(false);
                    {
                        double dist;

                        List<double> VDist = new List<double>();
                        i = 0;
                        for (; i < BCoordinates.Count - 1; i++)
                        {
                            if (i == BCoordinates.Count - 1)
                            {
                                j = 0;
                            }
                            else
                            {
                                j = i + 1;
                            }

                            // The edge must straddle the point's height, counting its lower end as
                            // below and its upper end as on or above, so a vertex shared by two
                            // edges is counted once and horizontal edges never count.
                            if ((BCoordinates[i].Y < p.Y && BCoordinates[j].Y >= p.Y) ^ (BCoordinates[j].Y < p.Y && BCoordinates[i].Y >= p.Y))
                            {
                                // A crossing left of the anchor toggles its flag. For the outline
                                // (0,0), (4,0), (4,4), (0,4), (0,0) and anchor (1,2), only the
                                // edge along x = 0 crosses left of it, so the flag ends true.
                                if (p.Y * _Vmlist[i] + _VClist[i] < p.X)
                                {
                                    FPB[index] = !FPB[index];
                                }
                            }
                            dist = 0.0;
                            if (mlist[i] == double.PositiveInfinity)
                            {
                                dist = Math.Abs(p.X - clist[i]);
                            }
                            else
                            {
                                // This is the perpendicular distance to the infinite line through
                                // the edge, not to the segment.
                                dist = Math.Abs(clist[i] + mlist[i] * p.X - p.Y) / Math.Sqrt(Math.Pow(mlist[i], 2) + 1);
                            }
                            distmin = Math.Min(distmin, dist);

                            // Each entry is the running minimum up to this edge, so the last entry
                            // is the smallest distance. For the square example above the row is
                            // [2, 2, 2, 1].
                            VDist.Add(distmin);

                        }
                        AnchorFixtureEdgeDistances.Add(VDist);
                        index++;
                    }
                }
            }
            catch (Exception ex)
            {

                // An exception is logged and not rethrown; the flags built so far are still
                // returned.
                Log.WriteLog("Exception in function CheckAnchorsOnPlate:" + ex.Message + ex.StackTrace, LogType.PermanentStack);
            }
            return FPB;
        }
        /// <summary>
        /// Function to get Plate Points
        /// </summary>
        /// <param name="BCoordinates"></param>

        public List<PointXY> GetDistinctBasePlatePoints(List<PointXY> BCoordinates)
        {
            List<PointXY> Coordinates = new List<PointXY>();
            foreach (PointXY item in BCoordinates)
            {
                var QueryPoint = Coordinates.FirstOrDefault(x => Math.Round(x.X, 6) == Math.Round(item.X, 6) && Math.Round(x.Y, 6) == Math.Round(item.Y, 6));
                // Each input point adds one point, in input order, rounded to six decimals and
                // stored as float.
                PointXY B = new PointXY
                {
                    X = (float)Math.Round(item.X, 6),
                    Y = (float)Math.Round(item.Y, 6)
                };
                Coordinates.Add(B);
            }

            return Coordinates;
        }

        /// <summary>
        /// Copies a two-dimensional array row by row into nested lists of the same shape.
        /// </summary>
        private List<List<double>> ConvertToListOfLists(double[,] array)
        {
            List<List<double>> listOfLists = new List<List<double>>();
            for (int i = 0; i < array.GetLength(0); i++)
            {
                List<double> row = new List<double>();
                for (int j = 0; j < array.GetLength(1); j++)
                {
                    row.Add(array[i, j]);
                }
                listOfLists.Add(row);
            }
            return listOfLists;
        }
        #endregion
        #region "Helper Class"
        /// <summary>
        /// One spacing report row: FromAnchor and ToAnchor are 1-based anchor numbers, and
        /// SpacingGreaterThanEdging is copied but not set by any method here.
        /// </summary>
        public class AnchorSpacing_DesignAnalyticsDTO
        {
            public AnchorSpacing_DesignAnalyticsDTO() { }

            public AnchorSpacing_DesignAnalyticsDTO(AnchorSpacing_DesignAnalyticsDTO source)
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
        /// One edge report row: FromAnchor is a 1-based anchor number and ToAnchor holds the member
        /// edge, not an anchor; IsEdgeSpacingGreaterThanMinSpacing is copied but not set by any
        /// method here.
        /// </summary>
        public class EdgeSpacing_DesignAnalyticsDTO
        {
            public EdgeSpacing_DesignAnalyticsDTO() { }

            public EdgeSpacing_DesignAnalyticsDTO(EdgeSpacing_DesignAnalyticsDTO source)
            {
                if (source == null)
                {
                    throw new ArgumentNullException("source");
                }
                this.FromAnchor = source.FromAnchor;
                this.ToAnchor = source.ToAnchor;
                this.SpacingDistance = source.SpacingDistance;
                this.IsEdgeSpacingGreaterThanMinSpacing = source.IsEdgeSpacingGreaterThanMinSpacing;
            }

            public int FromAnchor { get; set; }
            public EdgeEnum ToAnchor { get; set; }

            public double SpacingDistance { get; set; }

            public bool IsEdgeSpacingGreaterThanMinSpacing { get; set; }

        }
        #endregion
    }
}
