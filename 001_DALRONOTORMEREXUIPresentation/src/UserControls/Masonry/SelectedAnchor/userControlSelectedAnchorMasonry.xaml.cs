/*
 * Restores a saved CMU wall design's anchor and insert choices into the view models of two child
 * selector controls, `anchorSelector` and `userControlPostInstalledReinforcementBar`. The
 * constructor takes a logger and the control's own view model from `ServiceLocator`.
 * `UserControl_Loaded` calls `PopulateData` with the global design preset on its first run only.
 * `PopulateData` queues its work on the application dispatcher. For the Masonry preset, it reads
 * each saved selection from `MasonryCMUWall.Instance._CMUWallBusinessObjectCopy` and finds the
 * matching entry in the view model's lists by ID or display value. It sets `CanCalculate` to false
 * on `_CMUWallBusinessObject` and, at the end, clears `_isHnomFromSavedFile` and
 * `Globals.Default.IsSavedDesignLoad`, whatever the preset.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.Hnom;

using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.SelectedAnchor
{
    public partial class userControlSelectedAnchorMasonry : UserControl
    {
        /// <summary>
        /// Keeps repeated `Loaded` events from repopulating, since WPF raises `Loaded` again
        /// whenever the control re-enters the visual tree; it is set only when the try body
        /// completes, so a throw before it leaves the next `Loaded` free to retry.
        /// </summary>
        private bool _isLoaded = false;
        private readonly IApplicationLogger logger;

        public userControlSelectedAnchorMasonry()
        {
            // Resolved before the try so the catch below has a logger to write to; if this call
            // itself throws, the exception leaves the constructor unlogged.
            logger = ServiceLocator.GetRequiredService<IApplicationLogger>();
            try
            {


                InitializeComponent();

                // Assigned only after `InitializeComponent` succeeds; if either step throws, the
                // catch logs it and the control is left without this `DataContext`.
                userControlSelectedAnchorViewModelMasonry viewModel = ServiceLocator.GetRequiredService<userControlSelectedAnchorViewModelMasonry>();
                this.DataContext = viewModel;
                // Logger calls here and throughout are made without awaiting them, so the
                // constructor and handlers never wait on logging.
                logger.InfoAsync("userControlSelectedAnchorMasonry initialized successfully");
            }
            catch (Exception ex)
            {
                logger.ErrorAsync("Error in userControlSelectedAnchorMasonry constructor:", ex);
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                logger.DebugAsync($"_isLoaded: {_isLoaded}");
                // Reads `Globals.Default.SelectedDesignPreset` at the moment of the first load, so
                // a preset changed later only takes effect through a direct call to
                // `PopulateData`.
                if (!_isLoaded)
                {
                    logger.DebugAsync($"Calling PopulateData with DesignPreset: {Globals.Default.SelectedDesignPreset}");
                    PopulateData(Globals.Default.SelectedDesignPreset);
                }
                _isLoaded = true;
            }
            catch (Exception ex)
            {
                logger.ErrorAsync("Error in UserControl_Loaded:", ex);
            }
            logger.InfoAsync("Exiting UserControl_Loaded");
        }

        /// <summary>
        /// Returns as soon as the work is queued; the selections are restored later on the
        /// application's dispatcher, so callers cannot rely on them being set when this method
        /// returns.
        /// </summary>
        public void PopulateData(DesignPresets designPresets)
        {
            // Use Loaded priority to ensure all templates and visuals are applied
            System.Windows.Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new System.Action(() =>
            {
                // Declared outside the try so the finally block can still clear
                // `_isHnomFromSavedFile` when an exception ends the work early.
                userControlAnchorSelectorViewModelMasonry dataContextSelectedAnchorViewModel = null;

                logger.InfoAsync($"Entering PopulateData. DesignPreset: {designPresets}");

                try
                {
                    logger.DebugAsync("Getting DataContext for anchorSelector");
                    // The direct cast throws `InvalidCastException` if the `DataContext` has
                    // another type, which the catch below handles; a null `DataContext` casts to
                    // null without throwing and is checked at the anchor step.
                    dataContextSelectedAnchorViewModel = (userControlAnchorSelectorViewModelMasonry)this.anchorSelector.DataContext;
                    logger.DebugAsync("anchorSelector DataContext: " + (dataContextSelectedAnchorViewModel != null ? "Valid" : "Null"));

                    logger.DebugAsync("Getting DataContext for userControlPostInstalledReinforcementBar");
                    userControlInsertSelectorMasonryViewModel dataContextInsertSelectorCBPViewModel = (userControlInsertSelectorMasonryViewModel)this.userControlPostInstalledReinforcementBar.DataContext;
                    logger.DebugAsync("userControlPostInstalledReinforcementBar DataContext: " + (dataContextInsertSelectorCBPViewModel != null ? "Valid" : "Null"));

                    // Any other preset skips straight to the finally block, which still clears the
                    // saved-load flags.
                    if (designPresets == DesignPresets.Masonry)
                    {
                        logger.InfoAsync($"Processing {designPresets}");
                        if (dataContextSelectedAnchorViewModel != null)
                        {
                            logger.DebugAsync("Setting dataContextSelectedAnchorViewModel properties");
                            // Both flags are set before any selection is assigned, so whatever
                            // runs on those assignments sees them; only `_isHnomFromSavedFile` is
                            // cleared in finally, and `_isInitialLoad` stays set.
                            dataContextSelectedAnchorViewModel._isInitialLoad = true;
                            dataContextSelectedAnchorViewModel._isHnomFromSavedFile = true;

                            logger.DebugAsync("Setting RectangularSlab.Instance._rectangularSlabBusinessObject.CanCalculate");
                            // Turned off on the live business object, while every value restored
                            // below is read from `_CMUWallBusinessObjectCopy`; nothing in this
                            // method turns it back on.
                            MasonryCMUWall.Instance._CMUWallBusinessObject.CanCalculate = false;

                            // Picks which property receives the match, while both branches search
                            // the same `Anchors` list by `AnchorFamilyID`; for example, group 2
                            // with status 3 goes to `SelectedMechanicalAnchor`, and group 2 with
                            // status 4 goes to `SelectedAnchor`. A null saved `SelectedAnchor`
                            // throws here and ends the run in the catch.
                            if (MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedAnchor.AnchorGroupId == 1 || MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedAnchor.AnchorStatus != 4)
                            {
                                logger.DebugAsync("Setting SelectedMechanicalAnchor");
                                if (dataContextSelectedAnchorViewModel.Anchors != null)
                                {
                                    // `FirstOrDefault` assigns null when no family ID matches,
                                    // which clears the selection rather than keeping the previous
                                    // one.
                                    dataContextSelectedAnchorViewModel.SelectedMechanicalAnchor = dataContextSelectedAnchorViewModel.Anchors.FirstOrDefault(t => t.AnchorFamilyID == MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedAnchor.AnchorFamilyID);
                                }
                                logger.DebugAsync("SelectedMechanicalAnchor set: " + (dataContextSelectedAnchorViewModel.SelectedMechanicalAnchor != null ? "Success" : "Null"));
                            }
                            else
                            {
                                logger.DebugAsync("Setting SelectedAnchor");
                                if (dataContextSelectedAnchorViewModel.Anchors != null)
                                {
                                    dataContextSelectedAnchorViewModel.SelectedAnchor = dataContextSelectedAnchorViewModel.Anchors.FirstOrDefault(t => t.AnchorFamilyID == MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedAnchor.AnchorFamilyID);
                                }
                                logger.DebugAsync("SelectedAnchor set: " + (dataContextSelectedAnchorViewModel.SelectedAnchor != null ? "Success" : "Null"));
                            }

                            logger.DebugAsync("Setting SelectedAnchorMaterial");
                            if (MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedAnchorMaterial != null && dataContextSelectedAnchorViewModel.AnchorMaterials != null)
                            {
                                // Narrows the candidates by `MaterialID` first; the name check
                                // further down is needed only when several entries share that ID.
                                var matchingAnchorMaterials = dataContextSelectedAnchorViewModel.AnchorMaterials
                                    .Where(t => t.MaterialID == MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedAnchorMaterial?.MaterialID)
                                    .ToList();

                                logger.DebugAsync($"Found {matchingAnchorMaterials.Count} matching AnchorMaterials");
                                // Declared `dynamic` so the match is bound to
                                // `SelectedAnchorMaterial` at run time, whatever element type
                                // `AnchorMaterials` holds.
                                dynamic selectedAnchorMaterial = null;
                                // Tie-break for shared material IDs; for example, with two entries
                                // of `MaterialID` 5, the one whose `AnchorTypeEnglishName` equals
                                // the saved `AnchorTypeEnglishName` wins. The second search below
                                // is tried only if the first finds nothing.
                                if (matchingAnchorMaterials != null && matchingAnchorMaterials?.Count > 1)
                                {
                                    selectedAnchorMaterial = matchingAnchorMaterials.FirstOrDefault(t => t.MaterialID == MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedAnchorMaterial?.MaterialID &&
                                                                                            t.AnchorTypeEnglishName == MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedAnchorMaterial?.AnchorTypeEnglishName);

                                    if (selectedAnchorMaterial == null)
                                    {
                                        selectedAnchorMaterial = matchingAnchorMaterials.FirstOrDefault(t => t.MaterialID == MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedAnchorMaterial?.MaterialID &&
                                                                                            t.AnchorTypeEnglishName == MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedAnchorMaterial?.AnchorTypeName);
                                    }
                                    logger.DebugAsync("Selected AnchorMaterial from multiple options: " + (selectedAnchorMaterial != null ? "Found" : "Not Found"));
                                }
                                else if (matchingAnchorMaterials != null)
                                {

                                    // With zero or one match this yields that entry or null, with
                                    // no name comparison.
                                    selectedAnchorMaterial = matchingAnchorMaterials.FirstOrDefault();

                                    logger.DebugAsync("Selected AnchorMaterial from single option: " + (selectedAnchorMaterial != null ? "Found" : "Not Found"));
                                }


                                // A null result leaves the view model's current material untouched
                                // rather than clearing it, unlike the anchor and size steps, which
                                // assign even a null.
                                if (selectedAnchorMaterial != null)
                                {
                                    dataContextSelectedAnchorViewModel.SelectedAnchorMaterial = selectedAnchorMaterial;
                                    logger.DebugAsync("SelectedAnchorMaterial set successfully");
                                }
                                else
                                {
                                    logger.InfoAsync("Failed to set SelectedAnchorMaterial");
                                }
                            }
                            else
                            {
                                logger.InfoAsync("SelectedAnchorMaterial is null in RectangularSlab.Instance._rectangularSlabBusinessObjectCopy");
                            }

                            logger.DebugAsync("Setting SelectedAnchorSize");
                            if (MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedAnchorSize != null && MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedAnchorSize != null)
                            {
                                // A nonzero saved `AnchorID` requires both ID and display size to
                                // match; for example, ID 12 with a saved display size must find an
                                // entry with ID 12 and that same display size. An ID of 0 falls to
                                // the branch below, which matches on display size alone.
                                if (MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedAnchorSize.AnchorID != 0 && dataContextSelectedAnchorViewModel.AnchorSizes != null)
                                {
                                    dataContextSelectedAnchorViewModel.SelectedAnchorSize = dataContextSelectedAnchorViewModel.AnchorSizes.FirstOrDefault(t => t.AnchorID == MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedAnchorSize.AnchorID &&
                                                                            t.AnchorDisplaySize == MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedAnchorSize.AnchorDisplaySize);
                                }
                                else if (dataContextSelectedAnchorViewModel.AnchorSizes != null)
                                {
                                    dataContextSelectedAnchorViewModel.SelectedAnchorSize = dataContextSelectedAnchorViewModel.AnchorSizes.FirstOrDefault(t => t.AnchorDisplaySize == MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedAnchorSize.AnchorDisplaySize);
                                }
                                logger.DebugAsync("SelectedAnchorSize set: " + (dataContextSelectedAnchorViewModel.SelectedAnchorSize != null ? "Success" : "Null"));

                            }


                        }
                        else
                        {
                            logger.InfoAsync("dataContextSelectedAnchorViewModel is null");
                        }

                        logger.InfoAsync("Starting operations for dataContextInsertSelectorCBPViewModel");
                        // The insert family is matched only by `InsertFamilyId`; when the saved
                        // family or the list is null, the current selection is left unchanged.
                        if (MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedInsertFamilyType != null && dataContextInsertSelectorCBPViewModel.InsertFamilyTypes != null)
                        {
                            logger.InfoAsync("Setting SelectedInsertFamilyType");
                            dataContextInsertSelectorCBPViewModel.SelectedInsertFamilyType = dataContextInsertSelectorCBPViewModel.InsertFamilyTypes.FirstOrDefault(t => t.InsertFamilyId == MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedInsertFamilyType.InsertFamilyId);
                            logger.DebugAsync("SelectedInsertFamilyType set: " + (dataContextInsertSelectorCBPViewModel.SelectedInsertFamilyType != null ? "Success" : "Null"));
                        }
                        else
                        {
                            logger.DebugAsync("SelectedInsertFamilyType is null in RectangularSlab.Instance._rectangularSlabBusinessObjectCopy");
                        }

                        if (MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedInsertSize != null)
                        {
                            logger.DebugAsync("Setting SelectedInsertSize");
                            // First of three cases, each matching `DisplayNominalDiameter` from
                            // the saved insert size. This one takes the `AnchorID` from the saved
                            // anchor size rather than the insert size; for example, anchor size ID
                            // 12 and insert size ID 7 search for ID 12. The `else if`s run only
                            // when this case's conditions fail, not when its search finds nothing.
                            if (MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedAnchorSize != null && MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedAnchorSize.AnchorID != 0 && dataContextInsertSelectorCBPViewModel.InsertSizes != null)
                            {
                                logger.DebugAsync("Case: SelectedAnchorSize is not null and AnchorID is not 0");
                                dataContextInsertSelectorCBPViewModel.SelectedInsertSize = dataContextInsertSelectorCBPViewModel.InsertSizes.FirstOrDefault(t => t.AnchorID == MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedAnchorSize.AnchorID && t.DisplayNominalDiameter == MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedInsertSize.DisplayNominalDiameter);
                            }
                            else if (MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedInsertSize != null && MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedInsertSize.AnchorID != 0 && dataContextInsertSelectorCBPViewModel.InsertSizes != null)
                            {
                                logger.DebugAsync("Case: SelectedInsertSize is not null and AnchorID is not 0");
                                dataContextInsertSelectorCBPViewModel.SelectedInsertSize = dataContextInsertSelectorCBPViewModel.InsertSizes.FirstOrDefault(t => t.AnchorID == MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedInsertSize.AnchorID && t.DisplayNominalDiameter == MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedInsertSize.DisplayNominalDiameter);
                            }
                            else if (MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedInsertSize != null && MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedInsertSize.AnchorID == 0 && dataContextInsertSelectorCBPViewModel.InsertSizes != null)
                            {
                                logger.DebugAsync("Case: SelectedInsertSize is not null but AnchorID is 0");
                                dataContextInsertSelectorCBPViewModel.SelectedInsertSize = dataContextInsertSelectorCBPViewModel.InsertSizes.FirstOrDefault(t => t.DisplayNominalDiameter == MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedInsertSize.DisplayNominalDiameter);
                            }

                            logger.DebugAsync("SelectedInsertSize set: " + (dataContextInsertSelectorCBPViewModel.SelectedInsertSize != null ? "Success" : "Null"));

                            // Catches the case where an ID-based search found nothing, such as no
                            // entry with ID 12 at the saved diameter, and retries on diameter
                            // alone; if `InsertSizes` is null, nothing above ran and the selection
                            // is left as it was.
                            if (dataContextInsertSelectorCBPViewModel.SelectedInsertSize == null && dataContextInsertSelectorCBPViewModel.InsertSizes != null)
                            {
                                logger.DebugAsync("SelectedInsertSize is null, attempting to set based on DisplayNominalDiameter");
                                dataContextInsertSelectorCBPViewModel.SelectedInsertSize = dataContextInsertSelectorCBPViewModel.SelectedInsertSize = dataContextInsertSelectorCBPViewModel.InsertSizes.FirstOrDefault(t => t.DisplayNominalDiameter == MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedInsertSize.DisplayNominalDiameter);
                                logger.DebugAsync("SelectedInsertSize set after null check: " + (dataContextInsertSelectorCBPViewModel.SelectedInsertSize != null ? "Success" : "Still Null"));
                            }
                        }
                        else
                        {
                            logger.InfoAsync("SelectedInsertSize is null in RectangularSlab.Instance._rectangularSlabBusinessObjectCopy");
                        }

                        if (MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedInsertMaterialType != null)
                        {
                            logger.DebugAsync("Setting SelectedInsertMaterialType");
                            if (dataContextInsertSelectorCBPViewModel.InsertMaterialTypes != null)
                            {
                                // Matched by `MaterialSteelID`; no match assigns null.
                                dataContextInsertSelectorCBPViewModel.SelectedInsertMaterialType = dataContextInsertSelectorCBPViewModel.InsertMaterialTypes.FirstOrDefault(t => t.MaterialSteelID == MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedInsertMaterialType.MaterialSteelID);
                                logger.DebugAsync("SelectedInsertMaterialType set: " + (dataContextInsertSelectorCBPViewModel.SelectedInsertMaterialType != null ? "Success" : "Null"));
                            }
                            else
                            {
                                logger.InfoAsync("InsertMaterialTypes is null in dataContextInsertSelectorMasonryViewModel");
                            }
                        }
                        else
                        {
                            logger.InfoAsync("SelectedInsertMaterialType is null in MasonryCMUWall.Instance._CMUWallBusinessObjectCopy");
                        }
                        logger.InfoAsync("Completed operations for dataContextInsertSelectorMasonryViewModel");
                    }
                }
                catch (Exception ex)
                {
                    // Any exception stops the remaining steps, but selections already assigned
                    // before it stay in the view models.
                    logger.ErrorAsync("Masonry - Error in PopulateData ", ex);
                }
                finally
                {
                    // Reset flags at the end of PopulateData to ensure they're cleared
                    // even if exceptions occur during processing
                    if (dataContextSelectedAnchorViewModel != null)
                    {
                        dataContextSelectedAnchorViewModel._isHnomFromSavedFile = false;
                    }

                    // Cleared on every run, including non-Masonry presets and failed runs, so the
                    // saved-design state never outlives one `PopulateData` call.
                    Globals.Default.IsSavedDesignLoad = false;
                    logger.InfoAsync("Exiting PopulateData");
                }
            }));
        }
    }
}
