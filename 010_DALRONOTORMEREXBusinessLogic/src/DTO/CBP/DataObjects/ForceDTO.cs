/*
 * Distributes the design actions on an anchored base plate into per-anchor forces and builds
 * report rows from them. ResolveV splits the horizontal shear into a direct share and a torsional
 * share. ResolveNEQ spreads the axial force and moments linearly over the anchors. The Compute*
 * methods instead search for equilibrium states, using Newton iterations on residuals from
 * OnlyTension, OnlyCompression or SumForces. They share inputs and partial results through a
 * Temporary object and copy the main results onto this instance. Per-anchor values collect in the
 * Nz, Vx, Vy and V lists, which GetReportCoordinates pads and pairs with the anchor coordinates.
 */
using DALRONO.TORMEREX.BusinessLogic.Utility;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnitsNet;
using UnitsNet.Units;
using static DALRONO.TORMEREX.Shared.Constants;
using BusinessObjects;
using QuantityType = BusinessObjects.QuantityAttribute.QuantityType;
using Microsoft.IdentityModel.Logging;
namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.DataObjects
{
    /// <summary>
    /// Per-anchor lists here are indexed like Design.Anchor.Coordinates. Most methods read Design,
    /// so an instance made with the parameterless constructor has a null Design. On such an
    /// instance ResolveV and ResolveNEQ throw, and GetReportCoordinates only logs the failure.
    /// </summary>
    public class ForceDTO
    {
        /// <summary>
        /// Axial force per anchor. ResolveNEQ replaces the whole list. The Compute* methods and
        /// Tmax append to it, after converting with ConvertForceToAppropriateUnits. Index i
        /// therefore belongs to anchor i only when the list was empty before the solve.
        /// </summary>
        public List<double> Nz { get; set; } = new List<double>();
        public List<double> Vt { get; set; } = new List<double>();

        /// <summary>
        /// Shear components per anchor, appended by ResolveV in anchor order. V holds the resultant
        /// sqrt(Vx² + Vy²) of each pair.
        /// </summary>
        public List<double> Vx { get; set; } = new List<double>();
        public List<double> Vy { get; set; } = new List<double>();

        /// <summary>
        /// Source of geometry, actions, fixture slotting and unit settings. The copy constructor
        /// passes it to DesignDTO's copy constructor instead of sharing the reference.
        /// </summary>
        private DesignDTO Design;
        /// <summary>
        /// These public constants belong to this instance only. SetConstants fills the members of
        /// the same names on a Temporary, and the copy constructor does not copy these fields.
        /// </summary>
        public double E_Steel;
        public double E_Concrete;
        public double ModularRatio;
        public double Tolerance;

        /// <summary>
        /// The finite-difference steps in the Compute* methods read temporary.EPS, not this field.
        /// </summary>
        public double EPS = 0.0001;

        /// <summary>
        /// Keeps "None" unless set by the caller or the copy constructor. The case labels such as
        /// "Case 2A" are written to Temporary.MethodID instead.
        /// </summary>
        public string MethodID { get; set; } = "None";

        List<double> v = new List<double>();
        public List<double> V { get; set; } = new List<double>();

        /// <summary>
        /// Rebuilt from scratch by GetReportCoordinates, with one entry per anchor coordinate.
        /// </summary>
        public List<LoadDistributionReportDTO> LoadDistributionReportDTOs { get; set; } = new List<LoadDistributionReportDTO>();
        public ForceDTO(DesignDTO design)
        {
            Design = design;
        }
        public ForceDTO()
        {

        }
        /// <summary>
        /// Builds a copy that shares none of the source's mutable objects. Points, lists, report
        /// entries, the FEA result and Design are rebuilt through their own copy constructors.
        /// Reference members that are null in the source stay null. The Nz, V, Vt, Vx and Vy lists
        /// must be non-null, because new List&lt;double&gt;(null) throws ArgumentNullException.
        /// </summary>
        public ForceDTO(ForceDTO source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            Design = source.Design != null ? new DesignDTO(source.Design) : null;
            A_Coordinates_R = source.A_Coordinates_R != null
                ? new List<PointXY>(source.A_Coordinates_R.Select(point => new PointXY(point)))
                : null;
            Moments_R = source.Moments_R != null ? new PointXY(source.Moments_R) : null;
            // ABC is a value tuple, so plain assignment already copies it.
            ABC = source.ABC;
            A_Inertia_R = source.A_Inertia_R != null ? new PointXY(source.A_Inertia_R) : null;
            BasePlateUtilization = source.BasePlateUtilization;
            Centroid_C = source.Centroid_C != null ? new PointXY(source.Centroid_C) : null;
            Centroid_T = source.Centroid_T != null ? new PointXY(source.Centroid_T) : null;
            ConcreteStrain = source.ConcreteStrain;
            // The private backing fields are copied instead of the ConcreteStress, Force_C and
            // Force_N properties. Those getters convert the stored value when the global design
            // unit is not 1. Copying through them would store a value that is already converted
            // and then converted again on the next read.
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
            LoadDistributionReportDTOs = source.LoadDistributionReportDTOs != null
                ? new List<LoadDistributionReportDTO>(source.LoadDistributionReportDTOs.Select(d => new LoadDistributionReportDTO(d)))
                : null;
            Looper_346LoopExitCounter = source.Looper_346LoopExitCounter;
            // The MaxN and MaxV setters discard their value. These two lines have no effect, and
            // the copy computes its maxima from its own Nz and V lists.
            MaxN = source.MaxN;
            Maxstress = source.Maxstress;
            MaxV = source.MaxV;
            MethodID = source.MethodID;
            Moments_R = source.Moments_R != null ? new PointXY(source.Moments_R) : null;
            MxxInitial = source.MxxInitial;
            MyyInitial = source.MyyInitial;
            NeutralAxisAngle = source.NeutralAxisAngle;
            Nz = new List<double>(source.Nz);
            V = new List<double>(source.V);
            Vt = new List<double>(source.Vt);
            Vx = new List<double>(source.Vx);
            Vy = new List<double>(source.Vy);
            // E_Steel, E_Concrete, ModularRatio, Tolerance, EPS, Nzz, Mxx and Myy are not copied.
            // In the new object they keep their field initialisers: EPS is 0.0001 and the others
            // are 0.
            Youngs = source.Youngs;
        }

        /// <summary>
        /// Anchor coordinates as ResolveNEQ leaves them: shifted to the anchor centroid and then
        /// rotated by the angle from ComputeTheta.
        /// </summary>
        public List<PointXY> A_Coordinates_R { get; set; }

        public PointXY Moments_R { get; set; }

        /// <summary>
        /// Inertias of the rotated anchor set about its own centroid. ResolveNEQ divides the
        /// rotated moment by the X component.
        /// </summary>
        public PointXY A_Inertia_R { get; set; }

        /// <summary>
        /// Moments corrected for the axial force acting at the centroid CX, set by ResolveNEQ:
        /// MxxInitial = Mxx + Nzz·CX.Y and MyyInitial = Myy − Nzz·CX.X.
        /// </summary>
        public double MxxInitial { get; set; }

        public double MyyInitial { get; set; }

        public bool IsForceResolved { get; set; }

        public bool IsFEAForceResolved { get; set; }

        private FEAOutputModelDTO _FEAResolverResult;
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
        /// Neutral-axis coefficients of the last solved case. They are (0, 0, 1) after a
        /// tension-only solution; otherwise they are the result of
        /// ForcesUtilityDTO.ComputeNeutralAxis.
        /// </summary>
        public (double A, double B, double C) ABC { get; set; }
        /// <summary>
        /// Computed from Nz on every read and 0 for a null or empty list. For example, Nz {−3, 5,
        /// 2} gives 5. The empty setter means an assignment never changes what is read.
        /// </summary>
        public double MaxN
        {
            get
            {
                #region maxtension

                if (Nz == null || Nz.Count <= 0)
                    return 0;

                return Nz.Max();
                #endregion
            }
            set { }
        }
        /// <summary>
        /// Same rule as MaxN, applied to the resultant shears in V.
        /// </summary>
        public double MaxV
        {
            get
            {
                if (V == null || V.Count <= 0)
                    return 0;
                return V.Max();
            }
            set { }
        }
        public PointXY Centroid_T { get; set; }
        public PointXY Centroid_C { get; set; }

        public double Distance_Z { get; set; }

        public double NeutralAxisAngle { get; set; }
        public double ConcreteStrain { get; set; }
        private double concreteStress;
        /// <summary>
        /// The getter treats the stored value as pounds-force per square inch. It returns it
        /// unchanged when Globals.Default.ToCurrentDesignUnit is 1; otherwise it converts it to
        /// newtons per square millimetre on every read, so 1000 reads as about 6.895. The setter
        /// stores its argument as given, with no reverse conversion.
        /// </summary>
        public double ConcreteStress
        {
            get
            {
                // The global unit is checked on every read, so changing it later changes what
                // objects already built report.
                if (Globals.Default.ToCurrentDesignUnit == 1)
                    return concreteStress;
                else
                    return UnitsNet.UnitConverter.ConvertByName(concreteStress, QuantityType.Pressure.ToString(), PressureUnit.PoundForcePerSquareInch.ToString(), PressureUnit.NewtonPerSquareMillimeter.ToString());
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
        /// Total anchor tension, stored in pounds-force and read in kilonewtons unless the global
        /// unit is 1. For example, a stored 1000 reads as about 4.448.
        /// </summary>
        public double Force_N
        {
            get
            {
                if (Globals.Default.ToCurrentDesignUnit == 1)
                    return force_N;
                else
                    return UnitsNet.UnitConverter.ConvertByName(force_N, QuantityType.Force.ToString(), ForceUnit.PoundForce.ToString(), ForceUnit.Kilonewton.ToString());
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
        /// Total compression, with the same storage and conversion rule as Force_N. Case 1
        /// accumulates the negative anchor forces here. The concrete-block cases store the result
        /// of Cmax, and Cases 4 and 5A store −Nzz.
        /// </summary>
        public double Force_C
        {
            get
            {
                if (Globals.Default.ToCurrentDesignUnit == 1)
                    return force_C;
                else
                    return UnitsNet.UnitConverter.ConvertByName(force_C, QuantityType.Force.ToString(), ForceUnit.PoundForce.ToString(), ForceUnit.Kilonewton.ToString());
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
        private double _basePlateUtilization;
        public double BasePlateUtilization
        {
            get
            {
                return _basePlateUtilization;
            }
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
            get
            {
                return _maxstress;
            }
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
        /// Set only by ResolveNEQ: Nzz is the negated Design.Actions.ForceZ, and Mxx and Myy are
        /// the moments scaled by MetricKiloFactor. They are separate from the Temporary members of
        /// the same names used by the Compute* methods.
        /// </summary>
        public double Nzz;
        public double Mxx;
        public double Myy;

        /// <summary>
        /// Rebuilds LoadDistributionReportDTOs with one entry per anchor coordinate, pairing each
        /// anchor position with its Nz, Vx, Vy and V values. Failures are logged rather than
        /// thrown. The inner catch skips one bad entry and moves on. The outer catch ends the whole
        /// build, for example when Design is null, and leaves the report list with whatever entries
        /// it had reached.
        /// </summary>
        public void GetReportCoordinates()
        {
            var dynamicUnitsConversions = new DALRONO.TORMEREX.Shared.Utility.DynamicUnitsConversions();
            try
            {
                LoadDistributionReportDTOs = new List<LoadDistributionReportDTO>();
                for (int i = 0; i < Design.Anchor.Coordinates.Count; i++)
                {
                    // Padding changes the public lists themselves. After this call each list has
                    // at least one entry per anchor, so a solve that filled only Nz or only the
                    // shear lists still reports every anchor. For example, with 3 anchors and Nz
                    // {5}, Nz becomes {5, 0, 0}.
                    if (Nz.Count <= i)
                    {
                        Nz.Add(0);
                    }
                    if (Vx.Count <= i)
                    {
                        Vx.Add(0);
                    }
                    if (Vy.Count <= i)
                    {
                        Vy.Add(0);
                    }
                    if (V.Count <= i)
                    {
                        V.Add(0);
                    }
                    try
                    {
                        // Index i is in range for every list because of the padding above.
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
                    catch (Exception ex)
                    {
                        Log.WriteLog("Error while adding Loadistributionreport : " + ex.Message, LogType.ERROR, ex);
                    }

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("Exception occured at Getreportcoordinates() : " + ex.Message, LogType.ERROR, ex);
            }
        }
        /// <summary>
        /// Splits the horizontal actions among the anchors as a direct share plus a torsional
        /// share. An anchor slotted in X takes no X shear, and one slotted in Y takes no Y shear.
        /// Torsion is taken about the centroid of the anchors that resist shear and shared in
        /// proportion to each anchor's distance from it. Results are appended, so Vx, Vy and V must
        /// start empty for index i to belong to anchor i. Exceptions are rethrown unchanged.
        /// </summary>
        public void ResolveV()
        {
            try
            {
                double Ex, Ey;

                double Sum_Ax, Sum_Ay, Sum_Ad;
                double Sum_Cx, Sum_Cy, Sum_Cd;

                double Centroid_x;
                double Centroid_y;

                double Parallel_x = 0;
                double Parallel_y = 0;

                List<double> Cxi = new List<double>();
                List<double> Cyi = new List<double>();
                List<double> Pxi = new List<double>();
                List<double> Pyi = new List<double>();

                List<double> Cxi2 = new List<double>();
                List<double> Cyi2 = new List<double>();
                List<double> Cdi = new List<double>();

                List<double> Pxi2 = new List<double>();
                List<double> Pyi2 = new List<double>();
                List<double> Pdi = new List<double>();

                List<double> Offset_x = new List<double>();
                List<double> Offset_y = new List<double>();

                double Fxi, Fyi;
                double Sxi = 0;
                double Syi = 0;

                double Temp;

                // Mx and My here hold the horizontal forces ForceX and ForceY. Mms is the
                // torsional moment MomentZ scaled by MetricKiloFactor.
                double Mx = Design.Actions.ForceX;
                double My = Design.Actions.ForceY;
                double Mms = Design.Actions.MomentZ * MetricKiloFactor();
                // The attachment location is the point where the horizontal forces act. Its
                // offsets give those forces a lever arm in the torsion Mxi.
                double SxA = Design.Attachment.LocationX;
                double SyA = Design.Attachment.LocationY;

                double Mxi;

                // Fixture.SlottingX and SlottingY are indexed by anchor, so each needs at least n
                // entries.
                int n = Design.Anchor.Coordinates.Count;

                int ShearRows = 0;
                int ShearCols= 0;

                #region SingleAnchor
                // A single anchor takes the full shear, regardless of torsion and slotting. For
                // example, ForceX 3 and ForceY 4 give V = 5.
                if (n == 1)
                {
                    Vx.Add(Design.Actions.ForceX);
                    Vy.Add(Design.Actions.ForceY);
                    V.Add(Math.Sqrt(Math.Pow(Design.Actions.ForceX, 2) + Math.Pow(Design.Actions.ForceY, 2)));
                    return;
                }
                #endregion

                Sum_Cx = 0;
                Sum_Cy = 0;

                ShearCols = 0;
                ShearRows = 0;

                // Parallel_x is the mean X of the anchors not slotted in Y, which resist Y shear.
                // Parallel_y is the mean Y of the anchors not slotted in X, and ShearCols and
                // ShearRows count the two groups. The division runs on every pass, but only the
                // value after the last pass is used. If no anchor qualifies, both sum and count
                // stay 0, and the double division gives NaN instead of throwing.
                for (int i = 0; i < n; i++)
                {
                    if (Design.Fixture.SlottingY[i] == false)
                    {
                        Sum_Cx = Sum_Cx + Design.Anchor.Coordinates[i].X;
                        ShearCols = ShearCols + 1;
                    }
                    if (Design.Fixture.SlottingX[i] == false)
                    {
                        Sum_Cy = Sum_Cy + Design.Anchor.Coordinates[i].Y;
                        ShearRows = ShearRows + 1;
                    }

                    Parallel_x = Sum_Cx / ShearCols;
                    Parallel_y = Sum_Cy / ShearRows;
                }

                Sum_Ax = 0;
                Sum_Ay = 0;
                for (int i = 0; i < n; i++)
                {
                    Sum_Ax = Sum_Ax + Design.Anchor.Coordinates[i].X;
                    Sum_Ay = Sum_Ay + Design.Anchor.Coordinates[i].Y;
                }
                // Ex and Ey are the centroid of all anchors, slotted or not. For example, anchors
                // at x = 0, 10 and 20 give Ex = 10.
                Ex = Sum_Ax / n;
                Ey = Sum_Ay / n;

                Sum_Ax = 0;
                Sum_Ay = 0;
                Sum_Ad = 0;
                Sum_Cd = 0;
                for (int i = 0; i < n; i++)
                {
                    Cxi.Add(Design.Anchor.Coordinates[i].X - Ex);
                    Cyi.Add(Design.Anchor.Coordinates[i].Y - Ey);
                    Cxi2.Add(Math.Pow(Cxi[i], 2));
                    Cyi2.Add(Math.Pow(Cyi[i], 2));
                    Sum_Ax = Sum_Ax + Cyi2[i];
                    Sum_Ay = Sum_Ay + Cxi2[i];

                    Cdi.Add(Cxi2[i] + Cyi2[i]);

                    // Pxi and Pyi are offsets from the shear centroid. Sum_Cd adds Pyi² for
                    // anchors that resist X shear, and Sum_Ad adds Pxi² for anchors that resist Y
                    // shear. Their sum is the polar moment that divides the torsion below.
                    Pxi.Add(Design.Anchor.Coordinates[i].X - Parallel_x);
                    Pyi.Add(Design.Anchor.Coordinates[i].Y - Parallel_y);
                    Pxi2.Add(Math.Pow(Pxi[i], 2));
                    Pyi2.Add(Math.Pow(Pyi[i], 2));
                    if (Design.Fixture.SlottingX[i] == false)
                    {
                        Sum_Cd = Sum_Cd + Pyi2[i];
                    }
                    if (Design.Fixture.SlottingY[i] == false)
                    {
                        Sum_Ad = Sum_Ad + Pxi2[i];
                    }

                    Pdi.Add(Pxi2[i] + Pyi2[i]);
                }

                // Torsion about the origin: MomentZ plus the moment of the horizontal forces
                // acting at the attachment location, x·Fy − y·Fx. For example, ForceY 2 at SxA 5
                // adds 10.
                Mxi = Mms + SxA * My - SyA * Mx;

                Centroid_x = Parallel_x;
                Centroid_y = Parallel_y;

                for (int i = 0; i < n; i++)
                {
                    // Moves the torsion from the origin to the shear centroid by adding
                    // Mx·Centroid_y − My·Centroid_x. Temp is the same for every anchor.
                    Temp = Mx * Centroid_y - My * Centroid_x + Mxi;
                    if (Pxi[i] < 0)
                    {
                        Offset_x.Add(Pxi[i] * -1);
                    }
                    else
                    {
                        Offset_x.Add(Pxi[i]);
                    }
                    if (Pyi[i] < 0)
                    {
                        Offset_y.Add(Pyi[i] * -1);
                    }
                    else
                    {
                        Offset_y.Add(Pyi[i]);
                    }
                    // An anchor free in X takes the equal direct share Mx/ShearRows plus the
                    // torsional share Temp·|Pyi|/(Sum_Cd + Sum_Ad). An anchor slotted in X gets
                    // neither. Because Temp does not vary per anchor, a zero Temp leaves Sxi and
                    // Syi at 0 throughout.
                    if (Design.Fixture.SlottingX[i] == false)
                    {
                        if (Temp != 0)
                        {
                            Sxi = Temp * Offset_y[i] / (Sum_Cd + Sum_Ad);
                        }
                        Fxi = Mx / ShearRows;
                    }
                    else
                    {
                        Sxi = 0;
                        Fxi = 0;
                    }

                    if (Design.Fixture.SlottingY[i] == false)
                    {
                        if (Temp != 0)
                        {
                            Syi = Temp * Offset_x[i] / (Sum_Cd + Sum_Ad);
                        }
                        Fyi = My / ShearCols;
                    }
                    else
                    {
                        Syi = 0;
                        Fyi = 0;
                    }

                    // The signs make each torsional force act at right angles to the anchor's
                    // offset. Example: anchors at (0,0) and (10,0), no horizontal force, torsion
                    // 100. The centroid is (5,0) and Sum_Ad = 25 + 25 = 50. Each anchor gets Syi =
                    // 100·5/50 = 10, negated to −10 for the anchor left of the centroid. The
                    // moments (−5)(−10) and 5·10 add back to 100.
                    if (Pxi[i] < 0)
                    {
                        Syi = Syi * -1;
                    }
                    if (Pyi[i] > 0)
                    {
                        Sxi = Sxi * -1;
                    }
                    Vx.Add(Fxi + Sxi);
                    Vy.Add(Fyi + Syi);
                    // Resultant shear per anchor. For example, Vx 3 and Vy 4 give 5.
                    V.Add(Math.Pow(Math.Pow(Vx[i], 2) + Math.Pow(Vy[i], 2), 0.5));
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Unit 1 returns the value unchanged. Any other unit treats it as pounds-force and returns
        /// kilonewtons; for example, 1000 becomes about 4.448. Needs a non-null Design.Details.
        /// </summary>
        private double ConvertForceToAppropriateUnits(double value)
        {
            if(this.Design.Details.UnitId == 1)
            {
                return value;
            }
            else
            {
                return UnitConverter.ConvertByName(value, QuantityType.Force.ToString(), ForceUnit.PoundForce.ToString(), ForceUnit.Kilonewton.ToString());
            }
        }
        /// <summary>
        /// Here the branch tests unit 2, not unit 1. Unit 2 converts kilonewtons per square metre
        /// to megapascals, so 1000 becomes 1. Every other unit, unit 1 included, converts
        /// kilonewtons per square metre to pounds-force per square inch.
        /// </summary>
        private double ConvertPressureToAppropriateUnits(double value)
        {
            if (this.Design.Details.UnitId == 2)
            {
                return UnitConverter.ConvertByName(value, QuantityType.Pressure.ToString(), PressureUnit.KilonewtonPerSquareMeter.ToString(), PressureUnit.Megapascal.ToString());
            }
            else
            {
                return UnitConverter.ConvertByName(value, QuantityType.Pressure.ToString(), PressureUnit.KilonewtonPerSquareMeter.ToString(), PressureUnit.PoundForcePerSquareInch.ToString());
            }
        }
        /// <summary>
        /// Unit 1 returns the value unchanged. Otherwise the value is read as millimetres and
        /// returned in inches, so 25.4 becomes 1.
        /// </summary>
        private double ConvertLengthToAppropriateUnits(double value)
        {
            if (this.Design.Details.UnitId == 1)
            {
                return value;
            }
            else
            {
                return UnitConverter.ConvertByName(value, QuantityType.Length.ToString(), LengthUnit.Millimeter.ToString(), LengthUnit.Inch.ToString());
            }
        }
        /// <summary>
        /// Converts in the opposite direction to ConvertForceToAppropriateUnits: kilonewtons to
        /// pounds-force, rounded to a whole number. For example, 1 becomes 225.
        /// </summary>
        private double ConvertForceToAppropriateImperialUnits(double value)
        {
            if (this.Design.Details.UnitId == 1)
            {
                return value;
            }
            else
            {
                return Math.Round(UnitConverter.ConvertByName(value, QuantityType.Force.ToString(), ForceUnit.Kilonewton.ToString(), ForceUnit.PoundForce.ToString()));
            }

        }
        /// <summary>
        /// Converts kilonewton-metres to pound-force-inches, rounded to a whole number, when the
        /// unit is not 1. For example, 1 becomes 8851.
        /// </summary>
        private double ConvertMomentsToAppropriateImperialUnits(double value)
        {
            if (this.Design.Details.UnitId == 1)
            {
                return value;
            }
            else
            {
                return Math.Round(UnitConverter.ConvertByName(value, QuantityType.Torque.ToString(), TorqueUnit.KilonewtonMeter.ToString(), TorqueUnit.PoundForceInch.ToString()));
            }

        }
        #region For Report (US) 
        /// <summary>
        /// The US variants mirror the five converters above, but take the unit from
        /// Globals.Default.ToCurrentDesignUnit instead of Design.Details.UnitId. They need no
        /// Design, and they follow the same switch as the property getters.
        /// </summary>
        private double ConvertForceToAppropriateUnitsUS(double value)
        {
            if (Globals.Default.ToCurrentDesignUnit == 1)
            {
                return value;
            }
            else
            {
                return UnitConverter.ConvertByName(value, QuantityType.Force.ToString(), ForceUnit.PoundForce.ToString(), ForceUnit.Kilonewton.ToString());
            }
        }
        /// <summary>
        /// Keeps the same split as ConvertPressureToAppropriateUnits: unit 2 gives megapascals, and
        /// every other unit gives pounds-force per square inch.
        /// </summary>
        private double ConvertPressureToAppropriateUnitsUS(double value)
        {
            if (Globals.Default.ToCurrentDesignUnit == 2)
            {
                return UnitConverter.ConvertByName(value, QuantityType.Pressure.ToString(), PressureUnit.KilonewtonPerSquareMeter.ToString(), PressureUnit.Megapascal.ToString());
            }
            else
            {
                return UnitConverter.ConvertByName(value, QuantityType.Pressure.ToString(), PressureUnit.KilonewtonPerSquareMeter.ToString(), PressureUnit.PoundForcePerSquareInch.ToString());
            }
        }
        private double ConvertLengthToAppropriateUnitsUS(double value)
        {
            if (Globals.Default.ToCurrentDesignUnit == 1)
            {
                return value;
            }
            else
            {
                return UnitConverter.ConvertByName(value, QuantityType.Length.ToString(), LengthUnit.Millimeter.ToString(), LengthUnit.Inch.ToString());
            }
        }
        private double ConvertForceToAppropriateImperialUnitsUS(double value)
        {
            if (Globals.Default.ToCurrentDesignUnit == 1)
            {
                return value;
            }
            else
            {
                return Math.Round(UnitConverter.ConvertByName(value, QuantityType.Force.ToString(), ForceUnit.Kilonewton.ToString(), ForceUnit.PoundForce.ToString()));
            }

        }
        private double ConvertMomentsToAppropriateImperialUnitsUS(double value)
        {
            if (Globals.Default.ToCurrentDesignUnit == 1)
            {
                return value;
            }
            else
            {
                return Math.Round(UnitConverter.ConvertByName(value, QuantityType.Torque.ToString(), TorqueUnit.KilonewtonMeter.ToString(), TorqueUnit.PoundForceInch.ToString()));
            }

        }
        #endregion
        /// <summary>
        /// Spreads the axial force and the bending moments over the anchors as a linear
        /// distribution and replaces Nz with one value per anchor, in anchor order. The anchor
        /// pattern is rotated by the angle from ComputeTheta. P/n + M·y/I is evaluated at the two
        /// extreme rotated Y values, and every anchor is interpolated between them. Values can come
        /// out negative, and no anchor is excluded for that. The method also records MxxInitial,
        /// MyyInitial, A_Coordinates_R, A_Inertia_R and Moments_R. Values stay in the units of
        /// Design.Actions, with no conversion.
        /// </summary>
        public void ResolveNEQ()
        {
            try
            {
                // ForceZ is negated so that the −Nzz/n term below equals ForceZ/n. A positive
                // ForceZ therefore gives positive anchor forces; for example, 100 over 4 anchors
                // gives 25 each before bending.
                Nzz = -Design.Actions.ForceZ;
                Mxx = Design.Actions.MomentX * DALRONO.TORMEREX.Shared.Constants.MetricKiloFactor();
                Myy = Design.Actions.MomentY * DALRONO.TORMEREX.Shared.Constants.MetricKiloFactor();

                // The anchors are shifted to their centroid before rotating, so inertias and
                // rotation are taken about it. The centroid coordinates are cast to float before
                // they are subtracted.
                PointXY CA = ForcesUtilityDTO.ComputeCentroid(Design.Anchor.Coordinates);
                List<PointXY> ACoordinates = new List<PointXY>();
                foreach (PointXY A in Design.Anchor.Coordinates)
                {
                    PointXY Point = new PointXY
                    {
                        X = A.X - (float)CA.X,
                        Y = A.Y - (float)CA.Y
                    };
                    ACoordinates.Add(Point);
                }

                // CX is the centroid of the shifted set and IX its inertias about CX. Both feed
                // the eccentricity corrections and the angle below.
                PointXY CX = ForcesUtilityDTO.ComputeCentroid(ACoordinates);
                PointXY IX = ForcesUtilityDTO.ComputeInertias(ACoordinates, CX);

                MxxInitial = Mxx + Nzz * CX.Y;
                MyyInitial = Myy - Nzz * CX.X;

                // The angle comes from each moment divided by its inertia, not from the raw
                // moments. An anchor pattern stiffer about one axis therefore turns the angle away
                // from that axis.
                double Theta = ForcesUtilityDTO.ComputeTheta(MxxInitial / IX.X, MyyInitial / IX.Y);

                // After rotation, only Moments_R.X and the rotated Y values are used, so the force
                // of each anchor depends on its rotated Y alone. Max_Y and Min_Y are the extreme
                // values that the interpolation spans.
                A_Coordinates_R = ForcesUtilityDTO.RotateCoordinates(ACoordinates, Theta);

                double Max_Y = A_Coordinates_R.Max(T => T.Y);
                double Min_Y = A_Coordinates_R.Min(T => T.Y);

                PointXY CA_R = ForcesUtilityDTO.ComputeCentroid(A_Coordinates_R);
                A_Inertia_R = ForcesUtilityDTO.ComputeInertias(A_Coordinates_R, CA_R);
                Moments_R = ForcesUtilityDTO.RotateMoments(Mxx, Myy, Theta);

                // Max_T and Min_T are the linear stress-distribution values P/n + M·y/I at the
                // lowest and the highest rotated Y, where the interpolation below places them.
                // Example: Nzz −100, 4 anchors, (M)/I −0.1 and Min_Y −50 give Max_T = 25 + 5 = 30.
                double Max_T = -Nzz / Design.Anchor.Coordinates.Count
                             + (Moments_R.X + Nzz * CX.Y) / A_Inertia_R.X * Min_Y;
                double Min_T = -Nzz / Design.Anchor.Coordinates.Count
                             + (Moments_R.X + Nzz * CX.Y) / A_Inertia_R.X * Max_Y;

                double Sum_T = 0;
                double Sum_T1 = 0;
                double Sum_T2 = 0;

                List<double> Nz_R = new List<double>();
                for (int i = 0; i < Design.Anchor.Coordinates.Count; i++)
                {
                    Nz_R.Add(0.0);
                }
                for (int i = 0; i < Design.Anchor.Coordinates.Count; i++)
                {
                    // When the extremes are both 0, every rotated Y is 0 and the range is empty.
                    // Each anchor then takes Max_T, whose moment term is multiplied by Min_Y = 0,
                    // leaving −Nzz/n; for example, 25 each for ForceZ 100 on 4 anchors.
                    if (Max_Y == 0 && Min_Y == 0)
                    {
                        Nz_R[i] = Max_T;
                    }
                    else
                    {
                        // Linear interpolation between the extremes. An anchor at Min_Y gets
                        // Max_T, and one at Max_Y gets Min_T, as in Case 1.
                        Nz_R[i] = (A_Coordinates_R[i].Y - Min_Y) / (Max_Y - Min_Y)
                                 * (Min_T - Max_T) + Max_T;
                    }

                    // Sum_T is the net total, Sum_T1 the sum of positive forces and Sum_T2 the
                    // size of the negative ones. All three stay local to this method.
                    Sum_T = Sum_T + Nz_R[i];
                    if (Nz_R[i] > 0)
                    {
                        Sum_T1 = Sum_T1 + Nz_R[i];
                    }
                    if (Nz_R[i] < 0)
                    {
                        Sum_T2 = Sum_T2 - Nz_R[i];
                    }
                }

                // Nz is replaced rather than appended, so calling ResolveNEQ again does not make
                // the list longer.
                Nz = new List<double>();
                for (int i = 0; i < Design.Anchor.Coordinates.Count; i++)
                {
                    Nz.Add(Nz_R[i]);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Writes material and solver constants into the given Temporary and leaves this instance's
        /// fields as they are. Both moduli go from gigapascals to pounds-force per square inch
        /// through UnitsNet, so ModularRatio is 210/30 = 7 whatever the unit. Tolerance 0.1 is the
        /// largest residual the Compute* loops accept. EPS is the relative step of their finite
        /// differences.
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
        /// Solves for a state in which every anchor is in tension, with a force that varies
        /// linearly with its rotated Y. The unknowns are the angle Theta and the end forces Max_T
        /// and Min_T, starting from the elastic distribution. Newton steps on the OnlyTension
        /// residuals run until the axial force and both moments are within Tolerance, the inverse
        /// Jacobian is null, or the token cancels. On success, one force per anchor is appended to
        /// temporary.Nz and, converted, to this.Nz; tensions go to Force_N and compressions to
        /// Force_C.
        /// </summary>
        public void ComputeCase1(Temporary temporary)
        {
            // Define a CancellationTokenSource with a timeout of 10 seconds
            CancellationToken cancellationToken = new CancellationTokenSource(TimeSpan.FromSeconds(10)).Token;
            // The moments are corrected for Nzz acting at ACentroid and rounded to 12 decimal
            // places. Moments within about 1e-12 of zero therefore count as zero when ComputeTheta
            // picks the starting angle.
            double Mxx = Math.Round(temporary.Mxx + temporary.Nzz * temporary.ACentroid.X, 12);
            double Myy = Math.Round(temporary.Myy - temporary.Nzz * temporary.ACentroid.Y, 12);

            double Theta = ForcesUtilityDTO.ComputeTheta(Mxx, Myy);
            List<PointXY> A_Coordinates_R = ForcesUtilityDTO.RotateCoordinates(temporary.ACoordinates, Theta);
            PointXY CA_R = ForcesUtilityDTO.ComputeCentroid(A_Coordinates_R);
            PointXY IA_R = ForcesUtilityDTO.ComputeInertias(A_Coordinates_R, CA_R);
            Dictionary<string, PointXY> Limits = ForcesUtilityDTO.ComputeLimits(A_Coordinates_R);
            PointXY Moments_R = ForcesUtilityDTO.RotateMoments(temporary.Mxx, temporary.Myy, Theta);
            double Temp;
            // A zero inertia drops the moment term, so the start is the uniform share −Nzz/n and
            // no division by zero occurs.
            if (IA_R.X == 0)
                Temp = 0;
            else
                Temp = (Moments_R.X + temporary.Nzz * CA_R.Y) / IA_R.X;
            
            // The start values are the uniform share minus the gradient Temp times each extreme
            // rotated Y. For example, Nzz −100, 4 anchors, Temp 0.2, Max Y 50 and Min Y −50 give
            // Max_T = 25 − 10 = 15 and Min_T = 25 + 10 = 35.
            double Max_T = -temporary.Nzz / temporary.ACoordinates.Count - Temp * Limits["Max"].Y;
            double Min_T = -temporary.Nzz / temporary.ACoordinates.Count - Temp * Limits["Min"].Y;
            // The loop tests temporary.IsResolved before the first pass, so a Temporary already
            // resolved by another case makes this method do nothing.
            while (!temporary.IsResolved && temporary.CanResolve && !cancellationToken.IsCancellationRequested)
            {


                // DEL_T, DEL_X and DEL_Y are the out-of-balance axial force and the two moments
                // for the current guess.
                double[] Forces = OnlyTension(Theta, Max_T, Min_T, temporary);
                double DEL_T = Forces[0];
                double DEL_X = Forces[1];
                double DEL_Y = Forces[2];
                if (Math.Abs(DEL_T) <= temporary.Tolerance && Math.Abs(DEL_X) <= temporary.Tolerance && Math.Abs(DEL_Y) <= temporary.Tolerance)
                {
                    temporary.IsResolved = true;
                    temporary.IsNonZero = true;

                    // The final forces are rebuilt from the anchors rotated by the solved Theta
                    // and shifted to their own centroid. This is the same frame in which
                    // OnlyTension checked the residual.
                    List<PointXY> A_Coordinates_W = (temporary.ACoordinates != null) ? ForcesUtilityDTO.RotateCoordinates(temporary.ACoordinates, Theta) : new List<PointXY>();
                    CA_R = ForcesUtilityDTO.ComputeCentroid(A_Coordinates_W);
                    List<PointXY> A_Coordinates = ForcesUtilityDTO.TranslateCoordinates(A_Coordinates_W, CA_R);
                    Limits = ForcesUtilityDTO.ComputeLimits(A_Coordinates);
                    double Nz;
                    foreach (PointXY A in A_Coordinates)
                    {
                        if (Limits["Max"].Y == 0 && Limits["Min"].Y == 0)
                        {
                            Nz = Max_T;
                        }
                        else
                        {
                            // This interpolation runs in the same direction as ResolveNEQ: an
                            // anchor at Max Y gets Min_T, and one at Min Y gets Max_T.
                            Nz = (Limits["Max"].Y - A.Y) / (Limits["Max"].Y - Limits["Min"].Y)
                                    * (Max_T - Min_T) + Min_T;
                        }

                        temporary.Nz.Add(Nz);

                        // Zero counts as tension. Force_N and Force_C add onto whatever temporary
                        // already held, and this instance's copies are overwritten with the
                        // running totals after each anchor.
                        if (Nz >= 0)
                        {
                            temporary.Force_N = temporary.Force_N + Nz;
                            this.Force_N = temporary.Force_N;
                        }
                        else
                        {
                            temporary.Force_C = temporary.Force_C + Nz;
                            this.Force_C = temporary.Force_C;
                        }

                        // Only this.Nz is unit-converted; temporary.Nz keeps the solver's units.
                        this.Nz.Add(ConvertForceToAppropriateUnits(Nz));
                    }

                    temporary.ConcreteStrain = 0;
                    this.ConcreteStrain = temporary.ConcreteStrain;
                    temporary.ConcreteStress = 0;
                    this.ConcreteStress = temporary.ConcreteStress;
                    // Stored in degrees; for example, a Theta of π/4 becomes 45.
                    temporary.NeutralAxisAngle = Theta * 180 / Math.PI;
                    temporary.CoeffA = temporary.CoeffB = 0;
                    temporary.CoeffC = 1;
                    ABC =  (0,0,1);
                }
                else
                {
                    // Forward differences: each unknown is nudged by EPS times its own size. The
                    // angle step falls back to 0.001 when that product is 0, so the divisor below
                    // is never zero for Theta.
                    double Max_TEPS = Math.Abs(Max_T * temporary.EPS);
                    double Min_TEPS = Math.Abs(Min_T * temporary.EPS);
                    double ThetaEPS = Math.Abs(Theta * temporary.EPS);
                    if (ThetaEPS == 0) ThetaEPS = 0.001;
                    double[] Forces_max_T = OnlyTension(Theta, Max_T + Max_TEPS, Min_T, temporary);
                    double[] Forces_min_T = OnlyTension(Theta, Max_T, Min_T + Min_TEPS, temporary);
                    double[] Forces_theta = OnlyTension(Theta + ThetaEPS, Max_T, Min_T, temporary);
                    // Row k holds the derivatives of the three residuals with respect to unknown
                    // k, in the order Theta, Max_T, Min_T. The transpose below turns this into the
                    // usual Jacobian with one row per residual. Inverse times Deltas is then the
                    // Newton step, which is subtracted from each unknown in that same order.
                    double[,] Jacobian =
                    {
                        {
                            (Forces_theta[0] - DEL_T) / ThetaEPS,
                            (Forces_theta[1] - DEL_X) / ThetaEPS,
                            (Forces_theta[2] - DEL_Y) / ThetaEPS
                        },
                        {
                            (Forces_max_T[0] - DEL_T) / Max_TEPS,
                            (Forces_max_T[1] - DEL_X) / Max_TEPS,
                            (Forces_max_T[2] - DEL_Y) / Max_TEPS
                        },
                        {
                            (Forces_min_T[0] - DEL_T) / Min_TEPS,
                            (Forces_min_T[1] - DEL_X) / Min_TEPS,
                            (Forces_min_T[2] - DEL_Y) / Min_TEPS
                        }
                    };
                    double[,] Deltas =
                    {
                        { DEL_T },
                        { DEL_X},
                        { DEL_Y}
                    };
                    // A null inverse is treated as a singular system. CanResolve is cleared, and
                    // the loop ends without a solution.
                    double[,] Inverse_Jacobian = Matrix.Inverse(Matrix.Transpose(Jacobian));
                    if (Inverse_Jacobian != null)
                    {
                        double[,] Solution = Matrix.Product(Inverse_Jacobian, Deltas);
                        Theta = Theta - Solution[0, 0];
                        Max_T = Max_T - Solution[1, 0];
                        Min_T = Min_T - Solution[2, 0];
                    }
                    else
                    {
                        temporary.CanResolve = false;
                    }
                }
            }
        }
        /// <summary>
        /// A tension-only variant that keeps both end forces positive and also requires the force,
        /// extended linearly, to stay non-negative out to the plate edges. It starts from the
        /// elastic distribution about the rotated anchor centroid. If Min_T starts negative, the
        /// start is lifted so that Min_T is 1. Newton steps that push an end force below zero are
        /// pulled back by halving. On success it labels the result "Case 2A", fills both Nz lists,
        /// puts the total into Force_N and sets Force_C to 0.
        /// </summary>
        private void ComputeCase2A(Temporary temporary)
        {
            // Define a CancellationTokenSource with a timeout of 10 seconds
            CancellationToken cancellationToken = new CancellationTokenSource(TimeSpan.FromSeconds(10)).Token;

            bool isBreak = false;
            double Mxx = Math.Round(temporary.Mxx + temporary.Nzz * temporary.ACentroid.Y, 12);
            double Myy = Math.Round(temporary.Myy - temporary.Nzz * temporary.ACentroid.X, 12);
            double Theta = ForcesUtilityDTO.ComputeTheta(Mxx, Myy);

            List<PointXY> A_Coordinates_R = (temporary.ACoordinates != null) ? ForcesUtilityDTO.RotateCoordinates(temporary.ACoordinates, Theta) : new List<PointXY>();
            PointXY CA_R = ForcesUtilityDTO.ComputeCentroid(A_Coordinates_R);
            PointXY IA_R = ForcesUtilityDTO.ComputeInertias(A_Coordinates_R, CA_R);

            Dictionary<string, PointXY> Limits = ForcesUtilityDTO.ComputeLimits(A_Coordinates_R);
            // TranslateMoments, given Nzz and CA_R, moves the rotated moments to the rotated
            // anchor centroid. Temp is therefore the force gradient about that point.
            PointXY Moments_T = ForcesUtilityDTO.TranslateMoments(ForcesUtilityDTO.RotateMoments(temporary.Mxx, temporary.Myy, Theta), temporary.Nzz, CA_R);

            double Temp;
            if (IA_R.X == 0)
                Temp = 0;
            else
                Temp = Moments_T.X / IA_R.X;

            double Max_T = -temporary.Nzz / temporary.ACoordinates.Count - Temp * Limits["Max"].Y;
            double Min_T = -temporary.Nzz / temporary.ACoordinates.Count - Temp * Limits["Min"].Y;
            // A negative Min_T is raised to 1 and the difference is taken off Max_T, which keeps
            // the total the same. For example, Max_T 10 and Min_T −3 become 6 and 1, both summing
            // to 7.
            if (Min_T < 0)
            {
                Max_T = Max_T + Min_T - 1;
                Min_T = 1;
            }

            // TT is the smaller end force, and the loop stops once it is 0.01 or less. TT is only
            // recomputed after a Newton step, so a start already at or below 0.01 skips the solver
            // entirely.
            double TT = Math.Min(Max_T, Min_T);
            while (TT > .01 && !temporary.IsResolved && temporary.CanResolve && !isBreak && !cancellationToken.IsCancellationRequested)
            {
                double[] Forces = OnlyTension(Theta, Max_T, Min_T, temporary);
                double DEL_T = Forces[0];
                double DEL_X = Forces[1];
                double DEL_Y = Forces[2];
                if (Math.Abs(DEL_T) <= temporary.Tolerance && Math.Abs(DEL_X) <= temporary.Tolerance && Math.Abs(DEL_Y) <= temporary.Tolerance)
                {
                    temporary.IsResolved = true;
                    temporary.IsNonZero = true;
                    temporary.MethodID = "Case 2A";

                    A_Coordinates_R = (temporary.ACoordinates != null) ? ForcesUtilityDTO.RotateCoordinates(temporary.ACoordinates, Theta) : new List<PointXY>();
                    CA_R = ForcesUtilityDTO.ComputeCentroid(A_Coordinates_R);
                    List<PointXY> A_Coordinates = ForcesUtilityDTO.TranslateCoordinates(A_Coordinates_R, CA_R);
                    Limits = ForcesUtilityDTO.ComputeLimits(A_Coordinates);

                    double Nz;
                    foreach (PointXY A in A_Coordinates)
                    {
                        if (Limits["Max"].Y == 0 && Limits["Min"].Y == 0)
                        {
                            Nz = Max_T;
                        }
                        else
                        {
                            Nz = (Limits["Max"].Y - A.Y) / (Limits["Max"].Y - Limits["Min"].Y)
                                    * (Max_T - Min_T) + Min_T;
                        }

                        // Every anchor force goes into Force_N, since the end forces here were
                        // kept positive.
                        temporary.Force_N = temporary.Force_N + (Nz);
                        this.Force_N = temporary.Force_N;
                        temporary.Nz.Add(Nz);
                        this.Nz.Add(ConvertForceToAppropriateUnits(Nz));
                    }
                    temporary.Force_C = 0;
                    this.Force_C = temporary.Force_C;
                    temporary.ConcreteStrain = 0;
                    this.ConcreteStrain = temporary.ConcreteStrain;
                    temporary.ConcreteStress = 0;
                    this.ConcreteStress = temporary.ConcreteStress;
                    temporary.NeutralAxisAngle = Theta * 180 / Math.PI;
                    temporary.CoeffA = temporary.CoeffB = 0;
                    temporary.CoeffC = 1;
                    ABC = (0, 0, 1);
                    // Limits are taken again from the rotated but unshifted anchors, in the same
                    // frame as the rotated plate corners. U1 is the force gradient per unit Y, and
                    // Xmin and Xmax extend the distribution to the plate's top and bottom edges.
                    // For example, Max_T 10, Min_T 2 and anchor Y from −5 to 5 give U1 0.8. A
                    // plate top at 8 then gives Xmin = 2 − 0.8·3 = −0.4, and the solution is
                    // rejected.
                    Limits = ForcesUtilityDTO.ComputeLimits(A_Coordinates_R);
                    List<PointXY> B_Coordinates = (temporary.BCoordinates != null) ? ForcesUtilityDTO.RotateCoordinates(temporary.BCoordinates, Theta) : new List<PointXY>();
                    Dictionary<string, PointXY> B_Limits = ForcesUtilityDTO.ComputeLimits(B_Coordinates);
                    double B_Max = 0;
                    double B_Min = 0;
                    // A Temporary without plate corners leaves B_Max and B_Min at 0.
                    if (B_Coordinates.Count != 0)
                    {
                        B_Max = B_Limits["Max"].Y;
                        B_Min = B_Limits["Min"].Y;
                    }
                    double U1;
                    if (Limits["Max"].Y == 0 && Limits["Min"].Y == 0)
                    {
                        U1 = 0;
                    }
                    else
                    {
                        U1 = (Max_T - Min_T) / (Limits["Max"].Y - Limits["Min"].Y);
                    }
                    double Xmin = Min_T - U1 * (B_Max - Limits["Max"].Y);
                    double Xmax = Max_T - U1 * (B_Min - Limits["Min"].Y);
                    if (Math.Min(Xmax, Xmin) < 0)
                    {
                        // The solution is rejected and the anchor forces it appended are removed.
                        // The loop ends through isBreak.
                        temporary.IsResolved = false;
                        temporary.Nz.RemoveRange(temporary.Nz.Count - A_Coordinates.Count, A_Coordinates.Count);
                        this.Nz.RemoveRange(this.Nz.Count - A_Coordinates.Count, A_Coordinates.Count);
                        isBreak = true;
                    }
                }
                else
                {
                    // Same finite-difference scheme as in Case 1, except that the angle step falls
                    // back to 0.001 only when Theta itself is exactly 0.
                    double Max_TEPS = Math.Abs(Max_T * temporary.EPS);
                    double Min_TEPS = Math.Abs(Min_T * temporary.EPS);
                    double ThetaEPS = Math.Abs(Theta * temporary.EPS);
                    if (Theta == 0) ThetaEPS = 0.001;
                    double[] Forces_theta = OnlyTension(Theta + ThetaEPS, Max_T, Min_T, temporary);
                    double[] Forces_max_T = OnlyTension(Theta, Max_T + Max_TEPS, Min_T, temporary);
                    double[] Forces_min_T = OnlyTension(Theta, Max_T, Min_T + Min_TEPS, temporary);
                    double[,] Jacobian =
                    {
            { (Forces_theta[0] - DEL_T) / ThetaEPS, (Forces_theta[1] - DEL_X) / ThetaEPS, (Forces_theta[2] - DEL_Y) / ThetaEPS },
            { (Forces_max_T[0] - DEL_T) / Max_TEPS, (Forces_max_T[1] - DEL_X) / Max_TEPS, (Forces_max_T[2] - DEL_Y) / Max_TEPS },
            { (Forces_min_T[0] - DEL_T) / Min_TEPS, (Forces_min_T[1] - DEL_X) / Min_TEPS, (Forces_min_T[2] - DEL_Y) / Min_TEPS }
                        };

                    double[,] Deltas =
                    {
            { DEL_T }, { DEL_X }, { DEL_Y }
                        };

                    double[,] Inverse_Jacobian = Matrix.Inverse(Matrix.Transpose(Jacobian));

                    if (Inverse_Jacobian != null)
                    {
                        double[,] Solution = Matrix.Product(Inverse_Jacobian, Deltas);

                        Theta -= Solution[0, 0];
                        Max_T -= Solution[1, 0];
                        Min_T -= Solution[2, 0];
                        TT = Math.Min(Max_T, Min_T);
                        // Each pass adds back half of the correction still applied, so after k
                        // passes the step in use is Solution/2^k. A correction of 8 becomes 4,
                        // then 2, then 1. Halving stops once both end forces are non-negative, or
                        // after 99 passes.
                        int LoopCounter = 1;
                        while (TT < 0)
                        {
                            if (LoopCounter >= 100)
                            {
                                break;
                            }

                            // The corrections are added back with the same pairings as the Newton
                            // update above (Theta from row 0, Max_T from row 1, Min_T from row 2).
                            Theta += (Solution[0, 0] / Math.Pow(2, LoopCounter - 1)) - (Solution[0, 0] / Math.Pow(2, LoopCounter));
                            Max_T += (Solution[1, 0] / Math.Pow(2, LoopCounter - 1)) - (Solution[1, 0] / Math.Pow(2, LoopCounter));
                            Min_T += (Solution[2, 0] / Math.Pow(2, LoopCounter - 1)) - (Solution[2, 0] / Math.Pow(2, LoopCounter));

                            TT = Math.Min(Max_T, Min_T);
                            LoopCounter++;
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
        /// Searches for a state with a compression block under the plate and tension in the
        /// anchors. The unknowns are the peak concrete stress, Theta and the block depth, and
        /// SumForces gives the residuals. An outer loop raises the trial stress by 2% of
        /// MemberStrength each pass, and a middle loop tries starting depths in steps of 5% of the
        /// plate depth. From each start at most 20 Newton steps run. The stress loop has no upper
        /// limit of its own, so only a solution, CanResolve or the 10 s token ends the search.
        /// </summary>
        private void ComputeCase2B(Temporary temporary)
        {
            // Define a CancellationTokenSource with a timeout of 10 seconds
            CancellationToken cancellationToken = new CancellationTokenSource(TimeSpan.FromSeconds(10)).Token;

            double Mxx = Math.Round(temporary.Mxx + temporary.Nzz * temporary.ACentroid.Y, 12);
            double Myy = Math.Round(temporary.Myy - temporary.Nzz * temporary.ACentroid.X, 12);
            double Theta = ForcesUtilityDTO.ComputeTheta(Mxx, Myy);

            // Max_C is the plate depth measured along the rotated Y at the starting angle. It
            // stays fixed even as the Newton steps change Theta.
            Dictionary<string, PointXY> Limits = ForcesUtilityDTO.ComputeLimits(ForcesUtilityDTO.RotateCoordinates(temporary.BCoordinates, Theta));
            double Max_Y = Limits["Max"].Y;
            double Min_Y = Limits["Min"].Y;
            double Max_C = Max_Y - Min_Y;

            double Stress_C = 0;
            while (!temporary.IsResolved && temporary.CanResolve && !cancellationToken.IsCancellationRequested)
            {
                Stress_C += .02 * temporary.MemberStrength;
                double Max_T = 0;
                double Max_Offset = .05 * Max_C;
                while (!temporary.IsResolved && temporary.CanResolve && Max_T < Max_C && !cancellationToken.IsCancellationRequested)
                {
                    Max_T += Max_Offset;
                    double Length_T = Max_T;
                    double Stress_T = Stress_C;
                    int LoopCounter = 0;
                    // A start is abandoned once the stress drops to 0 or below, the depth leaves
                    // [0, Max_C), or 20 steps have run.
                    while (!temporary.IsResolved && temporary.CanResolve 
                        && Stress_T > 0 && LoopCounter < 20 && Length_T >= 0 
                        && Length_T < Max_C && !cancellationToken.IsCancellationRequested)
                    {
                        LoopCounter++;
                        double[] Forces = SumForces(Theta, Stress_T, Length_T, temporary);
                        if (Math.Abs(Forces[0]) <= temporary.Tolerance 
                            && Math.Abs(Forces[1]) <= temporary.Tolerance 
                            && Math.Abs(Forces[2]) <= temporary.Tolerance)
                        {
                            temporary.IsResolved = true;
                            temporary.IsNonZero = true;
                            temporary.MethodID = "Case 2B";
                            // Tmax returns the anchor tensions as positive values and also appends
                            // their converted values to this.Nz. Cmax gives the compression-block
                            // resultant. The strain is stress over E_Concrete times 1000. For
                            // example, 3000 over about 4.35e6 (30 GPa in psi from SetConstants)
                            // gives about 0.69.
                            temporary.Nz = Tmax(Theta, Stress_T, Length_T, temporary);
                            temporary.Force_C = Cmax(Theta, Stress_T, Length_T, temporary);
                            this.Force_C = temporary.Force_C;
                            temporary.ConcreteStrain = Stress_T / temporary.E_Concrete * 1000;
                            this.ConcreteStrain = temporary.ConcreteStrain;
                            temporary.ConcreteStress = Stress_T;
                            this.ConcreteStress = temporary.ConcreteStress;
                            temporary.Force_N = temporary.Nz.Sum();
                            this.Force_N = temporary.Force_N;

                            // Each anchor position goes from inches to millimetres. Its force
                            // becomes a stress in newtons per square millimetre over AreaSteelN,
                            // divided by ModularRatio. The anchor with the largest value is
                            // passed, together with the solved angle and depth, to
                            // ComputeNeutralAxis. First throws InvalidOperationException when
                            // there are no anchors.
                            List<PointXYZ> T_Points = new List<PointXYZ>();
                            for (int i = 0; i < temporary.ACoordinates.Count; i++)
                            {
                                T_Points.Add(new PointXYZ(Length.FromInches(temporary.ACoordinates[i].X).Millimeters, Length.FromInches(temporary.ACoordinates[i].Y).Millimeters, (Force.FromPoundsForce(temporary.Nz[i]).Newtons / Area.FromSquareInches(temporary.AreaSteelN).SquareMillimeters) / temporary.ModularRatio));
                            }
                            PointXYZ N = T_Points.OrderByDescending(P => P.Z).First();
                            var (A, B, C) = ForcesUtilityDTO.ComputeNeutralAxis(temporary.BCoordinates, Theta, Length_T, temporary.ModularRatio, N);
                            (temporary.CoeffA, temporary.CoeffB, temporary.CoeffC) = (A, B, C);
                            ABC=(A,B,C);
                        }
                        else
                        {
                            // The unknowns here are ordered Stress, Theta, Length. The Jacobian
                            // rows and the subtraction of Solution rows 0, 1 and 2 follow that
                            // order.
                            double Stress_C_EPS = Math.Abs(Stress_T * temporary.EPS);
                            double Length_EPS = Math.Abs(Length_T * temporary.EPS);
                            double Theta_EPS = Math.Abs(Theta * temporary.EPS);

                            if (Theta == 0) Theta_EPS = 0.001;

                            double[] Forces_Stress_C = SumForces(Theta, Stress_T + Stress_C_EPS, Length_T, temporary);
                            double[] Forces_Theta = SumForces(Theta + Theta_EPS, Stress_T, Length_T, temporary);
                            double[] Forces_Length = SumForces(Theta, Stress_T, Length_T + Length_EPS, temporary);

                            double[,] Jacobian =
                            {
                                { (Forces_Stress_C[0] - Forces[0]) / Stress_C_EPS, (Forces_Stress_C[1] - Forces[1]) / Stress_C_EPS, (Forces_Stress_C[2] - Forces[2]) / Stress_C_EPS },
                                { (Forces_Theta[0] - Forces[0]) / Theta_EPS, (Forces_Theta[1] - Forces[1]) / Theta_EPS, (Forces_Theta[2] - Forces[2]) / Theta_EPS },
                                { (Forces_Length[0] - Forces[0]) / Length_EPS, (Forces_Length[1] - Forces[1]) / Length_EPS, (Forces_Length[2] - Forces[2]) / Length_EPS }
                            };

                            double[,] Deltas =
                            {
                                { Forces[0] },
                                { Forces[1] },
                                { Forces[2] }
                            };

                            double[,] Inverse_Jacobian = Matrix.Inverse(Matrix.Transpose(Jacobian));
                            if (Inverse_Jacobian != null)
                            {
                                double[,] Solution = Matrix.Product(Inverse_Jacobian, Deltas);
                                Stress_T -= Solution[0, 0];
                                Theta -= Solution[1, 0];
                                Length_T -= Solution[2, 0];

                                // Halving as in Case 2A, but only while the stress is negative and
                                // for at most 1023 passes. Angle and depth are pulled back by the
                                // same fraction.
                                int LoopExitCounter = 1;
                                while (Stress_T < 0)
                                {
                                    if (LoopExitCounter >= 1024)
                                    {
                                        break;
                                    }

                                    Stress_T += Solution[0, 0] / Math.Pow(2, LoopExitCounter - 1) - Solution[0, 0] / Math.Pow(2, LoopExitCounter);
                                    Theta += Solution[1, 0] / Math.Pow(2, LoopExitCounter - 1) - Solution[1, 0] / Math.Pow(2, LoopExitCounter);
                                    Length_T += Solution[2, 0] / Math.Pow(2, LoopExitCounter - 1) - Solution[2, 0] / Math.Pow(2, LoopExitCounter);
                                    LoopExitCounter++;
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
        /// Sweeps the neutral-axis angle instead of starting from the moment angle. It begins at
        /// the lower bound of the range that holds the moment direction and steps down by 0.1 rad
        /// each round. For each angle the trial stress rises from 0 in steps of 2% of
        /// MemberStrength until it reaches MemberStrength. Each stress tries depths of 5%, 10% and
        /// so on of the plate depth, with up to 20 Newton steps on SumForces from each start. The
        /// sweep ends on a solution or when the token cancels. CanResolve is cleared on failure but
        /// is not one of these loop conditions.
        /// </summary>
        private void ComputeCase2C(Temporary temporary)
        {
            // Define a CancellationTokenSource with a timeout of 10 seconds
            CancellationToken cancellationToken = new CancellationTokenSource(TimeSpan.FromSeconds(10)).Token;

            double Mxx = Math.Round(temporary.Mxx + temporary.Nzz * temporary.ACentroid.Y, 12);
            double Myy = Math.Round(temporary.Myy - temporary.Nzz * temporary.ACentroid.X, 12);
            double Theta_M = ForcesUtilityDTO.ComputeTheta(Mxx, Myy);

            // Brings the angle into [0, 2π) so the range tests below cover every direction. For
            // example, −π/4 becomes 7π/4.
            if (Theta_M < 0)
                Theta_M = Theta_M + 2 * Math.PI;

            double Theta_0 = 0;

            // Theta_0 is the lower bound of whichever of the four ranges holds Theta_M. For
            // example, Theta_M 2.0 lies between π/2 and π, so Theta_0 is π/2.
            if (Theta_M >= 0 && Theta_M < Math.PI / 2)
            {
                Theta_0 = 0;
            }
            else if (Theta_M >= Math.PI / 2 && Theta_M < Math.PI)
            {
                Theta_0 = Math.PI / 2;
            }
            else if (Theta_M >= Math.PI && Theta_M < 4.71238898038469)
            {
                Theta_0 = Math.PI;
            }
            else if (Theta_M >= 4.71238898038469 && Theta_M < 2 * Math.PI)
            {
                Theta_0 = 4.71238898038469;
            }

            double Theta_C = 0;
            double counter = -1;

            bool nextAngle = true;
            while (nextAngle)
            {
                nextAngle = false;
                counter += 1;
                // Round 0 uses Theta_0 itself, and round k uses Theta_0 − 0.1·k; round 3 from π/2
                // tries π/2 − 0.3. The number of rounds has no limit.
                if (counter == 0)
                {
                    Theta_C = Theta_0;
                }
                else
                {
                    Theta_C = Theta_0 - .1 * counter;
                }

                // The stress starts at −2% so that the first increment below brings it to exactly
                // 0.
                double Stress_T = -.02 * temporary.MemberStrength;
                bool nextStress = true;
                while (nextStress)
                {
                    nextStress = false;
                    double Theta = Theta_C;
                    Dictionary<string, PointXY> Limits = ForcesUtilityDTO.ComputeLimits(ForcesUtilityDTO.RotateCoordinates(temporary.BCoordinates, Theta));

                    double Max_Y = Limits["Max"].Y;
                    double Min_Y = Limits["Min"].Y;
                    double Max_C = Max_Y - Min_Y;
                    Stress_T += .02 * temporary.MemberStrength;

                    // Once the stress reaches MemberStrength, this angle is done and the next
                    // round begins.
                    if (Stress_T >= temporary.MemberStrength)
                    {
                        nextAngle = true;
                        break;
                    }

                    // Max_T starts at the trial stress and gets 2% of MemberStrength added before
                    // use. The Newton starts for this stress therefore use Stress_T +
                    // 0.02·MemberStrength as the compressive stress.
                    double Max_T = Stress_T;
                    double Length = 0;
                    double LengthCounter = 0;

                    while (!temporary.IsResolved && !cancellationToken.IsCancellationRequested && !nextStress)
                    {
                        // After a full sweep of depths, Length has reached Max_C, so this test
                        // moves on to the next stress.
                        if (Length >= Max_C)
                        {
                            nextStress = true;
                            break;
                        }

                        Max_T += .02 * temporary.MemberStrength;
                        double Max_Length = 0;
                        Length = 0;
                        LengthCounter = 0;

                        while (!temporary.IsResolved && Length < Max_C && !cancellationToken.IsCancellationRequested && !nextStress)
                        {
                            LengthCounter += 1;
                            // Max_Length stays 0, so the trial depths are 5%, 10% and so on of
                            // Max_C. For example, Max_C 200 gives 10, 20 and so on up to 200.
                            Length = Max_Length + .05 * Max_C * LengthCounter;
                            double Length_C = Length;
                            double Stress_C = Max_T;
                            int LoopCounter = 0;

                            while (!temporary.IsResolved && Stress_C > 0 && LoopCounter < 20 && Length_C > 0 && !cancellationToken.IsCancellationRequested && !nextStress)
                            {
                                LoopCounter++;
                                double[] Forces = SumForces(Theta, Stress_C, Length_C, temporary);

                                if (Math.Abs(Forces[0]) <= temporary.Tolerance && 
                                    Math.Abs(Forces[1]) <= temporary.Tolerance && 
                                    Math.Abs(Forces[2]) <= temporary.Tolerance)
                                {
                                    temporary.IsResolved = true;
                                    temporary.IsNonZero = true;
                                    temporary.MethodID = "Case 2C";
                                    temporary.Nz = Tmax(Theta, Stress_C, Length_C, temporary);
                                    temporary.Force_C = Cmax(Theta, Stress_C, Length_C, temporary);
                                    this.Force_C = temporary.Force_C;
                                    temporary.ConcreteStrain = Stress_C / temporary.E_Concrete * 1000;
                                    this.ConcreteStrain = temporary.ConcreteStrain;
                                    temporary.ConcreteStress = Stress_C;
                                    this.ConcreteStress = temporary.ConcreteStress;
                                    temporary.Force_N = temporary.Nz.Sum();
                                    this.Force_N = temporary.Force_N;

                                    List<PointXYZ> T_Points = new List<PointXYZ>();
                                    for (int i = 0; i < temporary.ACoordinates.Count; i++)
                                    {
                                        T_Points.Add(new PointXYZ(UnitsNet.Length.FromInches(temporary.ACoordinates[i].X).Millimeters, UnitsNet.Length.FromInches(temporary.ACoordinates[i].Y).Millimeters, (UnitsNet.Force.FromPoundsForce(temporary.Nz[i]).Newtons / UnitsNet.Area.FromSquareInches(temporary.AreaSteelN).SquareMillimeters) / temporary.ModularRatio));
                                    }
                                    PointXYZ N = T_Points.OrderByDescending(P => P.Z).First();
                                    var Neutral_Axis = ForcesUtilityDTO.ComputeNeutralAxis(temporary.BCoordinates, Theta, Length_C, temporary.ModularRatio, N);
                                    temporary.CoeffA = Neutral_Axis.A;
                                    temporary.CoeffB = Neutral_Axis.B;
                                    temporary.CoeffC = Neutral_Axis.C;
                                    ABC = (Neutral_Axis.A, Neutral_Axis.B, Neutral_Axis.C);
                                }
                                else
                                {
                                    double Stress_C_EPS = Math.Abs(Stress_C * temporary.EPS);
                                    double Length_EPS = Math.Abs(Length_C * temporary.EPS);
                                    double Theta_EPS = Math.Abs(Theta * temporary.EPS);
                                    if (Theta == 0) Theta_EPS = 0.001;

                                    double[] Forces_Stress_C = SumForces(Theta, Stress_C + Stress_C_EPS, Length_C, temporary);
                                    double[] Forces_Theta = SumForces(Theta + Theta_EPS, Stress_C, Length_C, temporary);
                                    double[] Forces_Length = SumForces(Theta, Stress_C, Length_C + Length_EPS, temporary);

                                    double[,] Jacobian =
                                    {
                                    { (Forces_Stress_C[0] - Forces[0]) / Stress_C_EPS, (Forces_Stress_C[1] - Forces[1]) / Stress_C_EPS, (Forces_Stress_C[2] - Forces[2]) / Stress_C_EPS },
                                    { (Forces_Theta[0] - Forces[0]) / Theta_EPS, (Forces_Theta[1] - Forces[1]) / Theta_EPS, (Forces_Theta[2] - Forces[2]) / Theta_EPS },
                                    { (Forces_Length[0] - Forces[0]) / Length_EPS, (Forces_Length[1] - Forces[1]) / Length_EPS, (Forces_Length[2] - Forces[2]) / Length_EPS }
                                };

                                    double[,] Deltas =
                                    {
                                    { Forces[0] },
                                    { Forces[1] },
                                    { Forces[2] }
                                };

                                    double[,] Inverse_Jacobian = Matrix.Inverse(Matrix.Transpose(Jacobian));

                                    // A singular Jacobian clears CanResolve and abandons this
                                    // stress level. So does a step that cannot be halved back to a
                                    // non-negative stress within 1023 passes.
                                    if (Inverse_Jacobian == null)
                                    {
                                        temporary.CanResolve = false;
                                        nextStress = true;
                                    }
                                    else
                                    {
                                        double[,] Solution = Matrix.Product(Inverse_Jacobian, Deltas);
                                        Stress_C -= Solution[0, 0];
                                        Theta -= Solution[1, 0];
                                        Length_C -= Solution[2, 0];

                                        int LoopExitCounter = 1;
                                        while (Stress_C < 0)
                                        {
                                            if (LoopExitCounter >= 1024)
                                            {
                                                nextStress = true;
                                                break;
                                            }

                                            Stress_C += Solution[0, 0] / Math.Pow(2, LoopExitCounter - 1) - Solution[0, 0] / Math.Pow(2, LoopExitCounter);
                                            Theta += Solution[1, 0] / Math.Pow(2, LoopExitCounter - 1) - Solution[1, 0] / Math.Pow(2, LoopExitCounter);
                                            Length_C += Solution[2, 0] / Math.Pow(2, LoopExitCounter - 1) - Solution[2, 0] / Math.Pow(2, LoopExitCounter);
                                            LoopExitCounter += 1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the same nested search as Case 2B: stress steps of 2% of MemberStrength, depth
        /// steps of 5% of the plate depth, and up to 20 Newton steps on SumForces per start. It
        /// differs in four ways. The starting angle comes from the raw Mxx and Myy, with no
        /// centroid correction. Only residuals strictly below Tolerance are accepted. The
        /// neutral-axis angle is also recorded in degrees. CanResolve is cleared when halving
        /// cannot make the stress non-negative.
        /// </summary>
        private void ComputeCase3(Temporary temporary)
        {
            // Define a CancellationTokenSource with a timeout of 10 seconds
            CancellationToken cancellationToken = new CancellationTokenSource(TimeSpan.FromSeconds(10)).Token;
            double Theta = ForcesUtilityDTO.ComputeTheta(temporary.Mxx, temporary.Myy);
            Dictionary<string, PointXY> Limits = ForcesUtilityDTO.ComputeLimits(ForcesUtilityDTO.RotateCoordinates(temporary.BCoordinates, Theta));
            double Max_Y = Limits["Max"].Y;
            double Min_Y = Limits["Min"].Y;
            double Max_C = Max_Y - Min_Y;

            double Stress_C = 0;
            while (!temporary.IsResolved && temporary.CanResolve && !cancellationToken.IsCancellationRequested)
            {
                Stress_C += .02 * temporary.MemberStrength;
                double Max_T = 0;
                double Max_Offset = 0;

                while (!temporary.IsResolved && temporary.CanResolve && Max_T < Max_C && !cancellationToken.IsCancellationRequested)
                {
                    Max_Offset += 1;
                    Max_T = .05 * Max_C * Max_Offset;
                    double Length_T = Max_T;
                    double Stress_T = Stress_C;
                    int LoopCounter = 0;

                    while (!temporary.IsResolved && temporary.CanResolve 
                        && Stress_T > 0 && Length_T >= 0 && LoopCounter < 20 
                        && !cancellationToken.IsCancellationRequested)
                    {
                        LoopCounter++;   
                        double[] Forces = SumForces(Theta, Stress_T, Length_T, temporary);

                        if (Math.Abs(Forces[0]) < temporary.Tolerance && 
                            Math.Abs(Forces[1]) < temporary.Tolerance && 
                            Math.Abs(Forces[2]) < temporary.Tolerance)
                        {
                            temporary.IsResolved = true;
                            temporary.IsNonZero = true;
                            temporary.MethodID = "Case 3";
                            temporary.Nz = Tmax(Theta, Stress_T, Length_T, temporary);
                            temporary.Force_N = temporary.Nz.Sum();
                            this.Force_N = temporary.Force_N;
                            temporary.Force_C = Cmax(Theta, Stress_T, Length_T, temporary);
                            this.Force_C = temporary.Force_C;
                            temporary.ConcreteStrain = Stress_T / temporary.E_Concrete * 1000;
                            this.ConcreteStrain = temporary.ConcreteStrain;
                            temporary.ConcreteStress = Stress_T;
                            this.ConcreteStress = temporary.ConcreteStress;
                            temporary.NeutralAxisAngle = Theta * 180 / Math.PI;

                            List<PointXYZ> T_Points = new List<PointXYZ>();
                            for (int i = 0; i < temporary.ACoordinates.Count; i++)
                            {
                                T_Points.Add(new PointXYZ(Length.FromInches(temporary.ACoordinates[i].X).Millimeters, Length.FromInches(temporary.ACoordinates[i].Y).Millimeters, (Force.FromPoundsForce(temporary.Nz[i]).Newtons / Area.FromSquareInches(temporary.AreaSteelN).SquareMillimeters) / temporary.ModularRatio));
                            }
                            PointXYZ N = T_Points.OrderByDescending(P => P.Z).First();
                            var Neutral_Axis = ForcesUtilityDTO.ComputeNeutralAxis(temporary.BCoordinates, Theta, Length_T, temporary.ModularRatio, N);
                            temporary.CoeffA = Neutral_Axis.A;
                            temporary.CoeffB = Neutral_Axis.B;
                            temporary.CoeffC = Neutral_Axis.C;
                            ABC = (Neutral_Axis.A, Neutral_Axis.B, Neutral_Axis.C);
                        }
                        else
                        {
                            double Stress_T_EPS = Math.Abs(Stress_T * temporary.EPS);
                            double Length_EPS = Math.Abs(Length_T * temporary.EPS);
                            double Theta_EPS = Math.Abs(Theta * temporary.EPS);
                            if (Theta == 0) Theta_EPS = 0.001;
                            double[] Forces_Stress_T = SumForces(Theta, Stress_T + Stress_T_EPS, Length_T, temporary);
                            double[] Forces_Theta = SumForces(Theta + Theta_EPS, Stress_T, Length_T, temporary);
                            double[] Forces_Length = SumForces(Theta, Stress_T, Length_T + Length_EPS, temporary);

                            double[,] Jacobian =
                            {
                                { (Forces_Stress_T[0] - Forces[0]) / Stress_T_EPS, (Forces_Stress_T[1] - Forces[1]) / Stress_T_EPS, (Forces_Stress_T[2] - Forces[2]) / Stress_T_EPS },
                                { (Forces_Theta[0] - Forces[0]) / Theta_EPS, (Forces_Theta[1] - Forces[1]) / Theta_EPS, (Forces_Theta[2] - Forces[2]) / Theta_EPS },
                                { (Forces_Length[0] - Forces[0]) / Length_EPS, (Forces_Length[1] - Forces[1]) / Length_EPS, (Forces_Length[2] - Forces[2]) / Length_EPS }
                            };

                            double[,] Deltas =
                            {
                                { Forces[0] },
                                { Forces[1] },
                                { Forces[2] }
                            };

                            double[,] Inverse_Jacobian = Matrix.Inverse(Matrix.Transpose(Jacobian));
                            
                            if (Inverse_Jacobian != null)
                            {
                                double[,] Solution = Matrix.Product(Inverse_Jacobian, Deltas);
                                Stress_T -= Solution[0, 0];
                                Theta -= Solution[1, 0];
                                Length_T -= Solution[2, 0];
                                int LoopExitCounter = 1;
                                while (Stress_T < 0)
                                {
                                    if (LoopExitCounter >= 1024)
                                    {
                                        break;
                                    }

                                    Stress_T += Solution[0, 0] / Math.Pow(2, LoopExitCounter - 1) - Solution[0, 0] / Math.Pow(2, LoopExitCounter);
                                    Theta += Solution[1, 0] / Math.Pow(2, LoopExitCounter - 1) - Solution[1, 0] / Math.Pow(2, LoopExitCounter);
                                    Length_T += Solution[2, 0] / Math.Pow(2, LoopExitCounter - 1) - Solution[2, 0] / Math.Pow(2, LoopExitCounter);
                                    LoopExitCounter++;
                                }
                                if (Stress_T < 0)
                                {
                                    temporary.CanResolve = false;
                                }
                            }
                            else
                            {
                                temporary.CanResolve = false; // Invalid Matrix cannot be resolved.
                            }
                        }
                    }
                    // After each start Max_T takes the last Newton depth, which only affects the
                    // middle loop's exit test against Max_C. The next start recomputes Max_T from
                    // Max_Offset.
                    Max_T = Length_T;
                }
            }
        }

        /// <summary>
        /// Handles a fully compressed plate with no anchor force. One zero per anchor is appended
        /// to both Nz lists, and the whole axial load becomes a uniform concrete stress −Nzz/BArea.
        /// For example, Nzz −1000 over BArea 100 gives stress 10 and Force_C 1000. The moments are
        /// not used, and a BArea of 0 gives an infinite stress rather than an exception.
        /// </summary>
        private void ComputeCase4(Temporary temporary)
        {
            temporary.IsResolved = true;
            temporary.IsNonZero = false;
            temporary.MethodID = "Case 4";

            // Set resolved force values.
            foreach (var coordinate in temporary.ACoordinates)
            {
                temporary.Nz.Add(0);
                Nz.Add(0);
            }

            double stressC = -temporary.Nzz / temporary.BArea;
            temporary.ConcreteStrain = stressC / temporary.E_Concrete * 1000;
            this.ConcreteStrain = temporary.ConcreteStrain;
            temporary.ConcreteStress = stressC;
            this.ConcreteStress = temporary.ConcreteStress;
            temporary.Force_N = 0;
            this.Force_N = temporary.Force_N;
            temporary.Force_C = -temporary.Nzz;
            this.Force_C = temporary.Force_C;
            temporary.CoeffA = temporary.CoeffB = 0;
            temporary.CoeffC = 1;
        }

        /// <summary>
        /// Chooses between full and partial plate compression from an elastic check on the plate,
        /// then hands over to another case. It finds the angle S with ComputeThetaB, using the
        /// plate inertias about X and about the axis turned by 90°. At that angle it evaluates the
        /// axial stress S_C plus the bending stress |M|·y/Z at the plate's extreme rotated Y
        /// values. If the smaller result is non-negative, Case 5A runs, followed by Case 2C when
        /// this instance's IsResolved is still false. Otherwise Case 5B runs.
        /// </summary>
        private void ComputeCase5(Temporary temporary)
        {
            #region Check The Above Cases
            List<PointXY> B_Coordinates_90 = ForcesUtilityDTO.RotateCoordinates(temporary.BCoordinates, Math.PI / 2);
            double IX = ForcesUtilityDTO.ComputeMomentOfInertia(temporary.BCoordinates);
            double IY = ForcesUtilityDTO.ComputeMomentOfInertia(B_Coordinates_90);
            double FX = temporary.Myy / IY;
            double FY = -temporary.Mxx / IX;
            // The stress gradients FX = Myy/IY and FY = −Mxx/IX are passed to ComputeThetaB
            // together with the moments.
            double S = ForcesUtilityDTO.ComputeThetaB(temporary.Mxx, temporary.Myy, FX, FY);
            double S_C = temporary.Nzz / temporary.BArea;

            List<PointXY> A_Coordinates = ForcesUtilityDTO.RotateCoordinates(temporary.ACoordinates, S);
            List<PointXY> B_Coordinates = ForcesUtilityDTO.RotateCoordinates(temporary.BCoordinates, S);

            Dictionary<string, PointXY> Limits;
            // Limits is assigned twice; the plate limits from the second call are the ones used
            // below.
            Limits = ForcesUtilityDTO.ComputeLimits(A_Coordinates);
            Limits = ForcesUtilityDTO.ComputeLimits(B_Coordinates);

            double Z = ForcesUtilityDTO.ComputeMomentOfInertia(B_Coordinates);
            PointXY Moment = ForcesUtilityDTO.RotateMoments(temporary.Mxx, temporary.Myy, S);

            // S_C is Nzz over the plate area. The absolute value of the rotated moment makes
            // bending raise the stress at positive y and lower it at negative y.
            double S_max = S_C + Math.Abs(Moment.X) * Limits["Max"].Y / Z;
            double S_min = S_C + Math.Abs(Moment.X) * Limits["Min"].Y / Z;
            double SS = Math.Round(Math.Min(S_max, S_min), 12);

            double T_Stress = S_max;
            // T_Length is the depth from the top fibre at which the linear stress reaches zero, by
            // similar triangles. For example, S_max 10, S_min −5 and a depth of 30 give 10·30/15 =
            // 20.
            double T_Length = S_max * (Limits["Max"].Y - Limits["Min"].Y) / (S_max - S_min);
            #endregion

            if (SS >= 0)
            {
                ComputeCase5A(S,S_C,T_Stress,T_Length,temporary);
                if (IsResolved == false)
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
        /// Newton search for a fully compressed plate, using OnlyCompression residuals. Each pass
        /// recomputes Stress and Length from the elastic formulas at the current Theta, so of the
        /// three Newton updates only the change in Theta carries into the next pass. On success the
        /// anchors get zero force and the whole axial load goes to Force_C. CanResolve may be
        /// cleared on a failed step, but the loop goes on until it finds a solution or the token
        /// cancels.
        /// </summary>
        private void ComputeCase5A(double Theta, double CompressiveStress, double Stress, double Length, Temporary temporary)
        {
            // Define a CancellationTokenSource with a timeout of 10 seconds
            CancellationToken cancellationToken = new CancellationTokenSource(TimeSpan.FromSeconds(10)).Token;

            while (!temporary.IsResolved && Stress > 0 && Length >= 0 && !cancellationToken.IsCancellationRequested)
            {
                List<PointXY> B_Coordinates = ForcesUtilityDTO.RotateCoordinates(temporary.BCoordinates, Theta);
                double Z = ForcesUtilityDTO.ComputeMomentOfInertia(B_Coordinates);
                Dictionary<string, PointXY> Limits = ForcesUtilityDTO.ComputeLimits(B_Coordinates);

                PointXY Moment = ForcesUtilityDTO.RotateMoments(temporary.Mxx, temporary.Myy, Theta);
                double S_max = CompressiveStress + Math.Abs(Moment.X) * Limits["Max"].Y / Z;
                double S_min = CompressiveStress + Math.Abs(Moment.X) * Limits["Min"].Y / Z;
                Stress = S_max;
                Length = S_max * (Limits["Max"].Y - Limits["Min"].Y) / (S_max - S_min);

                // OnlyCompression takes Length before Stress, which is the reverse of SumForces.
                double[] Forces = OnlyCompression(Theta, Length, Stress, temporary);
                if (Math.Abs(Forces[0]) < temporary.Tolerance && 
                    Math.Abs(Forces[1]) < temporary.Tolerance &&
                    Math.Abs(Forces[2]) < temporary.Tolerance)
                {
                    temporary.IsResolved = true;
                    temporary.IsNonZero = true;
                    temporary.MethodID = "Case 5A";

                    foreach (PointXY A in temporary.ACoordinates)
                    {
                        temporary.Nz.Add(0);
                        Nz.Add(0);
                    }

                    temporary.ConcreteStrain = Stress / temporary.E_Concrete * 1000;
                    this.ConcreteStrain = temporary.ConcreteStrain;
                    temporary.ConcreteStress = Stress;
                    this.ConcreteStress = temporary.ConcreteStress;
                    temporary.Force_N = 0;
                    this.Force_N = temporary.Force_N;
                    temporary.Force_C = -temporary.Nzz;
                    this.Force_C = temporary.Force_C;

                    List<PointXYZ> T_Points = new List<PointXYZ>();
                    for (int i = 0; i < temporary.ACoordinates.Count; i++)
                    {
                        T_Points.Add(new PointXYZ(UnitsNet.Length.FromInches(temporary.ACoordinates[i].X).Millimeters, UnitsNet.Length.FromInches(temporary.ACoordinates[i].Y).Millimeters, ((Force.FromPoundsForce(temporary.Nz[i]).Newtons / Area.FromSquareInches(temporary.AreaSteelN).SquareMillimeters) / temporary.ModularRatio)));
                    }
                    // With every anchor force at zero, all Z values are 0. OrderByDescending keeps
                    // input order for ties, so N is the first anchor.
                    PointXYZ N = T_Points.OrderByDescending(P => P.Z).First();
                    var Neutral_Axis = ForcesUtilityDTO.ComputeNeutralAxis(temporary.BCoordinates, Theta, Length, temporary.ModularRatio, N);
                    temporary.CoeffA = Neutral_Axis.A;
                    temporary.CoeffB = Neutral_Axis.B;
                    temporary.CoeffC = Neutral_Axis.C;
                    ABC = (Neutral_Axis.A, Neutral_Axis.B, Neutral_Axis.C);
                    break;
                }
                else
                {
                    double Stress_EPS = Math.Abs(Stress * temporary.EPS);
                    double Length_EPS = Math.Abs(Length * temporary.EPS);
                    double Theta_EPS = Math.Abs(Theta * temporary.EPS);
                    if (Theta == 0) Theta_EPS = 0.001;
                    double[] Forces_Stress = OnlyCompression(Theta, Length, Stress + Stress_EPS, temporary);
                    double[] Forces_Theta = OnlyCompression(Theta + Theta_EPS, Length, Stress, temporary);
                    double[] Forces_Length = OnlyCompression(Theta, Length + Length_EPS, Stress, temporary);

                    double[,] Jacobian =
                    {
                        {
                            (Forces_Stress[0] - Forces[0]) / Stress_EPS,
                            (Forces_Stress[1] - Forces[1]) / Stress_EPS,
                            (Forces_Stress[2] - Forces[2]) / Stress_EPS
                        },
                        {
                            (Forces_Theta[0] - Forces[0]) / Theta_EPS,
                            (Forces_Theta[1] - Forces[1]) / Theta_EPS,
                            (Forces_Theta[2] - Forces[2]) / Theta_EPS
                        },
                        {
                            (Forces_Length[0] - Forces[0]) / Length_EPS,
                            (Forces_Length[1] - Forces[1]) / Length_EPS,
                            (Forces_Length[2] - Forces[2]) / Length_EPS
                        }
                    };
                    double[,] Deltas =
                    {
                        { Forces[0] },
                        { Forces[1] },
                        { Forces[2] }
                    };
                    double[,] Inverse_Jacobian = Matrix.Inverse(Matrix.Transpose(Jacobian));

                    if (Inverse_Jacobian != null)
                    {
                        double[,] Solution = Matrix.Product(Inverse_Jacobian, Deltas);
                        Stress -= Solution[0, 0];
                        Theta -= Solution[1, 0];
                        Length -= Solution[2, 0];
                        int LoopCounter = 1;
                        while (Stress < 0)
                        {
                            if (LoopCounter >= 1024)
                            {
                                break;
                            }
                            Stress += Solution[0, 0] / Math.Pow(2, LoopCounter - 1) - Solution[0, 0] / Math.Pow(2, LoopCounter);
                            Theta += Solution[1, 0] / Math.Pow(2, LoopCounter - 1) - Solution[1, 0] / Math.Pow(2, LoopCounter);
                            Length += Solution[2, 0] / Math.Pow(2, LoopCounter - 1) - Solution[2, 0] / Math.Pow(2, LoopCounter);
                            LoopCounter++;
                        }
                        // LoopCounter only reaches 1024 through the break, so this flags a step
                        // that could not be halved back to a non-negative stress.
                        if ((Stress < 0) || (LoopCounter == 1024))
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
        /// Runs the same compression-plus-tension search as Cases 2B and 3, with three changes.
        /// Each start resets Theta_T to the moment angle. A start needs a stress above 0.1 and a
        /// depth strictly inside (0, Max_C). The token allows 20 seconds. CanResolve is cleared
        /// when halving fails, but no loop here tests it, so only a solution or the token ends the
        /// search.
        /// </summary>
        private void ComputeCase5B(Temporary temporary)
        {
            // Define a CancellationTokenSource with a timeout of 20 seconds
            CancellationToken cancellationToken = new CancellationTokenSource(TimeSpan.FromSeconds(20)).Token;

            double Stress_C = 0;
            double Theta = ForcesUtilityDTO.ComputeTheta(temporary.Mxx, temporary.Myy);

            // For the initial calculation
            Dictionary<string, PointXY> Limits = ForcesUtilityDTO
                .ComputeLimits(ForcesUtilityDTO.RotateCoordinates(temporary.BCoordinates, Theta));
            double Max_Y = Limits["Max"].Y;
            double Min_Y = Limits["Min"].Y;
            double Max_C = Max_Y - Min_Y;

            while (!temporary.IsResolved && !cancellationToken.IsCancellationRequested)
            {
                Stress_C += .02 * temporary.MemberStrength;
                double Max_T = .0000;

                while (!temporary.IsResolved && Max_T < Max_C && !cancellationToken.IsCancellationRequested)
                {
                    Max_T += .05 * Max_C;
                    double Length_T = Max_T;
                    double Stress_T = Stress_C;
                    double Theta_T = Theta;
                    int LoopCounter = 0;

                    while (!temporary.IsResolved && Stress_T > .1 && LoopCounter < 20 && Length_T > 0 && Length_T < Max_C && !cancellationToken.IsCancellationRequested)
                    {
                        LoopCounter++;
                        // The limits use the fixed starting Theta, not Theta_T, so Max_C comes out
                        // the same on every pass.
                        Limits = ForcesUtilityDTO.ComputeLimits(ForcesUtilityDTO.RotateCoordinates(temporary.BCoordinates, Theta));
                        Max_C = Limits["Max"].Y - Limits["Min"].Y;
                        double[] Forces = SumForces(Theta_T, Stress_T, Length_T, temporary);

                        if (Math.Abs(Forces[0]) < temporary.Tolerance && 
                            Math.Abs(Forces[1]) < temporary.Tolerance && 
                            Math.Abs(Forces[2]) < temporary.Tolerance)
                        {
                            temporary.IsResolved = true;
                            temporary.IsNonZero = true;
                            temporary.MethodID = "Case 5B";
                            temporary.Nz = Tmax(Theta_T, Stress_T, Length_T, temporary);
                            temporary.Force_N = temporary.Nz.Sum();
                            this.Force_N = temporary.Force_N;
                            temporary.Force_C = Cmax(Theta_T, Stress_T, Length_T, temporary);
                            this.Force_C = temporary.Force_C;
                            temporary.ConcreteStrain = Stress_T / temporary.E_Concrete * 1000;
                            this.ConcreteStrain = temporary.ConcreteStrain;
                            temporary.ConcreteStress = Stress_T;
                            this.ConcreteStress = temporary.ConcreteStress;
                            temporary.NeutralAxisAngle = Theta_T * 180 / Math.PI;

                            List<PointXYZ> T_Points = new List<PointXYZ>();
                            for (int i = 0; i < temporary.ACoordinates.Count; i++)
                            {
                                T_Points.Add(new PointXYZ(Length.FromInches(temporary.ACoordinates[i].X).Millimeters, Length.FromInches(temporary.ACoordinates[i].Y).Millimeters, (Force.FromPoundsForce(temporary.Nz[i]).Newtons / Area.FromSquareInches(temporary.AreaSteelN).SquareMillimeters) / temporary.ModularRatio));
                            }
                            PointXYZ N = T_Points.OrderByDescending(P => P.Z).First();
                            var Neutral_Axis = ForcesUtilityDTO.ComputeNeutralAxis(temporary.BCoordinates, Theta_T, Length_T, temporary.ModularRatio, N);
                            temporary.CoeffA = Neutral_Axis.A;
                            temporary.CoeffB = Neutral_Axis.B;
                            temporary.CoeffC = Neutral_Axis.C;
                            ABC = (Neutral_Axis.A, Neutral_Axis.B, Neutral_Axis.C);
                        }
                        else
                        {
                            double Stress_C_EPS = Math.Abs(Stress_T * temporary.EPS);
                            double Length_EPS = Math.Abs(Length_T * temporary.EPS);
                            double Theta_EPS = Math.Abs(Theta_T * temporary.EPS);
                            if (Theta_T == 0) Theta_EPS = 0.001;
                            double[] Forces_Stress_C = SumForces(Theta_T, Stress_T + Stress_C_EPS, Length_T, temporary);
                            double[] Forces_Theta = SumForces(Theta_T + Theta_EPS, Stress_T, Length_T, temporary);
                            double[] Forces_Length = SumForces(Theta_T, Stress_T, Length_T + Length_EPS, temporary);

                            double[,] Jacobian =
                            {
                                { (Forces_Stress_C[0] - Forces[0]) / Stress_C_EPS, (Forces_Stress_C[1] - Forces[1]) / Stress_C_EPS, (Forces_Stress_C[2] - Forces[2]) / Stress_C_EPS },
                                { (Forces_Theta[0] - Forces[0]) / Theta_EPS, (Forces_Theta[1] - Forces[1]) / Theta_EPS, (Forces_Theta[2] - Forces[2]) / Theta_EPS },
                                { (Forces_Length[0] - Forces[0]) / Length_EPS, (Forces_Length[1] - Forces[1]) / Length_EPS, (Forces_Length[2] - Forces[2]) / Length_EPS }
                            };

                            double[,] Deltas =
                            {
                                { Forces[0] },
                                { Forces[1] },
                                { Forces[2] }
                            };

                            double[,] Inverse_Jacobian = Matrix.Inverse(Matrix.Transpose(Jacobian));
                            if (Inverse_Jacobian != null)
                            {
                                double[,] Solution = Matrix.Product(Inverse_Jacobian, Deltas);
                                Stress_T -= Solution[0, 0];
                                Theta_T -= Solution[1, 0];
                                Length_T -= Solution[2, 0];
                                int LoopCounter1 = 1;
                                while (Stress_T < 0)
                                {
                                    if (LoopCounter1 >= 1024)
                                    {
                                        break;
                                    }
                                    Stress_T += Solution[0, 0] / Math.Pow(2, LoopCounter1 - 1) - Solution[0, 0] / Math.Pow(2, LoopCounter1);
                                    Theta_T += Solution[1, 0] / Math.Pow(2, LoopCounter1 - 1) - Solution[1, 0] / Math.Pow(2, LoopCounter1);
                                    Length_T += Solution[2, 0] / Math.Pow(2, LoopCounter1 - 1) - Solution[2, 0] / Math.Pow(2, LoopCounter1);
                                    LoopCounter1++;
                                }
                                if (LoopCounter1 == 1024)
                                {
                                    temporary.CanResolve = false;
                                }
                            }
                            else
                            {
                                temporary.CanResolve = false; // Invalid Matrix cannot be resolved.
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Residuals for a plate whose whole area carries linear stress. The rotated plate corners
        /// are shifted by Offset = Length − max Y, which puts the top fibre at Y = Length. The
        /// stress at height y is (Stress/Length)·y, so Stress 10 and Length 20 give 0.5 per unit
        /// height. Unlike SumForces, no negative stress is clipped. The returned moments are
        /// rotated back by −Theta and compared with Mxx and Myy.
        /// </summary>
        private double[] OnlyCompression(double Theta, double Length, double Stress, Temporary temporary)
        {
            List<PointXY> B_Coordinates = ForcesUtilityDTO.RotateCoordinates(temporary.BCoordinates, Theta);
            Dictionary<string, PointXY> Limits = ForcesUtilityDTO.ComputeLimits(B_Coordinates);
            double Offset = Length - Limits["Max"].Y;
            double Force = Stress / Length;

            Dictionary<string, double> Sums = ComputeCompressionSumsB(B_Coordinates, Force, Offset);
            double Mx = Sums["Mx"] + temporary.Nzz * Offset;
            double My = -Sums["My"];
            PointXY Moment = ForcesUtilityDTO.RotateMoments(Mx, My, -Theta);
            double DEL_T = temporary.Nzz + Sums["Pz"];
            double DEL_X = temporary.Mxx - Moment.X;
            double DEL_Y = temporary.Myy - Moment.Y;
            
            double[] Forces2 = { DEL_T, DEL_X, DEL_Y };
            return Forces2;
        }

        /// <summary>
        /// Residuals for a tension-only distribution. The anchors are rotated by Theta and centred
        /// on their rotated centroid. Each gets a force linear in its Y: Max_T at the lowest Y and
        /// Min_T at the highest. The total and its first moments, corrected for Nzz at the
        /// centroid, are rotated back by −Theta. The result is Nzz + ΣNz together with the
        /// differences from Mxx and Myy, each rounded to 12 decimal places.
        /// </summary>
        private double[] OnlyTension(double Theta, double Max_T, double Min_T, Temporary temporary)
        {
            List<PointXY> A_Coordinates_W = ForcesUtilityDTO.RotateCoordinates(temporary.ACoordinates, Theta);
            PointXY CA_R = ForcesUtilityDTO.ComputeCentroid(A_Coordinates_W);
            PointXY Moments_R = ForcesUtilityDTO.RotateMoments(temporary.Mxx, temporary.Myy, Theta);
            List<PointXY> A_Coordinates = ForcesUtilityDTO.TranslateCoordinates(A_Coordinates_W, CA_R);
            PointXY Moments = ForcesUtilityDTO.TranslateMoments(Moments_R, temporary.Nzz, CA_R);
            Dictionary<string, PointXY> Limits = ForcesUtilityDTO.ComputeLimits(A_Coordinates);
            double T = 0;
            double X = 0;
            double Y = 0;
            double Nz = 0;

            foreach (PointXY A in A_Coordinates)
            {
                if (Limits["Max"].Y == 0 && Limits["Min"].Y == 0)
                {
                    Nz = Max_T;
                }
                else
                {
                    // For example, anchors at Y −5, 0 and 5 with Max_T 30 and Min_T 10 get 30, 20
                    // and 10.
                    Nz = (Limits["Max"].Y - A.Y) / (Limits["Max"].Y - Limits["Min"].Y)
                            * (Max_T - Min_T) + Min_T;
                }
                T = T + Nz;
                X = X + Nz * A.X;
                Y = Y + Nz * A.Y;
            }
            // The sums swap roles when they go to RotateMoments. The sum of Nz·Y goes in as the X
            // moment, and the negated sum of Nz·X as the Y moment.
            X = -X + temporary.Nzz * CA_R.X;
            Y = Y - temporary.Nzz * CA_R.Y;

            PointXY M = ForcesUtilityDTO.RotateMoments(Y, X, -Theta);
            var DEL_T = Math.Round(temporary.Nzz + T, 12);
            var DEL_X = Math.Round(temporary.Mxx - M.X, 12);
            var DEL_Y = Math.Round(temporary.Myy - M.Y, 12);
            double[] Forces = { DEL_T, DEL_X, DEL_Y };
            return Forces;
        }

        /// <summary>
        /// Residuals for a plate partly in compression with tensioned anchors. The trial values are
        /// peak concrete stress Stress, angle Theta and compression depth Length. The rotated plate
        /// is shifted so its top fibre sits at y = Length, and ComputeCompressionSumsA integrates
        /// (Stress/Length)·y over the part above y = 0. The anchors are shifted so that y is their
        /// distance from the neutral axis. Each anchor below the axis gets a force in proportion to
        /// that distance.
        /// </summary>
        private double[] SumForces(double Theta, double Stress, double Length, Temporary temporary)
        {
            List<PointXY> B_Coordinates = ForcesUtilityDTO.RotateCoordinates(temporary.BCoordinates, Theta);
            Dictionary<string, PointXY> Limits = ForcesUtilityDTO.ComputeLimits(B_Coordinates);
            double Max_Y = Limits["Max"].Y;
            double Min_Y = Limits["Min"].Y;
            double Max_C = Max_Y - Min_Y;

            double Offset_C = 0;
            // Offset_C stays 0 when the depth is greater than the plate depth Max_C, which removes
            // the Nzz·Offset_C moment term.
            if (Length <= Max_C)
            {
                Offset_C = Length - Limits["Max"].Y;
            }

            List<PointXY> B_Coordinates_W = new List<PointXY>();
            foreach (PointXY B in B_Coordinates)
            {
                double X = B.X;
                double Y = B.Y + Length - Limits["Max"].Y;
                PointXY Point = new PointXY(X, Y);
                B_Coordinates_W.Add(Point);
            }

            double Force_C = Stress / Length;
            Dictionary<string, double> Forces_C = ComputeCompressionSumsA(B_Coordinates_W, Force_C);
            List<PointXY> A_Coordinates = ForcesUtilityDTO.RotateCoordinates(temporary.ACoordinates, Theta);
            Dictionary<string, PointXY> Limits_A = ForcesUtilityDTO.ComputeLimits(A_Coordinates, true);
            // Offset_T is the distance from the neutral axis (at max Y − Length in plate terms)
            // down to the lowest anchor. After the shift the lowest anchor sits at y = −Offset_T.
            // Anchors above the axis get positive y and no force.
            double Offset_T = Limits["Max"].Y - Limits_A["Min"].Y - Length;
            List<PointXY> A_Coordinates_W = new List<PointXY>();
            foreach (PointXY A in A_Coordinates)
            {
                double X = A.X;
                double Y = A.Y - Offset_T - Limits_A["Min"].Y;
                PointXY Point = new PointXY(X, Y);
                A_Coordinates_W.Add(Point);
            }

            // Force_T is the force at distance Offset_T from the neutral axis. For example,
            // ModularRatio 7, Stress 1, AreaSteelN 0.5, Offset_T 6 and Length 3 give Force_T 7. An
            // anchor at y = −3 then carries Math.Min(7/6·−3, 0) = −3.5.
            double Force_T = temporary.ModularRatio * Stress * temporary.AreaSteelN * Offset_T / Length;
            double Sum_T = 0;
            double Sum_X = 0;
            double Sum_Y = 0;
            foreach (PointXY A in A_Coordinates_W)
            {
                double Nz = 0;
                // The Offset_T test avoids dividing by zero when the lowest anchor sits on the
                // neutral axis; every anchor then carries 0.
                if (A.Y <= 0 && Offset_T != 0)
                {
                    Nz = Math.Min(Force_T / Offset_T * A.Y, 0);
                }
                Sum_T = Sum_T + Nz;
                Sum_X = Sum_X + Nz * A.X;
                Sum_Y = Sum_Y + Nz * A.Y;
            }
            double Mx = Forces_C["Mx"] + (Sum_Y - temporary.Nzz * Offset_C);
            double My = Forces_C["My"] - Sum_X;
            PointXY Moments = ForcesUtilityDTO.RotateMoments(Mx, My, -Theta);
            // Compression and anchor forces are summed with their own signs. DEL_T is zero when
            // they together match Nzz.
            double DEL_T = temporary.Nzz - (Forces_C["Pz"] + Sum_T);
            double DEL_X = temporary.Mxx + Moments.X;
            double DEL_Y = temporary.Myy + Moments.Y;
            double[] Forces = { DEL_T, DEL_X, DEL_Y };
            return Forces;
        }
        
        /// <summary>
        /// Integrates the stress Force·y over the polygon formed by the corners in order, one edge
        /// at a time, through edge terms that reduce the area integral to a boundary sum. When
        /// Force is positive, only the region with y ≥ 0 contributes. An edge crossing y = 0 is
        /// clipped at the crossing, and negative stresses are set to zero. Pz and Mx are returned
        /// negated and My as summed.
        /// </summary>
        private Dictionary<string, double> ComputeCompressionSumsA(List<PointXY> Coordinates, double Force)
        {
            double Tz = 0;
            double Mx = 0;
            double My = 0;

            for (int i = 0; i <= Coordinates.Count - 1; i++)
            {
                double X1 = Coordinates[i].X;
                double Y1 = Coordinates[i].Y;
                double X2, Y2;

                // The last corner pairs with the first, which closes the polygon.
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

                // An edge rising through y = 0 has its start moved to the crossing; for example,
                // (0, −1) to (2, 1) starts at x = 1 instead. The next test does the same for the
                // end of a falling edge: (0, 1) to (2, −1) ends at x = 1.
                if (Y1 < 0 && Y2 > 0 && S1 < 0 && S2 > 0)
                {
                    X1 = -Y1 / (Y2 - Y1) * (X2 - X1) + X1;
                    Y1 = 0;
                    S1 = 0;
                }

                if (Y2 < 0 && Y1 > 0 && S2 < 0 && S1 > 0)
                {
                    X2 = -Y1 / (Y2 - Y1) * (X2 - X1) + X1;
                    Y2 = 0;
                    S2 = 0;
                }

                // Any stress still negative after clipping belongs to an edge lying wholly below y
                // = 0. With both stresses zeroed, such an edge adds nothing to the three sums.
                if (S1 < 0)
                {
                    S1 = 0;
                }

                if (S2 < 0)
                {
                    S2 = 0;
                }

                Tz = Tz + ComputePzi(X1, Y1, X2, Y2, S1, S2);
                Mx = Mx + ComputeMxi(X1, Y1, X2, Y2, S1, S2);
                My = My + ComputeMyi(X1, Y1, X2, Y2, S1, S2);
            }

            return new Dictionary<string, double>
            {
                { "Pz", -Tz },
                { "Mx", -Mx },
                { "My", My }
            };
        }

        /// <summary>
        /// Same edge integration, but the corners are shifted up by Offset and nothing is clipped.
        /// The whole plate contributes, including negative stress wherever y + Offset &lt; 0, and
        /// the sums keep their raw signs.
        /// </summary>
        private Dictionary<string, double> ComputeCompressionSumsB(List<PointXY> Coordinates, double Force, double Offset)
        {
            double Tz = 0;
            double Mx = 0;
            double My = 0;

            for (int i = 0; i <= Coordinates.Count - 1; i++)
            {
                double X1 = Coordinates[i].X;
                double Y1 = Coordinates[i].Y; 
                double X2, Y2;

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

                Y1 = Y1 + Offset;
                Y2 = Y2 + Offset;

                double S1 = Force * Y1;
                double S2 = Force * Y2;

                Tz = Tz + ComputePzi(X1, Y1, X2, Y2, S1, S2);
                Mx = Mx + ComputeMxi(X1, Y1, X2, Y2, S1, S2);
                My = My + ComputeMyi(X1, Y1, X2, Y2, S1, S2);
            }

            return new Dictionary<string, double>
            {
                { "Pz", Tz },
                { "Mx", Mx },
                { "My", My }
            };
        }

        /// <summary>
        /// The area under the edge from X1 to X2 splits into a rectangle of height Y1, a triangle
        /// of height Y2 − Y1, and the stress change along the edge. For a stress of Force·y the sum
        /// equals (X2 − X1)·Force·(Y1² + Y1·Y2 + Y2²)/6. For example, X1 0, X2 2, Y1 = Y2 = 1 and
        /// S1 = S2 = 3 give 3, the integral of 3y over the 2 by 1 strip. The direction of travel
        /// along the edge sets the sign.
        /// </summary>
        private double ComputePzi(double X1, double Y1, double X2, double Y2, double S1, double S2)
        {
            return .5 * (X2 - X1) * Y1 * S1
                 + .5 * (X2 - X1) * (Y2 - Y1) * S1
                 + 1.0 / 6 * (X2 - X1) * (Y2 - Y1) * (S2 - S1);
        }

        /// <summary>
        /// Same three pieces as ComputePzi, each multiplied by its lever arm in Y. The strip from
        /// the ComputePzi example gives 0.5·2·1·3·(2/3)·1 = 2, which matches the integral of 3y·y
        /// over it.
        /// </summary>
        private double ComputeMxi(double X1, double Y1, double X2, double Y2, double S1, double S2)
        {
            return .5 * (X2 - X1) * Y1 * S1 * 2.0 / 3 * Y1
                 + .5 * (X2 - X1) * (Y2 - Y1) * S1 * 1.0 / 3 * (Y2 + 2 * Y1)
                 + 1.0 / 6 * (X2 - X1) * (Y2 - Y1) * (S2 - S1) * 1.0 / 2 * (Y2 + Y1);
        }

        /// <summary>
        /// Same three pieces, each multiplied by its lever arm in X. The same strip gives
        /// 0.5·2·1·3·(1/2)·2 = 3, which matches the integral of 3y·x over it.
        /// </summary>
        private double ComputeMyi(double X1, double Y1, double X2, double Y2, double S1, double S2)
        {
            return .5 * (X2 - X1) * Y1 * S1 * 1.0 / 2 * (X2 + X1)
                 + .5 * (X2 - X1) * (Y2 - Y1) * S1 * 1.0 / 3 * (2 * X2 + X1)
                 + 1.0 / 6 * (X2 - X1) * (Y2 - Y1) * (S2 - S1) * 1.0 / 4 * (3 * X2 + X1);
        }

        /// <summary>
        /// Rebuilds the anchor tensions of a solved state from the same neutral-axis geometry that
        /// SumForces uses. It returns them as positive values, one per anchor in anchor order, with
        /// 0 for anchors above the axis. Each value is also appended to this.Nz after
        /// ConvertForceToAppropriateUnits.
        /// </summary>
        private List<double> Tmax(double Theta, double Stress, double Length, Temporary temporary)
        {
            List<double> T = new List<double>();
            
            List<PointXY> A_Coordinates = ForcesUtilityDTO.RotateCoordinates(temporary.ACoordinates, Theta);
            Dictionary<string, PointXY> Limits_A = ForcesUtilityDTO.ComputeLimits(A_Coordinates);
            List<PointXY> B_Coordinates = ForcesUtilityDTO.RotateCoordinates(temporary.BCoordinates, Theta);
            Dictionary<string, PointXY> Limits_B = ForcesUtilityDTO.ComputeLimits(B_Coordinates);
            double Max_Y = Limits_B["Max"].Y;

            // Offset is the distance from the neutral axis down to the lowest anchor, and
            // Y_Coordinates measure each anchor from that axis.
            double Offset = Max_Y - Limits_A["Min"].Y - Length;

            List<double> Y_Coordinates = new List<double>();
            foreach (PointXY A in A_Coordinates)
            {
                Y_Coordinates.Add(A.Y - Offset - Limits_A["Min"].Y);
            }

            double Force = temporary.ModularRatio * Stress * temporary.AreaSteelN * Offset / Length;

            int j = 0;
            foreach (double Y in Y_Coordinates)
            {
                if (Y < 0 && Offset != 0)
                {
                    T.Add(-Math.Min(0, Force / Offset * Y));
                }
                else
                {
                    T.Add(0);
                }
                Nz.Add(ConvertForceToAppropriateUnits(T[j]));
                j += 1;
            }

            return T;
        }

        /// <summary>
        /// Resultant of the compression block for a solved state, rebuilt as in SumForces. It
        /// returns the Pz from ComputeCompressionSumsA, which that method has already negated.
        /// </summary>
        private double Cmax(double Theta, double Stress, double Length, Temporary temporary)
        {
            List<PointXY> B_Coordinates = ForcesUtilityDTO.RotateCoordinates(temporary.BCoordinates, Theta);
            Dictionary<string, PointXY> Limits = ForcesUtilityDTO.ComputeLimits(B_Coordinates);
           
            List<PointXY> B_Coordinates_W = new List<PointXY>();
            foreach (PointXY B in B_Coordinates)
            {
                double X = B.X;
                double Y = B.Y + Length - Limits["Max"].Y;
                PointXY Point = new PointXY(X, Y);
                B_Coordinates_W.Add(Point);
            }

            double Force_C = Stress / Length;
            Dictionary<string, double> Forces_C = ComputeCompressionSumsA(B_Coordinates_W, Force_C);
            return Forces_C["Pz"];
        }
        /// <summary>
        /// Checks the load case before any solve. Without a fixture, more than one anchor or any
        /// nonzero moment is rejected. With a standoff that is taken into account, a single row of
        /// anchors cannot take the moment about the matching axis. The first failure adds a
        /// localized message to Design.Errors, adds its key to Design.Errorskeys and returns false,
        /// so at most one problem is reported.
        /// </summary>
        private bool CheckComputable(Temporary temporary)
        {
            // The anchor count here comes from Design.Anchor, not from temporary.ACoordinates.
            if (!temporary.BHasFixture && this.Design.Anchor.Count > 1)
            {
                this.Design.Errors.Add(LocalizedText.NoBasePlateMultipleAnchors); this.Design.Errorskeys.Add("NoBasePlateMultipleAnchors");
                return false;
            }

            if (!temporary.BHasFixture && temporary.Mxx != 0)
            {
                this.Design.Errors.Add(LocalizedText.NoBasePlateMomentsX); this.Design.Errorskeys.Add("NoBasePlateMomentsX");
                return false;
            }

            if (!temporary.BHasFixture && temporary.Myy != 0)
            {
                this.Design.Errors.Add(LocalizedText.NoBasePlateMomentsY); this.Design.Errorskeys.Add("NoBasePlateMomentsY");
                return false;
            }

            // Sets IsStandoffConsidered as a side effect, reached only when the three fixture
            // checks above pass. It is false when there is a standoff, Standoff equals 2 and the
            // grout is at least as strong as the member. Every other combination sets it true,
            // including designs without a standoff.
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
                    this.Design.Errors.Add(LocalizedText.SingleRowMomentsX); this.Design.Errorskeys.Add("SingleRowMomentsX");
                    return false;
                }

                if (!temporary.IsMultiRowX && temporary.Myy != 0)
                {
                    this.Design.Errors.Add(LocalizedText.SingleRowMomentsY); this.Design.Errorskeys.Add("SingleRowMomentsY");
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Mutable state shared by the Compute* methods. It holds the solver inputs (Nzz, Mxx, Myy,
        /// anchor and plate corner coordinates, areas, strengths and material constants) and the
        /// outputs (resolved flags, MethodID, forces, strain, stress, axis coefficients and
        /// per-anchor Nz). The conversions behind T_Points treat ACoordinates as inches, Nz as
        /// pounds-force and AreaSteelN as square inches. Nz, Force_N and Force_C accumulate in some
        /// cases, so each solve needs a fresh instance.
        /// </summary>
        public class Temporary
        {
            public bool IsResolved { get; set; }
            public bool IsNonZero { get; set; }
            public double Nzz { get; set; }
            public double Mxx { get; set; }
            public double Myy { get; set; }
            public double Distance_Z { get; set; }
            public double NeutralAxisAngle { get; set; }
            public double ConcreteStrain { get; set; }
            public double ConcreteStress { get; set; }
            public double Force_N { get; set; }
            public double Force_C { get; set; }
            public PointXY ACentroid { get; set; }
            public bool IsMultiRowX { get; set; }
            /// <summary>
            /// Starts true and is cleared when a Newton step finds a singular Jacobian or cannot
            /// restore a non-negative stress. Several loops stop on it.
            /// </summary>
            public bool CanResolve { get; set; } = true;
            public List<PointXY> ACoordinates { get; set; }
            public List<PointXY> BCoordinates { get; set; }

            public bool BHasFixture { get; set; }
            public List<bool> BSlottingX { get; set; }
            public List<bool> BSlottingY { get; set; }
            public List<double> BCentroid { get; set; }
            public double BArea { get; set; }
            public double SqrMemberStrength { get; set; }
            public double MemberStrength { get; set; }
            public bool IsMultiRowY { get; set; }
            public double E_Steel { get; set; }
            public double E_Concrete { get; set; }
            public double ModularRatio { get; set; }
            public double AreaSteelN { get; set; }
            public double ADiameter { get; set; }
            public double CoeffA { get; set; }
            public double CoeffB { get; set; }
            public double CoeffC { get; set; }
            public List<double> Nz { get; set; } = new List<double>();
            public List<double> V { get; set; } = new List<double>();
            public List<double> Vx { get; set; } = new List<double>();
            public List<double> Vy { get; set; } = new List<double>();
            public string MethodID { get; set; } = "None";


            /// <summary>
            /// These defaults equal the values that SetConstants writes.
            /// </summary>
            public double Tolerance = 0.1;
            public double EPS = 0.0001;
        }
    }
}
