using MoreLinq;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Utility;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using UnitsNet;
using UnitsNet.Units;
using ForceUnit = UnitsNet.Units.ForceUnit;
using QuantityType = BusinessObjects.QuantityAttribute.QuantityType;
using System.Threading; // Required for CancellationTokenSource and CancellationToken
using System; // Required for TimeSpan
using System.Collections.Generic;
using System.Linq;
using DALRONO.TORMEREX.Logging;

using static DALRONO.TORMEREX.BusinessLogic.Models.FEAOutputModel;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects
    {
        // Carries both the inputs, through the Design reference, and the results of force
        // resolution. The force and stress backing fields hold pound-force and psi values as the
        // solvers write them. The matching public properties convert on read, according to
        // Globals.Default.ToCurrentDesignUnit, so a caller never sees the stored imperial number
        // unless that setting is 1.
        [Serializable]
        #region Force class
        public class Force
        {
            /// <summary>
            /// Design details for which the force is being resolved
            /// </summary>
            private Design Design;

            /// <summary>
            /// Young's modulus of elasticity in psi for steel
            /// </summary>
            public double E_Steel;

            /// <summary>
            /// Young's modulus of elasticity in psi for concrete
            /// </summary>
            public double E_Concrete;

            /// <summary>
            /// Ratio of E_steel to E_concrete
            /// </summary>
            public double ModularRatio;

            /// <summary>
            /// Values less than tolerance are considered to be equal to zero
            /// </summary>
            public double Tolerance;

            /// <summary>
            /// Backing stores for ConcreteStress, Force_N and Force_C. The case solvers assign them
            /// in psi and pound-force through the property setters, and the getters convert only on
            /// the way out, so anything that reads these fields directly gets the imperial value.
            /// </summary>
            private double concreteStress;
            private double force_N;
            private double force_C;

            /// <summary>
            /// Axial load and moments used only by ResolveNEQ. Nzz is the negated ForceZ, so a
            /// positive ForceZ gives a negative Nzz, which is the sign that ResolveN sends to the
            /// uplift cases. Mxx and Myy are the action moments scaled by
            /// Constants.MetricKiloFactor.
            /// </summary>
            public double Nzz;
            public double Mxx;
            public double Myy;

            private double _basePlateUtilization;
            private double _maxstress;

            /// <summary>
            /// Value to compute derivative
            /// </summary>
            public double EPS = 0.0001;

            /// <summary>
            /// Tension or compression force in each anchorage
            /// Tension is considered positive
            /// </summary>
            public List<double> Nz { get; set; } = new List<double>();

            /// <summary>
            /// Copied by the copy constructor; no resolve method in this class fills it.
            /// </summary>
            public List<double> Vt { get; set; } = new List<double>();

            /// <summary>
            /// Shear force in each anchorage can be positive or negative depending on the alignment of the anchorage
            /// </summary>
            public List<double> Vx { get; set; } = new List<double>();

            /// <summary>
            /// Shear force in each anchorage can be positive or negative depending on the alignment of the anchorage
            /// </summary>
            public List<double> Vy { get; set; } = new List<double>();

            /// <summary>
            /// Resultant shear per anchor, computed by ResolveV as the square root of Vx squared
            /// plus Vy squared. It is never negative, and MaxV reads its largest entry.
            /// </summary>
            public List<double> V { get; set; } = new List<double>();

            /// <summary>
            /// Outer coordinates of all anchorages (1,2,3,4 of c-c). Details in forces structure document
            /// </summary>
            public List<PointXY> A_Coordinates_R { get; set; }

            /// <summary>
            /// Details in forces structure document
            /// </summary>
            public PointXY Moments_R { get; set; }

            /// <summary>
            /// Details in forces structure document
            /// </summary>
            public PointXY A_Inertia_R { get; set; }

            /// <summary>
            /// Moments that ResolveNEQ shifts to the local anchor centroid before it picks the
            /// neutral-axis angle: MxxInitial adds Nzz times the centroid Y, and MyyInitial
            /// subtracts Nzz times the centroid X.
            /// </summary>
            public double MxxInitial { get; set; }
            public double MyyInitial { get; set; }

            /// <summary>
            /// ResolveN copies the scratch model's IsResolved flag into IsForceResolved. The case
            /// label, such as "Case 2B", is recorded on the Temporary model's MethodID; this
            /// MethodID keeps its default or copied value.
            /// </summary>
            public bool IsForceResolved { get; set; } = false;
            public bool IsFEAForceResolved { get; set; }
            public string MethodID { get; set; } = "None";

            /// <summary>
            /// The setter assigns only when the incoming reference differs from the stored one. The
            /// stored result is the same either way; the check just skips a redundant write.
            /// </summary>
            private FEAOutputModel _FEAResolverResult;
            public FEAOutputModel FEAResolverResult
            {
                get => _FEAResolverResult;
                set
                {
                    if (!ReferenceEquals(value, _FEAResolverResult))
                    {
                        _FEAResolverResult = value;
                    }
                }
            }
            /// <summary>
            /// After ResolveN, Econc holds the concrete modulus in psi from SetConstants, and
            /// Youngs holds the steel-to-concrete modular ratio. With 210 GPa and 30 GPa the unit
            /// factor cancels and the ratio is 7.
            /// </summary>
            public double Econc { get; set; }
            public double Youngs { get; set; }

            /// <summary>
            /// Neutral-axis line coefficients. The tension-only cases set (0, 0, 1), and the
            /// bearing cases set the triple that ForcesUtility.ComputeNeutralAxis returns.
            /// </summary>
            public (double, double, double) ABC { get; set; }

            /// <summary>
            /// Largest entry of Nz. Tension is positive, so this is the highest anchor tension; if
            /// every entry is negative, it is the least compressive value. Null or empty Nz yields
            /// 0.
            /// </summary>
            public double MaxN
            {
                get
                {
                    if (Nz == null || Nz.Count <= 0)
                        return 0;
                    return Nz.Max();
                }
                // The setter discards its value, so assigning MaxN, as the copy constructor does,
                // has no effect; the getter always recomputes from Nz.
                set
                {
                }
            }

            /// <summary>
            /// Largest resultant shear in V, or 0 when V is null or empty. As with MaxN, the empty
            /// setter means the value always follows the list.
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

            /// <summary>
            /// Reads the stored psi value unchanged when ToCurrentDesignUnit is 1; any other
            /// setting converts psi to N/mm². For example, a stored 1000 psi reads as about 6.895
            /// N/mm².
            /// </summary>
            public double ConcreteStress
            {
                get
                {
                    if (Globals.Default.ToCurrentDesignUnit == 1)
                    {
                        return concreteStress;
                    }
                    return UnitConverter.ConvertByName(concreteStress,
                    QuantityType.Pressure.ToString(),
                    PressureUnit.PoundForcePerSquareInch.ToString(),
                    PressureUnit.NewtonPerSquareMillimeter.ToString());
                }
                // Writes only when the value changes. The stored number is the same either way, so
                // a caller can assign freely.
                set
                {
                    if (value != concreteStress)
                    {
                        concreteStress = value;
                    }
                }
            }

            /// <summary>
            /// Tension total stored in pound-force and converted to kilonewtons on read when
            /// ToCurrentDesignUnit is not 1. For example, 1000 lbf reads as about 4.448 kN. The
            /// solvers assign imperial values, so they must not pre-convert.
            /// </summary>
            public double Force_N
            {
                get
                {
                    if (Globals.Default.ToCurrentDesignUnit == 1)
                    {
                        return force_N;
                    }
                    return UnitConverter.ConvertByName(force_N,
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

            /// <summary>
            /// Compression total with the same storage and conversion rule as Force_N. Tension-only
            /// cases leave it 0 or add negative anchor values, and bearing cases set it from Cmax
            /// or from the negated axial load.
            /// </summary>
            public double Force_C
            {
                get
                {
                    if (Globals.Default.ToCurrentDesignUnit == 1)
                    {
                        return force_C;
                    }
                    return UnitConverter.ConvertByName(force_C,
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

            public bool IsResolved { get; set; }
            public bool IsNonZero { get; set; }

            public double BasePlateUtilization
            {
                get => _basePlateUtilization;
                set
                {
                    if (value != _basePlateUtilization)
                    {
                        _basePlateUtilization = value;
                    }
                }
            }

            public double Maxstress
            {
                get => _maxstress;
                set
                {
                    if (value != _maxstress)
                    {
                        _maxstress = value;
                    }
                }
            }

            public int Looper_346LoopExitCounter { get; set; }



            /// <summary>
            /// Entry point to resolve forces
            /// </summary>
            /// <param name="design"></param>
            public Force(Design design)
            {
                // Keeps the reference, not a copy. ResolveN later replaces Design.OUTPUT, and
                // through CheckComputable it appends to Design.Errors and rewrites
                // Design.Fixture.IsStandoffConsidered, so these changes show on the caller's
                // design.
                Design = design;
            }

            /// <summary>
            /// Leaves Design null. ResolveN, ResolveV and ResolveNEQ dereference Design and throw
            /// on such an instance, while GetReportCoordinates catches and logs the failure
            /// instead.
            /// </summary>
            public Force()
            {

            }

         
            /// <summary>
            /// Deep copy: every reference member is rebuilt through its own copy constructor, so
            /// changing the copy's design, points or lists leaves the source untouched.
            /// </summary>
            public Force(Force source)
            {
                if (source == null)
                {
                    throw new ArgumentNullException(nameof(source));
                }

                // The design is cloned rather than shared. A copy that is resolved again writes
                // its errors and outputs into its own Design.
                Design = source.Design != null ? new Design(source.Design) : null;
                A_Coordinates_R = source.A_Coordinates_R != null
                    ? new List<PointXY>(source.A_Coordinates_R.Select(point => new PointXY(point)))
                    : null;
                Moments_R = source.Moments_R != null ? new PointXY(source.Moments_R) : null;
                ABC = source.ABC;
                A_Inertia_R = source.A_Inertia_R != null ? new PointXY(source.A_Inertia_R) : null;
                BasePlateUtilization = source.BasePlateUtilization;
                Centroid_C = source.Centroid_C != null ? new PointXY(source.Centroid_C) : null;
                Centroid_T = source.Centroid_T != null ? new PointXY(source.Centroid_T) : null;
                ConcreteStrain = source.ConcreteStrain;
                concreteStress = source.concreteStress;
                Distance_Z = source.Distance_Z;
                Econc = source.Econc;
                // A separate FEAOutputModel is built. The setter's reference check then always
                // sees a new object and stores it.
                FEAResolverResult = source.FEAResolverResult != null ? new FEAOutputModel(source.FEAResolverResult) : null;
                force_C = source.force_C;
                force_N = source.force_N;
                IsFEAForceResolved = source.IsFEAForceResolved;
                IsForceResolved = source.IsForceResolved;
                IsNonZero = source.IsNonZero;
                IsResolved = source.IsResolved;
                LoadDistributionReports = source.LoadDistributionReports != null
                    ? new List<LoadDistributionReport>(source.LoadDistributionReports.Select(d => new LoadDistributionReport(d)))
                    : null;
                Looper_346LoopExitCounter = source.Looper_346LoopExitCounter;
                // MaxN and MaxV have empty setters, so these two assignments do nothing. The
                // copy's values come from the Nz and V lists copied below.
                MaxN = source.MaxN;
                Maxstress = source.Maxstress;
                MaxV = source.MaxV;
                MethodID = source.MethodID;
                Moments_R = source.Moments_R != null ? new PointXY(source.Moments_R) : null;
                MxxInitial = source.MxxInitial;
                MyyInitial = source.MyyInitial;
                NeutralAxisAngle = source.NeutralAxisAngle;
                // Unlike the nullable members above, these lists are copied without a null check.
                // A source whose list property was set to null makes this constructor throw
                // ArgumentNullException.
                Nz = new List<double>(source.Nz);
                V = new List<double>(source.V);
                Vt = new List<double>(source.Vt);
                Vx = new List<double>(source.Vx);
                Vy = new List<double>(source.Vy);
                Youngs = source.Youngs;
            }

            /// <summary>
            /// Rebuilt from scratch by each GetReportCoordinates call. It holds one row per anchor
            /// coordinate, in coordinate order.
            /// </summary>
            public List<LoadDistributionReport> LoadDistributionReports { get; set; } = new List<LoadDistributionReport>();

            /// <summary>
            /// Builds the load distribution report with the forces and coordinates of each anchor.
            /// Missing force values are filled with zero.
            /// </summary>
            public void GetReportCoordinates()
            {
                var conversions = new DynamicUnitsConversions();
                try
                {
                    // Replacing the list rather than clearing it means repeated calls never
                    // accumulate rows. A reference taken earlier by a caller keeps the old rows.
                    LoadDistributionReports = new List<LoadDistributionReport>();
                    // The row count follows the design's anchor coordinates, not the length of the
                    // force lists. Force lists that are shorter are padded below, and longer ones
                    // are only read up to the anchor count.
                    for (int ReportCounter = 0; ReportCounter < Design.Anchor.Coordinates.Count; ReportCounter++)
                    {

                        // The padding changes Nz, Vx, Vy and V themselves. For example, with 4
                        // anchors and an Nz of 2 entries, two zeros are appended, and afterwards
                        // Nz has 4 entries and MaxN sees those zeros too.
                        if (Nz.Count <= ReportCounter)
                            Nz.Add(0);
                        if (Vx.Count <= ReportCounter)
                            Vx.Add(0);
                        if (Vy.Count <= ReportCounter)
                            Vy.Add(0);
                        if (V.Count <= ReportCounter)
                            V.Add(0);
                        // A failure while building one row is logged and that row is skipped, so
                        // the rows after it are still produced.
                        try
                        {
                            LoadDistributionReport loadDistributionReport = new LoadDistributionReport();
                            loadDistributionReport.Nz = Nz?[ReportCounter];
                            loadDistributionReport.Vx = Vx?[ReportCounter];
                            loadDistributionReport.Vy = Vy?[ReportCounter];
                            loadDistributionReport.V = V?[ReportCounter];
                            // The coordinates come straight from the design, so X and Y are in
                            // whatever units Design.Anchor.Coordinates uses; the force values are
                            // not converted here either.
                            loadDistributionReport.X = Design.Anchor.Coordinates?[ReportCounter].X;
                            loadDistributionReport.Y = Design.Anchor.Coordinates?[ReportCounter].Y;
                            LoadDistributionReports.Add(loadDistributionReport);
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog("Error while adding Loadistributionreport : " + ex.Message, LogType.ERROR, ex);
                        }

                    }
                }
                catch (Exception ex)
                {
                    // Any error outside a single row, for example a null Design or a null force
                    // list, is logged and not rethrown. LoadDistributionReports then keeps the
                    // rows built before the failure.
                    Log.WriteLog("Exception occured at Getreportcoordinates() : " + ex.Message, LogType.ERROR, ex);
                }
            }

            /// <summary>
            /// Resolves the shear reactions in each anchor from the in-plane forces and the torsion,
            /// taking slotted holes in the fixture into account.
            /// </summary>
            public void ResolveV()
            {
                // Appends to Vx, Vy and V without clearing them, so each call adds one entry per
                // anchor after any entries already present. Indexing them by j below matches only
                // when they start empty.
                try
                {
                    var Coordinates = Design.Anchor.Coordinates;
                    int i = 0, k = 0;
                    double XCentroid1 = 0, YCentroid1 = 0, XCentroid = 0, YCentroid = 0, SlottedXcentroid = 0, SlottedYcentroid = 0;
                    List<double> xR = new List<double>(), yR = new List<double>(), xS = new List<double>(), yS = new List<double>(),
                        X2 = new List<double>(), Y2 = new List<double>(), XYSum = new List<double>();
                    List<double> XSlotted = new List<double>(), YSlotted = new List<double>();
                    List<double> absxs = new List<double>(), absys = new List<double>();

                    // ForceX is distributed to the Vx components and ForceY to the Vy components.
                    // No unit conversion is applied anywhere in this method.
                    double Nv = Design.Actions.ForceX;
                    double Vv = Design.Actions.ForceY;

                    // The torsion is scaled by Constants.MetricKiloFactor. Nv and Vv are used
                    // unscaled, so the moment arms lax and lay must be in the length unit that
                    // this factor brings MomentZ to.
                    var Mvv = Design.Actions.MomentZ * Constants.MetricKiloFactor(); //MetricKiloFactor
                    var lax = Design.Attachment.LocationX;
                    var lay = Design.Attachment.LocationY;

                    var lrx = 0d;
                    var lry = 0d;
                    var numerator = 0d;
                    double  Vax = 0d, Vay = 0d;
                    double Vnx = 0d, Vny = 0d;
                    var anchorCount = Design.Anchor.Coordinates.Count();
                    // A single anchor takes the whole in-plane force with no torsion share. For
                    // example, ForceX 3 and ForceY 4 give Vx 3, Vy 4 and V 5, and MomentZ is
                    // ignored.
                    if (anchorCount == 1)
                    {
                        Vx.Add(Nv);
                        Vy.Add(Vv);
                        V.Add(Math.Sqrt(Math.Pow(Nv, 2) + Math.Pow(Vv, 2)));
                        return;
                    }

                    // Centroid of the anchors that can carry each shear direction. An anchor not
                    // slotted in Y contributes its X, counted in i, and an anchor not slotted in X
                    // contributes its Y, counted in k. Both slotting lists must have at least
                    // anchorCount entries.
                    XCentroid1 = 0; YCentroid1 = 0; k = 0; i = 0;
                    for (int j = 0; j < anchorCount; j++)
                    {
                        if (Design.Fixture.SlottingY[j] == false)
                        {
                            XCentroid1 += Design.Anchor.Coordinates[j].X;
                            i++;
                        }
                        if (Design.Fixture.SlottingX[j] == false)
                        {
                            YCentroid1 += Design.Anchor.Coordinates[j].Y;
                            k++;
                        }

                        // Recomputed every pass, so the final values belong to the last anchor.
                        // For example, anchors (0,0), (10,0), (0,10) and (10,10), with only the
                        // second slotted in Y, give an X sum of 10 over i = 3, which is 3.333. If
                        // every anchor is slotted one way, that counter stays 0 and the double
                        // division gives NaN or infinity.
                        SlottedXcentroid = XCentroid1 / i;
                        SlottedYcentroid = YCentroid1 / k;
                    }
                    // Plain centroid of all anchors. It feeds only the xR and yR offsets, while
                    // the force split below uses the slotted centroid.
                    XCentroid = 0; YCentroid = 0;
                    for (int j = 0; j < anchorCount; j++)
                    {
                        XCentroid += Design.Anchor.Coordinates[j].X;
                        YCentroid += Design.Anchor.Coordinates[j].Y;
                    }
                    var Xcentroid = XCentroid / anchorCount;
                    var Ycentroid = YCentroid / anchorCount;
                    double xRsum = 0, yRsum = 0, xSsum = 0, ySsum = 0, xRSum = 0, ySSum = 0;
                    for (int j = 0; j < anchorCount; j++)
                    {
                        xR.Add((Design.Anchor.Coordinates[j].X) - (Xcentroid));
                        yR.Add((Design.Anchor.Coordinates[j].Y) - (Ycentroid));
                        xSsum = Math.Pow(xR[j], 2);
                        ySsum = Math.Pow(yR[j], 2);
                        yRsum = yRsum + ySsum;
                        xRsum = xRsum + xSsum;
                        X2.Add(xSsum + ySsum);

                        // Offsets from the slotted centroid. xRSum adds yS squared for anchors
                        // fixed in X, and ySSum adds xS squared for anchors fixed in Y, so their
                        // sum is the polar moment of the anchors that resist torsion. For four
                        // unslotted anchors at (±5, ±5), each sum is 100, for a total of 200.
                        xS.Add((Design.Anchor.Coordinates[j].X) - (SlottedXcentroid));
                        yS.Add((Design.Anchor.Coordinates[j].Y) - (SlottedYcentroid));
                        XSlotted.Add(Math.Pow(xS[j], 2));
                        YSlotted.Add(Math.Pow(yS[j], 2));
                        if (Design.Fixture.SlottingX[j] == false)
                        {
                            xRSum += YSlotted[j];
                        }
                        if (Design.Fixture.SlottingY[j] == false)
                        {
                            ySSum += XSlotted[j];
                        }
                        XYSum.Add(XSlotted[j] + YSlotted[j]);
                    }

                    // Torsion about the origin from MomentZ plus the moments of ForceY and ForceX
                    // applied at the attachment location (lax, lay).
                    numerator = Mvv + (lax * Vv) - (lay * Nv);
                    // The force split works about the slotted centroid, which is the origin used
                    // for the torsion transfer below.
                    lrx = SlottedXcentroid;
                    lry = SlottedYcentroid;

                    for (int j = 0; j < anchorCount; j++)
                    {
                        // Adding Nv times lry and subtracting Vv times lrx moves the torsion to
                        // the slotted centroid: N equals Mvv plus Vv times (lax minus lrx) minus
                        // Nv times (lay minus lry). N is the same for every anchor and is only
                        // recomputed each pass.
                        var N = (Nv * lry) - (Vv * lrx) + numerator;
                        if (xS[j] < 0)
                        {
                            absxs.Add(xS[j] * (-1));
                        }
                        else
                        {
                            absxs.Add(xS[j]);
                        }
                        if (yS[j] < 0)
                        {
                            absys.Add(yS[j] * (-1));
                        }
                        else
                        {
                            absys.Add(yS[j]);
                        }
                        // An anchor fixed in X takes an equal share Nv / k of ForceX plus a
                        // torsional X component proportional to its distance in Y. A slotted
                        // anchor takes neither, so the direct share is spread only over the k
                        // fixed anchors.
                        if (Design.Fixture.SlottingX[j] == false)
                        {
                            // N is constant in the loop. When it is 0, Vay keeps its initial 0 for
                            // every anchor, and the division by the polar moment is skipped.
                            if (N != 0)
                                Vay = (N * absys[j]) / (xRSum + ySSum);
                            Vnx = Nv / k;
                        }
                        else
                        {
                            Vay = 0;
                            Vnx = 0;
                        }
                        // The same rule for the Y direction: a share Vv / i of ForceY plus a
                        // torsional Y component proportional to the anchor's distance in X.
                        if (Design.Fixture.SlottingY[j] == false)
                        {
                            if (N != 0)
                                Vax = (N * absxs[j]) / (xRSum + ySSum);
                            Vny = Vv / i;
                        }
                        else
                        {
                            Vax = 0;
                            Vny = 0;
                        }
                        // The sign flips make the torsional shear tangential. With N = 200, a
                        // polar moment of 200 and no direct forces, the anchor at (5,5) gets Vx =
                        // -5 and Vy = +5, which is a resultant of about 7.07 turning
                        // counter-clockwise for positive N.
                        if (xS[j] < 0)
                            Vax = Vax * (-1);
                        if (yS[j] > 0)
                            Vay = Vay * (-1);

                        // Indexing Vx[j] and Vy[j] on the next line relies on these lists having
                        // started empty; otherwise, earlier entries are read instead of the ones
                        // just added.
                        Vx.Add(Vnx + Vay);
                        Vy.Add(Vny + Vax);
                        V.Add(Math.Pow(Math.Pow(Vx[j], 2) + Math.Pow(Vy[j], 2), 0.5));
                    }
                }
                catch (Exception)
                {
                    // Rethrows unchanged, so errors such as an index past the end of a slotting
                    // list reach the caller with their original stack.
                    throw;
                }

            }

            /// <summary>
            /// Main entry points to resolve forces in the pedestal
            /// </summary>
            /// <exception cref="Exception"></exception>
            public void ResolveN()
            {
                // Cleared first. Every case method and Tmax appends to Nz while it runs, but the
                // list is rebuilt from the scratch model at the end, so those appended entries are
                // replaced.
                Nz = new List<double>();

                // The scratch model isolates a single resolution: all case methods read and write
                // it, and only selected results are copied back to this object.
                var ts = new Temporary();

                // ResolveN never assigns the geometry and strength inputs the cases read, which
                // are ACoordinates, ACentroid, BCoordinates, BArea, MemberStrength, AreaSteelN,
                // BHasFixture and the row flags. They have to be on the scratch model after these
                // two calls.
                GeneralRequirements.ComputeAProperties(ts, Design);
                GeneralRequirements.ComputeBPProperties(ts, Design);

                // Must run before any case, because the cases read Tolerance, EPS, E_Concrete and
                // ModularRatio from the scratch model.
                SetConstants(ts);

                // Reset resolved flags
                ts.IsResolved = false;
                // Resets the totals and the anchor list so that the case methods can accumulate
                // into them from zero.
                ts.Force_N = 0;
                ts.Force_C = 0;
                ts.Nz = new List<double>();
                ts.ADiameter = Design.Anchor.Attributes.AnchorDiameter;

                // Convert forces and moments as needed
                ts.Nzz = -ConvertForceToAppropriateImperialUnits(Design.Actions.ForceZ);
                // The axial load is negated and converted to pound-force, rounded to a whole pound
                // when the design is not UnitId 1. Each moment gets the transfer from the
                // attachment offset: Mxx adds ForceZ times LocationY and Myy subtracts ForceZ
                // times LocationX. For example, MomentX 0, ForceZ 1000 lbf and LocationY 2 in give
                // Mxx = 2000 lbf·in. Rounding to 12 places lets the exact-zero tests below match.
                ts.Mxx = Math.Round(ConvertMomentsToAppropriateImperialUnits(Design.Actions.MomentX) + (ConvertForceToAppropriateImperialUnits(Design.Actions.ForceZ) * ConvertLengthToAppropriateUnits(Design.Attachment.LocationY)), 12);
                ts.Myy = Math.Round(ConvertMomentsToAppropriateImperialUnits(Design.Actions.MomentY) - (ConvertForceToAppropriateImperialUnits(Design.Actions.ForceZ) * ConvertLengthToAppropriateUnits(Design.Attachment.LocationX)), 12);

                // Initialize output
                Design.OUTPUT = new Output();

                // Must precede the dispatch. Besides deciding whether to solve, it sets
                // Design.Fixture.IsStandoffConsidered, which the standoff branch reads next, and
                // on failure it records the reason in Design.Errors.
                ts.CanResolve = CheckComputable(ts);

                    if (ts.CanResolve)
                    {
                        // Case 0: with no axial load and no moments, the design counts as resolved
                        // with all-zero results and no anchor entries.
                        if ((ts.Nzz == 0) && (ts.Mxx == 0) && (ts.Myy == 0))
                        {
                            ts.IsResolved = true;
                            ts.IsNonZero = false;
                            ts.MethodID = "Case 0";
                        }
                        else if (Design.Fixture.HasStandoff && Design.Fixture.IsStandoffConsidered)
                        {
                            // The standoff branch takes precedence over the sign-based cases,
                            // whatever the signs of the loads.
                            ComputeCase1(ts);
                        }
                        else if (ts.Nzz < 0)
                        {
                            // Uplift: 2A tries all anchors in tension. If it fails, or if the
                            // plate would bear, 2B tries plate bearing, and 2C is the
                            // angle-sweeping fallback. Each step runs only while IsResolved is
                            // still false.
                            ComputeCase2A(ts);
                            if (!ts.IsResolved)
                            {
                                ComputeCase2B(ts);

                                if (!ts.IsResolved)
                                {
                                    ComputeCase2C(ts);
                                }
                            }
                        }
                        else if (((ts.Nzz == 0) && ((ts.Mxx != 0) || (ts.Myy != 0))))
                        {
                            // Moments with no axial load. When Case 3 fails, 2C runs and the label
                            // becomes "Case3B (2C)" whether or not 2C succeeds.
                            ComputeCase3(ts);
                            if (!ts.IsResolved)
                            {
                                ComputeCase2C(ts);

                                ts.MethodID = "Case3B (2C)";
                            }
                        }
                        else if ((ts.Nzz > 0) && (ts.Mxx == 0) && (ts.Myy == 0))
                        {
                            // Compression without moments: uniform bearing and zero anchor forces,
                            // with no iteration.
                            ComputeCase4(ts);
                        }
                        else if ((ts.Nzz > 0) && ((ts.Mxx != 0) || (ts.Myy != 0)))
                        {
                            // Compression with moments, split inside ComputeCase5 into a fully
                            // compressed plate and a partly lifted plate.
                            ComputeCase5(ts);
                        }
                        else
                        {
                            // The branches above cover every sign of Nzz, Mxx and Myy, so this is
                            // reached only when one of them is NaN.
                            throw new Exception("Unspecified Force Combination");
                        }
                    }       
                    else
                        {
                            // CheckComputable has already added the reason to Design.Errors; only
                            // a warning is logged here.
                            ts.IsResolved = false;
                            ts.IsNonZero = false;

                            Log.WriteLog("ERROR: Can not resolve forces for provided design.", LogType.WARNING);
                        }
 
                    // Catches both an uncomputable design and a case that ended without
                    // converging, for example on its timeout. The log carries the scratch
                    // MethodID, which is "None" when no case set a label.
                    if (!ts.IsResolved)
                    {
                        ts.IsResolved = false;
                        ts.IsNonZero = false;
                        Log.WriteLog("ERROR: Can not resolve forces for provided design." + ts.MethodID, LogType.WARNING);
                    }
                    // Transfer results from temporary model to main output object
                    Econc = ts.E_Concrete;
                    // Econc gets the concrete modulus in psi and Youngs gets the modular ratio,
                    // not a modulus. IsForceResolved is the single success flag that callers of
                    // ResolveN see.
                    IsForceResolved = ts.IsResolved;
                    Youngs = ts.ModularRatio;
                    EPS = ts.EPS;
                    // Rebuilt from the scratch anchor forces converted to the design's units. For
                    // example, a metric design whose ts.Nz is [1000] lbf ends with Nz of about
                    // [4.448] kN. The order follows ts.Nz, which each case builds in anchor order.
                    Nz = new List<double>();
                    for (int i = 0; i < ts.Nz.Count; i++)
                        Nz.Add(ConvertForceToAppropriateUnits(ts.Nz[i]));

                    // Clean up temporary data
                    ts.ACoordinates = null;
                    // ts is local to this method, so these resets affect only the object that is
                    // about to be discarded.
                    ts.BCoordinates = null;
                    ts.Force_N = 0;
                    ts.Force_C = 0;
                    ts.ConcreteStrain = 0;
                    ts.ConcreteStress = 0;
               
   

            }

            /// <summary>
            /// Convert the force value to the current design unit
            /// </summary>
            /// <param name="value"></param>
            /// <returns></returns>
            private double ConvertForceToAppropriateUnits(double value)
            {
                // Keyed on Design.Details.UnitId, unlike the getters and the US variants, which
                // use the global setting. UnitId 1 passes the value through, and any other id
                // converts pound-force to kilonewtons.
                if (Design.Details.UnitId == 1)
                {
                    return value;
                }
                else
                {
                    return UnitConverter.ConvertByName(value,
                    QuantityType.Force.ToString(),
                    ForceUnit.PoundForce.ToString(),
                    ForceUnit.Kilonewton.ToString());
                }
            }

            /// <summary>
            /// Convert the pressure value to the current design unit
            /// </summary>
            /// <param name="value"></param>
            /// <returns></returns>
            private double ConvertPressureToAppropriateUnits(double value)
            {
                // Unlike the other helpers, this one never passes the value through: UnitId 2
                // converts kN/m² to MPa, for example 1000 kN/m² to 1 MPa, and every other id
                // converts kN/m² to psi.
                if (Design.Details.UnitId == 2)
                {
                    return UnitConverter.ConvertByName(value,
                    QuantityType.Pressure.ToString(),
                    PressureUnit.KilonewtonPerSquareMeter.ToString(),
                    PressureUnit.Megapascal.ToString());
                }
                else
                {
                    return UnitConverter.ConvertByName(value,
                    QuantityType.Pressure.ToString(),
                    PressureUnit.KilonewtonPerSquareMeter.ToString(),
                    PressureUnit.PoundForcePerSquareInch.ToString());
                }

            }

            /// <summary>
            /// Convert the length value to the current design unit
            /// </summary>
            /// <param name="value"></param>
            /// <returns></returns>
            private double ConvertLengthToAppropriateUnits(double value)
            {
                // UnitId 1 passes through, and other ids convert millimetres to inches, for
                // example 25.4 mm to 1 in. ResolveN uses this to put the attachment offsets in
                // inches for the moment transfer.
                if (Design.Details.UnitId == 1)
                {
                    return value;
                }
                else
                {
                    return UnitConverter.ConvertByName(value,
                    QuantityType.Length.ToString(),
                    LengthUnit.Millimeter.ToString(),
                    LengthUnit.Inch.ToString());
                }

            }


            /// <summary>
            /// Convert the force value to the imperial unit
            /// </summary>
            /// <param name="value"></param>
            /// <returns></returns>
            private double ConvertForceToAppropriateImperialUnits(double value)
            {
                // Converts kilonewtons to pound-force and rounds to a whole pound with
                // Math.Round's default to-even rule. For example, 1 kN, about 224.81 lbf, becomes
                // 225.
                if (Design.Details.UnitId == 1)
                {
                    return value;
                }
                else
                {
                    return Math.Round(UnitConverter.ConvertByName(value,
                    QuantityType.Force.ToString(),
                    ForceUnit.Kilonewton.ToString(),
                    ForceUnit.PoundForce.ToString()));
                }
            }

            /// <summary>
            /// Convert the moment value to the imperial unit
            /// </summary>
            /// <param name="value"></param>
            /// <returns></returns>
            private double ConvertMomentsToAppropriateImperialUnits(double value)
            {
                // Converts kN·m to lbf·in and rounds to a whole unit. For example, 1 kN·m, about
                // 8850.7 lbf·in, becomes 8851.
                if (Design.Details.UnitId == 1)
                {
                    return value;
                }
                else
                {
                    return Math.Round(UnitConverter.ConvertByName(value,
                    QuantityType.Torque.ToString(),
                    TorqueUnit.KilonewtonMeter.ToString(),
                    TorqueUnit.PoundForceInch.ToString()));
                }

            }

 

            /// <summary>
            /// Convert the force value to the current design unit
            /// </summary>
            /// <param name="value"></param>
            /// <returns></returns>
            private double ConvertForceToAppropriateUnitsUS(double value)
            {
                // Same conversion as ConvertForceToAppropriateUnits, but switched by
                // Globals.Default.ToCurrentDesignUnit, the setting the Force_N and Force_C getters
                // use.
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    return value;
                }
                else
                {
                   return  UnitConverter.ConvertByName(value,
                    QuantityType.Force.ToString(),
                    ForceUnit.PoundForce.ToString(),
                    ForceUnit.Kilonewton.ToString());
                }

            }

            /// <summary>
            /// Convert the pressure value to the current design unit
            /// </summary>
            /// <param name="value"></param>
            /// <returns></returns>
            private double ConvertPressureToAppropriateUnitsUS(double value)
            {
                // Same pressure rule as ConvertPressureToAppropriateUnits, switched by the global
                // unit setting: 2 converts to MPa, and anything else converts to psi.
                if (Globals.Default.ToCurrentDesignUnit == 2)
                {
                    return UnitConverter.ConvertByName(value,
                    QuantityType.Pressure.ToString(),
                    PressureUnit.KilonewtonPerSquareMeter.ToString(),
                    PressureUnit.Megapascal.ToString());
                }
                else
                {
                   return UnitConverter.ConvertByName(value,
                    QuantityType.Pressure.ToString(),
                    PressureUnit.KilonewtonPerSquareMeter.ToString(),
                    PressureUnit.PoundForcePerSquareInch.ToString());
                }

            }

            /// <summary>
            /// Convert the length value to the current design unit
            /// </summary>
            /// <param name="value"></param>
            /// <returns></returns>
            private double ConvertLengthToAppropriateUnitsUS(double value)
            {
                // Same millimetre-to-inch rule as ConvertLengthToAppropriateUnits, switched by the
                // global unit setting instead of Design.Details.UnitId.
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    return value;
                }
                else
                {
                   return UnitConverter.ConvertByName(value,
                    QuantityType.Length.ToString(),
                    LengthUnit.Millimeter.ToString(),
                    LengthUnit.Inch.ToString());
                }

            }


            /// <summary>
            /// Convert the force value to the imperial unit
            /// </summary>
            /// <param name="value"></param>
            /// <returns></returns>
            private double ConvertForceToAppropriateImperialUnitsUS(double value)
            {
                // Same rounding kilonewton-to-pound conversion as
                // ConvertForceToAppropriateImperialUnits, switched by the global unit setting.
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    return value;
                }
                else
                {
                    return Math.Round(UnitConverter.ConvertByName(value,
                    QuantityType.Force.ToString(),
                    ForceUnit.Kilonewton.ToString(),
                    ForceUnit.PoundForce.ToString()));
                }
            }

            /// <summary>
            /// Convert the moment value to the imperial unit
            /// </summary>
            /// <param name="value"></param>
            /// <returns></returns>
            private double ConvertMomentsToAppropriateImperialUnitsUS(double value)
            {
                // Same rounding kN·m to lbf·in conversion as
                // ConvertMomentsToAppropriateImperialUnits, switched by the global unit setting.
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    return value;
                }
                else
                {
                    return Math.Round(UnitConverter.ConvertByName(value,
                    QuantityType.Torque.ToString(),
                    TorqueUnit.KilonewtonMeter.ToString(),
                    TorqueUnit.PoundForceInch.ToString()));
                }

            }


            /// <summary>
            /// Gives a one-pass elastic axial split without the Temporary model, unit conversion,
            /// cases or iteration. It shifts the anchors to their centroid, rotates them so the
            /// bending acts about one axis, and interpolates linearly between two edge values. The
            /// results replace Nz and also set A_Coordinates_R, A_Inertia_R, Moments_R and the
            /// initial moments.
            /// </summary>
            public void ResolveNEQ()
            {

                try
                {
                    // Step_1: "Applied Loads"
                    Nzz = -Design.Actions.ForceZ;
                    // Only the moments are scaled by MetricKiloFactor, while Nzz keeps the unit of
                    // ForceZ, so the products below mix the force unit with the coordinate unit.
                    Mxx = Design.Actions.MomentX * Constants.MetricKiloFactor();
                    Myy = Design.Actions.MomentY * Constants.MetricKiloFactor();

                    // Step_2: "Determine Global Centroid then Ixx and Iyy of the Entire Component"
                    PointXY A_Centroid = ForcesUtility.ComputeCentroid(Design.Anchor.Coordinates);
                    // Anchor coordinates relative to the global centroid, built in anchor order so
                    // that the final Nz list lines up with Design.Anchor.Coordinates.
                    List<PointXY> ACentroid = new List<PointXY>();


                    // Step_3: "Determine Local value"
                    foreach (PointXY L_AnchorCoordinate in Design.Anchor.Coordinates)
                    {
                        // The centroid components are cast to float, so the local offsets carry
                        // single-precision rounding.
                        PointXY AC = new PointXY() { X = L_AnchorCoordinate.X - (float)A_Centroid.X, Y = L_AnchorCoordinate.Y - (float)A_Centroid.Y };
                        ACentroid.Add(AC);
                    }

                    // Step_4: "Determine Local Centroid then Ixx and Iyy of the Anchor Group"
                    PointXY L_Centroid = ForcesUtility.ComputeCentroid(ACentroid);
                    // L_Centroid of the already-centred points is zero apart from rounding. The
                    // inertias are taken about it, and an anchor group with zero inertia in either
                    // direction makes the ratios below divide by zero.
                    PointXY L_Inertias = ForcesUtility.ComputeInertias(ACentroid, L_Centroid);


                    // Step_5: "Compute Initial Values of Mxx and Myy"
                    MxxInitial = Mxx + Nzz * L_Centroid.Y;
                    // The axial load shifted to the local centroid adds to the moments before the
                    // angle is chosen, using the same sign rule as the moment transfer in
                    // ResolveN.
                    MyyInitial = Myy - Nzz * L_Centroid.X;
                    // The neutral-axis angle comes from the two stress gradients, moment over
                    // inertia, rather than from the raw moments, so a weak direction of the group
                    // gets more weight.
                    double L_Theta = ForcesUtility.ComputeTheta(MxxInitial / L_Inertias.X, MyyInitial / L_Inertias.Y);

                    // The rotated coordinates are kept on the object for later inspection; only
                    // their Y extremes and inertia drive the split.
                    A_Coordinates_R = ForcesUtility.RotateCoordinates(ACentroid, L_Theta);
                    double L_MaxY = A_Coordinates_R.Max(T => T.Y);
                    double L_MinY = A_Coordinates_R.Min(T => T.Y);


                    // Step_6: "Neutral Axis is Tilted at Angle Theta"
                    PointXY R_Centroid = ForcesUtility.ComputeCentroid(A_Coordinates_R);
                    // Inertia of the rotated group about its own centroid. Its X value is the
                    // divisor for the bending term in the edge tensions.
                    A_Inertia_R = ForcesUtility.ComputeInertias(A_Coordinates_R, R_Centroid);

                    // Only the X component of the rotated moments enters the edge values below.
                    Moments_R = ForcesUtility.RotateMoments(Mxx, Myy, L_Theta);
                    // Elastic edge tensions: the average axial share plus the bending term, with
                    // the moment taken about the rotated centroid, at the bottom and top fibres,
                    // where the interpolation below places them.
                    double L_Smax = -Nzz / Design.Anchor.Coordinates.Count + ((Moments_R.X + Nzz * L_Centroid.Y) / A_Inertia_R.X * L_MinY);
                    double L_Smin = -Nzz / Design.Anchor.Coordinates.Count + ((Moments_R.X + Nzz * L_Centroid.Y) / A_Inertia_R.X * L_MaxY);

                    double sum = 0;
                    double positivesum = 0;
                    double negativesum = 0;

                    List<double> Anchor_R_Y = new List<double>();
                    for (int L_Index = 0; L_Index < Design.Anchor.Coordinates.Count; L_Index++)
                    {
                        Anchor_R_Y.Add(0);
                    }

                    // Each anchor's force is interpolated linearly in rotated Y, from L_Smax at
                    // L_MinY to L_Smin at L_MaxY. For example, Y from -5 to 5 with L_Smax 300 and
                    // L_Smin -100 gives an anchor at Y 0 the value 0.5 × (-400) + 300 = 100. When
                    // both extremes are exactly 0, as with one anchor or all anchors on the
                    // rotated axis, every anchor gets L_Smax.
                    for (int L_PointIndex = 0; L_PointIndex < Design.Anchor.Coordinates.Count; L_PointIndex++)
                    {
                        // Step_7: "Compute tension and compression in each anchor"
                        if (L_MaxY == 0 && L_MinY == 0)
                            Anchor_R_Y[L_PointIndex] = L_Smax;
                        else
                            Anchor_R_Y[L_PointIndex] = (((A_Coordinates_R[L_PointIndex].Y - L_MinY) / (L_MaxY - L_MinY)) * (L_Smin - L_Smax)) + L_Smax;

                        // The running totals of all, positive and negative forces are kept only in
                        // locals and are not stored on the object.
                        sum = sum + Anchor_R_Y[L_PointIndex];

                        if (Anchor_R_Y[L_PointIndex] > 0)
                        {
                            positivesum += Anchor_R_Y[L_PointIndex];
                        }
                        if (Anchor_R_Y[L_PointIndex] < 0)
                        {
                            negativesum -= Anchor_R_Y[L_PointIndex];
                        }
                    }

                    // Replaces Nz in the same units as the inputs, with tension positive.
                    Nz = new List<double>();
                    for (int L_Index = 0; L_Index < Design.Anchor.Coordinates.Count; L_Index++)
                    {
                        Nz.Add((Anchor_R_Y[L_Index]));

                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }

            /// <summary>
            /// Fills the scratch model's material constants from UnitsNet: 210 GPa is about 30.46
            /// million psi for steel and 30 GPa is about 4.35 million psi for concrete. The
            /// conversion factor cancels in the ratio, which is 7. Tolerance is the absolute
            /// residual bound, in pound-force and lbf·in, that every case accepts, and EPS is the
            /// relative step for the finite-difference Jacobians.
            /// </summary>
            public void SetConstants(Temporary temporary)
            {
                temporary.E_Steel = Convert.ToDouble(UnitsNet.Pressure.FromGigapascals(210).PoundsForcePerSquareInch);
                temporary.E_Concrete = Convert.ToDouble(UnitsNet.Pressure.FromGigapascals(30).PoundsForcePerSquareInch);
                temporary.ModularRatio = temporary.E_Steel / temporary.E_Concrete;
                temporary.Tolerance = 0.1;
                temporary.EPS = 0.0001;
            }

            /// <summary>
            /// Standoff case: all anchors are considered in tension only
            /// </summary>
            /// <param name="temporary"></param>
            public void ComputeCase1(Temporary temporary)
            {
                // Standoff case. A Newton search over the neutral-axis angle and the two extreme
                // anchor tensions, with no concrete bearing. The source is created with a
                // 10-second timeout, so the loop below ends unresolved when time runs out. This
                // case sets no MethodID.
                CancellationToken token = new CancellationTokenSource(TimeSpan.FromSeconds(10)).Token;
                // Moments about the anchor centroid, using the same Nzz shift as ResolveN's
                // transfer, rounded so that a zero moment stays exactly zero when the angle is
                // picked.
                double momentX = Math.Round(temporary.Mxx + temporary.Nzz * temporary.ACentroid.Y, 12);
                double momentY = Math.Round(temporary.Myy - temporary.Nzz * temporary.ACentroid.X, 12);
                double theta = ForcesUtility.ComputeTheta(momentX, momentY);
                List<PointXY> rotatedAnchors = ForcesUtility.RotateCoordinates(temporary.ACoordinates, theta);
                PointXY centroid = ForcesUtility.ComputeCentroid(rotatedAnchors);
                PointXY inertias = ForcesUtility.ComputeInertias(rotatedAnchors, centroid);
                Dictionary<string, PointXY> limits = ForcesUtility.ComputeLimits(rotatedAnchors, false);
                PointXY moments = ForcesUtility.RotateMoments(temporary.Mxx, temporary.Myy, theta);
                double slope = 0;
                // When the rotated anchors have zero inertia about X, for example when they lie on
                // the rotated X axis, the slope stays 0 and every anchor starts with the same
                // tension.
                if (inertias.X != 0)
                {
                    slope = (moments.X + temporary.Nzz * centroid.Y) / inertias.X;
                }
                // Starting guesses: an equal share of the uplift, minus the bending term at the
                // two extreme anchors. For example, Nzz -4000 with 4 anchors and slope 0 starts
                // both at 1000.
                double maxTension = -temporary.Nzz / temporary.ACoordinates.Count - slope * limits["Max"].Y;
                double minTension = -temporary.Nzz / temporary.ACoordinates.Count - slope * limits["Min"].Y;

                // Ends on convergence, on a null inverse, which clears CanResolve, or on the
                // timeout. An unresolved exit leaves Nz and the totals empty.
                while (!temporary.IsResolved && temporary.CanResolve && !token.IsCancellationRequested)
                {
                    double[] residuals = OnlyTension(theta, maxTension, minTension, temporary);
                    // All three residuals, axial force, moment X and moment Y, must be within
                    // Tolerance; a single large one keeps the search going.
                    if (Math.Abs(residuals[0]) <= temporary.Tolerance && Math.Abs(residuals[1]) <= temporary.Tolerance && Math.Abs(residuals[2]) <= temporary.Tolerance)
                    {
                        temporary.IsResolved = true;
                        temporary.IsNonZero = true;
                        // The anchors are re-rotated, re-centred and re-bounded exactly as
                        // OnlyTension does, so the tensions assigned here are the ones the
                        // residual check accepted.
                        List<PointXY> resolvedAnchors = temporary.ACoordinates != null ? ForcesUtility.RotateCoordinates(temporary.ACoordinates, theta) : new List<PointXY>();
                        centroid = ForcesUtility.ComputeCentroid(resolvedAnchors);
                        List<PointXY> translatedAnchors = ForcesUtility.TranslateCoordinates(resolvedAnchors, centroid);
                        limits = ForcesUtility.ComputeLimits(translatedAnchors, false);
                        double tension = 0;
                        foreach (PointXY anchor in translatedAnchors)
                        {
                            // The anchor at the rotated maximum Y receives minTension and the
                            // anchor at the minimum Y receives maxTension, matching OnlyTension's
                            // interpolation.
                            if (limits["Max"].Y == 0 && limits["Min"].Y == 0)
                                tension = maxTension;
                            else
                                tension = (limits["Max"].Y - anchor.Y) / (limits["Max"].Y - limits["Min"].Y) * (maxTension - minTension) + minTension;

                            temporary.Nz.Add(tension);
                            // Non-negative values add to the tension total and negative ones to
                            // the compression total. The property is reassigned each time, so it
                            // ends with the full sum in pound-force.
                            if (tension >= 0)
                            {
                                temporary.Force_N += tension;
                                Force_N = temporary.Force_N;
                            }
                            else
                            {
                                temporary.Force_C += tension;
                                Force_C = temporary.Force_C;
                            }
                            Nz.Add(ConvertForceToAppropriateUnits(tension));
                        }
                        temporary.ConcreteStrain = 0;
                        ConcreteStrain = temporary.ConcreteStrain;
                        temporary.ConcreteStress = 0;
                        ConcreteStress = temporary.ConcreteStress;
                        // The angle is stored in degrees on the scratch model only. ABC gets the
                        // tension-only triple.
                        temporary.NeutralAxisAngle = theta * 180 / Math.PI;
                        temporary.CoeffA = 0;
                        temporary.CoeffB = 0;
                        temporary.CoeffC = 1;
                        ABC = (0d, 0d, 1d);
                    }
                    else
                    {
                        // The finite-difference steps scale with the current values. Only a zero
                        // angle gets the fixed 0.001 fallback, so a tension guess of exactly zero
                        // gives a zero step.
                        double deltaMax = Math.Abs(maxTension * temporary.EPS);
                        double deltaMin = Math.Abs(minTension * temporary.EPS);
                        double deltaTheta = Math.Abs(theta * temporary.EPS);
                        if (deltaTheta == 0)
                            deltaTheta = 0.001;

                        double[] thetaStep = OnlyTension(theta + deltaTheta, maxTension, minTension, temporary);
                        double[] maxStep = OnlyTension(theta, maxTension + deltaMax, minTension, temporary);
                        double[] minStep = OnlyTension(theta, maxTension, minTension + deltaMin, temporary);
                        // Each row holds the derivatives of the three residuals with respect to
                        // one unknown. Transposing makes row i hold residual i's derivatives, so
                        // the inverse times the residual vector is a Newton correction in the
                        // order theta, max tension, min tension.
                        double[,] jacobian = new double[,]
                        {
                            { (thetaStep[0] - residuals[0]) / deltaTheta, (thetaStep[1] - residuals[1]) / deltaTheta, (thetaStep[2] - residuals[2]) / deltaTheta },
                            { (maxStep[0] - residuals[0]) / deltaMax, (maxStep[1] - residuals[1]) / deltaMax, (maxStep[2] - residuals[2]) / deltaMax },
                            { (minStep[0] - residuals[0]) / deltaMin, (minStep[1] - residuals[1]) / deltaMin, (minStep[2] - residuals[2]) / deltaMin }
                        };
                        double[,] residualVector = new double[3, 1];
                        residualVector[0, 0] = residuals[0];
                        residualVector[1, 0] = residuals[1];
                        residualVector[2, 0] = residuals[2];
                        // A null result from Matrix.Inverse ends the search through CanResolve
                        // instead of applying a correction.
                        double[,] inverse = Matrix.Inverse(Matrix.Transpose(jacobian));
                        if (inverse != null)
                        {
                            double[,] correction = Matrix.Product(inverse, residualVector);
                            theta -= correction[0, 0];
                            maxTension -= correction[1, 0];
                            minTension -= correction[2, 0];
                        }
                        else
                        {
                            temporary.CanResolve = false;
                        }
                    }
                }
            }

            /// <summary>
            /// Uplift with all anchors in tension and no bearing on the concrete
            /// </summary>
            /// <param name="temporary"></param>
            private void ComputeCase2A(Temporary temporary)
            {
                // Uplift with every anchor in tension and no bearing. The search is the same as
                // Case 1, but it refuses to let either extreme tension go below zero, and after
                // converging it rejects the result if the plate would press on the concrete.
                // Either outcome leaves the work to Case 2B.
                CancellationToken token = new CancellationTokenSource(TimeSpan.FromSeconds(10)).Token;
                // Set when a converged tension pattern, extended to the plate edges, turns
                // negative. It stops the loop even though IsResolved is then cleared.
                bool isPlateBearing = false;
                double momentX = Math.Round(temporary.Mxx + temporary.Nzz * temporary.ACentroid.Y, 12);
                double momentY = Math.Round(temporary.Myy - temporary.Nzz * temporary.ACentroid.X, 12);
                double theta = ForcesUtility.ComputeTheta(momentX, momentY);
                List<PointXY> rotatedAnchors = temporary.ACoordinates != null ? ForcesUtility.RotateCoordinates(temporary.ACoordinates, theta) : new List<PointXY>();
                PointXY centroid = ForcesUtility.ComputeCentroid(rotatedAnchors);
                PointXY inertias = ForcesUtility.ComputeInertias(rotatedAnchors, centroid);
                Dictionary<string, PointXY> limits = ForcesUtility.ComputeLimits(rotatedAnchors, false);
                // Unlike Case 1, the rotated moments are translated to the rotated centroid by
                // ForcesUtility.TranslateMoments, and the slope uses that moment alone.
                PointXY moments = ForcesUtility.TranslateMoments(ForcesUtility.RotateMoments(temporary.Mxx, temporary.Myy, theta), temporary.Nzz, centroid);
                double slope = 0;
                if (inertias.X != 0)
                {
                    slope = moments.X / inertias.X;
                }
                double maxTension = -temporary.Nzz / temporary.ACoordinates.Count - slope * limits["Max"].Y;
                double minTension = -temporary.Nzz / temporary.ACoordinates.Count - slope * limits["Min"].Y;
                // A negative starting minimum is moved onto the maximum, keeping the total: 500
                // and -200 become 299 and 1, still summing to 300. This gives the loop guard a
                // positive start.
                if (minTension < 0)
                {
                    maxTension = maxTension + minTension - 1;
                    minTension = 1;
                }
                double lowestTension = Math.Min(maxTension, minTension);

                // The search runs only while both tensions stay above 0.01. A pattern whose
                // weakest anchor drops to that level stops the loop unresolved, which is how 2A
                // hands over to 2B when the anchors alone cannot carry the moment.
                while (lowestTension > 0.01 && !temporary.IsResolved && temporary.CanResolve && !isPlateBearing && !token.IsCancellationRequested)
                {
                    double[] residuals = OnlyTension(theta, maxTension, minTension, temporary);
                    if (Math.Abs(residuals[0]) <= temporary.Tolerance && Math.Abs(residuals[1]) <= temporary.Tolerance && Math.Abs(residuals[2]) <= temporary.Tolerance)
                    {
                        temporary.IsResolved = true;
                        temporary.IsNonZero = true;
                        temporary.MethodID = "Case 2A";
                        rotatedAnchors = temporary.ACoordinates != null ? ForcesUtility.RotateCoordinates(temporary.ACoordinates, theta) : new List<PointXY>();
                        centroid = ForcesUtility.ComputeCentroid(rotatedAnchors);
                        List<PointXY> translatedAnchors = ForcesUtility.TranslateCoordinates(rotatedAnchors, centroid);
                        limits = ForcesUtility.ComputeLimits(translatedAnchors, false);
                        foreach (PointXY anchor in translatedAnchors)
                        {
                            double tension;
                            // All converged tensions here are positive, so every value goes into
                            // the tension total and the compression total is set to zero.
                            if (limits["Max"].Y == 0 && limits["Min"].Y == 0)
                                tension = maxTension;
                            else
                                tension = (limits["Max"].Y - anchor.Y) / (limits["Max"].Y - limits["Min"].Y) * (maxTension - minTension) + minTension;

                            temporary.Force_N += tension;
                            Force_N = temporary.Force_N;
                            temporary.Nz.Add(tension);
                            Nz.Add(ConvertForceToAppropriateUnits(tension));
                        }
                        temporary.Force_C = 0;
                        Force_C = temporary.Force_C;
                        temporary.ConcreteStrain = 0;
                        ConcreteStrain = temporary.ConcreteStrain;
                        temporary.ConcreteStress = 0;
                        ConcreteStress = temporary.ConcreteStress;
                        temporary.NeutralAxisAngle = theta * 180 / Math.PI;
                        temporary.CoeffA = 0;
                        temporary.CoeffB = 0;
                        temporary.CoeffC = 1;
                        ABC = (0d, 0d, 1d);

                        // Extrapolate the tension to the plate edges; a negative value means the plate bears on the concrete
                        Dictionary<string, PointXY> anchorLimits = ForcesUtility.ComputeLimits(rotatedAnchors, false);
                        // Worked example: anchor rotated Y from -5 to +5 with tensions 600 at -5
                        // and 200 at +5 gives a gradient of 40 per unit. With plate edges at ±8,
                        // the edge values are 200 - 40 × 3 = 80 and 600 + 40 × 3 = 720. The
                        // smaller is positive, so the result stands. An empty plate list uses edge
                        // positions of 0.
                        List<PointXY> rotatedPlate = temporary.BCoordinates != null ? ForcesUtility.RotateCoordinates(temporary.BCoordinates, theta) : new List<PointXY>();
                        Dictionary<string, PointXY> plateLimits = ForcesUtility.ComputeLimits(rotatedPlate, false);
                        double plateMaxY = 0;
                        double plateMinY = 0;
                        if (rotatedPlate.Count != 0)
                        {
                            plateMaxY = plateLimits["Max"].Y;
                            plateMinY = plateLimits["Min"].Y;
                        }
                        double gradient;
                        if (anchorLimits["Max"].Y == 0 && anchorLimits["Min"].Y == 0)
                            gradient = 0;
                        else
                            gradient = (maxTension - minTension) / (anchorLimits["Max"].Y - anchorLimits["Min"].Y);

                        double tensionAtPlateMax = minTension - gradient * (plateMaxY - anchorLimits["Max"].Y);
                        double tensionAtPlateMin = maxTension - gradient * (plateMinY - anchorLimits["Min"].Y);
                        // A negative edge value clears IsResolved. The scratch Nz and Force_N keep
                        // the rejected 2A values until a later case that resolves replaces them.
                        if ((tensionAtPlateMin < tensionAtPlateMax ? tensionAtPlateMin : tensionAtPlateMax) < 0)
                        {
                            temporary.IsResolved = false;
                            isPlateBearing = true;
                        }
                    }
                    else
                    {
                        double deltaMax = Math.Abs(maxTension * temporary.EPS);
                        double deltaMin = Math.Abs(minTension * temporary.EPS);
                        double deltaTheta = Math.Abs(theta * temporary.EPS);
                        if (theta == 0)
                            deltaTheta = 0.001;

                        double[] thetaStep = OnlyTension(theta + deltaTheta, maxTension, minTension, temporary);
                        double[] maxStep = OnlyTension(theta, maxTension + deltaMax, minTension, temporary);
                        double[] minStep = OnlyTension(theta, maxTension, minTension + deltaMin, temporary);
                        double[,] jacobian = new double[,]
                        {
                            { (thetaStep[0] - residuals[0]) / deltaTheta, (thetaStep[1] - residuals[1]) / deltaTheta, (thetaStep[2] - residuals[2]) / deltaTheta },
                            { (maxStep[0] - residuals[0]) / deltaMax, (maxStep[1] - residuals[1]) / deltaMax, (maxStep[2] - residuals[2]) / deltaMax },
                            { (minStep[0] - residuals[0]) / deltaMin, (minStep[1] - residuals[1]) / deltaMin, (minStep[2] - residuals[2]) / deltaMin }
                        };
                        double[,] residualVector = new double[3, 1];
                        residualVector[0, 0] = residuals[0];
                        residualVector[1, 0] = residuals[1];
                        residualVector[2, 0] = residuals[2];
                        double[,] inverse = Matrix.Inverse(Matrix.Transpose(jacobian));
                        if (inverse != null)
                        {
                            double[,] correction = Matrix.Product(inverse, residualVector);
                            theta -= correction[0, 0];
                            maxTension -= correction[1, 0];
                            minTension -= correction[2, 0];
                            // Backtracking: each pass adds the correction divided by 2 to the
                            // power halving, so the net step goes from the full correction to a
                            // half, a quarter and so on. It stops once both tensions are
                            // non-negative, or after 100 passes.
                            lowestTension = Math.Min(maxTension, minTension);
                            int halving = 1;
                            while (lowestTension < 0)
                            {
                                if (halving >= 100)
                                    break;
                                theta += correction[0, 0] / Math.Pow(2, halving - 1) - correction[0, 0] / Math.Pow(2, halving);
                                maxTension += correction[1, 0] / Math.Pow(2, halving - 1) - correction[1, 0] / Math.Pow(2, halving);
                                minTension += correction[2, 0] / Math.Pow(2, halving - 1) - correction[2, 0] / Math.Pow(2, halving);
                                lowestTension = Math.Min(maxTension, minTension);
                                halving++;
                            }
                        }
                        else
                        {
                            temporary.CanResolve = false;
                        }
                    }
                }
            }

            /// <summary>
            /// Uplift with some anchors in tension and the plate bearing on the concrete
            /// </summary>
            /// <param name="temporary"></param>
            private void ComputeCase2B(Temporary temporary)
            {
                // Uplift with plate bearing. A grid of starting concrete stresses, in steps of 2%
                // of MemberStrength with no upper bound, and starting compression depths, in steps
                // of 5% of the plate depth, seeds a Newton search of at most 20 iterations over
                // stress, angle and depth. The 10-second timeout or CanResolve ends it.
                CancellationToken token = new CancellationTokenSource(TimeSpan.FromSeconds(10)).Token;
                double momentX = Math.Round(temporary.Mxx + temporary.Nzz * temporary.ACentroid.Y, 12);
                double momentY = Math.Round(temporary.Myy - temporary.Nzz * temporary.ACentroid.X, 12);
                double theta = ForcesUtility.ComputeTheta(momentX, momentY);
                // The plate limits, and so the depth, are fixed at the starting angle, even though
                // theta changes during the search.
                Dictionary<string, PointXY> limits = ForcesUtility.ComputeLimits(ForcesUtility.RotateCoordinates(temporary.BCoordinates, theta), false);
                double stressStart = 0;

                while (!temporary.IsResolved && temporary.CanResolve && !token.IsCancellationRequested)
                {
                    // Theta is declared outside the grid and is never reset, so each new start
                    // begins from the angle the previous search left behind.
                    stressStart += 0.02 * temporary.MemberStrength;
                    double depth = limits["Max"].Y - limits["Min"].Y;
                    double lengthStart = 0;
                    while (!temporary.IsResolved && temporary.CanResolve && lengthStart < depth && !token.IsCancellationRequested)
                    {
                        // For a 20-inch depth the starts are 1, 2 and so on up to 19. The start
                        // that reaches the full depth fails the inner loop's length-below-depth
                        // test at once.
                        lengthStart += 0.05 * depth;
                        double length = lengthStart;
                        double stress = stressStart;
                        int iteration = 0;
                        // A trial ends once stress turns non-positive or the depth leaves the
                        // range from 0 up to the plate depth. After 20 iterations the next
                        // starting depth is tried.
                        while (!temporary.IsResolved && temporary.CanResolve && stress > 0 && iteration < 20 && length >= 0 && length < depth && !token.IsCancellationRequested)
                        {
                            iteration++;
                            double[] residuals = SumForces(theta, stress, length, temporary);
                            if (Math.Abs(residuals[0]) <= temporary.Tolerance && Math.Abs(residuals[1]) <= temporary.Tolerance && Math.Abs(residuals[2]) <= temporary.Tolerance)
                            {
                                temporary.IsResolved = true;
                                temporary.IsNonZero = true;
                                temporary.MethodID = "Case 2B";
                                // Tmax also appends the converted tensions to this object's Nz as
                                // a side effect. Force_N is set after Force_C here, from the sum
                                // of the positive anchor tensions.
                                temporary.Nz = Tmax(theta, stress, length, temporary);
                                temporary.Force_C = Cmax(theta, stress, length, temporary);
                                Force_C = temporary.Force_C;
                                // Strain is stress over the concrete modulus times 1000. For
                                // example, 1000 psi over about 4.35 million psi gives about 0.23.
                                temporary.ConcreteStrain = stress / temporary.E_Concrete * 1000;
                                ConcreteStrain = temporary.ConcreteStrain;
                                temporary.ConcreteStress = stress;
                                ConcreteStress = temporary.ConcreteStress;
                                temporary.Force_N = temporary.Nz.Sum();
                                Force_N = temporary.Force_N;

                                // Each anchor's tension becomes an equivalent concrete stress: the
                                // coordinates go to millimetres, the force to newtons, and the
                                // force is divided by the steel area in mm² and then by the
                                // modular ratio. For example, 1000 lbf, about 4448 N, over 0.5
                                // in², about 322.6 mm², is 13.79 N/mm², and divided by 7 that is
                                // about 1.97.
                                List<PointXYZ> anchorStresses = new List<PointXYZ>();
                                for (int index = 0; index < temporary.ACoordinates.Count; index++)
                                {
                                    double x = UnitsNet.Length.FromInches(temporary.ACoordinates[index].X).Millimeters;
                                    double y = UnitsNet.Length.FromInches(temporary.ACoordinates[index].Y).Millimeters;
                                    double anchorForce = UnitsNet.Force.FromPoundsForce(temporary.Nz[index]).Newtons;
                                    double anchorArea = UnitsNet.Area.FromSquareInches(temporary.AreaSteelN).SquareMillimeters;
                                    anchorStresses.Add(new PointXYZ(x, y, anchorForce / anchorArea / temporary.ModularRatio));
                                }
                                // The anchor with the largest equivalent stress anchors the
                                // neutral-axis line. First throws InvalidOperationException if
                                // there are no anchors.
                                PointXYZ maxAnchorStress = anchorStresses.OrderByDescending(P => P.Z).First();
                                var neutralAxis = ForcesUtility.ComputeNeutralAxis(temporary.BCoordinates, theta, length, temporary.ModularRatio, maxAnchorStress);
                                temporary.CoeffA = neutralAxis.Item1;
                                temporary.CoeffB = neutralAxis.Item2;
                                temporary.CoeffC = neutralAxis.Item3;
                                ABC = (neutralAxis.Item1, neutralAxis.Item2, neutralAxis.Item3);
                            }
                            else
                            {
                                double deltaStress = Math.Abs(stress * temporary.EPS);
                                double deltaLength = Math.Abs(length * temporary.EPS);
                                double deltaTheta = Math.Abs(theta * temporary.EPS);
                                if (theta == 0)
                                    deltaTheta = 0.001;

                                double[] stressStep = SumForces(theta, stress + deltaStress, length, temporary);
                                double[] thetaStep = SumForces(theta + deltaTheta, stress, length, temporary);
                                double[] lengthStep = SumForces(theta, stress, length + deltaLength, temporary);
                                // The unknowns are ordered stress, angle, depth, and the
                                // correction components are applied in that same order.
                                double[,] jacobian = new double[,]
                                {
                                    { (stressStep[0] - residuals[0]) / deltaStress, (stressStep[1] - residuals[1]) / deltaStress, (stressStep[2] - residuals[2]) / deltaStress },
                                    { (thetaStep[0] - residuals[0]) / deltaTheta, (thetaStep[1] - residuals[1]) / deltaTheta, (thetaStep[2] - residuals[2]) / deltaTheta },
                                    { (lengthStep[0] - residuals[0]) / deltaLength, (lengthStep[1] - residuals[1]) / deltaLength, (lengthStep[2] - residuals[2]) / deltaLength }
                                };
                                double[,] residualVector = new double[3, 1];
                                residualVector[0, 0] = residuals[0];
                                residualVector[1, 0] = residuals[1];
                                residualVector[2, 0] = residuals[2];
                                double[,] inverse = Matrix.Inverse(Matrix.Transpose(jacobian));
                                if (inverse != null)
                                {
                                    double[,] correction = Matrix.Product(inverse, residualVector);
                                    stress -= correction[0, 0];
                                    theta -= correction[1, 0];
                                    length -= correction[2, 0];
                                    // The same halving backtrack as Case 2A, but it checks only
                                    // the stress and allows up to 1024 passes. Theta and depth are
                                    // pulled back by the same fractions.
                                    int halving = 1;
                                    while (stress < 0)
                                    {
                                        if (halving >= 1024)
                                            break;
                                        stress += correction[0, 0] / Math.Pow(2, halving - 1) - correction[0, 0] / Math.Pow(2, halving);
                                        theta += correction[1, 0] / Math.Pow(2, halving - 1) - correction[1, 0] / Math.Pow(2, halving);
                                        length += correction[2, 0] / Math.Pow(2, halving - 1) - correction[2, 0] / Math.Pow(2, halving);
                                        halving++;
                                    }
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
            /// Fallback search over the neutral axis angle, concrete stress and compression depth
            /// </summary>
            /// <param name="temporary"></param>
            private void ComputeCase2C(Temporary temporary)
            {
                // Fallback search used after 2B, after Case 3 and after 5A. It sweeps the angle
                // down from a quadrant boundary in 0.1-radian steps, and for each angle it tries
                // 50 stress levels, 2% to 100% of MemberStrength, each with 20 depth starts and up
                // to 20 Newton iterations. It stops only when a case resolves or the 10-second
                // timeout passes; CanResolve is never tested.
                CancellationToken token = new CancellationTokenSource(TimeSpan.FromSeconds(10)).Token;
                double momentX = Math.Round(temporary.Mxx + temporary.Nzz * temporary.ACentroid.Y, 12);
                double momentY = Math.Round(temporary.Myy - temporary.Nzz * temporary.ACentroid.X, 12);
                double initialTheta = ForcesUtility.ComputeTheta(momentX, momentY);
                // The angle is normalized into the range from 0 to 2π so that the quadrant test
                // below always matches one branch.
                if (initialTheta < 0)
                    initialTheta += 2 * Math.PI;

                // The sweep starts at the lower boundary of the quadrant that holds the moment
                // angle. For example, 2 radians lies between π/2 and π, so baseAngle is π/2.
                double baseAngle = 0;
                if (initialTheta >= 0 && initialTheta < Math.PI / 2)
                    baseAngle = 0;
                else if (initialTheta >= Math.PI / 2 && initialTheta < Math.PI)
                    baseAngle = Math.PI / 2;
                else if (initialTheta >= Math.PI && initialTheta < 3 * Math.PI / 2)
                    baseAngle = Math.PI;
                else if (initialTheta >= 3 * Math.PI / 2 && initialTheta < 2 * Math.PI)
                    baseAngle = 3 * Math.PI / 2;

                double angle = 0;
                int attempt = -1;
                bool finished = false;
                while (!finished)
                {
                    attempt++;
                    if (attempt == 0)
                        angle = baseAngle;
                    else
                        angle = baseAngle - 0.1 * attempt;

                    // Starting at -2% means the first pass brings stressStart to 0, and the trial
                    // stress, which adds another 2%, begins at 2% of MemberStrength.
                    double stressStart = -0.02 * temporary.MemberStrength;
                    bool nextAngle = false;
                    while (!nextAngle && !finished)
                    {
                        double theta = angle;
                        Dictionary<string, PointXY> limits = ForcesUtility.ComputeLimits(ForcesUtility.RotateCoordinates(temporary.BCoordinates, theta), false);
                        double depth = limits["Max"].Y - limits["Min"].Y;
                        stressStart += 0.02 * temporary.MemberStrength;
                        double length = 0;
                        // Once the stress start reaches MemberStrength, the angle is abandoned and
                        // the next attempt moves 0.1 radian lower.
                        if (stressStart >= temporary.MemberStrength)
                        {
                            nextAngle = true;
                            continue;
                        }

                        double stress = stressStart;
                        bool nextStress = false;
                        // Each pass of this loop runs one full depth sweep. The length test then
                        // sets nextStress on the following pass, which moves to the next stress
                        // start; so nextStress ends up false only when the case resolved or the
                        // timeout fired.
                        while (!nextStress && !temporary.IsResolved && !token.IsCancellationRequested)
                        {
                            if (length >= depth)
                            {
                                nextStress = true;
                                break;
                            }
                            stress += 0.02 * temporary.MemberStrength;
                            length = 0;
                            int step = 0;
                            while (!nextStress && !temporary.IsResolved && length < depth && !token.IsCancellationRequested)
                            {
                                step++;
                                // The depth starts go 5%, 10% and so on up to 100% of the plate
                                // depth. Theta, reset to the angle for each stress start, carries
                                // Newton changes across these depth starts.
                                length = 0.05 * depth * step;
                                double trialLength = length;
                                double trialStress = stress;
                                int iteration = 0;
                                while (!nextStress && !temporary.IsResolved && trialStress > 0 && iteration < 20 && trialLength > 0 && !token.IsCancellationRequested)
                                {
                                    iteration++;
                                    double[] residuals = SumForces(theta, trialStress, trialLength, temporary);
                                    if (Math.Abs(residuals[0]) <= temporary.Tolerance && Math.Abs(residuals[1]) <= temporary.Tolerance && Math.Abs(residuals[2]) <= temporary.Tolerance)
                                    {
                                        temporary.IsResolved = true;
                                        temporary.IsNonZero = true;
                                        temporary.MethodID = "Case 2C";
                                        temporary.Nz = Tmax(theta, trialStress, trialLength, temporary);
                                        temporary.Force_C = Cmax(theta, trialStress, trialLength, temporary);
                                        Force_C = temporary.Force_C;
                                        temporary.ConcreteStrain = trialStress / temporary.E_Concrete * 1000;
                                        ConcreteStrain = temporary.ConcreteStrain;
                                        temporary.ConcreteStress = trialStress;
                                        ConcreteStress = temporary.ConcreteStress;
                                        temporary.Force_N = temporary.Nz.Sum();
                                        Force_N = temporary.Force_N;

                                        List<PointXYZ> anchorStresses = new List<PointXYZ>();
                                        for (int index = 0; index < temporary.ACoordinates.Count; index++)
                                        {
                                            double x = UnitsNet.Length.FromInches(temporary.ACoordinates[index].X).Millimeters;
                                            double y = UnitsNet.Length.FromInches(temporary.ACoordinates[index].Y).Millimeters;
                                            double anchorForce = UnitsNet.Force.FromPoundsForce(temporary.Nz[index]).Newtons;
                                            double anchorArea = UnitsNet.Area.FromSquareInches(temporary.AreaSteelN).SquareMillimeters;
                                            anchorStresses.Add(new PointXYZ(x, y, anchorForce / anchorArea / temporary.ModularRatio));
                                        }
                                        PointXYZ maxAnchorStress = anchorStresses.OrderByDescending(P => P.Z).First();
                                        var neutralAxis = ForcesUtility.ComputeNeutralAxis(temporary.BCoordinates, theta, trialLength, temporary.ModularRatio, maxAnchorStress);
                                        temporary.CoeffA = neutralAxis.Item1;
                                        temporary.CoeffB = neutralAxis.Item2;
                                        temporary.CoeffC = neutralAxis.Item3;
                                        ABC = (neutralAxis.Item1, neutralAxis.Item2, neutralAxis.Item3);
                                    }
                                    else
                                    {
                                        double deltaStress = Math.Abs(trialStress * temporary.EPS);
                                        double deltaLength = Math.Abs(trialLength * temporary.EPS);
                                        double deltaTheta = Math.Abs(theta * temporary.EPS);
                                        if (theta == 0)
                                            deltaTheta = 0.001;

                                        double[] stressStep = SumForces(theta, trialStress + deltaStress, trialLength, temporary);
                                        double[] thetaStep = SumForces(theta + deltaTheta, trialStress, trialLength, temporary);
                                        double[] lengthStep = SumForces(theta, trialStress, trialLength + deltaLength, temporary);
                                        double[,] jacobian = new double[,]
                                        {
                                            { (stressStep[0] - residuals[0]) / deltaStress, (stressStep[1] - residuals[1]) / deltaStress, (stressStep[2] - residuals[2]) / deltaStress },
                                            { (thetaStep[0] - residuals[0]) / deltaTheta, (thetaStep[1] - residuals[1]) / deltaTheta, (thetaStep[2] - residuals[2]) / deltaTheta },
                                            { (lengthStep[0] - residuals[0]) / deltaLength, (lengthStep[1] - residuals[1]) / deltaLength, (lengthStep[2] - residuals[2]) / deltaLength }
                                        };
                                        double[,] residualVector = new double[3, 1];
                                        residualVector[0, 0] = residuals[0];
                                        residualVector[1, 0] = residuals[1];
                                        residualVector[2, 0] = residuals[2];
                                        double[,] inverse = Matrix.Inverse(Matrix.Transpose(jacobian));
                                        // A null inverse clears CanResolve, which this method
                                        // never checks, and abandons the current stress level
                                        // through nextStress.
                                        if (inverse == null)
                                        {
                                            temporary.CanResolve = false;
                                            nextStress = true;
                                        }
                                        else
                                        {
                                            double[,] correction = Matrix.Product(inverse, residualVector);
                                            trialStress -= correction[0, 0];
                                            theta -= correction[1, 0];
                                            trialLength -= correction[2, 0];
                                            int halving = 1;
                                            // If 1024 halvings cannot make the stress
                                            // non-negative, the current stress level is abandoned
                                            // rather than the whole case.
                                            while (trialStress < 0)
                                            {
                                                if (halving >= 1024)
                                                {
                                                    nextStress = true;
                                                    break;
                                                }
                                                trialStress += correction[0, 0] / Math.Pow(2, halving - 1) - correction[0, 0] / Math.Pow(2, halving);
                                                theta += correction[1, 0] / Math.Pow(2, halving - 1) - correction[1, 0] / Math.Pow(2, halving);
                                                trialLength += correction[2, 0] / Math.Pow(2, halving - 1) - correction[2, 0] / Math.Pow(2, halving);
                                                halving++;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Reached with nextStress false only after a resolution or a timeout,
                        // which is how the otherwise open angle sweep ends.
                        if (!nextStress)
                            finished = true;
                    }
                }
            }

            /// <summary>
            /// No axial load, moments only
            /// </summary>
            /// <param name="temporary"></param>
            private void ComputeCase3(Temporary temporary)
            {
                // Moments without axial load. The angle comes straight from Mxx and Myy, since
                // with Nzz at zero there is no centroid shift. The search then runs the 2B-style
                // grid, with depth starts at 0.05 × depth × step.
                CancellationToken token = new CancellationTokenSource(TimeSpan.FromSeconds(10)).Token;
                double theta = ForcesUtility.ComputeTheta(temporary.Mxx, temporary.Myy);
                Dictionary<string, PointXY> limits = ForcesUtility.ComputeLimits(ForcesUtility.RotateCoordinates(temporary.BCoordinates, theta), false);
                double stressStart = 0;

                while (!temporary.IsResolved && temporary.CanResolve && !token.IsCancellationRequested)
                {
                    stressStart += 0.02 * temporary.MemberStrength;
                    double depth = limits["Max"].Y - limits["Min"].Y;
                    double length = 0;
                    int step = 0;
                    while (!temporary.IsResolved && temporary.CanResolve && length < depth && !token.IsCancellationRequested)
                    {
                        step++;
                        length = 0.05 * depth * step;
                        int iteration = 0;
                        double stress = stressStart;
                        // Residuals must be strictly below Tolerance here, while 2A, 2B and 2C
                        // also accept values equal to it.
                        while (!temporary.IsResolved && temporary.CanResolve && stress > 0 && length >= 0 && iteration < 20 && !token.IsCancellationRequested)
                        {
                            iteration++;
                            double[] residuals = SumForces(theta, stress, length, temporary);
                            if (Math.Abs(residuals[0]) < temporary.Tolerance && Math.Abs(residuals[1]) < temporary.Tolerance && Math.Abs(residuals[2]) < temporary.Tolerance)
                            {
                                temporary.IsResolved = true;
                                temporary.IsNonZero = true;
                                temporary.MethodID = "Case 3";
                                temporary.Nz = Tmax(theta, stress, length, temporary);
                                temporary.Force_N = temporary.Nz.Sum();
                                Force_N = temporary.Force_N;
                                temporary.Force_C = Cmax(theta, stress, length, temporary);
                                Force_C = temporary.Force_C;
                                temporary.ConcreteStrain = stress / temporary.E_Concrete * 1000;
                                ConcreteStrain = temporary.ConcreteStrain;
                                temporary.ConcreteStress = stress;
                                ConcreteStress = temporary.ConcreteStress;
                                // The angle is stored in degrees on the scratch model, which 2B
                                // and 2C do not do.
                                temporary.NeutralAxisAngle = theta * 180 / Math.PI;

                                List<PointXYZ> anchorStresses = new List<PointXYZ>();
                                for (int index = 0; index < temporary.ACoordinates.Count; index++)
                                {
                                    double x = UnitsNet.Length.FromInches(temporary.ACoordinates[index].X).Millimeters;
                                    double y = UnitsNet.Length.FromInches(temporary.ACoordinates[index].Y).Millimeters;
                                    double anchorForce = UnitsNet.Force.FromPoundsForce(temporary.Nz[index]).Newtons;
                                    double anchorArea = UnitsNet.Area.FromSquareInches(temporary.AreaSteelN).SquareMillimeters;
                                    anchorStresses.Add(new PointXYZ(x, y, anchorForce / anchorArea / temporary.ModularRatio));
                                }
                                PointXYZ maxAnchorStress = anchorStresses.OrderByDescending(P => P.Z).First();
                                var neutralAxis = ForcesUtility.ComputeNeutralAxis(temporary.BCoordinates, theta, length, temporary.ModularRatio, maxAnchorStress);
                                temporary.CoeffA = neutralAxis.Item1;
                                temporary.CoeffB = neutralAxis.Item2;
                                temporary.CoeffC = neutralAxis.Item3;
                                ABC = (neutralAxis.Item1, neutralAxis.Item2, neutralAxis.Item3);
                            }
                            else
                            {
                                double deltaStress = Math.Abs(stress * temporary.EPS);
                                double deltaLength = Math.Abs(length * temporary.EPS);
                                double deltaTheta = Math.Abs(theta * temporary.EPS);
                                if (theta == 0)
                                    deltaTheta = 0.001;

                                double[] stressStep = SumForces(theta, stress + deltaStress, length, temporary);
                                double[] thetaStep = SumForces(theta + deltaTheta, stress, length, temporary);
                                double[] lengthStep = SumForces(theta, stress, length + deltaLength, temporary);
                                double[,] jacobian = new double[,]
                                {
                                    { (stressStep[0] - residuals[0]) / deltaStress, (stressStep[1] - residuals[1]) / deltaStress, (stressStep[2] - residuals[2]) / deltaStress },
                                    { (thetaStep[0] - residuals[0]) / deltaTheta, (thetaStep[1] - residuals[1]) / deltaTheta, (thetaStep[2] - residuals[2]) / deltaTheta },
                                    { (lengthStep[0] - residuals[0]) / deltaLength, (lengthStep[1] - residuals[1]) / deltaLength, (lengthStep[2] - residuals[2]) / deltaLength }
                                };
                                double[,] residualVector = new double[3, 1];
                                residualVector[0, 0] = residuals[0];
                                residualVector[1, 0] = residuals[1];
                                residualVector[2, 0] = residuals[2];
                                double[,] inverse = Matrix.Inverse(Matrix.Transpose(jacobian));
                                if (inverse != null)
                                {
                                    double[,] correction = Matrix.Product(inverse, residualVector);
                                    stress -= correction[0, 0];
                                    theta -= correction[1, 0];
                                    length -= correction[2, 0];
                                    int halving = 1;
                                    while (stress < 0)
                                    {
                                        if (halving >= 1024)
                                            break;
                                        stress += correction[0, 0] / Math.Pow(2, halving - 1) - correction[0, 0] / Math.Pow(2, halving);
                                        theta += correction[1, 0] / Math.Pow(2, halving - 1) - correction[1, 0] / Math.Pow(2, halving);
                                        length += correction[2, 0] / Math.Pow(2, halving - 1) - correction[2, 0] / Math.Pow(2, halving);
                                        halving++;
                                    }
                                    // Unlike 2B, a stress still negative after the halving limit
                                    // clears CanResolve. That ends every loop in this case and
                                    // hands over to 2C.
                                    if (stress < 0)
                                    {
                                        temporary.CanResolve = false;
                                    }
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
            /// Pure compression without moments
            /// </summary>
            /// <param name="temporary"></param>
            private void ComputeCase4(Temporary temporary)
            {
                // Pure compression: the load spreads evenly over the plate area. For example, Nzz
                // 10000 lbf on a BArea of 100 in² gives 100 psi and a strain of about 0.023. Every
                // anchor gets zero, Force_C is the negated Nzz, and neither ABC nor the angle is
                // set.
                temporary.IsResolved = true;
                temporary.IsNonZero = false;
                temporary.MethodID = "Case 4";
                foreach (PointXY anchor in temporary.ACoordinates)
                {
                    temporary.Nz.Add(0);
                    Nz.Add(0);
                }
                double stress = temporary.Nzz / temporary.BArea;
                temporary.ConcreteStrain = stress / temporary.E_Concrete * 1000;
                ConcreteStrain = temporary.ConcreteStrain;
                temporary.ConcreteStress = stress;
                ConcreteStress = temporary.ConcreteStress;
                temporary.Force_N = 0;
                Force_N = temporary.Force_N;
                temporary.Force_C = -temporary.Nzz;
                Force_C = temporary.Force_C;
                temporary.CoeffA = 0;
                temporary.CoeffB = 0;
                temporary.CoeffC = 1;
            }

            /// <summary>
            /// Compression with moments
            /// </summary>
            /// <param name="temporary"></param>
            private void ComputeCase5(Temporary temporary)
            {
                // The plate inertia about Y is taken as the inertia about X of the outline turned
                // 90 degrees, so a single ComputeMomentOfInertia serves both directions.
                List<PointXY> rotatedPlate90 = ForcesUtility.RotateCoordinates(temporary.BCoordinates, Math.PI / 2);
                double inertiaX = ForcesUtility.ComputeMomentOfInertia(temporary.BCoordinates);
                double inertiaY = ForcesUtility.ComputeMomentOfInertia(rotatedPlate90);
                // These stress gradients per unit distance feed ComputeThetaB, which picks the
                // bending angle for the plate.
                double gradientX = temporary.Myy / inertiaY;
                double gradientY = -temporary.Mxx / inertiaX;
                double theta = ForcesUtility.ComputeThetaB(temporary.Mxx, temporary.Myy, gradientX, gradientY);
                double compressiveStress = temporary.Nzz / temporary.BArea;
                List<PointXY> rotatedPlate = ForcesUtility.RotateCoordinates(temporary.BCoordinates, theta);
                Dictionary<string, PointXY> limits = ForcesUtility.ComputeLimits(rotatedPlate, false);
                double inertia = ForcesUtility.ComputeMomentOfInertia(rotatedPlate);
                PointXY moments = ForcesUtility.RotateMoments(temporary.Mxx, temporary.Myy, theta);
                // The edge stresses use the absolute rotated moment, so the sign depends only on
                // which side of the rotated origin each edge lies.
                double stressAtMax = compressiveStress + Math.Abs(moments.X) * limits["Max"].Y / inertia;
                double stressAtMin = compressiveStress + Math.Abs(moments.X) * limits["Min"].Y / inertia;
                // Rounded so that a stress that is zero up to rounding counts as zero, which
                // chooses 5A rather than 5B.
                double lowestStress = Math.Round(Math.Min(stressAtMax, stressAtMin), 12);
                double stress = stressAtMax;
                // The distance from the highest-stress edge to the line of zero stress. For
                // example, edge stresses 150 and 50 over a depth of 20 give 150 × 20 / 100 = 30,
                // beyond the plate, because the whole plate is compressed.
                double length = stressAtMax * (limits["Max"].Y - limits["Min"].Y) / (stressAtMax - stressAtMin);

                if (lowestStress >= 0)
                {
                    // The fully compressed plate goes to 5A, with 2C as the fallback. A plate with
                    // any edge in tension goes to 5B, which has no fallback.
                    ComputeCase5A(theta, compressiveStress, stress, length, temporary);
                    if (!temporary.IsResolved)
                    {
                        ComputeCase2C(temporary);
                    }
                }
                else
                {
                    ComputeCase5B(temporary);
                }
            }

            /// <summary>
            /// Compression with moments where the whole plate stays in compression
            /// </summary>
            private void ComputeCase5A(double Theta, double CompressiveStress, double Stress, double Length, Temporary temporary)
            {
                // Full-bearing search with no anchor tension. Each pass recomputes Stress and
                // Length from the current angle, so only the Newton correction to Theta carries
                // over between passes. The loop ignores CanResolve and ends on convergence, a
                // non-positive Stress, a negative Length or the 10-second timeout.
                CancellationToken token = new CancellationTokenSource(TimeSpan.FromSeconds(10)).Token;
                while (!temporary.IsResolved && Stress > 0 && Length >= 0 && !token.IsCancellationRequested)
                {
                    List<PointXY> rotatedPlate = ForcesUtility.RotateCoordinates(temporary.BCoordinates, Theta);
                    double inertia = ForcesUtility.ComputeMomentOfInertia(rotatedPlate);
                    Dictionary<string, PointXY> limits = ForcesUtility.ComputeLimits(rotatedPlate, false);
                    PointXY moments = ForcesUtility.RotateMoments(temporary.Mxx, temporary.Myy, Theta);
                    double stressAtMax = CompressiveStress + Math.Abs(moments.X) * limits["Max"].Y / inertia;
                    double stressAtMin = CompressiveStress + Math.Abs(moments.X) * limits["Min"].Y / inertia;
                    Stress = stressAtMax;
                    Length = stressAtMax * (limits["Max"].Y - limits["Min"].Y) / (stressAtMax - stressAtMin);
                    // The parameter order differs from SumForces: OnlyCompression takes the angle,
                    // then the depth, then the stress.
                    double[] residuals = OnlyCompression(Theta, Length, Stress, temporary);
                    if (Math.Abs(residuals[0]) < temporary.Tolerance && Math.Abs(residuals[1]) < temporary.Tolerance && Math.Abs(residuals[2]) < temporary.Tolerance)
                    {
                        temporary.IsResolved = true;
                        temporary.IsNonZero = true;
                        temporary.MethodID = "Case 5A";
                        foreach (PointXY anchor in temporary.ACoordinates)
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
                        Force_C = temporary.Force_C;

                        // All anchor forces are zero here, so every equivalent stress is zero.
                        // OrderByDescending keeps ties in their original order, so First returns
                        // the first anchor.
                        List<PointXYZ> anchorStresses = new List<PointXYZ>();
                        for (int index = 0; index < temporary.ACoordinates.Count; index++)
                        {
                            double x = UnitsNet.Length.FromInches(temporary.ACoordinates[index].X).Millimeters;
                            double y = UnitsNet.Length.FromInches(temporary.ACoordinates[index].Y).Millimeters;
                            double anchorForce = UnitsNet.Force.FromPoundsForce(temporary.Nz[index]).Newtons;
                            double anchorArea = UnitsNet.Area.FromSquareInches(temporary.AreaSteelN).SquareMillimeters;
                            anchorStresses.Add(new PointXYZ(x, y, anchorForce / anchorArea / temporary.ModularRatio));
                        }
                        PointXYZ maxAnchorStress = anchorStresses.OrderByDescending(P => P.Z).First();
                        var neutralAxis = ForcesUtility.ComputeNeutralAxis(temporary.BCoordinates, Theta, Length, temporary.ModularRatio, maxAnchorStress);
                        temporary.CoeffA = neutralAxis.Item1;
                        temporary.CoeffB = neutralAxis.Item2;
                        temporary.CoeffC = neutralAxis.Item3;
                        ABC = (neutralAxis.Item1, neutralAxis.Item2, neutralAxis.Item3);
                    }
                    else
                    {
                        double deltaStress = Math.Abs(Stress * temporary.EPS);
                        double deltaLength = Math.Abs(Length * temporary.EPS);
                        double deltaTheta = Math.Abs(Theta * temporary.EPS);
                        if (Theta == 0)
                            deltaTheta = 0.001;

                        double[] stressStep = OnlyCompression(Theta, Length, Stress + deltaStress, temporary);
                        double[] thetaStep = OnlyCompression(Theta + deltaTheta, Length, Stress, temporary);
                        double[] lengthStep = OnlyCompression(Theta, Length + deltaLength, Stress, temporary);
                        double[,] jacobian = new double[,]
                        {
                            { (stressStep[0] - residuals[0]) / deltaStress, (stressStep[1] - residuals[1]) / deltaStress, (stressStep[2] - residuals[2]) / deltaStress },
                            { (thetaStep[0] - residuals[0]) / deltaTheta, (thetaStep[1] - residuals[1]) / deltaTheta, (thetaStep[2] - residuals[2]) / deltaTheta },
                            { (lengthStep[0] - residuals[0]) / deltaLength, (lengthStep[1] - residuals[1]) / deltaLength, (lengthStep[2] - residuals[2]) / deltaLength }
                        };
                        double[,] residualVector = new double[3, 1];
                        residualVector[0, 0] = residuals[0];
                        residualVector[1, 0] = residuals[1];
                        residualVector[2, 0] = residuals[2];
                        double[,] inverse = Matrix.Inverse(Matrix.Transpose(jacobian));
                        if (inverse != null)
                        {
                            double[,] correction = Matrix.Product(inverse, residualVector);
                            Stress -= correction[0, 0];
                            Theta -= correction[1, 0];
                            Length -= correction[2, 0];
                            int halving = 1;
                            while (Stress < 0)
                            {
                                if (halving >= 1024)
                                    break;
                                Stress += correction[0, 0] / Math.Pow(2, halving - 1) - correction[0, 0] / Math.Pow(2, halving);
                                Theta += correction[1, 0] / Math.Pow(2, halving - 1) - correction[1, 0] / Math.Pow(2, halving);
                                Length += correction[2, 0] / Math.Pow(2, halving - 1) - correction[2, 0] / Math.Pow(2, halving);
                                halving++;
                            }
                            // Clears CanResolve when the halving limit is reached, but this loop
                            // does not test that flag, so the search goes on.
                            if (Stress < 0 || halving == 1024)
                            {
                                temporary.CanResolve = false;
                            }
                        }
                        else
                        {
                            temporary.CanResolve = false;
                        }
                    }
                }
            }

            /// <summary>
            /// Compression with moments where part of the plate lifts and anchors take tension
            /// </summary>
            /// <param name="temporary"></param>
            private void ComputeCase5B(Temporary temporary)
            {
                // Compression with partial lift. This is the 2B-style grid of stress and depth
                // starts with a Newton search, given a 20-second timeout. Each start resets
                // trialTheta to the initial angle, and the loops ignore CanResolve, so they end
                // only on convergence or the timeout.
                CancellationToken token = new CancellationTokenSource(TimeSpan.FromSeconds(20)).Token;
                double stressStart = 0;
                double theta = ForcesUtility.ComputeTheta(temporary.Mxx, temporary.Myy);
                Dictionary<string, PointXY> limits = ForcesUtility.ComputeLimits(ForcesUtility.RotateCoordinates(temporary.BCoordinates, theta), false);
                double depth = limits["Max"].Y - limits["Min"].Y;

                while (!temporary.IsResolved && !token.IsCancellationRequested)
                {
                    stressStart += 0.02 * temporary.MemberStrength;
                    double lengthStart = 0;
                    while (!temporary.IsResolved && lengthStart < depth && !token.IsCancellationRequested)
                    {
                        lengthStart += 0.05 * depth;
                        double length = lengthStart;
                        double stress = stressStart;
                        double trialTheta = theta;
                        int iteration = 0;
                        // A trial ends when the stress drops to 0.1 psi or below, or when the
                        // depth leaves the open range from 0 to the plate depth.
                        while (!temporary.IsResolved && stress > 0.1 && iteration < 20 && length > 0 && length < depth && !token.IsCancellationRequested)
                        {
                            iteration++;
                            // The limits are taken at the fixed starting angle, not at trialTheta,
                            // so the depth recomputed here stays the same on every pass.
                            limits = ForcesUtility.ComputeLimits(ForcesUtility.RotateCoordinates(temporary.BCoordinates, theta), false);
                            depth = limits["Max"].Y - limits["Min"].Y;
                            double[] residuals = SumForces(trialTheta, stress, length, temporary);
                            if (Math.Abs(residuals[0]) < temporary.Tolerance && Math.Abs(residuals[1]) < temporary.Tolerance && Math.Abs(residuals[2]) < temporary.Tolerance)
                            {
                                temporary.IsResolved = true;
                                temporary.IsNonZero = true;
                                temporary.MethodID = "Case 5B";
                                temporary.Nz = Tmax(trialTheta, stress, length, temporary);
                                temporary.Force_N = temporary.Nz.Sum();
                                Force_N = temporary.Force_N;
                                temporary.Force_C = Cmax(trialTheta, stress, length, temporary);
                                Force_C = temporary.Force_C;
                                temporary.ConcreteStrain = stress / temporary.E_Concrete * 1000;
                                ConcreteStrain = temporary.ConcreteStrain;
                                temporary.ConcreteStress = stress;
                                ConcreteStress = temporary.ConcreteStress;
                                temporary.NeutralAxisAngle = trialTheta * 180 / Math.PI;

                                List<PointXYZ> anchorStresses = new List<PointXYZ>();
                                for (int index = 0; index < temporary.ACoordinates.Count; index++)
                                {
                                    double x = UnitsNet.Length.FromInches(temporary.ACoordinates[index].X).Millimeters;
                                    double y = UnitsNet.Length.FromInches(temporary.ACoordinates[index].Y).Millimeters;
                                    double anchorForce = UnitsNet.Force.FromPoundsForce(temporary.Nz[index]).Newtons;
                                    double anchorArea = UnitsNet.Area.FromSquareInches(temporary.AreaSteelN).SquareMillimeters;
                                    anchorStresses.Add(new PointXYZ(x, y, anchorForce / anchorArea / temporary.ModularRatio));
                                }
                                PointXYZ maxAnchorStress = anchorStresses.OrderByDescending(P => P.Z).First();
                                var neutralAxis = ForcesUtility.ComputeNeutralAxis(temporary.BCoordinates, trialTheta, length, temporary.ModularRatio, maxAnchorStress);
                                temporary.CoeffA = neutralAxis.Item1;
                                temporary.CoeffB = neutralAxis.Item2;
                                temporary.CoeffC = neutralAxis.Item3;
                                ABC = (neutralAxis.Item1, neutralAxis.Item2, neutralAxis.Item3);
                            }
                            else
                            {
                                double deltaStress = Math.Abs(stress * temporary.EPS);
                                double deltaLength = Math.Abs(length * temporary.EPS);
                                double deltaTheta = Math.Abs(trialTheta * temporary.EPS);
                                if (trialTheta == 0)
                                    deltaTheta = 0.001;

                                double[] stressStep = SumForces(trialTheta, stress + deltaStress, length, temporary);
                                double[] thetaStep = SumForces(trialTheta + deltaTheta, stress, length, temporary);
                                double[] lengthStep = SumForces(trialTheta, stress, length + deltaLength, temporary);
                                double[,] jacobian = new double[,]
                                {
                                    { (stressStep[0] - residuals[0]) / deltaStress, (stressStep[1] - residuals[1]) / deltaStress, (stressStep[2] - residuals[2]) / deltaStress },
                                    { (thetaStep[0] - residuals[0]) / deltaTheta, (thetaStep[1] - residuals[1]) / deltaTheta, (thetaStep[2] - residuals[2]) / deltaTheta },
                                    { (lengthStep[0] - residuals[0]) / deltaLength, (lengthStep[1] - residuals[1]) / deltaLength, (lengthStep[2] - residuals[2]) / deltaLength }
                                };
                                double[,] residualVector = new double[3, 1];
                                residualVector[0, 0] = residuals[0];
                                residualVector[1, 0] = residuals[1];
                                residualVector[2, 0] = residuals[2];
                                double[,] inverse = Matrix.Inverse(Matrix.Transpose(jacobian));
                                if (inverse != null)
                                {
                                    double[,] correction = Matrix.Product(inverse, residualVector);
                                    stress -= correction[0, 0];
                                    trialTheta -= correction[1, 0];
                                    length -= correction[2, 0];
                                    int halving = 1;
                                    while (stress < 0)
                                    {
                                        if (halving >= 1024)
                                            break;
                                        stress += correction[0, 0] / Math.Pow(2, halving - 1) - correction[0, 0] / Math.Pow(2, halving);
                                        trialTheta += correction[1, 0] / Math.Pow(2, halving - 1) - correction[1, 0] / Math.Pow(2, halving);
                                        length += correction[2, 0] / Math.Pow(2, halving - 1) - correction[2, 0] / Math.Pow(2, halving);
                                        halving++;
                                    }
                                    // Clears CanResolve after 1024 halvings. The loops here do not
                                    // test that flag, so the next starting point is tried.
                                    if (halving == 1024)
                                    {
                                        temporary.CanResolve = false;
                                    }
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
            /// Residual force and moments when only the concrete under the plate is in compression
            /// </summary>
            private double[] OnlyCompression(double Theta, double Length, double Stress, Temporary temporary)
            {
                // Residuals when the whole plate bears and the anchors take nothing. The outline
                // is shifted by offset so that its highest edge sits at Length above the
                // zero-stress line, and the stress there equals Stress. For example, MaxY 10 and
                // Length 30 give an offset of 20, and the opposite edge at -10 moves to 10, where
                // the stress is a third of Stress.
                List<PointXY> rotatedPlate = ForcesUtility.RotateCoordinates(temporary.BCoordinates, Theta);
                Dictionary<string, PointXY> limits = ForcesUtility.ComputeLimits(rotatedPlate, false);
                double offset = Length - limits["Max"].Y;
                double gradient = Stress / Length;
                // Version B applies the offset itself and does not clip negative stresses, which
                // is consistent with a plate that is fully compressed.
                Dictionary<string, double> sums = ComputeCompressionSumsB(rotatedPlate, gradient, offset);
                // Adding Nzz times offset refers the moment back to the unshifted axis. Rotating
                // by the negated angle returns both moments to the global axes before they are
                // compared with Mxx and Myy.
                double momentX = sums["Mx"] + temporary.Nzz * offset;
                double momentY = -sums["My"];
                PointXY moments = ForcesUtility.RotateMoments(momentX, momentY, -Theta);
                double forceResidual = temporary.Nzz + sums["Pz"];
                double momentXResidual = temporary.Mxx - moments.X;
                double momentYResidual = temporary.Myy - moments.Y;
                return new double[] { forceResidual, momentXResidual, momentYResidual };
            }

            /// <summary>
            /// Residual force and moments when only the anchors carry the load in tension
            /// </summary>
            private double[] OnlyTension(double Theta, double Max_T, double Min_T, Temporary temporary)
            {
                // Residuals for anchors that carry everything in tension. The tensions are
                // interpolated linearly between the two extreme values across the rotated, centred
                // anchors. A residual of zero means the tensions balance the load: Nzz -4000
                // against four anchors at 1000 leaves a force residual of 0.
                List<PointXY> rotatedAnchors = ForcesUtility.RotateCoordinates(temporary.ACoordinates, Theta);
                PointXY centroid = ForcesUtility.ComputeCentroid(rotatedAnchors);
                List<PointXY> translatedAnchors = ForcesUtility.TranslateCoordinates(rotatedAnchors, centroid);
                Dictionary<string, PointXY> limits = ForcesUtility.ComputeLimits(translatedAnchors, false);
                double sumForce = 0;
                double sumMomentY = 0;
                double sumMomentX = 0;
                double tension = 0;
                foreach (PointXY anchor in translatedAnchors)
                {
                    if (limits["Max"].Y == 0 && limits["Min"].Y == 0)
                        tension = Max_T;
                    else
                        tension = (limits["Max"].Y - anchor.Y) / (limits["Max"].Y - limits["Min"].Y) * (Max_T - Min_T) + Min_T;

                    sumForce += tension;
                    sumMomentY += tension * anchor.X;
                    sumMomentX += tension * anchor.Y;
                }
                // The Nzz terms move the axial load to the rotated anchor centroid, so the moments
                // the tensions produce about that centroid can be compared with the global moments
                // after rotating back.
                sumMomentY = -sumMomentY + temporary.Nzz * centroid.X;
                sumMomentX -= temporary.Nzz * centroid.Y;
                PointXY moments = ForcesUtility.RotateMoments(sumMomentX, sumMomentY, -Theta);
                // Rounded to 12 places so that values which are zero up to rounding compare
                // cleanly against Tolerance.
                double forceResidual = Math.Round(temporary.Nzz + sumForce, 12);
                double momentXResidual = Math.Round(temporary.Mxx - moments.X, 12);
                double momentYResidual = Math.Round(temporary.Myy - moments.Y, 12);
                return new double[] { forceResidual, momentXResidual, momentYResidual };
            }

            /// <summary>
            /// Residual force and moments with concrete compression under the plate and tension in the anchors
            /// </summary>
            private double[] SumForces(double Theta, double Stress, double Length, Temporary temporary)
            {
                List<PointXY> rotatedPlate = ForcesUtility.RotateCoordinates(temporary.BCoordinates, Theta);
                Dictionary<string, PointXY> plateLimits = ForcesUtility.ComputeLimits(rotatedPlate, false);
                // The offset matches the shift below, whether or not Length exceeds the plate
                // depth.
                double offset = Length - plateLimits["Max"].Y;

                // Shifting makes the stress grow linearly from 0 at the neutral axis to Stress at
                // the highest edge, with gradient Stress / Length.
                List<PointXY> shiftedPlate = new List<PointXY>();
                foreach (PointXY point in rotatedPlate)
                {
                    shiftedPlate.Add(new PointXY(point.X, point.Y + Length - plateLimits["Max"].Y));
                }
                double gradient = Stress / Length;
                // Version A clips the part of the outline below the neutral axis, so only the
                // bearing region contributes force and moment.
                Dictionary<string, double> compression = ComputeCompressionSumsA(shiftedPlate, gradient);

                List<PointXY> rotatedAnchors = ForcesUtility.RotateCoordinates(temporary.ACoordinates, Theta);
                Dictionary<string, PointXY> anchorLimits = ForcesUtility.ComputeLimits(rotatedAnchors, true);
                // Distance from the neutral axis to the farthest anchor. For example, a plate top
                // at 10, an anchor minimum of -8 and a Length of 6 give 12. The true flag passed
                // to ComputeLimits here differs from the false that Tmax uses.
                double tensionDepth = plateLimits["Max"].Y - anchorLimits["Min"].Y - Length;
                List<PointXY> shiftedAnchors = new List<PointXY>();
                foreach (PointXY anchor in rotatedAnchors)
                {
                    // After this shift the neutral axis is at 0 and the farthest anchor at
                    // -tensionDepth, so the anchors on the tension side have negative Y.
                    shiftedAnchors.Add(new PointXY(anchor.X, anchor.Y - tensionDepth - anchorLimits["Min"].Y));
                }

                // The tension at the farthest anchor follows from strain compatibility: modular
                // ratio times concrete stress times steel area times tensionDepth / Length. For
                // example, 7 × 500 psi × 0.5 in² × 12 / 6 gives 3500 lbf.
                double maxTension = temporary.ModularRatio * Stress * temporary.AreaSteelN * tensionDepth / Length;
                double sumTension = 0;
                double sumTensionX = 0;
                double sumTensionY = 0;
                foreach (PointXY anchor in shiftedAnchors)
                {
                    double tension = 0;
                    // Anchors at or below the axis take a share proportional to their distance, as
                    // a negative value here. For example, an anchor at -6 in the example above
                    // gets -1750. Math.Min keeps any positive product out.
                    if (anchor.Y <= 0 && tensionDepth != 0)
                    {
                        tension = Math.Min(maxTension / tensionDepth * anchor.Y, 0);
                    }
                    sumTension += tension;
                    sumTensionX += tension * anchor.X;
                    sumTensionY += tension * anchor.Y;
                }

                double momentX = compression["Mx"] + (sumTensionY - temporary.Nzz * offset);
                double momentY = compression["My"] - sumTensionX;
                PointXY moments = ForcesUtility.RotateMoments(momentX, momentY, -Theta);
                // Here tension is negative and the compression sum is positive, so the residual
                // subtracts both from Nzz, and the rotated moments are added to Mxx and Myy
                // instead of subtracted.
                double forceResidual = temporary.Nzz - (compression["Pz"] + sumTension);
                double momentXResidual = temporary.Mxx + moments.X;
                double momentYResidual = temporary.Myy + moments.Y;
                return new double[] { forceResidual, momentXResidual, momentYResidual };
            }

            /// <summary>
            /// Sums the compression force and moments over the plate outline, ignoring the part in tension
            /// </summary>
            private Dictionary<string, double> ComputeCompressionSumsA(List<PointXY> Coordinates, double Force)
            {
                // Walks the closed outline edge by edge, the last vertex joining the first, with
                // stress proportional to Y through the gradient passed as Force. Edges that cross
                // the zero line are cut at the crossing, and negative stresses are clamped to
                // zero, so only the compressed part contributes.
                double sumPz = 0;
                double sumMx = 0;
                double sumMy = 0;
                for (int index = 0; index <= Coordinates.Count - 1; index++)
                {
                    double x1 = Coordinates[index].X;
                    double y1 = Coordinates[index].Y;
                    double x2, y2;
                    if (index == Coordinates.Count - 1)
                    {
                        x2 = Coordinates[0].X;
                        y2 = Coordinates[0].Y;
                    }
                    else
                    {
                        x2 = Coordinates[index + 1].X;
                        y2 = Coordinates[index + 1].Y;
                    }
                    double s1 = Force * y1;
                    double s2 = Force * y2;
                    // An edge that rises from tension into compression has its start moved to the
                    // crossing. For example, (0,-2) to (4,2) with gradient 10 gives stresses -20
                    // and 20, and the start becomes (2, 0) with stress 0.
                    if (y1 < 0 && y2 > 0 && s1 < 0 && s2 > 0)
                    {
                        x1 = -y1 / (y2 - y1) * (x2 - x1) + x1;
                        y1 = 0;
                        s1 = 0;
                    }
                    // An edge that falls into tension has its end moved to the crossing instead,
                    // with the same interpolation and the original start.
                    if (y2 < 0 && y1 > 0 && s2 < 0 && s1 > 0)
                    {
                        x2 = -y1 / (y2 - y1) * (x2 - x1) + x1;
                        y2 = 0;
                        s2 = 0;
                    }
                    // Edges lying wholly in tension end with both stresses 0, so all three edge
                    // terms vanish for them.
                    if (s1 < 0)
                        s1 = 0;
                    if (s2 < 0)
                        s2 = 0;

                    sumPz += ComputePzi(x1, y1, x2, y2, s1, s2);
                    sumMx += ComputeMxi(x1, y1, x2, y2, s1, s2);
                    sumMy += ComputeMyi(x1, y1, x2, y2, s1, s2);
                }
                // The force and X moment are negated and the Y moment is not. These are the signs
                // SumForces and Cmax expect for the outline's traversal direction.
                return new Dictionary<string, double>() { { "Pz", -sumPz }, { "Mx", -sumMx }, { "My", sumMy } };
            }

            /// <summary>
            /// Sums the compression force and moments over the plate outline shifted by the given offset
            /// </summary>
            private Dictionary<string, double> ComputeCompressionSumsB(List<PointXY> Coordinates, double Force, double Offset)
            {
                // Same edge walk without clipping, with the offset applied to each edge's Y
                // values. A fully compressed plate gives positive stress everywhere, and the sums
                // keep their raw signs.
                double sumPz = 0;
                double sumMx = 0;
                double sumMy = 0;
                for (int index = 0; index <= Coordinates.Count - 1; index++)
                {
                    double x1 = Coordinates[index].X;
                    double y1 = Coordinates[index].Y;
                    double x2, y2;
                    if (index == Coordinates.Count - 1)
                    {
                        x2 = Coordinates[0].X;
                        y2 = Coordinates[0].Y;
                    }
                    else
                    {
                        x2 = Coordinates[index + 1].X;
                        y2 = Coordinates[index + 1].Y;
                    }
                    y1 += Offset;
                    y2 += Offset;
                    double s1 = Force * y1;
                    double s2 = Force * y2;
                    sumPz += ComputePzi(x1, y1, x2, y2, s1, s2);
                    sumMx += ComputeMxi(x1, y1, x2, y2, s1, s2);
                    sumMy += ComputeMyi(x1, y1, x2, y2, s1, s2);
                }
                return new Dictionary<string, double>() { { "Pz", sumPz }, { "Mx", sumMx }, { "My", sumMy } };
            }

            /// <summary>
            /// One edge's share of the stress volume. For stress proportional to Y, it equals the
            /// integral along the edge of Y times stress over 2, taken in X. By Green's theorem the
            /// shares of a closed outline sum to the integral of stress over its area, and edges
            /// traversed in opposite X directions cancel the parts outside it.
            /// </summary>
            private double ComputePzi(double X1, double Y1, double X2, double Y2, double S1, double S2)
            {
                return 0.5 * (X2 - X1) * Y1 * S1 + 0.5 * (X2 - X1) * (Y2 - Y1) * S1 + 1d / 6d * (X2 - X1) * (Y2 - Y1) * (S2 - S1);
            }

            /// <summary>
            /// Moment of one edge's share about the X axis. Each of ComputePzi's three terms is
            /// multiplied by a lever arm in Y: 2·Y1/3, (Y2 + 2·Y1)/3 and (Y2 + Y1)/2.
            /// </summary>
            private double ComputeMxi(double X1, double Y1, double X2, double Y2, double S1, double S2)
            {
                return 0.5 * (X2 - X1) * Y1 * S1 * 2d / 3d * Y1
                    + 0.5 * (X2 - X1) * (Y2 - Y1) * S1 * 1d / 3d * (Y2 + 2d * Y1)
                    + 1d / 6d * (X2 - X1) * (Y2 - Y1) * (S2 - S1) * 1d / 2d * (Y2 + Y1);
            }

            /// <summary>
            /// Moment of one edge's share about the Y axis. Each of ComputePzi's three terms is
            /// multiplied by a lever arm in X: (X2 + X1)/2, (2·X2 + X1)/3 and (3·X2 + X1)/4.
            /// </summary>
            private double ComputeMyi(double X1, double Y1, double X2, double Y2, double S1, double S2)
            {
                return 0.5 * (X2 - X1) * Y1 * S1 * 1d / 2d * (X2 + X1)
                    + 0.5 * (X2 - X1) * (Y2 - Y1) * S1 * 1d / 3d * (2d * X2 + X1)
                    + 1d / 6d * (X2 - X1) * (Y2 - Y1) * (S2 - S1) * 1d / 4d * (3d * X2 + X1);
            }

            /// <summary>
            /// Tension in each anchor for the given neutral axis
            /// </summary>
            private List<double> Tmax(double Theta, double Stress, double Length, Temporary temporary)
            {
                // Anchor tensions, as positive values, for a converged angle, stress and depth. It
                // uses the same axis placement and strain-compatibility rule as SumForces. Besides
                // returning the list, it appends each converted tension to this object's Nz in
                // anchor order.
                List<double> tensions = new List<double>();
                List<PointXY> rotatedAnchors = ForcesUtility.RotateCoordinates(temporary.ACoordinates, Theta);
                Dictionary<string, PointXY> anchorLimits = ForcesUtility.ComputeLimits(rotatedAnchors, false);
                double tensionDepth = ForcesUtility.ComputeLimits(ForcesUtility.RotateCoordinates(temporary.BCoordinates, Theta), false)["Max"].Y - anchorLimits["Min"].Y - Length;
                List<double> distances = new List<double>();
                foreach (PointXY anchor in rotatedAnchors)
                {
                    distances.Add(anchor.Y - tensionDepth - anchorLimits["Min"].Y);
                }
                double maxTension = temporary.ModularRatio * Stress * temporary.AreaSteelN * tensionDepth / Length;
                int index = 0;
                foreach (double distance in distances)
                {
                    // Only anchors strictly past the axis are loaded, while SumForces also
                    // includes those exactly on it; an anchor on the axis gives 0 either way.
                    // Using the earlier example, an anchor at -6 gets 1750.
                    if (distance < 0 && tensionDepth != 0)
                        tensions.Add(-Math.Min(0, maxTension / tensionDepth * distance));
                    else
                        tensions.Add(0);

                    Nz.Add(ConvertForceToAppropriateUnits(tensions[index]));
                    index++;
                }
                return tensions;
            }

            /// <summary>
            /// Total compression force in the concrete for the given neutral axis
            /// </summary>
            private double Cmax(double Theta, double Stress, double Length, Temporary temporary)
            {
                // Total concrete compression for a converged solution, using the same shift and
                // clipped integration as SumForces, so it matches the bearing force in the
                // accepted residual.
                List<PointXY> rotatedPlate = ForcesUtility.RotateCoordinates(temporary.BCoordinates, Theta);
                Dictionary<string, PointXY> limits = ForcesUtility.ComputeLimits(rotatedPlate, false);
                List<PointXY> shiftedPlate = new List<PointXY>();
                foreach (PointXY point in rotatedPlate)
                {
                    shiftedPlate.Add(new PointXY(point.X, point.Y + Length - limits["Max"].Y));
                }
                double gradient = Stress / Length;
                return ComputeCompressionSumsA(shiftedPlate, gradient)["Pz"];
            }

            /// <summary>
            /// Checks whether the forces can be resolved for the design and records the reason when they cannot
            /// </summary>
            private bool CheckComputable(Temporary temporary)
            {
                // The checks run in a fixed order, and the first one that fails appends a
                // localized message and its key to Design.Errors and Design.Errorskeys and returns
                // false. Repeated calls on the same design add the entries again.
                if (!temporary.BHasFixture && Design.Anchor.Count > 1)
                {
                    Design.Errors.Add(LocalizedText.NoBasePlateMultipleAnchors);
                    Design.Errorskeys.Add("NoBasePlateMultipleAnchors");
                    return false;
                }
                if (!temporary.BHasFixture && temporary.Mxx != 0)
                {
                    Design.Errors.Add(LocalizedText.NoBasePlateMomentsX);
                    Design.Errorskeys.Add("NoBasePlateMomentsX");
                    return false;
                }
                if (!temporary.BHasFixture && temporary.Myy != 0)
                {
                    Design.Errors.Add(LocalizedText.NoBasePlateMomentsY);
                    Design.Errorskeys.Add("NoBasePlateMomentsY");
                    return false;
                }

                // Runs on every call that passes the three checks above. Standoff type 2, with a
                // grout strength at least equal to the member strength, turns IsStandoffConsidered
                // off, which sends the design to the sign-based cases instead of Case 1.
                if (Design.Fixture.HasStandoff && Design.Fixture.Standoff == 2 && Design.Geometry.groutStrength >= Design.Member.Strength)
                {
                    Design.Fixture.IsStandoffConsidered = false;
                }
                else
                {
                    Design.Fixture.IsStandoffConsidered = true;
                }

                // A considered standoff needs more than one anchor row in Y to carry Mxx, and more
                // than one in X to carry Myy.
                if (Design.Fixture.HasStandoff && Design.Fixture.IsStandoffConsidered)
                {
                    if (!temporary.IsMultiRowY && temporary.Mxx != 0)
                    {
                        Design.Errors.Add(LocalizedText.SingleRowMomentsX);
                        Design.Errorskeys.Add("SingleRowMomentsX");
                        return false;
                    }
                    if (!temporary.IsMultiRowX && temporary.Myy != 0)
                    {
                        Design.Errors.Add(LocalizedText.SingleRowMomentsY);
                        Design.Errorskeys.Add("SingleRowMomentsY");
                        return false;
                    }
                }
                return true;
            }


            /// <summary>
            /// Scratch state for one ResolveN run, in pound-force, inches and psi. It holds the
            /// geometry and strength inputs the cases read, the constants from SetConstants, the
            /// search flags, and the results that ResolveN copies back in part. CanResolve starts
            /// true, and the case loops that test it stop once it is cleared.
            /// </summary>
            [Serializable]
            public class Temporary
            {
                public bool IsResolved { get; set; } = false;
                public bool IsNonZero { get; set; } = false;
                public double Nzz { get; set; }
                public double Mxx { get; set; }
                public double Myy { get; set; }
                public double Distance_Z { get; set; }
                public double NeutralAxisAngle { get; set; }
                public double ConcreteStrain { get; set; }
                public double ConcreteStress { get; set; }
                public double Force_N { get; set; }
                public double Force_C { get; set; }
                public List<double> Nz { get; set; } = new List<double>();
                public List<double> V { get; set; } = new List<double>();
                public List<double> Vx { get; set; } = new List<double>();
                public List<double> Vy { get; set; } = new List<double>();

                /// <summary>
                /// Anchor centroid used to shift the axial load into the moments at the start of
                /// Cases 1, 2A, 2B and 2C.
                /// </summary>
                public PointXY ACentroid { get; set; }
                public bool IsMultiRowX { get; set; } = false;
                public List<PointXY> ACoordinates { get; set; }
                public List<PointXY> BCoordinates { get; set; }
                public bool BHasFixture { get; set; }
                public List<bool> BSlottingX { get; set; }
                public List<bool> BSlottingY { get; set; }
                public List<double> BCentroid { get; set; }
                public double BArea { get; set; }
                public double SqrMemberStrength { get; set; }
                public double MemberStrength { get; set; }
                public bool IsMultiRowY { get; set; } = false;
                public double E_Steel { get; set; }
                public double E_Concrete { get; set; }
                public double ModularRatio { get; set; }
                /// <summary>
                /// Steel area per anchor, used in the strain-compatibility tension of SumForces and
                /// Tmax and in the equivalent anchor stresses.
                /// </summary>
                public double AreaSteelN { get; set; }
                public double ADiameter { get; set; }
                public double CoeffA { get; set; } = 0d;
                public double CoeffB { get; set; } = 0d;
                public double CoeffC { get; set; } = 0d;
                /// <summary>
                /// Cleared by a null Jacobian inverse and by some halving limits. Cases 1, 2A, 2B
                /// and 3 test it in their loops, while 2C, 5A and 5B do not.
                /// </summary>
                public bool CanResolve { get; set; } = true;
                public string MethodID { get; set; } = "None";
                public double Tolerance = 0.1;
                public double EPS = 0.0001;
            }

    }
    #endregion

    }
