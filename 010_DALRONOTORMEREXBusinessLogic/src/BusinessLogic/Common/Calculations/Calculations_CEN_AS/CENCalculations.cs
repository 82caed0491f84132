/*
 * Runs the EN 1992-4 / AS 5216 concrete anchor checks for one design. The constructor stores the
 * design and its force, then Setup validates the input with DoPreCalculationChecks and, if the
 * design may continue, resolves the anchor forces and fills a CalculationResult with tension,
 * shear, seismic tension and interaction results. Calculate seeds the demands through
 * ComputeForces or ComputeDemand, then creates each failure-mode result in a fixed order, and
 * later modes read earlier ones. A design in US units is calculated on a metric copy built by
 * ToMetric while the global design-unit settings are switched, and ToUS converts the results back.
 * When reversal is requested, CalculateReversal reruns the checks with the shears flipped and
 * keeps the case with the higher summed tension and shear DCR.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.Core;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using MoreLinq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using CBP = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DataObjects = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_CEN_AS
{
    /// <summary>
    /// Holds the state of one calculation. The design, force and result fields are read and
    /// replaced by the methods below, so they reach their final values only when the constructor
    /// returns.
    /// </summary>
    public class CENCalculations
    {
        /// <summary>
        /// Resolved through the service locator when the instance is created; each catch block
        /// below logs through it.
        /// </summary>
        private readonly IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        /// <summary>
        /// Set only in the constructor. When true, Setup also runs the load-reversal case once the
        /// forward forces have resolved.
        /// </summary>
        public readonly bool IsCalculateReversal;
        /// <summary>
        /// For US designs this points at the metric copy during the calculation and at a US design
        /// again when Setup ends. After a governing reversal it is the reversed clone.
        /// </summary>
        public DataObjects.Design design;
        /// <summary>
        /// Per-anchor forces for design. ComputeForces rebuilds it, and both CalculateReversal and
        /// Setup swap it.
        /// </summary>
        public DataObjects.Force force;
        // The force of a design in US units (lb, in) while its metric twin is calculated.
        private DataObjects.Force forceUS;
        /// <summary>
        /// Replaced with a new object at the start of each Calculate, so a reference taken before a
        /// rerun still points at the old result.
        /// </summary>
        public BusinessObjects.CBP.Calculations.CalculationResult result;

        /// <summary>
        /// Reversal is off by default. The whole calculation runs inside the constructor.
        /// </summary>
        public CENCalculations(DataObjects.Design design, DataObjects.Force force, bool IsCalculateReversal = false)
        {
            this.IsCalculateReversal = IsCalculateReversal;

            this.design = design;
            this.force = force;

            // Created before Setup, so result is never null, even when the pre-checks stop the
            // run.
            result = new BusinessObjects.CBP.Calculations.CalculationResult();

            Setup();
        }

        public void Setup()
        {
            // Resets CanContinueCalculations to true, then clears it on any failed input rule, so
            // a flag left by an earlier run does not block this one.
            DoPreCalculationChecks();

            if (design.CanContinueCalculations)
            {
                // EN 1992-4 and AS 5216 are written in mm, MPa and N: a design in US units is
                // calculated as its metric twin (the program's units switched to SI meanwhile) with
                // its own anchor forces in kN, and its results come back in lb, in and psi, as
                // Force.ResolveN hands the imperial solver a metric design. The callers keep the
                // design and its force in US units.
                var designUS = design.Details.UnitId == 1 ? design : null;
                DataObjects.Design twin = null;
                // Both global unit settings are saved before the switch, so the finally block can
                // put them back even when Calculate throws.
                int unit = Globals.Default.ToCurrentDesignUnit, currentUnit = Globals.Default.CurrentDesignUnit;
                if (designUS != null)
                {
                    // forceUS is still null here, so this pass runs the normal US-unit resolution.
                    // Its output becomes forceUS and is later copied into the metric run in kN.
                    ComputeForces();
                    forceUS = force;
                    // twin keeps the reference of the metric copy, so it can later be told apart
                    // from a clone that CalculateReversal installs.
                    design = twin = ToMetric(designUS);
                    // Both settings are set to 2, the value ToMetric gives the copy's UnitId, so
                    // code reading the globals sees metric during the run.
                    Globals.Default.ToCurrentDesignUnit = Globals.Default.CurrentDesignUnit = 2;
                }
                try
                {
                    // Because forceUS is set, the ComputeForces inside Calculate copies the US
                    // anchor forces into the metric force instead of resolving them again.
                    Calculate();

                    // Reversal is skipped when the forward forces did not resolve; the
                    // force-resolution error below is added instead.
                    if (IsCalculateReversal && force.IsForceResolved)
                        CalculateReversal();

                    if (!force.IsForceResolved)
                    {
                        design.Errors.Add(LocalizedText.ForceResErrorMessage);
                        design.Errorskeys.Add("ForceResErrorMessage");
                    }
                    // Runs after any reversal, so the seismic tension result is built from the
                    // governing design and force and reads the tension results already in result.
                    result.Tension.Seismic = new TensionSesimic_CEN(this.design, this.force, this.result.Tension).result;
                }
                finally
                {
                    // Restores the caller's unit settings on every exit path, including an
                    // exception from Calculate.
                    Globals.Default.ToCurrentDesignUnit = unit;
                    Globals.Default.CurrentDesignUnit = currentUnit;
                }
                if (designUS != null)
                {
                    // The validity flags and error collections found on the metric copy are handed
                    // to the caller's US design. The collections are assigned as references, not
                    // copied.
                    designUS.CanContinueCalculations = design.CanContinueCalculations;
                    designUS.IsDesignValid = design.IsDesignValid;
                    designUS.Errors = design.Errors;
                    designUS.Errorskeys = design.Errorskeys;
                    designUS.ErrorsParametersList = design.ErrorsParametersList;
                    // Where the reversed case governs (CalculateReversal put its design in place), a copy of the US
                    // design takes its shears in lb, as the metric path hands back the reversed design.
                    bool reversed = design != twin;
                    if (reversed)
                    {
                        // Converts the reversed shears from kN back to pounds-force. At about
                        // 224.8 lb per kN, a reversed ForceX of -2 kN becomes about -449.6 lb.
                        double lb = UnitsNet.Force.FromKilonewtons(1).PoundsForce;
                        // Cloned so the caller's own design object keeps its forward shears; only
                        // the design field takes the reversed copy.
                        designUS = ObjectCopier.Clone(designUS);
                        designUS.Actions.ForceX = design.Actions.ForceX * lb;
                        designUS.Actions.ForceY = design.Actions.ForceY * lb;
                    }
                    // From here on, design and force are US objects again, so ToUS and the demand
                    // step below work in lb.
                    design = designUS;
                    force = forceUS;
                    // Cleared so that a later ComputeForces call resolves in US units instead of
                    // copying from forceUS.
                    forceUS = null;
                    // ToUS does not scale the steel tension, pull-out and shear steel demands; the
                    // step below fills them from the US force.
                    ToUS(result);
                    // The steel, pull-out and shear steel demands (the most loaded anchor) are the US force's own:
                    // the reversed case's force is resolved in US units as the forward one was.
                    if (reversed) ComputeForces(); else ComputeDemand();
                }
            }
        }

        /// <summary>
        /// The metric twin of a design in US units: the lengths, areas, stresses, forces and moments
        /// the checks and the force resolution read go from in, psi, lb and lb in to mm, MPa, kN and
        /// kN m, and the product's k1 of (7.2) (N = k1 √fck hef^1.5) from lb, psi and in to N, MPa and mm.
        /// </summary>
        private static DataObjects.Design ToMetric(DataObjects.Design us)
        {
            var d = ObjectCopier.Clone(us);
            // Each factor converts one US unit into the metric one: 25.4 mm per inch, about
            // 0.006895 MPa per psi, about 0.004448 kN per lbf and about 0.000113 kN m per lbf in.
            double mm = 25.4, mpa = UnitsNet.Pressure.FromPoundsForcePerSquareInch(1).Megapascals, kN = UnitsNet.Force.FromPoundsForce(1).Kilonewtons;
            // k1 is 1000·kN / (√mpa · 25.4^1.5), which is about 4.448 / (0.0830 · 128.0) ≈ 0.418.
            // A US k value of 24 therefore becomes about 10.0.
            double kNm = UnitsNet.Torque.FromPoundForceInches(1).KilonewtonMeters, k1 = 1000 * kN / (Math.Sqrt(mpa) * Math.Pow(mm, 1.5));
            // Marks the copy as metric, so a later test of UnitId == 1 no longer treats it as US.
            d.Details.UnitId = 2;
            Scale(d.Member, mm, "Thickness", "EdgeXM", "EdgeXP", "EdgeYM", "EdgeYP", "BoundryXM", "BoundryXP", "BoundryYM", "BoundryYP");
            Scale(d.Member, mpa, "Strength");
            // A null edge list stays null; otherwise a new scaled list replaces it.
            d.Member.EdgeArray = d.Member.EdgeArray?.Select(e => e * mm).ToList();
            // Anchor and fixture points are gathered under reference equality, so a point object
            // that appears in both lists is scaled once, not twice. A null fixture list counts as
            // empty.
            foreach (PointXY p in d.Anchor.Coordinates.Concat(d.Fixture.Coordinates ?? new List<PointXY>()).Distinct(ReferenceEqualityComparer.Instance))
            {
                p.X *= mm;
                p.Y *= mm;
            }
            var a = d.Anchor.Attributes;
            Scale(a, mm, "AnchorDiameter", "DiameterNominal", "EmbedmentEffective", "EmbedmentNominal", "MinThickness", "CcrN", "ScrN", "CcrSP", "ScrSP");
            // Areas take the square of the length factor, so 1 in² becomes 645.16 mm².
            Scale(a, mm * mm, "EffectiveSteelArea", "AreaSteelN");
            Scale(a, mpa, "MaterialUltimate", "MaterialYield", "StrengthTested", "TauUC", "TauS");
            Scale(a, kN, "StrengthSteelN", "StrengthSteelVn", "StrengthSteelVe", "StrengthSteelVeC2", "StrengthPulloutUC", "StrengthPulloutCR", "StrengthPulloutEQ", "StrengthPulloutEQC2");
            Scale(a, kNm, "M0Rks");
            // The cracked and uncracked k factors take the k1 conversion rather than a plain unit
            // factor.
            Scale(a, k1, "Kcr", "Kuc");
            Scale(d.Actions, kN, "ForceX", "ForceY", "ForceZ");
            Scale(d.Actions, kNm, "MomentX", "MomentY", "MomentZ");
            Scale(d.Attachment, mm, "LocationX", "LocationY");
            Scale(d.Fixture, mm, "Thickness", "Height");
            Scale(d.Geometry, mm, "SminGlobal", "CminGlobal");
            Scale(d.Geometry, mpa, "groutStrength");
            return d;
        }

        /// <summary>The metric twin's results in lb, in, in², psi and lb in.</summary>
        private static void ToUS(BusinessObjects.CBP.Calculations.CalculationResult r)
        {
            // These are the inverse factors: about 224.8 lb per kN, 1/25.4 in per mm and about
            // 145.04 psi per MPa. Moments use lb·inch, areas inch², and Elastic the cube of inch.
            double lb = UnitsNet.Force.FromKilonewtons(1).PoundsForce, inch = 1 / 25.4, psi = UnitsNet.Pressure.FromMegapascals(1).PoundsForcePerSquareInch;
            Scale(r.Tension.Steel, lb, "StrengthNominal", "NRKF", "Capacity");
            Scale(r.Tension.Pullout, lb, "StrengthBasic", "StrengthNominal", "Capacity");
            Scale(r.Tension.Breakout, lb, "StrengthBasic", "StrengthNominal", "Capacity", "Demand");
            Scale(r.Tension.Breakout, inch * inch, "AreaAct", "AreaRef");
            Scale(r.Tension.Breakout, inch, "CCRNBreakout", "SCRNBreakout", "EffectiveEmbedmentPrime");
            Scale(r.Tension.Bond, lb, "StrengthBasic", "StrengthNominal", "Capacity", "Demand");
            Scale(r.Tension.Bond, inch * inch, "AreaAct", "AreaRef");
            Scale(r.Tension.Bond, inch, "CCRNP", "SCRNP", "EmbedmentEffectivePrime");
            Scale(r.Tension.Bond, psi, "TauRK", "TauRKC");
            Scale(r.Tension.Split, lb, "N_RK_0_Split", "N_RK_Split", "N_RK_F_Split", "N_RD_Split", "N_ED_Split");
            Scale(r.Tension.Split, inch * inch, "Area_ACT_Split", "Area_REF_Split");
            Scale(r.Tension.Split, inch, "C_CR_SP_Split", "S_CR_SP_Split", "Ecc_N_Split");
            Scale(r.Tension.Seismic, lb, "NRKS", "NRKC", "NRKCB");
            Scale(r.Shear.Steel, lb, "StrengthNominal", "V0RKSteel", "VRKFSteel", "Capacity");
            Scale(r.Shear.SteelLever, lb, "NEDLever", "NRDLever", "VRKLever", "Capacity", "Demand");
            Scale(r.Shear.SteelLever, lb * inch, "M0RKLever", "MRKLever");
            Scale(r.Shear.SteelLever, inch, "LengthA", "VarA3", "VarE1");
            Scale(r.Shear.SteelLever, inch * inch * inch, "Elastic");
            Scale(r.Shear.SteelLever, psi, "FutaV");
            Scale(r.Shear.Breakout, lb, "VRK0", "VRK", "VRKF", "VRD", "VED", "Capacity");
            Scale(r.Shear.Breakout, inch * inch, "Avc", "Avco");
            Scale(r.Shear.Breakout, inch, "CaoneMin", "CaoneMinPrime", "DiameterVBreakout");
            Scale(r.Shear.Pryout, lb, "StrenghtNominal", "VRKF", "Capacity", "Demand", "N_RK_0_Pryout", "N_RK_Pryout", "NRK0BO", "NRKBO", "NRK0PryoutBR", "NRKPryoutBR");
            Scale(r.Shear.Pryout, inch * inch, "Area_ACT_Pryout", "Area_REF_Pryout", "AreaACTBO", "AreaREFBO", "AreaACTBR", "AreaREFBR");
            Scale(r.Shear.Pryout, inch, "C_CR_NP_Pryout", "S_CR_NP_Pryout", "CCRNPBO", "SCRNPBO", "CCRNPryoutBR", "SCRNPPryoutBR", "EffectiveEmbedmentPrime", "EmbedmentEffectivePrime", "EffectiveEmbedmentBR");
            Scale(r.Shear.Pryout, psi, "Tau_RK_Pryout", "Tau_RK_C_Pryout", "TauRKBO", "TauRKCBO");
        }

        // Multiplies the named members of an object by a unit factor.
        private static void Scale(object o, double factor, params string[] names)
        {
            foreach (var property in names.Select(name => o.GetType().GetProperty(name)))
                property.SetValue(o, (double)property.GetValue(o) * factor);
        }

        /// <summary>
        /// design and force must already be in place. Setup calls this after the pre-checks, and
        /// CalculateReversal calls it a second time after swapping in the reversed force.
        /// </summary>
        public void Calculate(bool calcForces = true)
        {
            // A fresh result for each run, so nothing from an earlier Calculate, such as the
            // forward case during reversal, is carried into this one.
            result = new BusinessObjects.CBP.Calculations.CalculationResult();

            // This seeds the tension and shear demands. The gates below use `Demand > 0`, so a
            // zero or failed force resolution skips the tension and shear sections entirely.
            // The reversal passes false: its force is already resolved and only seeds the demands.
            if (calcForces) ComputeForces(); else ComputeDemand();

            try
            {
                // Tension and shear checks run only for preset ids 5, 7 and 8. For any other
                // preset only Interaction runs, on the empty results.
                if (design.Details.PresetId == 5 || design.Details.PresetId == 7 || design.Details.PresetId == 8)
                {
                    #region Tension

                    if (result.Tension.Steel.Demand > 0)
                    {
                        // Seismic C2 needs the anchor's tension displacement value. If it is zero
                        // the run stops here, before steel tension and before Interaction.
                        if (design.Anchor.Attributes.DispDlsN == 0 && design.Actions.SeismicCategoryId == (int)Codes.SEISMIC_CATEGORIES.C2)
                        {
                            design.CanContinueCalculations = false;
                            // Any earlier copy of the message is removed first, so Errors holds it
                            // once, as its last entry.
                            if (design.Errors.Contains(LocalizedText.AnchorDisplacementC2ErrorMessage))
                            {
                                design.Errors.RemoveAt(design.Errors.IndexOf(LocalizedText.AnchorDisplacementC2ErrorMessage));
                            }

                            design.Errors.Add(LocalizedText.AnchorDisplacementC2ErrorMessage);
                            design.Errorskeys.Add("AnchorDisplacementC2ErrorMessage");

                            return;
                        }

                        // Steel tension is computed first because the lever-arm shear check later
                        // reads its demand, capacity and DCR.
                        result.Tension.Steel = new TensionSteel(design, force).result;

                        //if Anchor is cast-in-place AND tension force exist -> No Breakout
                        if (!design.Anchor.Classification.IsCastInPlaceBolts() || !design.Anchor.Classification.IsAnchorTension)
                            result.Tension.Breakout = new TensionBreakout(design, force).result;

                        //chemical anchors are checked for bond instead of pullout
                        if (design.Anchor.Classification.AnchorGroupId != (int)Codes.ANCHOR_GROUPS.CHEMICAL)
                            result.Tension.Pullout = new TensionPullout(design, force, result.Tension.Steel.Demand).result;
                        else
                        {
                            var tensionBond = new TensionBond(design, force);
                            result.Tension.Bond = tensionBond.result;
                        }
                        // Split receives the whole tension result, so it must come after steel,
                        // breakout and pull-out or bond.
                        result.Tension.Split = new TensionSplit(design, force, result.Tension).result;

                        // If the design has been flagged as unable to continue by this point,
                        // shear and Interaction are skipped and result keeps only its tension
                        // part.
                        if (!design.CanContinueCalculations)
                            return;
                    }

                    #endregion Tension

                    #region Shear

                    if (result.Shear.Steel.Demand > 0)
                    {
                        // The shear-side C2 check flags the design and records its message but,
                        // unlike the tension check, does not return, so the shear results below
                        // are still computed.
                        if (design.Anchor.Attributes.DispDlsV == 0 && design.Actions.SeismicCategoryId == (int)Codes.SEISMIC_CATEGORIES.C2)
                        {
                            design.CanContinueCalculations = false;
                            if (design.Errors.Contains(LocalizedText.AnchorDisplacementC2ErrorMessage))
                            {
                                design.Errors.RemoveAt(design.Errors.IndexOf(LocalizedText.AnchorDisplacementC2ErrorMessage));
                            }

                            design.Errors.Add(LocalizedText.AnchorDisplacementC2ErrorMessage);
                            design.Errorskeys.Add("AnchorDisplacementC2ErrorMessage");
                        }

                        // Replaces the seeded object: the gate above read the seeded MaxV, while
                        // everything after this reads ShearSteel's own result.
                        result.Shear.Steel = new ShearSteel(design, force).result;

                        // The lever-arm check is skipped when Standoff is 1. It reads FAseV and
                        // the shear demand from ShearSteel, and the tension steel values, which
                        // stay at the fresh result's defaults when the tension gate was skipped.
                        if (design.Fixture.Standoff != 1)
                            result.Shear.SteelLever = new ShearSteelLever(design, force, result.Shear.Steel.FAseV, result.Tension.Steel.Demand, result.Tension.Steel.Capacity, result.Shear.Steel.Demand, result.Tension.Steel.DCR).result;

                        // Shear edge breakout needs at least one active edge among the first four
                        // entries. With all four inactive, the Breakout result stays at its
                        // default.
                        if (
                        (design.Member.ActiveEdges[0] || design.Member.ActiveEdges[1] || design.Member.ActiveEdges[2] || design.Member.ActiveEdges[3])
                        )
                            if (
                            (design.Anchor.Classification.AnchorFamilyId != 20 &&
                             design.Anchor.Classification.AnchorFamilyId != 36 &&
                             design.Anchor.Classification.AnchorFamilyId != 37 &&
                             design.Anchor.Classification.AnchorFamilyId != 38 &&
                             design.Anchor.Classification.AnchorFamilyId != 72) ||
                            !design.Anchor.Classification.IsAnchorShear)
                            {
                                result.Shear.Breakout = new ShearBreakout(design, force).result;
                            }

                        // Pry-out runs for every design that reaches the shear section, with or
                        // without active edges.
                        var shearPryout = new ShearPryout(design, force);
                        result.Shear.Pryout = shearPryout.result;
                    }

                    #endregion Shear
                }

                #region Interaction

                // Runs for every preset and combines whatever tension and shear results exist,
                // including the defaults left for skipped modes.
                result.Interaction = new Interaction(design, result).result;

                #endregion Interaction
            }
            catch (Exception ex)
            {
                // Unlike ComputeForces and CalculateReversal, this logs and rethrows, so Setup's
                // finally block restores the unit settings and the exception reaches the caller.
                applicationLogger.ErrorAsync("Error in CEN Calculate() : ", ex);
                throw;
            }
        }

        public void ComputeDemand()
        {
            // Tension steel and pull-out are checked against the most loaded anchor (MaxN), and
            // shear steel against MaxV. The demands of the other modes come from their own result
            // classes.
            result.Tension.Steel.Demand = force.MaxN;
            result.Tension.Pullout.Demand = force.MaxN;
            result.Shear.Steel.Demand = force.MaxV;
        }

        /// <summary>
        /// Builds force from the current design and resolves it, or, for the metric copy of a US
        /// design, converts forceUS instead. Both paths then seed the demands.
        /// </summary>
        public void ComputeForces()
        {
            try
            {
                // A new force object is built from the current design on every call, so an earlier
                // force is never reused.
                force = new DataObjects.Force(design);

                // The metric twin of a design in US units takes the design's own anchor forces in kN.
                if (forceUS != null)
                {
                    // 1 lbf is about 0.004448 kN, so an anchor tension of 1000 lb becomes about
                    // 4.448 kN. The resolution flag is copied as well, so Setup's reversal and
                    // error gates see the US outcome. GetReportCoordinates is not run on this
                    // path.
                    double kN = UnitsNet.Force.FromPoundsForce(1).Kilonewtons;
                    force.IsForceResolved = forceUS.IsForceResolved;
                    force.Nz = forceUS.Nz.Select(n => n * kN).ToList();
                    force.Vx = forceUS.Vx.Select(v => v * kN).ToList();
                    force.Vy = forceUS.Vy.Select(v => v * kN).ToList();
                    force.V = forceUS.V.Select(v => v * kN).ToList();
                    ComputeDemand();
                    return;
                }

                // The seismic-optimized preset resolves tension with ResolveNEQ and every other
                // preset uses ResolveN. Shear is resolved afterwards in both cases.
                if (Globals.Default.SelectedDesignPreset.Equals(DesignPresets.SeismicOptimizedResults))
                    force.ResolveNEQ();
                else
                    force.ResolveN();

                force.ResolveV();
                force.GetReportCoordinates();

                ComputeDemand();
            }
            catch (Exception ex)
            {
                // Exceptions are only logged, so Calculate goes on with whatever force and demands
                // were reached.
                applicationLogger.ErrorAsync("Error in CEN ComputeForces() : ", ex);
            }
        }

        /// <summary>
        /// Reruns Calculate with the shear loads reversed and keeps the case with the higher summed
        /// DCR. The forward result must already be in result when this is called.
        /// </summary>
        public void CalculateReversal()
        {
            try
            {
                // Snapshots of the forward case. resultCloned keeps the forward result for the
                // comparison below, because Calculate(false) replaces result.
                var designCloned = ObjectCopier.Clone(design);
                var forceCloned = ObjectCopier.Clone(force);
                var resultCloned = ObjectCopier.Clone(result);

                designCloned.Geometry.ASpacingsX = designCloned.Geometry.ASpacingsX;
                designCloned.Geometry.ASpacingsY = designCloned.Geometry.ASpacingsY;

                double FX = 0;
                double FY = 0;

                // An axis is flipped and scaled only when its reversal factor is positive: ForceX
                // 10 with LoadReversalX 0.5 gives FX = -5, while a zero factor keeps ForceX. If
                // neither factor is positive, both shears stay at 0.
                if ((designCloned.Actions.LoadReversalX > 0) || (designCloned.Actions.LoadReversalY > 0))
                {
                    if (designCloned.Actions.LoadReversalX > 0)
                    {
                        FX = -designCloned.Actions.ForceX * designCloned.Actions.LoadReversalX;
                    }
                    else
                        FX = designCloned.Actions.ForceX;

                    if (designCloned.Actions.LoadReversalY > 0)
                    {
                        FY = -designCloned.Actions.ForceY * designCloned.Actions.LoadReversalY;
                    }
                    else
                        FY = designCloned.Actions.ForceY;
                }

                designCloned.Actions.ForceX = FX;
                designCloned.Actions.ForceY = FY;
                // The reversed force is resolved from the cloned design with the same preset rule
                // ComputeForces uses.
                forceCloned = new DataObjects.Force(designCloned);

                if (Globals.Default.SelectedDesignPreset.Equals(DesignPresets.SeismicOptimizedResults))
                    forceCloned.ResolveNEQ();
                else
                    forceCloned.ResolveN();

                forceCloned.ResolveV();
                forceCloned.GetReportCoordinates();

                // Drops the last fixture point of the clone when there is one; the forward design
                // keeps all its points.
                if (designCloned.Fixture.Coordinates.Count > 0)
                {
                    designCloned.Fixture.Coordinates.RemoveAt((designCloned.Fixture.Coordinates.Count - 1));
                }

                // Kept so the forward force can be put back when the forward case governs.
                var forceOld = force;

                // `Calculate` reads `this.force`, so it has to be swapped in first. Passing false
                // keeps it instead of rebuilding the force from the unreversed `this.design`.
                force = forceCloned;

                Calculate(false);

                // The forward case wins ties. Forward 0.6 + 0.3 = 0.9 against reversed 0.5 + 0.5 =
                // 1.0 keeps the reversed case; equal sums restore the forward result and force.
                if (resultCloned.Tension.DCR + resultCloned.Shear.DCR >=
                    result.Tension.DCR + result.Shear.DCR)
                {
                    result = resultCloned;
                    force = forceOld;
                }
                else
                {
                    // The reversed clone replaces design. For US designs, Setup detects this by
                    // comparing design with the metric copy.
                    design = designCloned;
                    force = forceCloned;
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so Setup goes on to its force-resolution
                // and seismic steps with whatever state was reached.
                applicationLogger.ErrorAsync("Error in CEN CalculateReversal() : ", ex);
            }
        }

        /// <summary>
        /// Each failing rule clears CanContinueCalculations. Most rules also append a localized
        /// message to Errors and its key to Errorskeys. A failure does not end the checks, so
        /// several messages can collect in one run.
        /// </summary>
        internal void DoPreCalculationChecks()
        {
            // param collects the format arguments of one message. Each check that stores it then
            // starts a new list, so stored entries never share a list.
            List<string> param = new List<string>();
            design.CanContinueCalculations = true;

            // nmx is the anchor diameter for this group and family. The edge and spacing minimums
            // below are four times it.
            var nmx = design.Anchor.Attributes.GetDiameter(design.Anchor.Classification.AnchorGroupId, design.Anchor.Classification.AnchorFamilyId);

            try
            {
                // A grout-pad standoff on a design with TypeId 0 needs grout strength of at least
                // the configured minimum. Both the message and its parameter carry that minimum
                // with the psi label.
                if (design.Geometry.SelectedStandoffType != null && design.Geometry.SelectedStandoffType.Value == (int)Codes.STANDOFF_TYPES.GROUTPAD && design.Details.TypeId == 0 && design.Geometry.groutStrength < Constants.GetGroutStrength())
                {
                    design.CanContinueCalculations = false;
                    design.Errors.Add(string.Format(LocalizedText.GroutStrengthHardstopErrorMessage, Constants.GetGroutStrength().ToString() + LocalizedText.PSI));
                    design.Errorskeys.Add("GroutStrengthHardstopErrorMessage");
                    param.Add(Constants.GetGroutStrength().ToString() + LocalizedText.PSI);
                    design.ErrorsParametersList["GroutStrengthHardstopErrorMessage"] = param;
                    param = new List<string>();
                }
                else
                {
                    design.Errors.Remove(string.Format(LocalizedText.GroutStrengthHardstopErrorMessage, Constants.GetGroutStrength()));
                    design.Errorskeys.Remove("GroutpadHardstop");
                }
                // Concrete strength below the configured minimum stops the run.
                if (design.Member.Strength < Constants.GetMaterialStrength())
                {
                    design.CanContinueCalculations = false;
                    design.Errors.Add(String.Format(LocalizedText.ConcreteCompressiveStrengthErrorMessage, Constants.GetMaterialStrength()));
                    design.Errorskeys.Add("ConcreteCompressiveStrengthErrorMessage");
                    param.Add(Constants.GetMaterialStrength().ToString());
                    design.ErrorsParametersList["ConcreteCompressiveStrengthErrorMessage"] = param;
                    param = new List<string>();
                }

                // Edge distance must be at least 4 × diameter, except for preset 6. With a 0.5
                // diameter, CminGlobal must be ≥ 2.0, so 1.75 fails. The parameter list stores the
                // value and the key of the inch label.
                if (design.Details.PresetId != 6 && design.Geometry.CminGlobal < (4 * nmx))
                {
                    design.CanContinueCalculations = false;
                    design.Errors.Add(String.Format(LocalizedText.CAMinErrorMessage, design.Geometry.CminGlobal, LocalizedText.ShortInchMeasurement));
                    design.Errorskeys.Add("CAMinErrorMessage");
                    param.Add(design.Geometry.CminGlobal.ToString());
                    param.Add("ShortInchMeasurement");
                    design.ErrorsParametersList["CAMinErrorMessage"] = param;
                    param = new List<string>();
                }
                // Spacing has the same 4 × diameter minimum and applies to every preset.
                if (design.Geometry.SminGlobal < (4 * nmx))
                {
                    design.CanContinueCalculations = false;
                    design.Errors.Add(String.Format(LocalizedText.SAminErrorMessage, design.Geometry.SminGlobal, LocalizedText.ShortInchMeasurement));
                    design.Errorskeys.Add("SAminErrorMessage");
                    param.Add(design.Geometry.SminGlobal.ToString());
                    param.Add("ShortInchMeasurement");
                    design.ErrorsParametersList["SAminErrorMessage"] = param;
                    param = new List<string>();
                }
                // A member thinner than the anchor's minimum thickness stops the run without
                // adding a message.
                if (design.Member.Thickness < design.Anchor.Attributes.MinThickness)
                {
                    design.CanContinueCalculations = false;
                }
                // For a single anchor, outside preset 6 and the seismic preset, shear needs the
                // attachment on the anchor: ForceY needs a matching X and ForceX a matching Y. The
                // anchor coordinate is rounded to six decimals before the comparison.
                if (design.Anchor.Coordinates.Count == 1 && design.Details.PresetId != 6 && design.Details.PresetId != (int)Codes.PRESETS.SEISMIC)
                {
                    if (Math.Round(design.Anchor.Coordinates[0].X, 6) != design.Attachment.LocationX && design.Actions.ForceY != 0)
                    {
                        design.CanContinueCalculations = false;
                        design.Errors.Add(LocalizedText.AppliedShearLoadEccentricityXAxisErrorMessage);
                        design.Errorskeys.Add("AppliedShearLoadEccentricityXAxisErrorMessage");
                    }
                    if (Math.Round(design.Anchor.Coordinates[0].Y, 6) != design.Attachment.LocationY && design.Actions.ForceX != 0)
                    {
                        design.CanContinueCalculations = false;
                        design.Errors.Add(LocalizedText.AppliedShearLoadEccentricityYAxisErrorMessage);
                        design.Errorskeys.Add("AppliedShearLoadEccentricityYAxisErrorMessage");
                    }
                }
                // Without a base plate, only a single anchor is accepted.
                if (design.Anchor.Coordinates.Count > 1 && design.Fixture.Shape == (int)Codes.FIXTURESHAPES.NOBASEPLATE)
                {
                    design.CanContinueCalculations = false;
                    design.Errors.Add(LocalizedText.NoPlateAnchorCountErrorMessage);
                    design.Errorskeys.Add("NoPlateAnchorCountErrorMessage");
                }
                // When a base plate shape is set, zero or negative concrete strength or plate
                // thickness stops the run without a message.
                if (design.Fixture.Shape > 0 && design.Fixture.Shape != (int)Codes.FIXTURESHAPES.NOBASEPLATE && design.Member.Strength <= 0)
                {
                    design.CanContinueCalculations = false;
                }
                if (design.Fixture.Shape > 0 && design.Fixture.Shape != (int)Codes.FIXTURESHAPES.NOBASEPLATE && design.Fixture.Thickness <= 0)
                {
                    design.CanContinueCalculations = false;
                }

                // When all six load components are zero there is nothing to check.
                if (design.Actions.ForceZ == 0 && design.Actions.ForceX == 0 && design.Actions.ForceY == 0 && design.Actions.MomentZ == 0 &&
                        design.Actions.MomentX == 0 && design.Actions.MomentY == 0)
                {
                    design.CanContinueCalculations = false;
                    design.Errors.Add(LocalizedText.NoLoadsEnteredErrorMessage);
                    design.Errorskeys.Add("NoLoadsEnteredErrorMessage");
                }

                int intSeismicType = Convert.ToInt32(design.Actions.SeismicCategoryId);

                // Seismic categories C1 and C2 are rejected on non-cracked concrete.
                if (intSeismicType == (int)Codes.SEISMIC_CATEGORIES.C1 || intSeismicType == (int)Codes.SEISMIC_CATEGORIES.C2)
                {
                    if (Convert.ToInt32(design.Member.StateId) == (int)Codes.CONCRETE_STATES.NON_CRACKED)
                    {
                        design.CanContinueCalculations = false;
                        design.Errors.Add(LocalizedText.SeismicLoadsWithUnCrackedConcreteErrorMessageforCEN);
                        design.Errorskeys.Add("SeismicLoadsWithUnCrackedConcreteErrorMessageforCEN");
                    }
                }

                // Outside preset 6 and the seismic preset, a single anchor cannot take MomentZ.
                // The design is flagged without a message.
                if (design.Anchor.Count == 1 && design.Actions.MomentZ != 0 && design.Details.PresetId != 6 && design.Details.PresetId != (int)Codes.PRESETS.SEISMIC)
                {
                    design.CanContinueCalculations = false;
                }

                // Chemical anchors and families 20, 36, 37, 38 and 72 need a nominal embedment
                // within the effective min–max range, both ends inclusive. Failing on either side
                // adds the below-minimum message.
                if (design.Anchor.Classification.AnchorGroupId == (int)Codes.ANCHOR_GROUPS.CHEMICAL || design.Anchor.Classification.AnchorFamilyId == 20
                    || design.Anchor.Classification.AnchorFamilyId == 36
                    || design.Anchor.Classification.AnchorFamilyId == 37
                    || design.Anchor.Classification.AnchorFamilyId == 38
                    || design.Anchor.Classification.AnchorFamilyId == 72)
                {
                    if (design.Anchor.Attributes.EmbedmentNominal < design.Anchor.Attributes.EmbedmentEffectiveMin || design.Anchor.Attributes.EmbedmentNominal > design.Anchor.Attributes.EmbedmentEffectiveMax)
                    {
                        design.CanContinueCalculations = false;

                        design.Errors.Add(String.Format(LocalizedText.EmbedmentBelowMinimumLimitErrorMessage, design.Anchor.Attributes.EmbedmentNominal));
                        design.Errorskeys.Add("EmbedmentBelowMinimumLimitErrorMessage");
                        param.Add(design.Anchor.Attributes.EmbedmentNominal.ToString());
                        design.ErrorsParametersList["EmbedmentBelowMinimumLimitErrorMessage"] = param;
                        param = new List<string>();
                    }
                }

                // Plate-related checks need a preset other than 6, fixture points and an actual
                // plate shape.
                if (design.Details.PresetId != 6 && design.Fixture.Coordinates != null && design.Fixture.Coordinates.Count > 0 && design.Fixture.Shape > 0 && design.Fixture.Shape != (int)Codes.FIXTURESHAPES.NOBASEPLATE)
                {
                    if (design.Anchor.Classification.AnchorFamilyId != 72)
                    {
                        bool isforceXSlottingAllowed = true;
                        bool isforceYSlottingAllowed = true;
                        // isforceXSlottingAllowed turns false as soon as any SlottingX entry is
                        // true; the Y loop does the same for SlottingY.
                        foreach (bool b in design.Fixture.SlottingX)
                        {
                            if (b)
                            {
                                isforceXSlottingAllowed = false;
                                break;
                            }
                        }
                        foreach (bool b in design.Fixture.SlottingY)
                        {
                            if (b)
                            {
                                isforceYSlottingAllowed = false;
                                break;
                            }
                        }
                        // ForceX is rejected when any hole is slotted in Y, ForceY when any hole
                        // is slotted in X, and MomentZ when any hole is slotted at all.
                        if (design.Actions.ForceX != 0 && !isforceYSlottingAllowed)
                        {
                            design.CanContinueCalculations = false;
                            design.Errors.Add(LocalizedText.PerpendicularShearForceErrorMessage);
                            design.Errorskeys.Add("PerpendicularShearForceErrorMessage");
                        }
                        if (design.Actions.ForceY != 0 && !isforceXSlottingAllowed)
                        {
                            design.CanContinueCalculations = false;
                            design.Errors.Add(LocalizedText.PerpendicularShearForceErrorMessage);
                            design.Errorskeys.Add("PerpendicularShearForceErrorMessage");
                        }
                        if (design.Actions.MomentZ != 0)
                        {
                            if (!isforceXSlottingAllowed || !isforceYSlottingAllowed)
                            {
                                design.CanContinueCalculations = false;
                                design.Errors.Add(LocalizedText.TorsionLoadingErrorMessage);
                                design.Errorskeys.Add("TorsionLoadingErrorMessage");
                            }
                        }
                    }

                    bool isAnchorOnBasePlate = true;
                    bool isAnchorTooCloseToBasePlateEdge = true;

                    List<devDept.Geometry.Point3D> plateCoordinates = new List<devDept.Geometry.Point3D>();

                    // The containment and edge-distance checks are skipped for the
                    // seismic-optimized preset. They read the shared plate and hole data in
                    // Globals.
                    if (Globals.Default.SelectedDesignPreset != DesignPresets.SeismicOptimizedResults)
                    {
                        #region Anchor on Baseplate

                        if (Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes != null && Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes.Count > 0)
                        {
                            plateCoordinates = new List<devDept.Geometry.Point3D>();

                            // Duplicate (X, Y) corners are removed and the first corner is
                            // appended again, closing the outline as a ring for the containment
                            // test.
                            plateCoordinates = MoreEnumerable.DistinctBy(Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes, p => new { p.X, p.Y }).ToList();

                            plateCoordinates.Add(plateCoordinates[0]);
                        }

                        var plateCoordinate2D = plateCoordinates.Select(points =>
                          {
                              return new PointXY
                              {
                                  X = points.X,
                                  Y = points.Y
                              };
                          }
                       ).ToList();
                        var anchorCoordinate2D = Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Select(points =>
                       {
                           return new PointXY
                           {
                               X = points.X,
                               Y = points.Y
                           };
                       }).ToList();

                        // Circular plates, and round plates with a positive radius, use the
                        // design's own fixture and anchor coordinates instead of the global plate
                        // data.
                        if (design.Fixture.Shape == (int)Codes.FIXTURESHAPES.CIRCULAR || (design.Fixture.Shape == (int)Codes.FIXTURESHAPES.ROUND && design.Fixture.Radius > 0))
                        {
                            plateCoordinate2D = design.Fixture.Coordinates;
                            anchorCoordinate2D = design.Anchor.Coordinates;
                        }

                        List<bool> checkAnchorsOnPlate = design.Geometry.CheckAnchorsOnPlate(anchorCoordinate2D, plateCoordinate2D);

                        // Walks design.Anchor.Count entries of the check list, so the list must
                        // have at least that many. The first anchor found off the plate ends the
                        // scan.
                        for (int i = 0; i < design.Anchor.Count; i++)
                        {
                            if (checkAnchorsOnPlate[i] == false)
                            {
                                isAnchorOnBasePlate = false;
                                break;
                            }
                        }

                        if (!isAnchorOnBasePlate)
                        {
                            design.CanContinueCalculations = false;
                            design.Errors.Add(LocalizedText.AnchorOnBasePlateErrorMessage);
                            design.Errorskeys.Add("AnchorOnBasePlateErrorMessage");
                        }

                        #endregion Anchor on Baseplate

                        #region Anchor Too Close To BasePlate Edge

                        // The edge-distance check runs only when every anchor is on the plate.
                        if (isAnchorOnBasePlate)
                        {
                            var anchorCoordinate = Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Select(points =>
                          {
                              return new PointXY
                              {
                                  X = points.X,
                                  Y = points.Y
                              };
                          }).ToList();
                            // The helper gets 25.4 when the current unit setting is metric and 1
                            // otherwise. In Setup this runs before any switch to metric, so a US
                            // design sees the caller's setting.
                            var factorToMetric = 1.0;

                            if (Globals.Default.ToCurrentDesignUnit == 2)
                                factorToMetric = 25.4;

                            // The EXPAN_INSERT_68 family measures with its insert diameter, taken
                            // from the selected size or else from its mechanical-anchor
                            // properties.
                            if (design.Anchor.Classification.AnchorFamilyId == (int)Codes.ANCHOR_FAMILY.EXPAN_INSERT_68)
                                nmx = (double)(design.Anchor.Attributes.SelectedAnchorSize.AnchorDiameterInsert != null ? design.Anchor.Attributes.SelectedAnchorSize.AnchorDiameterInsert : design.Anchor.Attributes.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.AnchorDiameterInsert);

                            for (int j = 0; j < anchorCoordinate.Count; j++)
                            {
                                if (Utilities.CheckAnchorsCloseToBP(anchorCoordinate[j], nmx, devDept.Geometry.Plane.XY, factorToMetric))
                                {
                                    isAnchorTooCloseToBasePlateEdge = false;
                                    break;
                                }
                            }
                            if (!isAnchorTooCloseToBasePlateEdge)
                            {
                                design.CanContinueCalculations = false;
                                design.Errors.Add(LocalizedText.AnchorTooCloseToBasePlateEdgeErrorMessage);
                                design.Errorskeys.Add("AnchorTooCloseToBasePlateEdgeErrorMessage");
                            }
                        }

                        #endregion Anchor Too Close To BasePlate Edge
                    }

                    // With DesignAssist and a base plate, the plate-on-concrete check runs only
                    // when at least one of the four edges is finite. An empty plateCoordinates
                    // list makes the loop run zero times, and the check passes.
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.DesignAssist && !Globals.Default.NoBP)
                    {
                        if (!Globals.Default.IsEdgeCxPlusInfinity || !Globals.Default.IsEdgeCxMinusInfinity || !Globals.Default.IsEdgeCyPlusInfinity || !Globals.Default.IsEdgeCyMinusInfinity)
                        {
                            bool isPlateOnConcrete = true;

                            for (int i = 0; i < plateCoordinates.Count; i++)
                            {
                                if (!Utilities.CheckPlateOnConcete(false))
                                {
                                    isPlateOnConcrete = false;
                                    break;
                                }
                            }

                            if (!isPlateOnConcrete)
                            {
                                design.CanContinueCalculations = false;
                                design.Errors.Add(LocalizedText.PlateToMaterial3DComponentsErrorMessage);
                                design.Errorskeys.Add("PlateToMaterial3DComponentsErrorMessage");
                            }
                        }
                    }
                }
                // Preset MECHANICAL and preset 7 reject short-term loading combined with a
                // sustained tension share. The message shows the share as a percentage, so 0.3
                // becomes 30.
                if (design.Details.PresetId == (int)Codes.PRESETS.MECHANICAL || design.Details.PresetId == 7)
                {
                    if (design.Actions.IsShortTerm && design.Actions.SustainedN > 0)
                    {
                        design.CanContinueCalculations = false;

                        design.Errors.Add(String.Format(LocalizedText.SustainedTensionAndShortTermLoadingErrorMessage, design.Actions.SustainedN * 100));
                        design.Errorskeys.Add("SustainedTensionAndShortTermLoadingErrorMessage");
                        param.Add((design.Actions.SustainedN * 100).ToString());
                        design.ErrorsParametersList["SustainedTensionAndShortTermLoadingErrorMessage"] = param;
                        param = new List<string>();
                    }
                }
                if (design.Details.PresetId == (int)Codes.PRESETS.MECHANICAL || design.Details.PresetId == 7 || design.Details.PresetId == (int)Codes.PRESETS.SEISMIC)
                {
                    // Torque-expanded set-active drilling rejects mechanical anchors. Chemical
                    // anchors are accepted only for family 49 or Chem_Insert_71, and then only in
                    // concrete that is not cracked.
                    if ((design.Anchor.Installation.Drill.MethodId == (int)Codes.ANCHOR_INSTALLATION_DRILL_METHOD.SET_ACTIVE_EXPANDED_BY_TORQUE))
                    {
                        if (design.Anchor.Classification.AnchorGroupId == (int)Codes.ANCHOR_GROUPS.MECHANICAL)
                        {
                            design.CanContinueCalculations = false;

                            design.Errors.Add(LocalizedText.SetActiveError);
                            design.Errorskeys.Add("SetActiveError");
                        }
                        else if (design.Anchor.Classification.AnchorGroupId == (int)Codes.ANCHOR_GROUPS.CHEMICAL)
                        {
                            if (design.Anchor.Classification.AnchorFamilyId == 49 || design.Anchor.Classification.AnchorFamilyId == (int)Codes.ANCHOR_FAMILY.Chem_Insert_71)
                            {
                                if (design.Member.StateId == (int)Codes.CONCRETE_STATES.CRACKED)
                                {
                                    design.CanContinueCalculations = false;

                                    design.Errors.Add(LocalizedText.CrackedConcreteStateError);
                                    design.Errorskeys.Add("CrackedConcreteStateError");
                                }
                            }
                            else
                            {
                                design.CanContinueCalculations = false;

                                design.Errors.Add(LocalizedText.SetActiveError);
                                design.Errorskeys.Add("SetActiveError");
                            }
                        }
                    }
                    // Hollow set-active drilling rejects mechanical anchors. Chemical anchors are
                    // accepted only in families AC_AUGERSCREW and Chem_Insert_71.
                    if ((design.Anchor.Installation.Drill.MethodId == (int)Codes.ANCHOR_INSTALLATION_DRILL_METHOD.SET_ACTIVE_EXPANDED_BY_TORQUE_HOLLOW))
                    {
                        if (design.Anchor.Classification.AnchorGroupId == (int)Codes.ANCHOR_GROUPS.MECHANICAL)
                        {
                            design.CanContinueCalculations = false;

                            design.Errors.Add(LocalizedText.SetActiveErrorHollow);
                            design.Errorskeys.Add("SetActiveErrorHollow");
                        }
                        else if (design.Anchor.Classification.AnchorGroupId == (int)Codes.ANCHOR_GROUPS.CHEMICAL)
                        {
                            if ((design.Anchor.Classification.AnchorFamilyId != (int)Codes.ANCHOR_FAMILY.AC_AUGERSCREW) && (design.Anchor.Classification.AnchorFamilyId != (int)Codes.ANCHOR_FAMILY.Chem_Insert_71))
                            {
                                design.CanContinueCalculations = false;

                                design.Errors.Add(LocalizedText.SetActiveErrorHollow);
                                design.Errorskeys.Add("SetActiveErrorHollow");
                            }
                        }
                    }
                    // Rejects cracked concrete for anchors that do not allow it. An earlier copy
                    // of the same message, such as one from the set-active branch, is removed
                    // first so Errors holds it once.
                    if (!design.Anchor.Classification.AllowCracked && design.Member.StateId == (int)Codes.CONCRETE_STATES.CRACKED)
                    {
                        design.CanContinueCalculations = false;
                        if (design.Errors.Contains(LocalizedText.CrackedConcreteStateError))
                        {
                            design.Errors.RemoveAt(design.Errors.IndexOf(LocalizedText.CrackedConcreteStateError));
                        }

                        design.Errors.Add(LocalizedText.CrackedConcreteStateError);
                        design.Errorskeys.Add("CrackedConcreteStateError");
                    }
                    // An isolator standoff cannot be used with an anchor that needs clamping.
                    if (design.Fixture.Standoff == (int)Codes.STANDOFF_TYPES.FLEXTENSION_ISOLATOR && design.Anchor.Attributes.IsClampingRequired)
                    {
                        design.CanContinueCalculations = false;

                        design.Errors.Add(LocalizedText.ClampingRequiredError);
                        design.Errorskeys.Add("ClampingRequiredError");
                    }
                    // A standoff of any type other than NONE needs an anchor that allows
                    // standoffs.
                    if (!design.Anchor.Classification.AllowStandoff && design.Fixture.Standoff != (int)Codes.STANDOFF_TYPES.NONE)
                    {
                        design.CanContinueCalculations = false;

                        design.Errors.Add(LocalizedText.BasePlateStandOffError);
                        design.Errorskeys.Add("BasePlateStandOffError");
                    }
                }

                // Under AS 5216 (`DL_EN`), a 100-year working life rejects mechanical anchors
                // outright. It rejects chemical anchors only when `TauS` (the 100-year set) is zero.
                if (design.Actions.SelectedWorkingLifeValue == (int)Codes.WORKING_LIFE_VALUES.DLS_1_YEAR && design.Anchor.Classification.AnchorGroupId == (int)Codes.ANCHOR_GROUPS.MECHANICAL && Globals.Default.CurrentDesignMethodValue == (int)Codes.DESIGN_METHODS.DL_EN)
                {
                    design.CanContinueCalculations = false;

                    design.Errors.Add(LocalizedText.WorkingLifeValidationForMechanicalAnchors);
                    design.Errorskeys.Add("WorkingLifeValidationForMechanicalAnchors");
                }
                if (design.Anchor.Attributes.TauS == 0 && design.Actions.SelectedWorkingLifeValue == (int)Codes.WORKING_LIFE_VALUES.DLS_1_YEAR && design.Anchor.Classification.AnchorGroupId == (int)Codes.ANCHOR_GROUPS.CHEMICAL && Globals.Default.CurrentDesignMethodValue == (int)Codes.DESIGN_METHODS.DL_EN)
                {
                    design.CanContinueCalculations = false;

                    design.Errors.Add(LocalizedText.WorkingLifeValidation);
                    design.Errorskeys.Add("WorkingLifeValidation");
                }

                int intseismicType = Convert.ToInt32(design.Actions.SeismicCategoryId);

                // Chemical anchors need the seismic shear factor for the chosen category:
                // AlphaSeismicV for C1 and AlphaSeismicVC2 for C2. A zero value stops the run.
                if (design.Anchor.Classification.AnchorGroupId == (int)Codes.ANCHOR_GROUPS.CHEMICAL)
                {
                    if (intseismicType == (int)Codes.SEISMIC_CATEGORIES.C1 && design.Anchor.Attributes.AlphaSeismicV == 0)
                    {
                        design.CanContinueCalculations = false;
                        design.Errorskeys.Add("AlphaSeismicVforSeismicC1");
                        design.Errors.Add(LocalizedText.AlphaSeismicVforSeismicC1);
                    }

                    if (intseismicType == (int)Codes.SEISMIC_CATEGORIES.C2 && design.Anchor.Attributes.AlphaSeismicVC2 == 0)
                    {
                        design.CanContinueCalculations = false;
                        design.Errorskeys.Add("AlphaSeismicVC2forSeismicC2");
                        design.Errors.Add(LocalizedText.AlphaSeismicVC2forSeismicC2);
                    }
                }

                // Under C1, when the mechanical-anchor size properties are present,
                // StrengthSteelVe must be nonzero.
                if (((design.Anchor.Attributes.SelectedAnchorSize != null) && (design.Anchor.Attributes.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors != null)) && (design.Anchor.Attributes.StrengthSteelVe == 0) && (design.Actions.SeismicCategoryId == (int)Codes.SEISMIC_CATEGORIES.C1))
                {
                    design.CanContinueCalculations = false;
                    design.Errorskeys.Add("AnchorDisplacementC1ErrorMessage");
                    design.Errors.Add(LocalizedText.AnchorDisplacementC1ErrorMessage);
                }

                // The two adhesive families named below are accepted only without a base plate.
                if (design.Anchor.Classification.AnchorTypeId == (int)Codes.ANCHORTYPES.ADHESIVE_EMBEDMENT && design.Fixture.Shape != (int)Codes.FIXTURESHAPES.NOBASEPLATE)
                {
                    if ((design.Anchor.Classification.AnchorFamilyId == (int)Codes.ANCHOR_FAMILY.HbY2_Adh_Injection) || (design.Anchor.Classification.AnchorFamilyId == (int)Codes.ANCHOR_FAMILY.HbY2_Adh_Mortar))
                    {
                        design.CanContinueCalculations = false;
                        design.Errors.Add(LocalizedText.AnchorTypewithBasePlateError);
                        design.Errorskeys.Add("AnchorTypewithBasePlateError");
                    }
                }

                // The global flag is consumed here: it stops this run and is reset, so it does not
                // stop the next one.
                if (Globals.Default.IsAdhesivePropertiesNull)
                {
                    design.CanContinueCalculations = false;
                    Globals.Default.IsAdhesivePropertiesNull = false;
                }
            }
            catch (Exception ex)
            {
                // Any exception during the checks stops the calculation and is logged, so Setup
                // skips everything after the pre-checks.
                design.CanContinueCalculations = false;
                applicationLogger.ErrorAsync("Error in DoPreCalculationChecks() : ", ex);
            }
        }
    }
}
