/*
 * Distributes the actions of a DesignDTO over a group of anchor points and, in the ComputeCase
 * paths, over a closed polygonal compression outline. ResolveV shares horizontal shear and torsion
 * among the anchors, and ResolveNEQ spreads axial force and bending linearly over the rotated
 * anchor layout. The ComputeCase methods search for equilibrium between anchor tension and a
 * linearly varying compression block, taking Newton steps with finite-difference Jacobians on the
 * residuals from OnlyTension, OnlyCompression or SumForces. A Temporary instance carries one
 * solve's inputs, the constants from SetConstants and the case results, and a successful case
 * copies forces, stress, strain and neutral-axis coefficients onto this object.
 * GetReportCoordinates, run after the resolves, pads the per-anchor lists and builds report rows,
 * while the ConcreteStress, Force_N and Force_C getters convert stored pound-based values to
 * metric when the global design unit is not US.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.Logging;
using UnitsNet;
using UnitsNet.Units;
using QuantityType = BusinessObjects.QuantityAttribute.QuantityType;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.DataObjects
{
    /// <summary>
    /// Holds the per-anchor and bearing results for one DesignDTO. ResolveNEQ writes the public
    /// fields Nzz, Mxx and Myy, while the ComputeCase methods take their inputs from a Temporary
    /// and copy only their results back here.
    /// </summary>
    public class ForceDTO
    {
        /// <summary>
        /// Scratch state for one equilibrium solve. Loads, anchor coordinates (ACoordinates), the
        /// outline polygon (BCoordinates), areas and strengths must be set before a ComputeCase
        /// method runs, and SetConstants supplies the moduli. The case then writes its results and
        /// status flags back into the same instance.
        /// </summary>
        public class Temporary
        {
            /// <summary>
            /// Set by a ComputeCase method once all three residuals fall within Tolerance. Every
            /// search loop tests it, so a true value also stops any later case run on the same
            /// instance.
            /// </summary>
            public Boolean IsResolved { get; set; }
            /// <summary>
            /// Case 4 sets it false, because it resolves with zero anchor forces; the other cases
            /// set it true when they resolve.
            /// </summary>
            public Boolean IsNonZero { get; set; }
            /// <summary>
            /// Starts true and is cleared when a Jacobian cannot be inverted or step halving fails.
            /// Case1, 2A, 2B and 3 stop their loops on it, but 2C, 5A and 5B do not test it in
            /// their loop conditions.
            /// </summary>
            public Boolean CanResolve { get; set; } = true;
            /// <summary>
            /// The applied axial force and moments that the residual functions balance; each
            /// residual subtracts the internal resultants from these.
            /// </summary>
            public double Nzz { get; set; }
            public double Mxx { get; set; }
            public double Myy { get; set; }
            public double Distance_Z { get; set; }
            public double NeutralAxisAngle { get; set; }
            public double ConcreteStrain { get; set; }
            public double ConcreteStress { get; set; }
            public double Force_N { get; set; }
            public double Force_C { get; set; }
            /// <summary>
            /// Anchor-group centroid used by Case1, 2A, 2B and 2C to shift the moments before
            /// ComputeTheta.
            /// </summary>
            public PointXY ACentroid { get; set; }
            public bool IsMultiRowX { get; set; }
            public List<PointXY> ACoordinates { get; set; }
            public List<PointXY> BCoordinates { get; set; }
            public bool BHasFixture { get; set; }
            public List<bool> BSlottingX { get; set; }
            public List<bool> BSlottingY { get; set; }
            public List<double> BCentroid { get; set; }
            public double BArea { get; set; }
            public double SqrMemberStrength { get; set; }
            /// <summary>
            /// Sets the size of the stress steps: Case2B, 2C, 3 and 5B raise their trial stress by
            /// 2% of this value per outer step, and Case2C ends an angle round once the stress
            /// reaches it.
            /// </summary>
            public double MemberStrength { get; set; }
            public bool IsMultiRowY { get; set; }

            /// <summary>
            /// Records which case produced the result, for example "Case 2A" or "Case 3". It stays
            /// "None" when no case resolves, and Case1 never sets it.
            /// </summary>
            public string MethodID { get; set; } = "None";
            public double E_Steel { get; set; }
            public double E_Concrete { get; set; }
            /// <summary>
            /// E_Steel / E_Concrete after SetConstants. It scales concrete stress to steel stress
            /// in SumForces and Tmax, and it divides the anchor stresses passed to the neutral-axis
            /// step.
            /// </summary>
            public double ModularRatio { get; set; }
            /// <summary>
            /// Area of one anchor in square inches, as the Area.FromSquareInches conversion in the
            /// neutral-axis step shows. SumForces and Tmax multiply the steel stress by it to get a
            /// force.
            /// </summary>
            public double AreaSteelN { get; set; }
            public double ADiameter { get; set; }
            public double CoeffA { get; set; }
            public double CoeffB { get; set; }
            public double CoeffC { get; set; }
            /// <summary>
            /// Largest absolute residual accepted in each of the three equilibrium components.
            /// SetConstants resets it to 0.1.
            /// </summary>
            public double Tolerance = 0.1;
            /// <summary>
            /// Relative finite-difference step: each unknown is perturbed by |value × EPS|. With
            /// EPS 0.0001, a stress of 500 gets a step of 0.05.
            /// </summary>
            public double EPS = 0.0001;
            /// <summary>
            /// Per-anchor forces in unconverted units. Case2B, 2C, 3 and 5B replace this list with
            /// the output of Tmax, while Case1, 2A, 4 and 5A append to it.
            /// </summary>
            public List<double> Nz { get; set; } = new List<double>();
            public List<double> V { get; set; } = new List<double>();
            public List<double> Vx { get; set; } = new List<double>();
            public List<double> Vy { get; set; } = new List<double>();
        }

        /// <summary>
        /// Source of the anchor coordinates, slotting flags, actions and unit settings. It is null
        /// after the parameterless constructor, and then any method that reads it throws
        /// NullReferenceException; GetReportCoordinates catches and logs that exception.
        /// </summary>
        DesignDTO Design;
        public string MethodID { get; set; } = "None";

        /// <summary>
        /// Per-anchor axial forces used for reports. ResolveNEQ replaces this list, the ComputeCase
        /// paths and Tmax append to it, and GetReportCoordinates pads it with zeros up to the
        /// anchor count.
        /// </summary>
        public List<double> Nz { get; set; } = new List<double>();
        public List<double> Vt { get; set; } = new List<double>();
        /// <summary>
        /// Per-anchor shear components filled by ResolveV; V holds each anchor's resultant,
        /// sqrt(Vx² + Vy²).
        /// </summary>
        public List<double> Vx { get; set; } = new List<double>();
        public List<double> Vy { get; set; } = new List<double>();
        public List<double> V { get; set; } = new List<double>();
        public double E_Steel = 0;
        public double E_Concrete = 0;
        public double ModularRatio = 0;
        public double Tolerance;
        public double EPS = 0.0001;
        /// <summary>
        /// Copied from Design.Actions by ResolveNEQ, with the sign of ForceZ flipped and both
        /// moments scaled by Constants.MetricKiloFactor().
        /// </summary>
        public double Nzz;
        public double Mxx;
        public double Myy;
        FEAOutputModelDTO _FEAResolverResult;

        private List<double> v = new List<double>();

        /// <summary>
        /// Anchor positions after ResolveNEQ has recentred them on their centroid and rotated them
        /// by Theta.
        /// </summary>
        public List<PointXY> A_Coordinates_R { get; set; }
        /// <summary>
        /// MomentX and MomentY (already scaled) rotated by the same Theta as the anchors.
        /// </summary>
        public PointXY Moments_R { get; set; }
        /// <summary>
        /// Inertias of the rotated anchor set about its own centroid, taken from
        /// ForcesUtilityDTO.ComputeInertias.
        /// </summary>
        public PointXY A_Inertia_R { get; set; }
        /// <summary>
        /// The moments after adding the axial force times the recentred centroid offset; ResolveNEQ
        /// passes their ratios to the inertias into ComputeTheta.
        /// </summary>
        public double MxxInitial { get; set; }
        public double MyyInitial { get; set; }
        public Boolean IsForceResolved { get; set; }
        public Boolean IsFEAForceResolved { get; set; }
        public FEAOutputModelDTO FEAResolverResult
        {
            get
            {
                return _FEAResolverResult;
            }
            set
            {
                if (value != _FEAResolverResult)
                {
                    _FEAResolverResult = value;
                }
            }
        }
        public double Econc { get; set; }
        public double Youngs { get; set; }
        /// <summary>
        /// Neutral-axis coefficients (a, b, c) from ForcesUtilityDTO.ComputeNeutralAxis. Case1 and
        /// Case2A, which have no compression block, write (0, 0, 1) here.
        /// </summary>
        public (double a, double b, double c) ABC { get; set; }
        /// <summary>
        /// Largest entry of Nz, or 0 when the list is null or empty; for example, Nz = {-3, 2, 5}
        /// reads 5. The setter discards its value, so the reading always comes from Nz.
        /// </summary>
        public double MaxN
        {
            get
            {
                if (Nz == null || Nz.Count <= 0)
                    return 0;
                return Nz.Max();
            }
            set
            {
            }
        }
        /// <summary>
        /// Same rule applied to V: V = {1.2, 4.0} reads 4.0, an empty list reads 0, and assigned
        /// values are ignored.
        /// </summary>
        public double MaxV
        {
            get
            {
                if (V == null || V.Count <= 0)
                    return 0;
                return V.Max();
            }
            set
            {
            }
        }
        public PointXY Centroid_T { get; set; }
        public PointXY Centroid_C { get; set; }
        public double Distance_Z { get; set; }
        public double NeutralAxisAngle { get; set; }
        public double ConcreteStrain { get; set; }
        private double concreteStress;
        /// <summary>
        /// The backing value is kept in psi. Outside the US design unit, the getter converts it
        /// with UnitsNet to N/mm², so a stored 1000 reads about 6.89. Writers such as the
        /// ComputeCase methods assign the raw psi figure.
        /// </summary>
        public double ConcreteStress
        {
            get
            {
                if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnitSystem.US)
                    return concreteStress;
                return UnitsNet.UnitConverter.ConvertByName(concreteStress,
                    QuantityType.Pressure.ToString(),
                    PressureUnit.PoundForcePerSquareInch.ToString(),
                    PressureUnit.NewtonPerSquareMillimeter.ToString());
            }
            set
            {
                if (value != concreteStress)
                {
                    concreteStress = value;
                }
            }
        }
        private double force_N;
        /// <summary>
        /// The backing value is kept in pound-force. When the global design unit is not US, the
        /// getter converts it to kilonewtons, so a stored 1000 reads about 4.45.
        /// </summary>
        public double Force_N
        {
            get
            {
                if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnitSystem.US)
                    return force_N;
                return UnitsNet.UnitConverter.ConvertByName(force_N,
                    QuantityType.Force.ToString(),
                    ForceUnit.PoundForce.ToString(),
                    ForceUnit.Kilonewton.ToString());
            }
            set
            {
                if (value != force_N)
                {
                    force_N = value;
                }
            }
        }
        private double force_C;
        /// <summary>
        /// Same storage and conversion rule as Force_N, applied to the compression resultant.
        /// </summary>
        public double Force_C
        {
            get
            {
                if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnitSystem.US)
                    return force_C;
                return UnitsNet.UnitConverter.ConvertByName(force_C,
                    QuantityType.Force.ToString(),
                    ForceUnit.PoundForce.ToString(),
                    ForceUnit.Kilonewton.ToString());
            }
            set
            {
                if (value != force_C)
                {
                    force_C = value;
                }
            }
        }
        public Boolean IsResolved { get; set; }
        public Boolean IsNonZero { get; set; }
        private double _basePlateUtilization;
        public double BasePlateUtilization
        {
            get { return _basePlateUtilization; }
            set
            {
                if (value != _basePlateUtilization)
                {
                    _basePlateUtilization = value;
                }
            }
        }
        private double _maxstress;
        public double Maxstress
        {
            get { return _maxstress; }
            set
            {
                if (value != _maxstress)
                {
                    _maxstress = value;
                }
            }
        }
        /// <summary>
        /// One row per anchor, rebuilt by GetReportCoordinates; the list starts empty rather than
        /// null.
        /// </summary>
        public List<LoadDistributionReportDTO> LoadDistributionReportDTOs { get; set; } = new List<LoadDistributionReportDTO>();

        public int Looper_346LoopExitCounter { get; set; }

        /// <summary>
        /// Binds the design that every resolve and ComputeCase step reads. The DesignDTO is shared,
        /// not copied, and CheckComputable writes error entries and the standoff flag into it.
        /// </summary>
        public ForceDTO(DesignDTO design)
        {
            Design = design;
        }

        /// <summary>
        /// Leaves Design null, and Design is assigned only in constructors, so methods that read
        /// Design cannot run on an instance built this way.
        /// </summary>
        public ForceDTO()
        {
        }

        /// <summary>
        /// Created constructor for generating deep clone of object
        /// </summary>
        /// <param name="source"></param>
        /// <exception cref="ArgumentNullException"></exception>
        public ForceDTO(ForceDTO source)
        {
            // Handle null source object
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            // Perform deep copy of all fields
            Design = source.Design != null ? new DesignDTO(source.Design) : null;
            // Each point goes through the PointXY copy constructor into a new list; a null list
            // stays null.
            A_Coordinates_R = source.A_Coordinates_R != null ? new List<PointXY>(source.A_Coordinates_R.Select(point => new PointXY(point))) : null;
            Moments_R = source.Moments_R != null ? new PointXY(source.Moments_R) : null;
            ABC = source.ABC;
            A_Inertia_R = source.A_Inertia_R != null ? new PointXY(source.A_Inertia_R) : null;
            BasePlateUtilization = source.BasePlateUtilization;
            Centroid_C = source.Centroid_C != null ? new PointXY(source.Centroid_C) : null;
            Centroid_T = source.Centroid_T != null ? new PointXY(source.Centroid_T) : null;
            ConcreteStrain = source.ConcreteStrain;
            // Copies the backing fields directly. Outside the US unit, the ConcreteStress and
            // Force getters return converted figures, and storing those would convert them a
            // second time on the next read.
            concreteStress = source.concreteStress;
            Distance_Z = source.Distance_Z;
            Econc = source.Econc;
            FEAResolverResult = source.FEAResolverResult != null ? new FEAOutputModelDTO(source.FEAResolverResult) : null;
            force_C = source.force_C;
            force_N = source.force_N;
            IsFEAForceResolved = source.IsFEAForceResolved;
            IsForceResolved = source.IsForceResolved;
            IsNonZero = source.IsNonZero;
            IsResolved = source.IsResolved;
            // Each row is rebuilt through the LoadDistributionReportDTO copy constructor; a null
            // list stays null until GetReportCoordinates replaces it.
            LoadDistributionReportDTOs = source.LoadDistributionReportDTOs != null
                            ? new List<LoadDistributionReportDTO>(source.LoadDistributionReportDTOs.Select(d => new LoadDistributionReportDTO(d)))
                            : null;
            Looper_346LoopExitCounter = source.Looper_346LoopExitCounter;
            MaxN = source.MaxN;
            Maxstress = source.Maxstress;
            MaxV = source.MaxV;
            MethodID = source.MethodID;
            Moments_R = source.Moments_R != null ? new PointXY(source.Moments_R) : null;
            MxxInitial = source.MxxInitial;
            MyyInitial = source.MyyInitial;
            NeutralAxisAngle = source.NeutralAxisAngle;
            // new List<double>(...) throws ArgumentNullException for a null source list, so these
            // five lists must be non-null on the source.
            Nz = new List<double>(source.Nz);
            V = new List<double>(source.V);
            Vt = new List<double>(source.Vt);
            Vx = new List<double>(source.Vx);
            Vy = new List<double>(source.Vy);
            // Members not assigned here, such as Nzz, Mxx, Myy, Tolerance, EPS, E_Steel,
            // E_Concrete and ModularRatio, start from their initial values in the copy.
            Youngs = source.Youngs;
        }

        /// <summary>
        /// Builds one report row per anchor of Design.Anchor.Coordinates from the matching entries
        /// of Nz, Vx, Vy and V. It pads the force lists but does not compute them, so it belongs
        /// after the resolve steps. Every exception is logged through Log.WriteLog and swallowed,
        /// so callers see a partial or empty list instead of an error.
        /// </summary>
        public void GetReportCoordinates()
        {
            DynamicUnitsConversions dynamicUnits = new DynamicUnitsConversions();
            try
            {
                // Replaced on each call, so repeated calls do not stack rows.
                LoadDistributionReportDTOs = new List<LoadDistributionReportDTO>();
                for (int i = 0; i < Design.Anchor.Coordinates.Count; i++)
                {
                    // Pads with zeros so index i exists. With 3 anchors and Nz = {5}, Nz becomes
                    // {5, 0, 0} and the missing anchors report zero force; the padding changes the
                    // lists themselves, not just the report.
                    if (Nz.Count <= i)
                        Nz.Add(0);

                    if (Vx.Count <= i)
                        Vx.Add(0);

                    if (Vy.Count <= i)
                        Vy.Add(0);
                    if (V.Count <= i)
                        V.Add(0);
                    try
                    {
                        // X and Y come straight from the anchor coordinates, so the rows follow
                        // anchor order.
                        LoadDistributionReportDTOs.Add(new LoadDistributionReportDTO
                        {
                            Nz = Nz?[i],
                            Vx = Vx?[i],
                            Vy = Vy?[i],
                            V = V?[i],
                            X = Design.Anchor.Coordinates?[i].X,
                            Y = Design.Anchor.Coordinates?[i].Y
                        });
                    }
                    catch(Exception ex)
                    {
                        // A failure on one row is logged and the loop moves on to the next anchor,
                        // so the list can end up shorter than the anchor count.
                        Log.WriteLog($"Error while adding Loadistributionreport : {ex.Message}", LogType.Error,ex);
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures outside the row loop, such as a null Design, and logs them.
                // LoadDistributionReportDTOs keeps whatever rows were already added.
                Log.WriteLog($"Exception occured at Getreportcoordinates() : {ex.Message}", LogType.Error, ex);
            }
        }

        /// <summary>
        /// Splits ForceX, ForceY and MomentZ among the anchors and appends each anchor's Vx, Vy and
        /// resultant V. Direct shear is shared equally among the anchors not slotted in that
        /// direction. Torsion about the centroid of the unslotted anchors is shared in proportion
        /// to each anchor's distance, divided by the sum of squared distances. The lists are
        /// appended to, not cleared.
        /// </summary>
        public void ResolveV()
        {
            try
            {
                int numInRow;
                int numInCol;
                double centroidOfAnchorsX = 0;
                double centroidOfAnchorsY = 0;
                double centroidOfSlottingX = 0;
                double centroidOfSlottingY = 0;
                double xInertia;
                double yInertia;
                double sumXSquared;
                double sumYSquared;

                List<double> distanceAnchorGroupCentroidX = new List<double>();
                List<double> distanceAnchorGroupCentroidY = new List<double>();
                List<double> distanceBasePlateCentroidX = new List<double>();
                List<double> distanceBasePlateCentroidY = new List<double>();
                List<double> xAnchorCentroidDistanceSquare = new List<double>();
                List<double> yAnchorCentroidDistanceSquare = new List<double>();
                List<double> xCentroidDistanceSquare = new List<double>();
                List<double> xBasePlateCentroidDistanceSquare = new List<double>();
                List<double> yBasePlateCentroidDistanceSquare = new List<double>();
                List<double> basePlateCentroidDistanceSquare = new List<double>();
                List<double> xReport = new List<double>();
                List<double> yReport = new List<double>();

                var ForceX = Design.Actions.ForceX;
                var ForceY = Design.Actions.ForceY;
                // Only MomentZ is scaled by Constants.MetricKiloFactor(); the forces and
                // attachment offsets are used as stored.
                var momentZ = Design.Actions.MomentZ * Constants.MetricKiloFactor();
                // Location where the shears are applied; forceFactor uses it to add the moment of
                // those shears about the origin to MomentZ.
                var momentsX = Design.Attachment.LocationX;
                var momentsY = Design.Attachment.LocationY;

                double sumForce = 0;
                double forceFactor = 0;
                double basePlateCentroidX = 0;
                double basePlateCentroidY = 0;
                double VxTorsion = 0;
                double VyTorsion = 0;
                double VxTemp = 0;
                double VyTemp = 0;
                int anchorCount = Design.Anchor.Coordinates.Count;

                // A single anchor takes the whole shear: Vx = ForceX, Vy = ForceY and V =
                // sqrt(ForceX² + ForceY²), so 3 and 4 give V = 5. The slotting flags are not read
                // on this path.
                if (anchorCount == 1)
                {
                    Vx.Add(Design.Actions.ForceX);
                    Vy.Add(Design.Actions.ForceY);
                    V.Add(Math.Sqrt(Math.Pow(Design.Actions.ForceX, 2) + Math.Pow(Design.Actions.ForceY, 2)));
                    return;
                }

                centroidOfAnchorsX = 0;
                centroidOfAnchorsY = 0;
                numInRow = 0;
                numInCol = 0;
                // Averages X over the anchors free in Y (SlottingY false) and Y over the anchors
                // free in X, with numInCol and numInRow counting those anchors. These counts later
                // divide ForceY and ForceX. Both slotting lists need at least anchorCount entries,
                // and the averages are recomputed on every pass, so the last pass leaves the final
                // values.
                for (int i = 0; i < anchorCount; i++)
                {
                    if (!Design.Fixture.SlottingY[i])
                    {
                        centroidOfAnchorsX = centroidOfAnchorsX + Design.Anchor.Coordinates[i].X;
                        numInCol = numInCol + 1;
                    }
                    if (!Design.Fixture.SlottingX[i])
                    {
                        centroidOfAnchorsY = centroidOfAnchorsY + Design.Anchor.Coordinates[i].Y;
                        numInRow = numInRow + 1;
                    }
                    centroidOfSlottingX = centroidOfAnchorsX / numInCol;
                    centroidOfSlottingY = centroidOfAnchorsY / numInRow;
                }

                // Resets the sums and takes the plain mean of all anchors as xPlateCentroid and
                // yPlateCentroid.
                centroidOfAnchorsX = 0;
                centroidOfAnchorsY = 0;
                for (int i = 0; i < anchorCount; i++)
                {
                    centroidOfAnchorsX = centroidOfAnchorsX + Design.Anchor.Coordinates[i].X;
                    centroidOfAnchorsY = centroidOfAnchorsY + Design.Anchor.Coordinates[i].Y;
                }
                double xPlateCentroid = centroidOfAnchorsX / anchorCount;
                double yPlateCentroid = centroidOfAnchorsY / anchorCount;

                xInertia = 0;
                yInertia = 0;
                sumXSquared = 0;
                sumYSquared = 0;

                for (int i = 0; i < anchorCount; i++)
                {
                    distanceAnchorGroupCentroidX.Add(Design.Anchor.Coordinates[i].X - xPlateCentroid);
                    distanceAnchorGroupCentroidY.Add(Design.Anchor.Coordinates[i].Y - yPlateCentroid);
                    xAnchorCentroidDistanceSquare.Add(Math.Pow((distanceAnchorGroupCentroidX[i]), 2));
                    yAnchorCentroidDistanceSquare.Add(Math.Pow((distanceAnchorGroupCentroidY[i]), 2));
                    xInertia += yAnchorCentroidDistanceSquare[i];
                    yInertia += xAnchorCentroidDistanceSquare[i];
                    xCentroidDistanceSquare.Add(xAnchorCentroidDistanceSquare[i] + yAnchorCentroidDistanceSquare[i]);
                    // The distances used for the shear split are measured from the slotting
                    // centroid, not from the plain anchor mean.
                    distanceBasePlateCentroidX.Add(Design.Anchor.Coordinates[i].X - centroidOfSlottingX);
                    distanceBasePlateCentroidY.Add(Design.Anchor.Coordinates[i].Y - centroidOfSlottingY);
                    xBasePlateCentroidDistanceSquare.Add(Math.Pow((distanceBasePlateCentroidX[i]), 2));
                    yBasePlateCentroidDistanceSquare.Add(Math.Pow((distanceBasePlateCentroidY[i]), 2));
                    // sumXSquared adds dy² only for anchors free in X, and sumYSquared adds dx²
                    // only for anchors free in Y, so a slotted direction adds nothing. Their sum
                    // is the denominator of both torsion shares.
                    if (!Design.Fixture.SlottingX[i])
                        sumXSquared += yBasePlateCentroidDistanceSquare[i];
                    if (!Design.Fixture.SlottingY[i])
                        sumYSquared += xBasePlateCentroidDistanceSquare[i];
                    basePlateCentroidDistanceSquare.Add(xBasePlateCentroidDistanceSquare[i] + yBasePlateCentroidDistanceSquare[i]);
                }
                // forceFactor = MomentZ·k + LocationX·ForceY − LocationY·ForceX, the moment about
                // the origin of shears applied at the attachment point. For example, location (2,
                // 0) with ForceY 10 and no MomentZ gives 20.
                forceFactor = momentZ + (momentsX * ForceY) - (momentsY * ForceX);
                basePlateCentroidX = centroidOfSlottingX;
                basePlateCentroidY = centroidOfSlottingY;

                for (int i = 0; i < anchorCount; i++)
                {
                    // Moves the reference point to the slotting centroid: Fx·cy − Fy·cx +
                    // forceFactor. This value is the same for every anchor, so when it is zero the
                    // torsion shares stay 0 for all of them.
                    sumForce = ForceX * basePlateCentroidY - ForceY * basePlateCentroidX + forceFactor;
                    // xReport and yReport hold absolute distances; the sign of each torsion share
                    // is applied separately further down.
                    if (distanceBasePlateCentroidX[i] < 0)
                        xReport.Add(distanceBasePlateCentroidX[i] * -1);
                    else
                        xReport.Add(distanceBasePlateCentroidX[i]);
                    if ((distanceBasePlateCentroidY[i] < 0))
                        yReport.Add(distanceBasePlateCentroidY[i] * -1);
                    else
                        yReport.Add(distanceBasePlateCentroidY[i]);

                    if (!Design.Fixture.SlottingX[i])
                    {
                        // Worked case: four unslotted anchors at (±2, ±2), no direct shear and
                        // sumForce 32 give sumXSquared = sumYSquared = 16. The anchor at (2, 2)
                        // gets VxTorsion = 32·2/32 = 2, flipped to −2 because its dy is positive,
                        // and VyTorsion = 2, so V = √8 ≈ 2.83.
                        if (sumForce != 0)
                            VxTorsion = sumForce * yReport[i]
                                / (sumXSquared + sumYSquared);
                        // Direct share: ForceX is divided evenly among the anchors free in X, so
                        // 12 over 3 such anchors gives 4 each. Anchors slotted in X take neither
                        // direct nor torsional X shear.
                        VxTemp = ForceX / numInRow;
                    }
                    else
                    {
                        VxTorsion = 0;
                        VxTemp = 0;
                    }

                    if (!Design.Fixture.SlottingY[i])
                    {
                        if (sumForce != 0)
                            VyTorsion = sumForce * xReport[i]
                                / (sumXSquared + sumYSquared);
                        VyTemp = ForceY / numInCol;
                    }
                    else
                    {
                        VyTorsion = 0;
                        VyTemp = 0;
                    }

                    // For a positive sumForce, anchors left of the centroid get a negative Vy
                    // torsion and anchors above it get a negative Vx torsion, so the torsion pairs
                    // turn the same way around the centroid.
                    if (distanceBasePlateCentroidX[i] < 0)
                        VyTorsion = VyTorsion * -1;
                    if (distanceBasePlateCentroidY[i] > 0)
                        VxTorsion = VxTorsion * -1;

                    Vx.Add((VxTemp) + (VxTorsion));
                    Vy.Add((VyTemp) + (VyTorsion));
                    // Vx and Vy must be empty when ResolveV starts, so that index i points at the
                    // entries appended for this anchor.
                    V.Add(Math.Pow((Math.Pow((Vx[i]), 2) + Math.Pow((Vy[i]), 2)), 0.5));
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// For English designs (per Design.Details.UnitId) the value is returned unchanged;
        /// otherwise pound-force is converted to kilonewtons, so 1000 becomes about 4.448.
        /// </summary>
        private double ConvertForceToAppropriateUnits(double value)
        {
            if (Design.Details.UnitId == (int)Unit.English)
                return value;
            return UnitsNet.UnitConverter.ConvertByName(value,
                QuantityType.Force.ToString(),
                ForceUnit.PoundForce.ToString(),
                ForceUnit.Kilonewton.ToString());
        }
        /// <summary>
        /// Treats the input as kN/mm². Metric designs get megapascals (1 becomes 1000), and every
        /// other unit gets psi (1 becomes about 145038).
        /// </summary>
        private double ConvertPressureToAppropriateUnits(double value)
        {
            if (Design.Details.UnitId == (int)Unit.Metric)
                return UnitsNet.UnitConverter.ConvertByName(value,
                    QuantityType.Pressure.ToString(),
                    PressureUnit.KilonewtonPerSquareMillimeter.ToString(),
                    PressureUnit.Megapascal.ToString());

            return UnitsNet.UnitConverter.ConvertByName(value,
                    QuantityType.Pressure.ToString(),
                    PressureUnit.KilonewtonPerSquareMillimeter.ToString(),
                    PressureUnit.PoundForcePerSquareInch.ToString());
        }
        /// <summary>
        /// English designs get the value unchanged; otherwise millimetres are converted to inches,
        /// so 25.4 becomes 1.
        /// </summary>
        private double ConvertLengthToAppropriateUnits(double value)
        {
            if (Design.Details.UnitId == (int)Unit.English)
                return value;
            return UnitsNet.UnitConverter.ConvertByName(value,
                QuantityType.Length.ToString(),
                LengthUnit.Millimeter.ToString(),
                LengthUnit.Inch.ToString());
        }
        /// <summary>
        /// Works in the opposite direction to ConvertForceToAppropriateUnits: non-English values
        /// are taken as kilonewtons and rounded to whole pound-force. Math.Round rounds midpoints
        /// to even, and 10 kN (2248.09 lbf) gives 2248.
        /// </summary>
        private double ConvertForceToAppropriateImperialUnits(double value)
        {
            if (Design.Details.UnitId == (int)Unit.English)
                return value;
            return Math.Round(UnitsNet.UnitConverter.ConvertByName(value,
                QuantityType.Force.ToString(),
                ForceUnit.Kilonewton.ToString(),
                ForceUnit.PoundForce.ToString()));
        }
        /// <summary>
        /// Converts kilonewton-metres to whole pound-force inches for non-English designs: 1 kN·m
        /// is about 8850.75 lbf·in and rounds to 8851.
        /// </summary>
        private double ConvertMomentsToAppropriateImperialUnits(double value)
        {
            if (Design.Details.UnitId == (int)Unit.English)
                return value;
            return Math.Round(UnitsNet.UnitConverter.ConvertByName(value,
                QuantityType.Torque.ToString(),
                TorqueUnit.KilonewtonMeter.ToString(),
                TorqueUnit.PoundForceInch.ToString()));
        }

        /// <summary>
        /// The US variants repeat the conversions above but decide by
        /// Globals.Default.ToCurrentDesignUnit rather than by the design's UnitId, the same test
        /// the ConcreteStress and Force getters use.
        /// </summary>
        private double ConvertForceToAppropriateUnitsUS(double value)
        {
            if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnitSystem.US)
                return value;
            return UnitsNet.UnitConverter.ConvertByName(value,
                QuantityType.Force.ToString(),
                ForceUnit.PoundForce.ToString(),
                ForceUnit.Kilonewton.ToString());
        }
        /// <summary>
        /// This one tests for Metric rather than US, so any unit value other than Metric takes the
        /// psi branch.
        /// </summary>
        private double ConvertPressureToAppropriateUnitsUS(double value)
        {
            if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnitSystem.Metric)
                return UnitsNet.UnitConverter.ConvertByName(value,
                    QuantityType.Pressure.ToString(),
                    PressureUnit.KilonewtonPerSquareMillimeter.ToString(),
                    PressureUnit.Megapascal.ToString());

            return UnitsNet.UnitConverter.ConvertByName(value,
                    QuantityType.Pressure.ToString(),
                    PressureUnit.KilonewtonPerSquareMillimeter.ToString(),
                    PressureUnit.PoundForcePerSquareInch.ToString());
        }
        private double ConvertLengthToAppropriateUnitsUS(double value)
        {
            if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnitSystem.US)
                return value;
            return UnitsNet.UnitConverter.ConvertByName(value,
                QuantityType.Length.ToString(),
                LengthUnit.Millimeter.ToString(),
                LengthUnit.Inch.ToString());
        }
        private double ConvertForceToAppropriateImperialUnitsUS(double value)
        {
            if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnitSystem.US)
                return value;
            return Math.Round(UnitsNet.UnitConverter.ConvertByName(value,
                QuantityType.Force.ToString(),
                ForceUnit.Kilonewton.ToString(),
                ForceUnit.PoundForce.ToString()));
        }
        private double ConvertMomentsToAppropriateImperialUnitsUS(double value)
        {
            if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnitSystem.US)
                return value;
            return Math.Round(UnitsNet.UnitConverter.ConvertByName(value,
                QuantityType.Torque.ToString(),
                TorqueUnit.KilonewtonMeter.ToString(),
                TorqueUnit.PoundForceInch.ToString()));
        }
        /// <summary>
        /// Spreads the axial force and the two moments over the anchors as a linear distribution
        /// along an axis chosen from the moment-to-inertia ratios. The anchors are recentred,
        /// rotated by Theta, and given forces that vary linearly between the two extreme rotated Y
        /// positions. Nz is replaced, and A_Coordinates_R, Moments_R, A_Inertia_R, MxxInitial and
        /// MyyInitial are set.
        /// </summary>
        public void ResolveNEQ()
        {
            try
            {
                List<PointXY> A_Coordinates = new List<PointXY>();
                PointXY ACentroid, A_Inertia, ACentroid_R;
                double Theta;
                double Max_T, Min_T, Nz_T, Nz_C, Nz_Sum, Nz_t, Nz_c;

                // Nzz is the negated ForceZ, so the base share −Nzz/n equals ForceZ/n; ForceZ 8
                // over 4 anchors gives 2 each before bending.
                this.Nzz = -this.Design.Actions.ForceZ;
                this.Mxx = this.Design.Actions.MomentX * Constants.MetricKiloFactor();
                this.Myy = this.Design.Actions.MomentY * Constants.MetricKiloFactor();

                ACentroid = ForcesUtilityDTO.ComputeCentroid(this.Design.Anchor.Coordinates);
                foreach (PointXY Coordinate in this.Design.Anchor.Coordinates)
                {
                    PointXY np = new PointXY
                    {
                        X = Coordinate.X - (float)ACentroid.X,
                        Y = Coordinate.Y - (float)ACentroid.Y
                    };
                    A_Coordinates.Add(np);
                }
                // ACentroid is recomputed from the moved set, so it lies at or near zero; the
                // Nzz·ACentroid terms below use this value, not the original centroid.
                ACentroid = ForcesUtilityDTO.ComputeCentroid(A_Coordinates);
                A_Inertia = ForcesUtilityDTO.ComputeInertias(A_Coordinates, ACentroid);

                // The axial term is added to Mxx using Y and subtracted from Myy using X, so the
                // two moments take opposite signs of the same shift.
                MxxInitial = Mxx + Nzz * ACentroid.Y;
                MyyInitial = Myy - Nzz * ACentroid.X;

                // Theta comes from ComputeTheta on MxxInitial/Ix and MyyInitial/Iy. A zero inertia
                // (all anchors on one line) turns its ratio into an infinity or NaN in double
                // arithmetic.
                Theta = ForcesUtilityDTO.ComputeTheta(this.MxxInitial / A_Inertia.X, this.MyyInitial / A_Inertia.Y);
                A_Coordinates_R = ForcesUtilityDTO.RotateCoordinates(A_Coordinates, Theta);
                // Max_T and Min_T here are the extreme rotated Y coordinates, not forces.
                Max_T = A_Coordinates_R.Max(T => T.Y);
                Min_T = A_Coordinates_R.Min(T => T.Y);
                ACentroid_R = ForcesUtilityDTO.ComputeCentroid(A_Coordinates_R);
                A_Inertia_R = ForcesUtilityDTO.ComputeInertias(A_Coordinates_R, ACentroid_R);
                Moments_R = ForcesUtilityDTO.RotateMoments(Mxx, Myy, Theta);

                // Nz_T and Nz_C evaluate −Nzz/n − (M'x + Nzz·ȳ)/I'x·y at y = Max_T and y = Min_T
                // respectively.
                Nz_T = (-Nzz / this.Design.Anchor.Coordinates.Count) - ((Moments_R.X + (Nzz * ACentroid.Y)) / A_Inertia_R.X * Max_T);
                Nz_C = (-Nzz / this.Design.Anchor.Coordinates.Count) - ((Moments_R.X + (Nzz * ACentroid.Y)) / A_Inertia_R.X * Min_T);

                Nz_Sum = 0;
                Nz_t = 0;
                Nz_c = 0;

                List<double> NzzReport = new List<double>();
                for (int i = 0; i < Design.Anchor.Coordinates.Count; i++)
                {
                    NzzReport.Add(0);
                }
                // Linear interpolation: an anchor at rotated Y = Min_T gets Nz_T and one at Max_T
                // gets Nz_C. With Min_T −2, Max_T 2, Nz_T 1 and Nz_C 9, an anchor at Y 0 gets 5.
                // When both limits are zero, every anchor takes Nz_T, which avoids a 0/0.
                for (int count = 0; count < Design.Anchor.Coordinates.Count; count++)
                {
                    if (Max_T == 0 && Min_T == 0)
                        NzzReport[count] = Nz_T;
                    else
                        NzzReport[count] = ((A_Coordinates_R[count].Y - Min_T) / (Max_T - Min_T) * (Nz_C - Nz_T)) + Nz_T;
                    Nz_Sum = Nz_Sum + NzzReport[count];
                    if (NzzReport[count] > 0)
                        Nz_t = Nz_t + NzzReport[count];
                    if (NzzReport[count] < 0)
                        Nz_c = Nz_c - NzzReport[count];
                }
                // Nz is replaced rather than appended to, so values left by an earlier ComputeCase
                // run are discarded.
                Nz = new List<double>();
                for (int count = 0; count < Design.Anchor.Coordinates.Count; count++)
                {
                    Nz.Add(NzzReport[count]);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Converts 210 GPa and 30 GPa to psi, giving E_Steel ≈ 30.46e6 and E_Concrete ≈ 4.35e6, so
        /// ModularRatio ≈ 7; it also resets Tolerance and EPS. Call it before any ComputeCase,
        /// because an E_Concrete left at 0 makes every strain infinite.
        /// </summary>
        public void SetConstants(Temporary temporary)
        {
            temporary.E_Steel = Convert.ToDouble(Pressure.FromGigapascals(210).PoundsForcePerSquareInch);
            temporary.E_Concrete = Convert.ToDouble(Pressure.FromGigapascals(30).PoundsForcePerSquareInch);
            temporary.ModularRatio = temporary.E_Steel / temporary.E_Concrete;
            temporary.Tolerance = 0.1;
            temporary.EPS = 1E-4;
        }

        /// <summary>
        /// Solves the tension-only state, in which the anchors alone carry the load with forces
        /// running linearly from Min_T at the highest rotated anchor to Max_T at the lowest. Newton
        /// steps on (Theta, Max_T, Min_T) drive the OnlyTension residuals within Tolerance. On
        /// success, the forces are added to temporary.Nz and Nz, with non-negative values summed
        /// into Force_N and negative ones into Force_C.
        /// </summary>
        public void ComputeCase1(Temporary temporary)
        {
            // The token is cancelled ten seconds after creation. The loop polls it, so a search
            // that never converges ends with IsResolved still false.
            CancellationTokenSource cts = new CancellationTokenSource(TimeSpan.FromSeconds(10));
            CancellationToken cancellationToken = cts.Token;

            // Rounding to 12 decimal places turns products such as 1e-15 into exactly 0 before
            // ComputeTheta sees them.
            double Mx = Math.Round(temporary.Mxx + temporary.Nzz * temporary.ACentroid.X, 12);
            double My = Math.Round(temporary.Myy - temporary.Nzz * temporary.ACentroid.Y, 12);
            double Theta = ForcesUtilityDTO.ComputeTheta(Mx, My);
            List<PointXY> A_Coordinates = ForcesUtilityDTO.RotateCoordinates(temporary.ACoordinates, Theta);

            PointXY ACentroid = ForcesUtilityDTO.ComputeCentroid(A_Coordinates);
            PointXY A_Inertia = ForcesUtilityDTO.ComputeInertias(A_Coordinates, ACentroid);
            Dictionary<string, PointXY> Limits = ForcesUtilityDTO.ComputeLimits(A_Coordinates, false);
            PointXY Moments = ForcesUtilityDTO.RotateMoments(temporary.Mxx, temporary.Myy, Theta);

            // B is the change of anchor force per unit of rotated Y. It stays 0 when the rotated
            // inertia is zero, which leaves only the uniform share −Nzz/n.
            var B = 0.0;
            if (A_Inertia.X != 0)
            {
                B = (Moments.X + (temporary.Nzz * ACentroid.Y)) / A_Inertia.X;
            }

            // Starting guesses evaluate the linear force formula at the two rotated Y limits. Nzz
            // −8 over 4 anchors, with B 1 and limits ±2, gives Max_T 0 and Min_T 4.
            double Max_T = ((-temporary.Nzz / temporary.ACoordinates.Count) - (B * Limits["Max"].Y));
            double Min_T = ((-temporary.Nzz / temporary.ACoordinates.Count) - (B * Limits["Min"].Y));

            while (!temporary.IsResolved && temporary.CanResolve && !cancellationToken.IsCancellationRequested)
            {
                // Solution holds the axial force and moments left over after subtracting what the
                // trial anchor forces carry.
                double[] Solution = OnlyTension(Theta, Max_T, Min_T, temporary);
                if (Math.Abs(Solution[0]) <= temporary.Tolerance && Math.Abs(Solution[1]) <= temporary.Tolerance && Math.Abs(Solution[2]) <= temporary.Tolerance)
                {
                    temporary.IsResolved = true;
                    temporary.IsNonZero = true;
                    // Rebuilds the translated anchor set at the converged Theta, so the stored
                    // forces use the same limits as the final OnlyTension call.
                    List<PointXY> A_Coordinates_1 = temporary.ACoordinates != null ? ForcesUtilityDTO.RotateCoordinates(temporary.ACoordinates, Theta) : new List<PointXY>();
                    ACentroid = ForcesUtilityDTO.ComputeCentroid(A_Coordinates_1);
                    List<PointXY> A_Coordinates_2 = ForcesUtilityDTO.TranslateCoordinates(A_Coordinates_1, ACentroid);
                    Limits = ForcesUtilityDTO.ComputeLimits(A_Coordinates_2, false);
                    double Nz_T = 0;
                    foreach (PointXY A_Coordinate in A_Coordinates_2)
                    {
                        if (Limits["Max"].Y == 0 && Limits["Min"].Y == 0)
                            Nz_T = Max_T;
                        else
                            Nz_T = ((Limits["Max"].Y - A_Coordinate.Y) / (Limits["Max"].Y - Limits["Min"].Y)) * (Max_T - Min_T) + Min_T;
                        temporary.Nz.Add(Nz_T);
                        // Non-negative forces accumulate into Force_N and negative ones into
                        // Force_C, both on temporary and through this object's property setters.
                        if (Nz_T >= 0)
                        {
                            temporary.Force_N = temporary.Force_N + Nz_T;
                            this.Force_N = temporary.Force_N;
                        }
                        else
                        {
                            temporary.Force_C = temporary.Force_C + Nz_T;
                            this.Force_C = temporary.Force_C;
                        }
                        // temporary.Nz keeps the unconverted value, while Nz gets the copy
                        // produced by ConvertForceToAppropriateUnits.
                        Nz.Add(ConvertForceToAppropriateUnits(Nz_T));
                    }
                    temporary.ConcreteStrain = 0;
                    ConcreteStrain = temporary.ConcreteStrain;
                    temporary.ConcreteStress = 0;
                    ConcreteStress = temporary.ConcreteStress;
                    // 57.29577951308232 is 180/π, so the angle is stored in degrees; only the
                    // temporary copy receives it.
                    temporary.NeutralAxisAngle = Theta * 57.29577951308232;

                    // This single tuple assignment sets the three coefficients on temporary and
                    // copies the same (0, 0, 1) into ABC.
                    ABC = (temporary.CoeffA = 0.000, temporary.CoeffB = 0.000, temporary.CoeffC = 1.000);


                }

                else
                {
                    // Forward-difference steps relative to each unknown. A zero Theta would give a
                    // zero step, so 0.001 radians is used instead.
                    double h_Max_T = Math.Abs(Max_T * temporary.EPS);
                    double h_Min_T = Math.Abs(Min_T * temporary.EPS);
                    double h_Theta = Math.Abs(Theta * temporary.EPS);
                    if (h_Theta == 0) { h_Theta = 0.001; }

                    double[] Solution_Theta = OnlyTension(Theta + h_Theta, Max_T, Min_T, temporary);
                    double[] Solution_Max_T = OnlyTension(Theta, Max_T + h_Max_T, Min_T, temporary);
                    double[] Solution_Min_T = OnlyTension(Theta, Max_T, Min_T + h_Min_T, temporary);

                    // Row k holds the change in all three residuals per unit change of unknown k,
                    // which is the transpose of the Jacobian. Transpose restores
                    // residual-by-unknown order before the inversion.
                    double[,] aM =
                        { { (Solution_Theta[0] - Solution[0]) / h_Theta, (Solution_Theta[1] - Solution[1]) / h_Theta, (Solution_Theta[2] - Solution[2]) / h_Theta },
                          { (Solution_Max_T[0] - Solution[0]) / h_Max_T, (Solution_Max_T[1] - Solution[1]) / h_Max_T, (Solution_Max_T[2] - Solution[2]) / h_Max_T },
                          { (Solution_Min_T[0] - Solution[0]) / h_Min_T, (Solution_Min_T[1] - Solution[1]) / h_Min_T, (Solution_Min_T[2] - Solution[2]) / h_Min_T } };
                    double[,] bM = new double[3, 1];
                    bM[0, 0] = Solution[0];
                    bM[1, 0] = Solution[1];
                    bM[2, 0] = Solution[2];

                    // A null result from Utility.Matrix.Inverse is treated as a singular Jacobian,
                    // which clears CanResolve and ends the loop.
                    double[,] aKInv = Utility.Matrix.Inverse(Utility.Matrix.Transpose(aM));
                    if (aKInv != null)
                    {
                        double[,] xKR = Utility.Matrix.Product(aKInv, bM);
                        // Newton step: the unknowns move by J⁻¹·r. A single residual of 2 with a
                        // derivative of 4 would move its unknown by 0.5.
                        Theta -= xKR[0, 0];
                        Max_T -= xKR[1, 0];
                        Min_T -= xKR[2, 0];
                    }
                    else
                        temporary.CanResolve = false;
                }
            }
        }

        /// <summary>
        /// Tension-only solve that keeps both end forces positive. It also rejects solutions whose
        /// linear force profile, extended to the outline's extreme rotated Y, turns negative.
        /// Unlike Case1, it shifts the moments to the anchor centroid with TranslateMoments before
        /// the first guess, and it sets MethodID.
        /// </summary>
        private void ComputeCase2A(Temporary temporary)
        {
            CancellationTokenSource cts = new CancellationTokenSource(TimeSpan.FromSeconds(10));
            CancellationToken cancellationToken = cts.Token;
            bool hasToSkip = false;

            double Mx = Math.Round(temporary.Mxx + temporary.Nzz * temporary.ACentroid.Y, 12);
            double My = Math.Round(temporary.Myy - temporary.Nzz * temporary.ACentroid.X, 12);
            double Theta = ForcesUtilityDTO.ComputeTheta(Mx, My);
            List<PointXY> A_Coordinates = temporary.ACoordinates != null ? ForcesUtilityDTO.RotateCoordinates(temporary.ACoordinates, Theta) : new List<PointXY>();
            PointXY ACentroid = ForcesUtilityDTO.ComputeCentroid(A_Coordinates);
            PointXY A_Inertia = ForcesUtilityDTO.ComputeInertias(A_Coordinates, ACentroid);
            Dictionary<string, PointXY> Limits = ForcesUtilityDTO.ComputeLimits(A_Coordinates, false);
            PointXY Moments = ForcesUtilityDTO.RotateMoments(temporary.Mxx, temporary.Myy, Theta);
            Moments = ForcesUtilityDTO.TranslateMoments(Moments, temporary.Nzz, ACentroid);

            var B = 0.0;
            if (A_Inertia.X != 0)
            {
                B = (Moments.X) / A_Inertia.X;
            }
            double Max_T = ((-temporary.Nzz / temporary.ACoordinates.Count) - (B * Limits["Max"].Y));
            double Min_T = ((-temporary.Nzz / temporary.ACoordinates.Count) - (B * Limits["Min"].Y));
            // If the smaller end is negative, it is set to 1 and the difference is taken from the
            // other end, so their sum is unchanged: Max_T 10 with Min_T −3 becomes 6 and 1.
            if (Min_T < 0) { Max_T = Max_T + Min_T - 1; Min_T = 1; }

            // Length is the smaller end force. The loop runs only while it exceeds 0.01, so a
            // guess with a near-zero end skips the search entirely.
            double Length = Math.Min(Max_T, Min_T);

            while (Length > 0.01 && !temporary.IsResolved && temporary.CanResolve && !hasToSkip && !cancellationToken.IsCancellationRequested)
            {
                double[] Solution = OnlyTension(Theta, Max_T, Min_T, temporary);
                if (Math.Abs(Solution[0]) <= temporary.Tolerance && Math.Abs(Solution[1]) <= temporary.Tolerance && Math.Abs(Solution[2]) <= temporary.Tolerance)
                {
                    temporary.IsResolved = true;
                    temporary.IsNonZero = true;
                    temporary.MethodID = "Case 2A";
                    A_Coordinates = temporary.ACoordinates != null ? ForcesUtilityDTO.RotateCoordinates(temporary.ACoordinates, Theta) : new List<PointXY>();
                    ACentroid = ForcesUtilityDTO.ComputeCentroid(A_Coordinates);
                    List<PointXY> A_Coordinates_1 = ForcesUtilityDTO.TranslateCoordinates(A_Coordinates, ACentroid);
                    Limits = ForcesUtilityDTO.ComputeLimits(A_Coordinates_1, false);
                    foreach (PointXY A_Coordinate in A_Coordinates_1)
                    {
                        double Nz_T = 0;
                        if (Limits["Max"].Y == 0 && Limits["Min"].Y == 0)
                            Nz_T = Max_T;
                        else
                            Nz_T = ((Limits["Max"].Y - A_Coordinate.Y) / (Limits["Max"].Y - Limits["Min"].Y)) * (Max_T - Min_T) + Min_T;
                        // Every anchor force goes into Force_N on this path, and Force_C is set to
                        // 0 after the loop.
                        temporary.Force_N = temporary.Force_N + Nz_T;
                        this.Force_N = temporary.Force_N;
                        temporary.Nz.Add(Nz_T);
                        Nz.Add(ConvertForceToAppropriateUnits(Nz_T));
                    }
                    temporary.Force_C = 0;
                    this.Force_C = temporary.Force_C;
                    temporary.ConcreteStrain = 0;
                    ConcreteStrain = temporary.ConcreteStrain;
                    temporary.ConcreteStress = 0;
                    ConcreteStress = temporary.ConcreteStress;
                    temporary.NeutralAxisAngle = Theta * 57.29577951308232;

                    ABC = (temporary.CoeffA = 0.000, temporary.CoeffB = 0.000, temporary.CoeffC = 1.000);

                    // Extends the anchor force profile to the outline. With slope (Max_T −
                    // Min_T)/(anchor Y range), atp and btp are the forces at the outline's lowest
                    // and highest rotated Y. For anchor Y ±2, Max_T 10, Min_T 2 and outline Y ±4:
                    // btp = 2 − 2·2 = −2 and atp = 10 + 4 = 14, so the smaller value, −2, rejects
                    // the solution.
                    var A_Coordinates_Cal = ForcesUtilityDTO.ComputeLimits(A_Coordinates, false);
                    List<PointXY> BB_Coordinates = temporary.BCoordinates != null ? ForcesUtilityDTO.RotateCoordinates(temporary.BCoordinates, Theta) : new List<PointXY>();
                    var B_Coordinates_Cal = ForcesUtilityDTO.ComputeLimits(BB_Coordinates, false);
                    var BCoordinates_Max = 0.0;
                    var BCoordinates_Min = 0.0;

                    // An empty outline leaves both outline limits at 0.
                    if (BB_Coordinates.Count != 0)
                    {
                        BCoordinates_Max = B_Coordinates_Cal["Max"].Y;
                        BCoordinates_Min = B_Coordinates_Cal["Min"].Y;
                    }
                    var mtptp = 0.0;
                    // When the anchors have no Y spread, the profile is taken as flat, with slope
                    // 0.
                    if ((A_Coordinates_Cal["Max"].Y) == 0 && (A_Coordinates_Cal["Min"].Y) == 0)
                        mtptp = 0;
                    else
                        mtptp = (Max_T - Min_T) / ((A_Coordinates_Cal["Max"].Y) - (A_Coordinates_Cal["Min"].Y));
                    var btp = Min_T - mtptp * (BCoordinates_Max - (A_Coordinates_Cal["Max"].Y));
                    var atp = (Max_T) - mtptp * (BCoordinates_Min - (A_Coordinates_Cal["Min"].Y));
                    var TensileForcev = atp < btp ? atp : btp;

                    // A negative extended force undoes this pass: IsResolved returns to false, the
                    // entries just appended to both Nz lists are removed, and hasToSkip ends the
                    // loop. MethodID, ABC and the force totals keep the values written above.
                    if (TensileForcev < 0)
                    {
                        temporary.IsResolved = false;
                        temporary.Nz.RemoveRange(temporary.Nz.Count - A_Coordinates_1.Count, A_Coordinates_1.Count);
                        Nz.RemoveRange(Nz.Count - A_Coordinates_1.Count, A_Coordinates_1.Count);
                        hasToSkip = true;
                    }
                }
                else
                {
                    double h_Max_T = Math.Abs(Max_T * temporary.EPS);
                    double h_Min_T = Math.Abs(Min_T * temporary.EPS);
                    double h_Theta = Math.Abs(Theta * temporary.EPS);
                    if (Theta == 0) { h_Theta = 0.001; }

                    double[] Solution_Theta = OnlyTension(Theta + h_Theta, Max_T, Min_T, temporary);
                    double[] Solution_Max_T = OnlyTension(Theta, Max_T + h_Max_T, Min_T, temporary);
                    double[] Solution_Min_T = OnlyTension(Theta, Max_T, Min_T + h_Min_T, temporary);

                    double[,] aM =
                        { { (Solution_Theta[0] - Solution[0]) / h_Theta, (Solution_Theta[1] - Solution[1]) / h_Theta, (Solution_Theta[2] - Solution[2]) / h_Theta },
                    { (Solution_Max_T[0] - Solution[0]) / h_Max_T, (Solution_Max_T[1] - Solution[1]) / h_Max_T, (Solution_Max_T[2] - Solution[2]) / h_Max_T },
                    { (Solution_Min_T[0] - Solution[0]) / h_Min_T, (Solution_Min_T[1] - Solution[1]) / h_Min_T, (Solution_Min_T[2] - Solution[2]) / h_Min_T } };
                    double[,] bM = new double[3, 1];
                    bM[0, 0] = Solution[0];
                    bM[1, 0] = Solution[1];
                    bM[2, 0] = Solution[2];

                    double[,] aKInv = Utility.Matrix.Inverse(Utility.Matrix.Transpose(aM));
                    if (aKInv != null)
                    {
                        double[,] xKR = Utility.Matrix.Product(aKInv, bM);
                        Theta -= xKR[0, 0];
                        Max_T -= xKR[1, 0];
                        Min_T -= xKR[2, 0];
                        // Both end forces must stay positive after the step. While the smaller one
                        // is negative, the step is halved, up to 100 times. Min_T 1 with a step of
                        // 3 lands at −2; one halving gives −0.5, and a second gives 0.25.
                        Length = Math.Min(Max_T, Min_T);
                        int exitCount = 1;
                        while (Length < 0)
                        {
                            if (exitCount >= 100)
                                break;

                            Min_T = Min_T + (xKR[2, 0] / Math.Pow(2, exitCount - 1)) - (xKR[2, 0] / Math.Pow(2, exitCount));
                            Theta = Theta + (xKR[0, 0] / Math.Pow(2, exitCount - 1)) - (xKR[0, 0] / Math.Pow(2, exitCount));
                            Max_T = Max_T + (xKR[1, 0] / Math.Pow(2, exitCount - 1)) - (xKR[1, 0] / Math.Pow(2, exitCount));
                            Length = Math.Min(Max_T, Min_T);
                            exitCount++;
                        }
                    }
                    else
                        temporary.CanResolve = false;
                }
            }
        }

        /// <summary>
        /// Searches for a combined state in which the anchors carry tension and a linearly varying
        /// compression block under the outline carries the rest. The unknowns are the peak stress,
        /// Theta and the block depth. Start points come from a grid of stresses in steps of 2% of
        /// MemberStrength and depths in steps of 5% of the rotated outline depth. Each start gets
        /// up to 20 Newton iterations on SumForces.
        /// </summary>
        private void ComputeCase2B(Temporary temporary)
        {
            CancellationTokenSource cts = new CancellationTokenSource(TimeSpan.FromSeconds(10));
            CancellationToken cancellationToken = cts.Token;

            // The moments about the anchor centroid, rounded to 12 decimals, fix the starting
            // Theta and the rotated outline whose Y range bounds the depth search.
            var mxtbb = Math.Round(temporary.Mxx + temporary.Nzz * temporary.ACentroid.Y, 12);
            var mytbb = Math.Round(temporary.Myy - temporary.Nzz * temporary.ACentroid.X, 12);
            double Theta = ForcesUtilityDTO.ComputeTheta(mxtbb, mytbb);
            Dictionary<string, PointXY> Limits = ForcesUtilityDTO.ComputeLimits(ForcesUtilityDTO.RotateCoordinates(temporary.BCoordinates, Theta), false);
            double Stress = 0;
            double Max_B = Limits["Max"].Y - Limits["Min"].Y;
            double Length_B = 0;

            // The stress grid has no upper cap; the loop ends only on success, when CanResolve is
            // cleared, or after ten seconds.
            while (!temporary.IsResolved && temporary.CanResolve && !cancellationToken.IsCancellationRequested)
            {
                Stress += 0.02 * temporary.MemberStrength;
                Max_B = Limits["Max"].Y - Limits["Min"].Y;
                Length_B = 0;
                while (!temporary.IsResolved && temporary.CanResolve && Length_B < Max_B && !cancellationToken.IsCancellationRequested)
                {
                    // Depths rise in steps of 5% of Max_B, so an outline 10 deep is tried at 0.5,
                    // 1.0 and so on. A start equal to the full depth fails the inner Length_C <
                    // Max_B test.
                    Length_B += 0.05 * Max_B;
                    double Length_C = Length_B;
                    double Stress_C = Stress;
                    int i = 0;
                    // Stress_C and Length_C are reset for each start, but Theta is not, so a new
                    // start begins at the angle where the previous Newton run ended.
                    while (!temporary.IsResolved && temporary.CanResolve && Stress_C > 0 && i < 20 && Length_C >= 0 && Length_C < Max_B && !cancellationToken.IsCancellationRequested)
                    {
                        i++;
                        double[] Solution = SumForces(Theta, Stress_C, Length_C, temporary);
                        if (Math.Abs(Solution[0]) <= temporary.Tolerance && Math.Abs(Solution[1]) <= temporary.Tolerance && Math.Abs(Solution[2]) <= temporary.Tolerance)
                        {
                            temporary.IsResolved = true;
                            temporary.IsNonZero = true;
                            temporary.MethodID = "Case 2B";
                            // Tmax also appends each anchor force, converted for display, to
                            // this.Nz.
                            temporary.Nz = Tmax(Theta, Stress_C, Length_C, temporary);
                            temporary.Force_C = Cmax(Theta, Stress_C, Length_C, temporary);
                            this.Force_C = temporary.Force_C;
                            // Strain is the stress divided by E_Concrete, times 1000: 1000 psi
                            // over about 4.35e6 psi gives about 0.23.
                            temporary.ConcreteStrain = Stress_C / temporary.E_Concrete * 1000;
                            ConcreteStrain = temporary.ConcreteStrain;
                            temporary.ConcreteStress = Stress_C;
                            ConcreteStress = temporary.ConcreteStress;
                            temporary.Force_N = temporary.Nz.Sum();
                            Force_N = temporary.Force_N;

                            // For the neutral-axis call, each anchor becomes a point in
                            // millimetres whose Z is its force in newtons divided by its area in
                            // mm² and by the modular ratio.
                            List<PointXYZ> snp = new List<PointXYZ>();
                            for (int j = 0; j < temporary.ACoordinates.Count; j++)
                                snp.Add(
                                        new PointXYZ(
                                            Length.FromInches(temporary.ACoordinates[j].X).Millimeters,
                                            Length.FromInches(temporary.ACoordinates[j].Y).Millimeters,
                                            Force.FromPoundsForce(temporary.Nz[j]).Newtons / Area.FromSquareInches(temporary.AreaSteelN).SquareMillimeters / temporary.ModularRatio));
                            // The anchor with the highest Z becomes MSnp. First throws
                            // InvalidOperationException when there are no anchors.
                            PointXYZ MSnp = snp.OrderByDescending(P => P.Z).First();

                            (temporary.CoeffA, temporary.CoeffB, temporary.CoeffC) = ForcesUtilityDTO.ComputeNeutralAxis(
                                temporary.BCoordinates, Theta, Length_C, temporary.ModularRatio, MSnp);
                            ABC = (temporary.CoeffA, temporary.CoeffB, temporary.CoeffC);

                        }
                        else
                        {
                            // Same forward-difference Newton step as Case1, with the unknowns
                            // ordered stress, Theta, depth.
                            double h_Stress_C = Math.Abs(Stress_C * temporary.EPS);
                            double h_Length_C = Math.Abs(Length_C * temporary.EPS);
                            double h_Theta = Math.Abs(Theta * temporary.EPS);
                            if (Theta == 0) { h_Theta = 0.001; }

                            double[] Solution_Stress_C = SumForces(Theta, Stress_C + h_Stress_C, Length_C, temporary);
                            double[] Solution_Theta = SumForces(Theta + h_Theta, Stress_C, Length_C, temporary);
                            double[] Solution_Length_C = SumForces(Theta, Stress_C, Length_C + h_Length_C, temporary);

                            double[,] aM =
                                {{ (Solution_Stress_C[0] - Solution[0]) / h_Stress_C, (Solution_Stress_C[1] - Solution[1]) / h_Stress_C, (Solution_Stress_C[2] - Solution[2]) / h_Stress_C },
                                { (Solution_Theta[0] - Solution[0]) / h_Theta, (Solution_Theta[1] - Solution[1]) / h_Theta, (Solution_Theta[2] - Solution[2]) / h_Theta },
                                { (Solution_Length_C[0] - Solution[0]) / h_Length_C, (Solution_Length_C[1] - Solution[1]) / h_Length_C, (Solution_Length_C[2] - Solution[2]) / h_Length_C } };
                            double[,] bM = { { Solution[0] }, { Solution[1] }, { Solution[2] } };
                            double[,] aKInv = Utility.Matrix.Inverse(Utility.Matrix.Transpose(aM));
                            if (aKInv != null)
                            {
                                double[,] xKR = Utility.Matrix.Product(aKInv, bM);
                                Stress_C -= xKR[0, 0];
                                Theta -= xKR[1, 0];
                                Length_C -= xKR[2, 0];
                                int j = 1;
                                // A negative stress triggers step halving, as in Case2A, for up to
                                // 1023 halvings; Theta and Length_C are pulled back by the same
                                // fraction.
                                while (Stress_C < 0)
                                {
                                    if (j >= 1024) { break; }
                                    Stress_C += xKR[0, 0] / Math.Pow(2, j - 1) - xKR[0, 0] / Math.Pow(2, j);
                                    Theta += xKR[1, 0] / Math.Pow(2, j - 1) - xKR[1, 0] / Math.Pow(2, j);
                                    Length_C += xKR[2, 0] / Math.Pow(2, j - 1) - xKR[2, 0] / Math.Pow(2, j);
                                    j += 1;
                                }
                            }
                            else
                                temporary.CanResolve = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Compression-block search like Case2B, but Theta starts at the lower bound of the
        /// quadrant that holds the moment direction. Theta drops by 0.1 radians per round whenever
        /// a full stress sweep fails. CanResolve is not tested, so a singular Jacobian only moves
        /// the search to the next stress, and the ten-second token ends it.
        /// </summary>
        private void ComputeCase2C(Temporary temporary)
        {
            CancellationTokenSource cts = new CancellationTokenSource(TimeSpan.FromSeconds(10));
            CancellationToken cancellationToken = cts.Token;

            var mxtbb_1 = Math.Round(temporary.Mxx + temporary.Nzz * temporary.ACentroid.Y, 12);
            var mytbb_1 = Math.Round(temporary.Myy - temporary.Nzz * temporary.ACentroid.X, 12);
            double Theta0 = ForcesUtilityDTO.ComputeTheta(mxtbb_1, mytbb_1);

            // Brings negative angles into [0, 2π): −0.3 becomes about 5.98.
            if (Theta0 < 0)
                Theta0 = Theta0 + 2 * Math.PI;

            double Theta = 0;
            // Snaps to the quadrant's lower bound: 5.98 lies in [1.5π, 2π), so Theta becomes 1.5π.
            if (Theta0 >= 0 & Theta0 < (0.5 * Math.PI)) Theta = 0;
            else if (Theta0 >= (0.5 * Math.PI) & Theta0 < Math.PI) Theta = 0.5 * Math.PI;
            else if (Theta0 >= Math.PI & Theta0 < (1.5 * Math.PI)) Theta = Math.PI;
            else if (Theta0 >= (1.5 * Math.PI) & Theta0 < (2 * Math.PI)) Theta = 1.5 * Math.PI;
            double Theta_1 = 0;
            double increment = -1;

            bool nextTheta;
            do
            {
                nextTheta = false;
                // increment starts at −1, so the first round uses Theta itself and round k uses
                // Theta − 0.1·k.
                increment = increment + 1;
                if (increment == 0)
                    Theta_1 = Theta;
                else
                    Theta_1 = Theta - 0.1 * increment;
                // Starts one step below zero, so the first increment inside the loop makes the
                // first trial stress 0.
                double Stress = -0.02 * temporary.MemberStrength;
                bool nextStress;
                do
                {
                    nextStress = false;
                    double Theta2 = Theta_1;
                    Dictionary<string, PointXY> Limits = ForcesUtilityDTO.ComputeLimits(ForcesUtilityDTO.RotateCoordinates(temporary.BCoordinates, Theta2), false);
                    double Max_B = Limits["Max"].Y - Limits["Min"].Y;
                    Stress += 0.02 * temporary.MemberStrength;

                    double Length_B = 0;

                    // Reaching MemberStrength ends this angle and requests the next one; with a
                    // strength of 2000, the stresses tried are 0, 40, …, 1960.
                    if (Stress >= temporary.MemberStrength)
                    {
                        nextTheta = true;
                        break;
                    }

                    double Stress_C = Stress;
                    // Only one Stress_C is tried per stress. After a full depth sweep, Length_B is
                    // at or above Max_B, so the next pass sets nextStress; Stress_C therefore
                    // equals Stress plus 2% of MemberStrength.
                    while (!temporary.IsResolved && !cancellationToken.IsCancellationRequested && !nextStress)
                    {
                        if (Length_B >= Max_B)
                        {
                            nextStress = true;
                            break;
                        }
                        Stress_C += 0.02 * temporary.MemberStrength;
                        double Length_A = 0;
                        Length_B = 0;
                        double i = 0;
                        while (!temporary.IsResolved && Length_B < Max_B && !cancellationToken.IsCancellationRequested && !nextStress)
                        {
                            i = i + 1;
                            // Depths start at 5% of Max_B and rise in 5% steps, since Length_A
                            // stays 0.
                            Length_B = Length_A + 0.05 * Max_B * i;
                            double Length_C2 = Length_B;
                            double Stress_C2 = Stress_C;
                            int j = 0;
                            // Up to 20 Newton iterations per start; unlike Case2B, this condition
                            // sets no upper bound on the depth.
                            while (!temporary.IsResolved && Stress_C2 > 0 && j < 20 && Length_C2 > 0 && !cancellationToken.IsCancellationRequested)
                            {
                                j++;
                                double[] Solution = SumForces(Theta2, Stress_C2, Length_C2, temporary);
                                if (Math.Abs(Solution[0]) <= temporary.Tolerance && Math.Abs(Solution[1]) <= temporary.Tolerance && Math.Abs(Solution[2]) <= temporary.Tolerance)
                                {
                                    temporary.IsResolved = true;
                                    temporary.IsNonZero = true;
                                    temporary.MethodID = "Case 2C";
                                    temporary.Nz = Tmax(Theta2, Stress_C2, Length_C2, temporary);
                                    temporary.Force_C = Cmax(Theta2, Stress_C2, Length_C2, temporary);
                                    this.Force_C = temporary.Force_C;
                                    temporary.ConcreteStrain = Stress_C2 / temporary.E_Concrete * 1000;
                                    ConcreteStrain = temporary.ConcreteStrain;
                                    temporary.ConcreteStress = Stress_C2;
                                    ConcreteStress = temporary.ConcreteStress;
                                    temporary.Force_N = temporary.Nz.Sum();
                                    Force_N = temporary.Force_N;

                                    List<PointXYZ> snp = new List<PointXYZ>();
                                    for (int j2 = 0; j2 < temporary.ACoordinates.Count; j2++)
                                        snp.Add(
                                                new PointXYZ(
                                                    Length.FromInches(temporary.ACoordinates[j2].X).Millimeters,
                                                    Length.FromInches(temporary.ACoordinates[j2].Y).Millimeters,
                                                    Force.FromPoundsForce(temporary.Nz[j2]).Newtons / Area.FromSquareInches(temporary.AreaSteelN).SquareMillimeters / temporary.ModularRatio));
                                    PointXYZ MSnp = snp.OrderByDescending(P => P.Z).First();

                                    (temporary.CoeffA, temporary.CoeffB, temporary.CoeffC) = ForcesUtilityDTO.ComputeNeutralAxis(
                                        temporary.BCoordinates, Theta2, Length_C2, temporary.ModularRatio, MSnp);
                                    ABC = (temporary.CoeffA, temporary.CoeffB, temporary.CoeffC);
                                    // Leaves the Newton loop. The enclosing loops see IsResolved
                                    // and unwind, and because nextStress and nextTheta stay false,
                                    // both do-while loops end.
                                    break;
                                }
                                else
                                {
                                    double h_Stress_C = Math.Abs(Stress_C2 * temporary.EPS);
                                    double h_Length_C = Math.Abs(Length_C2 * temporary.EPS);
                                    double h_Theta = Math.Abs(Theta2 * temporary.EPS);
                                    if (Theta2 == 0)
                                        h_Theta = 0.001;
                                    double[] Solution_Stress_C = SumForces(Theta2, Stress_C2 + h_Stress_C, Length_C2, temporary);
                                    double[] Solution_Theta = SumForces(Theta2 + h_Theta, Stress_C2, Length_C2, temporary);
                                    double[] Solution_Length_C = SumForces(Theta2, Stress_C2, Length_C2 + h_Length_C, temporary);
                                    double[,] aM = {
                                        { (Solution_Stress_C[0] - Solution[0]) / h_Stress_C, (Solution_Stress_C[1] - Solution[1]) / h_Stress_C, (Solution_Stress_C[2] - Solution[2]) / h_Stress_C },
                                        { (Solution_Theta[0] - Solution[0]) / h_Theta, (Solution_Theta[1] - Solution[1]) / h_Theta, (Solution_Theta[2] - Solution[2]) / h_Theta },
                                        { (Solution_Length_C[0] - Solution[0]) / h_Length_C, (Solution_Length_C[1] - Solution[1]) / h_Length_C, (Solution_Length_C[2] - Solution[2]) / h_Length_C } };
                                    double[,] bM = { { Solution[0] }, { Solution[1] }, { Solution[2] } };
                                    double[,] aKInv = Utility.Matrix.Inverse(Utility.Matrix.Transpose(aM));
                                    // A singular Jacobian clears CanResolve and abandons this
                                    // stress; the do-while then retries with the next stress.
                                    if (aKInv == null)
                                    {
                                        temporary.CanResolve = false;
                                        nextStress = true;
                                        break;
                                    }
                                    if (aKInv != null)
                                    {
                                        double[,] xkr = Utility.Matrix.Product(aKInv, bM);
                                        Stress_C2 -= xkr[0, 0];
                                        Theta2 -= xkr[1, 0];
                                        Length_C2 -= xkr[2, 0];
                                        int k = 1;
                                        // Step halving as in Case2B; after 1024 attempts, the
                                        // current stress is abandoned through nextStress.
                                        while (Stress_C2 < 0)
                                        {
                                            if (k >= 1024)
                                            {
                                                nextStress = true;
                                                break;
                                            }
                                            Stress_C2 = Stress_C2 + xkr[0, 0] / Math.Pow(2, k - 1) - xkr[0, 0] / Math.Pow(2, k);
                                            Theta2 = Theta2 + xkr[1, 0] / Math.Pow(2, k - 1) - xkr[1, 0] / Math.Pow(2, k);
                                            Length_C2 = Length_C2 + xkr[2, 0] / Math.Pow(2, k - 1) - xkr[2, 0] / Math.Pow(2, k);
                                            k++;
                                        }
                                        if (nextStress)
                                            break;
                                    }
                                }
                            }
                        }
                    }
                } while (nextStress);
            } while (nextTheta);

        }

        /// <summary>
        /// Compression-block search like Case2B, with three differences. The starting Theta comes
        /// from Mxx and Myy without the centroid shift, the grid depth itself is the Newton
        /// unknown, and MethodID becomes "Case 3". Convergence needs each residual strictly below
        /// Tolerance.
        /// </summary>
        private void ComputeCase3(Temporary temporary)
        {
            CancellationTokenSource cts = new CancellationTokenSource(TimeSpan.FromSeconds(10));
            CancellationToken cancellationToken = cts.Token;

            double Theta = ForcesUtilityDTO.ComputeTheta(temporary.Mxx, temporary.Myy);
            Dictionary<string, PointXY> Limits = ForcesUtilityDTO.ComputeLimits(ForcesUtilityDTO.RotateCoordinates(temporary.BCoordinates, Theta), false);
            double Stress = 0;
            double Max_B = Limits["Max"].Y - Limits["Min"].Y;
            double Length_B = 0;
            int i;
            while (!temporary.IsResolved && temporary.CanResolve && !cancellationToken.IsCancellationRequested)
            {
                Stress += 0.02 * temporary.MemberStrength;
                Max_B = Limits["Max"].Y - Limits["Min"].Y;
                Length_B = 0;
                i = 0;
                while (!temporary.IsResolved && temporary.CanResolve && Length_B < Max_B && !cancellationToken.IsCancellationRequested)
                {
                    i++;
                    // Length_B is both the grid depth and the Newton unknown. Each grid point
                    // resets it to 5%·i of Max_B, but a Newton step that pushes it to Max_B or
                    // beyond ends the depth sweep for this stress.
                    Length_B = 0.05 * Max_B * i;
                    int j = 0;
                    double Stress1 = Stress;
                    while (!temporary.IsResolved && temporary.CanResolve && Stress1 > 0 && Length_B >= 0 && j < 20 && !cancellationToken.IsCancellationRequested)
                    {
                        j++;
                        double[] Solution = SumForces(Theta, Stress1, Length_B, temporary);
                        if (Math.Abs(Solution[0]) < temporary.Tolerance && Math.Abs(Solution[1]) < temporary.Tolerance && Math.Abs(Solution[2]) < temporary.Tolerance)
                        {
                            temporary.IsResolved = true;
                            temporary.IsNonZero = true;
                            temporary.MethodID = "Case 3";
                            temporary.Nz = Tmax(Theta, Stress1, Length_B, temporary);
                            temporary.Force_N = temporary.Nz.Sum();
                            Force_N = temporary.Force_N;
                            temporary.Force_C = Cmax(Theta, Stress1, Length_B, temporary);
                            this.Force_C = temporary.Force_C;
                            temporary.ConcreteStrain = Stress1 / temporary.E_Concrete * 1000;
                            ConcreteStrain = temporary.ConcreteStrain;
                            temporary.ConcreteStress = Stress1;
                            ConcreteStress = temporary.ConcreteStress;
                            temporary.NeutralAxisAngle = Theta * 57.29577951308232;
                            var a1 = Nz[0] / (0.7853981633974483 * Math.Pow(temporary.ADiameter, 2));
                            a1 = a1 / temporary.ModularRatio;

                            List<PointXYZ> snp = new List<PointXYZ>();
                            for (int count = 0; count < temporary.ACoordinates.Count; count++)
                                snp.Add(
                                        new PointXYZ(
                                            Length.FromInches(temporary.ACoordinates[count].X).Millimeters,
                                            Length.FromInches(temporary.ACoordinates[count].Y).Millimeters,
                                            Force.FromPoundsForce(temporary.Nz[count]).Newtons / Area.FromSquareInches(temporary.AreaSteelN).SquareMillimeters / temporary.ModularRatio));
                            PointXYZ MSnp = snp.OrderByDescending(P => P.Z).First();

                            (temporary.CoeffA, temporary.CoeffB, temporary.CoeffC) = ForcesUtilityDTO.ComputeNeutralAxis(
                                temporary.BCoordinates, Theta, Length_B, temporary.ModularRatio, MSnp);
                            ABC = (temporary.CoeffA, temporary.CoeffB, temporary.CoeffC);
                            break;
                        }
                        else
                        {
                            double h_Stress = Math.Abs(Stress1 * temporary.EPS);
                            double h_Length = Math.Abs(Length_B * temporary.EPS);
                            double h_Theta = Math.Abs(Theta * temporary.EPS);
                            if (Theta == 0)
                                h_Theta = 0.001;

                            double[] Solution_Stress = SumForces(Theta, Stress1 + h_Stress, Length_B, temporary);
                            double[] Solution_Theta = SumForces(Theta + h_Theta, Stress1, Length_B, temporary);
                            double[] Solution_Length = SumForces(Theta, Stress1, Length_B + h_Length, temporary);

                            double[,] aM = {
                            { (Solution_Stress[0] - Solution[0]) / h_Stress, (Solution_Stress[1] - Solution[1]) / h_Stress, (Solution_Stress[2] - Solution[2]) / h_Stress },
                                { (Solution_Theta[0] - Solution[0]) / h_Theta, (Solution_Theta[1] - Solution[1]) / h_Theta, (Solution_Theta[2] - Solution[2]) / h_Theta },
                                { (Solution_Length[0] - Solution[0]) / h_Length, (Solution_Length[1] - Solution[1]) / h_Length, (Solution_Length[2] - Solution[2]) / h_Length } };
                            double[,] bM = { { Solution[0] }, { Solution[1] }, { Solution[2] } };
                            double[,] aKInv = Utility.Matrix.Inverse(Utility.Matrix.Transpose(aM));
                            if (aKInv != null)
                            {
                                double[,] xKR = Utility.Matrix.Product(aKInv, bM);
                                Stress1 -= xKR[0, 0];
                                Theta -= xKR[1, 0];
                                Length_B -= xKR[2, 0];
                                int k = 1;
                                while (Stress1 < 0)
                                {
                                    if (k >= 1024) { break; }
                                    Stress1 = Stress1 + xKR[0, 0] / Math.Pow(2, k - 1) - xKR[0, 0] / Math.Pow(2, k);
                                    Theta = Theta + xKR[1, 0] / Math.Pow(2, k - 1) - xKR[1, 0] / Math.Pow(2, k);
                                    Length_B = Length_B + xKR[2, 0] / Math.Pow(2, k - 1) - xKR[2, 0] / Math.Pow(2, k);
                                    k = k + 1;
                                }
                                // If halving leaves the stress negative, CanResolve is cleared,
                                // which stops all three loops.
                                if (Stress1 < 0) { temporary.CanResolve = false; }

                            }
                            else
                                temporary.CanResolve = false;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Handles the state with no anchor tension, in which the whole axial force acts as a
        /// uniform stress over BArea. It resolves at once with zero force per anchor, a stress of
        /// −Nzz/BArea, Force_C = −Nzz, and coefficients (0, 0, 1) on temporary; ABC on this object
        /// is left as it was.
        /// </summary>
        private void ComputeCase4(Temporary temporary)
        {

            temporary.IsResolved = true;
            temporary.IsNonZero = false;
            temporary.MethodID = "Case 4";
            foreach (var Coordinate in temporary.ACoordinates)
            {
                temporary.Nz.Add(0);
                Nz.Add(0);
            }
            // Nzz −5000 over a BArea of 100 gives a stress of 50 and a strain of
            // 50/E_Concrete·1000. A non-zero Nzz with a zero BArea makes both infinite.
            double Stress_C = -temporary.Nzz / temporary.BArea;
            temporary.ConcreteStrain = Stress_C / temporary.E_Concrete * 1000;
            ConcreteStrain = temporary.ConcreteStrain;
            temporary.ConcreteStress = Stress_C;
            ConcreteStress = temporary.ConcreteStress;
            temporary.Force_N = 0;
            Force_N = temporary.Force_N;
            temporary.Force_C = -temporary.Nzz;
            this.Force_C = temporary.Force_C;

            (temporary.CoeffA, temporary.CoeffB, temporary.CoeffC) = (0.000, 0.000, 1.000);
        }
        /// <summary>
        /// Chooses between a pure compression solve (5A) and a combined search (5B) from the
        /// extreme fibre stresses of an elastic outline. The moments are rotated to the angle from
        /// ComputeThetaB and combined with the average pressure Nzz/BArea. When the smaller fibre
        /// stress is non-negative, the outline is compressed throughout and 5A runs.
        /// </summary>
        private void ComputeCase5(Temporary temporary)
        {
            // Rotating the outline by 90° lets the same ComputeMomentOfInertia routine give the
            // inertia about the other axis.
            List<PointXY> B_Coordinates_90 = ForcesUtilityDTO.RotateCoordinates(temporary.BCoordinates, 90 * (Math.PI / 180));
            double B_IX = ForcesUtilityDTO.ComputeMomentOfInertia(temporary.BCoordinates);
            double B_IY = ForcesUtilityDTO.ComputeMomentOfInertia(B_Coordinates_90);
            double Y0 = temporary.Myy / B_IY;
            double X0 = -temporary.Mxx / B_IX;
            double Theta0 = ForcesUtilityDTO.ComputeThetaB(temporary.Mxx, temporary.Myy, Y0, X0);
            double P = temporary.Nzz / temporary.BArea;
            List<PointXY> A_Coordinates_R0 = ForcesUtilityDTO.RotateCoordinates(temporary.ACoordinates, Theta0);
            List<PointXY> B_Coordinates_R0 = ForcesUtilityDTO.RotateCoordinates(temporary.BCoordinates, Theta0);
            ForcesUtilityDTO.ComputeLimits(A_Coordinates_R0, false);
            Dictionary<string, PointXY> Limits = ForcesUtilityDTO.ComputeLimits(B_Coordinates_R0, false);
            double I = ForcesUtilityDTO.ComputeMomentOfInertia(B_Coordinates_R0);
            PointXY Moments = ForcesUtilityDTO.RotateMoments(temporary.Mxx, temporary.Myy, Theta0);
            // T0 and C0 are the stresses at the highest and lowest rotated Y: P + |M'x|·y/I.
            double T0 = P + Math.Abs(Moments.X) * Limits["Max"].Y / I;
            double C0 = P + Math.Abs(Moments.X) * Limits["Min"].Y / I;
            // Rounded to 12 decimals, so a residue such as −1e-15 counts as 0 and still selects
            // 5A.
            double MinPC0 = Math.Round(Math.Min(T0, C0), 12);
            double S0 = T0;
            // L0 is the point where the linear profile through T0 and C0 reaches zero, measured
            // from the highest fibre. T0 10, C0 2 and depth 8 give 10·8/8 = 10, which lies beyond
            // the outline.
            double L0 = (T0 * (Limits["Max"].Y - Limits["Min"].Y)) / (T0 - C0);

            if (MinPC0 >= 0)
            {
                ComputeCase5A(Theta0, P, S0, L0, temporary);
                // This test reads this object's IsResolved, while 5A sets temporary.IsResolved.
                // When 5A has succeeded, the loops of ComputeCase2C see temporary.IsResolved and
                // perform no search.
                if (!IsResolved)
                    ComputeCase2C(temporary);
            }
            else
            {
                ComputeCase5B(temporary);
            }
        }
        /// <summary>
        /// Pure compression solve: Newton steps on (stress, Theta, depth) against OnlyCompression,
        /// with no anchor force. Each pass recomputes stress and depth from the current Theta by
        /// the elastic formula, so only the Theta update carries over between passes; the incoming
        /// Stress and Length only need to pass the first loop test.
        /// </summary>
        private void ComputeCase5A(double Theta, double CompressiveStress, double Stress, double Length, Temporary temporary)
        {
            CancellationTokenSource cts = new CancellationTokenSource(TimeSpan.FromSeconds(10));
            CancellationToken cancellationToken = cts.Token;

            while (!temporary.IsResolved && Stress > 0 && Length >= 0 && !cancellationToken.IsCancellationRequested)
            {
                List<PointXY> B_Coordinates_Theta = ForcesUtilityDTO.RotateCoordinates(temporary.BCoordinates, Theta);
                double B_I = ForcesUtilityDTO.ComputeMomentOfInertia(B_Coordinates_Theta);
                Dictionary<string, PointXY> Limits = ForcesUtilityDTO.ComputeLimits(B_Coordinates_Theta, false);
                PointXY Moments = ForcesUtilityDTO.RotateMoments(temporary.Mxx, temporary.Myy, Theta);
                // P is the stress at the highest rotated fibre and C_O the stress at the lowest;
                // Length is where their linear profile crosses zero, as L0 is in ComputeCase5.
                double P = CompressiveStress + Math.Abs(Moments.X) * Limits["Max"].Y / B_I;
                double C_O = CompressiveStress + Math.Abs(Moments.X) * Limits["Min"].Y / B_I;
                Stress = P;
                Length = (P * (Limits["Max"].Y - Limits["Min"].Y)) / (P - C_O);
                double[] Solution = OnlyCompression(Theta, Length, Stress, temporary);
                if (Math.Abs(Solution[0]) < temporary.Tolerance && Math.Abs(Solution[1]) < temporary.Tolerance && Math.Abs(Solution[2]) < temporary.Tolerance)
                {
                    temporary.IsResolved = true;
                    temporary.IsNonZero = true;
                    temporary.MethodID = "Case 5A";
                    // The anchors carry nothing here, so one zero per anchor is appended to both
                    // lists and Force_C takes the whole −Nzz.
                    foreach (var a1 in temporary.ACoordinates)
                    {
                        temporary.Nz.Add(0);
                        Nz.Add(0);
                    }
                    temporary.ConcreteStrain = Stress / temporary.E_Concrete * 1000;
                    ConcreteStrain = temporary.ConcreteStrain;
                    temporary.ConcreteStress = Stress;
                    ConcreteStress = temporary.ConcreteStress;
                    temporary.Force_N = 0;
                    Force_N = temporary.Force_N;
                    temporary.Force_C = -temporary.Nzz;
                    this.Force_C = temporary.Force_C;

                    // The Z values index temporary.Nz from its start, so they are the zeros just
                    // appended only when that list was empty before this case ran.
                    var snp = new List<PointXYZ>();

                    for (int i = 0; i < temporary.ACoordinates.Count; i++)
                        snp.Add(
                            new PointXYZ(
                                UnitsNet.Length.FromInches(temporary.ACoordinates[i].X).Millimeters,
                                UnitsNet.Length.FromInches(temporary.ACoordinates[i].Y).Millimeters,
                            Force.FromPoundsForce(temporary.Nz[i]).Newtons / Area.FromSquareInches(temporary.AreaSteelN).SquareMillimeters / temporary.ModularRatio));

                    var MSnp = snp.OrderByDescending(point => point.Z).First();
                    (temporary.CoeffA, temporary.CoeffB, temporary.CoeffC) = ForcesUtilityDTO.ComputeNeutralAxis(
                        temporary.BCoordinates, Theta, Length, temporary.ModularRatio, MSnp);
                    ABC = (temporary.CoeffA, temporary.CoeffB, temporary.CoeffC);
                }
                else
                {
                    double h_Stress = Math.Abs(Stress * temporary.EPS);
                    double h_Length = Math.Abs(Length * temporary.EPS);
                    double h_Theta = Math.Abs(Theta * temporary.EPS);
                    if (Theta == 0)
                        h_Theta = 0.001;
                    double[] Solution_Stress = OnlyCompression(Theta, Length, Stress + h_Stress, temporary);
                    double[] Solution_Theta = OnlyCompression(Theta + h_Theta, Length, Stress, temporary);
                    double[] Solution_Length = OnlyCompression(Theta, Length + h_Length, Stress, temporary);
                    double[,] aM = {
                        { (Solution_Stress[0] - Solution[0]) / h_Stress, (Solution_Stress[1] - Solution[1]) / h_Stress, (Solution_Stress[2] - Solution[2]) / h_Stress },
                        { (Solution_Theta[0] - Solution[0]) / h_Theta, (Solution_Theta[1] - Solution[1]) / h_Theta, (Solution_Theta[2] - Solution[2]) / h_Theta },
                        { (Solution_Length[0] - Solution[0]) / h_Length, (Solution_Length[1] - Solution[1]) / h_Length, (Solution_Length[2] - Solution[2]) / h_Length } };
                    double[,] bM = { { Solution[0] }, { Solution[1] }, { Solution[2] } };
                    double[,] aKInv = Utility.Matrix.Inverse(Utility.Matrix.Transpose(aM));
                    if (aKInv != null)
                    {
                        double[,] xKR = Utility.Matrix.Product(aKInv, bM);
                        Stress -= xKR[0, 0];
                        Theta -= xKR[1, 0];
                        Length -= xKR[2, 0];
                        int i = 1;
                        while (Stress < 0)
                        {
                            if (i >= 1024) { break; }
                            Stress = Stress + xKR[0, 0] / Math.Pow(2, (i - 1)) - xKR[0, 0] / Math.Pow(2, i);
                            Theta = Theta + xKR[1, 0] / Math.Pow(2, (i - 1)) - xKR[1, 0] / Math.Pow(2, i);
                            Length = Length + xKR[2, 0] / Math.Pow(2, (i - 1)) - xKR[2, 0] / Math.Pow(2, i);
                            i = i + 1;
                        }
                        // A still-negative stress, or 1024 attempts, clears CanResolve. The loop
                        // condition does not test it, and the next pass recomputes Stress from
                        // Theta.
                        if (Stress < 0 || i == 1024) { temporary.CanResolve = false; }
                    }
                    else
                    {
                        temporary.CanResolve = false;
                    }
                }
            }
        }

        /// <summary>
        /// Combined compression-and-tension search, used when the elastic outline would have a
        /// tensile fibre. It sweeps trial stresses in steps of 2% of MemberStrength and depths in
        /// 5% steps of the rotated outline depth. Theta is reset to the moment angle for each
        /// start, and each start gets up to 20 Newton iterations on SumForces. The time limit is
        /// twenty seconds rather than ten.
        /// </summary>
        private void ComputeCase5B(Temporary temporary)
        {
            CancellationTokenSource cts = new CancellationTokenSource(TimeSpan.FromSeconds(20));
            CancellationToken cancellationToken = cts.Token;
            double B_Length = 0;
            double Theta0 = ForcesUtilityDTO.ComputeTheta(temporary.Mxx, temporary.Myy);
            Dictionary<string, PointXY> Limits = ForcesUtilityDTO.ComputeLimits(ForcesUtilityDTO.RotateCoordinates(temporary.BCoordinates, Theta0), false);
            double Max_B = Limits["Max"].Y - Limits["Min"].Y;
            // Loops until the case resolves or the token fires; CanResolve is not consulted.
            while (!temporary.IsResolved)
            {
                if (cancellationToken.IsCancellationRequested == true)
                {
                    break;
                }
                // B_Length is the trial stress for each sweep; it seeds FStress, which SumForces
                // takes as its stress argument.
                B_Length += 0.02 * temporary.MemberStrength;
                double Length = 0;
                while (!temporary.IsResolved && Length < Max_B && !cancellationToken.IsCancellationRequested)
                {

                    Length += 0.05 * Max_B;
                    double LengthK = Length;
                    double FStress = B_Length;
                    double Theta = Theta0;
                    int i = 0;
                    // The Newton loop ends when the trial stress is at or below 0.1, or when the
                    // depth falls outside (0, Max_B).
                    while (!temporary.IsResolved && FStress > 0.1 && i < 20 && LengthK > 0 && LengthK < Max_B && !cancellationToken.IsCancellationRequested)
                    {
                        i++;
                        // Limits and Max_B are recomputed from Theta0, not from the current Theta,
                        // so the depth bound stays that of the starting angle.
                        Limits = ForcesUtilityDTO.ComputeLimits(ForcesUtilityDTO.RotateCoordinates(temporary.BCoordinates, Theta0), false);
                        Max_B = Limits["Max"].Y - Limits["Min"].Y;
                        double[] Solution = SumForces(Theta, FStress, LengthK, temporary);
                        if (Math.Abs(Solution[0]) < temporary.Tolerance && Math.Abs(Solution[1]) < temporary.Tolerance && Math.Abs(Solution[2]) < temporary.Tolerance)
                        {
                            temporary.IsResolved = true;
                            temporary.IsNonZero = true;
                            temporary.MethodID = "Case 5B";
                            temporary.Nz = Tmax(Theta, FStress, LengthK, temporary);
                            temporary.Force_N = temporary.Nz.Sum();
                            Force_N = temporary.Force_N;
                            temporary.Force_C = Cmax(Theta, FStress, LengthK, temporary);
                            this.Force_C = temporary.Force_C;
                            temporary.ConcreteStrain = FStress / temporary.E_Concrete * 1000;
                            ConcreteStrain = temporary.ConcreteStrain;
                            temporary.ConcreteStress = FStress;
                            ConcreteStress = temporary.ConcreteStress;
                            temporary.NeutralAxisAngle = Theta * 57.29577951308232;

                            List<PointXYZ> snp = new List<PointXYZ>();
                            for (int j = 0; j < temporary.ACoordinates.Count; j++)
                                snp.Add(
                                        new PointXYZ(
                                            UnitsNet.Length.FromInches(temporary.ACoordinates[j].X).Millimeters,
                                            UnitsNet.Length.FromInches(temporary.ACoordinates[j].Y).Millimeters,
                                            Force.FromPoundsForce(temporary.Nz[j]).Newtons / Area.FromSquareInches(temporary.AreaSteelN).SquareMillimeters / temporary.ModularRatio));
                            PointXYZ MSnp = snp.OrderByDescending(P => P.Z).First();

                            (temporary.CoeffA, temporary.CoeffB, temporary.CoeffC) = ForcesUtilityDTO.ComputeNeutralAxis(
                                temporary.BCoordinates, Theta, LengthK, temporary.ModularRatio, MSnp);
                            ABC = (temporary.CoeffA, temporary.CoeffB, temporary.CoeffC);
                        }
                        else
                        {
                            double h_FStress = Math.Abs(FStress * temporary.EPS);
                            double h_Length = Math.Abs(LengthK * temporary.EPS);
                            double h_Theta = Math.Abs(Theta * temporary.EPS);
                            if (Theta == 0)
                            {
                                h_Theta = 0.001;
                            }

                            double[] Solution_FStress = SumForces(Theta, FStress + h_FStress, LengthK, temporary);
                            double[] Solution_Theta = SumForces(Theta + h_Theta, FStress, LengthK, temporary);
                            double[] Solution_Length = SumForces(Theta, FStress, LengthK + h_Length, temporary);

                            double[,] aM = {
                            { (Solution_FStress[0] - Solution[0]) / h_FStress, (Solution_FStress[1] - Solution[1]) / h_FStress, (Solution_FStress[2] - Solution[2]) / h_FStress },
                                { (Solution_Theta[0] - Solution[0]) / h_Theta, (Solution_Theta[1] - Solution[1]) / h_Theta, (Solution_Theta[2] - Solution[2]) / h_Theta },
                                { (Solution_Length[0] - Solution[0]) / h_Length, (Solution_Length[1] - Solution[1]) / h_Length, (Solution_Length[2] - Solution[2]) / h_Length } };
                            double[,] bM = { { Solution[0] }, { Solution[1] }, { Solution[2] } };
                            double[,] aKInv = Utility.Matrix.Inverse(Utility.Matrix.Transpose(aM));
                            if (aKInv != null)
                            {
                                double[,] xKR = Utility.Matrix.Product(aKInv, bM);
                                FStress -= xKR[0, 0];
                                Theta -= xKR[1, 0];
                                LengthK -= xKR[2, 0];
                                int k = 1;
                                while (FStress < 0)
                                {
                                    if (k >= 1024) { break; }
                                    FStress = FStress + xKR[0, 0] / Math.Pow(2, (k - 1)) - xKR[0, 0] / Math.Pow(2, k);
                                    Theta = Theta + xKR[1, 0] / Math.Pow(2, (k - 1)) - xKR[1, 0] / Math.Pow(2, k);
                                    LengthK = LengthK + xKR[2, 0] / Math.Pow(2, (k - 1)) - xKR[2, 0] / Math.Pow(2, k);
                                    k = k + 1;
                                }
                                if (k == 1024) { temporary.CanResolve = false; }
                            }
                            else
                            {
                                temporary.CanResolve = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Residual for a block in compression over the whole outline. The outline is rotated by
        /// Theta and shifted by Length − maxY, so the stress at a point is (Stress/Length)·Y, and
        /// this is integrated edge by edge. It returns the axial and moment imbalances, which are
        /// zero when the block balances the applied loads.
        /// </summary>
        private double[] OnlyCompression(double Theta, double Length, double Stress, Temporary temporary)
        {
            List<PointXY> B_Coordinates = ForcesUtilityDTO.RotateCoordinates(temporary.BCoordinates, Theta);
            Dictionary<string, PointXY> Limits = ForcesUtilityDTO.ComputeLimits(B_Coordinates, false);
            double Offset_C = Length - Limits["Max"].Y;
            // Force is the stress per unit distance from the zero-stress line, so the top fibre,
            // which sits at Length after the shift, gets exactly Stress. A zero Length makes it
            // infinite.
            double Force = Stress / Length;
            Dictionary<string, double> Sums = ComputeCompressionSumsB(B_Coordinates, Force, Offset_C);
            // Nzz·Offset_C moves the moment of the applied axial force to the shifted axis before
            // the moments are rotated back by −Theta.
            double Mx = Sums["Mx"] + temporary.Nzz * Offset_C;
            double My = -Sums["My"];
            PointXY Moments = ForcesUtilityDTO.RotateMoments(Mx, My, -Theta);
            double Nzz = temporary.Nzz + Sums["Pz"];
            double Mxx = temporary.Mxx - Moments.X;
            double Myy = temporary.Myy - Moments.Y;
            return new double[] { Nzz, Mxx, Myy };
        }

        /// <summary>
        /// Residual for the anchors alone. Forces run linearly from Min_T at the highest rotated
        /// anchor to Max_T at the lowest, and their sum and moments about the anchor centroid are
        /// subtracted from the applied loads. The results are rounded to 12 decimals before they
        /// are compared with Tolerance.
        /// </summary>
        private double[] OnlyTension(double Theta, double Max_T, double Min_T, Temporary temporary)
        {
            List<PointXY> A_Coordinates = ForcesUtilityDTO.RotateCoordinates(temporary.ACoordinates, Theta);
            PointXY A_Centroid = ForcesUtilityDTO.ComputeCentroid(A_Coordinates);
            PointXY Moments = ForcesUtilityDTO.RotateMoments(temporary.Mxx, temporary.Myy, Theta);
            List<PointXY> A_Coordinates_1 = ForcesUtilityDTO.TranslateCoordinates(A_Coordinates, A_Centroid);
            Moments = ForcesUtilityDTO.TranslateMoments(Moments, temporary.Nzz, A_Centroid);
            Dictionary<string, PointXY> Limits = ForcesUtilityDTO.ComputeLimits(A_Coordinates_1, false);
            double Force = 0;
            double Mx = 0;
            double My = 0;
            double Nz_T = 0;
            PointXY Moments_1;
            double Nzz, Mxx, Myy;
            foreach (PointXY A_Coordinate in A_Coordinates_1)
            {
                // With rotated Y from −2 to 2, Max_T 10 and Min_T 2, an anchor at Y 0 gets (2 −
                // 0)/4·8 + 2 = 6. If every anchor lies on Y = 0, each gets Max_T.
                if (Limits["Max"].Y == 0 && Limits["Min"].Y == 0)
                    Nz_T = Max_T;
                else
                    Nz_T = ((Limits["Max"].Y - A_Coordinate.Y) / (Limits["Max"].Y - Limits["Min"].Y)) * (Max_T - Min_T) + Min_T;
                Force = Force + Nz_T;
                Mx = Mx + Nz_T * A_Coordinate.X;
                My = My + (Nz_T * A_Coordinate.Y);
            }
            // Adds the moment of the applied axial force at the centroid offset. RotateMoments
            // then receives the Y-weighted sum first and the X-weighted sum second, with −Theta to
            // turn them back.
            Mx = -Mx + temporary.Nzz * A_Centroid.X;
            My = My - temporary.Nzz * A_Centroid.Y;
            Moments_1 = ForcesUtilityDTO.RotateMoments(My, Mx, -Theta);
            Nzz = Math.Round(temporary.Nzz + Force, 12);
            Mxx = Math.Round(temporary.Mxx - Moments_1.X, 12);
            Myy = Math.Round(temporary.Myy - Moments_1.Y, 12);
            return new double[] { Nzz, Mxx, Myy };
        }

        /// <summary>
        /// Residual for the combined state: a compression block of the given depth, with Stress at
        /// the highest fibre, plus anchor forces that grow linearly with distance below the
        /// zero-stress line. That growth is n·Stress/Length per unit distance times the anchor
        /// area. It returns the three equilibrium imbalances after rotating the moments back by
        /// −Theta.
        /// </summary>
        private double[] SumForces(double Theta, double Stress, double Length, Temporary temporary)
        {
            List<PointXY> B_Coordinates_T = ForcesUtilityDTO.RotateCoordinates(temporary.BCoordinates, Theta);
            Dictionary<string, PointXY> Limits = ForcesUtilityDTO.ComputeLimits(B_Coordinates_T, false);
            double Max_C = Limits["Max"].Y - Limits["Min"].Y;
            double Offset_C = 0;
            // Offset_C enters only the moment term of the axial force, and it stays 0 when the
            // depth exceeds the outline.
            if (Length <= Max_C)
                Offset_C = Length - Limits["Max"].Y;
            List<PointXY> B_Coordinates_1 = new List<PointXY>();
            foreach (PointXY B_Coordinate_T in B_Coordinates_T)
            {
                double X = B_Coordinate_T.X;
                // Shifts the rotated outline so the zero-stress line is at Y = 0 and the top fibre
                // at Y = Length. With maxY 4 and Length 3, a point at Y 4 moves to 3 and one at Y
                // 1 moves to 0.
                double Y = B_Coordinate_T.Y + Length - Limits["Max"].Y;
                PointXY B_Coordinates = new PointXY(X, Y);
                B_Coordinates_1.Add(B_Coordinates);
            }
            double Force = Stress / Length;
            Dictionary<string, double> Sums = ComputeCompressionSumsA(B_Coordinates_1, Force);
            List<PointXY> A_Coordinates_T = ForcesUtilityDTO.RotateCoordinates(temporary.ACoordinates, Theta);
            // LimitsA comes from ComputeLimits with its second argument true, unlike the other
            // calls; only its minimum Y is used.
            Dictionary<string, PointXY> LimitsA = ForcesUtilityDTO.ComputeLimits(A_Coordinates_T, true);
            double MinSolidCoordinatesA_T = LimitsA["Min"].Y;
            // Offset_RebarA = maxY of the outline − Length − minY of the anchors, the distance
            // from the zero-stress line down to the lowest anchor. maxY 4, Length 3 and an anchor
            // minimum of −2 give 3.
            double Offset_RebarA = Limits["Max"].Y - MinSolidCoordinatesA_T - Length;
            List<PointXY> A_Coordinates_1 = new List<PointXY>();
            foreach (PointXY A_Coordinate_T in A_Coordinates_T)
            {
                double X = A_Coordinate_T.X;
                // After this shift, an anchor's Y is its height above the zero-stress line,
                // negative below it.
                double Y = A_Coordinate_T.Y - Offset_RebarA - LimitsA["Min"].Y;
                PointXY A_Coordinates = new PointXY(X, Y);
                A_Coordinates_1.Add(A_Coordinates);
            }
            // SigmaS is the force in an anchor lying Offset_RebarA below the line: modular ratio ×
            // concrete stress × distance/Length × anchor area. n 7, Stress 500, area 0.2, offset 3
            // and Length 3 give 700.
            double SigmaS = temporary.ModularRatio * Stress * temporary.AreaSteelN * Offset_RebarA / Length;
            double SumC = 0;
            double Mx = 0;
            double My = 0;
            double Max_RebarC;
            foreach (PointXY A_Coordinate_1 in A_Coordinates_1)
            {
                Max_RebarC = 0;
                // An anchor below the line gets (SigmaS/Offset_RebarA)·Y, which is negative and
                // proportional to its depth; anchors above get nothing. With the numbers above, an
                // anchor 1.5 below the line gives −350.
                if (A_Coordinate_1.Y <= 0 && Offset_RebarA != 0)
                    Max_RebarC = Math.Min((SigmaS / Offset_RebarA) * A_Coordinate_1.Y, 0);
                SumC = SumC + Max_RebarC;
                Mx = Mx + Max_RebarC * A_Coordinate_1.X;
                My = My + Max_RebarC * A_Coordinate_1.Y;
            }
            // The Y-weighted anchor sum joins the Y-weighted block moment, and the X-weighted
            // anchor sum is taken from the X-weighted block moment.
            double Mx1 = Sums["Mx"] + (My - temporary.Nzz * Offset_C);
            double My1 = Sums["My"] - Mx;
            PointXY Moments = ForcesUtilityDTO.RotateMoments(Mx1, My1, -Theta);
            double Nzz = temporary.Nzz - (Sums["Pz"] + SumC);
            double Mxx = temporary.Mxx + Moments.X;
            double Myy = temporary.Myy + Moments.Y;
            return new double[] { Nzz, Mxx, Myy };
        }

        /// <summary>
        /// Integrates a stress of Force·Y over the part of a closed polygon lying at Y ≥ 0. Each
        /// edge runs from vertex i to i + 1, with the last edge closing back to vertex 0. Edges
        /// that cross Y = 0 are cut at the crossing and negative stresses are clamped to zero, so
        /// the region below the line contributes nothing.
        /// </summary>
        private Dictionary<string, double> ComputeCompressionSumsA(List<PointXY> Coordinates, double Force)
        {
            double SomatorioPzi = 0;
            double SomatorioMxi = 0;
            double SomatorioMyi = 0;
            for (int i = 0; i <= Coordinates.Count - 1; i++)
            {
                double X1 = Coordinates[i].X;
                double Y1 = Coordinates[i].Y;
                double X2;
                double Y2;
                if (i == Coordinates.Count - 1)
                {
                    X2 = Coordinates[0].X;
                    Y2 = Coordinates[0].Y;
                }
                else
                {
                    X2 = Coordinates[i + 1].X;
                    Y2 = Coordinates[i + 1].Y;
                }
                double S1 = Force * Y1;
                double S2 = Force * Y2;
                // The cut point comes from linear interpolation: an edge from (0, −1) to (4, 3)
                // crosses Y = 0 at X = 1/4·4 + 0 = 1. The stress tests mean the cut applies only
                // when Force is positive.
                if (Y1 < 0 && Y2 > 0 && S1 < 0 && S2 > 0)
                {
                    X1 = -Y1 / (Y2 - Y1) * (X2 - X1) + X1;
                    Y1 = 0;
                    S1 = 0;
                }
                // Same cut for an edge running downward. The formula still uses the original X1
                // and Y1, because the branch above cannot have changed them when this one applies.
                if (Y2 < 0 && Y1 > 0 && S2 < 0 && S1 > 0)
                {
                    X2 = -Y1 / (Y2 - Y1) * (X2 - X1) + X1;
                    Y2 = 0;
                    S2 = 0;
                }
                // Clamping handles edges lying wholly below the line: both stresses become 0, and
                // every term of the three integrals then vanishes.
                if (S1 < 0)
                    S1 = 0;
                if (S2 < 0)
                    S2 = 0;
                SomatorioPzi = SomatorioPzi + ComputePzi(X1, Y1, X2, Y2, S1, S2);
                SomatorioMxi = SomatorioMxi + ComputeMxi(X1, Y1, X2, Y2, S1, S2);
                SomatorioMyi = SomatorioMyi + ComputeMyi(X1, Y1, X2, Y2, S1, S2);
            }
            // Pz and Mx are returned negated and My as summed; SumForces and Cmax rely on these
            // signs, while ComputeCompressionSumsB returns all three unnegated.
            return new Dictionary<string, double>() { { "Pz", -SomatorioPzi }, { "Mx", -SomatorioMxi }, { "My", SomatorioMyi } };
        }

        /// <summary>
        /// Variant for a fully compressed outline: every Y is shifted by Offset and nothing is
        /// clipped, so any part below the line contributes negative stress.
        /// </summary>
        private Dictionary<string, double> ComputeCompressionSumsB(List<PointXY> Coordinates, double Force, double Offset)
        {
            double SomatorioPzi = 0;
            double SomatorioMxi = 0;
            double SomatorioMyi = 0;
            for (int i = 0; i <= Coordinates.Count - 1; i++)
            {
                double X1 = Coordinates[i].X;
                double Y1 = Coordinates[i].Y;
                double X2;
                double Y2;
                if (i == Coordinates.Count - 1)
                {
                    X2 = Coordinates[0].X;
                    Y2 = Coordinates[0].Y;
                }
                else
                {
                    X2 = Coordinates[i + 1].X;
                    Y2 = Coordinates[i + 1].Y;
                }
                Y1 += Offset;
                Y2 += Offset;
                double S1 = Force * Y1;
                double S2 = Force * Y2;
                SomatorioPzi += ComputePzi(X1, Y1, X2, Y2, S1, S2);
                SomatorioMxi += ComputeMxi(X1, Y1, X2, Y2, S1, S2);
                SomatorioMyi += ComputeMyi(X1, Y1, X2, Y2, S1, S2);
            }
            return new Dictionary<string, double>() { { "Pz", SomatorioPzi }, { "Mx", SomatorioMxi }, { "My", SomatorioMyi } };
        }

        /// <summary>
        /// When the stress at both ends is Force·Y, this equals Force·∫Y²/2 dX along the edge.
        /// Summed around a closed outline it gives the volume under the stress surface, with its
        /// sign set by the winding direction. An edge from (0, 2) to (4, 2) with Force 1 gives
        /// 0.5·4·2·2 = 8.
        /// </summary>
        private double ComputePzi(double X1, double Y1, double X2, double Y2, double S1, double S2) =>
            0.5 * (X2 - X1) * Y1 * S1 + 0.5 * (X2 - X1) * (Y2 - Y1) * S1 + 1.0 / 6 * (X2 - X1) * (Y2 - Y1) * (S2 - S1);

        /// <summary>
        /// Same edge integral weighted by Y, that is Force·∫Y³/3 dX, the first moment of the stress
        /// volume about the X axis. The flat edge above gives 4·8/3 ≈ 10.67.
        /// </summary>
        private double ComputeMxi(double X1, double Y1, double X2, double Y2, double S1, double S2) =>
            0.5 * (X2 - X1) * Y1 * S1 * 2 / 3 * Y1
                + 0.5 * (X2 - X1) * (Y2 - Y1) * S1 * 1 / 3 * (Y2 + 2 * Y1)
                + 1.0 / 6 * (X2 - X1) * (Y2 - Y1) * (S2 - S1) * 1 / 2 * (Y2 + Y1);

        /// <summary>
        /// Weighted by X instead, giving the moment about the Y axis. For the flat edge from (0, 2)
        /// to (4, 2) the arm averages 2, so the result is 8·2 = 16.
        /// </summary>
        private double ComputeMyi(double X1, double Y1, double X2, double Y2, double S1, double S2) =>
            0.5 * (X2 - X1) * Y1 * S1 * 1 / 2 * (X2 + X1)
                + 0.5 * (X2 - X1) * (Y2 - Y1) * S1 * 1 / 3 * (2 * X2 + X1)
                + 1.0 / 6 * (X2 - X1) * (Y2 - Y1) * (S2 - S1) * 1 / 4 * (3 * X2 + X1);

        /// <summary>
        /// Anchor forces for a given stress, angle and depth, using the same linear rule as
        /// SumForces. Anchors below the zero-stress line get SigmaS/MinSolidCoordinatesA_T times
        /// their depth below it, as a positive value, and anchors above get 0. Besides returning
        /// the list, it appends each value, converted by ConvertForceToAppropriateUnits, to
        /// this.Nz.
        /// </summary>
        private List<double> Tmax(double Theta, double Stress, double Length, Temporary temporary)
        {
            List<double> Max_Rebars = new List<double>();
            List<PointXY> A_Coordinates_T = ForcesUtilityDTO.RotateCoordinates(temporary.ACoordinates, Theta);
            Dictionary<string, PointXY> Limits = ForcesUtilityDTO.ComputeLimits(A_Coordinates_T, false);
            List<PointXY> B_Coordinates_T = ForcesUtilityDTO.RotateCoordinates(temporary.BCoordinates, Theta);
            // Distance from the zero-stress line to the lowest anchor; here the anchor minimum
            // comes from ComputeLimits with false.
            double MinSolidCoordinatesA_T = ForcesUtilityDTO.ComputeLimits(B_Coordinates_T, false)["Max"].Y - Limits["Min"].Y - Length;
            List<double> Offset_Rebar = new List<double>();
            foreach (PointXY A_Coordinate_T in A_Coordinates_T)
            {
                Offset_Rebar.Add(A_Coordinate_T.Y - MinSolidCoordinatesA_T - Limits["Min"].Y);
            }
            // With n 7, Stress 500, area 0.2 and this distance equal to Length, SigmaS is 700, and
            // an anchor halfway down gets 350.
            double SigmaS = temporary.ModularRatio * Stress * temporary.AreaSteelN * MinSolidCoordinatesA_T / Length;
            int Counter = 0;
            foreach (double Offset_R in Offset_Rebar)
            {
                double Max_Rebar = 0;
                // When the lowest anchor sits exactly on the line, the zero test skips the
                // division and every anchor gets 0.
                if (Offset_R < 0 && MinSolidCoordinatesA_T != 0)
                {
                    Max_Rebar = -Math.Min(0, SigmaS / MinSolidCoordinatesA_T * Offset_R);
                }

                Max_Rebars.Add(Max_Rebar);
                Nz.Add(ConvertForceToAppropriateUnits(Max_Rebars[Counter]));
                Counter++;
            }

            return Max_Rebars;
        }

        /// <summary>
        /// Compression resultant of the block alone: the outline is shifted as in SumForces and
        /// integrated with ComputeCompressionSumsA, and the Pz term is returned with its sign
        /// unchanged.
        /// </summary>
        private double Cmax(double Theta, double Stress, double Length, Temporary temporary)
        {
            List<PointXY> B_Coordinates_T = ForcesUtilityDTO.RotateCoordinates(temporary.BCoordinates, Theta);
            Dictionary<string, PointXY> Limits = ForcesUtilityDTO.ComputeLimits(B_Coordinates_T, false);
            List<PointXY> B_Coordinates_1 = new List<PointXY>();
            foreach (PointXY B_Coordinate_T in B_Coordinates_T)
            {
                double X = B_Coordinate_T.X;
                double Y = B_Coordinate_T.Y + Length - Limits["Max"].Y;
                PointXY B_Coordinates = new PointXY(X, Y);
                B_Coordinates_1.Add(B_Coordinates);
            }
            double Force = Stress / Length;
            Dictionary<string, double> Sums = ComputeCompressionSumsA(B_Coordinates_1, Force);
            double SumC = Sums["Pz"];
            return SumC;
        }
        /// <summary>
        /// Checks whether the load case can be analysed, adding a localized message and its key to
        /// Design.Errors and Design.Errorskeys and returning false at the first failed rule.
        /// Without a fixture, only one anchor with zero Mxx and Myy is accepted. When a standoff is
        /// considered, a non-zero Mxx requires IsMultiRowY and a non-zero Myy requires IsMultiRowX.
        /// </summary>
        private Boolean CheckComputable(Temporary temporary)
        {
            if (!temporary.BHasFixture && this.Design.Anchor.Count > 1)
            {
                this.Design.Errors.Add(DataAccess.Helper.LocalizedTexts.LocalizedText.NoBasePlateMultipleAnchors);
                Design.Errorskeys.Add("NoBasePlateMultipleAnchors");
                return false;
            }
            if (!temporary.BHasFixture && temporary.Mxx != 0)
            {
                Design.Errors.Add(DataAccess.Helper.LocalizedTexts.LocalizedText.NoBasePlateMomentsX);
                Design.Errorskeys.Add("NoBasePlateMomentsX");
                return false;
            }
            if (!temporary.BHasFixture && temporary.Myy != 0)
            {
                Design.Errors.Add(DataAccess.Helper.LocalizedTexts.LocalizedText.NoBasePlateMomentsY);
                Design.Errorskeys.Add("NoBasePlateMomentsY");
                return false;
            }
            // Records on Design.Fixture whether the standoff is considered. It is not considered
            // when HasStandoff is set, Standoff equals 2 and groutStrength is at least
            // Member.Strength; every other case, including designs without a standoff, marks it
            // considered. The flag is written only after the three fixture checks pass.
            if (Design.Fixture.HasStandoff && Design.Fixture.Standoff == 2 && Design.Geometry.groutStrength >= Design.Member.Strength)
            {
                Design.Fixture.IsStandoffConsidered = false;
            }
            else
            {
                Design.Fixture.IsStandoffConsidered = true;
            }
            if (Design.Fixture.HasStandoff && Design.Fixture.IsStandoffConsidered)
            {
                if (!temporary.IsMultiRowY && temporary.Mxx != 0)
                {
                    Design.Errors.Add(DataAccess.Helper.LocalizedTexts.LocalizedText.SingleRowMomentsX);
                    Design.Errorskeys.Add("SingleRowMomentsX");
                    return false;
                }
                if (!temporary.IsMultiRowX && temporary.Myy != 0)
                {
                    Design.Errors.Add(DataAccess.Helper.LocalizedTexts.LocalizedText.SingleRowMomentsY);
                    Design.Errorskeys.Add("SingleRowMomentsY");
                    return false;
                }
            }
            return true;
        }
    }
}
