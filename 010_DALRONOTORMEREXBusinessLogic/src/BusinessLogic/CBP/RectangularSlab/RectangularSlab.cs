/*
 * Runs anchor design calculations for a rectangular slab and keeps one shared, lazily built
 * instance whose working business object, comparison copy and ACI/CSA engine come from the service
 * locator. CalculateRectangularSlab checks global and per-object flags and builds a
 * CalculationSetup from the working object. It runs the ACI/CSA or CEN/AS calculator, validates
 * the output, writes design, force and result back, and broadcasts messages through Messenger.
 * DoCalculationForCompetitorAnchor clones the working object, swaps in a competitor anchor's
 * family, material, size and embedment data read through the anchor repository, runs the ACI/CSA
 * calculator and rebuilds the error and warning lists on the clone, which it returns. The private
 * repository helpers map rows into model objects, log failures and return empty collections or a
 * new object instead of throwing. Both calculation paths read and change the shared
 * Globals.Default.ErrorList3D.
 */
#region Resharper Disable

using AutoMapper;
using MoreLinq;
using MoreLinq.Extensions;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_ACI_CSA;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP.LoadWizard;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Linq;
using System.Runtime.InteropServices;
using AnchorFamily = DALRONO.TORMEREX.BusinessLogic.Models.CBP.AnchorFamily;
using AnchorGroup = DALRONO.TORMEREX.BusinessLogic.Codes.AnchorGroup;
#endregion

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab
{
    /// <summary>
    /// Attaches a fixed interop GUID to the class through System.Runtime.InteropServices.
    /// </summary>
    [Guid("7313f6dc-26e7-4eb3-b839-decb6d5540ac")]
    public class RectangularSlab
    {
        #region members

        /// <summary>
        /// Working business object: CalculationSetup reads its selections, and a finished
        /// calculation stores design, force and result on it.
        /// </summary>
        public RectangularSlabBusinessObject _rectangularSlabBusinessObject;
        /// <summary>
        /// Second business object that IsDirty compares against the working one; it is resolved by
        /// its own service locator call when the shared instance is built.
        /// </summary>
        public RectangularSlabBusinessObject _rectangularSlabBusinessObjectCopy;
        /// <summary>
        /// Load wizard collections keyed by an int; the Instance getter creates this dictionary
        /// empty.
        /// </summary>
        public Dictionary<int, LoadWizardCollection> _loadWizardDataDictionary;
        /// <summary>
        /// ACI/CSA engine; CalculateRectangularSlab calls its CalculationsTriggered(true) at the
        /// start of each run that passes the gates.
        /// </summary>
        public Calculations_ACI_CSA CalculationEngine;
        private IApplicationLogger applicationLogger;

        #region Static

        /// <summary>
        /// Lock object for the double-checked creation in Instance.
        /// </summary>
        private static object _lockObject = new object();
        /// <summary>
        /// Marked volatile so the null check outside the lock reads the latest published reference.
        /// </summary>
        static volatile RectangularSlab _rectangularSlab = null;

        /// <summary>
        /// Shared access point with double-checked locking: the first read builds the instance and
        /// fills its business objects, dictionary and engine inside the lock, and later reads
        /// return the cached reference.
        /// </summary>
        public static RectangularSlab Instance
        {
            get
            {
                if (_rectangularSlab == null)
                {
                    lock (_lockObject)
                    {
                        if (null == _rectangularSlab)
                        {
                            // The class itself is resolved from the service locator, and its
                            // fields are then filled in place before the reference is returned.
                            _rectangularSlab = ServiceLocator.GetRequiredService<RectangularSlab>();
                            _rectangularSlab._rectangularSlabBusinessObject = ServiceLocator.GetRequiredService<RectangularSlabBusinessObject>();
                            _rectangularSlab._rectangularSlabBusinessObjectCopy = ServiceLocator.GetRequiredService<RectangularSlabBusinessObject>();
                            _rectangularSlab._loadWizardDataDictionary = new Dictionary<int, LoadWizardCollection>();
                            _rectangularSlab.CalculationEngine = ServiceLocator.GetRequiredService<Calculations_ACI_CSA>();
                        }
                    }
                }
                return _rectangularSlab;
            }
            set
            {
                // Any assigned value, including a non-null one, only clears the cache, so the next
                // read of Instance builds a fresh object with new business objects and an empty
                // dictionary.
                _rectangularSlab = null;
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// To check the developer changed Calculation Data or not 
        /// </summary>
        /// <returns></returns>
        public bool IsDirty()
        {
            // Returns whatever the shared utility reports when it compares the working object with
            // the copy; it does not look at this class's other state.
            return DALRONO.TORMEREX.Shared.Utilities.IsBusinessObjectDirty(_rectangularSlabBusinessObject, _rectangularSlabBusinessObjectCopy);
        }

        #region Constructor
        /// <summary>
        /// Per-instance lock that the competitor calculation holds while it removes markers from
        /// the global 3D error list.
        /// </summary>
        private object syncItems = new object();
        /// <summary>
        /// Each construction resolves the repository into a static field, so the newest instance's
        /// repository reference replaces the previous one for every instance.
        /// </summary>
        public RectangularSlab(IApplicationLogger logger)
        {
            applicationLogger = logger;
            _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
        }
        /// <summary>
        /// Static and shared by all instances; each repository helper except the chemical size
        /// lookup re-resolves it when it is null.
        /// </summary>
        private static IAnchorRepository _anchorRepository;
        #endregion

        #region Calculations
        /// <summary>
        /// Gate order: skip when the main unit switch flag is set, stop when plate and anchor data
        /// is null, and skip unless the shared object allows calculation and has finished
        /// populating. The gates and the first-load counter read Instance, but results are written
        /// to this object's own fields, so they land on the shared object only when the method is
        /// called on Instance.
        /// </summary>
        public void CalculateRectangularSlab()
        {
            if (!Globals.Default.MainUnitSwitched)
            {
                applicationLogger.DebugAsync("MainUnitSwitched is false, proceeding with calculations");
                // Without plate and anchor data no setup can be built, so the method ends before
                // any flag is changed.
                if (Globals.Default.PlateAndAnchorData == null)
                {
                    applicationLogger.DebugAsync("PlateAndAnchorData is null, exiting method");
                    return;
                }
                // CanCalculate is set false when work starts and set back to true in the finally
                // block, so a call that arrives during a run goes to the else branch and is
                // skipped.
                if (Instance._rectangularSlabBusinessObject.CanCalculate && Instance._rectangularSlabBusinessObject.IsDataPopulationComplete)
                {
                    applicationLogger.DebugAsync("CanCalculate and IsDataPopulationComplete are true, proceeding with calculations");
                    try
                    {
                        Instance.CalculationEngine.CalculationsTriggered(true);
                        Instance._rectangularSlabBusinessObject.CanCalculate = false;

                        applicationLogger.DebugAsync($"SelectedAnchor AnchorGroupId: {Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId}");
                        // Writes one debug line per anchor group id and changes no state; any
                        // group id other than 1, 2 or 3 only logs the unhandled value.
                        switch (Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId)
                        {
                            case 1:
                            case 3:
                                applicationLogger.DebugAsync($"Set loop_count to 4 for AnchorGroupId {Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId}");
                                break;
                            case 2:
                                applicationLogger.DebugAsync($"Set loop_count to 7 for AnchorGroupId {Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId}");
                                break;
                            default:
                                applicationLogger.DebugAsync($"Unhandled AnchorGroupId: {Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId}");
                                break;
                        }

                        // While IsFirstLoad is true and CallCount is under 3, each call only bumps
                        // the counter and returns, so the first full calculation comes on the
                        // fourth call. The finally block still runs on this return and sets
                        // CanCalculate back to true.
                        if (Instance._rectangularSlabBusinessObject.IsFirstLoad && Instance._rectangularSlabBusinessObject.CallCount < 3)
                        {
                            Instance._rectangularSlabBusinessObject.CallCount += 1;
                            applicationLogger.DebugAsync($"Incremented CallCount to {Instance._rectangularSlabBusinessObject.CallCount}");

                            // For the listed family ids the counter moves faster. First call: 0
                            // becomes 1, then 2; second call: 2 becomes 3, then 4, because 3 is
                            // not 2; the third call sees 4, which is not under 3, and calculates.
                            // A counter that reaches exactly 2 after the increment jumps by 2
                            // instead.
                            if (Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 20
                                || Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 36
                                || Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 37
                                || Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 38
                                || Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 72)
                            {
                                applicationLogger.DebugAsync($"Special case for AnchorFamilyID: {Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID}");
                                Instance._rectangularSlabBusinessObject.CallCount = Instance._rectangularSlabBusinessObject.CallCount == 2 ? Instance._rectangularSlabBusinessObject.CallCount + 2 : Instance._rectangularSlabBusinessObject.CallCount + 1;
                            }
                            return;
                        }

                        // Resetting both values here means every later call goes straight to the
                        // calculation.
                        Instance._rectangularSlabBusinessObject.CallCount = 0;
                        Instance._rectangularSlabBusinessObject.IsFirstLoad = false;
                        applicationLogger.DebugAsync("Reset CallCount to 0 and IsFirstLoad to false");

                        // CalculationSetup turns the working object into the design and force pair
                        // that the calculators consume; the anchor is marked active before any
                        // calculation runs.
                        var calculationSetup = new CalculationSetup(Instance._rectangularSlabBusinessObject);
                        calculationSetup.design.Anchor.Classification.IsActiveAnchor = true;
                        applicationLogger.DebugAsync("CalculationSetup created and IsActiveAnchor set to true");

                        // When the design matches neither standard check, this empty result still
                        // goes through report utilization, validation and the messages below.
                        var output = new CalculationResult();

                        if (calculationSetup.design.Details.IsACI_CSA())
                        {
                            applicationLogger.DebugAsync("Performing ACI_CSA calculations");
                            // The calculator does its work when constructed; design and force are
                            // read back from it so that later steps use its instances.
                            var calculationsACI_CAN = new DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_ACI_CSA.Calculations(calculationSetup.design, calculationSetup.force);
                            calculationSetup.design = calculationsACI_CAN.design;
                            calculationSetup.force = calculationsACI_CAN.force;
                            output = calculationsACI_CAN.result;
                        }
                        else if (calculationSetup.design.Details.IsCEN_AS())
                        {
                            applicationLogger.DebugAsync("Performing CEN_AS calculations");
                            // Same read-back pattern as the ACI/CSA branch, using the CEN/AS
                            // calculator.
                            var calculations = new DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_CEN_AS.CENCalculations(calculationSetup.design, calculationSetup.force);
                            calculationSetup.design = calculations.design;
                            calculationSetup.force = calculations.force;
                            output = calculations.result;
                        }

                        // Report utilization is computed on the output before validation runs on
                        // design, force and output.
                        output.UtilizationForReport();
                        applicationLogger.DebugAsync("UtilizationForReport completed. Started Performing CommonValidations");

                        // The checks that follow read design.Errors, so they must run after these
                        // validations.
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations.CommonValidations.DoValidationAndErrorChecks(calculationSetup.design, calculationSetup.force, output);

                        // Keeps the 3D marker in step with the plate-edge error: it is added once
                        // when that localized message is in the errors and removed when it is not.
                        // The Contains checks stop duplicates, and a null list is left as it is.
                        if (calculationSetup.design.Errors != null && calculationSetup.design.Errors.Count > 0 && calculationSetup.design.Errors.Contains(LocalizedText.AnchorTooCloseToBasePlateEdgeErrorMessage))
                        {
                            applicationLogger.DebugAsync($"Errors found: {calculationSetup.design.Errors.Count}");
                            if (Globals.Default.ErrorList3D != null && !Globals.Default.ErrorList3D.Contains("Anchors-ToClose-BasePlate"))
                            {
                                Globals.Default.ErrorList3D.Add("Anchors-ToClose-BasePlate");
                                applicationLogger.DebugAsync("Added Anchors-ToClose-BasePlate to ErrorList3D");
                            }
                        }
                        else if (Globals.Default.ErrorList3D != null && Globals.Default.ErrorList3D.Contains("Anchors-ToClose-BasePlate"))
                        {
                            Globals.Default.ErrorList3D.Remove("Anchors-ToClose-BasePlate");
                            applicationLogger.DebugAsync("Removed Anchors-ToClose-BasePlate from ErrorList3D");
                        }

                        applicationLogger.DebugAsync("Assigning error messages");
                        // A new dictionary on every run holds only this run's error list under the
                        // fixed key; the list stored is the same reference as design.Errors.
                        calculationSetup.design.ErrorMessage.ErrorMessage = new ConcurrentDictionary<string, List<string>>();
                        calculationSetup.design.ErrorMessage.ErrorMessage.TryAdd("RectangularSlabCalculationErrorMessages", calculationSetup.design.Errors);

                        // Storing design, force and result before messaging lets receivers of the
                        // payload below read the new values.
                        _rectangularSlabBusinessObject.design = calculationSetup.design;
                        _rectangularSlabBusinessObject.force = calculationSetup.force;
                        _rectangularSlabBusinessObject.result = output;

                        applicationLogger.DebugAsync("Sending messages via Messenger");
                        // The message carries three parallel pieces of design data: the error
                        // texts, their keys and their parameter lists.
                        WarningsAndErrorsMessage message = new WarningsAndErrorsMessage();
                        message.WarningsAndErrors = calculationSetup.design.Errors;
                        message.WarningsAndErrorsKeys = calculationSetup.design.Errorskeys;
                        message.WarningsAndErrorsParametersList = calculationSetup.design.ErrorsParametersList;

                        // Send order is warnings first, then the calculation-completed and
                        // checked-anchor-changed notifications, both carrying the working object
                        // as payload.
                        DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Send(message);
                        DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Send(_rectangularSlabBusinessObject, "CBPCalculationCompleted");
                        DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Send(_rectangularSlabBusinessObject, "CBPCheckedAnchorChanged");
                        // Validation properties go out only for the two report presets that
                        // include a calculation report; if the global value is not a
                        // PresentationProperties, the cast throws and the catch block logs it.
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.AnchorReportAndCalculationReport
                            || Globals.Default.SelectedDesignPreset == DesignPresets.AnchorReportCalculationReportAndJointAssessmentReport)
                        {
                            DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Send((PresentationProperties)Globals.Default.ValidationPropertiesUI, "ValidationForUiComplete");
                            applicationLogger.DebugAsync("Sent ValidationForUiComplete message");
                        }
                        // AppSettings returns null for a missing key, so the heat map message is
                        // sent only when the setting is exactly "true"; its payload is the
                        // negation of CanContinueCalculations.
                        if (ConfigurationManager.AppSettings["FEAEnabled"] == "true")
                        {
                            DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Send(!calculationSetup.design.CanContinueCalculations, "HeatMapDisableCalcHardStop");
                            applicationLogger.DebugAsync($"Sent HeatMapDisableCalcHardStop message: {!calculationSetup.design.CanContinueCalculations}");
                        }
                    }
                    catch (Exception ex)
                    {

                        // The exception is logged and not rethrown, so callers see no failure; if
                        // it happens before the results are stored, the working object keeps its
                        // previous design, force and result.
                        applicationLogger.ErrorAsync("Error in CalculateRectangularSlab: " + ex.Message, ex);
                        applicationLogger.ErrorAsync("Stack Trace: " + ex.StackTrace, ex);
                        applicationLogger.ErrorAsync("Error while Calculating for Rectungalar Slab :" + Environment.NewLine + ex.Message + " :: " + ex.StackTrace, ex);
                    }
                    finally
                    {
                        // Runs on every exit from the try block, including the first-load return,
                        // so later calls are never left blocked.
                        Instance._rectangularSlabBusinessObject.CanCalculate = true;
                        applicationLogger.DebugAsync("CanCalculate set back to true");
                    }
                }
                else
                {
                    // Reached when a run is already in progress or population is incomplete;
                    // nothing is calculated or sent.
                    applicationLogger.DebugAsync($"Skipping calculations. CanCalculate: {Instance._rectangularSlabBusinessObject.CanCalculate}, IsDataPopulationComplete: {Instance._rectangularSlabBusinessObject.IsDataPopulationComplete}");
                    return;
                }
            }
            else
            {
                applicationLogger.DebugAsync("MainUnitSwitched is true, skipping calculations");
            }
        }
        #endregion

        #region Calculation Brand To Brand

        /// <summary>
        /// A competitorId of 0 returns a result holding a new, empty business object, and
        /// IsCompetitorAnchorExists is left unset. No matching data, a cast-in anchor or an unknown
        /// group ends early in the same way. Unlike CalculateRectangularSlab, exceptions are logged
        /// and rethrown.
        /// </summary>
        public CompetitorCalculationResult DoCalculationForCompetitorAnchor(int competitorId)
        {
            var calculatedResult = new CompetitorCalculationResult();
            calculatedResult.RectangularSlabBusinessObject = new RectangularSlabBusinessObject();
            CalculationResult output = new CalculationResult();
            if (competitorId == 0)
            {
                return calculatedResult;
            }
            try
            {
                // The messages on the clone's design are captured before that design is replaced
                // two lines below, because they are merged into the competitor's error lists at
                // the end.
                var baseObject = ObjectCopier.Clone(_rectangularSlabBusinessObject);
                var errsAndWarns = baseObject.design.ErrorsAndWarnings;
                baseObject.result = new CalculationResult();
                baseObject.design = new Design();
                baseObject.force = new Force();
                // Placeholders; each anchor-group branch replaces them with clones of a setup
                // built from the updated base object.
                var setup = new CalculationSetup();
                Design design = new Design();
                Force force = new Force();

                if (baseObject.SelectedAnchor.AnchorGroupId == (int)AnchorGroup.Mechanical) //Mechanical Anchors
                {
                    // The brand id passed here is read from the Design created just above, not
                    // from the cloned business object.
                    var additionalProperties = LoadAdditionalPropertiesForMechanicalAnchorsOnACIMechanicalEmbedmentID(competitorId, design.Anchor.Classification.AnchorBrandId);
                    // No additional properties means the competitor anchor has no data for this
                    // lookup, so the result returns with IsCompetitorAnchorExists still false.
                    if (additionalProperties.Count == 0)
                    {
                        return calculatedResult;
                    }
                    calculatedResult.IsCompetitorAnchorExists = true;

                    AnchorFamily anchorFamily = null;
                    ObservableCollection<AnchorMaterial> anchorMaterials = null;
                    ObservableCollection<AnchorSize> anchorSizes = null;
                    // The family helper returns a new AnchorFamily when nothing matches, while the
                    // material and size helpers return empty collections.
                    anchorFamily = GetACIMechanicalAnchorOnACIMechanicalEmbedmentID(competitorId);
                    anchorMaterials = GetACIMechanicalAnchorMaterialOnACIMechanicalEmbedmentID(competitorId);
                    anchorSizes = GetACIMechanicalAnchorSizeOnACIMechanicalEmbedmentID(competitorId);

                    baseObject.SelectedAnchor = anchorFamily;
                    // Indexes the first material and size without a count check; an empty list
                    // throws, and the outer catch logs and rethrows.
                    baseObject.SelectedAnchorMaterial = anchorMaterials[0];
                    baseObject.SelectedAnchorSize = anchorSizes[0];
                    baseObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors = additionalProperties;
                    baseObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors = additionalProperties[0];
                    // The nominal embedment shown and used is taken from the first
                    // additional-properties row, as a number and as its ToString text.
                    baseObject.SelectedHnom.Value = baseObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.EmbedmentNominal;
                    baseObject.SelectedHnom.Name = baseObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.EmbedmentNominal.ToString();
                    // Derives effective embedment, minimum thickness, minimum edge distance and
                    // minimum spacing from the rows matching that embedment and the slab
                    // thickness; all four come back as zero when no row fits.
                    var (hef, hmins, cmined, sminse) = CalculateCminAndSminForMechanicalAnchors(baseObject.BaseMaterialThickness, baseObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors, baseObject.SelectedHnom);
                    baseObject.Hef = hef;
                    baseObject.Hmin = hmins;
                    baseObject.A_Cmin = cmined;
                    baseObject.A_Smin = sminse;
                    // The setup is rebuilt from the updated base object, and design and force are
                    // cloned from it for the calculator.
                    setup = new CalculationSetup(baseObject);
                    design = ObjectCopier.Clone(setup.design);
                    force = ObjectCopier.Clone(setup.force);

                }
                else if (baseObject.SelectedAnchor.AnchorGroupId == (int)AnchorGroup.Chemical) //Chemical Anchors
                {
                    // A first setup is built from the clone, which still holds the current
                    // chemical selection, to obtain the insert id, installation direction,
                    // effective embedment, nominal diameter and crack approval used below.
                    setup = new CalculationSetup(baseObject);
                    design = ObjectCopier.Clone(setup.design);
                    force = ObjectCopier.Clone(setup.force);
                    int InsertID = design.Anchor.Insert.Id;
                    // The installation direction enum is converted to its integer value and used
                    // as the hole condition id in the lookup.
                    int holeCondition = Convert.ToInt32(design.Anchor.Installation.Direction);
                    var additionalProperties = LoadAdditionalPropertiesForChemicalAnchorsOnACIChemicalIdID(competitorId, InsertID, holeCondition);
                    if (additionalProperties.Count == 0)
                    {
                        return calculatedResult;
                    }
                    calculatedResult.IsCompetitorAnchorExists = true;
                    AnchorFamily anchorFamily = null;
                    ObservableCollection<AnchorMaterial> anchorMaterials = null;
                    ObservableCollection<AnchorSize> anchorSizes = null;
                    anchorFamily = GetACIChemicalAnchorOnACIChemicalIdInsertId(competitorId, InsertID);
                    anchorMaterials = GetACIChemicalAnchorMaterialOnACIChemicalIdInsertId(competitorId, InsertID);
                    anchorSizes = GetACIChemicalAnchorSizeOnACIChemicalIdInsertId(competitorId, InsertID);
                    // Each replacement applies only when the lookup returned something, so the
                    // clone keeps its existing material or size otherwise.
                    if (anchorFamily != null)
                        baseObject.SelectedAnchor = anchorFamily;
                    if (anchorMaterials.Count > 0)
                        baseObject.SelectedAnchorMaterial = anchorMaterials[0];
                    if (anchorSizes.Count > 0)
                        baseObject.SelectedAnchorSize = anchorSizes[0];
                    baseObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors = additionalProperties;
                    baseObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors = additionalProperties[0];
                    // Effective embedment comes from the first-pass design, not from the
                    // competitor's rows.
                    baseObject.Hef = design.Anchor.Attributes.EmbedmentEffective;

                    var selectedInsertSize = baseObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors;
                    baseObject.Hmin = DataAccess.Helper.Utility.Calc_Hmins_ADH(selectedInsertSize.DrillBitID, design.Anchor.Attributes.EmbedmentEffective, design.Anchor.Attributes.DiameterNominal);
                    // The reduced-torque flag is read from the shared instance's working object,
                    // not from the clone; when it is true the reduced minimum edge distance is
                    // used.
                    if (Instance._rectangularSlabBusinessObject.IsReducedTorque)
                        baseObject.A_Cmin = selectedInsertSize.EdgeMinReduced;
                    else
                        baseObject.A_Cmin = selectedInsertSize.EdgeMin;
                    // Crack approval is copied from the first-pass design onto the selected
                    // competitor row before the setup is rebuilt.
                    baseObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.IsAnchorCrackApproved = design.Anchor.Classification.AllowCracked;
                    // Rebuilding after the swap makes the calculator see the competitor's family,
                    // size, insert properties and minimum values.
                    setup = new CalculationSetup(baseObject);
                    design = ObjectCopier.Clone(setup.design);
                    force = ObjectCopier.Clone(setup.force);
                }
                else if (baseObject.SelectedAnchor.AnchorGroupId == (int)AnchorGroup.CastIn) //CastInAnchors
                {
                    return calculatedResult;
                }

                // Only the ACI/CSA calculator runs here, flagged as a competitor calculation; for
                // any other standard the output stays an empty result. Force is read back, while
                // design stays the object that was passed in.
                if (design.Details.IsACI_CSA())
                {
                    var calculationsACI_CAN = new DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_ACI_CSA.Calculations(design, force, isCompititorAnchorCalculation: true);
                    output = calculationsACI_CAN.result;
                    force = calculationsACI_CAN.force;
                }

                output.UtilizationForReport();
                DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations.CommonValidations.DoValidationAndErrorChecks(design, force, output);
                // Removes the spacing and edge-distance markers from the shared 3D list, whether
                // or not this run added them; the lock is per instance, so calls on different
                // instances do not exclude each other.
                lock (syncItems)
                {
                    if (Globals.Default.ErrorList3D != null && Globals.Default.ErrorList3D.Count > 0 && Globals.Default.ErrorList3D.Contains("Minimum-Anchor-Spacing"))
                    {
                        Globals.Default.ErrorList3D.Remove("Minimum-Anchor-Spacing");
                    }
                    if (Globals.Default.ErrorList3D != null && Globals.Default.ErrorList3D.Count > 0 && Globals.Default.ErrorList3D.Contains("Minimum-Edge-Distance"))
                    {
                        Globals.Default.ErrorList3D.Remove("Minimum-Edge-Distance");
                    }
                }
                // Same per-run error dictionary as the main calculation, keyed by the same name.
                design.ErrorMessage.ErrorMessage = new ConcurrentDictionary<string, List<string>>();
                design.ErrorMessage.ErrorMessage.TryAdd("RectangularSlabCalculationErrorMessages", design.Errors);

                // Rebuilds the warning list from the messages captured before cloning: the three
                // 3D, standoff and plate-thickness keys go into ErrorsAndWarnings, and the rest
                // join design.Errors unless AddMessageToErrorList filters them out.
                design.ErrorsAndWarnings = new ObservableCollection<Warnings>();
                foreach (var item in errsAndWarns)
                {
                    switch (item.Key)
                    {
                        case "AnchorToProfile3DComponentsErrorMessage":
                            design.ErrorsAndWarnings.Add(AddToErrorsAndWarnings(item.Value));
                            break;
                        case "StandoffConditionWithClamping":
                        case "StandoffDistanceErrorMessage":
                            design.ErrorsAndWarnings.Add(AddToErrorsAndWarnings(item.Value));
                            break;
                        case "BPThicknessErrorMessage":
                            design.ErrorsAndWarnings.Add(AddToErrorsAndWarnings(item.Value));
                            break;
                        default:
                            if (AddMessageToErrorList(item))
                                design.Errors.Add(item.Value);
                            break;
                    }
                }
                // An error list holding only the localized invalid-design message, compared
                // ignoring case, is cleared so it does not by itself mark the competitor design
                // invalid.
                if (design.Errors.Count == 1 && design.Errors.First().Equals(LocalizedText.InvalidDesign, StringComparison.InvariantCultureIgnoreCase))
                    design.Errors.Remove(LocalizedText.InvalidDesign);
                // Each remaining error is appended after the carried-over warnings with a
                // one-based number; for example, two errors get Number 1 and Number 2.
                for (int i = 0; i < design.Errors.Count(); i++)
                {
                    design.ErrorsAndWarnings.Add(new Warnings
                    {
                        Number = i + 1,
                        Value = design.Errors[i]
                    });
                }
                // Validity depends only on design.Errors; entries that were added to
                // ErrorsAndWarnings alone do not affect it.
                if (design.Errors.Count() > 0)
                {
                    design.IsDesignValid = false;
                }
                else
                {
                    design.IsDesignValid = true;
                }

                // Results are stored on the clone, which becomes the returned business object.
                baseObject.result = output;
                baseObject.design = design;
                baseObject.force = force;

                calculatedResult.RectangularSlabBusinessObject = baseObject;

                return calculatedResult;
            }
            catch (Exception ex)
            {
                // The bare throw keeps the original stack trace after logging.
                applicationLogger.ErrorAsync("Error while calculating of CompetitorAnchor in DoCalculationForCompetitorAnchor()", ex);
                throw;
            }
        }

        /// <summary>
        /// Returns true unless the key is one of twelve excluded spacing, edge, strength,
        /// utilization, cracked-state and temperature keys; those messages are dropped from the
        /// competitor result. Matching is exact and case-sensitive.
        /// </summary>
        private bool AddMessageToErrorList(Warnings item)
        {
            bool result = false;

            if (item.Key != "SpacingAndEdgeErrorMessageSmin1" &&
                    item.Key != "SpacingAndEdgeErrorMessageSmin2" &&
                    item.Key != "SpacingAndEdgeErrorMessageCmin1" &&
                    item.Key != "SpacingAndEdgeErrorMessageCmin2" &&
                    item.Key != "ACIBaseMaterialStrengthLessThanTestStrengthErrorMessage" &&
                    item.Key != "ACIConcreteCompressiveStrengthErrorMessage" &&
                    item.Key != "DesignOverUtilized" &&
                    item.Key != "BaseMaterialStrengthLessThanTestStrengthErrorMessage" &&
                    item.Key != "BaseMaterialStrenghtForNonCastInPlaceAnchorsErrorMessage" &&
                    item.Key != "CrackedConcreteStateError" &&
                    item.Key != "LongTermShortTermTemperatureComparisionErrorMessage" &&
                    item.Key != "LongTermLimitErrorMessage")
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// The Key is the literal text "errorValue", not the parameter; only Value carries the
        /// message, and Number keeps its default.
        /// </summary>
        private Warnings AddToErrorsAndWarnings(string errorValue)
        {
            return new Warnings
            {
                Key = "errorValue",
                Value = errorValue
            };
        }

        /// <summary>
        /// Picks one additional-properties row for the selected nominal embedment in this order: a
        /// row whose Hmin equals the slab thickness, then the largest Hmin below it, then the
        /// smallest Hmin above it, then any row with that embedment. For example, with Hmin 100,
        /// 150 and 200, a thickness of 150 picks 150, 170 picks 150, and 90 picks 100. A null list
        /// or any exception gives (0, 0, 0, 0).
        /// </summary>
        private (double, double, double, double) CalculateCminAndSminForMechanicalAnchors(double baseMaterialThickness, ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors> AdditionalPropertiesOfSelectedMechanicalAnchor, BusinessObjects.CBP.Hnom SelectedHnom)
        {
            double hef, hmins, cmined;
            double sminse = 0;
            try
            {
                if (AdditionalPropertiesOfSelectedMechanicalAnchor != null)
                {
                    var addPropsAnchorSize = AdditionalPropertiesOfSelectedMechanicalAnchor.FirstOrDefault(t => t.EmbedmentNominal == SelectedHnom.Value
                                                    && baseMaterialThickness == t.Hmin);

                    if (addPropsAnchorSize == null)
                        addPropsAnchorSize = AdditionalPropertiesOfSelectedMechanicalAnchor.Where(t => t.EmbedmentNominal == SelectedHnom.Value
                                                        && baseMaterialThickness > t.Hmin).OrderByDescending(X => X.Hmin).FirstOrDefault();
                    if (addPropsAnchorSize == null)
                        addPropsAnchorSize = AdditionalPropertiesOfSelectedMechanicalAnchor.Where(t => t.EmbedmentNominal == SelectedHnom.Value
                                                        && baseMaterialThickness < t.Hmin).OrderBy(X => X.Hmin).FirstOrDefault();
                    if (addPropsAnchorSize == null)
                        addPropsAnchorSize = AdditionalPropertiesOfSelectedMechanicalAnchor.FirstOrDefault(t => t.EmbedmentNominal == SelectedHnom.Value);

                    // After a unit switch the stored embedment can differ slightly from the row
                    // values, so the same cascade is repeated with the embedment rounded to 3
                    // decimals when the design unit is 1 and to 2 otherwise; for example,
                    // 3.2500001 becomes 3.25.
                    if (addPropsAnchorSize == null && (Globals.Default.MainUnitSwitched || Globals.Default.UnitSwitchForAnchorGallery))
                    {
                        addPropsAnchorSize = AdditionalPropertiesOfSelectedMechanicalAnchor.FirstOrDefault(t => t.EmbedmentNominal == (Globals.Default.ToCurrentDesignUnit == 1 ? Math.Round(SelectedHnom.Value, 3) : Math.Round(SelectedHnom.Value, 2))
                                                            && baseMaterialThickness == t.Hmin);
                        if (addPropsAnchorSize == null)
                            addPropsAnchorSize = AdditionalPropertiesOfSelectedMechanicalAnchor.Where(t => t.EmbedmentNominal == (Globals.Default.ToCurrentDesignUnit == 1 ? Math.Round(SelectedHnom.Value, 3) : Math.Round(SelectedHnom.Value, 2))
                                                            && baseMaterialThickness > t.Hmin).OrderByDescending(X => X.Hmin).FirstOrDefault();
                        if (addPropsAnchorSize == null)
                            addPropsAnchorSize = AdditionalPropertiesOfSelectedMechanicalAnchor.Where(t => t.EmbedmentNominal == (Globals.Default.ToCurrentDesignUnit == 1 ? Math.Round(SelectedHnom.Value, 3) : Math.Round(SelectedHnom.Value, 2))
                                                            && baseMaterialThickness < t.Hmin).OrderBy(X => X.Hmin).FirstOrDefault();
                        if (addPropsAnchorSize == null)
                            addPropsAnchorSize = AdditionalPropertiesOfSelectedMechanicalAnchor.FirstOrDefault(t => t.EmbedmentNominal == (Globals.Default.ToCurrentDesignUnit == 1 ? Math.Round(SelectedHnom.Value, 3) : Math.Round(SelectedHnom.Value, 2)));

                        // Last resort: the row whose embedment is nearest the rounded value by
                        // absolute difference; First throws on an empty list, and the outer catch
                        // turns that into zeros.
                        if (addPropsAnchorSize == null)
                            addPropsAnchorSize = AdditionalPropertiesOfSelectedMechanicalAnchor.OrderBy(item => Math.Abs(item.EmbedmentNominal - (Globals.Default.ToCurrentDesignUnit == 1 ? Math.Round(SelectedHnom.Value, 3) : Math.Round(SelectedHnom.Value, 2)))).First();
                    }

                    // Without a unit switch, a missing match ends here with all four values zero.
                    if (addPropsAnchorSize == null)
                        return (0, 0, 0, 0);
                    hef = addPropsAnchorSize.EmbedmentEffective;
                    hmins = addPropsAnchorSize.Hmin;
                    // When either the edge-for-spacing value or the minimum spacing is zero, Cmin
                    // and SminC are used as they are; otherwise each result is the smaller of its
                    // pair. For example, Cmin 4, CminS 3, Smin 6 and SminC 5 give an edge distance
                    // of 3 and a spacing of 5.
                    if (addPropsAnchorSize.CminS == 0 || addPropsAnchorSize.Smin == 0)
                    {
                        cmined = addPropsAnchorSize.Cmin;
                        sminse = addPropsAnchorSize.SminC;
                    }
                    else
                    {
                        try
                        {
                            cmined = Math.Min(addPropsAnchorSize.Cmin, addPropsAnchorSize.CminS);
                            sminse = Math.Min(addPropsAnchorSize.Smin, addPropsAnchorSize.SminC);
                        }
                        catch (Exception ex)
                        {
                            applicationLogger.ErrorAsync("CalculateCminAndSminForMechanicalAnchors" + ex.Message, ex);
                            return (0, 0, 0, 0);
                        }
                    }

                    return (hef, hmins, cmined, sminse);
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CalculateCminAndSminForMechanicalAnchors():" + ex.Message, ex);
            }
            return (0, 0, 0, 0);
        }
        #endregion

        #region EF

        /// <summary>
        /// The design unit picks the view type, imperial for unit 2 and metric otherwise, and rows
        /// are mapped into the shared model type. A null result or an exception yields an empty
        /// collection, which callers treat as no data.
        /// </summary>
        private ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors> LoadAdditionalPropertiesForMechanicalAnchorsOnACIMechanicalEmbedmentID(int aCIMechanicalEmbedmentID, int anchorBrandId)
        {

            // Re-resolves the static repository when it is null so the lookup works even if the
            // constructor has not set it.
            if (_anchorRepository == null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }
            ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors> addPropsAnchorMaterials = new ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors>();
            try
            {
                if (Globals.Default.ToCurrentDesignUnit == 2)//imperial
                {
                    List<LoadAdditionalPropertiesForMechanicalAnchorsOnACIMechanicalEmbedmentIDUnitView> results = _anchorRepository.LoadAdditionalPropertiesForMechanicalAnchorsOnACIMechanicalEmbedmentID<LoadAdditionalPropertiesForMechanicalAnchorsOnACIMechanicalEmbedmentIDUnitView>(aCIMechanicalEmbedmentID, anchorBrandId, Globals.Default.ToCurrentDesignUnit);
                    if (results != null)
                        addPropsAnchorMaterials = results.ToObservableCollectionFromList<LoadAdditionalPropertiesForMechanicalAnchorsOnACIMechanicalEmbedmentIDUnitView, AnchorSizeAdditionalPropertiesForMechanicalAnchors>();
                    else
                        return addPropsAnchorMaterials;
                }
                else//metric
                {
                    List<LoadAdditionalPropertiesForMechanicalAnchorsOnACIMechanicalEmbedmentIDView> results = _anchorRepository.LoadAdditionalPropertiesForMechanicalAnchorsOnACIMechanicalEmbedmentID<LoadAdditionalPropertiesForMechanicalAnchorsOnACIMechanicalEmbedmentIDView>(aCIMechanicalEmbedmentID, anchorBrandId, Globals.Default.ToCurrentDesignUnit);
                    if (results != null)
                        addPropsAnchorMaterials = results.ToObservableCollectionFromList<LoadAdditionalPropertiesForMechanicalAnchorsOnACIMechanicalEmbedmentIDView, AnchorSizeAdditionalPropertiesForMechanicalAnchors>();
                    else
                        return addPropsAnchorMaterials;
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while getting the data LoadAdditionalPropertiesForMechanicalAnchors()", ex);
            }
            return addPropsAnchorMaterials;
        }

        /// <summary>
        /// Same unit and view selection as the mechanical loader, filtered by insert and hole
        /// condition. Rows are then reduced to the first one for each AnchorID in repository order;
        /// for example, AnchorIDs 5, 5 and 7 leave two rows.
        /// </summary>
        private ObservableCollection<InsertSizeAdditionalPropertiesForAdhesiveAnchors> LoadAdditionalPropertiesForChemicalAnchorsOnACIChemicalIdID(int aciChemicalId, int insertId, int holeConditionId)
        {

            if (_anchorRepository == null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }
            ObservableCollection<InsertSizeAdditionalPropertiesForAdhesiveAnchors> addPropsAnchorMaterials = new ObservableCollection<InsertSizeAdditionalPropertiesForAdhesiveAnchors>();
            try
            {
                if (Globals.Default.ToCurrentDesignUnit == 2)//imperial
                {
                    List<LoadAdditionalPropertiesForChemicalAnchorsOnACIChemicalIdIDUnitView> results = _anchorRepository.LoadAdditionalPropertiesForChemicalAnchorsOnACIChemicalIdID<LoadAdditionalPropertiesForChemicalAnchorsOnACIChemicalIdIDUnitView>(aciChemicalId, insertId, holeConditionId, Globals.Default.ToCurrentDesignUnit);
                    if (results != null)
                    {
                        addPropsAnchorMaterials = results.ToObservableCollectionFromList<LoadAdditionalPropertiesForChemicalAnchorsOnACIChemicalIdIDUnitView, InsertSizeAdditionalPropertiesForAdhesiveAnchors>();
                        addPropsAnchorMaterials = addPropsAnchorMaterials.GroupBy(x => x.AnchorID).Select(y => y.First()).ToObservableCollection();
                    }
                    else
                        return addPropsAnchorMaterials;
                }
                else//metric
                {
                    List<LoadAdditionalPropertiesForChemicalAnchorsOnACIChemicalIdIDView> results = _anchorRepository.LoadAdditionalPropertiesForChemicalAnchorsOnACIChemicalIdID<LoadAdditionalPropertiesForChemicalAnchorsOnACIChemicalIdIDView>(aciChemicalId, insertId, holeConditionId, Globals.Default.ToCurrentDesignUnit);
                    if (results != null)
                    {
                        addPropsAnchorMaterials = results.ToObservableCollectionFromList<LoadAdditionalPropertiesForChemicalAnchorsOnACIChemicalIdIDView, InsertSizeAdditionalPropertiesForAdhesiveAnchors>();
                        addPropsAnchorMaterials = addPropsAnchorMaterials.GroupBy(x => x.AnchorID).Select(y => y.First()).ToObservableCollection();
                    }
                    else
                        return addPropsAnchorMaterials;
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while getting the data LoadAdditionalPropertiesForChemicalAnchorsOnACIChemicalIdID()", ex);
            }
            return addPropsAnchorMaterials;
        }

        /// <summary>
        /// Maps repository rows to AnchorFamily, turning a missing image id into 0 and missing
        /// approval dates into DateTime.MinValue. Only the first row gets its image loaded, and the
        /// method returns that row or a new AnchorFamily, never null, including after a logged
        /// exception.
        /// </summary>
        private AnchorFamily GetACIMechanicalAnchorOnACIMechanicalEmbedmentID(int aCIMechanicalEmbedmentID)
        {
            if (_anchorRepository == null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }
            ObservableCollection<AnchorFamily> getACIMechanicalAnchor = new ObservableCollection<AnchorFamily>();
            try
            {
                getACIMechanicalAnchor = new ObservableCollection<AnchorFamily>(_anchorRepository.GetACIMechanicalAnchorOnACIMechanicalEmbedmentID(aCIMechanicalEmbedmentID)
                    .Select(v => new AnchorFamily()
                    {
                        AnchorFamilyID = v.AnchorFamilyID,
                        AnchorFamilyName = v.AnchorFamilyName,
                        AnchorGroupId = v.AnchorGroupID,
                        AnchorGroupName = v.AnchorGroupName,
                        AnchorTypeID = v.AnchorTypeID,
                        AnchorTypeName = v.AnchorTypeName,
                        IsDuctile = v.IsDuctile,
                        ImageID = v.ImageId ?? 0,
                        IsBendingAllowed = v.IsBendingAllowed,
                        ApprovalId = v.ApprovalID,
                        ApprovalReportNumber = v.ApprovalReportNumber,
                        ApprovalReportTitle = v.ApprovalReportTitle,
                        ApprovalStartDate = v.ApprovalStartDate.HasValue == true ? v.ApprovalStartDate.Value : DateTime.MinValue,
                        ApprovalEndDate = v.ApprovalEndDate.HasValue == true ? v.ApprovalEndDate.Value : DateTime.MinValue,
                        ApprovalDateRevision = v.ApprovalDateRevision.HasValue == true ? v.ApprovalDateRevision.Value : DateTime.MinValue,
                        OrganizationAbbreviation = v.OrganizationAbbreviation,
                        AnchorBrandId = v.AnchorBrandId,
                        AnchorBrandName = v.AnchorBrandName,
                    }));
                if (getACIMechanicalAnchor.Any())
                {
                    getACIMechanicalAnchor[0].Image = CommonDBHelper.LoadImage(getACIMechanicalAnchor[0].ImageID);
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error:: GetACIMechanicalAnchorOnACIMechanicalEmbedmentID: ", ex);
            }
            return getACIMechanicalAnchor.Count > 0 ? getACIMechanicalAnchor[0] : new AnchorFamily();
        }

        /// <summary>
        /// Maps competitor material rows; MaterialClassName is filled from the row's anchor type
        /// name. A failure leaves the collection empty.
        /// </summary>
        private ObservableCollection<AnchorMaterial> GetACIMechanicalAnchorMaterialOnACIMechanicalEmbedmentID(int competitorId)
        {
            if (_anchorRepository == null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }
            ObservableCollection<AnchorMaterial> getsACIMechanicalAnchorMaterials = new ObservableCollection<AnchorMaterial>();
            try
            {
                getsACIMechanicalAnchorMaterials = new ObservableCollection<AnchorMaterial>(_anchorRepository.GetACIMechanicalAnchorMaterialOnACIMechanicalEmbedmentID(competitorId)
                    .Select(v => new AnchorMaterial()
                    {
                        MaterialID = v.MaterialID,
                        MaterialClassName = v.AnchorTypeName,
                        AnchorFamilyName = v.AnchorFamily,
                        AnchorFamilyID = v.AnchorFamilyId,
                    }));
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in GetACIMechanicalAnchorMaterialOnACIMechanicalEmbedmentID(): " + ex.Message, ex);
            }
            return getsACIMechanicalAnchorMaterials;
        }

        /// <summary>
        /// Maps competitor size rows, turning null image id, diameter, connection style and
        /// interaction exponent into 0. A failure leaves the collection empty.
        /// </summary>
        private ObservableCollection<AnchorSize> GetACIMechanicalAnchorSizeOnACIMechanicalEmbedmentID(int competitorId)
        {
            if (_anchorRepository == null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }
            ObservableCollection<AnchorSize> getACIMechanicalAnchorSizes = new ObservableCollection<AnchorSize>();
            try
            {
                getACIMechanicalAnchorSizes = new ObservableCollection<AnchorSize>(_anchorRepository.GetACIMechanicalAnchorSizeOnACIMechanicalEmbedmentID(competitorId)
                    .Select(v => new AnchorSize()
                    {
                        AnchorFamilyID = v.AnchorFamilyID,
                        AnchorFamilyName = v.AnchorFamilyName,
                        AnchorGroupId = v.AnchorGroupID,
                        AnchorGroupName = v.AnchorGroupName,
                        AnchorTypeID = v.AnchorTypeID,
                        AnchorTypeName = v.AnchorTypeName,
                        ImageID = v.ImageId ?? 0,
                        AnchorDiameterInsert = v.AnchorDiameterInsert,
                        AnchorDiameter = v.AnchorDiameter ?? 0,
                        AnchorDiameterFixture = v.AnchorDiameterFixture,
                        AnchorDisplaySize = v.AnchorDisplaySize,
                        ConnectionStyleID = v.ConnectionStyleID ?? 0,
                        IsInteractionSP = v.IsInteractionSP,
                        InteractionExponet = v.InteractionExponet ?? 0,
                    }));
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in GetACIMechanicalAnchorSizeOnACIMechanicalEmbedmentID: " + ex.Message, ex);
            }
            return getACIMechanicalAnchorSizes;
        }

        /// <summary>
        /// Like the mechanical family lookup, but ductility comes from an integer equal to 1, and
        /// every mapped row without an image gets one through the local LoadImage with its file
        /// fallback.
        /// </summary>
        private AnchorFamily GetACIChemicalAnchorOnACIChemicalIdInsertId(int competitorId, int insertId)
        {
            if (_anchorRepository == null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }
            ObservableCollection<AnchorFamily> getACIChemicalAnchor = new ObservableCollection<AnchorFamily>();
            try
            {
                getACIChemicalAnchor = new ObservableCollection<AnchorFamily>(_anchorRepository.GetACIChemicalAnchorOnACIChemicalIdInsertId(competitorId, insertId)                    .Select(v => new AnchorFamily()
                
                {
                        AnchorFamilyID = v.AnchorFamilyID,
                        AnchorFamilyName = v.AnchorFamilyName,
                        AnchorGroupId = v.AnchorGroupID,
                        AnchorGroupName = v.AnchorGroupName,
                        AnchorTypeID = v.AnchorTypeID,
                        AnchorTypeName = v.AnchorTypeName,
                        ImageID = v.ImageId ?? 0,
                        IsDuctile = v.IsDuctile == 1,
                        IsBendingAllowed = v.IsBendingAllowed,
                        ApprovalId = v.ApprovalID ?? 0,
                        ApprovalReportNumber = v.ApprovalReportNumber,
                        ApprovalReportTitle = v.ApprovalReportTitle,
                        ApprovalStartDate = v.ApprovalStartDate.HasValue == true ? v.ApprovalStartDate.Value : DateTime.MinValue,
                        ApprovalEndDate = v.ApprovalEndDate.HasValue == true ? v.ApprovalEndDate.Value : DateTime.MinValue,
                        ApprovalDateRevision = v.ApprovalDateRevision.HasValue == true ? v.ApprovalDateRevision.Value : DateTime.MinValue,
                        OrganizationAbbreviation = v.OrganizationAbbreviation,
                        AnchorBrandId = v.AnchorBrandId,
                        AnchorBrandName = v.AnchorBrandName,
                    }));
                foreach (var anchor in getACIChemicalAnchor)
                {
                    if (anchor.Image == null)
                        anchor.Image = LoadImage(anchor.ImageID);
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error:: GetACIChemicalAnchorOnACIChemicalIdInsertId: ", ex);
            }
            return getACIChemicalAnchor.Count > 0 ? getACIChemicalAnchor[0] : new AnchorFamily();
        }

        /// <summary>
        /// Returns the database image bytes for the id when present; otherwise it reads the bundled
        /// chemical-anchor PNG from the application folder and re-encodes it as JPEG bytes.
        /// Failures reading the file propagate to the calling helper's catch.
        /// </summary>
        private byte[] LoadImage(int imageID, string tableName = "Image")
        {
            byte[] chemicalImage = null;
            byte[] imagePath = CommonDBHelper.LoadImageOnImageId(imageID);

            if (imagePath != null)
            {
                return imagePath;
            }
            else
            {
                System.Drawing.Image img = System.Drawing.Image.FromFile(Utilities.GetApplicationFolder() + "\\\\Images\\\\AnchorGallery\\\\ChemicalAnchor.png");

                using (var stream = new System.IO.MemoryStream())
                {
                    img.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);
                    chemicalImage = stream.ToArray();
                }
                return chemicalImage;
            }
        }

        /// <summary>
        /// Maps chemical material rows; the anchor type name fills both AnchorTypeName and
        /// AnchorTypeEnglishName, and MaterialID is not set.
        /// </summary>
        private ObservableCollection<AnchorMaterial> GetACIChemicalAnchorMaterialOnACIChemicalIdInsertId(int competitorId, int insertId)
        {
            if (_anchorRepository == null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }
            ObservableCollection<AnchorMaterial> getACIChemicalAnchorMaterials = new ObservableCollection<AnchorMaterial>();
            try
            {
                getACIChemicalAnchorMaterials = new ObservableCollection<AnchorMaterial>(_anchorRepository.GetACIChemicalAnchorMaterialOnACIChemicalIdInsertId(competitorId, insertId)
                    .Select(v => new AnchorMaterial()
                    {
                        AnchorFamilyID = v.AnchorFamilyId,
                        AnchorFamilyName = v.AnchorFamily,
                        AnchorTypeName = v.AnchorTypeName,
                        AnchorTypeId = v.AnchorTypeID,
                        AnchorTypeEnglishName = v.AnchorTypeName
                    }));
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in GetACIChemicalAnchorMaterialOnACIChemicalIdInsertId(): " + ex.Message, ex);
            }
            return getACIChemicalAnchorMaterials;
        }

        /// <summary>
        /// Maps chemical size rows and loads an image for each size whose Image is null, using the
        /// same database-then-file fallback as the family lookup. An exception leaves whatever
        /// collection was built so far.
        /// </summary>
        private ObservableCollection<AnchorSize> GetACIChemicalAnchorSizeOnACIChemicalIdInsertId(int competitorId, int insertId)
        {
            ObservableCollection<AnchorSize> getACIChemicalAnchorSizes = new ObservableCollection<AnchorSize>();
            try
            {
                getACIChemicalAnchorSizes = new ObservableCollection<AnchorSize>(_anchorRepository.GetACIChemicalAnchorSizeOnACIChemicalIdInsertId(competitorId, insertId)
                    .Select(v => new AnchorSize()
                    {
                        AnchorFamilyID = v.AnchorFamilyID,
                        AnchorFamilyName = v.AnchorFamilyName,
                        AnchorGroupId = v.AnchorGroupID,
                        AnchorGroupName = v.AnchorGroupName,
                        AnchorTypeID = v.AnchorTypeID,
                        AnchorTypeName = v.AnchorTypeName,
                        ImageLinkId = v.ImageLinkId,
                        ImageID = v.ImageId,
                        AnchorDiameterInsert = v.AnchorDiameterInsert,
                        AnchorDiameter = v.AnchorDiameter,
                        InteractionExponet = v.InteractionExponet,
                        IsInteractionSP = v.IsInteractionSP,
                        AnchorDiameterFixture = v.AnchorDiameterFixture,
                        AnchorDisplaySize = v.AnchorDisplaySize,
                        ConnectionStyleID = v.ConnectionStyleID,
                        ACIChemicalID = v.ACIChemicalID,
                        InsertID = v.InsertID,
                    }));
                foreach (var anchorSize in getACIChemicalAnchorSizes)
                {
                    if (anchorSize.Image == null)
                        anchorSize.Image = LoadImage(anchorSize.ImageID);
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in GetACIChemicalAnchorSizeOnACIChemicalIdInsertId: " + ex.Message, ex);
            }
            return getACIChemicalAnchorSizes;
        }
        #endregion

    }
}
