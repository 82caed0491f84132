/*
 * Runs the masonry CMU wall anchor design check from one shared MasonryCMUWall object. The
 * Instance property resolves that object from the service locator and gives it a live business
 * object, a second business object used as its comparison copy, an empty load-wizard dictionary
 * and a calculation engine. CalculateCMUWall checks global unit-switch state, plate data and the
 * selected anchor's inputs, and skips a few first-load calls. It then maps the business object
 * through CalculateAll.Mappings, runs the masonry validations, keeps two 3D error tags in Globals
 * in step and publishes results and warnings over the Messenger; in the wizard preset it can also
 * build the specification text. doCalculations runs the same mapping but stores and publishes
 * nothing. The private helpers read anchor families, materials, sizes and extra properties through
 * a lazily resolved static repository, pick minimum edge and spacing values from those rows, and
 * return empty objects or zero tuples when a lookup fails.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_ACI_CSA;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.Calculations;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.DataObjects;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP.LoadWizard;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using CMUWallConcrete = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.CMUWallBusinessObject;
using Warnings = DALRONO.TORMEREX.BusinessLogic.Models.Warnings;
using AnchorFamily = DALRONO.TORMEREX.BusinessLogic.Models.CBP.AnchorFamily;
using Image = System.Drawing.Image;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall
{
    /// <summary>
    /// GuidAttribute gives the class a fixed COM identity, so changing this string changes the
    /// identity that COM clients see.
    /// </summary>
    [Guid("3F2504E0-4F89-11D3-9A0C-0305E82C3301")]
    public class MasonryCMUWall
    {
        /// <summary>
        /// Lock used only by Instance, to serialise the first creation of the shared object.
        /// </summary>
        private static readonly object _lockObject = new object();
        /// <summary>
        /// Cached shared object behind Instance. Assigning this public field directly skips the
        /// setup that Instance does, such as filling the business objects and the dictionary.
        /// </summary>
        public static MasonryCMUWall _cMUWallObj = null;

        /// <summary>
        /// Static, so every MasonryCMUWall shares one repository. Each constructor call overwrites
        /// it, and each lookup helper resolves it again if it is still null.
        /// </summary>
        private static IAnchorRepository _anchorRepository;
        /// <summary>
        /// Live business object that holds the user's inputs, the selected anchor, Result, the
        /// error lists and SpecText. CalculateCMUWall reads and writes it through Instance.
        /// </summary>
        public CMUWallConcrete _CMUWallBusinessObject;
        /// <summary>
        /// Second business object that IsDirty compares with the live one. CalculateCMUWall writes
        /// the same Result into both, so the new result is not itself a difference between them.
        /// </summary>
        public CMUWallConcrete _CMUWallBusinessObjectCopy;
        /// <summary>
        /// Created empty by Instance for each new shared object; an Instance reset discards it
        /// together with its contents.
        /// </summary>
        public Dictionary<int, LoadWizardCollection> _loadWizardDataDictionary;
        /// <summary>
        /// Resolved by Instance. The calculations in this class go through CalculateAll.Mappings
        /// instead.
        /// </summary>
        public Calculations_ACI_CSA CalculationEngine;
        private readonly IApplicationLogger applicationLogger;

        /// <summary>
        /// Lazily builds the shared object with double-checked locking. The unlocked null test
        /// keeps later reads free of the lock, and the second test inside the lock stops two racing
        /// threads from both building and overwriting it.
        /// </summary>
        public static MasonryCMUWall Instance
        {
            get
            {
                if (_cMUWallObj is null)
                {
                    lock (_lockObject)
                    {
                        if (_cMUWallObj is null)
                        {
                            // The object is resolved first and its fields are filled afterwards.
                            // Until all four assignments finish, a thread that reads the field
                            // directly could see it half set up; a thread going through Instance
                            // waits on the lock or on the null check.
                            _cMUWallObj = ServiceLocator.GetRequiredService<MasonryCMUWall>();
                            _cMUWallObj._CMUWallBusinessObject = ServiceLocator.GetRequiredService<CMUWallConcrete>();
                            _cMUWallObj._CMUWallBusinessObjectCopy = ServiceLocator.GetRequiredService<CMUWallConcrete>();
                            _cMUWallObj._loadWizardDataDictionary = new Dictionary<int, LoadWizardCollection>();
                            _cMUWallObj.CalculationEngine = ServiceLocator.GetRequiredService<Calculations_ACI_CSA>();
                        }
                    }
                }
                return _cMUWallObj;
            }

            // The setter ignores the assigned value. Any assignment, even a non-null one, clears
            // the cache, so the next read builds a fresh object and the old business objects and
            // wizard data are dropped.
            set => _cMUWallObj = null;
        }

        private object syncItems = new object();

        /// <summary>
        /// Keeps the injected logger and resolves the anchor repository into the shared static
        /// field, replacing whatever an earlier instance stored there.
        /// </summary>
        public MasonryCMUWall(IApplicationLogger logger)
        {
            applicationLogger = logger;
            _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
        }

        /// <summary>
        /// Compares the live business object with its copy through the shared utility; which
        /// differences count is decided there.
        /// </summary>
        public bool IsDirty()
        {
            return DALRONO.TORMEREX.Shared.Utilities.IsBusinessObjectDirty(_CMUWallBusinessObject, _CMUWallBusinessObjectCopy);
        }

        /// <summary>
        /// function to do a calculation for the masonry case
        /// </summary>
        public void CalculateCMUWall()
        {
            // While the main unit switch is in progress the whole calculation is skipped and only
            // a debug line is logged.
            if (!Globals.Default.MainUnitSwitched)
            {
                applicationLogger.DebugAsync("MainUnitSwitched is false, proceeding with calculations");

                // The null-conditional chain turns a missing business object or anchor into group
                // 0. With group 0 neither flag below is set, so neither the adhesive checks nor
                // the mechanical checks run.
                var selectedAnchorGroupId = Instance._CMUWallBusinessObject?.SelectedAnchor?.AnchorGroupId ?? 0;

                var isAdhesiveAnchor = selectedAnchorGroupId == 2;
                var isMechanicalAnchor = selectedAnchorGroupId == 1;

                // With no plate and anchor data the method returns before anything is sent or
                // changed.
                if (Globals.Default.PlateAndAnchorData is null)
                {
                    applicationLogger.DebugAsync("PlateAndAnchorData is null, exiting method");
                    return;
                }

                // For group 2 the insert material type, insert size and Hnom must all be chosen.
                // If any is null the call returns quietly, so a half-filled selection never
                // reaches the mapping.
                if (isAdhesiveAnchor)
                {
                    if (Instance._CMUWallBusinessObject.SelectedInsertMaterialType == null ||
                Instance._CMUWallBusinessObject.SelectedInsertSize == null ||
                Instance._CMUWallBusinessObject.SelectedHnom == null)
                    {
                        applicationLogger.DebugAsync("Adhesive insert state is not ready, exiting method");
                        return;
                    }
                }

                // For group 1 the anchor size and Hnom must be chosen. Group 3 has no readiness
                // check here, so it goes straight to the CanCalculate test.
                if (isMechanicalAnchor)
                {
                    if (Instance._CMUWallBusinessObject.SelectedAnchorSize == null ||
                Instance._CMUWallBusinessObject.SelectedHnom == null)
                    {
                        applicationLogger.DebugAsync("Mechanical anchor state is not ready, exiting method");
                        return;
                    }
                }

                // CanCalculate doubles as a re-entry guard: it is cleared inside the try and set
                // back in finally. IsDataPopulationComplete stops runs while inputs are still
                // loading.
                if (Instance._CMUWallBusinessObject.CanCalculate && Instance._CMUWallBusinessObject.IsDataPopulationComplete)
                {
                    applicationLogger.DebugAsync("CanCalculate and IsDataPopulationComplete are true, proceeding with calculations");

                    // The "CalculationsCompleted" message with true is sent first to show the
                    // loader. Everything after it, including the early first-load return, passes
                    // through the finally block that sets CanCalculate back to true.
                    try
                    {
                        //send message to showing loader
                        Messenger.Default.Send(true, "CalculationsCompleted");

                        //set CanCalculate false to prevent recalculation
                        Instance._CMUWallBusinessObject.CanCalculate = false;

                        // Reads SelectedAnchor without the null-conditional used earlier. A null
                        // anchor throws here, and the catch only logs that exception.
                        applicationLogger.DebugAsync($"SelectedAnchor AnchorGroupId: {Instance._CMUWallBusinessObject.SelectedAnchor.AnchorGroupId}");

                        // Each branch only writes a debug line; the group id changes no state at
                        // this point.
                        switch (Instance._CMUWallBusinessObject.SelectedAnchor.AnchorGroupId)
                        {
                            case 1:
                            case 3:
                                applicationLogger.DebugAsync($"Set loop_count to 4 for AnchorGroupId {Instance._CMUWallBusinessObject.SelectedAnchor.AnchorGroupId}");

                                break;
                            case 2:
                                applicationLogger.DebugAsync($"Set loop_count to 7 for AnchorGroupId {Instance._CMUWallBusinessObject.SelectedAnchor.AnchorGroupId}");
                                break;
                            default:
                                applicationLogger.DebugAsync($"Unhandled AnchorGroupId: {Instance._CMUWallBusinessObject.SelectedAnchor.AnchorGroupId}");
                                break;
                        }

                        // First-load throttle: while IsFirstLoad holds and CallCount is below 3,
                        // the call is counted and returned from without mapping. For ordinary
                        // families CallCount goes 0→1→2→3 over three skipped calls, and the fourth
                        // call computes.
                        if (Instance._CMUWallBusinessObject.IsFirstLoad && Instance._CMUWallBusinessObject.CallCount < 3)
                        {
                            Instance._CMUWallBusinessObject.CallCount += 1;
                            applicationLogger.DebugAsync($"Incremented CallCount to {Instance._CMUWallBusinessObject.CallCount}");

                            // Families 20, 36, 37, 38 and 72 advance the counter faster so that
                            // fewer calls are skipped. Starting from 0, call one goes 0→1→2 and
                            // call two goes 2→3→4, so the third call computes.
                            if (Instance._CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID == 20 || Instance._CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID == 36 || 
                            Instance._CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID == 37 || Instance._CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID == 38 || 
                            Instance._CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID == 72)
                            {
                                applicationLogger.DebugAsync($"Special case for AnchorFamilyID: {Instance._CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID}");

                                // Adds 2 when the incremented count is exactly 2 and adds 1
                                // otherwise. Either way the count reaches 3 or more in two calls
                                // from 0; for example 1 becomes 2 and then jumps to 4.
                                Instance._CMUWallBusinessObject.CallCount =
                                (Instance._CMUWallBusinessObject.CallCount == 2) ? Instance._CMUWallBusinessObject.CallCount + 2 : Instance._CMUWallBusinessObject.CallCount + 1;
                            }

                            // Returning inside the try still runs finally, so CanCalculate is set
                            // back to true. No result or warning message is sent on this path.
                            return;

                        }
                        else
                        {
                            // Once the throttle has passed, the counter and the first-load flag
                            // are cleared, so later calls compute right away until IsFirstLoad is
                            // set again.
                            Instance._CMUWallBusinessObject.CallCount = 0;
                            Instance._CMUWallBusinessObject.IsFirstLoad = false;
                            applicationLogger.DebugAsync("Reset CallCount to 0 and IsFirstLoad to false");
                        }

                        CalculateAll.Mappings mapping = new CalculateAll.Mappings();

                        // The design check itself: the business object is mapped into a
                        // CalculationResult, with null for the first two arguments.
                        var _mappedVariables = mapping.MapVariables(null, null, Instance._CMUWallBusinessObject);
                        applicationLogger.DebugAsync("CalculationSetup created and IsActiveAnchor set to true");

                        // The same result object goes on both the live object and the copy,
                        // keeping them equal on Result for IsDirty.
                        Instance._CMUWallBusinessObject.Result = Instance._CMUWallBusinessObjectCopy.Result = _mappedVariables;

                        // Validation must run after Result is set, because the Errorskeys checked
                        // below are read back from the business object after this call.
                        CommonValidations.DoMasonryValidationAndErrorChecks(Instance._CMUWallBusinessObject);

                        // Check and update error lists
                        if (Instance._CMUWallBusinessObject.Errorskeys != null &&
                            Instance._CMUWallBusinessObject.Errorskeys.Count > 0 &&
                            Instance._CMUWallBusinessObject.Errorskeys.Contains("AnchorTooCloseToFixtureEdgeErrorMessage"))
                        {
                            // Keeps the 3D tag for anchors too close to the fixture edge in step
                            // with the validation keys. The tag is added only if absent, so
                            // repeated runs never duplicate it, and it is removed when the key is
                            // gone.
                            applicationLogger.DebugAsync($"Errors found: {Instance._CMUWallBusinessObject.Errors.Count}");

                            // A null ErrorList3D skips both the add and the remove, leaving 3D
                            // error state untouched.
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

                        // Same syncing for the head-joint distance tag. Here a null Errorskeys
                        // counts as "no error" and leads to the remove branch.
                        if (Instance._CMUWallBusinessObject.Errorskeys != null &&
                            Instance._CMUWallBusinessObject.Errorskeys.Contains("AnchorToHeadJointDistanceErrorMessage"))
                        {
                            if (Globals.Default.ErrorList3D != null && !Globals.Default.ErrorList3D.Contains("Anchor-TooClose-HeadJoint"))
                            {
                                Globals.Default.ErrorList3D.Add("Anchor-TooClose-HeadJoint");
                            }
                        }
                        else
                        {
                            // Remove on a list that lacks the tag does nothing, and the
                            // null-conditional skips a null list, so this is safe to run on every
                            // pass.
                            Globals.Default.ErrorList3D?.Remove("Anchor-TooClose-HeadJoint");
                        }

                        //Assign Error Messages
                        applicationLogger.DebugAsync("Assigning error messages");

                        applicationLogger.DebugAsync("Sending messages via Messenger");

                        // Collects the error texts, their keys and their format parameters into
                        // one message, so that listeners receive all three lists from a single run
                        // together.
                        var WarningAndErrorsMessage = new WarningsAndErrorsMessage();
                        WarningAndErrorsMessage.WarningsAndErrors = Instance._CMUWallBusinessObject.Errors;
                        WarningAndErrorsMessage.WarningsAndErrorsKeys = Instance._CMUWallBusinessObject.Errorskeys;
                        WarningAndErrorsMessage.WarningsAndErrorsParametersList = Instance._CMUWallBusinessObject.ErrorsParametersList;
                        Messenger.Default.Send(WarningAndErrorsMessage);

                        // These two sends publish this instance's field, which is the same object
                        // as Instance's only when the method is called on Instance.
                        Messenger.Default.Send(_CMUWallBusinessObject, "CMUWallCalculationCompleted");
                        Messenger.Default.Send(_CMUWallBusinessObject, "CMUWallCheckedAnchorChanged");

                        // Always sends true, on every completed run, whatever the grouting state.
                        Messenger.Default.Send(true, "SwitchSummaryBasedOnGrouting");
                        // The spec text is rebuilt only for the wizard preset and only while
                        // SetSpecValue is on; other presets keep their earlier SpecText.
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.Wizard)
                        {
                            if (Globals.Default.SetSpecValue)
                            {
                                GenerateSpecTextForActiveAnchor();
                            }

                            applicationLogger.DebugAsync("Sent ValidationForUiComplete message");
                        }
                    }
                    catch (Exception _e)
                    {
                        // Exceptions are logged three times with message and stack trace and then
                        // swallowed, so callers never see a failure. The finally block below still
                        // restores CanCalculate.
                        applicationLogger.ErrorAsync("Error in CalculateRectangularSlab: " + _e.Message, _e);
                        applicationLogger.ErrorAsync("Stack Trace: " + _e.StackTrace, _e);
                        applicationLogger.ErrorAsync("Error while Calculating for Rectungalar Slab :" + Environment.NewLine + _e.Message + " :: " + _e.StackTrace, _e);
                    }
                    finally
                    {
                        // Runs on success, on error and on the first-load return, so the re-entry
                        // guard is never left cleared.
                        Instance._CMUWallBusinessObject.CanCalculate = true;
                        applicationLogger.DebugAsync("CanCalculate set back to true");
                    }
                }
                else
                {
                    // Logs both flags, so a skipped run shows whether re-entry or incomplete data
                    // blocked it.
                    applicationLogger.DebugAsync($"Skipping calculations. CanCalculate: {Instance._CMUWallBusinessObject.CanCalculate}, IsDataPopulationComplete: {Instance._CMUWallBusinessObject.IsDataPopulationComplete}");
                }
            }
            else
            {
                applicationLogger.DebugAsync("MainUnitSwitched is true, skipping calculations");
            }
        }

        /// <summary>
        /// Runs the masonry design check for the loads now on the business object and returns its
        /// result, leaving the business object's own result and the screens alone; the load wizard
        /// calls it once per load combination.
        /// </summary>
        public DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.Calculations.CalculationResult doCalculations()
        {
            // A fresh Mappings is built on each call and the result is only returned. It always
            // reads Instance's business object, even when the method is called on some other
            // MasonryCMUWall.
            return new CalculateAll.Mappings().MapVariables(null, null, Instance._CMUWallBusinessObject);
        }

        /// <summary>
        /// Builds SpecText as "(count) name ⌀ grade type sealant family W/hnom MIN.EMB" and copies
        /// it to the global specification text. For example, count 4, name X, family F, Hnom 3.25
        /// and empty grade and type give "(4) X ⌀    F W/3.25 MIN.EMB": each empty part leaves its
        /// spaces behind.
        /// </summary>
        private void GenerateSpecTextForActiveAnchor()
        {
            try
            {
                var anchor = Instance._CMUWallBusinessObject;
                string materialGrade = string.Empty;
                string anchorType = string.Empty;
                // sealant is never set, so its slot in the format is always empty.
                string sealant = string.Empty; // hard code
                // A missing Hnom prints as 0 in the "W/… MIN.EMB" part.
                double hnomValue = anchor.SelectedHnom != null ? anchor.SelectedHnom.Value : 0.0;
                string anchorname = string.Empty;

                // The outer test covers families 20, 36, 37 and 38, group 2, and any anchor size
                // with connection style 2. The inner branches are tried in order, and if none
                // matches, name, grade and type stay empty.
                if (anchor.SelectedAnchor.AnchorFamilyID == 20 || anchor.SelectedAnchor.AnchorFamilyID == 36 || anchor.SelectedAnchor.AnchorFamilyID == 37 || anchor.SelectedAnchor.AnchorFamilyID == 38 || anchor.SelectedAnchor.AnchorGroupId == 2 || (anchor.SelectedAnchorSize != null && anchor.SelectedAnchorSize.ConnectionStyleID == 2))
                {
                    // Group 2 with an insert size takes the grade from the adhesive additional
                    // properties and the name from the insert's nominal diameter. It reads
                    // SelectedInsertFamilyType without a null check, so a missing family type
                    // throws and ends up in the catch below.
                    if (anchor.SelectedAnchor.AnchorGroupId == 2 && anchor.SelectedInsertSize != null)
                    {
                        materialGrade = anchor.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors != null ? anchor.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.MaterialGrade : string.Empty;
                        anchorType = anchor.SelectedInsertFamilyType.InsertFamilyName;
                        anchorname = anchor.SelectedInsertSize.DisplayNominalDiameter;
                    }
                    else if (((anchor.SelectedAnchor.AnchorFamilyID == 20 || anchor.SelectedAnchor.AnchorFamilyID == 36 || anchor.SelectedAnchor.AnchorFamilyID == 37 || anchor.SelectedAnchor.AnchorFamilyID == 38)) && anchor.SelectedInsertSize != null)
                    {
                        // For the listed families the grade comes from the cast-in-place bolt
                        // properties of the insert size. This branch is reached only when the
                        // group is not 2 or when the group-2 branch above lacked an insert size.
                        materialGrade = (anchor.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt != null) ? anchor.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.MaterialGrade : string.Empty;
                        anchorType = anchor.SelectedInsertFamilyType.InsertFamilyName;
                        anchorname = anchor.SelectedInsertSize.DisplayNominalDiameter;
                    }
                    else if (anchor.SelectedAnchor.AnchorGroupId == 1 && anchor.SelectedAnchorSize != null && anchor.SelectedAnchorSize.ConnectionStyleID == 2)
                    {
                        // Groups 1 and 3 with connection style 2 use the insert material type's
                        // grade and the anchor size's display size as the name. These two branches
                        // are identical apart from the group id.
                        materialGrade = anchor.SelectedInsertMaterialType != null && anchor.SelectedInsertMaterialType.MaterialGrade != string.Empty ? anchor.SelectedInsertMaterialType.MaterialGrade : string.Empty;
                        anchorType = anchor.SelectedInsertFamilyType.InsertFamilyName;
                        anchorname = anchor.SelectedAnchorSize.AnchorDisplaySize;
                    }
                    else if (anchor.SelectedAnchor.AnchorGroupId == 3 && anchor.SelectedAnchorSize != null && anchor.SelectedAnchorSize.ConnectionStyleID == 2)
                    {
                        materialGrade = anchor.SelectedInsertMaterialType != null && anchor.SelectedInsertMaterialType.MaterialGrade != string.Empty ? anchor.SelectedInsertMaterialType.MaterialGrade : string.Empty;
                        anchorType = anchor.SelectedInsertFamilyType.InsertFamilyName;
                        anchorname = anchor.SelectedAnchorSize.AnchorDisplaySize;
                    }
                }
                else if (anchor.SelectedAnchorSize != null)
                {
                    // Anchors outside the outer test get a name and a mechanical-anchor grade
                    // only. anchorType stays empty in this case.
                    anchorname = anchor.SelectedAnchorSize.AnchorDisplaySize;
                    materialGrade = anchor.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors != null ? anchor.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.MaterialGrade : String.Empty;
                }

                // Turns a null grade from any branch into an empty string, so Format prints
                // nothing in its place.
                materialGrade = materialGrade == null ? string.Empty : materialGrade;

                Instance._CMUWallBusinessObject.SpecText = string.Format("({0}) {1}", Instance._CMUWallBusinessObject.MasonryAnchorCount, anchorname) +
                string.Format(" ⌀ {0} {1} {2} {3} W/{4} MIN.EMB", materialGrade, anchorType, sealant, anchor.SelectedAnchor.AnchorFamilyName, hnomValue);
                Globals.Default.SpecificationText = Instance._CMUWallBusinessObject.SpecText;
            }
            catch (Exception _e)
            {
                // On any exception SpecText is cleared, but Globals.Default.SpecificationText
                // keeps its previous value, because the assignment above it was not reached.
                Instance._CMUWallBusinessObject.SpecText = String.Empty;
                applicationLogger.ErrorAsync("Error while building Specification text for Rectangular Slab. ", _e, null);
            }
        }

        /// <summary>
        /// function to do a calculation for the Competitor anchor
        /// </summary>
        /// <returns> object of CompetitorCalculationResult</returns>
        public CompetitorCalculationResult DoCalculationForCompetitorAnchor(int competitorId)
        {
            // The result is created with an empty business object before the id check, so a zero
            // id returns that empty object instead of null.
            CompetitorCalculationResult objCompetitorCalculationResult = new CompetitorCalculationResult();
            objCompetitorCalculationResult.CMUWallBusinessObject = new CMUWallConcrete();
            DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.Calculations.CalculationResult calculationResult = new DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.Calculations.CalculationResult();

            if (competitorId == 0)
            {
                return objCompetitorCalculationResult;
            }

            try
            {
                //Create copy of _CMUWallBusinessObject
                CMUWallConcrete copyCMUWallBusinessobject = ObjectCopier.Clone(_CMUWallBusinessObject);

                // Result, design and force on the clone are replaced twice, first inline and then
                // with the objects declared below. Either way the clone ends with a fresh, empty
                // result, design and force.
                copyCMUWallBusinessobject.Result = new DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.Calculations.CalculationResult();
                copyCMUWallBusinessobject.design = new DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.DataObjects.Design();
                copyCMUWallBusinessobject.force = new DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.DataObjects.Force();

                CalculationSetup setup = new CalculationSetup();

                DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.Calculations.CalculationResult calcutaionResultForCompetitor = calculationResult;
                DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.DataObjects.Design designObject = new DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.DataObjects.Design();
                DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.DataObjects.Force forceObject = new DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.DataObjects.Force();

                copyCMUWallBusinessobject.Result = calcutaionResultForCompetitor;
                copyCMUWallBusinessobject.design = designObject;
                copyCMUWallBusinessobject.force = forceObject;


                // No calculation runs here. The returned object carries the cloned inputs with
                // empty outputs, and competitorId is used only for the zero test.
                objCompetitorCalculationResult.CMUWallBusinessObject = copyCMUWallBusinessobject;
            }
            catch (Exception _e)
            {
                applicationLogger.ErrorAsync("Error while calculating of CompetitorAnchor in DoCalculationForCompetitorAnchor()", _e);
                // Unlike the other helpers, this method logs the exception and then rethrows it,
                // so callers must handle the failure.
                throw;
            }

            return objCompetitorCalculationResult;
        }

        /// <summary>
        /// Returns true for any key outside the twelve excluded spacing, edge, strength,
        /// over-utilisation, cracked-state and temperature keys. The comparisons are ordinal and
        /// case-sensitive, and a null item throws.
        /// </summary>
        private bool AddMessageToErrorList(Warnings item)
        {
            bool returnValue = false;
            if ((item.Key != "SpacingAndEdgeErrorMessageSmin1") && (item.Key != "SpacingAndEdgeErrorMessageSmin2") &&
                (item.Key != "SpacingAndEdgeErrorMessageCmin1") &&
                (item.Key != "SpacingAndEdgeErrorMessageCmin2") && (item.Key != "ACIBaseMaterialStrengthLessThanTestStrengthErrorMessage") &&
                 (item.Key != "ACIConcreteCompressiveStrengthErrorMessage") &&
                 (item.Key != "DesignOverUtilized") &&
                 (item.Key != "BaseMaterialStrengthLessThanTestStrengthErrorMessage") &&
                 (item.Key != "BaseMaterialStrenghtForNonCastInPlaceAnchorsErrorMessage") &&
                 (item.Key != "CrackedConcreteStateError") &&
                 (item.Key != "LongTermShortTermTemperatureComparisionErrorMessage") &&
                 (item.Key != "LongTermLimitErrorMessage"))
            {
                returnValue = true;
            }

            return returnValue;
        }

        /// <summary>
        /// Wraps the text as the Value of a new Warnings. Key is a constant literal, the same for
        /// every call.
        /// </summary>
        private Warnings AddToErrorsAndWarnings(string errorValue)
        {
            return new Warnings
            {
                Key = "errorValue",
                Value = errorValue,
            };
        }


        /// <summary>
        /// To calculate Cmin and Smin for mechanical anchors
        /// </summary>
        /// <param name="baseMaterialThickness"></param>
        /// <param name="AdditionalPropertiesOfSelectedMechanicalAnchor"></param>
        /// <param name="SelectedHnom"></param>
        /// <returns></returns>
        private (double Hnom, double Hmin, double Cmin, double Smin) CalculateCminAndSminForMechanicalAnchors(double baseMaterialThickness, ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors> AdditionalPropertiesOfSelectedMechanicalAnchor, DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.Hnom SelectedHnom)
        {
            // Returns the effective embedment, minimum thickness and the minimum edge and spacing
            // values for the selected Hnom, or all zeros when no row is found or anything throws.
            double Hnom;
            double Hmin;
            double Cmin;
            double Smin = 0;
            try
            {
                if (AdditionalPropertiesOfSelectedMechanicalAnchor != null)
                {
                    // Rows must match the Hnom exactly, as doubles. The first try is a row whose
                    // Hmin equals the base material thickness.
                    AnchorSizeAdditionalPropertiesForMechanicalAnchors record = AdditionalPropertiesOfSelectedMechanicalAnchor.FirstOrDefault(t => t.EmbedmentNominal == SelectedHnom.Value && baseMaterialThickness == t.Hmin);

                    if (record == null)
                    {
                        // Next comes the largest Hmin below the thickness. With rows of Hmin 4, 6
                        // and 8 and a thickness of 7, the row with 6 is picked.
                        record = AdditionalPropertiesOfSelectedMechanicalAnchor.Where(t => t.EmbedmentNominal == SelectedHnom.Value && baseMaterialThickness > t.Hmin).OrderByDescending(X => X.Hmin).FirstOrDefault();
                    }

                    if (record == null)
                    {
                        // Then the smallest Hmin above the thickness. A thickness of 3 with the
                        // same rows picks the row with 4.
                        record = AdditionalPropertiesOfSelectedMechanicalAnchor.Where(t => t.EmbedmentNominal == SelectedHnom.Value && baseMaterialThickness < t.Hmin).OrderBy(X => X.Hmin).FirstOrDefault();
                    }

                    if (record == null)
                    {
                        // Last exact-Hnom fallback: any row with that embedment, whatever its
                        // Hmin.
                        record = AdditionalPropertiesOfSelectedMechanicalAnchor.FirstOrDefault(t => t.EmbedmentNominal == SelectedHnom.Value);
                    }

                    if (record == null)
                    {
                        // Only while a unit switch is in progress, the same four lookups are
                        // repeated with Hnom rounded to 3 places when ToCurrentDesignUnit is 1 and
                        // to 2 places otherwise, so a value such as 3.2500001 still matches a
                        // stored 3.25.
                        if (Globals.Default.MainUnitSwitched || Globals.Default.UnitSwitchForAnchorGallery)
                        {
                            record = AdditionalPropertiesOfSelectedMechanicalAnchor.FirstOrDefault(t => t.EmbedmentNominal == (Globals.Default.ToCurrentDesignUnit == 1 ? Math.Round(SelectedHnom.Value, 3) : Math.Round(SelectedHnom.Value, 2)) && baseMaterialThickness == t.Hmin);
                            if (record == null)
                            {
                                record = AdditionalPropertiesOfSelectedMechanicalAnchor.Where(t => t.EmbedmentNominal == (Globals.Default.ToCurrentDesignUnit == 1 ? Math.Round(SelectedHnom.Value, 3) : Math.Round(SelectedHnom.Value, 2)) && baseMaterialThickness > t.Hmin).OrderByDescending(X => X.Hmin).FirstOrDefault();
                            }
                            if (record == null)
                            {
                                record = AdditionalPropertiesOfSelectedMechanicalAnchor.Where(t => t.EmbedmentNominal == (Globals.Default.ToCurrentDesignUnit == 1 ? Math.Round(SelectedHnom.Value, 3) : Math.Round(SelectedHnom.Value, 2)) && baseMaterialThickness < t.Hmin).OrderBy(X => X.Hmin).FirstOrDefault();
                            }
                            if (record == null)
                            {
                                record = AdditionalPropertiesOfSelectedMechanicalAnchor.FirstOrDefault(t => t.EmbedmentNominal == (Globals.Default.ToCurrentDesignUnit == 1 ? Math.Round(SelectedHnom.Value, 3) : Math.Round(SelectedHnom.Value, 2)));
                            }
                            if (record == null)
                            {
                                // Final fallback: the row whose embedment is nearest the rounded
                                // Hnom. First throws on an empty collection, and the outer catch
                                // turns that into the zero tuple.
                                record = AdditionalPropertiesOfSelectedMechanicalAnchor.OrderBy(item => Math.Abs(item.EmbedmentNominal - (Globals.Default.ToCurrentDesignUnit == 1 ? Math.Round(SelectedHnom.Value, 3) : Math.Round(SelectedHnom.Value, 2)))).First();
                            }
                        }
                    }

                    // Reached without a row when no unit switch is active or when the collection
                    // has no match. The caller then receives zeros.
                    if (record == null)
                    {
                        return (0,0,0,0);
                    }

                    // The first value returned is the row's effective embedment, not the nominal
                    // one used for matching.
                    Hnom = record.EmbedmentEffective;
                    Hmin = record.Hmin;
                    // If either CminS or Smin is 0, the pair Cmin and SminC is used as it is.
                    // Otherwise each output is the smaller of its two values: Cmin 4 with CminS 3
                    // gives 3, and Smin 6 with SminC 8 gives 6.
                    if (record.CminS == 0 || record.Smin == 0)
                    {
                        Cmin = record.Cmin;
                        Smin = record.SminC;
                    }
                    else
                    {
                        try
                        {
                            Cmin = Math.Min(record.Cmin, record.CminS);
                            Smin = Math.Min(record.Smin, record.SminC);
                        }
                        catch (Exception e)
                        {
                            applicationLogger.ErrorAsync("CalculateCminAndSminForMechanicalAnchors" + e.Message, e);
                            return (0, 0, 0, 0);
                        }
                    }

                    return (Hnom, Hmin, Cmin, Smin);
                }
            }
            catch (Exception e)
            {
                // A null SelectedHnom throws inside the lookups and lands here, giving the zero
                // tuple. A null collection skips straight to the zero return as well.
                applicationLogger.ErrorAsync("CalculateCminAndSminForMechanicalAnchors():" + e.Message, e);
            }
            return (0, 0, 0, 0);
        }



        /// <summary>
        /// Reads the mechanical-anchor additional properties for an embedment id and brand. When
        /// ToCurrentDesignUnit is 2 the UnitView projection is queried, otherwise the plain view,
        /// and both map to the same element type.
        /// </summary>
        private ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors> LoadAdditionalPropertiesForMechanicalAnchorsOnACIMechanicalEmbedmentID(int ACIMechanicalEmbedmentID, int anchorBrandId)
        {
            if (_anchorRepository is null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }
            ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors> objAnchorSizeAdditionalPropertiesForMechanicalAnchors =
                new ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors>();

            try
            {
                if (Globals.Default.ToCurrentDesignUnit == 2)
                {
                    var resultSI = _anchorRepository.LoadAdditionalPropertiesForMechanicalAnchorsOnACIMechanicalEmbedmentID<LoadAdditionalPropertiesForMechanicalAnchorsOnACIMechanicalEmbedmentIDUnitView>(ACIMechanicalEmbedmentID, anchorBrandId, Globals.Default.ToCurrentDesignUnit);
                    if (resultSI != null)
                    {
                        objAnchorSizeAdditionalPropertiesForMechanicalAnchors = Utilities.ToObservableCollectionFromList<LoadAdditionalPropertiesForMechanicalAnchorsOnACIMechanicalEmbedmentIDUnitView, AnchorSizeAdditionalPropertiesForMechanicalAnchors>(resultSI);
                    }
                    // The unit-2 path returns here, so the second query never runs for it. A null
                    // repository result leaves the empty collection.
                    return objAnchorSizeAdditionalPropertiesForMechanicalAnchors;
                }

                var result = _anchorRepository.LoadAdditionalPropertiesForMechanicalAnchorsOnACIMechanicalEmbedmentID<LoadAdditionalPropertiesForMechanicalAnchorsOnACIMechanicalEmbedmentIDView>(ACIMechanicalEmbedmentID, anchorBrandId, Globals.Default.ToCurrentDesignUnit);

                if (result != null)
                {
                   objAnchorSizeAdditionalPropertiesForMechanicalAnchors = Utilities.ToObservableCollectionFromList<LoadAdditionalPropertiesForMechanicalAnchorsOnACIMechanicalEmbedmentIDView, AnchorSizeAdditionalPropertiesForMechanicalAnchors>(result);
                }
            }
            catch (Exception _e)
            {
                // Repository or mapping failures are logged and swallowed, and the caller gets the
                // empty collection created above.
                applicationLogger.ErrorAsync("Error while getting the data LoadAdditionalPropertiesForMechanicalAnchors()", _e);
            }
            return objAnchorSizeAdditionalPropertiesForMechanicalAnchors;
        }

        /// <summary>
        /// Same unit-dependent query as the mechanical loader, but for chemical anchors by chemical
        /// id, insert id and hole condition.
        /// </summary>
        private ObservableCollection<InsertSizeAdditionalPropertiesForAdhesiveAnchors> LoadAdditionalPropertiesForChemicalAnchorsOnACIChemicalIdID(int ACIChemicalId, int insertId, int holeConditionId)
        {
            if (_anchorRepository is null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }
            ObservableCollection<InsertSizeAdditionalPropertiesForAdhesiveAnchors> objInsertSizeAdditionalPropertiesForAdhesiveAnchors = new ObservableCollection<InsertSizeAdditionalPropertiesForAdhesiveAnchors>();
            try
            {
                if (Globals.Default.ToCurrentDesignUnit == 2)
                {
                    var resultSI = _anchorRepository.LoadAdditionalPropertiesForChemicalAnchorsOnACIChemicalIdID<LoadAdditionalPropertiesForChemicalAnchorsOnACIChemicalIdIDUnitView>(ACIChemicalId, insertId, holeConditionId, Globals.Default.ToCurrentDesignUnit);
                    if (resultSI != null)
                    {
                        objInsertSizeAdditionalPropertiesForAdhesiveAnchors = Utilities.ToObservableCollectionFromList<LoadAdditionalPropertiesForChemicalAnchorsOnACIChemicalIdIDUnitView, InsertSizeAdditionalPropertiesForAdhesiveAnchors>(resultSI);
                        // Keeps only the first row for each AnchorID, in order of first
                        // appearance. Rows with AnchorID 5, 5 and 7 become the first 5 row and the
                        // 7 row.
                        objInsertSizeAdditionalPropertiesForAdhesiveAnchors = (from x in objInsertSizeAdditionalPropertiesForAdhesiveAnchors
                                                                               group x by x.AnchorID into y
                                                                               select y.First()).ToObservableCollection();
                    }
                    return objInsertSizeAdditionalPropertiesForAdhesiveAnchors;
                }

                var result = _anchorRepository.LoadAdditionalPropertiesForChemicalAnchorsOnACIChemicalIdID<LoadAdditionalPropertiesForChemicalAnchorsOnACIChemicalIdIDView>(ACIChemicalId, insertId, holeConditionId, Globals.Default.ToCurrentDesignUnit);
                if (result != null)
                {
                    objInsertSizeAdditionalPropertiesForAdhesiveAnchors = Utilities.ToObservableCollectionFromList<LoadAdditionalPropertiesForChemicalAnchorsOnACIChemicalIdIDView, InsertSizeAdditionalPropertiesForAdhesiveAnchors>(result);
                    // The same one-row-per-AnchorID reduction for the non-unit-2 path.
                    objInsertSizeAdditionalPropertiesForAdhesiveAnchors = (from x in objInsertSizeAdditionalPropertiesForAdhesiveAnchors
                                                                           group x by x.AnchorID into y
                                                                           select y.First()).ToObservableCollection();
                }
            }
            catch (Exception _e)
            {
                applicationLogger.ErrorAsync("Error while getting the data LoadAdditionalPropertiesForChemicalAnchorsOnACIChemicalIdID()", _e);
            }
            return objInsertSizeAdditionalPropertiesForAdhesiveAnchors;
        }
        /// <summary>
        /// Maps the repository rows to AnchorFamily and returns the first one, or a new empty
        /// AnchorFamily when there are none. Null ImageId becomes 0 and null approval dates become
        /// DateTime.MinValue.
        /// </summary>
        private AnchorFamily GetACIMechanicalAnchorOnACIMechanicalEmbedmentID(int ACIMechanicalEmbedmentID)
        {
            if (_anchorRepository is null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }
            ObservableCollection<AnchorFamily> objAnchorFamilyList = new ObservableCollection<AnchorFamily>();
            try
            {
                objAnchorFamilyList = new ObservableCollection<AnchorFamily>(from v in _anchorRepository.GetACIMechanicalAnchorOnACIMechanicalEmbedmentID(ACIMechanicalEmbedmentID)
                                                                             select new AnchorFamily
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
                                                                                 ApprovalStartDate = v.ApprovalStartDate ?? DateTime.MinValue,
                                                                                 ApprovalEndDate = v.ApprovalEndDate ?? DateTime.MinValue,
                                                                                 ApprovalDateRevision = v.ApprovalDateRevision ?? DateTime.MinValue,
                                                                                 OrganizationAbbreviation = v.OrganizationAbbreviation,
                                                                                 AnchorBrandId = v.AnchorBrandId,
                                                                                 AnchorBrandName = v.AnchorBrandName
                                                                             });
                if (objAnchorFamilyList.Any())
                {
                    // Only the first family gets its image loaded, since it is the only one
                    // returned.
                    objAnchorFamilyList[0].Image = CommonDBHelper.LoadImage(objAnchorFamilyList[0].ImageID);
                }
            }
            catch (Exception _e)
            {
                // If the image load throws after the list is built, the first family is still
                // returned below, just without an image.
                applicationLogger.ErrorAsync($"Error:: GetACIMechanicalAnchorOnACIMechanicalEmbedmentID: ", _e);
            }
            if (objAnchorFamilyList.Count > 0)
            {
                return objAnchorFamilyList[0];
            }
            else
            {
                return new AnchorFamily();
            }
        }

        /// <summary>
        /// The argument is passed to the repository as the embedment id. The type name from each
        /// row fills MaterialClassName.
        /// </summary>
        private ObservableCollection<AnchorMaterial> GetACIMechanicalAnchorMaterialOnACIMechanicalEmbedmentID(int competitorId)
        {
            if (_anchorRepository is null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }
            ObservableCollection<AnchorMaterial> objAnchorMaterialList = new ObservableCollection<AnchorMaterial>();
            try
            {
                objAnchorMaterialList = new ObservableCollection<AnchorMaterial>(from v in _anchorRepository.GetACIMechanicalAnchorMaterialOnACIMechanicalEmbedmentID(competitorId)
                                                                                 select new AnchorMaterial
                                                                                 {
                                                                                     MaterialID = v.MaterialID,
                                                                                     MaterialClassName = v.AnchorTypeName,
                                                                                     AnchorFamilyName = v.AnchorFamily,
                                                                                     AnchorFamilyID = v.AnchorFamilyId
                                                                                 });
            }
            catch (Exception _e)
            {
                applicationLogger.ErrorAsync("Error in GetACIMechanicalAnchorMaterialOnACIMechanicalEmbedmentID(): " + _e.Message, _e);
            }
            return objAnchorMaterialList;
        }
        /// <summary>
        /// Maps size rows for an embedment id. Null ImageId, AnchorDiameter, ConnectionStyleID and
        /// InteractionExponet all become 0, and no images are loaded here.
        /// </summary>
        private ObservableCollection<AnchorSize> GetACIMechanicalAnchorSizeOnACIMechanicalEmbedmentID(int competitorId)
        {
            if (_anchorRepository is null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }
            ObservableCollection<AnchorSize> objAnchorSizeList = new ObservableCollection<AnchorSize>();
            try
            {
                objAnchorSizeList = new ObservableCollection<AnchorSize>(from v in _anchorRepository.GetACIMechanicalAnchorSizeOnACIMechanicalEmbedmentID(competitorId)
                                                                         select new AnchorSize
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
                                                                             InteractionExponet = v.InteractionExponet ?? 0
                                                                         });
            }
            catch (Exception _e)
            {
                applicationLogger.ErrorAsync($"Error in GetACIMechanicalAnchorSizeOnACIMechanicalEmbedmentID: " + _e.Message, _e);
            }
            return objAnchorSizeList;
        }

        /// <summary>
        /// Chemical version of the family lookup. IsDuctile is true only when the stored value is
        /// 1, and a null ApprovalID becomes 0.
        /// </summary>
        private AnchorFamily GetACIChemicalAnchorOnACIChemicalIdInsertId(int competitorId, int insertId)
        {
            if (_anchorRepository is null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }
            ObservableCollection<AnchorFamily> objAnchorFamilyList = new ObservableCollection<AnchorFamily>();
            try
            {
                objAnchorFamilyList = new ObservableCollection<AnchorFamily>(from v in _anchorRepository.GetACIChemicalAnchorOnACIChemicalIdInsertId(competitorId, insertId)
                                                                             select new AnchorFamily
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
                                                                                 ApprovalStartDate = v.ApprovalStartDate?? DateTime.MinValue,
                                                                                 ApprovalEndDate = v.ApprovalEndDate ?? DateTime.MinValue,
                                                                                 ApprovalDateRevision = v.ApprovalDateRevision ?? DateTime.MinValue,
                                                                                 OrganizationAbbreviation = v.OrganizationAbbreviation,
                                                                                 AnchorBrandId = v.AnchorBrandId,
                                                                                 AnchorBrandName = v.AnchorBrandName
                                                                             });
                // Each family whose Image is still null gets one from LoadImage, which falls back
                // to a bundled picture, so the returned family normally carries image bytes.
                foreach (AnchorFamily anchorFamily in objAnchorFamilyList)
                {
                    if (anchorFamily.Image == null)
                    {
                        anchorFamily.Image = LoadImage(anchorFamily.ImageID, "Image");
                    }
                }
            }
            catch (Exception _e)
            {
                applicationLogger.ErrorAsync("Error:: GetACIChemicalAnchorOnACIChemicalIdInsertId: ", _e);
            }
            if (objAnchorFamilyList.Count > 0)
            {
                return objAnchorFamilyList[0];
            }
            else
            {
                return new AnchorFamily();
            }
        }

        /// <summary>
        /// Returns the stored image bytes for the id when they exist. Otherwise it reads
        /// ChemicalAnchor.png from the application's Images\AnchorGallery folder and returns it
        /// re-encoded as JPEG bytes.
        /// </summary>
        private byte[] LoadImage(int imageID, string tableName = "Image")
        {
            byte[] images = null;
            byte[] imagesBytes = CommonDBHelper.LoadImageOnImageId(imageID);
            if (imagesBytes != null)
            {
                return imagesBytes;
            }

            // Image.FromFile throws when the file is missing or unreadable. This method does not
            // catch that; the calling helpers' catch blocks do.
            Image imageCheck = Image.FromFile(Utilities.GetApplicationFolder() + $@"\\Images\\AnchorGallery\\ChemicalAnchor.png");

            using (MemoryStream ms = new MemoryStream())
            {
                imageCheck.Save(ms, ImageFormat.Jpeg);
                images = ms.ToArray();
            }

            return images;
        }

        /// <summary>
        /// AnchorTypeName from each row fills both AnchorTypeName and AnchorTypeEnglishName.
        /// </summary>
        private ObservableCollection<AnchorMaterial> GetACIChemicalAnchorMaterialOnACIChemicalIdInsertId(int competitorId, int insertId)
        {
            if (_anchorRepository is null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }
            ObservableCollection<AnchorMaterial> objAnchorMaterialList = new ObservableCollection<AnchorMaterial>();
            try
            {
                objAnchorMaterialList = new ObservableCollection<AnchorMaterial>(from v in _anchorRepository.GetACIChemicalAnchorMaterialOnACIChemicalIdInsertId(competitorId, insertId)
                                                                                 select new AnchorMaterial
                                                                                 {
                                                                                     AnchorFamilyID = v.AnchorFamilyId,
                                                                                     AnchorFamilyName = v.AnchorFamily,
                                                                                     AnchorTypeName = v.AnchorTypeName,
                                                                                     AnchorTypeId = v.AnchorTypeID,
                                                                                     AnchorTypeEnglishName = v.AnchorTypeName
                                                                                 });
            }
            catch (Exception _e)
            {
                applicationLogger.ErrorAsync("Error in GetACIChemicalAnchorMaterialOnACIChemicalIdInsertId(): " + _e.Message, _e);
            }
            return objAnchorMaterialList;
        }
        /// <summary>
        /// Unlike the other helpers, this method uses the repository field without resolving it
        /// first. Sizes keep the row values as they are, including ACIChemicalID and InsertID.
        /// </summary>
        private ObservableCollection<AnchorSize> GetACIChemicalAnchorSizeOnACIChemicalIdInsertId(int competitorId, int insertId)
        {
            ObservableCollection<AnchorSize> objAnchorSizeList = new ObservableCollection<AnchorSize>();
            try
            {
                objAnchorSizeList = new ObservableCollection<AnchorSize>(from v in _anchorRepository.GetACIChemicalAnchorSizeOnACIChemicalIdInsertId(competitorId, insertId)
                                                                         select new AnchorSize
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
                                                                             InsertID = v.InsertID
                                                                         });
                
                // Every size whose Image is null is given image bytes through LoadImage. A failure
                // here is logged, and the list built so far is still returned.
                foreach (AnchorSize anchorSize in objAnchorSizeList)
                {
                    if (anchorSize.Image == null)
                    {
                        anchorSize.Image = LoadImage(anchorSize.ImageID, "Image");
                    }
                }
            }
            catch (Exception _e)
            {
                applicationLogger.ErrorAsync("Error in GetACIChemicalAnchorSizeOnACIChemicalIdInsertId: " + _e.Message, _e);
            }
            return objAnchorSizeList;
        }
    }
}
