/*
 * Geometry turns anchor coordinates, given as lists of PointXY, into spacing and edge-distance
 * data and checks that data against minimum values. ComputeSpacings and ComputeSpacingsArray build
 * anchor-to-anchor distance matrices, ComputeEdgeDistances and ComputeEdgeDistancesCEN build each
 * anchor's distances to four member edges, and CheckAnchorsOnPlate tests anchors against a
 * base-plate polygon. The Validate methods read only the state those compute methods leave behind,
 * so each one must run after the matching compute call on the same instance. The copy constructor
 * duplicates the collections so that a copy can be recomputed without touching its source, and the
 * two nested classes are flat records of one distance each.
 */
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;


namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.DataObjects
{
    [Serializable()]
    public class Geometry
    {
        /// <summary>
        /// Full n-by-n matrix filled by ComputeSpacings: row i holds the straight-line distance
        /// from anchor i to every anchor, with 0 on the diagonal and for coincident points.
        /// ValidateSpacingD reads this matrix.
        /// </summary>
        public List<List<double>> AnchorSpacingsD { get; set; } = new List<List<double>>();
        /// <summary>
        /// Same shape as AnchorSpacingsD, holding the absolute X offset between each pair of
        /// anchors; AnchorSpacingsY holds the absolute Y offset the same way.
        /// </summary>
        public List<List<double>> AnchorSpacingsX { get; set; } = new List<List<double>>();
        public List<List<double>> AnchorSpacingsY { get; set; } = new List<List<double>>();
        public double ScaleFactor = 1.0;
        /// <summary>
        /// One record per ordered anchor pair, including each anchor paired with itself, replaced
        /// as a whole by ComputeSpacings.
        /// </summary>
        public List<Geometry.AnchorSpacing_DesignAnalytics> AnchorSpacings_DesignAnalytics { get; set; }
        /// <summary>
        /// Four records per anchor, in the order XP, XM, YP, YM, replaced as a whole by
        /// ComputeEdgeDistances.
        /// </summary>
        public List<Geometry.EdgeSpacing_DesignAnalytics> EdgeSpacings_DesignAnalytics { get; set; }
        public List<double> GroupSpacing { get; set; } = new List<double>();
        /// <summary>
        /// Upper-triangular matrices from ComputeSpacingsArray: only entries with row &lt; column
        /// are filled, while the diagonal and lower half stay 0. They are null until that method
        /// runs.
        /// </summary>
        public List<List<double>> ASpacingsX { get; set; }
        public List<List<double>> ASpacingsY { get; set; }
        public List<List<double>> ASpacingsD { get; set; }
        /// <summary>
        /// XmlSerializer cannot handle multidimensional arrays or dictionaries, so these members
        /// are left out of XML output. AnchorSpacingsMax holds, for each pair i&lt;j, the larger of
        /// the X and Y offsets.
        /// </summary>
        [XmlIgnore]
        public Double[,] AnchorSpacingsMax { get; set; }
        /// <summary>
        /// True where the pair's distance reaches the product minimum passed to
        /// ComputeSpacingsArray; entries with i &gt;= j stay false.
        /// </summary>
        [XmlIgnore]
        public Boolean[,] ASpacingsValid { get; set; }
        [XmlIgnore]
        public Double[,] GroupIndex { get; set; }
        /// <summary>
        /// One dictionary per anchor, in coordinate order, mapping each of the four edges to that
        /// anchor's distance from it; both edge-distance methods rebuild it.
        /// </summary>
        [XmlIgnore]
        public List<Dictionary<EdgeEnum, double>> AnchorMemberEdgeDistances { get; set; } = new List<Dictionary<EdgeEnum, double>>();
        /// <summary>
        /// One list per anchor, appended by CheckAnchorsOnPlate. That method does not clear it, so
        /// repeated calls add more rows.
        /// </summary>
        public List<List<double>> AnchorFixtureEdgeDistances { get; set; } = new List<List<double>>();
        public double CminDisp = 2.75;
        public bool IsAnchorOnPlate { get; set; }
        public double AMEdgeDistanceMin { get; set; }
        /// <summary>
        /// Threshold used by the one-argument ValidateEdgeDistances; it is 0 unless a caller sets
        /// it or it is copied from a source.
        /// </summary>
        public double CminGlobal { get; set; }
        /// <summary>
        /// Smallest pairwise distance from the last ComputeSpacingsArray call, or positive infinity
        /// when fewer than two anchors were given.
        /// </summary>
        public double SminGlobal { get; set; }
        public bool IsAnchorSpacingValid { get; set; }
        private double _groutStrength;
        public double groutStrength { get => _groutStrength; set => _groutStrength = value; }
        private StandoffType _selectedStandoffType;
        public StandoffType SelectedStandoffType { get => _selectedStandoffType; set => _selectedStandoffType = value; }
        public double Rotation { get; set; }


        /// <summary>
        /// Builds a copy that shares no list, dictionary or array with source. Nested records are
        /// copied through their own copy constructors, and a null design-analytics list becomes an
        /// empty one. The 2D arrays are cloned only when present and otherwise stay null.
        /// </summary>
        public Geometry(Geometry source)
        {

            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            // Deep copy for all list properties
            AnchorSpacings_DesignAnalytics = source.AnchorSpacings_DesignAnalytics != null

                ? source.AnchorSpacings_DesignAnalytics.Select(a => new Geometry.AnchorSpacing_DesignAnalytics(a)).ToList() : new List<Geometry.AnchorSpacing_DesignAnalytics>();

            EdgeSpacings_DesignAnalytics = source.EdgeSpacings_DesignAnalytics != null
                ? source.EdgeSpacings_DesignAnalytics.Select(e => new Geometry.EdgeSpacing_DesignAnalytics(e)).ToList()
                : new List<Geometry.EdgeSpacing_DesignAnalytics>();

            // Each row is copied into a new list, so editing a row on one instance leaves the
            // other unchanged.
            AnchorSpacingsD = source.AnchorSpacingsD.Select(a => new List<double>(a)).ToList();
            AnchorSpacingsX = source.AnchorSpacingsX.Select(a => new List<double>(a)).ToList();
            AnchorSpacingsY = source.AnchorSpacingsY.Select(a => new List<double>(a)).ToList();
            ASpacingsX = source.ASpacingsX.Select(a => new List<double>(a)).ToList();
            ASpacingsY = source.ASpacingsY.Select(a => new List<double>(a)).ToList();
            ASpacingsD = source.ASpacingsD.Select(a => new List<double>(a)).ToList();
            ScaleFactor = source.ScaleFactor;

            // Deep copy for double arrays
            if (source.AnchorSpacingsMax != null)
            {
                // Array.Clone on an array of value types copies every element, which is enough for
                // a full copy here.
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

            // Deep copy for lists of complex objects
            AnchorMemberEdgeDistances = source.AnchorMemberEdgeDistances.Select(a => new Dictionary<EdgeEnum, double>(a)).ToList();

            // Deep copy for basic list types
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

        public Geometry()
        {

        }

        public void Update()
        {

        }
        /// <summary>
        /// Returns the shortest nonzero distance between any two points, checking each unordered
        /// pair once. Coincident points give 0 and are skipped, so they never become the minimum.
        /// Example: (0,0), (3,4) and (6,8) give pair distances 5, 10 and 5, so the result is 5.
        /// </summary>
        public double ComputeMinimumSpacing(List<PointXY> Coordinates)
        {
            double minSpacing = double.PositiveInfinity;

            //assuming that there would be no overlaping or zero spacing anchors, as they would be filtered.
            if (Coordinates == null || Coordinates.Count < 2)
            {
                return minSpacing; // Return infinity if there are fewer than 2 points
            }

            for (int i = 0; i < Coordinates.Count - 1; i++)
            {
                for (int j = i + 1; j < Coordinates.Count; j++)
                {
                    double distance = Math.Sqrt(Math.Pow(Coordinates[j].X - Coordinates[i].X, 2) + Math.Pow(Coordinates[j].Y - Coordinates[i].Y, 2));
                    if (distance < minSpacing && distance > 0)
                    {
                        minSpacing = distance;
                    }
                }
            }

            return minSpacing;
        }

        /// <summary>
        /// Builds full n-by-n matrices by visiting every ordered pair, including each point with
        /// itself, so entry [i][j] equals [j][i]. Rows are appended to AnchorSpacingsD,
        /// AnchorSpacingsX and AnchorSpacingsY without clearing them first, so a second call on the
        /// same instance adds n more rows. Example: (0,0) and (3,4) give D rows [0,5] and [5,0], X
        /// rows [0,3] and [3,0], and Y rows [0,4] and [4,0].
        /// </summary>
        public void ComputeSpacings(List<PointXY> Coordinates)
        {
            double Spacing;
            Int32 firstCoordinate, secondCoordinate;
            List<AnchorSpacing_DesignAnalytics> anchorSpacings_DesignAnalytics = new List<AnchorSpacing_DesignAnalytics>();

            foreach (PointXY firstlocation in Coordinates)
            {
                // IndexOf returns the first matching point, so duplicated coordinates share the
                // 1-based number of their first occurrence.
                firstCoordinate = Coordinates.IndexOf(firstlocation) + 1;
                List<double> anchorSpacing = new List<double>();
                List<double> AnchorSpacingX = new List<double>();
                List<double> AnchorSpacingY = new List<double>();

                foreach (PointXY secondlocation in Coordinates)
                {
                    secondCoordinate = Coordinates.IndexOf(secondlocation) + 1;

                    AnchorSpacing_DesignAnalytics anchorSpacing_DesignAnalytics = new AnchorSpacing_DesignAnalytics();
                    // Equal coordinates also cover a point paired with itself. That record keeps
                    // SpacingXValue and SpacingYValue at their default of 0.
                    if (firstlocation.X == secondlocation.X && firstlocation.Y == secondlocation.Y)
                    {
                        Spacing = 0;
                        anchorSpacing.Add(0);
                        AnchorSpacingX.Add(0);
                        AnchorSpacingY.Add(0);


                    }
                    else
                    {
                        Spacing = Math.Sqrt(Math.Pow((secondlocation.X - firstlocation.X), 2) + Math.Pow((secondlocation.Y - firstlocation.Y), 2));
                        anchorSpacing.Add(Spacing);
                        AnchorSpacingX.Add(Math.Abs(secondlocation.X - firstlocation.X));
                        AnchorSpacingY.Add(Math.Abs(secondlocation.Y - firstlocation.Y));

                        anchorSpacing_DesignAnalytics.SpacingXValue = Math.Abs(secondlocation.X - firstlocation.X);
                        anchorSpacing_DesignAnalytics.SpacingYValue = Math.Abs(secondlocation.Y - firstlocation.Y);
                    }
                    anchorSpacing_DesignAnalytics.FromAnchor = firstCoordinate;
                    anchorSpacing_DesignAnalytics.ToAnchor = secondCoordinate;
                    anchorSpacing_DesignAnalytics.SpacingDistance = Spacing;

                    anchorSpacings_DesignAnalytics?.Add(anchorSpacing_DesignAnalytics);
                    // The property points at the list being built, so after the loops it holds n*n
                    // records. With no coordinates the loop body never runs and the property keeps
                    // its earlier value.
                    AnchorSpacings_DesignAnalytics = anchorSpacings_DesignAnalytics;
                }
                AnchorSpacingsD.Add(anchorSpacing);
                AnchorSpacingsX.Add(AnchorSpacingX);
                AnchorSpacingsY.Add(AnchorSpacingY);
            }
        }


        /// <summary>
        /// Fills only the upper triangle (i &lt; j) of n-by-n arrays, so each unordered pair is
        /// computed once and is read as [i][j] with i the smaller index. Example: (0,0) and (3,4)
        /// give ASpacingsX[0][1]=3, ASpacingsY[0][1]=4, ASpacingsD[0][1]=5,
        /// AnchorSpacingsMax[0,1]=4 and SminGlobal=5, and the pair is valid when ProductSpacingMin
        /// is at most 5.
        /// </summary>
        public void ComputeSpacingsArray(List<PointXY> Coordinates, double? ProductSpacingMin)
        {
            // Zero arrays are converted to lists so that the matrices have their full size before
            // they are indexed; indexing into an empty list would throw.
            ASpacingsX = ConvertToListOfLists(new double[Coordinates.Count, Coordinates.Count]);
            ASpacingsY = ConvertToListOfLists(new double[Coordinates.Count, Coordinates.Count]);
            ASpacingsD = ConvertToListOfLists(new double[Coordinates.Count, Coordinates.Count]);
            AnchorSpacingsMax = new double[Coordinates.Count, Coordinates.Count];
            ASpacingsValid = new bool[Coordinates.Count, Coordinates.Count];
            SminGlobal = double.PositiveInfinity;

            if (Coordinates.Count >= 2)
            {
                for (int i = 0; i < Coordinates.Count - 1; i++)
                {
                    for (int j = i + 1; j < Coordinates.Count; j++)
                    {
                        ASpacingsX[i][j] = Math.Abs(Coordinates[i].X - Coordinates[j].X);
                        ASpacingsY[i][j] = Math.Abs(Coordinates[i].Y - Coordinates[j].Y);

                        ASpacingsD[i][j] = Math.Sqrt(Math.Pow(Coordinates[j].X - Coordinates[i].X, 2) + Math.Pow(Coordinates[j].Y - Coordinates[i].Y, 2));
                        // Comparing with a null ProductSpacingMin yields false under
                        // lifted-operator rules, so every pair is marked invalid when no minimum
                        // is given.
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
        /// ConcreteLimits must hold all four edges as keys; a missing key throws
        /// KeyNotFoundException. Each distance is the absolute difference between the anchor's
        /// coordinate and the edge line, rounded to two decimals. Example: anchor (10,5) with XM 0,
        /// XP 30, YM 0 and YP 20 gives XM 10, XP 20, YM 5 and YP 15, and AMEdgeDistanceMin becomes
        /// 5 unless an earlier anchor was closer.
        /// </summary>
        public void ComputeEdgeDistances(List<PointXY> Coordinates, Dictionary<EdgeEnum, double> ConcreteLimits)
        {

            AnchorMemberEdgeDistances = new List<Dictionary<EdgeEnum, double>>();


            // Each anchor's four records are created fresh inside the loop, starting with the one
            // for XP, so no record is shared between anchors.
            EdgeSpacing_DesignAnalytics edgeSpacing_DesignAnalytics;
            List<EdgeSpacing_DesignAnalytics> edgeSpacings_DesignAnalytics = new List<EdgeSpacing_DesignAnalytics>();

            // Starts at infinity so that the first anchor's minimum always replaces it. With no
            // coordinates it stays infinite and EdgeSpacings_DesignAnalytics keeps its earlier
            // value.
            AMEdgeDistanceMin = double.PositiveInfinity;


            foreach (PointXY pt in Coordinates)
            {
                double cy = Math.Round(Math.Abs(ConcreteLimits[EdgeEnum.YP] - pt.Y), 2);
                double cxm = Math.Round(Math.Abs(pt.X - ConcreteLimits[EdgeEnum.XM]), 2);
                double cxp = Math.Round(Math.Abs(ConcreteLimits[EdgeEnum.XP] - pt.X), 2);
                double cym = Math.Round(Math.Abs(pt.Y - ConcreteLimits[EdgeEnum.YM]), 2);


                Dictionary<EdgeEnum, double> anchorMemberEdgeDistance = new Dictionary<EdgeEnum, double>()
                        {
                            {EdgeEnum.YP , cy },
                            {EdgeEnum.XP , cxp},
                            {EdgeEnum.YM , cym },
                            {EdgeEnum.XM , cxm},
                        };

                var AMEdgeMin = anchorMemberEdgeDistance.Min(E => E.Value);
                AMEdgeDistanceMin = Math.Min(AMEdgeMin, AMEdgeDistanceMin);

                AnchorMemberEdgeDistances.Add(anchorMemberEdgeDistance);

                edgeSpacing_DesignAnalytics = new EdgeSpacing_DesignAnalytics();
                edgeSpacing_DesignAnalytics.SpacingDistance = cxp;
                // The 1-based anchor number comes from IndexOf, so duplicated points share the
                // number of the first match.
                edgeSpacing_DesignAnalytics.FromAnchor = Coordinates.IndexOf(pt) + 1;
                edgeSpacing_DesignAnalytics.ToAnchor = EdgeEnum.XP;
                edgeSpacings_DesignAnalytics?.Add(edgeSpacing_DesignAnalytics);

                edgeSpacing_DesignAnalytics = new EdgeSpacing_DesignAnalytics();
                edgeSpacing_DesignAnalytics.SpacingDistance = cxm;
                edgeSpacing_DesignAnalytics.FromAnchor = Coordinates.IndexOf(pt) + 1;
                edgeSpacing_DesignAnalytics.ToAnchor = EdgeEnum.XM;
                edgeSpacings_DesignAnalytics?.Add(edgeSpacing_DesignAnalytics);


                edgeSpacing_DesignAnalytics = new EdgeSpacing_DesignAnalytics();
                edgeSpacing_DesignAnalytics.SpacingDistance = cy;
                edgeSpacing_DesignAnalytics.FromAnchor = Coordinates.IndexOf(pt) + 1;
                edgeSpacing_DesignAnalytics.ToAnchor = EdgeEnum.YP;
                edgeSpacings_DesignAnalytics?.Add(edgeSpacing_DesignAnalytics);

                edgeSpacing_DesignAnalytics = new EdgeSpacing_DesignAnalytics();
                edgeSpacing_DesignAnalytics.SpacingDistance = cym;
                edgeSpacing_DesignAnalytics.FromAnchor = Coordinates.IndexOf(pt) + 1;
                edgeSpacing_DesignAnalytics.ToAnchor = EdgeEnum.YM;

                edgeSpacings_DesignAnalytics?.Add(edgeSpacing_DesignAnalytics);
                EdgeSpacings_DesignAnalytics = edgeSpacings_DesignAnalytics;


            }


        }

        /// <summary>
        /// Computes the same per-anchor distances as ComputeEdgeDistances, but the limits come as a
        /// list indexed XM, YM, XP, YP, which needs at least four entries, and the values are not
        /// rounded. It leaves EdgeSpacings_DesignAnalytics untouched.
        /// </summary>
        public void ComputeEdgeDistancesCEN(List<PointXY> Coordinates, List<double> ConcreteLimits)
        {
            //{ XM, YM, XP, YP };
            AnchorMemberEdgeDistances = new List<Dictionary<EdgeEnum, double>>();

            AMEdgeDistanceMin = double.PositiveInfinity;


            foreach (PointXY pt in Coordinates)
            {
                double cy = Math.Abs(ConcreteLimits[3] - pt.Y);
                double cxp = Math.Abs(ConcreteLimits[2] - pt.X);
                double cym = Math.Abs(pt.Y - ConcreteLimits[1]);
                double cxm = Math.Abs(pt.X - ConcreteLimits[0]);


                Dictionary<EdgeEnum, double> anchorMemberEdgeDistance = new Dictionary<EdgeEnum, double>()
                {
                    {EdgeEnum.YP , cy },
                    {EdgeEnum.XP , cxp},
                    {EdgeEnum.YM , cym },
                    {EdgeEnum.XM , cxm},
                };

                var AMEdgeMin = anchorMemberEdgeDistance.Min(E => E.Value);
                AMEdgeDistanceMin = Math.Min(AMEdgeMin, AMEdgeDistanceMin);
                AnchorMemberEdgeDistances.Add(anchorMemberEdgeDistance);

            }

        }
        /// <summary>
        /// Returns true when every anchor's distance to the given edge is at least MinSpacing, and
        /// every dictionary must contain edgeEnum. A null MinSpacing makes each comparison false,
        /// so the result is false unless no edge distances were computed, because All returns true
        /// for an empty list.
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
        /// Runs the same check against CminGlobal and returns false at the first anchor closer than
        /// that value.
        /// </summary>
        public bool ValidateEdgeDistances(EdgeEnum edgeEnum)
        {
            foreach (var ac in AnchorMemberEdgeDistances)
            {
                if (ac[edgeEnum] < CminGlobal)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Checks every positive entry of AnchorSpacingsD, which skips the zero diagonal and
        /// coincident pairs; each pair is seen twice because the matrix is symmetric. A null
        /// MinEdging makes every comparison false, so the method then returns true.
        /// </summary>
        public bool ValidateSpacingD(double? MinEdging)
        {
            foreach (var v in AnchorSpacingsD.SelectMany(a => a.Where(b => b > 0)).ToList())
            {
                if (v < MinEdging)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns one flag per anchor in TCoordinates, true when the anchor falls inside the
        /// polygon traced by BCoordinates; this is decided by counting side crossings to the
        /// anchor's left. The same pass appends to AnchorFixtureEdgeDistances the distances from
        /// each anchor to the base-plate sides. Any exception is logged and the flags computed so
        /// far are returned, so the list can be shorter than TCoordinates.
        /// </summary>
        public List<bool> CheckAnchorsOnPlate(List<PointXY> TCoordinates, List<PointXY> BCoordinates)
        {
            List<bool> containsP = new List<bool>();
            List<double> slopeList = new List<double>();
            List<double> intList = new List<double>();
            List<double> slopeListinverse = new List<double>();
            List<double> intListinverse = new List<double>();
            try
            {

                //Track the slopes of the basePlate Sides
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
                    // A horizontal side has no x-as-a-function-of-y form. Its entries only keep
                    // the lists aligned by index, because the half-open Y test below never selects
                    // a horizontal side.
                    if (BCoordinates[j].Y == BCoordinates[i].Y)
                    {
                        slopeListinverse.Add(0);
                        intListinverse.Add(BCoordinates[i].X);

                    }
                    else
                    {
                        slopeListinverse.Add((BCoordinates[j].X - BCoordinates[i].X) / (BCoordinates[j].Y - BCoordinates[i].Y));
                        // The expression simplifies to Xi - m*Yi, with m the inverse slope: the x
                        // value of the side's line at y = 0.
                        intListinverse.Add((BCoordinates[i].X) - (BCoordinates[i].Y * BCoordinates[j].X) / (BCoordinates[j].Y - BCoordinates[i].Y) + (BCoordinates[i].Y * BCoordinates[i].X) / (BCoordinates[j].Y - BCoordinates[i].Y));
                    }
                    if (BCoordinates[j].X == BCoordinates[i].X)
                    {
                        slopeList.Add(double.PositiveInfinity);
                        intList.Add(BCoordinates[i].X);
                    }
                    else
                    {
                        slopeList.Add((BCoordinates[j].Y - BCoordinates[i].Y) / (BCoordinates[j].X - BCoordinates[i].X));
                        // Example: side (0,0)-(10,0) gives slope 0 and intercept 0 - 0*10 = 0.
                        intList.Add(BCoordinates[j].Y - slopeList[i] * BCoordinates[j].X);
                    }
                    j = i;

                }

                int cnt = 0;
                //Check if the points of the antonchor is on the plate
                foreach (PointXY topPt in TCoordinates)
                {
                    double minDist = double.PositiveInfinity;
                    containsP.Add(false);
                    double d;
                    List<double> distances = new List<double>();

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
                        // Counts a crossing when the side spans the anchor's Y in a half-open way
                        // (one end below, the other at or above) and the side's x at that Y lies
                        // left of the anchor. The half-open test counts a vertex shared by two
                        // sides once. Each crossing flips the flag, so an odd count leaves it
                        // true. The ^ operator binds tighter than &&, so the two span tests are
                        // combined before the x test applies.
                        if ((BCoordinates[i].Y < topPt.Y && BCoordinates[j].Y >= topPt.Y) ^ (BCoordinates[j].Y < topPt.Y && BCoordinates[i].Y >= topPt.Y)
                            && slopeListinverse[i] * topPt.Y + intListinverse[i] < topPt.X)
                        {
                            containsP[cnt] = !containsP[cnt];
                        }

                        //Distance of each anchor to the closeest side of the inner rectangle.
                        d = 0;
                        if (slopeList[i] == double.PositiveInfinity)
                        {
                            d = Math.Abs(topPt.X - intList[i]);
                        }
                        else
                        {
                            // Perpendicular distance from the anchor to the unbounded line y = m*x
                            // + b, found as |b + m*x - y| / sqrt(m^2 + 1). Example: side
                            // (0,0)-(10,0) gives m 0 and b 0, so anchor (3,4) lies at distance 4.
                            d = Math.Abs(intList[i] + slopeList[i] * topPt.X - topPt.Y) / Math.Sqrt(Math.Pow(slopeList[i], 2) + 1);
                        }
                        //Gets the minimum distance out of all sides		
                        minDist = Math.Min(minDist, d);
                        // Each added value is the running minimum over the sides seen so far, so
                        // the entries never increase and the last one in a row is the smallest.
                        distances.Add(minDist);
                    }
                    AnchorFixtureEdgeDistances.Add(distances);
                    cnt++;
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog("Exception in function CheckAnchorsOnPlate:" + ex.Message + ex.StackTrace, DALRONO.TORMEREX.Logging.LogType.Error);
            }
            return containsP;
        }

        /// <summary>
        /// Returns a new list in the same order and of the same length, with each point's X and Y
        /// rounded to six decimals and cast to float; no points are removed.
        /// </summary>
        public List<PointXY> GetDistinctBasePlatePoints(List<PointXY> BCoordinates)
        {
            var UniqueBasePlatePoints = new List<PointXY>();

            foreach (var item in BCoordinates)
            {
                var roundedItem = new PointXY { X = (float)Math.Round(item.X, 6), Y = (float)Math.Round(item.Y, 6) };
                UniqueBasePlatePoints.Add(roundedItem);
            }
            return UniqueBasePlatePoints;
        }

        /// <summary>
        /// Copies a 2D array row by row into nested lists: GetLength(0) rows, each with
        /// GetLength(1) entries.
        /// </summary>
        private List<List<double>> ConvertToListOfLists(double[,] array)
        {

            List<List<double>> result = new List<List<double>>();
            for (int i = 0; i < array.GetLength(0); i++)
            {
                List<double> row = new List<double>();
                for (int j = 0; j < array.GetLength(1); j++)
                {
                    row.Add(array[i, j]);
                }
                result.Add(row);
            }
            return result;
        }
        /// <summary>
        /// Flat record of one ordered anchor pair with anchors numbered from 1, as filled by
        /// ComputeSpacings. ComputeSpacings does not set SpacingGreaterThanEdging; the copy
        /// constructor carries it over.
        /// </summary>
        [Serializable()]
        public class AnchorSpacing_DesignAnalytics
        {

            public AnchorSpacing_DesignAnalytics()
            {
            }

            public AnchorSpacing_DesignAnalytics(AnchorSpacing_DesignAnalytics source)
            {
                if (source == null)
                {
                    throw new ArgumentNullException("source");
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
            public Boolean SpacingGreaterThanEdging { get; set; }
            public double SpacingXValue { get; set; }
            public double SpacingYValue { get; set; }
        }

        /// <summary>
        /// Flat record of one anchor's distance to one member edge, where ToAnchor holds the edge
        /// rather than a second anchor. ComputeEdgeDistances does not set
        /// IsEdgeSpacingGreaterThanMinSpacing.
        /// </summary>
        [Serializable()]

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
