/*
 * Resolves a design's applied actions on an anchor group into per-anchor tension and shear and,
 * where a base plate bears on the member, the peak compressive stress and compression force under
 * it. ResolveV splits the in-plane forces and torsion among the anchors by slotting direction and
 * by distance from the resisting centroid. ResolveN fills a nested Temporary workspace from the
 * design and converts the actions to pound-force and inch units for non-IS designs. It then checks
 * that a solution is possible and picks a case by the standoff setting, the sign of Nzz and
 * whether any moment is present. The iterative cases run Newton searches with step halving over
 * rotation, stress and depth, using residuals from OnlyTension, SumForces or OnlyCompression, each
 * bounded by a cancellation timeout. ResolveNEQ is a separate linear distribution of axial load
 * and moments, and GetReportCoordinates turns the per-anchor lists into report rows.
 */
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations;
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
using QuantityType = BusinessObjects.QuantityAttribute.QuantityType;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.DataObjects
{
    /// <summary>
    /// Fields and properties hold the results of the last resolution; the solver works on a
    /// Force.Temporary and writes selected values back here. Every method that reads Design needs
    /// it set through Force(Design) or the copy constructor, since the field has no setter. The
    /// unit-converting getters (ConcreteStress, Force_N, Force_C) decide by
    /// Globals.Default.ToCurrentDesignUnit, while ResolveN's own conversions decide by
    /// Design.Details.UnitId, so the two settings are read independently.
    /// </summary>
    [Serializable]
    public class Force
    {

        #region Constants

        /* CONCRETE CONSTANTS */

        public double E_Steel = 0;
        public double E_Concrete = 0;
        public double ModularRatio = 0;

        public double Tolerance = 0;

        /// <summary>
        /// Shared with the caller when set by Force(Design). ResolveN replaces its OUTPUT, and
        /// CheckComputable appends to its Errors and Errorskeys and rewrites
        /// Fixture.IsStandoffConsidered. All of these changes are visible through the caller's
        /// reference.
        /// </summary>
        private Design Design;
        #endregion
        #region  Public Variables 

        /// <summary>
        /// Entries are index-matched to Design.Anchor.Coordinates. ResolveN ends by rebuilding this
        /// list from the Temporary's Nz, converted by ConvertForceToAppropriateUnits, so values
        /// that the case methods and Tmax append here directly are replaced at that point.
        /// </summary>
        public List<double> Nz { get; set; } = new List<double>(); // Anchor Force
        public List<double> Vt { get; set; } = new List<double>();
        public List<double> Vx { get; set; } = new List<double>(); // Anchor Shear X
        public List<double> Vy { get; set; } = new List<double>(); // Anchor Shear Y
        /// <summary>
        /// ResolveV appends one resultant per anchor without clearing Vx, Vy or V first, so their
        /// indexes line up with Design.Anchor.Coordinates only when the lists start empty.
        /// GetReportCoordinates pads all four lists with zeros up to the anchor count.
        /// </summary>
        public List<double> V { get; set; } = new List<double>(); // Anchor Shear XY
        /// <summary>
        /// Written by ResolveNEQ: the anchor coordinates moved so their centroid is the origin and
        /// then rotated by the angle ComputeTheta returns for the inertia-scaled moments.
        /// </summary>
        public List<PointXY> A_Coordinates_R { get; set; }
        /// <summary>
        /// Written by ResolveNEQ: the applied Mxx and Myy rotated by the same angle as
        /// A_Coordinates_R. Its X component sets the normal-stress gradient there.
        /// </summary>
        public PointXY Moments_R { get; set; }
        /// <summary>
        /// Inertias of the rotated anchor points about their own centroid, from ResolveNEQ. The X
        /// component divides the moment in the extreme-fibre stresses.
        /// </summary>
        public PointXY A_Inertia_R { get; set; }
        /// <summary>
        /// ResolveNEQ sets this to Mxx + Nzz × CA_C.Y, the applied moment plus the axial load
        /// acting at the centroid's Y offset. MyyInitial uses Myy − Nzz × CA_C.X instead. Both feed
        /// the rotation angle.
        /// </summary>
        public double MxxInitial { get; set; } // Moment of Moment X
        public double MyyInitial { get; set; } // Moment of Moment Y

        /// <summary>
        /// ResolveN copies temporary.IsResolved here at its end, so it is false when no case
        /// converged or when the design failed CheckComputable.
        /// </summary>
        public bool IsForceResolved { get; set; }
        public bool IsFEAForceResolved { get; set; }

        private FEAOutputModel _FEAResolverResult;

        /// <summary>
        /// Resolver object
        /// </summary>
        public FEAOutputModel FEAResolverResult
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
        /// <summary>
        /// ResolveN copies temporary.E_Concrete here. SetConstants gives that value as 30 GPa
        /// expressed in pounds per square inch, about 4,351,132.
        /// </summary>
        public double Econc { get; set; } // Concrete Modulus
        /// <summary>
        /// ResolveN stores the modular ratio here: E_Steel / E_Concrete = 210 GPa / 30 GPa = 7.
        /// </summary>
        public double Youngs { get; set; }

        public string MethodID { get; set; } = "None";// ID of the Force Resolution Method Used

        private List<double> v = new List<double>();

        /// <summary>
        /// Cases 2B, 2C, 3, 5A and 5B fill this from ForcesUtility.ComputeNeutralAxis. Cases 1 and
        /// 2A store (0, 0, 1), and Cases 0 and 4 leave it unchanged.
        /// </summary>
        public (double A, double B, double C) ABC { get; set; } // Coefficients of the Neutral Axis Function

        /// <summary>
        /// Relative step for the finite-difference derivatives: each variable is perturbed by its
        /// own magnitude times EPS. ResolveN overwrites it with the Temporary's value, which
        /// SetConstants sets to the same 0.0001.
        /// </summary>
        public double EPS = 0.0001;

        /// <summary>
        /// Largest entry of Nz, or 0 when Nz is null or empty. The setter discards its value, so
        /// the copy constructor's assignment to MaxN has no effect and the copy reports the maximum
        /// of its own copied Nz. MaxV works the same way over V.
        /// </summary>
        public double MaxN { get { if (this.Nz != null && this.Nz.Count > 0) { return this.Nz.Max(); } else { return 0; } } set { } }
        public double MaxV { get { if (this.V != null && this.V.Count > 0) { return this.V.Max(); } else { return 0; } } set { } }

        public PointXY Centroid_T { get; set; }
        public PointXY Centroid_C { get; set; }
        public double Distance_Z { get; set; }
        public double NeutralAxisAngle { get; set; }
        /// <summary>
        /// Cases store Stress / E_Concrete × 1000, a strain in thousandths. For example, 435 psi
        /// over 4,351,132 psi gives 0.0001, which is stored as 0.1.
        /// </summary>
        public double ConcreteStrain { get; set; }
        private double concreteStress;
        public double ConcreteStress
        {
            get
            {
                // The field holds solver units. When the current design unit is not IS, the stored
                // value is read as pounds per square inch and returned in N/mm², so 1000 psi comes
                // back as about 6.895.
                if (Globals.Default.ToCurrentDesignUnit == (int)Enumerations.SUdesignUnit.IS) return concreteStress;
                else return UnitConverter.ConvertByName((QuantityValue)concreteStress, QuantityType.Pressure.ToString(), PressureUnit.PoundForcePerSquareInch.ToString(), PressureUnit.NewtonPerSquareMillimeter.ToString());
            }
            set { if (value != concreteStress) { concreteStress = value; } }
        }

        private double force_N;
        public double Force_N
        {
            get
            {
                // Forces follow the same rule. An IS design unit returns the stored value; any
                // other unit reads it as pound-force and returns kilonewtons, so 1000 lbf reads as
                // about 4.448 kN. Force_C below behaves the same way.
                if (Globals.Default.ToCurrentDesignUnit == (int)Enumerations.SUdesignUnit.IS) return force_N;
                else return UnitConverter.ConvertByName((QuantityValue)force_N, QuantityType.Force.ToString(), ForceUnit.PoundForce.ToString(), ForceUnit.Kilonewton.ToString());
            }
            set { if (value != force_N) { force_N = value; } }
        }

        private double force_C;
        public double Force_C
        {
            get
            {
                if (Globals.Default.ToCurrentDesignUnit == (int)Enumerations.SUdesignUnit.IS) return force_C;
                else return UnitConverter.ConvertByName((QuantityValue)force_C, QuantityType.Force.ToString(), ForceUnit.PoundForce.ToString(), ForceUnit.Kilonewton.ToString());
            }
            set { if (value != force_C) { force_C = value; } }
        }

        public bool IsResolved { get; set; }
        public bool IsNonZero { get; set; }
        public double Nzz;
        public double Mxx;
        public double Myy;

        /// <summary>
        /// Rebuilt from scratch by GetReportCoordinates, one row per anchor unless a row fails to
        /// build.
        /// </summary>
        public List<LoadDistributionReport> LoadDistributionReports { get; set; } = new List<LoadDistributionReport>();
        private double _basePlateUtilization;
        public double BasePlateUtilization
        {
            get { return _basePlateUtilization; }
            set { if (value != _basePlateUtilization) { _basePlateUtilization = value; } }
        }

        private double _maxstress;
        public double Maxstress
        {
            get { return _maxstress; }
            set { if (value != _maxstress) { _maxstress = value; } }
        }

        public int Looper_346LoopExitCounter { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Keeps the caller's Design reference rather than a copy, so the writes that ResolveN and
        /// CheckComputable make to it are shared with the caller.
        /// </summary>
        public Force(Design design) { Design = design; }

        /// <summary>
        /// Design stays null and has no setter, so on such an instance only the data members are
        /// usable; any method that reads Design fails with a NullReferenceException.
        /// </summary>
        public Force() { }

        /// <summary>
        /// Deep copy: reference members are cloned through their copy constructors. The
        /// unit-converting properties are copied through their backing fields, so the copy
        /// holds the raw value.
        /// </summary>
        public Force(Force source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            // Copy complex properties using their respective copy constructors
            this.Design = source.Design != null ? new Design(source.Design) : null;
            // Each point is cloned in order, keeping anchor indexes aligned with the source.
            this.A_Coordinates_R = source.A_Coordinates_R != null ? new List<PointXY>(source.A_Coordinates_R.Select(point => new PointXY(point))) : null;
            this.Moments_R = source.Moments_R != null ? new PointXY(source.Moments_R) : null;
            this.ABC = source.ABC;
            this.A_Inertia_R = source.A_Inertia_R != null ? new PointXY(source.A_Inertia_R) : null;
            this.BasePlateUtilization = source.BasePlateUtilization;
            this.Centroid_C = source.Centroid_C != null ? new PointXY(source.Centroid_C) : null;
            this.Centroid_T = source.Centroid_T != null ? new PointXY(source.Centroid_T) : null;
            this.ConcreteStrain = source.ConcreteStrain;
            this.concreteStress = source.concreteStress;
            this.Distance_Z = source.Distance_Z;
            this.Econc = source.Econc;
            this.FEAResolverResult = source.FEAResolverResult != null ? new FEAOutputModel(source.FEAResolverResult) : null;
            this.force_C = source.force_C;
            this.force_N = source.force_N;
            this.IsFEAForceResolved = source.IsFEAForceResolved;
            this.IsForceResolved = source.IsForceResolved;
            this.IsNonZero = source.IsNonZero;
            this.IsResolved = source.IsResolved;
            this.LoadDistributionReports = source.LoadDistributionReports != null ? new List<LoadDistributionReport>(source.LoadDistributionReports.Select(d => new LoadDistributionReport(d))) : null;
            this.Looper_346LoopExitCounter = source.Looper_346LoopExitCounter;
            this.MaxN = source.MaxN;
            this.Maxstress = source.Maxstress;
            this.MaxV = source.MaxV;
            this.MethodID = source.MethodID;
            this.Moments_R = source.Moments_R != null ? new PointXY(source.Moments_R) : null;
            this.MxxInitial = source.MxxInitial;
            this.MyyInitial = source.MyyInitial;
            this.NeutralAxisAngle = source.NeutralAxisAngle;
            
                // These five lists are copied without a null check. new List<double>(null) throws
                // ArgumentNullException, so the source's Nz, V, Vt, Vx and Vy must be non-null;
                // their initializers make them so unless a caller assigns null.
                this.Nz = new List<double>(source.Nz);
        
            
                this.V = new List<double>(source.V);
            
            
                this.Vt = new List<double>(source.Vt);
            
            
                this.Vx = new List<double>(source.Vx);
            
            
                this.Vy = new List<double>(source.Vy);
                this.Youngs = source.Youngs;

        }

        #endregion

        #region  Public Methods 

        /// <summary>
        /// Needs Design.Anchor.Coordinates. For each anchor index it first makes sure Nz, Vx, Vy
        /// and V hold at least that many entries, then reads the index-matched values into a
        /// LoadDistributionReport together with the anchor's X and Y. For example, with four
        /// anchors and two Nz values, Nz gains two zeros and the last two rows report Nz 0. The
        /// padding stays on the lists after the call.
        /// </summary>
        public void GetReportCoordinates()
        {
            var dynamicUnitsConversions = new DynamicUnitsConversions();
            try
            {
                
                
                  // A new list is made on each call, so rows from an earlier call are dropped
                  // rather than duplicated.
                  this.LoadDistributionReports = new  List<LoadDistributionReport>();
            
                    for (int dicount = 0; dicount < this.Design.Anchor.Coordinates.Count; dicount++)
                    {
                        // The index grows by one per pass, so each check appends at most one zero
                        // and brings Count to dicount + 1 just before the lists are indexed below.
                        if (this.Nz.Count <= dicount)
                        this.Nz.Add(0.0);

                        if (this.Vx.Count <= dicount)
                        this.Vx.Add(0.0);

                        if (this.Vy.Count <= dicount)
                        this.Vy.Add(0.0);

                        if (this.V.Count <= dicount)
                        this.V.Add(0.0);

                        // A failure on one anchor is logged and the loop moves to the next, so the
                        // report list can end shorter than the anchor count.
                        try
                        {
                            this.LoadDistributionReports.Add(new  LoadDistributionReport()

                            {
                                Nz = this.Nz?[dicount],
                                Vx = this.Vx?[dicount],
                                Vy = this.Vy?[dicount],
                                V = this.V?[dicount],
                                X = this.Design.Anchor.Coordinates?[dicount].X,
                                Y = this.Design.Anchor.Coordinates?[dicount].Y

                           });
                    }
                        catch (Exception ex)
                        {

                        Log.WriteLog($"Error while adding Loadistributionreport : {ex.Message}", Logging.LogType.Exception, ex);
                       
                        }
                    }
             
            }
                catch (Exception ex)
                {
                // Errors outside the per-anchor step, such as a null Design or Anchor, are logged
                // and not rethrown. The caller gets no exception, and LoadDistributionReports
                // keeps whatever rows were built.
                Log.WriteLog($"Exception occured at Getreportcoordinates() : {ex.Message}", Logging.LogType.Exception, ex);
                
                }
            }

        /// <summary>
        /// Splits Fx, Fy and the torsion Mk among the anchors. The direct share of Fx is divided
        /// equally among anchors not slotted in X, and that of Fy among anchors not slotted in Y.
        /// Each anchor's torsional share is P times its distance from the centroid of the resisting
        /// anchors, divided by the sum of squared distances in Temp5 + Temp6. Results are appended
        /// to Vx, Vy and V.
        /// </summary>
        public void ResolveV()     // Anchor Shear X & Y Resolution
        {
            try
            {
                
          
            int i, j;
            double Temp1 = 0;
            double Temp2 = 0;
            double Average_X = 0;
            double Average_Y = 0;
            double Center_X = 0;
            double Center_Y = 0;
            List<double> DX = new List<double>();
            List<double> DY = new List<double>();
            List<double> D = new List<double>();
            List<double> DXX = new List<double>();
            List<double> DYY = new List<double>();
            List<double> DPX = new List<double>();
            List<double> DPY = new List<double>();
            List<double> PDX = new List<double>();
            List<double> PDY = new List<double>();
            List<double> PDXX = new List<double>();
            List<double> PDYY = new List<double>();
            List<double> PD = new List<double>();

            double Fx = this.Design.Actions.ForceX;          // Load Cases
            double Fy = this.Design.Actions.ForceY;         // Load Cases
            // Only the moment is scaled by Constants.MetricKiloFactor(); the forces and the
            // attachment location are used as stored.
            double Mz = this.Design.Actions.MomentZ * Constants.MetricKiloFactor();         // Load Cases
            double LX = this.Design.Attachment.LocationX;
            double LY = this.Design.Attachment.LocationY;
            double Px = 0;
            double Py = 0;
            double Mk = 0;
            double P = 0;
            double Mx = 0;
            double My = 0;
            double dX = 0;
            double dY = 0;
            double Temp3 = 0;
            double Temp4 = 0;
            double Temp5 = 0;
            double Temp6 = 0;

            var points = this.Design.Anchor.Coordinates.Count();

            // A lone anchor takes both forces directly, without slotting or torsion, and V is
            // their vector sum: Fx = 3 and Fy = 4 give V = 5.
            if (points == 1)     // just one single point
            {
                this.Vx.Add(this.Design.Actions.ForceX);
                Vy.Add(this.Design.Actions.ForceY);
                V.Add(Math.Sqrt(Math.Pow(Design.Actions.ForceX, 2) + Math.Pow(Design.Actions.ForceY, 2)));
                return;
            }

            Temp1 = 0;
            Temp2 = 0;
            i = 0;
            j = 0;

            
            // i counts anchors not slotted in X, and j counts those not slotted in Y. Average_X is
            // the mean X of anchors that resist Y shear, and Average_Y the mean Y of those that
            // resist X shear. Both are recomputed on each pass, and the last pass gives the full
            // averages. A direction where every anchor is slotted leaves its count at zero and its
            // average at 0/0, which is NaN.
            for (int m = 0; m < points; m++)         // that's working for Shear X
            {
                if (!this.Design.Fixture.SlottingY[m])
                {
                    Temp1 = Temp1 + this.Design.Anchor.Coordinates[m].X;
                    j = j + 1;
                    
                }

                if (!this.Design.Fixture.SlottingX[m])
                {
                    Temp2 = Temp2 + this.Design.Anchor.Coordinates[m].Y;
                    i = i + 1;
                    
                }
                Average_X = Temp1 / j;
                Average_Y = Temp2 / i;
            }

            Temp1 = 0;
            Temp2 = 0;
            // Center_X and Center_Y are the plain centroid of all anchors, slotted or not; they
            // feed DX, DY, DXX, DYY and D.
            for (int m = 0; m < points; m++)
            {
                Temp1 = Temp1 + this.Design.Anchor.Coordinates[m].X;
                Temp2 = Temp2 + this.Design.Anchor.Coordinates[m].Y;
            }
            Center_X = Temp1 / points;
            Center_Y = Temp2 / points;



            Temp3 = 0;
            Temp4 = 0;
            Temp5 = 0;
            Temp6 = 0;

            
            // DPY holds each anchor's X offset from Average_X, and DPX its Y offset from
            // Average_Y. Temp5 sums the squared Y offsets of anchors resisting X shear, and Temp6
            // the squared X offsets of anchors resisting Y shear, giving the polar term of the
            // resisting group. Four unslotted anchors at (±100, ±100) give Temp5 = Temp6 = 40000,
            // a sum of 80000.
            for (int k = 0; k < points; k++)
            {
                DX.Add(this.Design.Anchor.Coordinates[k].X - Center_X);
                DY.Add(this.Design.Anchor.Coordinates[k].Y - Center_Y);
                DXX.Add(Math.Pow(DX[k], 2));
                DYY.Add(Math.Pow(DY[k], 2));
                Temp4 = Temp4 + DYY[k];
                Temp3 = Temp3 + DXX[k];
                D.Add(DXX[k] + DYY[k]);
                DPY.Add(this.Design.Anchor.Coordinates[k].X - Average_X);
                DPX.Add(this.Design.Anchor.Coordinates[k].Y - Average_Y);
                PDY.Add(Math.Pow(DPY[k], 2));
                PDX.Add(Math.Pow(DPX[k], 2));
                if (!this.Design.Fixture.SlottingX[k])
                {
                    Temp5 = Temp5 + PDX[k];
                }
                if (!this.Design.Fixture.SlottingY[k])
                {
                    Temp6 = Temp6 + PDY[k];
                }
                PD.Add(PDY[k] + PDX[k]);
            }

            // Shear Calculation

            Mk = Mz + LX * Fy - LY * Fx;
            Px = Average_X;
            Py = Average_Y;
            for (int l = 0; l < points; l++)
            {
                // Mk is the torsion about the origin including the attachment offset, Mz + LX·Fy −
                // LY·Fx. P moves it to the resisting centroid (Px, Py), and its value does not
                // change across the loop.
                P = Fx * Py - Fy * Px + Mk;
                // PDXX and PDYY hold the absolute X and Y offsets; the signs are restored further
                // down.
                if (DPY[l] < 0)
                {
                    PDXX.Add(DPY[l] * -1);
                }
                else
                {
                    PDXX.Add(DPY[l]);
                }

                if (DPX[l] < 0)
                {
                    PDYY.Add(DPX[l] * -1);
                }
                else
                {
                    PDYY.Add(DPX[l]);
                }

                // Anchors slotted in X take no X shear, neither direct nor torsional. Otherwise Mx
                // is the torsional X component, P × |Y offset| / polar sum, and dX is the equal
                // share ForceX / i.
                if (!this.Design.Fixture.SlottingX[l])
                {
                    if (P != 0)
                    {
                        Mx = P * PDYY[l] / (Temp5 + Temp6);
                    }
                    dX = this.Design.Actions.ForceX / i;
                }
                else
                {
                    Mx = 0;
                    dX = 0;
                }

                if (!this.Design.Fixture.SlottingY[l])
                {
                    if (P != 0)
                    {
                        My = P * PDXX[l] / (Temp5 + Temp6);
                    }
                    dY = this.Design.Actions.ForceY / j;
                }
                else
                {
                    My = 0;
                    dY = 0;
                }
              
                // These sign flips give shear perpendicular to the radius: My flips for anchors
                // left of the centroid and Mx for anchors above it. Worked case: four anchors at
                // (±100, ±100), Fx = Fy = 0 and P = 8000. The anchor at (100, 100) gets Mx = 8000
                // × 100 / 80000 = 10, flipped to −10, and My = 10, so Vx = −10, Vy = 10 and V ≈
                // 14.14.
                if (DPY[l] < 0)
                {
                    My = My * -1;
                }
                if (DPX[l] > 0)
                {
                    Mx = Mx * -1;
                }

                Vx.Add(dX + Mx);     // Anchor Shear X
                Vy.Add(dY + My);     // Anchor Shear Y
                V.Add(Math.Pow(Math.Pow(Vx[l], 2) + Math.Pow(Vy[l], 2), 0.5));
            }
            }

            catch (Exception)
            {
                // The exception is rethrown unchanged; entries already appended to Vx, Vy and V
                // stay in place.
                throw;
            }
        }

        /// <summary>
        /// Finds the anchor axial forces. A fresh Temporary is filled from Design, the actions are
        /// moved to the origin and converted to solver units, and CheckComputable decides whether
        /// to try a case. The case depends on the standoff setting, the sign of Nzz and whether any
        /// moment is nonzero; Cases 2A and 3 fall back to others when they fail. The outcome is
        /// then copied onto this Force.
        /// </summary>
        public void ResolveN()
        {
            Nz = new List<double>();

            Temporary temporary = new Temporary();

            
            // The cases below read ACoordinates, ACentroid, BCoordinates, BArea, AreaSteelN,
            // MemberStrength, BHasFixture and the IsMultiRow flags from the Temporary. These two
            // calls therefore come before CheckComputable and before any case.
            DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.MasonryGeneralRequirements.ComputeAProperties(temporary,this.Design);
            DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.MasonryGeneralRequirements.ComputeBPProperties(temporary,this.Design);
            
            // Sets the moduli, modular ratio, Tolerance and EPS on the Temporary; the residual
            // checks and finite differences of every iterative case read them.
            SetConstants(temporary);


            // Clears the results before solving, so a case that fails leaves zero forces and an
            // empty Nz.
            temporary.IsResolved = false;
            temporary.Force_N = 0;
            temporary.Force_C = 0;
            temporary.Nz = new List<double>();


            temporary.ADiameter = this.Design.Anchor.Attributes.AnchorDiameter;
            // The sign flips here: a positive ForceZ becomes a negative Nzz, which the dispatch
            // sends to Case 2A unless a standoff is considered. For a non-IS design the force is
            // converted from kilonewtons to whole pound-force; for example, 1 kN becomes 225.
            temporary.Nzz = -ConvertForceToAppropriateImperialUnits(this.Design.Actions.ForceZ);
            // The axial force acting at the attachment location adds a moment about the origin:
            // Mxx gains ForceZ × LocationY and Myy loses ForceZ × LocationX. With MomentX 0,
            // ForceZ 10 and LocationY 50, Mxx = 500. Rounding to 12 decimals lets tiny leftovers
            // compare equal to zero in the dispatch.
            temporary.Mxx = Math.Round(ConvertMomentsToAppropriateImperialUnits(this.Design.Actions.MomentX)  + ConvertForceToAppropriateImperialUnits(this.Design.Actions.ForceZ) * ConvertLengthToAppropriateUnits(this.Design.Attachment.LocationY), 12);
            temporary.Myy = Math.Round(ConvertMomentsToAppropriateImperialUnits(this.Design.Actions.MomentY)  - ConvertForceToAppropriateImperialUnits(this.Design.Actions.ForceZ) * (ConvertLengthToAppropriateUnits(this.Design.Attachment.LocationX)), 12);


            // OUTPUT on the shared Design is replaced with a new Output before solving.
            Design.OUTPUT = new Output();
            
            // Must run before the dispatch. Besides rejecting designs that cannot be solved, it
            // sets Design.Fixture.IsStandoffConsidered, which the Case 1 test reads.
            temporary.CanResolve = CheckComputable(temporary);


              if (temporary.CanResolve)
            {
                // Case 0 marks the load as resolved without adding any anchor forces, so Nz ends
                // up empty.
                if (temporary.Nzz == 0 && temporary.Mxx == 0 && temporary.Myy == 0)
                {
                    // CASE 0: Nzz = Mxx = Myy = 0
                    var NeutralAxis_1 = new PointXY(this.Design.Anchor.Centroid.X, this.Design.Anchor.Centroid.Y);
                    var NeutralAxis_2 = new PointXY(this.Design.Anchor.Centroid.X, this.Design.Anchor.Centroid.Y);
                    temporary.IsResolved = true;
                    temporary.IsNonZero = false;
                    temporary.MethodID = "Case 0";
                }
                else if (this.Design.Fixture.HasStandoff && this.Design.Fixture.IsStandoffConsidered)
                {
                    // A considered standoff takes precedence over the sign of Nzz: Case 1 solves a
                    // tension-only anchor distribution for any axial load.
                    ComputeCase1(temporary);
                }
                else if (temporary.Nzz < 0)
                {
                    // Fallback chain for Nzz < 0. First the tension-only Case 2A, then Case 2B
                    // with base plate compression at the free rotation, then the wider search of
                    // Case 2C. Each is tried only when the previous one left IsResolved false.
                    ComputeCase2A(temporary);
                    if (!temporary.IsResolved)
                    {
                        ComputeCase2B(temporary);
                        if (!temporary.IsResolved)
                        {
                            ComputeCase2C(temporary);
                        }
                    }
                }
                else if (temporary.Nzz == 0 && (temporary.Mxx != 0 || temporary.Myy != 0))
                {
                    //CASE 3  Nzz = 0, there is at least a moment not zero
                    ComputeCase3(temporary);
                    // When Case 3 fails, Case 2C runs, and MethodID becomes Case3B (2C) whether or
                    // not 2C converges.
                    if (!temporary.IsResolved)
                    {
                        ComputeCase2C(temporary);
                        temporary.MethodID = "Case3B (2C)";
                    }
                }
                else if (temporary.Nzz > 0 && temporary.Mxx == 0 && temporary.Myy == 0)
                {
                    // With the branches above, every Nzz that is not NaN is covered, since Nzz ==
                    // 0 with both moments zero is Case 0. Only a NaN Nzz fails every comparison
                    // and reaches the exception below.
                    ComputeCase4(temporary);
                    //CASE 4  Nzz>0, Mxx=0, Myy=0
                }
                else if (temporary.Nzz > 0 && (temporary.Mxx != 0 || temporary.Myy != 0))
                {
                    //CASE 5  Nzz>0 and there is at least a moment not zero
                    ComputeCase5(temporary);
                }
                else
                {
                    //UNSPECIFIED FORCE COMBINATION 
                    throw new Exception("Unspecified Force Combination");
                }
            }
            else
                {
                    // An uncomputable design is logged here and then again by the check below.
                    temporary.IsResolved = false;
                    temporary.IsNonZero = false;
                    Log.WriteLog("ERROR: Can not resolve forces for provided design.", Logging.LogType.Error);
                }

            if (!temporary.IsResolved)
            {
                temporary.IsResolved = false;
                temporary.IsNonZero = false;
                Log.WriteLog($"ERROR: Can not resolve forces for provided design.{temporary.MethodID}", Logging.LogType.Error);
            }

            // Only these values are copied back from the Temporary; Force_N, Force_C,
            // ConcreteStrain, ConcreteStress and ABC were already written by the case methods.
            Econc = temporary.E_Concrete;
            IsForceResolved = temporary.IsResolved;
            Youngs = temporary.ModularRatio;
            EPS = temporary.EPS;

            
            // Nz is rebuilt from the Temporary's list, dropping anything the cases appended to
            // this.Nz directly. Each value goes through ConvertForceToAppropriateUnits, so non-IS
            // results come back converted from pound-force to kilonewtons.
            Nz = new List<double>();
            for (int i = 0; i < temporary.Nz.Count; i++)
            {
                this.Nz.Add(ConvertForceToAppropriateUnits(temporary.Nz[i]));
            }

            temporary.ACoordinates = null;
            temporary.BCoordinates = null;
            temporary.Force_N = 0;
            temporary.Force_C = 0;
            temporary.ConcreteStrain = 0;
            temporary.ConcreteStress = 0;
        }

        /// <summary>
        /// Chooses by Design.Details.UnitId. IS returns the value unchanged; any other unit reads
        /// it as pound-force and returns kilonewtons, so 1000 becomes about 4.448.
        /// </summary>
        private double ConvertForceToAppropriateUnits(double value)
        {
            if (this.Design.Details.UnitId == (int)Enumerations.SUdesignUnit.IS) return value;

            else return UnitConverter.ConvertByName((QuantityValue)value, QuantityType.Force.ToString(), ForceUnit.PoundForce.ToString(), ForceUnit.Kilonewton.ToString());

        }
        /// <summary>
        /// For a US design the value is read as kilonewtons per square millimetre and returned in
        /// megapascals, so 0.001 becomes 1. Any other unit returns pounds per square inch.
        /// </summary>
        private double ConvertPressureToAppropriateUnits(double value)
        {
            if (this.Design.Details.UnitId == (int)Enumerations.SUdesignUnit.US) return UnitConverter.ConvertByName((QuantityValue)value, QuantityType.Pressure.ToString(), PressureUnit.KilonewtonPerSquareMillimeter.ToString(), PressureUnit.Megapascal.ToString());
            else return UnitConverter.ConvertByName((QuantityValue)value, QuantityType.Pressure.ToString(), PressureUnit.KilonewtonPerSquareMillimeter.ToString(), PressureUnit.PoundForcePerSquareInch.ToString());

        }
        /// <summary>
        /// Non-IS designs read the value as millimetres and get inches, so 25.4 becomes 1.
        /// </summary>
        private double ConvertLengthToAppropriateUnits(double value)
        {
            if (this.Design.Details.UnitId == (int)Enumerations.SUdesignUnit.IS) return value;
            else return UnitConverter.ConvertByName((QuantityValue)value, QuantityType.Length.ToString(), LengthUnit.Millimeter.ToString(), LengthUnit.Inch.ToString());

        }

        /// <summary>
        /// Non-IS values go from kilonewtons to pound-force, rounded to a whole number. 1 kN gives
        /// 224.8…, returned as 225, and anything under 0.5 lbf becomes 0.
        /// </summary>
        private double ConvertForceToAppropriateImperialUnits(double value)
        {
            if (this.Design.Details.UnitId == (int)Enumerations.SUdesignUnit.IS) return value;
            else return Math.Round(UnitConverter.ConvertByName((QuantityValue)value, QuantityType.Force.ToString(), ForceUnit.Kilonewton.ToString(), ForceUnit.PoundForce.ToString()));

        }
        /// <summary>
        /// Non-IS moments go from kilonewton-metres to pound-force-inches, rounded to a whole
        /// number. 1 kN·m gives about 8850.7, returned as 8851.
        /// </summary>
        private double ConvertMomentsToAppropriateImperialUnits(double value)
        {
            if (this.Design.Details.UnitId == (int)Enumerations.SUdesignUnit.IS) return value;
            else return Math.Round(UnitConverter.ConvertByName((QuantityValue)value, QuantityType.Torque.ToString(), TorqueUnit.KilonewtonMeter.ToString(), TorqueUnit.PoundForceInch.ToString()));

        }
        /// <summary>
        /// The US-suffixed converters repeat the conversions above but choose by
        /// Globals.Default.ToCurrentDesignUnit instead of the design's own UnitId.
        /// </summary>
        private double ConvertForceToAppropriateUnitsUS(double value)
        {
            if (Shared.Globals.Default.ToCurrentDesignUnit == (int)Enumerations.SUdesignUnit.IS) return value;
            else return UnitConverter.ConvertByName((QuantityValue)value, QuantityType.Force.ToString(), ForceUnit.PoundForce.ToString(), ForceUnit.Kilonewton.ToString());
        }
        private double ConvertPressureToAppropriateUnitsUS(double value)
        {
            if (DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit == (int)Enumerations.SUdesignUnit.US) return UnitConverter.ConvertByName((QuantityValue)value, QuantityType.Pressure.ToString(), PressureUnit.KilonewtonPerSquareMillimeter.ToString(), PressureUnit.Megapascal.ToString());
            else return UnitConverter.ConvertByName((QuantityValue)value, QuantityType.Pressure.ToString(), PressureUnit.KilonewtonPerSquareMillimeter.ToString(), PressureUnit.PoundForcePerSquareInch.ToString());
        }
        private double ConvertLengthToAppropriateUnitsUS(double value)
        {
            if (DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit == (int)Enumerations.SUdesignUnit.IS) return value;
            else return UnitConverter.ConvertByName((QuantityValue)value, QuantityType.Length.ToString(), LengthUnit.Millimeter.ToString(), LengthUnit.Inch.ToString());
        }
        private double ConvertForceToAppropriateImperialUnitsUS(double value)
        {
            if (DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit == (int)Enumerations.SUdesignUnit.IS) return value;
            else return Math.Round(UnitConverter.ConvertByName((QuantityValue)value, QuantityType.Force.ToString(), ForceUnit.Kilonewton.ToString(), ForceUnit.PoundForce.ToString()));
        }
        private double ConvertMomentsToAppropriateImperialUnitsUS(double value)
        {
            if (DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit == (int)Enumerations.SUdesignUnit.IS) return value;
            else return Math.Round(UnitConverter.ConvertByName((QuantityValue)value, QuantityType.Torque.ToString(), TorqueUnit.KilonewtonMeter.ToString(), TorqueUnit.PoundForceInch.ToString()));
        }

        /// <summary>
        /// Distributes Nzz and the moments over the anchors as a linear stress field on equal
        /// points, without base plate contact. The anchors are translated to their centroid and
        /// rotated by the angle from the inertia-scaled moments, and the two extreme-fibre values
        /// are found. Each anchor then gets a value interpolated by its rotated Y. Unlike ResolveN,
        /// no unit conversion is applied.
        /// </summary>
        public void ResolveNEQ()
        // Anchor Tensile Load 

        {
            try
            {
                // Nzz is minus ForceZ. The moments are scaled by Constants.MetricKiloFactor(); the
                // force is not.
                Nzz = -this.Design.Actions.ForceZ;
                Mxx = this.Design.Actions.MomentX * Constants.MetricKiloFactor();
                Myy = this.Design.Actions.MomentY * Constants.MetricKiloFactor();

                //Calculate the Centroid of the Anchor Pattern
                PointXY CA_C0 = ForcesUtility.ComputeCentroid(this.Design.Anchor.Coordinates);

                //Translate Anchor Coordinates
                List<PointXY> CA_T0 = new List<PointXY>();
                foreach (PointXY point in this.Design.Anchor.Coordinates)
                {
                    PointXY point0 = new PointXY { X = point.X - CA_C0.X, Y = point.Y - CA_C0.Y };
                    CA_T0.Add(point0);
                }

                //Calculate the Centroid and Moment of Inertia of the Anchors
                PointXY CA_C = ForcesUtility.ComputeCentroid(CA_T0);
                PointXY CA_I = ForcesUtility.ComputeInertias(CA_T0, CA_C);

                //Calculate the Eccentricity Increase Due to Translation
                MxxInitial = Mxx + Nzz * CA_C.Y;
                MyyInitial = Myy - Nzz * CA_C.X;

                //Calculate the Rotation Angle to Place Symmetry Axis Parallel to Global
                double A_T = ForcesUtility.ComputeTheta(MxxInitial / CA_I.X, MyyInitial / CA_I.Y);

                //Rotate Anchor Coordinates
                this.A_Coordinates_R = ForcesUtility.RotateCoordinates(CA_T0, A_T);

                //Calculate Max and Min Coordinates of the Anchors
                double CA_Max = this.A_Coordinates_R.Max(T => T.Y);
                double CA_Min = this.A_Coordinates_R.Min(T => T.Y);

                //Calculate the Moments of Inertia about the Rotated Coordinates
                PointXY CA_C_R = ForcesUtility.ComputeCentroid(this.A_Coordinates_R);
                A_Inertia_R = ForcesUtility.ComputeInertias(this.A_Coordinates_R, CA_C_R);

                //Rotate the Applied Moments 
                Moments_R = ForcesUtility.RotateMoments(Mxx, Myy, A_T);

                //Calculate Normal Stresses using the accumulated Moments for Increased Eccentricity due to Translation and Rotation
                double Stress_Max = -Nzz / Design.Anchor.Coordinates.Count - ((Moments_R.X + Nzz * CA_C.Y) / A_Inertia_R.X) * CA_Max;
                double Stress_Min = -Nzz / Design.Anchor.Coordinates.Count - ((Moments_R.X + Nzz * CA_C.Y) / A_Inertia_R.X) * CA_Min;


                double AX_SUM = 0;
                double AX_Tension = 0;
                double AX_Compression = 0;

                List<double> AX_R = new List<double>();
                for (int i = 0; i < Design.Anchor.Coordinates.Count; i++)
                {
                    AX_R.Add(0);
                }

                // Each anchor gets a value linear between Stress_Max and Stress_Min, set by its
                // fraction of the distance from CA_Min to CA_Max. When every rotated Y is zero
                // that fraction would be 0/0, so every anchor takes Stress_Max instead.
                for (int i = 0; i < Design.Anchor.Coordinates.Count; i++)
                {
                    if (CA_Max == 0 && CA_Min == 0)
                    {
                        AX_R[i] = Stress_Max;
                    }
                    else
                        AX_R[i] = ((this.A_Coordinates_R[i].Y - CA_Min) / (CA_Max - CA_Min)) * (Stress_Min - Stress_Max) + Stress_Max;

                    AX_SUM = AX_SUM + AX_R[i];
                    if (AX_R[i] > 0)
                    {
                        AX_Tension = AX_Tension + AX_R[i];
                    }
                    if (AX_R[i] < 0)
                    {
                        AX_Compression = AX_Compression - AX_R[i];
                    }
                }

                // Nz is replaced, not appended to, so one call leaves one value per anchor; in the
                // four-anchor example each gets 10.
                Nz = new List<double>();
                for (int i = 0; i < Design.Anchor.Coordinates.Count; i++)
                {
                    Nz.Add(AX_R[i]);
                }

            }

            catch (Exception)
            {
                throw;
            }
        }


        #endregion
        #region Private Methods

        /// <summary>
        /// Gives the Temporary its solver constants. E_Steel is 210 GPa and E_Concrete 30 GPa, both
        /// in pounds per square inch (about 30,457,924 and 4,351,132), so ModularRatio is 7.
        /// Tolerance 0.1 is the absolute bound that every residual must meet, and EPS 0.0001 is the
        /// relative finite-difference step.
        /// </summary>
        public void SetConstants(Force.Temporary temporary)

        {
            temporary.E_Steel = Convert.ToDouble(UnitsNet.Pressure.FromGigapascals(210).PoundsForcePerSquareInch);
            temporary.E_Concrete = Convert.ToDouble(UnitsNet.Pressure.FromGigapascals(30).PoundsForcePerSquareInch);
            temporary.ModularRatio = temporary.E_Steel / temporary.E_Concrete;
            temporary.Tolerance = 0.1;
            temporary.EPS = 0.0001;

        }

        /// <summary>
        /// Case 1, used with a considered standoff, finds the anchor-only linear distribution that
        /// balances Nzz, Mxx and Myy. Its unknowns are the rotation TH and the stresses SX_Max and
        /// SX_Min at the two ends of the anchor group. A Newton step with finite-difference
        /// derivatives of OnlyTension updates all three until every residual is within Tolerance,
        /// the Jacobian turns singular, or ten seconds pass.
        /// </summary>
        public void ComputeCase1(Force.Temporary temporary)
        {
            // The token source cancels itself after ten seconds of wall time. The loop checks it
            // on each pass, so a timeout leaves IsResolved false.
            CancellationToken token = new CancellationTokenSource(TimeSpan.FromSeconds(10)).Token;
            //Compute Forces Given Expected Rotation
            double FP_M_X = Math.Round(temporary.Mxx + temporary.Nzz * temporary.ACentroid.Y, 12);          // The second term is for Translation
            double FP_M_Y = Math.Round(temporary.Myy - temporary.Nzz * temporary.ACentroid.X, 12);

            double TH = ForcesUtility.ComputeTheta(FP_M_X, FP_M_Y);                      // Free Rotation
            List<PointXY> C0_R = ForcesUtility.RotateCoordinates(temporary.ACoordinates, TH);
            PointXY C_SUM = ForcesUtility.ComputeCentroid(C0_R);
            PointXY SX_SUM = ForcesUtility.ComputeInertias(C0_R, C_SUM);
            // ComputeLimits returns points under the keys Max and Min; only their Y values are
            // used here.
            Dictionary<string, PointXY> limits = ForcesUtility.ComputeLimits(C0_R, false);
            PointXY CMOMENTS = ForcesUtility.RotateMoments(temporary.Mxx, temporary.Myy, TH);
            double f = 0;
            // With zero inertia about the rotated X axis, f stays 0 and both starting stresses
            // equal the mean share −Nzz / n.
            if (SX_SUM.X != 0)

            {
                f = (CMOMENTS.X + temporary.Nzz * C_SUM.Y) / SX_SUM.X;
            }

            // Starting guess from plain linear elasticity: for Nzz = −40 on four anchors with f =
            // 0, SX_Max = SX_Min = 10.
            double SX_Max = -temporary.Nzz / temporary.ACoordinates.Count - f * limits["Max"].Y;
            double SX_Min = -temporary.Nzz / temporary.ACoordinates.Count - f * limits["Min"].Y;

            while (!temporary.IsResolved && temporary.CanResolve && !token.IsCancellationRequested)
            {
                double[] Eq = OnlyTension(TH, SX_Max, SX_Min, temporary);
                if (Math.Abs(Eq[0]) <= temporary.Tolerance && Math.Abs(Eq[1]) <= temporary.Tolerance && Math.Abs(Eq[2]) <= temporary.Tolerance)

                {
                    temporary.IsResolved = true;
                    temporary.IsNonZero = true;
                    // On convergence the anchors are rotated and moved to their centroid again,
                    // exactly as OnlyTension does, so the forces written below match the
                    // distribution that satisfied the residuals.
                    List<PointXY> g = temporary.ACoordinates != null? ForcesUtility.RotateCoordinates(temporary.ACoordinates, TH) : new List<PointXY>();
                    C_SUM = ForcesUtility.ComputeCentroid(g);
                    List<PointXY> C_COORDINATES = ForcesUtility.TranslateCoordinates(g, C_SUM);
                    limits = ForcesUtility.ComputeLimits(C_COORDINATES, false);
                    double N;
                    foreach (PointXY P in C_COORDINATES)
                    {
                        if (limits["Max"].Y == 0 && limits["Min"].Y == 0)
                        {
                            N = SX_Max;
                        }
                        else
                        {
                            // An anchor at the top limit gets SX_Min and one at the bottom limit
                            // gets SX_Max. Three anchors at Y = −100, 0 and 100 with SX_Max 30 and
                            // SX_Min 10 get 30, 20 and 10.
                            N = ((limits["Max"].Y - P.Y) / (limits["Max"].Y - limits["Min"].Y)) * (SX_Max - SX_Min) + SX_Min;
                        }
                        temporary.Nz.Add(N);
                        // Positive and zero forces sum into Force_N and negative ones into
                        // Force_C, both in solver units; the Force properties take the running
                        // totals.
                        if (N >= 0)
                        {
                            temporary.Force_N = temporary.Force_N + N;        // Anchor Tensile Force Resolutions
                            this.Force_N = temporary.Force_N;
                        }
                        else
                        {
                            temporary.Force_C = temporary.Force_C + N;
                            this.Force_C = temporary.Force_C;
                        }
                        this.Nz.Add(ConvertForceToAppropriateUnits(N));
                    }

                    temporary.ConcreteStrain = 0;
                    ConcreteStrain = temporary.ConcreteStrain;
                    temporary.ConcreteStress = 0;
                    ConcreteStress = temporary.ConcreteStress;
                    // The angle is stored in degrees, on the Temporary only.
                    temporary.NeutralAxisAngle = TH * 180 / Math.PI;
                    temporary.CoeffA = 0;
                    temporary.CoeffB = 0;
                    temporary.CoeffC = 1;
                    ABC = (0,
                        0,
                        1);

                }
                else
                {
                    //Partial Derivative
                    double S_Stress = Math.Abs(SX_Max * temporary.EPS);
                    double S_Length = Math.Abs(SX_Min * temporary.EPS);
                    double S_Theta = Math.Abs(TH * temporary.EPS);
                    if (S_Theta == 0)
                    {
                        S_Theta = 0.001;
                    }
                    double[] N__1 = OnlyTension(TH + S_Theta, SX_Max, SX_Min, temporary);
                    double[] N_Stress = OnlyTension(TH, SX_Max + S_Stress, SX_Min, temporary);
                    double[] N_Angle = OnlyTension(TH, SX_Max, SX_Min + S_Length, temporary);
                    // Row k holds the change in all three residuals when the k-th variable moves:
                    // N__1 perturbs TH, N_Stress perturbs SX_Max and N_Angle perturbs SX_Min. NA
                    // is therefore the transposed Jacobian, which is why it is transposed again
                    // before inversion.
                    double[,] NA = new double[,]
                    {
                        { (N__1[0]-Eq[0])/S_Theta, (N__1[1]-Eq[1])/S_Theta, (N__1[2]-Eq[2])/S_Theta },
                        { (N_Stress[0]-Eq[0])/S_Stress, (N_Stress[1]-Eq[1])/S_Stress, (N_Stress[2]-Eq[2])/S_Stress },
                        { (N_Angle[0]-Eq[0])/S_Length, (N_Angle[1]-Eq[1])/S_Length, (N_Angle[2]-Eq[2])/S_Length }
                    };

                    double[,] C = new double[3,1];
                    C[0,0] = Eq[0];
                    C[1, 0] = Eq[1];
                    C[2, 0] = Eq[2];
                    // A null inverse means a singular Jacobian. CanResolve then goes false, and
                    // the while condition ends the search unresolved.
                    double[,] B = Matrix.Inverse(Matrix.Transpose(NA));
                    //Find step
                    if (B != null)
                    {
                        //Apply step
                        double[,] XS = Matrix.Product(B, C);
                        // Plain Newton update x − J⁻¹·r, with the rows of XS in the order TH,
                        // SX_Max, SX_Min. Unlike Case 2A, there is no step halving here.
                        TH = TH - XS[0,0];
                        SX_Max = SX_Max - XS[1,0];
                        SX_Min = SX_Min - XS[2,0];
                    }
                    else
                    {
                        temporary.CanResolve = false;
                    }
                }

            }
        }

        /// <summary>
        /// Case 2A solves for tension-only anchor forces under net uplift, like Case 1, but
        /// requires both end stresses to stay positive. The Newton step is halved while it would
        /// make either end negative. A converged result is kept only if the linear profile stays
        /// non-negative out to the base plate edges; otherwise IsResolved is reset and ResolveN
        /// moves on to Case 2B.
        /// </summary>
        private void ComputeCase2A(Force.Temporary temporary)
        {
            CancellationToken token = new CancellationTokenSource(TimeSpan.FromSeconds(10)).Token;

            bool Done = false;
            // Compute Initial Guess & Forces Given Expected Rotation
            double FP_M_X = Math.Round(temporary.Mxx + temporary.Nzz * temporary.ACentroid.Y, 12); //The second term is for Translation
            double FP_M_Y = Math.Round(temporary.Myy - temporary.Nzz * temporary.ACentroid.X, 12); //The second term is for Translation
            double TH = ForcesUtility.ComputeTheta(FP_M_X, FP_M_Y);   //Free Rotation

            List<PointXY> C0_R = temporary.ACoordinates != null? ForcesUtility.RotateCoordinates(temporary.ACoordinates, TH) : new List<PointXY>();
            PointXY C_SUM = ForcesUtility.ComputeCentroid(C0_R);
            PointXY SX_SUM = ForcesUtility.ComputeInertias(C0_R, C_SUM);
            Dictionary<string, PointXY> limits = ForcesUtility.ComputeLimits(C0_R,false);
            // The rotated moments are also moved to the rotated centroid using Nzz, so A is the
            // stress gradient about that centroid.
            PointXY CMOMENTS = ForcesUtility.TranslateMoments(ForcesUtility.RotateMoments(temporary.Mxx, temporary.Myy, TH), temporary.Nzz, C_SUM);
            double A = 0;
            if (SX_SUM.X != 0)
            {
                A = CMOMENTS.X / SX_SUM.X;
            }

            double SX_Max = -temporary.Nzz / temporary.ACoordinates.Count - A * limits["Max"].Y;
            double SX_Min = -temporary.Nzz / temporary.ACoordinates.Count - A * limits["Min"].Y;
            // A negative SX_Min is moved to 1 and SX_Max is lowered by the same amount, keeping
            // the sum of the two unchanged: 30 and −10 become 19 and 1, still totalling 20.
            if (SX_Min<0)
            {
            SX_Max = SX_Max + SX_Min - 1;
            SX_Min = 1;
            }

            // The loop runs only while the smaller end stress exceeds 0.01. A starting pair at or
            // below 0.01 therefore ends Case 2A at once, unresolved.
            double Stress = Math.Min(SX_Max, SX_Min);

            while (Stress > 0.01 && temporary.IsResolved == false && temporary.CanResolve && !Done && !token.IsCancellationRequested)
            {
                double[] Eq = OnlyTension(TH, SX_Max, SX_Min, temporary);
                if (Math.Abs(Eq[0]) <= temporary.Tolerance && Math.Abs(Eq[1]) <= temporary.Tolerance && Math.Abs(Eq[2]) <= temporary.Tolerance)
                {
                    temporary.IsResolved = true;
                    temporary.IsNonZero = true;
                    temporary.MethodID = "Case 2A";
                    List<PointXY> C0 = temporary.ACoordinates != null? ForcesUtility.RotateCoordinates(temporary.ACoordinates, TH) : new List<PointXY>();
                    C_SUM = ForcesUtility.ComputeCentroid(C0);
                    List<PointXY> G = ForcesUtility.TranslateCoordinates(C0, C_SUM);
                    limits = ForcesUtility.ComputeLimits(G,false);

                    double N;
                    foreach (PointXY P in G)
                    {
                        N = limits["Max"].Y == 0 && limits["Min"].Y == 0 ? SX_Max : ((limits["Max"].Y - P.Y) / (limits["Max"].Y - limits["Min"].Y)) * (SX_Max - SX_Min) + SX_Min;
                        temporary.Force_N += N;
                        Force_N = temporary.Force_N;
                        temporary.Nz.Add(N);
                        this.Nz.Add(ConvertForceToAppropriateUnits(N));
                    }
                    temporary.Force_C = 0;
                    Force_C = temporary.Force_C;
                    temporary.ConcreteStrain = 0;
                    ConcreteStrain = temporary.ConcreteStrain;
                    temporary.ConcreteStress = 0;
                    ConcreteStress = temporary.ConcreteStress;
                    temporary.NeutralAxisAngle = TH * 180 / Math.PI;
                    temporary.CoeffA = 0;
                    temporary.CoeffB = 0;
                    temporary.CoeffC = 1;
                    ABC = (0, 0, 1);

                    // Check whether the fixture edges stay in tension
                    Dictionary<string, PointXY> Y = ForcesUtility.ComputeLimits(C0,false);
                    List<PointXY> FPC = temporary.BCoordinates != null ? ForcesUtility.RotateCoordinates(temporary.BCoordinates, TH) : new List<PointXY>();
                    Dictionary<string, PointXY> Z = ForcesUtility.ComputeLimits(FPC, false);
                      double FP_Max = 0, FP_Min = 0;
                    if (FPC.Count != 0)
                    {
                        FP_Max = Z["Max"].Y;
                        FP_Min = Z["Min"].Y;
                    }
                      // b2 is the stress change per unit of rotated Y across the anchors, used to
                      // extend the profile to the plate edges. With SX_Max 20, SX_Min 10 and an
                      // anchor spread of 200, b2 = 0.05. A plate edge 50 beyond the top anchor
                      // then gives 10 − 0.05 × 50 = 7.5. Without plate coordinates, both edges are
                      // taken as 0.
                      double b2 = (Y["Max"].Y == 0 && Y["Min"].Y == 0) ? 0 : (SX_Max - SX_Min) / (Y["Max"].Y - Y["Min"].Y);

                    double StressAtFixtureMax = SX_Min - b2 * (FP_Max - Y["Max"].Y);
                    double StressAtFixtureMin = SX_Max - b2 * (FP_Min - Y["Min"].Y);
                    // If the linear stress profile, extended out to the fixture edges, turns
                    // compressive anywhere, this tension-only solution is not accepted. Done ends
                    // the loop. The flag written here is temporary.IsResolved, which ResolveN
                    // checks.
                    if (Math.Min(StressAtFixtureMin, StressAtFixtureMax) < 0)
                    {
                        temporary.IsResolved = false;
                        Done = true;
                    }

                }

                else
                {
                    // Steps scale with each value's magnitude; only an exactly zero TH gets the
                    // fixed 0.001-radian step.
                    double S_Stress = Math.Abs(SX_Max) * temporary.EPS;
                    double S_Length = Math.Abs(SX_Min) * temporary.EPS;
                    double S_Theta = Math.Abs(TH) * temporary.EPS;
                    if (TH == 0)
                    {
                        S_Theta = 0.001;
                    }
                    double[] NT = OnlyTension(TH + S_Theta, SX_Max, SX_Min, temporary);

                    double[] NS = OnlyTension(TH, SX_Max + S_Stress, SX_Min, temporary);
                    double[] SN = OnlyTension(TH, SX_Max, SX_Min + S_Length, temporary);
                    // Rows follow the variables TH, SX_Max and SX_Min; transposing before
                    // inversion gives the Jacobian.
                    double[,] NA = new double[,]
                    {
                        { (NT[0]-Eq[0])/S_Theta, (NT[1]-Eq[1])/S_Theta, (NT[2]-Eq[2])/S_Theta},
                        { (NS[0]-Eq[0])/S_Stress, (NS[1]-Eq[1])/S_Stress, (NS[2]-Eq[2])/S_Stress},
                        { (SN[0]-Eq[0])/S_Length, (SN[1]-Eq[1])/S_Length, (SN[2]-Eq[2])/S_Length}
                    };
                    double[,] C = new double[3,1];
                    C[0,0] = Eq[0];
                    C[1,0] = Eq[1];
                    C[2,0] = Eq[2];

                    double[,] B = Matrix.Inverse(Matrix.Transpose(NA));
                    if (B != null)
                    {
                        double[,] XS = Matrix.Product(B, C);
                        TH = TH - XS[0,0];
                        SX_Max = SX_Max - XS[1,0];
                        SX_Min = SX_Min - XS[2,0];

                        Stress = Math.Min(SX_Max, SX_Min);
                        int m = 1;

                        // Step halving on a negative stress. These lines pair XS[0,0] with TH,
                        // XS[1,0] with SX_Max and XS[2,0] with SX_Min, as the Newton step above
                        // does.
                        while (Stress < 0)
                        {
                            if (m >= 100) { break; }

                            // Each pass takes back half of the remaining step, leaving a net step
                            // of XS / 2^m: m = 1 leaves half and m = 2 a quarter. After 100
                            // halvings it stops, even if the stress is still negative.
                            TH = TH + XS[0,0] / Math.Pow(2, m - 1) - XS[0,0] / Math.Pow(2, m);
                            SX_Max = SX_Max + XS[1,0] / Math.Pow(2, m - 1) - XS[1,0] / Math.Pow(2, m);
                            SX_Min = SX_Min + XS[2,0] / Math.Pow(2, m - 1) - XS[2,0] / Math.Pow(2, m);
                            Stress = Math.Min(SX_Max, SX_Min);

                            m += 1;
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
        /// Case 2B lets the base plate bear: SumForces balances a compression block of depth Length
        /// and peak Stress on the plate against tension in the anchors behind the neutral axis.
        /// Three nested loops supply starting points: a trial stress growing in steps of 2% of
        /// MemberStrength, a depth growing in 5% steps of the plate's rotated extent, and up to 20
        /// Newton iterations from each pair. The trial stress has no upper bound; convergence, a
        /// singular Jacobian or the ten-second token ends the search.
        /// </summary>
        private void ComputeCase2B(Force.Temporary temporary)
        {

                CancellationToken token = new CancellationTokenSource(TimeSpan.FromSeconds(10)).Token;

                //Compute Forces Given Expected Rotation
                double FP_M_X = Math.Round(temporary.Mxx + temporary.Nzz * temporary.ACentroid.Y, 12); 
                double FP_M_Y = Math.Round(temporary.Myy - temporary.Nzz * temporary.ACentroid.X, 12); 
                double TH = ForcesUtility.ComputeTheta(FP_M_X, FP_M_Y); 
                // Plate limits are taken once, at the starting rotation; Init_F_G below keeps that
                // extent while Newton moves TH.
                Dictionary<string, PointXY> FPC0_Y = ForcesUtility.ComputeLimits(ForcesUtility.RotateCoordinates(temporary.BCoordinates, TH), false);
                double Guess = 0;
                while (!temporary.IsResolved && temporary.CanResolve && !token.IsCancellationRequested)
                {
                    // With MemberStrength 2000, successive trial stresses are 40, 80, 120 and so
                    // on.
                    Guess = Guess + 0.02 * temporary.MemberStrength;
                    double Init_F_G = FPC0_Y["Max"].Y - FPC0_Y["Min"].Y;
                    double Depth = 0;

                    while (!temporary.IsResolved && temporary.CanResolve && Depth < Init_F_G && !token.IsCancellationRequested)
                    {
                        // Depths of 5%, 10% and so on up to the full extent are tried. With an
                        // extent of 300 that is 15, 30, …, 300, and the last one fails the inner
                        // test Length < Init_F_G.
                        Depth = Depth + 0.05 * Init_F_G;
                        double Length = Depth;
                        double Stress = Guess;
                        int iterationCounterloop346 = 0; 
                        while (!temporary.IsResolved && temporary.CanResolve && Stress > 0 && iterationCounterloop346 < 20 && Length >= 0 && Length < Init_F_G && !token.IsCancellationRequested)
                        {
                            iterationCounterloop346++;
                            double[] Eq = SumForces(TH, Stress, Length, temporary);
                            if (Math.Abs(Eq[0]) <= temporary.Tolerance && Math.Abs(Eq[1]) <= temporary.Tolerance && Math.Abs(Eq[2]) <= temporary.Tolerance)
                            {

                                temporary.IsResolved = true;
                                temporary.IsNonZero = true;
                                temporary.MethodID = "Case 2B";
                                // Tmax returns the anchor tensions in solver units and also
                                // appends converted copies to this.Nz, which ResolveN rebuilds
                                // later.
                                temporary.Nz = Tmax(TH, Stress, Length, temporary);
                                temporary.Force_C = Cmax(TH, Stress, Length, temporary);
                                Force_C = temporary.Force_C;
                                temporary.ConcreteStrain = (Stress / temporary.E_Concrete) * 1000;
                                ConcreteStrain = temporary.ConcreteStrain;
                                temporary.ConcreteStress = Stress;
                                ConcreteStress = temporary.ConcreteStress;
                                temporary.Force_N = temporary.Nz.Sum();
                                Force_N = temporary.Force_N;

                                //Find Neutral Axis Parameters 
                                List<PointXYZ> A0_S = new List<PointXYZ>();
                                // Each anchor becomes a point in millimetres whose Z is its force
                                // per unit steel area, divided by the modular ratio. For example,
                                // 1000 lbf is about 4448 N; over 0.2 in² (129.03 mm²) that is 34.5
                                // N/mm², and dividing by 7 gives about 4.93.
                                for (int i = 0; i < temporary.ACoordinates.Count; i++)
                                {
                                    A0_S.Add(new PointXYZ

                                        (
                                        UnitsNet.Length.FromInches((temporary.ACoordinates[i].X)).Millimeters,
                                        UnitsNet.Length.FromInches(temporary.ACoordinates[i].Y).Millimeters,
                                        UnitsNet.Force.FromPoundsForce(temporary.Nz[i]).Newtons / Area.FromSquareInches(temporary.AreaSteelN).SquareMillimeters / temporary.ModularRatio

                                        )
                                    );
                                }


                                // The anchor with the largest Z is the reference point for the
                                // neutral-axis fit. First throws InvalidOperationException if
                                // there are no anchors.
                                PointXYZ A_Q = A0_S.OrderByDescending(P => P.Z).First();


                                (temporary.CoeffA, temporary.CoeffB, temporary.CoeffC) = ForcesUtility.ComputeNeutralAxis(temporary.BCoordinates, TH, Length, temporary.ModularRatio, A_Q);
                                ABC = (temporary.CoeffA, temporary.CoeffB, temporary.CoeffC);
                            }
                            else
                            {
                                double E_Stress = Math.Abs(Stress * temporary.EPS);
                                double E_Length = Math.Abs(Length * temporary.EPS);
                                double E_Theta = Math.Abs(TH * temporary.EPS);
                                if (TH == 0)
                                {
                                    E_Theta = 0.001;
                                }
                                double[] S__1 = SumForces(TH, Stress + E_Stress, Length, temporary);
                                double[] N_Theta = SumForces(TH + E_Theta, Stress, Length, temporary);
                                double[] N_Length = SumForces(TH, Stress, Length + E_Length, temporary);
                                // Row order here is Stress, TH, Length, and DX below follows it,
                                // unlike Cases 1 and 2A, where the rotation comes first.
                                double[,] JM = new double[,]
                                {
                                    { (S__1[0]-Eq[0])/E_Stress, (S__1[1]-Eq[1])/E_Stress, (S__1[2]-Eq[2])/E_Stress },
                                    { (N_Theta[0]-Eq[0])/E_Theta, (N_Theta[1]-Eq[1])/E_Theta, (N_Theta[2]-Eq[2])/E_Theta },
                                    { (N_Length[0]-Eq[0])/E_Length, (N_Length[1]-Eq[1])/E_Length, (N_Length[2]-Eq[2])/E_Length }

                                };
                                double[,] EQU = new double[3,1];
                                EQU[0,0] = Eq[0];
                                EQU[1,0] = Eq[1];
                                EQU[2,0] = Eq[2];
                                double[,] INJM = Matrix.Inverse(Matrix.Transpose(JM));
                                if (INJM != null)
                                {
                                    double[,] DX = Matrix.Product(INJM, EQU);
                                    Stress = Stress - DX[0,0];
                                    TH = TH - DX[1,0];
                                    Length = Length - DX[2,0];
                                    int OI = 1;
                                    // Halves the step while Stress is negative, up to 1024 times.
                                    // Hitting the cap leaves the values as they are and lets the
                                    // loop conditions decide.
                                    while (Stress < 0)
                                    {
                                        if (OI >= 1024) { break; }
                                        Stress = Stress + DX[0,0] / Math.Pow(2, OI - 1) - DX[0,0] / Math.Pow(2, OI);
                                        TH = TH + DX[1,0] / Math.Pow(2, OI - 1) - DX[1,0] / Math.Pow(2, OI);
                                        Length = Length + DX[2,0] / Math.Pow(2, OI - 1) - DX[2,0] / Math.Pow(2, OI);
                                        OI += 1;
                                    }
                                }
                                else { temporary.CanResolve = false; }
                            }
                        }
                    }

                }

        }

        /// <summary>
        /// Case 2C is the widest search, the last resort for uplift and for a failed Case 3. It
        /// tries rotations starting at the quarter-turn below the free rotation and stepping down
        /// by 0.1 radian. For each rotation, base stresses rise in steps of 2% of MemberStrength
        /// until they reach MemberStrength, each followed by depths in 5% steps and up to 20 Newton
        /// iterations. With a positive MemberStrength, convergence or the ten-second token, tested
        /// in the inner loops, ends it; CanResolve is not tested.
        /// </summary>
        private void ComputeCase2C(Force.Temporary temporary)
        {
            CancellationToken token = new CancellationTokenSource(TimeSpan.FromSeconds(10)).Token;
            //Compute Initial Guess & Forces  Given Expected Rotation
            double FP_M_X = Math.Round(temporary.Mxx + temporary.Nzz * temporary.ACentroid.Y, 12); //The second term is for Translation
            double FP_M_Y = Math.Round(temporary.Myy - temporary.Nzz * temporary.ACentroid.X, 12); //The second term is for Translation
            double TH = ForcesUtility.ComputeTheta(FP_M_X, FP_M_Y);   //Free Rotation
            // Brings the angle into [0, 2π) for the quadrant test below.
            if (TH < 0) { TH = TH + 2 * Math.PI; }
            double Init_R_G = 0;

            // Init_R_G is the start of the quarter-turn holding TH. 2.0 rad lies between π/2 and π
            // and gives π/2; −0.5 rad becomes about 5.78 and gives 3π/2.
            if (TH >= 0 && TH < Math.PI / 2)
            {
                Init_R_G = 0;
            }
            else if (TH >= Math.PI / 2 && TH < Math.PI)
            {
                Init_R_G = Math.PI / 2;
            }
            else if (TH >= Math.PI && TH < 3 * Math.PI / 2)
            {
                Init_R_G = Math.PI;
            }
            else if (TH >= 3 * Math.PI / 2 && TH < 2 * Math.PI)
            {
                Init_R_G = 3 * Math.PI / 2;
            }
            double Guess = 0;
            double init_F_G = -1;
                
            while (true)
            {
                init_F_G++;
                if (init_F_G == 0)
                {
                    Guess = Init_R_G;
                }
                else
                {
                    // Later passes step down from that start: with init_F_G = 3 from π/2, the
                    // rotation tried is 1.571 − 0.3 = 1.271. The rotation is not wrapped, so it
                    // can go below zero.
                    Guess = Init_R_G - 0.1 * init_F_G;
                }
                // Starts 2% below zero so that the first increment inside gives a base stress of
                // 0.
                double BaseStress = -0.02 * temporary.MemberStrength;
                bool nextRotation = false;

            while (true)
            {
                double Rotation = Guess;
                // The plate extent is recomputed for each base stress at the current rotation
                // guess.
                Dictionary<string, PointXY> FPC0_Y = ForcesUtility.ComputeLimits(ForcesUtility.RotateCoordinates(temporary.BCoordinates, Rotation), false);
                double Init_F_G = FPC0_Y["Max"].Y - FPC0_Y["Min"].Y;
                    BaseStress += 0.02 * temporary.MemberStrength;
                    double TrialStress = 0;
                    double Depth = 0;
                    // Once the base stress reaches MemberStrength, this rotation is exhausted and
                    // the outer loop moves on to the next one.
                    if (BaseStress >= temporary.MemberStrength)
                    {
                        nextRotation = true;
                        break;
                    }
                    TrialStress = BaseStress;
                    bool nextStress = false;
                    while (!temporary.IsResolved && !token.IsCancellationRequested)
                    {
                        // The depth loop below only exits normally with Depth at the full extent,
                        // so this test fires on the second pass. Each base stress therefore gets
                        // one trial stress, 2% of MemberStrength above it; with a zero extent it
                        // gets none at all.
                        if (Depth >= Init_F_G) { nextStress = true; break; }
                        TrialStress += 0.02 * temporary.MemberStrength;
                        double Step = 0;
                        Depth = 0;
                        double DepthCounter = 0;
                        while (!temporary.IsResolved && Depth < Init_F_G && !token.IsCancellationRequested)
                        {
                        DepthCounter++;
                        // Step stays 0, so depths run 5%, 10%, … of the extent.
                        Depth = Step + 0.05 * Init_F_G * DepthCounter;
                        double Length = Depth;
                        double Stress = TrialStress;
                        int  loopExitCounter346 = 0;
                        // Unlike Case 2B, there is no upper limit on Length here.
                        while (!temporary.IsResolved && Stress > 0 && loopExitCounter346 < 20 && Length > 0 && !token.IsCancellationRequested)
                        {
                            loopExitCounter346++;
                            double[] Eq = SumForces(Rotation, Stress, Length, temporary) ;
                            if (Math.Abs(Eq[0]) <= temporary.Tolerance && Math.Abs(Eq[1]) <= temporary.Tolerance && Math.Abs(Eq[2]) <= temporary.Tolerance)
                            {
                                temporary.IsResolved = true;
                                temporary.IsNonZero = true;
                                temporary.MethodID = "Case 2C";
                                temporary.Nz = Tmax(Rotation, Stress, Length, temporary);
                                temporary.Force_C = Cmax(Rotation, Stress, Length, temporary);
                                this.Force_C = temporary.Force_C;
                                temporary.ConcreteStrain = (Stress / temporary.E_Concrete) * 1000;
                            ConcreteStrain = temporary.ConcreteStrain;
                                temporary.ConcreteStress = Stress;
                                ConcreteStress = temporary.ConcreteStress;
                                temporary.Force_N = temporary.Nz.Sum();
                            Force_N = temporary.Force_N;
                            List<PointXYZ> A0_S = new List<PointXYZ>();

                            for (int i = 0; i < temporary.ACoordinates.Count; i++)
                            {
                                A0_S.Add(new PointXYZ

                                    (
                                    UnitsNet.Length.FromInches(temporary.ACoordinates[i].X).Millimeters,
                                    UnitsNet.Length.FromInches(temporary.ACoordinates[i].Y).Millimeters,
                                    UnitsNet.Force.FromPoundsForce(temporary.Nz[i]).Newtons / Area.FromSquareInches(temporary.AreaSteelN).SquareMillimeters / temporary.ModularRatio
)
                                );
                            }

                            PointXYZ A_Q = A0_S.OrderByDescending(P => P.Z).First();

                            (temporary.CoeffA, temporary.CoeffB, temporary.CoeffC) = ForcesUtility.ComputeNeutralAxis(temporary.BCoordinates, Rotation, Length, temporary.ModularRatio, A_Q);
                                ABC = (temporary.CoeffA, temporary.CoeffB, temporary.CoeffC);
                        }
                            else
                            {
                                double E_Stress = Math.Abs(Stress * temporary.EPS);
                                double E_Length = Math.Abs(Length * temporary.EPS);
                                double E_Theta = Math.Abs(Rotation * temporary.EPS);

                                if (Rotation == 0)
                                {
                                    E_Theta = 0.001;
                                }
                                double[] S__1 = SumForces(Rotation, Stress + E_Stress, Length, temporary);
                                double[] N_Theta = SumForces(Rotation + E_Theta, Stress, Length, temporary);
                                double[] N_Length = SumForces(Rotation, Stress, Length + E_Length, temporary);
                                double[,] JM = new double[,]
                                {
                                    { (S__1[0]-Eq[0])/E_Stress, (S__1[1]-Eq[1])/E_Stress, (S__1[2]-Eq[2])/E_Stress },
                                    { (N_Theta[0]-Eq[0])/E_Theta, (N_Theta[1]-Eq[1])/E_Theta, (N_Theta[2]-Eq[2])/E_Theta },
                                    { (N_Length[0]-Eq[0])/E_Length, (N_Length[1]-Eq[1])/E_Length, (N_Length[2]-Eq[2])/E_Length }
                                };
                                double[,] EQU = new double[3,1];
                                EQU[0,0] = Eq[0];
                                EQU[1,0] = Eq[1];
                                EQU[2,0] = Eq[2];
                                // A singular Jacobian sets CanResolve false, but this only skips
                                // to the next base stress, since these loops do not test that
                                // flag.
                                double[,] INJM = Matrix.Inverse(Matrix.Transpose(JM));
                                if (INJM == null)
                                {
                                    temporary.CanResolve = false;
                                    nextStress = true;
                                    break;
                                }
                                double[,] DX = Matrix.Product(INJM, EQU);
                                Stress = Stress - DX[0, 0];
                                Rotation = Rotation - DX[1, 0];
                                Length = Length - DX[2, 0];
                                int OI = 1;
                                while (Stress < 0)
                                {
                                    // After 1024 halvings with Stress still negative, the attempt
                                    // is dropped and the search moves on to the next base stress.
                                    if (OI >= 1024) { nextStress = true; break; }
                                    Stress = Stress + DX[0, 0] / Math.Pow(2, OI - 1) - DX[0, 0] / Math.Pow(2, OI);
                                    Rotation = Rotation + DX[1, 0] / Math.Pow(2, OI - 1) - DX[1, 0] / Math.Pow(2, OI);
                                    Length = Length + DX[2, 0] / Math.Pow(2, OI - 1) - DX[2, 0] / Math.Pow(2, OI);
                                    OI += 1;
                                }
                                if (nextStress) { break; }
                            }
                        }
                        if (nextStress) { break; }
                        }
                        if (nextStress) { break; }
                    }
                    // nextStress leaves every loop up to the base-stress loop, which continues
                    // with the next base stress. A plain exit means convergence or timeout, and
                    // ends Case 2C.
                    if (nextStress) { continue; }
                    break;
            }
                // Continues with the next rotation when the base stresses ran out; otherwise
                // stops.
                if (nextRotation) { continue; }
                break;
        }
        }


        
        /// <summary>
        /// Case 3 handles a zero axial load with at least one moment. It searches like Case 2B,
        /// with trial stresses rising by 2% of MemberStrength, depths by 5% of the plate extent and
        /// up to 20 Newton iterations each, but compares residuals with Tolerance strictly. A step
        /// that cannot be brought back to non-negative stress sets CanResolve false, which ends all
        /// loops so that ResolveN falls back to Case 2C.
        /// </summary>
        private void ComputeCase3(Force.Temporary temporary)
        {
            CancellationToken token = new CancellationTokenSource(TimeSpan.FromSeconds(10)).Token;
            //Compute Initial Guess & Forces  Given Expected Rotation
            double TH = ForcesUtility.ComputeTheta(temporary.Mxx, temporary.Myy);   //Free Rotation
            // With Nzz zero there is no translation term, so the raw moments give the rotation,
            // and the plate limits are taken once for it.
            Dictionary<string, PointXY> FPC0_Y = ForcesUtility.ComputeLimits(ForcesUtility.RotateCoordinates(temporary.BCoordinates, TH), false);
        double Guess = 0;

            while (!temporary.IsResolved && temporary.CanResolve && !token.IsCancellationRequested)
            {
                Guess += 0.02 * temporary.MemberStrength;
                double Init_F_G = FPC0_Y["Max"].Y - FPC0_Y["Min"].Y;
                double Depth = 0;
                int loopExitCouterloop346 = 0;
                while (!temporary.IsResolved && temporary.CanResolve && Depth < Init_F_G && !token.IsCancellationRequested)
                {
                    loopExitCouterloop346 ++;
                    // Depth is recomputed from the counter as 5%, 10%, … of Init_F_G, so each
                    // restart begins from a fresh depth.
                    Depth = 0.05 * Init_F_G * loopExitCouterloop346;
                    int iterationCounter = 0;
                    double Stress = Guess;
                    // Depth >= 0 bounds it from below only; Case 2B also caps Length at the
                    // extent.
                    while (!temporary.IsResolved && temporary.CanResolve && Stress > 0 && Depth >= 0 && iterationCounter < 20 && !token.IsCancellationRequested)
                    {
                        iterationCounter++;
                        double[] Eq = SumForces(TH, Stress, Depth, temporary);
                        if (Math.Abs(Eq[0]) < temporary.Tolerance && Math.Abs(Eq[1]) < temporary.Tolerance && Math.Abs(Eq[2]) < temporary.Tolerance)
                        {
                            temporary.IsResolved = true;
                            temporary.IsNonZero = true;
                            temporary.MethodID = "Case 3";
                            temporary.Nz = Tmax(TH, Stress, Depth, temporary);
                            temporary.Force_N = temporary.Nz.Sum();
                            Force_N = temporary.Force_N;
                            temporary.Force_C = Cmax(TH, Stress, Depth, temporary);
                            Force_C = temporary.Force_C;
                            temporary.ConcreteStrain = (Stress / temporary.E_Concrete) * 1000;
                            ConcreteStrain = temporary.ConcreteStrain;
                            temporary.ConcreteStress = Stress;
                            ConcreteStress = temporary.ConcreteStress;
                            temporary.NeutralAxisAngle = TH * 180 / Math.PI;

                            double Nex = Nz[0] / (Math.PI/4 * Math.Pow(temporary.ADiameter, 2)) / temporary.ModularRatio;                                                                            //	Anchor NEX Given NZZ


                            //Find Neutral Axis parameters 
                            List<PointXYZ> A0_S = new List<PointXYZ>();

                            for (int i = 0; i < temporary.ACoordinates.Count; i++)
                            {
                                A0_S.Add(new PointXYZ


                                    (
                                    UnitsNet.Length.FromInches(temporary.ACoordinates[i].X).Millimeters,
                                    UnitsNet.Length.FromInches(temporary.ACoordinates[i].Y).Millimeters, 
                                    UnitsNet.Force.FromPoundsForce(temporary.Nz[i]).Newtons / Area.FromSquareInches(temporary.AreaSteelN).SquareMillimeters / temporary.ModularRatio
                                    )
                                );
                            }


                            PointXYZ A_Q = A0_S.OrderByDescending(P => P.Z).First();

                            (temporary.CoeffA, temporary.CoeffB, temporary.CoeffC) = ForcesUtility.ComputeNeutralAxis(temporary.BCoordinates, TH, Depth, temporary.ModularRatio, A_Q);
                            ABC = (temporary.CoeffA, temporary.CoeffB, temporary.CoeffC);
                        }
                        else
                        {
                        double E_Stress = Math.Abs(Stress) * temporary.EPS;
                        double E_Length = Math.Abs(Depth) * temporary.EPS;
                        double E_Theta = Math.Abs(TH) * temporary.EPS;
                            if (TH == 0)
                            {
                                E_Theta = 0.001;
                            }
                            double[] S__1 = SumForces(TH, Stress + E_Stress, Depth, temporary);
                            double[] N_Theta = SumForces(TH + E_Theta, Stress, Depth, temporary);
                            double[] N_Length = SumForces(TH, Stress, Depth + E_Length, temporary);
                            double[,] JM = new double[,]
                            {
                            {(S__1[0]-Eq[0])/E_Stress,(S__1[1]-Eq[1])/E_Stress,(S__1[2]-Eq[2])/E_Stress },
                            {(N_Theta[0]-Eq[0])/E_Theta, (N_Theta[1]-Eq[1])/E_Theta, (N_Theta[2]-Eq[2])/E_Theta },
                            { (N_Length[0]-Eq[0])/E_Length ,(N_Length[1]-Eq[1])/E_Length, (N_Length[2]-Eq[2])/E_Length }
                            };
                            double[,] EQU = new double[3,1];
                            EQU[0,0] = Eq[0];
                            EQU[1,0] = Eq[1];
                            EQU[2,0] = Eq[2];
                            double[,] INJM = Matrix.Inverse(Matrix.Transpose(JM));
                            if (INJM != null)
                            {
                                double[,] DX = Utility.Matrix.Product(INJM, EQU);
                                Stress = Stress - DX[0, 0];
                                TH = TH - DX[1, 0];
                                Depth = Depth - DX[2, 0];
                                int OI = 1;
                                while (Stress < 0)
                                {
                                    if (OI >= 1024) { break; }
                                    Stress = Stress + DX[0, 0] / Math.Pow(2, OI - 1) - DX[0, 0] / Math.Pow(2, OI);

                                    TH = TH + DX[1, 0] / Math.Pow(2, OI - 1) - DX[1, 0] / Math.Pow(2, OI);
                                        Depth = Depth + DX[2, 0] / Math.Pow(2, OI - 1) - DX[2, 0] / Math.Pow(2, OI);
                                        OI += 1;
                                    }
                                    if (Stress < 0) { temporary.CanResolve = false; }
                                }
                                else { temporary.CanResolve = false; }
                            }
                    }
                }

            }
        }

        /// <summary>
        /// Case 4 covers a positive Nzz with no moments: the plate carries it as uniform stress,
        /// and every anchor gets 0. Nzz = 1000 on BArea 100 gives Stress −10 and Force_C −1000. ABC
        /// on the Force is left as it was.
        /// </summary>
        private void ComputeCase4(Force.Temporary temporary)
        {
            //Calculate Forces on Anchors
            temporary.IsResolved = true;
            temporary.IsNonZero = false;
            temporary.MethodID = "Case 4";
            foreach (PointXY point in temporary.ACoordinates)
            {
                temporary.Nz.Add(0);
                Nz.Add(0);
            }


            //Calculate Stress
            double Stress = -temporary.Nzz / temporary.BArea;
            temporary.ConcreteStrain = (Stress / temporary.E_Concrete) * 1000;
            ConcreteStrain = temporary.ConcreteStrain;
            temporary.ConcreteStress = Stress;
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
        /// Case 5 covers a positive Nzz with a moment. It rotates the plate to the angle from
        /// ComputeThetaB, then computes the elastic stresses at the plate's extreme Y fibres: the
        /// mean Nzz / BArea plus the moment term. A non-negative smaller value leads to Case 5A; a
        /// negative one leads to Case 5B.
        /// </summary>
        private void ComputeCase5(Force.Temporary temporary)
        {
            //Rotate Forces & Coordinates
            List<PointXY> BC0_R90 = ForcesUtility.RotateCoordinates(temporary.BCoordinates, Math.PI/2);
            double SX_I = ForcesUtility.ComputeMomentOfInertia(temporary.BCoordinates);
            double SY_I = ForcesUtility.ComputeMomentOfInertia(BC0_R90);
            double S_My_B = temporary.Myy / SY_I;
            double S_Mx_B = -temporary.Mxx / SX_I;
            double TH_B = ForcesUtility.ComputeThetaB(temporary.Mxx, temporary.Myy, S_My_B, S_Mx_B);
            // Mean stress under the plate; positive for a positive Nzz.
            double N_TB = temporary.Nzz / temporary.BArea;


            //Rotate Forces & Coordinates
            List<PointXY> AC0_R = ForcesUtility.RotateCoordinates(temporary.ACoordinates, TH_B);
            List<PointXY> BC0_R = ForcesUtility.RotateCoordinates(temporary.BCoordinates, TH_B);
            Dictionary<string, PointXY> AC0_Y = ForcesUtility.ComputeLimits(AC0_R, false);
            Dictionary<string, PointXY> BC0_Y = ForcesUtility.ComputeLimits(BC0_R, false);
            double C_B0 = ForcesUtility.ComputeMomentOfInertia(BC0_R);
            PointXY CMOMENTS = ForcesUtility.RotateMoments(temporary.Mxx, temporary.Myy, TH_B);
            // A_LTB and AB_LTB are the stresses at the top and bottom rotated fibres. LT_B rounds
            // the smaller to 12 decimals, so a tiny negative left by floating-point error becomes
            // −0 and still passes the >= 0 test.
            double A_LTB = N_TB + Math.Abs(CMOMENTS.X) * BC0_Y["Max"].Y / C_B0;
            double AB_LTB = N_TB + Math.Abs(CMOMENTS.X) * BC0_Y["Min"].Y / C_B0;
            double LT_B = Math.Round(Math.Min(A_LTB, AB_LTB), 12);
            double ST_B = A_LTB;


            // Find Stress at Corners & Check Tension 
            double SN_B = A_LTB * (BC0_Y["Max"].Y - BC0_Y["Min"].Y) / (A_LTB - AB_LTB);
            // SN_B above is where the linear profile reaches zero, measured from the top fibre:
            // A_LTB = 12, AB_LTB = −4 and an extent of 400 give 12 × 400 / 16 = 300. Case 5A
            // starts from ST_B = A_LTB and this length.
            if (LT_B >= 0)
            {
                //Rotate Coordinates by TH_B until the minimum Stress rotated to the far bottom corner of the BasePlate
                ComputeCase5A(TH_B, N_TB, ST_B, SN_B,temporary);
                if (!IsResolved)
                {
                    //Calculate using Case2C (No Base Plate) if base plate uplift/ prying still exist
                    ComputeCase2C(temporary);
                }
            }
            //This scenario exists when the angle of rotation is teetering such that it is enclosing the total area of the base plate
            //in the contact zone
            else
            {
                ComputeCase5B(temporary);
            }
        }

        /// <summary>
        /// Case 5A looks for a plate-only solution with no anchor force. Each pass recomputes
        /// Stress and L from Theta with the elastic formula, checks the OnlyCompression residuals
        /// and otherwise takes a Newton step; since the next pass recomputes Stress and L, only the
        /// Theta update carries over. The loop stops on convergence, a non-positive Stress, a
        /// negative L or the ten-second token. Parameters are (angle, mean stress, peak stress,
        /// length).
        /// </summary>
        private void ComputeCase5A(double Theta, double CompressiveStress, double Stress, double L,Force.Temporary temporary )
        {
            CancellationToken token = new CancellationTokenSource(TimeSpan.FromSeconds(10)).Token;

            while (!temporary.IsResolved && Stress > 0 && L >= 0 && !token.IsCancellationRequested)
            {
                // Calculate a new Stress / Length Pair based on a new Theta for a quasi Newton Iterative Calculation.
                List<PointXY> BCR = ForcesUtility.RotateCoordinates(temporary.BCoordinates, Theta);
                double CSTMI = ForcesUtility.ComputeMomentOfInertia(BCR);
                Dictionary<string, PointXY> BC0_Y = ForcesUtility.ComputeLimits(BCR, false);
                PointXY CMOMENTS = ForcesUtility.RotateMoments(temporary.Mxx, temporary.Myy, Theta);
                double A_LTB = CompressiveStress + Math.Abs(CMOMENTS.X) * BC0_Y["Max"].Y / CSTMI;
                double AB_LTB = CompressiveStress + Math.Abs(CMOMENTS.X) * BC0_Y["Min"].Y / CSTMI;
                Stress = A_LTB;
                L = A_LTB * (BC0_Y["Max"].Y - BC0_Y["Min"].Y) / (A_LTB - AB_LTB);
                // OnlyCompression takes the length before the stress, the reverse of SumForces.
                double[] EQ = OnlyCompression(Theta, L, Stress,temporary);
                // The bitwise & evaluates all three tests but gives the same result as && would.
                if (Math.Abs(EQ[0]) < temporary.Tolerance & Math.Abs(EQ[1]) < temporary.Tolerance & Math.Abs(EQ[2]) < temporary.Tolerance)
                {
                    temporary.IsResolved = true;
                    temporary.IsNonZero = true;
                    temporary.MethodID = "Case 5A";

                    // Anchors carry nothing in this case; the zeros keep Nz at one entry per
                    // anchor.
                    foreach (PointXY point in temporary.ACoordinates)
                    {
                        temporary.Nz.Add(0);
                        Nz.Add(0);
                    }
                    temporary.ConcreteStrain = (Stress / temporary.E_Concrete) * 1000;
                    ConcreteStrain = temporary.ConcreteStrain;
                    temporary.ConcreteStress = Stress;
                    ConcreteStress = temporary.ConcreteStress;
                    temporary.Force_N = 0;
                    Force_N = temporary.Force_N;
                    temporary.Force_C = -temporary.Nzz;
                    Force_C = temporary.Force_C;

                    //Find Neutral Axis parameters
                    List<PointXYZ> A0_S = new List<PointXYZ>();
                    for (int i = 0; i < temporary.ACoordinates.Count; i++)
                    {
                        A0_S.Add(new PointXYZ


                            (
                            UnitsNet.Length.FromInches(temporary.ACoordinates[i].X).Millimeters,
                            UnitsNet.Length.FromInches(temporary.ACoordinates[i].Y).Millimeters, 
                            UnitsNet.Force.FromPoundsForce(temporary.Nz[i]).Newtons / Area.FromSquareInches(temporary.AreaSteelN).SquareMillimeters / temporary.ModularRatio
                            )
                        );
                    }


                    // All anchor forces are zero here, so every Z is 0, and the stable ordering
                    // lets First pick the first anchor.
                    PointXYZ A_Q = A0_S.OrderByDescending(P => P.Z).First();

                    (temporary.CoeffA, temporary.CoeffB, temporary.CoeffC) = ForcesUtility.ComputeNeutralAxis(temporary.BCoordinates, Theta, L, temporary.ModularRatio, A_Q);
                    ABC = (temporary.CoeffA, temporary.CoeffB, temporary.CoeffC);
                }
                else
                {
                    double E_Stress = Math.Abs(Stress) * temporary.EPS;
                    double E_Length = Math.Abs(L) * temporary.EPS;
                    double E_Theta = Math.Abs(Theta) * temporary.EPS;
                    if (Theta == 0)
                    {
                        E_Theta = 0.001;
                    }
                    double[] S__1 = OnlyCompression(Theta, L, Stress + E_Stress,temporary);
                    double[] N_Theta = OnlyCompression(Theta + E_Theta, L, Stress,temporary);
                    double[] N_Length = OnlyCompression(Theta, L + E_Length, Stress,temporary);
                    double[,] JM = {
                        { ((S__1[0] - EQ[0]) / E_Stress), ((S__1[1] - EQ[1]) / E_Stress), ((S__1[2] - EQ[2]) / E_Stress) },
                        { ((N_Theta[0] - EQ[0]) / E_Theta), ((N_Theta[1] - EQ[1]) / E_Theta), ((N_Theta[2] - EQ[2]) / E_Theta) },
                        { ((N_Length[0] - EQ[0]) / E_Length), ((N_Length[1] - EQ[1]) / E_Length), ((N_Length[2] - EQ[2]) / E_Length) }
                    };
                    double[,] EQU = {{EQ[0]}, {EQ[1]}, {EQ[2]} };

                    double[,] INJM = Matrix.Inverse(Matrix.Transpose(JM));
                    if (INJM != null)
                    {
                        double[,] DX = Matrix.Product(INJM, EQU);
                        Stress = Stress - DX[0, 0];
                        Theta = Theta - DX[1, 0];
                        L = L - DX[2, 0];
                        int OI = 1;
                        while (Stress < 0)
                        {
                            if (OI >= 1024) { break; }
                            Stress = Stress + DX[0, 0] / Math.Pow(2, OI - 1) - DX[0, 0] / Math.Pow(2, OI);
                            Theta = Theta + DX[1, 0] / Math.Pow(2, OI - 1) - DX[1, 0] / Math.Pow(2, OI);
                                L = L + DX[2, 0] / Math.Pow(2, OI - 1) - DX[2, 0] / Math.Pow(2, OI);
                                OI += 1;
                            }
                        // OI stops at 1024 when the halving cap is hit, so this test marks a
                        // failed step.
                        if (Stress < 0 || OI == 1024) { temporary.CanResolve = false; }
                    }
                    else { temporary.CanResolve = false; }
                }
            }
        }

        /// <summary>
        /// Case 5B, taken when the smaller fibre stress is negative, uses SumForces, so anchors
        /// behind the neutral axis can carry tension. It searches like Case 2B from the rotation of
        /// the raw moments: trial stress rising by 2% of MemberStrength, depth by 5% of the extent,
        /// up to 20 Newton iterations each, and a twenty-second token. The loops do not test
        /// CanResolve.
        /// </summary>
        private void ComputeCase5B(Force.Temporary temporary)
        {
            CancellationToken token = new CancellationTokenSource(TimeSpan.FromSeconds(20)).Token;
            double Guess = 0;
            double Theta = ForcesUtility.ComputeTheta(temporary.Mxx, temporary.Myy);
            Dictionary<string, PointXY> C0_Y = ForcesUtility.ComputeLimits(ForcesUtility.RotateCoordinates(temporary.BCoordinates, Theta), false);
            double Init_F_G = C0_Y["Max"].Y - C0_Y["Min"].Y;
            double Stress;
            double Length;
            double Rotation;

            while (!temporary.IsResolved && !token.IsCancellationRequested)
            {
                Guess += 0.02 * temporary.MemberStrength;
                double Depth = 0;
                while (!temporary.IsResolved && Depth < Init_F_G && !token.IsCancellationRequested)
                {
                    Depth += 0.05* Init_F_G;
                    Length = Depth;
                    Stress = Guess;
                    Rotation = Theta;
                    int loopcounterr346 = 0;
                    // A stress at or below 0.1, or a length outside (0, extent), ends the inner
                    // attempt.
                    while (!temporary.IsResolved && Stress > 0.1 && loopcounterr346 < 20 && Length > 0 && Length < Init_F_G && !token.IsCancellationRequested)
                    {
                        loopcounterr346++;
                        // The limits use the starting Theta, not the updated Rotation, so Init_F_G
                        // keeps its starting value.
                        C0_Y = ForcesUtility.ComputeLimits(ForcesUtility.RotateCoordinates(temporary.BCoordinates, Theta), false);
                        Init_F_G = C0_Y["Max"].Y - C0_Y["Min"].Y;
                        double[] Eq = SumForces(Rotation, Stress, Length,temporary);
                        if (Math.Abs(Eq[0]) < temporary.Tolerance && Math.Abs(Eq[1]) < temporary.Tolerance && Math.Abs(Eq[2]) < temporary.Tolerance)
                        {
                            temporary.IsResolved = true;
                            temporary.IsNonZero = true;
                            temporary.MethodID = "Case 5B";
                            temporary.Nz = Tmax(Rotation, Stress, Length,temporary);
                            temporary.Force_N = temporary.Nz.Sum();
                            Force_N = temporary.Force_N;
                            temporary.Force_C = Cmax(Rotation, Stress, Length,temporary);
                            Force_C = temporary.Force_C;
                            temporary.ConcreteStrain = (Stress / temporary.E_Concrete) * 1000;
                            ConcreteStrain = temporary.ConcreteStrain;
                            temporary.ConcreteStress = Stress;
                            ConcreteStress = temporary.ConcreteStress;
                            temporary.NeutralAxisAngle = Rotation * 180 / Math.PI;
                            //Find Neutral Axis parameters
                            List<PointXYZ> A0_S = new List<PointXYZ>();

                            for (int i = 0; i < temporary.ACoordinates.Count; i++)
                            {
                                A0_S.Add(new PointXYZ

                                    (
                                    UnitsNet.Length.FromInches(temporary.ACoordinates[i].X).Millimeters,
                                    UnitsNet.Length.FromInches(temporary.ACoordinates[i].Y).Millimeters,
                                    UnitsNet.Force.FromPoundsForce(temporary.Nz[i]).Newtons / Area.FromSquareInches(temporary.AreaSteelN).SquareMillimeters / temporary.ModularRatio
                                    )
                                );
                            }


                            PointXYZ A_Q = A0_S.OrderByDescending(P => P.Z).First();

                            (temporary.CoeffA, temporary.CoeffB, temporary.CoeffC) = ForcesUtility.ComputeNeutralAxis(temporary.BCoordinates, Rotation,Length,temporary.ModularRatio,A_Q);
                            ABC = (temporary.CoeffA, temporary.CoeffB, temporary.CoeffC);


                        }
                        else
                        {
                            double E_Stress = Math.Abs(Stress) * temporary.EPS;
                            double E_Length = Math.Abs(Length) * temporary.EPS;
                            double E_Theta = Math.Abs(Rotation) * temporary.EPS;
                            if (Rotation == 0)
                            {
                                E_Theta = 0.001;
                            }
                            double[] S__1 = SumForces(Rotation, Stress + E_Stress, Length,temporary);
                            double[] N_Theta = SumForces(Rotation + E_Theta, Stress, Length,temporary);
                            double[] N_Length = SumForces(Rotation, Stress, Length + E_Length,temporary);
                            double[,] JM = {
                                { (S__1[0] - Eq[0]) / E_Stress, (S__1[1] - Eq[1])/E_Stress, (S__1[2] - Eq[2])/E_Stress },
                                { (N_Theta[0] - Eq[0])/E_Theta, (N_Theta[1] - Eq[1])/E_Theta, (N_Theta[2] - Eq[2])/E_Theta },
                                { (N_Length[0]-Eq[0])/E_Length, (N_Length[1]-Eq[1])/E_Length, (N_Length[2]-Eq[2])/E_Length }
                            };
                            double[,] EQU = new double[3, 1];
                            EQU[0,0] = Eq[0];
                            EQU[1,0] = Eq[1];
                            EQU[2,0] = Eq[2];
                            double[,] INJM = Matrix.Inverse(Matrix.Transpose(JM));
                            if (INJM != null)
                            {
                                double[,] DX = Matrix.Product(INJM, EQU);
                                Stress = Stress - DX[0, 0];
                                Rotation = Rotation - DX[1, 0];
                                Length = Length - DX[2, 0];
                                    int OI = 1;
                                    while (Stress < 0)
                                    {
                                        if (OI >= 1024) { break; }

                                        Stress = Stress + DX[0, 0] / Math.Pow(2, OI - 1) - DX[0, 0] / Math.Pow(2, OI);
                                        Rotation = Rotation + DX[1, 0] / Math.Pow(2, OI - 1) - DX[1, 0] / Math.Pow(2, OI);
                                        Length = Length + DX[2, 0] / Math.Pow(2, OI - 1) - DX[2, 0] / Math.Pow(2, OI);
                                        OI += 1;
                                    }
                                    if (OI == 1024) { temporary.CanResolve = false; }
                                }
                            else { temporary.CanResolve = false; }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Residuals for a plate in full contact with no anchor force. The rotated plate is shifted
        /// by Offset so its top fibre sits at Y = Length, and the stress is Stress / Length times
        /// the shifted Y: Stress at the top, zero at Y = 0 and negative below, without clipping.
        /// The resultant and moments from ComputeCompressionSumsB are moved back by Nzz × Offset,
        /// rotated to the global axes and compared with Nzz, Mxx and Myy.
        /// </summary>
        private double[] OnlyCompression(double Theta, double Length, double Stress, Force.Temporary temporary)
        {
            List<PointXY> C_SUM_R = ForcesUtility.RotateCoordinates(temporary.BCoordinates, Theta);
            Dictionary<string, PointXY> limits = ForcesUtility.ComputeLimits(C_SUM_R, false);
            double Offset = Length - limits["Max"].Y;
            double CS_Force = Stress / Length;
            Dictionary<string, double> On = ComputeCompressionSumsB(C_SUM_R, CS_Force, Offset);

            double O3 = On["Mx"] + temporary.Nzz * Offset;
            double TN = -On["My"];
            PointXY CMOMENTS = ForcesUtility.RotateMoments(O3, TN, -Theta);
            double EQ0 = temporary.Nzz + On["Pz"];
            double EQ1 = temporary.Mxx - CMOMENTS.X;
            double EQ2 = temporary.Myy - CMOMENTS.Y;
            return new double[] { EQ0, EQ1, EQ2 };
        }

        /// <summary>
        /// Residuals for a tension-only anchor distribution at rotation Theta. The anchors are
        /// rotated, moved to their centroid and given forces linear in Y, from Min_T at the top to
        /// Max_T at the bottom. The sums of the forces and their moments, with Nzz acting at the
        /// centroid, are rotated back and subtracted from the actions, each rounded to 12 decimals.
        /// Since EQ0 = Nzz + ΣN, Nzz = −60 is balanced when the forces total 60.
        /// </summary>
        private double[] OnlyTension(double Theta, double Max_T, double Min_T, Force.Temporary temporary)
        {
            //Calculate Geometry Anchor Pattern
            //Rotate Free to Prospective Angle Theta Around Anchor Pattern Centroid
            List<PointXY> C_SUM_R = ForcesUtility.RotateCoordinates(temporary.ACoordinates, Theta);
            PointXY C_SUM = ForcesUtility.ComputeCentroid(C_SUM_R);
            PointXY CMOMENTS = ForcesUtility.RotateMoments(temporary.Mxx, temporary.Myy, Theta);
            List<PointXY> C_COORDINATES = ForcesUtility.TranslateCoordinates(C_SUM_R, C_SUM);
            PointXY C_MOMENTS = ForcesUtility.TranslateMoments(CMOMENTS, temporary.Nzz, C_SUM);
            Dictionary<string, PointXY> limits = ForcesUtility.ComputeLimits(C_COORDINATES,false);
            double A2 = 0, B2 = 0, C2 = 0, N;
            foreach (PointXY P in C_COORDINATES)
            {
                if (limits["Max"].Y == 0 && limits["Min"].Y == 0)
                {
                    N = Max_T;
                }
                else
                {
                    N = ((limits["Max"].Y - P.Y) / (limits["Max"].Y - limits["Min"].Y)) * (Max_T - Min_T) + Min_T;
                }
                A2 += N;
                B2 += N * P.X;
                C2 += N * P.Y;
            }
            // B2 and C2 become moments about the rotated Y and X axes, with Nzz placed at the
            // rotated centroid; RotateMoments by −Theta returns them to the global axes.
            B2 = -B2 + temporary.Nzz * C_SUM.X;
            C2 -= temporary.Nzz * C_SUM.Y;
            PointXY CMOMEN = ForcesUtility.RotateMoments(C2, B2, -Theta);
            double EQ0 = Math.Round(temporary.Nzz + A2, 12);
            double EQ1 = Math.Round(temporary.Mxx - CMOMEN.X, 12);
            double EQ2 = Math.Round(temporary.Myy - CMOMEN.Y, 12);
            return new double[] { EQ0, EQ1, EQ2 };
        }

        /// <summary>
        /// Residuals for a plate bearing over depth Length with peak Stress, plus anchors in
        /// tension behind the neutral axis. The plate and anchors share one shifted frame in which
        /// the neutral axis is Y = 0 and the compressed fibre is at Y = Length.
        /// ComputeCompressionSumsA integrates the clipped compression, and each anchor below the
        /// axis adds a force proportional to its depth under it. The totals are rotated back and
        /// compared with Nzz, Mxx and Myy.
        /// </summary>
        private double[] SumForces(double Theta, double Stress, double Length, Force.Temporary temporary)
        {
            //Calculate Rotated Geometry of the BasePlate Pattern and Max/Min Stress Profile for Rotation and Translation
            List<PointXY> C_SUM_R = ForcesUtility.RotateCoordinates(temporary.BCoordinates, Theta);
            Dictionary<string, PointXY> limits = ForcesUtility.ComputeLimits(C_SUM_R, false);
            // The offset matches the shift below, whether or not Length exceeds the plate
            // extent.
            double Offset = Length - limits["Max"].Y;
            List<PointXY> OUTERLOOP = new List<PointXY>();  
            foreach (PointXY PT in C_SUM_R)
            {
                double X = PT.X;
                double Y = PT.Y + Length - limits["Max"].Y;
                PointXY P0 = new PointXY(X, Y);
                OUTERLOOP.Add(P0);
            }

            double Sum_Force = Stress / Length;
            Dictionary<string, double> On = ComputeCompressionSumsA(OUTERLOOP, Sum_Force);

            List<PointXY> AC_ROTATED_F = ForcesUtility.RotateCoordinates(temporary.ACoordinates, Theta);
            Dictionary<string, PointXY> cx = ForcesUtility.ComputeLimits(AC_ROTATED_F, true);
            // A2 = plate top − lowest anchor − Length, which is the distance from the neutral axis
            // down to the lowest anchor.
            double A2 = limits["Max"].Y - cx["Min"].Y - Length;
            List<PointXY> ANCHORNEW = new List<PointXY>();
            foreach(PointXY P0 in AC_ROTATED_F)
            {
                double X0 = P0.X;    
                // This equals P0.Y + Length − plate top, the same shift as the plate points, so
                // anchors and plate share the neutral axis at 0, and the lowest anchor lands at
                // −A2.
                double Y0 = P0.Y - A2 - cx["Min"].Y;
                PointXY Pn = new PointXY(X0, Y0) ;
                ANCHORNEW.Add(Pn);
            }
            double I = temporary.ModularRatio * Stress * temporary.AreaSteelN * A2 / Length;
            double A0_S = 0;
            double A1_S = 0, A2_S = 0;
            foreach (PointXY P1 in ANCHORNEW)
            {
                double AK = 0;
                // Anchors at or below the axis get a force of I / A2 times their Y, negative for
                // tension: at Y = −8 and −4 that gives −1400 and −700. Anchors above the axis add
                // nothing, and neither does any anchor when A2 is 0.
                if (P1.Y <= 0 && A2 != 0)
                {
                    AK = Math.Min(I / A2 * P1.Y, 0);
                }
                A0_S += AK;
                A1_S += AK * P1.X;
                A2_S += AK * P1.Y;
            }

            // Moment totals are the compression moments plus the anchor moments, with Nzz × Offset
            // moving the axial load to the shifted frame's origin; they are then rotated back by
            // −Theta. The signs differ from OnlyCompression because ComputeCompressionSumsA
            // returns Pz and Mx negated.
            double A1_M = On["Mx"] + (A2_S - temporary.Nzz * Offset);
            A2_S = On["My"] - A1_S;
            PointXY CMOMENTS = ForcesUtility.RotateMoments(A1_M, A2_S, -Theta);
            double EQ0 = temporary.Nzz - (On["Pz"] + A0_S);
            double EQ1 = temporary.Mxx + CMOMENTS.X;
            double EQ2 = temporary.Myy + CMOMENTS.Y;
            return new double[] { EQ0, EQ1, EQ2 };
        }

        /// <summary>
        /// Integrates a linear stress Force × Y over a polygon, counting only the part where the
        /// stress is positive. Each edge runs to the next vertex, wrapping back to the first; an
        /// edge crossing Y = 0 is cut at the crossing, and negative end stresses are clamped to 0.
        /// Pz and Mx are returned negated, My is not. For the square (0,0), (2,0), (2,2), (0,2)
        /// with Force 1, the only nonzero edge gives −4, so Pz is 4, the integral of Y over the
        /// square.
        /// </summary>
        private Dictionary<string, double> ComputeCompressionSumsA(List<PointXY> Coordinates, double Force)
        {
            double SP0_Z = 0;
            double SP0_X = 0;
            double SP0_Y = 0;
            for (int i = 0; i <= Coordinates.Count - 1; i++)
            {
                double X1 = Coordinates[i].X,Y1 = Coordinates[i].Y;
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
                double S1 = Force * Y1;
                double S2 = Force * Y2;
                // With a positive Force, an edge running from below to above Y = 0 has its lower
                // end moved to the crossing: (0, −10) to (10, 10) becomes (5, 0) to (10, 10).
                if (Y1 < 0 && Y2 > 0 && S1 < 0 && S2 > 0)
                {
                    X1 = -Y1 / (Y2 - Y1) * (X2 - X1) + X1;
                    Y1 = 0;
                    S1 = 0;
                }
                // The mirror case moves the second end instead, using the same crossing formula.
                if (Y2 < 0 && Y1 > 0 && S2 < 0 && S1 > 0)
                {
                    X2 = -Y1 / (Y2 - Y1) * (X2 - X1) + X1;
                    Y2 = 0;
                    S2 = 0;
                }
                // Clamping drops the remaining negative stresses, so an edge lying wholly below
                // the axis adds nothing.
                if (S1 < 0)
                {
                    S1 = 0;
                }
                if (S2 < 0)
                {
                    S2 = 0;
                }
                SP0_Z += ComputePzi(X1, Y1, X2, Y2, S1, S2);
                SP0_X += ComputeMxi(X1, Y1, X2, Y2, S1, S2);
                SP0_Y += ComputeMyi(X1, Y1, X2, Y2, S1, S2);
            }

            return new Dictionary<string, double> { { "Pz", -SP0_Z }, { "Mx", -SP0_X }, { "My", SP0_Y } };
        }

        /// <summary>
        /// Like ComputeCompressionSumsA but without clipping: every vertex is shifted by Offset,
        /// the full linear field counts with negative stresses included, and no sign is flipped on
        /// return.
        /// </summary>
        private Dictionary<string, double> ComputeCompressionSumsB(List<PointXY> Coordinates, double Force, double Offset)
        {
            double SP0_Z = 0;
            double SP0_X = 0;
            double SP0_Y = 0;
            for (int i = 0; i <= Coordinates.Count - 1; i++)
            {
                double X1 = Coordinates[i].X, Y1 = Coordinates[i].Y;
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
                SP0_Z += ComputePzi(X1, Y1, X2, Y2, S1, S2);
                SP0_X += ComputeMxi(X1, Y1, X2, Y2, S1, S2);
                SP0_Y += ComputeMyi(X1, Y1, X2, Y2, S1, S2);
            }
            return new Dictionary<string, double> { { "Pz", SP0_Z }, { "Mx", SP0_X }, { "My", SP0_Y } };
        }


        /// <summary>
        /// Integral of the stress over the strip between the edge and Y = 0, split into a rectangle
        /// of height Y1 and a triangle above it. With S1 = F·Y1 and S2 = F·Y2 the terms add up to
        /// F·(X2 − X1)·(Y1² + Y1·Y2 + Y2²)/6; for F = 1 and the edge (0, 2) to (3, 2) that is 6.
        /// Edges running back over the same X cancel, leaving the polygon's integral with a sign
        /// set by vertex order.
        /// </summary>
        private double ComputePzi(double X1, double Y1, double X2, double Y2, double S1, double S2)
        {
            return 0.5 * (X2 - X1) * Y1 * S1 + 0.5 * (X2 - X1) * (Y2 - Y1) * S1 + 0.5 * (1d / 3d) * (X2 - X1) * (Y2 - Y1) * (S2 - S1);
        }
        /// <summary>
        /// First moment of the same pieces about Y = 0: each piece times the height of its load
        /// centroid, for example 2/3 of Y1 for the rectangle.
        /// </summary>
        private double ComputeMxi(double X1, double Y1, double X2, double Y2, double S1, double S2)
        {
            return 0.5 * (X2 - X1) * Y1 * S1 * (2d / 3d) * Y1 + 0.5 * (X2 - X1) * (Y2 - Y1) * S1 * (1 / 3d) * (Y2 + 2d * Y1) + 0.5 * (1d / 3d) * (X2 - X1) * (Y2 - Y1) * (S2 - S1) * (1d / 2d) * (Y2 + Y1);
        }
        /// <summary>
        /// First moment of the same pieces about X = 0: each piece times the X of its load
        /// centroid.
        /// </summary>
        private double ComputeMyi(double X1, double Y1, double X2, double Y2, double S1, double S2)
        {
            return 0.5 * (X2 - X1) * Y1 * S1 * (1d / 2d) * (X2 + X1) + 0.5 * (X2 - X1) * (Y2 - Y1) * S1 * (1d / 3d) * (2d * X2 + X1) + 0.5 * (1d / 3d) * (X2 - X1) * (Y2 - Y1) * (S2 - S1) * (1d / 4d) * (3d * X2 + X1);
        }

        /// <summary>
        /// Anchor tensions for a bearing solution, in the frame that SumForces uses: A2 is the
        /// distance from the neutral axis to the lowest anchor, and In is the force in that anchor.
        /// Anchors below the axis get In / A2 times their depth as a positive tension, and others
        /// get 0; with In = 1400 and A2 = 8, anchors at −8 and −4 get 1400 and 700. Values are
        /// returned in solver units and also appended, converted, to this.Nz.
        /// </summary>
        private List<double> Tmax(double Theta, double Stress, double Length, Force.Temporary temporary)
        {
            List<double> T0S = new List<double>();
            List<PointXY> CS_SUM_R = ForcesUtility.RotateCoordinates(temporary.ACoordinates, Theta);
            Dictionary<string, PointXY> CS_SUM_Y = ForcesUtility.ComputeLimits(CS_SUM_R, false);
            List<PointXY> COORD_R = ForcesUtility.RotateCoordinates(temporary.BCoordinates, Theta);
            Dictionary<string, PointXY> COOR_Y = ForcesUtility.ComputeLimits(COORD_R, false);
            double A2 = COOR_Y["Max"].Y - CS_SUM_Y["Min"].Y - Length;

            List<double> T1_S = new List<double>();
            foreach (PointXY CA in CS_SUM_R)
            {
                // Same shift as the anchor step in SumForces: Y − A2 − lowest anchor Y equals Y +
                // Length − plate top.
                double Y = CA.Y - A2 - CS_SUM_Y["Min"].Y;
                T1_S.Add(Y);
            }

            double In = temporary.ModularRatio * Stress * temporary.AreaSteelN * A2 / Length;
            int Index = 0;
            foreach (double fk in T1_S)
            {
                // fk < 0 excludes anchors exactly on the axis, which the Y ≤ 0 test in SumForces
                // includes; both give them a force of 0.
                if (fk < 0 && A2 != 0)
                {
                    T0S.Add(-Math.Min(0, In / A2 * fk));
                }
                else { T0S.Add(0); }
                Nz.Add(ConvertForceToAppropriateUnits(T0S[Index]));
                Index += 1;
            }


            return T0S;
        }

        /// <summary>
        /// Compression resultant under the plate, the same Pz that SumForces uses for the bearing
        /// block. ComputeCompressionSumsA negates it, so its sign follows the polygon's vertex
        /// order.
        /// </summary>
        private double Cmax(double Theta, double Stress, double Length, Force.Temporary temporary)
        {
            List<PointXY> AC_ROTATED_F = ForcesUtility.RotateCoordinates(temporary.BCoordinates, Theta);
            Dictionary<string, PointXY> AC_ROTATED_F_Y = ForcesUtility.ComputeLimits(AC_ROTATED_F, false);

            List<PointXY> ANCHORNEW = new List<PointXY>();
            foreach (PointXY PT in AC_ROTATED_F)
            {
                double X = PT.X;
                double Y = PT.Y + Length - AC_ROTATED_F_Y["Max"].Y;
                PointXY P0 = new PointXY(X, Y);
                ANCHORNEW.Add(P0);
            }

            double Sum_Force = Stress / Length;
            Dictionary<string, double> On = ComputeCompressionSumsA(ANCHORNEW, Sum_Force);
            return On["Pz"];
        }

        /// <summary>
        /// Runs the checks in order; the first one that fails adds its localized message and key to
        /// Design.Errors and Design.Errorskeys and returns false. Without a base plate, more than
        /// one anchor or any moment is rejected. With a standoff that counts, a single anchor row
        /// cannot take a moment about the matching axis. Design.Fixture.IsStandoffConsidered is
        /// rewritten along the way, unless a base plate check has already returned.
        /// </summary>
        private bool CheckComputable(Force.Temporary temporary)
        {
            // Check If cannot be Resolved
            if (temporary.BHasFixture == false && (this.Design.Anchor.Count) > 1)
            {
                Design.Errors.Add(LocalizedText.NoBasePlateMultipleAnchors);
                Design.Errorskeys.Add("NoBasePlateMultipleAnchors");
                return false;
            }
            if (temporary.BHasFixture == false && temporary.Mxx != 0)
            {

                Design.Errors.Add(LocalizedText.NoBasePlateMomentsX);
                Design.Errorskeys.Add("NoBasePlateMomentsX");
                return false;
            }
            if (temporary.BHasFixture == false && temporary.Myy != 0)
            {
                Design.Errors.Add(LocalizedText.NoBasePlateMomentsY);
                Design.Errorskeys.Add("NoBasePlateMomentsY");
                return false;
            }
            // The standoff is ignored only when Standoff equals 2 and the grout strength is at
            // least the member strength; every other standoff counts.
            if ((this.Design.Fixture.HasStandoff) == true && this.Design.Fixture.Standoff == 2 && this.Design.Geometry.groutStrength >= this.Design.Member.Strength)
            {
                this.Design.Fixture.IsStandoffConsidered = false;
            }
            else
            {
                this.Design.Fixture.IsStandoffConsidered = true;
            }

            if ((this.Design.Fixture.HasStandoff) == true && this.Design.Fixture.IsStandoffConsidered == true)
            {

                // Without several rows in Y, Mxx is rejected; without several rows in X, Myy is
                // rejected.
                if (temporary.IsMultiRowY == false && temporary.Mxx != 0)
                {
                    this.Design.Errors.Add(LocalizedText.SingleRowMomentsX);
                    this.Design.Errorskeys.Add("SingleRowMomentsX");
                    return false;
                }
                if (temporary.IsMultiRowX == false && temporary.Myy != 0)
                {
                    this.Design.Errors.Add(LocalizedText.SingleRowMomentsY);
                    this.Design.Errorskeys.Add("SingleRowMomentsY");
                    return false;
                }
            }



            return true;
        }

        #endregion
        #region Temporary Class

        /// <summary>
        /// Per-call workspace for ResolveN, holding inputs in solver units, the solver constants
        /// and the results of the case that ran. ResolveN creates one per call and copies selected
        /// values back onto the Force.
        /// </summary>
        [Serializable]
        public class Temporary
        {
            /// <summary>
            /// Set false by CheckComputable, by a singular Jacobian or by a failed step. Cases 1,
            /// 2A, 2B and 3 stop their loops on it, while 2C, 5A and 5B do not test it.
            /// </summary>
            public bool CanResolve { get; set; } = true;
            public string MethodID { get; set; } = "None";
            public bool IsResolved { get; set; }
            public bool IsNonZero { get; set; }
            public List<double> Nz { get; set; } = new List<double>();
            public List<double> V { get; set; } = new List<double>();                      // Shear Forces 
            public List<double> Vx { get; set; } = new List<double>();                      // Shear Forces X
            public List<double> Vy { get; set; } = new List<double>();                      // Shear Forces Y
            /// <summary>
            /// Nzz is minus ForceZ, and Mxx and Myy include the axial load's moment about the
            /// origin, all in pound-force and inches for non-IS designs.
            /// </summary>
            public double Nzz { get; set; }  // Anchor Tension Loads
            public double Mxx { get; set; } // Anchor Tension Loads
            public double Myy { get; set; }  // Anchor Tension Loads
            // ACoordinates/BCoordinates determined inside the ComputeAProperties/ComputeBProperties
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
            /// Scale for the stress searches: trial stresses step by 2% of it, and Case 2C stops
            /// raising its base stress once it reaches this value.
            /// </summary>
            public double MemberStrength { get; set; }
            public bool IsMultiRowY { get; set; }                  
            public double Distance_Z { get; set; } = new double() ;
            public double NeutralAxisAngle { get; set; } = new double();
            public double ConcreteStrain { get; set; } = new double();
            public double ConcreteStress { get; set; } = new double();
            public double Force_N { get; set; } = new double();
            public double Force_C { get; set; } = new double();
            /// <summary>
            /// SetConstants sets this to 0.1 again; every residual must fall within it for a case
            /// to converge.
            /// </summary>
            public double Tolerance = 0.1;
            // E_Concrete Variables below are placed instead of the constants to offer the new function of manipulating the values
            public double E_Steel { get; set; }
            public double E_Concrete { get; set; }
            public double ModularRatio { get; set; }
            public double EPS = 0.0001;
            /// <summary>
            /// A single steel area, applied to every anchor in SumForces, in Tmax and in the
            /// neutral-axis points.
            /// </summary>
            public double AreaSteelN { get; set; }
            public double ADiameter { get; set; }
            public double CoeffA { get; set; }
            public double CoeffB { get; set; }
            public double CoeffC { get; set; }
        }
        #endregion
    }
}
