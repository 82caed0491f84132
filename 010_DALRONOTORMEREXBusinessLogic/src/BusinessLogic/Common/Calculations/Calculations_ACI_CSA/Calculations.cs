/*
 * Validates an anchor design, then computes its tension and shear results and, when asked, a
 * load-reversal variant. The first constructor does all the work through Setup. Setup calls
 * DoPreCalculationChecks, which sets design.CanContinueCalculations and fills the design's error
 * collections. Only if that flag stays true does Calculate run: it rebuilds force through
 * ComputeForces and ComputeDemand, then picks check objects by PresetId. CalculateReversal reruns
 * the same path with reversed shear and keeps whichever case has the larger combined DCR, so the
 * design, force and result fields are shared state whose call order matters.
 */
using MoreLinq;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Data.Models.Conditions;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using Constants = DALRONO.TORMEREX.Shared.Constants;
using devDept.Geometry;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_ACI_CSA
{
    /// <summary>
    /// The public fields hold the state the constructors leave behind: the design with its
    /// collected errors, the force that was used and the result that was kept.
    /// </summary>
    public class Calculations
    {
        /// <summary>
        /// Set only by the constructor; when true, Setup adds the reversal pass after the main
        /// calculation, provided the primary forces resolved.
        /// </summary>
        public readonly bool IsCalculateReversal;
        /// <summary>
        /// Input for the ACI/CSA path; DoPreCalculationChecks writes its flag and error
        /// collections, and CalculateReversal replaces it with the reversed clone when that case
        /// governs.
        /// </summary>
        public Design design;
        /// <summary>
        /// When the checks pass, ComputeForces replaces this with a fresh Force built from design,
        /// so the value passed to the constructor only survives when the calculation is blocked.
        /// </summary>
        public Force force;
        public DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.DataObjects.Force Mforce;
        /// <summary>
        /// Rebuilt by Calculate(true); the check objects fill its Tension and Shear parts, and
        /// Interaction is derived from their DCR values.
        /// </summary>
        public CalculationResult result;

        /// <summary>
        /// Masonry result, assigned only on the second constructor's path through CalculateMasonry.
        /// </summary>
        public DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.Calculations.CalculationResult Mresult;
        /// <summary>
        /// When true, several checks that block the calculation also add a readable message to
        /// design.Errors; when false, those same checks block without a message.
        /// </summary>
        private readonly bool isCompititorAnchorCalculation;
        /// <summary>
        /// Resolved in both constructors before any work runs, since Calculate, CalculateReversal
        /// and DoPreCalculationChecks all log through it.
        /// </summary>
        IApplicationLogger applicationLogger;

        public bool TrilinearInteraction { get; set; }

        /// <summary>
        /// Initialised here so it is not null on the ACI/CSA path; the masonry constructor replaces
        /// it with the condition it is given.
        /// </summary>
        public DesignCondition Mdesign = new DesignCondition();

        /// <summary>
        /// Stores the inputs and starts with an empty CalculationResult, so ComputeDemand and the
        /// seismic step have an object to write into even before Calculate runs. Setup then runs
        /// the whole calculation during construction.
        /// </summary>
        public Calculations(Design design, Force force, bool IsCalculateReversal = false, bool isCompititorAnchorCalculation = false)
        {
            applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
            this.IsCalculateReversal = IsCalculateReversal;
            this.design = design;
            this.force = force;
            this.result = new CalculationResult();
            this.isCompititorAnchorCalculation = isCompititorAnchorCalculation;
            this.Setup();
        }

        /// <summary>
        /// Fills Mdesign, force and Mresult and leaves design and result unassigned, so Setup,
        /// Calculate and CalculateReversal, which read those two fields, belong to the other
        /// constructor's path.
        /// </summary>
        public Calculations(CMUWallBusinessObject objCMUWall, DesignCondition design, Force force, bool IsCalculateReversal = false, bool isCompititorAnchorCalculation = false)
        {
            applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
            this.IsCalculateReversal = IsCalculateReversal;
            this.Mdesign = design;
            this.force = force;
            this.Mresult = new DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.Calculations.CalculationResult();
            this.isCompititorAnchorCalculation = isCompititorAnchorCalculation;
            this.SetupMasonryCal(objCMUWall);
        }
        private int _InsertFamilyId;

        private void OnInsertFamilyTypeReceived(int obj)
        {
            InsertFamilyId = obj;
        }
        /// <summary>
        /// Plain stored value with no validation; OnInsertFamilyTypeReceived writes its argument
        /// straight into it.
        /// </summary>
        public int InsertFamilyId
        {
            get { return _InsertFamilyId; }
            set { _InsertFamilyId = value; }
        }

        /// <summary>
        /// Checks run first because every later step depends on the CanContinueCalculations flag
        /// they set. Reversal needs a resolved primary force, because it compares its DCRs against
        /// the primary ones. The seismic tension step comes last so it sees whichever design, force
        /// and result the reversal kept.
        /// </summary>
        public void Setup()
        {
            this.DoPreCalculationChecks();
            // When any check failed, nothing is calculated and result stays the empty
            // CalculationResult created in the constructor.
            if (design.CanContinueCalculations)
            {
                this.Calculate();
                // Reversal runs only on request and only when the primary case resolved; otherwise
                // design, force and result remain those of the primary case.
                if (IsCalculateReversal && force.IsForceResolved)
                {
                    CalculateReversal();
                }

                //ERROR LOGGING                  
                if (!force.IsForceResolved)
                {
                    // Message and key are added together here, after the reversal attempt, so an
                    // unresolved force is reported even though Calculate still ran.
                    design.Errors.Add(LocalizedText.ForceResErrorMessage);
                    design.Errorskeys.Add("ForceResErrorMessage");
                }
                // Replaces only the seismic part of result.Tension, using the current
                // result.Tension. It runs even when the force did not resolve.
                result.Tension.Seismic = new TensionSeismic(this.design, this.force, this.result.Tension).result;
            }
        }

        /// <summary>
        /// Delegates to CalculateMasonry with its default calcForces value of true.
        /// </summary>
        public void SetupMasonryCal(CMUWallBusinessObject objCMUWall)
        {
            this.CalculateMasonry(objCMUWall);
        }
        /// <summary>
        /// With calcForces true, Mresult is reset to a new empty object; with false it is left
        /// unchanged.
        /// </summary>
        public void CalculateMasonry(CMUWallBusinessObject objCMUWall, bool calcForces = true)
        {
            if (calcForces == true)
            {
                this.Mresult = new DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.Calculations.CalculationResult();
            }
        }

        /// <summary>
        /// With calcForces true, it starts a new result and rebuilds force and demands first.
        /// CalculateReversal passes false so the demands it has just written from the reversed
        /// force are kept. The steel Demand values set by ComputeDemand act as gates: each block
        /// only runs when its demand is above zero.
        /// </summary>
        public void Calculate(bool calcForces = true)
        {
            if (calcForces == true)
            {
                this.result = new CalculationResult();
                this.ComputeForces();
            }

            try
            {

                // Presets 5, 7 and 8 share the full set of concrete checks and preset 6 gets a
                // reduced set. Any other preset runs no check objects and only derives the
                // interaction from whatever DCRs the result holds.
                if (design.Details.PresetId == 5 || design.Details.PresetId == 7 || design.Details.PresetId == 8)
                {
                    // Demand comes from force.MaxN via ComputeDemand; zero or negative tension
                    // leaves the tension part as the empty objects of the new result.
                    if (result.Tension.Steel.Demand > 0)
                    {
                        // Steel is computed first because its Capacity is later passed to
                        // ShearSteelLever.
                        result.Tension.Steel = new TensionSteel(design, force).result;
                        // By De Morgan, breakout is skipped only when the anchor is both a tension
                        // anchor and a cast-in-place bolt; every other combination computes it.
                        if (!design.Anchor.Classification.IsAnchorTension || !design.Anchor.Classification.IsCastInPlaceBolts())
                        {
                            result.Tension.Breakout = new TensionBreakout(design, force).result;
                        }
                        // Group2 anchors get bond and sustained bond, both from one TensionBond
                        // object, in place of pullout; every other group gets pullout.
                        if (design.Anchor.Classification.AnchorGroupId != (int)AnchorGroupEnumns.Group2)
                        {
                            result.Tension.Pullout = new TensionPullout(design, force).result;
                        }
                        else
                        {
                            TensionBond tensionBond = new TensionBond(design, force);
                            result.Tension.Bond = tensionBond.result;
                            result.Tension.BondSustained = tensionBond.bondSustainedResult;
                        }
                        // Blowout is evaluated only for family IDs 20, 36 and 72, and only when at
                        // least one of the four member edges is active. With no active edge, or a
                        // computed DCR of zero, IsSideFaceBlowoutCalculated is set false.
                        if (design.Anchor.Classification.AnchorFamilyId == 20 || design.Anchor.Classification.AnchorFamilyId == 36 || design.Anchor.Classification.AnchorFamilyId == 72)
                        {
                            if (design.Member.ActiveEdges[0] || design.Member.ActiveEdges[1] || design.Member.ActiveEdges[2] || design.Member.ActiveEdges[3])
                            {
                                result.Tension.Blowout = new TensionBlowout(design, force).result;
                                if (result.Tension.Blowout.DCR == 0)
                                {
                                    result.Tension.Blowout.IsSideFaceBlowoutCalculated = false;
                                }
                            }
                            else
                            {
                                // Here Blowout is still the object from the new result, since
                                // TensionBlowout was not run.
                                result.Tension.Blowout.IsSideFaceBlowoutCalculated = false;
                            }
                        }
                    }

                    // Gated by the shear demand taken from force.MaxV; zero shear skips steel,
                    // lever, breakout and pryout alike.
                    if (result.Shear.Steel.Demand > 0)
                    {
                        result.Shear.Steel = new ShearSteel(design, force).result;
                        // Lever-arm check by standoff value: 1 never runs it, 2 runs it only when
                        // the bending check is on, and any other value always runs it. For
                        // example, standoff 3 runs it whatever IsBendingCheck holds.
                        if (design.Fixture.Standoff != 1)
                        {
                            if ((design.Actions.IsBendingCheck && design.Fixture.Standoff == 2) || (design.Fixture.Standoff != 2))
                            {
                                // Takes Tension.Steel.Capacity from the tension block above, so
                                // that block must run first; when tension demand was zero, this is
                                // the capacity of the untouched new result object.
                                result.Shear.SteelLever = new ShearSteelLever(design, force, result.Tension.Steel.Capacity, result.Shear.Steel.FAseV, result.Shear.Steel.FutaV, result.Shear.Steel.PhiSteel).result;
                            }
                        }
                        // Shear breakout is considered only when at least one of the four member
                        // edges is active.
                        if (design.Member.ActiveEdges[0] || design.Member.ActiveEdges[1] || design.Member.ActiveEdges[2] || design.Member.ActiveEdges[3])
                        {
                            // && binds tighter than ||. Breakout therefore runs for any family
                            // outside 20, 36, 37, 38 and 72, and for those five families only when
                            // IsAnchorShear is false.
                            if (design.Anchor.Classification.AnchorFamilyId != 20 && design.Anchor.Classification.AnchorFamilyId != 36 && design.Anchor.Classification.AnchorFamilyId != 37 && design.Anchor.Classification.AnchorFamilyId != 38 && design.Anchor.Classification.AnchorFamilyId != 72 || !design.Anchor.Classification.IsAnchorShear)
                            {
                                result.Shear.Breakout = new ShearBreakout(design, force).result;
                            }
                        }
                        // For Group2, the bond result used by pryout is kept in
                        // Tension.BondPryout, apart from Tension.Bond, which keeps its own value.
                        if (design.Anchor.Classification.AnchorGroupId == (int)AnchorGroupEnumns.Group2)
                        {
                            result.Tension.BondPryout = new TensionBondToCalculatePryout(design, force, false).result;
                        }
                        // One ShearPryout object yields both the pryout result and the breakout it
                        // used; the latter goes into Tension.BreakoutPryout, apart from
                        // Tension.Breakout.
                        ShearPryout shearPryout = new ShearPryout(design, force);
                        result.Shear.Pryout = shearPryout.result;
                        result.Tension.BreakoutPryout = shearPryout.breakoutResult;
                    }
                }
                else if (design.Details.PresetId == 6)
                {
                    if (result.Tension.Steel.Demand > 0)
                    {
                        result.Tension.Steel = new TensionSteel(design, force).result;
                        if (design.Anchor.Classification.AnchorGroupId == (int)AnchorGroupEnumns.Group3)
                        {
                            result.Tension.Breakout = new TensionBreakout(design, force).result;
                        }
                        else
                        {
                            result.Tension.Pullout = new TensionPullout(design, force).result;
                        }
                    }
                    if (result.Shear.Steel.Demand > 0)
                    {
                        result.Shear.Steel = new ShearSteel(design, force).result;
                    }

                }


                // Runs for every preset, including ones with no check objects, combining the
                // tension and shear DCRs with the trilinear choice stored on design.Attachment.
                result.Interaction = new Interaction(result.Tension.DCR, result.Shear.DCR, design.Attachment.IsTrilinearInteractionUI).result;
            }
            catch (Exception ex)
            {
                // Logs and rethrows, so a failure here propagates out of Setup and the
                // constructor; CalculateReversal, by contrast, only logs.
                applicationLogger.ErrorAsync("Exception in Calculate ACI CSA() : " + ex.Message, ex);
                throw;
            }
        }

        /// <summary>
        /// Copies peak tension MaxN into the tension steel and pullout demands and peak shear MaxV
        /// into the shear steel demand. It writes into whatever object result currently points to,
        /// which CalculateReversal relies on when it swaps force.
        /// </summary>
        public void ComputeDemand()
        {
            this.result.Tension.Steel.Demand = this.force.MaxN;
            this.result.Tension.Pullout.Demand = this.force.MaxN;
            this.result.Shear.Steel.Demand = this.force.MaxV;
        }
        /// <summary>
        /// Builds a new Force from design every time, so any earlier state in force is discarded.
        /// </summary>
        public void ComputeForces()
        {
            this.force = new Force(this.design);

            // For preset 8, ResolveNEQ runs and the force is marked resolved whatever it produced;
            // other presets keep whatever IsForceResolved holds after ResolveN.
            if (design.Details.PresetId == 8)
            {
                force.ResolveNEQ();
                force.IsForceResolved = true;
            }
            else
            {
                this.force.ResolveN();
            }

            // Shear is resolved only after tension resolution succeeded.
            if (force.IsForceResolved)
            {
                this.force.ResolveV();
            }            

            // Report coordinates and demands are set even for an unresolved force, so Calculate
            // still gates on whatever MaxN and MaxV hold.
            force.GetReportCoordinates();
            this.ComputeDemand();
        }

        /// <summary>
        /// Design, force and result are cloned first because ComputeDemand and Calculate(false)
        /// overwrite values inside this.result. local_Result keeps the primary numbers both for the
        /// comparison and for restoring them.
        /// </summary>
        public void CalculateReversal()
        {
            try
            {
                Design local_Design = DALRONO.TORMEREX.Shared.ObjectCopier.Clone<Design>(design);
                Force local_Force = DALRONO.TORMEREX.Shared.ObjectCopier.Clone<Force>(force);
                CalculationResult local_Result = DALRONO.TORMEREX.Shared.ObjectCopier.Clone<CalculationResult>(result);
                local_Design.Geometry.ASpacingsX = local_Design.Geometry.ASpacingsX;
                local_Design.Geometry.ASpacingsY = local_Design.Geometry.ASpacingsY;
                double forceX = 0;
                double forceY = 0;
                // Each axis with a positive reversal factor is negated and scaled; for example,
                // ForceX 10 with LoadReversalX 0.5 becomes -5, while ForceY 4 with LoadReversalY 0
                // stays 4. When neither factor is positive, both start values stay 0 and both
                // shear components are written as zero.
                if (local_Design.Actions.LoadReversalX > 0 || local_Design.Actions.LoadReversalY > 0)
                {
                    if (local_Design.Actions.LoadReversalX > 0)
                    {
                        forceX = -(local_Design.Actions.ForceX) * local_Design.Actions.LoadReversalX;
                    }
                    else
                    {
                        forceX = local_Design.Actions.ForceX;
                    }

                    if (local_Design.Actions.LoadReversalY > 0)
                    {
                        forceY = -(local_Design.Actions.ForceY) * local_Design.Actions.LoadReversalY;
                    }
                    else
                    {
                        forceY = local_Design.Actions.ForceY;
                    }
                }

                local_Design.Actions.ForceX = forceX;
                local_Design.Actions.ForceY = forceY;

                // The force is rebuilt from the reversed clone, so the cloned force made above is
                // replaced before use.
                local_Force = new Force(local_Design);

                // Same preset 8 rule as ComputeForces: ResolveNEQ and an unconditional resolved
                // flag.
                if (local_Design.Details.PresetId == 8)
                {
                    local_Force.ResolveNEQ();
                    local_Force.IsForceResolved = true;
                }
                else
                {
                    local_Force.ResolveN();
                }

                // If the reversed force does not resolve, nothing is swapped and design, force and
                // result keep the primary case.
                if (local_Force.IsForceResolved)
                {
                    local_Force.ResolveV();
                    local_Force.GetReportCoordinates();

                    // Drops the last fixture coordinate of the cloned design only; the design
                    // field changes only if the reversed case is kept.
                    if (local_Design.Fixture.Coordinates.Count > 0)
                    {
                        local_Design.Fixture.Coordinates.RemoveAt(local_Design.Fixture.Coordinates.Count - 1);
                    }

                    // The primary force is kept in bu_Force so it can be restored. this.force is
                    // swapped because ComputeDemand and Calculate read the field, not a parameter.
                    // Calculate(false) keeps the reversed demands and does not rebuild force; it
                    // still reads this.design, which is the primary design at this point.
                    Force bu_Force = this.force;
                    this.force = local_Force;
                    ComputeDemand();
                    Calculate(false);



                    // Keeps the case with the larger combined DCR, and a tie keeps the primary
                    // case. For example, primary 0.6 + 0.3 = 0.9 against reversed 0.5 + 0.5 = 1.0
                    // adopts the reversed design and force and leaves result with the reversed
                    // values. Reversed 0.4 + 0.4 = 0.8 restores the cloned primary result and
                    // force.
                    if ((local_Result.Tension.DCR + local_Result.Shear.DCR) >= (result.Tension.DCR + result.Shear.DCR))
                    {
                        this.result = local_Result;
                        force = bu_Force;
                    }
                    else
                    {
                        // Only this branch replaces design, so the reversed clone, with its
                        // altered forces and fixture coordinates, becomes the design.
                        design = local_Design;
                        force = local_Force;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so Setup continues to the resolution
                // check and the seismic tension step.
                applicationLogger.ErrorAsync("Exception in CalculateReversal ACI CSA() : " + ex.Message, ex);
            }
        }
        /// <summary>
        /// Turns a length given in inches into the current design unit. It returns the value
        /// unchanged when that unit is inch, and for any other unit converts inches to millimetres
        /// with UnitsNet; for example, 0.5 becomes 12.7 in a millimetre design. The edge-distance
        /// checks below use it to express fixed inch tolerances.
        /// </summary>
        internal static double ConvertInchToMM(double value)
        {
            if (Globals.Default.ToCurrentDesignUnit == (int)enumUnitOfMeasurements.Inch)
            {
                return value;
            }
            return UnitsNet.UnitConverter.ConvertByName(value, "Length", UnitsNet.Units.LengthUnit.Inch.ToString(), UnitsNet.Units.LengthUnit.Millimeter.ToString());
        }

        /// <summary>
        /// Starts by allowing the calculation, and any failing check then switches
        /// CanContinueCalculations off. Checks do not stop at the first failure, so one pass can
        /// collect several messages. Most add a message to Errors and a key to Errorskeys, plus a
        /// parameter list under a key in ErrorsParametersList when the message carries values; some
        /// block without a message, or add one only on competitor runs.
        /// </summary>
        internal void DoPreCalculationChecks()
        {
            design.CanContinueCalculations = true;
            DynamicUnitsConversions dynamicUnitsConversions = new DynamicUnitsConversions();
            List<string> paramsList = new List<string>();

            // Kept for the plate-edge check further down, where one anchor family replaces it with
            // its insert diameter.
            double AnchorDiameter = design.Anchor.Attributes.GetDiameter(design.Anchor.Classification.AnchorGroupId, design.Anchor.Classification.AnchorFamilyId);
            design.Anchor.Attributes.GetWasherDiameter();
            // The factor is 1 for any unit other than millimetre and 25.4 for millimetre designs.
            // It scales inch-based limits, so the 8 standoff-height limit becomes 203.2.
            double getCorrectValues = 1; // Converting the values into integers to make the comparison in the Validato Class
            if (Globals.Default.ToCurrentDesignUnit == (int)enumUnitOfMeasurements.Millimeter)
            {
                getCorrectValues = 25.4;
            }

            try
            {
                // Snapshot of spacing, edge limits and anchor coordinates, published to
                // Globals.Default.ValidationPropertiesUI only at the end of the try; an exception
                // before that leaves the global as it was.
                var objValidation = new PresentationProperties()
                {
                    MinSpacing = design.Anchor.Attributes.MinSpacing,
                    Coordinates = design.Anchor.Coordinates,
                    MinEdging = design.Anchor.Attributes.MinEdging,
                    Geometry_CminGlobal = design.Geometry.CminGlobal,
                    Geometry_SminGlobal = design.Geometry.SminGlobal
                };

                // Creates the shared 3D error list when it does not exist yet, so later users of
                // the global find a list rather than null.
                if (Globals.Default.ErrorList3D == null)
                    Globals.Default.ErrorList3D = new List<string>();

                // Grout-strength hardstop applies only to a grout standoff with TypeId 0 and a
                // grout strength below the constant; the message shows the limit followed by the
                // PSI unit text.
                if (design.Geometry.SelectedStandoffType != null && design.Geometry.SelectedStandoffType.Value == (int)DALRONOCommonEnumns.StandOffTypesEnumns.Grout && design.Details.TypeId == 0 && design.Geometry.groutStrength < Constants.GetGroutStrength())
                {
                    //Pick Method Hardstop
                    design.CanContinueCalculations = false;
                    design.Errors.Add(string.Format(LocalizedText.GroutStrengthHardstopErrorMessage, Constants.GetGroutStrength() + LocalizedText.PSI)); //Picking Method Hardstop error
                    design.Errorskeys.Add("GroutpadHardstop");
                    paramsList.Add(Constants.GetGroutStrength() + LocalizedText.PSI);
                    design.ErrorsParametersList["GroutStrengthErrorMessage"] = paramsList;
                    // A new list is created after each store rather than cleared, because the
                    // dictionary holds a reference to the stored list and clearing it would empty
                    // that entry too. Every check below follows the same pattern.
                    paramsList = new List<string>();
                }
                else
                {
                    // When the grout condition does not hold, the hardstop key left from an
                    // earlier run on the same design is removed.
                    design.Errors.Remove(string.Format(LocalizedText.GroutStrengthHardstopErrorMessage, Constants.GetGroutStrength())); //Remove only if this error shows
                    design.Errorskeys.Remove("GroutpadHardstop");
                }

                // Concrete strength below the minimum from Constants blocks the calculation and
                // passes that minimum as the message parameter.
                if (design.Member.Strength < Constants.GetMaterialStrength())
                {
                    design.CanContinueCalculations = false;
                    design.Errors.Add(string.Format(LocalizedText.ConcreteCompressiveStrengthErrorMessage, Constants.GetMaterialStrength())); //Picking Method Constraint error
                    design.Errorskeys.Add("ConcreteCompressiveStrengthErrorMessage");
                    paramsList.Add(Constants.GetMaterialStrength().ToString());
                    design.ErrorsParametersList["ConcreteCompressiveStrengthErrorMessage"] = paramsList;
                    paramsList = new List<string>();
                }
                // Edge-distance checks are skipped for preset 6. Each anchor group uses its own
                // minimum, but all report under the same CAMinErrorMessage key with the actual
                // edge distance as the parameter.
                if (design.Details.PresetId != 6)
                {
                    if (design.Anchor.Classification.AnchorGroupId == (int)AnchorGroupEnumns.Group1)
                    {
                        // Group1 allows half an inch below Cmin. For example, with Cmin 4 in, an
                        // edge of 3.4 is below 3.5 and blocks, while 3.5 passes.
                        if (design.Geometry.CminGlobal < (design.Anchor.Attributes.Cmin - ConvertInchToMM(0.5)))
                        {
                            design.CanContinueCalculations = false;
                            design.Errorskeys.Add("CAMinErrorMessage");
                            design.Errors.Add(string.Format(DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.CAMinErrorMessage, design.Geometry.CminGlobal, LocalizedText.ShortInchMeasurement)); //Min Ca > = Cmin error
                            paramsList.Add(design.Geometry.CminGlobal.ToString());
                            paramsList.Add("ShortInchMeasurement");
                            design.ErrorsParametersList["CAMinErrorMessage"] = paramsList;
                            paramsList = new List<string>();
                        }
                    }

                    if (design.Anchor.Classification.AnchorGroupId == (int)AnchorGroupEnumns.Group2)
                    {
                        // Group2 compares the edge distance with the anchor's MinSpacing rather
                        // than a Cmin value.
                        if (design.Geometry.CminGlobal < design.Anchor.Attributes.MinSpacing) //Min Ca > = Cmin error
                        {
                            design.CanContinueCalculations = false;
                            design.Errorskeys.Add("CAMinErrorMessage");
                            design.Errors.Add(string.Format(DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.CAMinErrorMessage, design.Geometry.CminGlobal, LocalizedText.ShortInchMeasurement)); //Min Ca > = Cmin error
                            paramsList.Add(design.Geometry.CminGlobal.ToString());
                            paramsList.Add("ShortInchMeasurement");
                            design.ErrorsParametersList["CAMinErrorMessage"] = paramsList;
                            paramsList = new List<string>();
                        }
                    }
                    if (design.Anchor.Classification.AnchorGroupId == (int)AnchorGroupEnumns.Group3)
                    {
                        if (design.Anchor.Classification.AnchorTypeId == (int)AnchorTypeEnumns.StandardHeadBolt || design.Anchor.Classification.AnchorTypeId == (int)AnchorTypeEnumns.StandardHook)
                        {
                            // Headed bolts and hooks need half of DistanceC plus 0.75 in; with
                            // DistanceC 1.5, the limit is 0.75 + 0.75 = 1.5 in.
                            if (design.Geometry.CminGlobal < ((design.Anchor.Attributes.DistanceC / 2) + ConvertInchToMM(0.75)))
                            {
                                design.CanContinueCalculations = false;
                                design.Errorskeys.Add("CAMinErrorMessage");
                                design.Errors.Add(string.Format(DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.CAMinErrorMessage, design.Geometry.CminGlobal, LocalizedText.ShortInchMeasurement)); //Min Ca > = Cmin error
                                paramsList.Add(design.Geometry.CminGlobal.ToString());
                                paramsList.Add("ShortInchMeasurement");
                                design.ErrorsParametersList["CAMinErrorMessage"] = paramsList;
                                paramsList = new List<string>();
                            }
                        }
                        else
                        {
                            // sqrt(AreaBearing / π) is the radius of a circle with that area,
                            // rounded to one decimal, plus one inch. For example, AreaBearing
                            // 3.1416 gives a radius of 1.0 and a limit of 2.0 in.
                            if (design.Anchor.Attributes != null && design.Geometry.CminGlobal < (Math.Round(Math.Sqrt(design.Anchor.Attributes.AreaBearing / Math.PI), 1) + ConvertInchToMM(1.0)))
                            {
                                design.CanContinueCalculations = false;
                                design.Errorskeys.Add("CAMinErrorMessage");
                                design.Errors.Add(string.Format(DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.CAMinErrorMessage, design.Geometry.CminGlobal, LocalizedText.ShortInchMeasurement));//Min Ca > = Cmin error
                                paramsList.Add(design.Geometry.CminGlobal.ToString());
                                paramsList.Add("ShortInchMeasurement");
                                design.ErrorsParametersList["CAMinErrorMessage"] = paramsList;
                                paramsList = new List<string>();
                            }
                        }
                    }
                }

                double diameter = 0;
                // Diameter for the spacing check: wood and lag screws use the nominal diameter,
                // every other anchor uses GetDiameter.
                if (design.Anchor.Classification.AnchorGroupId == (int)AnchorGroupEnumns.Group1)
                {
                    if (design.Anchor.Classification.AnchorFamilyId == (int)AnchorFamilyEnumns.WoodScrew || design.Anchor.Classification.AnchorFamilyId == (int)AnchorFamilyEnumns.LagScrew)
                    {
                        diameter = (design.Anchor.Attributes.DiameterNominal);
                    }
                    else
                        diameter = design.Anchor.Attributes.GetDiameter(design.Anchor.Classification.AnchorGroupId, design.Anchor.Classification.AnchorFamilyId);
                }
                else
                    diameter = design.Anchor.Attributes.GetDiameter(design.Anchor.Classification.AnchorGroupId, design.Anchor.Classification.AnchorFamilyId);

                // Spacing must be at least four diameters; with a 0.5 diameter the limit is 2.0,
                // so a spacing of 1.75 blocks. The spacing is first stored in the global
                // DUS_SminGlobal, and the message and parameter read it back from there.
                if (design.Geometry.SminGlobal < (4 * diameter))
                {
                    DALRONO.TORMEREX.Shared.Globals.Default.DUS_SminGlobal = design.Geometry.SminGlobal;
                    design.CanContinueCalculations = false;
                    design.Errorskeys.Add("SAminErrorMessage");
                    design.Errors.Add(string.Format(DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.SAminErrorMessage, DALRONO.TORMEREX.Shared.Globals.Default.DUS_SminGlobal, LocalizedText.ShortInchMeasurement));
                    paramsList.Add(DALRONO.TORMEREX.Shared.Globals.Default.DUS_SminGlobal.ToString());
                    paramsList.Add("ShortInchMeasurement");
                    design.ErrorsParametersList["SAminErrorMessage"] = paramsList;
                    paramsList = new List<string>();

                }

                // A member thinner than the anchor minimum blocks the calculation and says so.
                if (design.Member.Thickness < design.Anchor.Attributes.MinThickness)
                {
                    design.CanContinueCalculations = false;
                    design.Errorskeys.Add("BaseMaterialThicknessErrorMessageCBP");
                    design.Errors.Add(string.Format(DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.BaseMaterialThicknessErrorMessageCBP, design.Member.Thickness, design.Anchor.Attributes.MinThickness)); //validation error for the concrete thickness and anchor behaviour
                    paramsList.Add(design.Member.Thickness.ToString());
                    paramsList.Add(design.Anchor.Attributes.MinThickness.ToString());
                    design.ErrorsParametersList["BaseMaterialThicknessErrorMessageCBP"] = paramsList;
                    paramsList = new List<string>();
                }

                //Control Loads checks

                if ((design.Anchor.Coordinates.Count == 1) && (design.Details.PresetId != 6) && design.Details.PresetId != 8)
                {
                    // With a single anchor the load may be eccentric in X or in Y, not both; X and
                    // Y are rounded to six decimals before being compared.
                    if (Math.Round(design.Anchor.Coordinates[0].X, 6) != design.Attachment.LocationX) //It forces the user to select between X plane eccentricity or y plane eccentricity , not both
                    {
                        // An anchor X that differs from LocationX after rounding means the load is
                        // eccentric in X, so any shear in Y then blocks.
                        if (design.Actions.ForceY != 0)
                        {
                            design.CanContinueCalculations = false;
                            design.Errors.Add(LocalizedText.AppliedShearLoadEccentricityXAxisErrorMessage);
                            design.Errorskeys.Add("AppliedShearLoadEccentricityXAxisErrorMessage");
                        }
                    }

                    // Mirror of the X case: an eccentricity in Y combined with any ForceX blocks.
                    if (Math.Round(design.Anchor.Coordinates[0].Y, 6) != design.Attachment.LocationY) //It forces the user to select between X plane eccentricity or y plane eccentricity , not both
                    {
                        if (design.Actions.ForceX != 0)
                        {
                            design.CanContinueCalculations = false;
                            design.Errors.Add(LocalizedText.AppliedShearLoadEccentricityYAxisErrorMessage);
                            design.Errorskeys.Add("AppliedShearLoadEccentricityYAxisErrorMessage");
                        }
                    }
                }

                // More than one anchor requires a plate; shape None with several anchors blocks.
                if ((design.Anchor.Coordinates.Count > 1 && design.Fixture.Shape == (int)PlateShapeEnumn.None))
                {
                    design.CanContinueCalculations = false;
                    design.Errors.Add(LocalizedText.NoPlateAnchorCountErrorMessage);
                    design.Errorskeys.Add("NoPlateAnchorCountErrorMessage");
                }

                // A real plate shape with non-positive member strength blocks without adding a
                // message.
                if ((design.Fixture.Shape > 0) && (design.Fixture.Shape != (int)PlateShapeEnumn.None) && design.Member.Strength <= 0)
                {
                    design.CanContinueCalculations = false;
                }

                // A plate with zero or negative thickness blocks; its message is added only on
                // competitor runs.
                if ((design.Fixture.Shape > 0) && (design.Fixture.Shape != (int)PlateShapeEnumn.None) && design.Fixture.Thickness <= 0)
                {
                    design.CanContinueCalculations = false;
                    if (isCompititorAnchorCalculation == true)
                    {
                        design.Errors.Add(LocalizedText.BasePlateThicknessErrorMessage);
                    }
                }

                // All three forces and all three moments at zero means no load was entered, which
                // blocks with a message.
                if (design.Actions.ForceZ == 0
                    && design.Actions.ForceX == 0
                    && design.Actions.ForceY == 0
                    && design.Actions.MomentZ == 0
                    && design.Actions.MomentX == 0
                    && design.Actions.MomentY == 0)
                {
                    design.CanContinueCalculations = false;
                    design.Errors.Add(LocalizedText.NoLoadsEnteredErrorMessage);
                    design.Errorskeys.Add("NoLoadsEnteredErrorMessage");
                }

                // True for any of the four seismic categories, structural or non-structural,
                // simulated or direct.
                bool isSeismicLoad = design.Actions.SeismicCategoryId == (int)SeismicCategoryEnumn.Non_Structural_Seismic_Simulated ||
                    design.Actions.SeismicCategoryId == (int)SeismicCategoryEnumn.Non_Structural_Seismic_Direct ||
                    design.Actions.SeismicCategoryId == (int)SeismicCategoryEnumn.Structural_Seismic_Simulated ||
                    design.Actions.SeismicCategoryId == (int)SeismicCategoryEnumn.Structural_Seismic_Direct;


                // Seismic loads are not allowed with AssumeUncrackedConcrete.
                var isUncrackedConcrete = design.Member.StateId == (int)ConcreteStateEnumn.AssumeUncrackedConcrete;
                // True for the two Melinla design methods, which change only whether the seismic
                // and uncracked conflict gets a message.
                var isDemethod = Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodsEnumns.DesignforTensionandShear_Melinla_C || Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodsEnumns.DesignforTensionandShear_Melinla_A_B ? true : false;

                // Seismic load on uncracked concrete always blocks, but adds its message only
                // outside the two methods above.
                if (isSeismicLoad && isUncrackedConcrete)
                {
                    design.CanContinueCalculations = false;
                    if (!isDemethod)
                    {
                        design.Errors.Add(LocalizedText.SeismicLoadsWithUnCrackedConcreteErrorMessage);
                        design.Errorskeys.Add("SeismicLoadsWithUnCrackedConcreteErrorMessage");
                    }
                }

                // A single anchor under MomentZ blocks outside presets 6 and 8; its message is
                // added only on competitor runs.
                if (design.Anchor.Count == 1)
                {
                    if (design.Actions.MomentZ != 0)
                    {
                        if ((design.Details.PresetId != 6) && design.Details.PresetId != 8)
                        {
                            design.CanContinueCalculations = false;
                            if (isCompititorAnchorCalculation == true)
                            {
                                design.Errors.Add(LocalizedText.ValidateMomentZErrorMessage);
                            }
                        }
                    }
                }

                // Group2 and the listed families must keep nominal embedment within the effective
                // range, bounds included. For example, with min 2 and max 8, 1.5 or 9 blocks,
                // while 2 and 8 pass.
                if ((design.Anchor.Classification.AnchorGroupId == (int)AnchorGroupEnumns.Group2) ||
                    (design.Anchor.Classification.AnchorFamilyId == (int)AnchorFamilyEnumns.Screw) ||
                (design.Anchor.Classification.AnchorFamilyId == (int)AnchorFamilyEnumns.RapidAnchorSingleAccessPoint) ||
                (design.Anchor.Classification.AnchorFamilyId == (int)AnchorFamilyEnumns.SingleAccessPointSingle) ||
                (design.Anchor.Classification.AnchorFamilyId == (int)AnchorFamilyEnumns.ScrewHeads) ||
                (design.Anchor.Classification.AnchorFamilyId == (int)AnchorFamilyEnumns.HeadedStudHoleDepth))
                {
                    if ((design.Anchor.Attributes.EmbedmentNominal < design.Anchor.Attributes.EmbedmentEffectiveMin)
                    ||
                    (design.Anchor.Attributes.EmbedmentNominal > design.Anchor.Attributes.EmbedmentEffectiveMax))
                    {
                        design.CanContinueCalculations = false;
                        design.Errors.Add(string.Format(LocalizedText.EmbedmentBelowMinimumLimitErrorMessage, design.Anchor.Attributes.EmbedmentNominal));
                        design.Errorskeys.Add("EmbedmentBelowMinimumLimitErrorMessage");
                        paramsList.Add(design.Anchor.Attributes.EmbedmentNominal.ToString());
                        design.ErrorsParametersList["EmbedmentBelowMinimumLimitErrorMessage"] = paramsList;
                        paramsList = new List<string>();
                    }
                }
                // Plate checks run only outside preset 6, with fixture coordinates present and a
                // real plate shape.
                if ((design.Details.PresetId != 6) && design.Fixture.Coordinates != null && design.Fixture.Coordinates.Count > 0 && (design.Fixture.Shape > 0 && design.Fixture.Shape != (int)PlateShapeEnumn.None))
                {
                    // The slot checks are skipped for HeadedStudHoleDepth anchors; the on-plate
                    // and edge checks that follow still apply.
                    if (design.Anchor.Classification.AnchorFamilyId != (int)AnchorFamilyEnumns.HeadedStudHoleDepth)
                    {
                        bool isAnyHori = true;
                        bool isAnyVer = true;
                        // isAnyHori stays true only when no SlottingX entry is true, so one
                        // slotted X hole turns it false; isAnyVer follows the same rule for
                        // SlottingY.
                        foreach (bool slottingValue in design.Fixture.SlottingX)
                        {
                            if (slottingValue == true)
                            {
                                isAnyHori = false;
                            }
                        }

                        foreach (bool slottingValue in design.Fixture.SlottingY)
                        {
                            if (slottingValue == true)
                            {
                                isAnyVer = false;
                            }
                        }

                        // Shear in X blocks when any hole is slotted in Y. For example, SlottingY
                        // {false, true} with ForceX 2 blocks.
                        if (design.Actions.ForceX != 0 && !isAnyVer)
                        {
                            design.CanContinueCalculations = false;
                            design.Errors.Add(LocalizedText.PerpendicularShearForceErrorMessage);
                            design.Errorskeys.Add("PerpendicularShearForceErrorMessage");
                        }

                        // Shear in Y blocks when any hole is slotted in X.
                        if (design.Actions.ForceY != 0 && !isAnyHori)
                        {
                            design.CanContinueCalculations = false;
                            design.Errors.Add(LocalizedText.PerpendicularShearForceErrorMessage);
                            design.Errorskeys.Add("PerpendicularShearForceErrorMessage");
                        }

                        // Torsion blocks when any hole is slotted in either direction.
                        if (design.Actions.MomentZ != 0)
                        {
                            if (!isAnyHori || !isAnyVer)
                            {
                                design.CanContinueCalculations = false;
                                design.Errors.Add(LocalizedText.TorsionLoadingErrorMessage);
                                design.Errorskeys.Add("TorsionLoadingErrorMessage");
                            }
                        }
                    }
                    bool isAnchorOnPlate = true;
                    bool isAcnhorTooCloseToPlateEdge = true;
                    List<Point3D> ListCoordinates = new List<Point3D>();
                    // Preset 8 skips the on-plate and edge checks.
                    if (design.Details.PresetId != 8)
                    {
                        // The outline comes from the global plate data and is used only when it
                        // has more than one point. Points with equal X and Y are reduced to their
                        // first occurrence by DistinctBy, then the first point is appended to
                        // close the polygon. Otherwise the outline stays empty.
                        if (Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes != null && Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes.Count > 1) // this condition for holes.
                        {
                            ListCoordinates = new List<Point3D>();
                            ListCoordinates = MoreEnumerable.DistinctBy(Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes, p => new { p.X, p.Y }).ToList();
                            ListCoordinates.Add(ListCoordinates[0]);
                        }

                        List<PointXY> listPlateCoordinates = ListCoordinates.Select(points => new PointXY { X = (double)points.X, Y = (double)points.Y }).ToList();
                        List<PointXY> listAnchorCoordinates = Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Select(points => new PointXY { X = (double)points.X, Y = (double)points.Y }).ToList();

                        // Circular plates, and round plates with a positive radius, take plate and
                        // anchor coordinates from design rather than from the global data.
                        if (design.Fixture.Shape == (int)PlateShapeEnumn.Circular || (design.Fixture.Shape == (int)PlateShapeEnumn.Round && design.Fixture.Radius > 0))
                        {
                            listPlateCoordinates = design.Fixture.Coordinates;
                            listAnchorCoordinates = design.Anchor.Coordinates;
                        }

                        // One flag per anchor; the loop reads up to index design.Anchor.Count − 1,
                        // so the returned list needs at least that many entries, and the first
                        // false ends the search.
                        List<bool> isAcnchorCloseToBP = design.Geometry.CheckAnchorsOnPlate(listAnchorCoordinates, listPlateCoordinates);
                        for (int i = 0; i < design.Anchor.Count; i++)
                        {
                            if (isAcnchorCloseToBP[i] == false)
                            {
                                isAnchorOnPlate = false;
                                break;
                            }
                        }

                        if (isAnchorOnPlate == false)
                        {
                            design.CanContinueCalculations = false;
                            design.Errors.Add(LocalizedText.AnchorOnBasePlateErrorMessage);
                            design.Errorskeys.Add("AnchorOnBasePlateErrorMessage");
                        }

                        // The edge check always uses the global hole points, even for circular
                        // plates.
                        List<PointXY> listAnchorCoordinatesEdge = Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Select(points => new PointXY { X = (double)points.X, Y = (double)points.Y }).ToList();

                        // The edge check runs only when every anchor lies on the plate, so at most
                        // one of the two plate messages comes from this part.
                        if (isAnchorOnPlate == true)
                        {
                            if (design.Anchor.Classification.AnchorFamilyId == (int)AnchorFamilyEnumns.HexWithFlangeOrCapton)
                            {
                                // The nullable AnchorDiameterInsert is used when it has a value,
                                // otherwise the mechanical-anchor property of the same name.
                                AnchorDiameter = (design.Anchor.Attributes.SelectedAnchorSize.AnchorDiameterInsert.HasValue ? design.Anchor.Attributes.SelectedAnchorSize.AnchorDiameterInsert.Value : design.Anchor.Attributes.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.AnchorDiameterInsert);
                            }
                            for (int i = 0; i < listAnchorCoordinatesEdge.Count; i++)
                            {
                                // A true result means the anchor is too close to the plate edge;
                                // getCorrectValues gives the call the unit scale for its
                                // inch-based limit.
                                if (Utilities.CheckAnchorsCloseToBP(listAnchorCoordinatesEdge[i], AnchorDiameter, Plane.XY, getCorrectValues) == true)  //Check Anchor condition in Base Plate
                                {
                                    isAcnhorTooCloseToPlateEdge = false;
                                    break;
                                }
                            }

                            if (isAcnhorTooCloseToPlateEdge == false)
                            {
                                design.CanContinueCalculations = false;
                                design.Errors.Add(LocalizedText.AnchorTooCloseToBasePlateEdgeErrorMessage);
                                design.Errorskeys.Add("AnchorTooCloseToBasePlateEdgeErrorMessage");
                            }
                        }
                    }




                    //this below condition is for Cbp validation SPT-1414
                    if ((design.Details.PresetId == 5 || design.Details.PresetId == 7))
                    {
                        if (!DALRONO.TORMEREX.Shared.Globals.Default.NoBP)
                        {
                            // The plate-on-concrete check runs only when a base plate exists and
                            // at least one of the four member edges is finite. It repeats once per
                            // outline point, so an empty outline means no check and no error.
                            if (DALRONO.TORMEREX.Shared.Globals.Default.IsEdgeCxPlusInfinity == false || DALRONO.TORMEREX.Shared.Globals.Default.IsEdgeCxMinusInfinity == false || DALRONO.TORMEREX.Shared.Globals.Default.IsEdgeCyPlusInfinity == false || DALRONO.TORMEREX.Shared.Globals.Default.IsEdgeCyMinusInfinity == false)
                            {
                                bool isPlateOnconcete = true;

                                for (int i = 0; i < ListCoordinates.Count; i++)
                                {
                                    if (Utilities.CheckPlateOnConcete(false) == false)
                                    {
                                        isPlateOnconcete = false;
                                        break;
                                    }
                                }

                                if (isPlateOnconcete == false)
                                {
                                    design.CanContinueCalculations = false;
                                    design.Errors.Add(LocalizedText.PlateToMaterial3DComponentsErrorMessage);
                                    design.Errorskeys.Add("PlateToMaterial3DComponentsErrorMessage");

                                }
                            }
                        }
                    }
                }

                // Short-term loading with a positive sustained tension share blocks; the share is
                // shown as a percentage, so 0.25 becomes 25.
                if (design.Details.PresetId == 5 || design.Details.PresetId == 7) // Applicable only for CBP and SCBP Non cracked
                {
                    if (design.Actions.IsShortTerm == true)
                    {
                        if (design.Actions.SustainedN > 0)
                        {
                            design.CanContinueCalculations = false;
                            design.Errors.Add(string.Format(DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.SustainedTensionAndShortTermLoadingErrorMessage, design.Actions.SustainedN * 100)); //Validation for  SustainedN and Tension Loading both selected
                            design.Errorskeys.Add("SustainedTensionAndShortTermLoadingErrorMessage");
                            paramsList.Add((design.Actions.SustainedN * 100).ToString());
                            design.ErrorsParametersList["SustainedTensionAndShortTermLoadingErrorMessage"] = paramsList;
                            paramsList = new List<string>();
                        }
                    }
                }

                //Anchor Installation Validations
                if ((design.Details.PresetId == 5 || design.Details.PresetId == 7 || design.Details.PresetId == 8))
                {
                    // With the SetActive drill method, Group1 always blocks. In Group2, threaded
                    // rod and Preset5Custom block only in cracked concrete, as does HorizontalBond
                    // with AllowCracked and a ThreadRod insert. Any other HorizontalBond passes,
                    // and every other Group2 family blocks. Group3 is not checked.
                    if (design.Anchor.Installation.Drill.MethodId == (int)DrillMethodEnumns.SetActive)
                    {
                        if (design.Anchor.Classification.AnchorGroupId == (int)AnchorGroupEnumns.Group1)
                        {
                            design.CanContinueCalculations = false;
                            design.Errors.Add(LocalizedText.SetActiveError);
                            design.Errorskeys.Add("SetActiveError");
                        }
                        else if (design.Anchor.Classification.AnchorGroupId == (int)AnchorGroupEnumns.Group2)
                        {
                            if (design.Anchor.Classification.AnchorFamilyId == (int)AnchorFamilyEnumns.ThreadedRodHilti || design.Anchor.Classification.AnchorFamilyId == (int)AnchorFamilyEnumns.Preset5Custom)
                            {
                                if (design.Member.StateId == (int)ConcreteStateEnumn.AssumeCrackedConcrete)
                                {
                                    design.CanContinueCalculations = false;
                                    design.Errors.Add(LocalizedText.CrackedConcreteStateError);
                                    design.Errorskeys.Add("CrackedConcreteStateError");
                                }
                            }
                            else if (design.Anchor.Classification.AnchorFamilyId == (int)AnchorFamilyEnumns.HorizontalBond && design.Anchor.Classification.AllowCracked && design.Anchor.Classification.InsertFamilyId == (int)InserFamilyIdEnumns.ThreadRod)
                            {
                                if (design.Member.StateId == (int)ConcreteStateEnumn.AssumeCrackedConcrete)
                                {
                                    design.CanContinueCalculations = false;
                                    design.Errors.Add(LocalizedText.CrackedConcreteStateError);
                                    design.Errorskeys.Add("CrackedConcreteStateError");
                                }
                            }
                            else if (design.Anchor.Classification.AnchorFamilyId != (int)AnchorFamilyEnumns.HorizontalBond)
                            {
                                design.CanContinueCalculations = false;
                                design.Errors.Add(LocalizedText.SetActiveError);
                                design.Errorskeys.Add("SetActiveError");
                            }
                        }
                    }

                    // Independent of the drill method, so a cracked design can add
                    // CrackedConcreteStateError twice when a branch above already added it.
                    if (design.Anchor.Classification.AllowCracked == false)
                    {
                        if (design.Member.StateId == (int)ConcreteStateEnumn.AssumeCrackedConcrete)
                        {
                            design.CanContinueCalculations = false;
                            design.Errors.Add(LocalizedText.CrackedConcreteStateError);
                            design.Errorskeys.Add("CrackedConcreteStateError");
                        }
                    }

                    // A four-inch standoff blocks any anchor whose attributes require clamping.
                    if (design.Fixture.Standoff == (int)StandOffSizeEnumn.FourInch && design.Anchor.Attributes.IsClampingRequired == true)
                    {
                        design.CanContinueCalculations = false;
                        design.Errors.Add(LocalizedText.ClampingRequiredError);
                        design.Errorskeys.Add("ClampingRequiredError");
                    }

                    // An anchor that does not allow standoff blocks on any nonzero standoff.
                    if (design.Anchor.Classification.AllowStandoff == false)
                    {
                        if (design.Fixture.Standoff != (int)StandOffSizeEnumn.Zero)
                        {
                            design.CanContinueCalculations = false;
                            design.Errors.Add(LocalizedText.BasePlateStandOffError); //Validation for stand off for both hole diameters
                            design.Errorskeys.Add("BasePlateStandOffError");
                        }
                    }

                    // Even where standoff is allowed, the ASTM F1554 anchor bolt type accepts only
                    // the zero and one-inch standoffs.
                    if (design.Anchor.Classification.AllowStandoff == true && design.Fixture.Standoff != (int)StandOffSizeEnumn.Zero && design.Fixture.Standoff != (int)StandOffSizeEnumn.OneInch
                        && design.Anchor.Classification.AnchorTypeId == (int)AnchorTypeEnumns.AnchorBoltASTMF1554
                        )
                    {
                        design.CanContinueCalculations = false;
                        design.Errors.Add(LocalizedText.BasePlateStandOffError);
                        design.Errorskeys.Add("BasePlateStandOffError");
                    }
                }


                // Grout-tie threaded rods of the four listed families cannot be combined with a
                // plate in presets 5 and 7.
                if (design.Anchor.Classification.AnchorTypeId == (int)AnchorTypeEnumns.ThreadRodGroutTie)
                {
                    if (design.Fixture.Shape != (int)PlateShapeEnumn.None)
                    {
                        if (design.Anchor.Classification.AnchorFamilyId == (int)AnchorFamilyEnumns.PSlab1000 || design.Anchor.Classification.AnchorFamilyId == (int)AnchorFamilyEnumns.DuraGripSGT || design.Anchor.Classification.AnchorFamilyId == (int)AnchorFamilyEnumns.DuraGripBits || design.Anchor.Classification.AnchorFamilyId == (int)AnchorFamilyEnumns.RedHeadDS_Drop_In)
                        {
                            if (design.Details.PresetId == 5 || design.Details.PresetId == 7)
                            {
                                design.CanContinueCalculations = false;
                                design.Errors.Add(LocalizedText.AnchorTypewithBasePlateError);
                                design.Errorskeys.Add("AnchorTypewithBasePlateError");
                            }
                        }
                    }
                }

                // Preset 8 with the housekeeping pad checked, AnchorTo value 2 and a pad thinner
                // than 3 blocks without a message.
                if (design.Details.PresetId == 8 && design.Member.IsHouseKeepingPadChecked != null && design.Member.IsHouseKeepingPadChecked && design.Member.AnchorTo != null && design.Member.AnchorTo.Value == 2)
                {
                    if (design.Member.PadThickness < 3)
                    {
                        design.CanContinueCalculations = false;
                    }
                }

                if (design.Details.PresetId == 5 || design.Details.PresetId == 7)
                {
                    // A one-inch standoff with a selected standoff type caps height at 8 scaled
                    // units. For example, 9 blocks in an inch design and 210 blocks in a
                    // millimetre design (above 203.2); the message is added only on competitor
                    // runs.
                    if (design.Geometry.SelectedStandoffType != null && design.Fixture.Standoff == (int)StandOffSizeEnumn.OneInch && design.Fixture.Height > (8 * getCorrectValues))
                    {
                        design.CanContinueCalculations = false;
                        if (isCompititorAnchorCalculation == true)
                        {
                            design.Errors.Add(string.Format(DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.StandoffDistanceMaximumLimitErrorMessage, design.Fixture.Height)); //Hard Hit Base Plate Stand off error
                        }
                    }
                }

                // AnchorStatus 4 adds its message and key but leaves CanContinueCalculations
                // unchanged, so the calculation still runs.
                if (design.Anchor.Classification.AnchorStatus == 4)
                {
                    design.Errors.Add(LocalizedText.DiscontinuedAnchorErrorMessage);
                    design.Errorskeys.Add("DiscontinuedAnchorErrorMessage");
                }

                // For Group2, a limit of 0 skips the short-term temperature check. Otherwise a
                // higher TempShort blocks, for example 120 against a limit of 110; its message is
                // added only on competitor runs.
                if (design.Anchor.Classification.AnchorGroupId == (int)AnchorGroupEnumns.Group2)
                {
                    if (design.Anchor.Attributes.ShortTermLimit != 0)
                    {
                        if (design.Enviroment.TempShort > design.Anchor.Attributes.ShortTermLimit)
                        {
                            design.CanContinueCalculations = false;
                            if (isCompititorAnchorCalculation == true)
                            {
                                design.Errors.Add(string.Format(DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.ShortTermLimitErrorMessage, design.Enviroment.TempShort, design.Anchor.Attributes.ShortTermLimit.ToString())); //validation error for the Temp short 
                            }
                        }
                    }
                }

                // Same rule for the long-term temperature: a limit of 0 skips it, and a higher
                // TempLong blocks, with a message only on competitor runs.
                if (design.Anchor.Classification.AnchorGroupId == (int)AnchorGroupEnumns.Group2)
                {
                    if (design.Anchor.Attributes.LongTermLimit != 0)
                    {
                        if (design.Enviroment.TempLong > design.Anchor.Attributes.LongTermLimit)
                        {
                            design.CanContinueCalculations = false;
                            if (isCompititorAnchorCalculation == true)
                            {
                                design.Errors.Add(string.Format(DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.LongTermLimitErrorMessage, design.Enviroment.TempLong, design.Anchor.Attributes.LongTermLimit.ToString()));
                            }
                        }
                    }
                }

                // Reached only when no check threw, so the UI validation properties are published
                // only after a full pass.
                Globals.Default.ValidationPropertiesUI = objValidation;
            }
            catch (Exception ex)
            {
                // Any exception blocks the calculation and is logged, with no message added to
                // Errors; messages collected before the failure remain.
                design.CanContinueCalculations = false;
                applicationLogger.ErrorAsync("Error in DoPreCalculationChecks() : ", ex);
            }
        }

    }
}
