/*
 * Restores a saved design's anchor and insert choices into two child selector controls once this
 * WPF user control has loaded. The constructor resolves a logger and a view model from the service
 * locator. The Loaded handler runs PopulateData once per control instance, using the globally
 * selected design preset. PopulateData queues its work on the application dispatcher. For saved or
 * opened designs, that work raises suppression flags on the anchor selector's view model and turns
 * calculation off. It then matches each value stored in the rectangular slab copy against the view
 * models' lists, by ID and by display values. A finally block clears the saved-file flag and the
 * global saved-design-load flag whatever the outcome.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.SelectedAnchor
{
    public partial class userControlSelectedAnchorCBP : UserControl
    {
        /// <summary>
        /// Guards against WPF raising Loaded more than once, for example when the control is
        /// removed from and re-added to the visual tree, so saved values are pushed into the
        /// selectors only on the first Loaded.
        /// </summary>
        private bool _isLoaded;
        /// <summary>
        /// Assigned once in the constructor and used by every method, including the work
        /// PopulateData queues on the dispatcher.
        /// </summary>
        private IApplicationLogger logger;

        /// <summary>
        /// The logger is resolved outside the try, so a failure there reaches the caller. A failure
        /// in InitializeComponent or in resolving the view model is only logged, and the control
        /// may be left without its DataContext.
        /// </summary>
        public userControlSelectedAnchorCBP()
        {
            logger = ServiceLocator.GetRequiredService<IApplicationLogger>();
            try
            {
                // Must run first: it builds the XAML tree, including the named children
                // anchorSelector and userControlPostInstalledReinforcementBar that PopulateData
                // reads later.
                InitializeComponent();

                userControlSelectedAnchorViewModelCBP viewModel = ServiceLocator.GetRequiredService<userControlSelectedAnchorViewModelCBP>();
                this.DataContext = viewModel;

                // The logging calls' results are not awaited, so the constructor goes on without
                // waiting for the write to finish.
                logger.InfoAsync("userControlSelectedAnchorCBP initialized successfully");
            }
            catch (Exception ex)
            {
                logger.ErrorAsync("Error in userControlSelectedAnchorCBP constructor:", ex);
                // We're not showing a UI dialog here, just logging the error
            }
        }

        /// <summary>
        /// The try here only covers scheduling. PopulateData returns as soon as its work is queued,
        /// so errors inside the restore are caught and logged by PopulateData's own handler, not by
        /// this one.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                logger.DebugAsync($"_isLoaded: {_isLoaded}");
                if (!_isLoaded)
                {
                    // The preset is read from the shared Globals.Default instance when Loaded
                    // fires, not when the control is constructed.
                    logger.DebugAsync($"Calling PopulateData with DesignPreset: {Globals.Default.SelectedDesignPreset}");
                    PopulateData(Globals.Default.SelectedDesignPreset);
                }
                // Set after the call whether or not it threw, so a failed first attempt is not
                // retried on a later Loaded.
                _isLoaded = true;
            }
            catch (Exception ex)
            {
                logger.ErrorAsync("Error in UserControl_Loaded:", ex);
            }
            // Logged on every Loaded, including those skipped by the _isLoaded guard.
            logger.InfoAsync("Exiting UserControl_Loaded");
        }

        /// <summary>
        /// Public, so it can also be called outside the Loaded handler. Each call queues one more
        /// restore pass on Application.Current's dispatcher and returns at once. Nothing is
        /// restored before the dispatcher reaches Loaded priority.
        /// </summary>
        public void PopulateData(DesignPresets designPresets)
        {
            //This is here to delay the the code that is execute until the UI is completely loaded.
            //the Hnom user control take time at runtime to load its data
            System.Windows.Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded, new Action(() =>
            {
                // Declared outside the try so the finally block can still reach it and clear its
                // flag after an exception.
                userControlAnchorSelectorViewModelCBP dataContextSelectedAnchorViewModel = null;

                logger.InfoAsync($"Entering PopulateData. DesignPreset: {designPresets}");
                try
                {
                    logger.DebugAsync("Getting DataContext for anchorSelector");
                    // A direct cast: a DataContext of another type throws InvalidCastException,
                    // which the catch below logs. A null DataContext gives null, which the anchor
                    // section checks for.
                    dataContextSelectedAnchorViewModel = (userControlAnchorSelectorViewModelCBP)this.anchorSelector.DataContext;
                    logger.DebugAsync("anchorSelector DataContext: " + (dataContextSelectedAnchorViewModel != null ? "Valid" : "Null"));

                    logger.DebugAsync("Getting DataContext for userControlPostInstalledReinforcementBar");
                    // This view model is used below without a null check. If the control's
                    // DataContext is null, the first insert value that is restored throws. The
                    // catch then ends the pass, and the finally block still runs.
                    userControlInsertSelectorCBPViewModel dataContextInsertSelectorCBPViewModel = (userControlInsertSelectorCBPViewModel)this.userControlPostInstalledReinforcementBar.DataContext;
                    logger.DebugAsync("userControlPostInstalledReinforcementBar DataContext: " + (dataContextInsertSelectorCBPViewModel != null ? "Valid" : "Null"));

                    // NewDesign restores nothing. Save and Open share the same restore path. Any
                    // other preset value matches no case and also restores nothing, but the
                    // finally block still clears the flags.
                    switch (designPresets)
                    {
                        case DesignPresets.NewDesign:
                            break;
                        case DesignPresets.SaveDesignFile:
                        case DesignPresets.OpenDesignFile:
                            logger.InfoAsync($"Processing {designPresets}");

                            if (dataContextSelectedAnchorViewModel is not null)
                            {
                                logger.DebugAsync("Setting dataContextSelectedAnchorViewModel properties");
                                //FIRST: We need to set this properties before anything, as soon we set this on the begging
                                //All this controls, CombBoxes and NumericUpDown are not going to fire thier events.
                                //This events are living in the AnchorSelectorCBP.xml.cs and it is not fired because the flag
                                // _isInitialLoad is true
                                dataContextSelectedAnchorViewModel._isInitialLoad = true;
                                // Tells the anchor selector that the values now being set come
                                // from a file. The finally block below resets it to false.
                                dataContextSelectedAnchorViewModel._isHnomFromSavedFile = true;
                                logger.DebugAsync("Setting RectangularSlab.Instance._rectangularSlabBusinessObject.CanCalculate");
                                //We Don't want to execute the calculations while we set the CB or NUD in its saved values
                                RectangularSlab.Instance._rectangularSlabBusinessObject.CanCalculate = false;

                                // Chooses which selection property receives the saved anchor. For
                                // example, AnchorGroupId 1 with status Proprietary goes to
                                // SelectedMechanicalAnchor, because the group test alone is
                                // enough. AnchorGroupId 2 with status Proprietary fails both tests
                                // and goes to SelectedAnchor. Either way the match is by
                                // AnchorFamilyID, and no match assigns null.
                                if (RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedAnchor.AnchorGroupId == 1 || RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedAnchor.AnchorStatus != AnchorStatus.Status.Proprietary)
                                {
                                    logger.DebugAsync("Setting SelectedMechanicalAnchor");
                                    dataContextSelectedAnchorViewModel.SelectedMechanicalAnchor = dataContextSelectedAnchorViewModel.Anchors.FirstOrDefault(t => t.AnchorFamilyID == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedAnchor.AnchorFamilyID);
                                    logger.DebugAsync("SelectedMechanicalAnchor set: " + (dataContextSelectedAnchorViewModel.SelectedMechanicalAnchor != null ? "Success" : "Null"));
                                }
                                else
                                {
                                    logger.DebugAsync("Setting SelectedAnchor");
                                    dataContextSelectedAnchorViewModel.SelectedAnchor = dataContextSelectedAnchorViewModel.Anchors.FirstOrDefault(t => t.AnchorFamilyID == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedAnchor.AnchorFamilyID);
                                    logger.DebugAsync("SelectedAnchor set: " + (dataContextSelectedAnchorViewModel.SelectedAnchor != null ? "Success" : "Null"));
                                }

                                // SelectedAnchorMaterial
                                logger.DebugAsync("Setting SelectedAnchorMaterial");
                                if (RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedAnchorMaterial != null)
                                {
                                    // The same MaterialID can appear more than once in
                                    // AnchorMaterials, so every entry with that ID is collected
                                    // before choosing one.
                                    var filteredMaterials = dataContextSelectedAnchorViewModel.AnchorMaterials
                                        .Where(t => t.MaterialID == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedAnchorMaterial.MaterialID)
                                        .ToList();

                                    logger.DebugAsync($"Found {filteredMaterials.Count} matching AnchorMaterials");

                                    AnchorMaterial material = null;

                                    // With several candidates, the first pass matches the
                                    // candidate's English type name to the saved English name. The
                                    // second pass compares the candidate's English name to the
                                    // saved AnchorTypeName. For example, two entries with the same
                                    // MaterialID but different type names are resolved by name. If
                                    // neither pass matches, material stays null.
                                    if (filteredMaterials.Count > 1)
                                    {
                                        material = filteredMaterials.FirstOrDefault(t => t.MaterialID == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedAnchorMaterial.MaterialID && t.AnchorTypeEnglishName == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedAnchorMaterial.AnchorTypeEnglishName);

                                        if (material == null)
                                        {
                                            material = filteredMaterials.FirstOrDefault(t => t.MaterialID == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedAnchorMaterial.MaterialID && t.AnchorTypeEnglishName == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedAnchorMaterial.AnchorTypeName);
                                        }

                                        logger.DebugAsync("Selected AnchorMaterial from multiple options: " + (material != null ? "Found" : "Not Found"));
                                    }
                                    else
                                    {

                                        // Zero or one candidate: FirstOrDefault returns that
                                        // candidate, or null when the filter found nothing.
                                        material = filteredMaterials.FirstOrDefault();
                                        logger.DebugAsync("Selected AnchorMaterial from single option: " + (material != null ? "Found" : "Not Found"));
                                    }

                                    // Assigned only when found, so a failed match leaves the view
                                    // model's current material selection as it was.
                                    if (material != null)
                                    {
                                        dataContextSelectedAnchorViewModel.SelectedAnchorMaterial = material;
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

                                // SelectedAnchorSize
                                logger.DebugAsync("Setting SelectedAnchorSize");
                                if (RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedAnchorSize != null)
                                {
                                    // An AnchorID of 0 is treated as "no ID stored", so matching
                                    // falls back to the display size alone. Otherwise both the ID
                                    // and the display size must agree. Unlike the material step, a
                                    // failed match assigns null here.
                                    if (RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedAnchorSize.AnchorID != 0)
                                    {
                                        dataContextSelectedAnchorViewModel.SelectedAnchorSize = dataContextSelectedAnchorViewModel.AnchorSizes
                                            .FirstOrDefault(t => t.AnchorID == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedAnchorSize.AnchorID &&
                                                                 t.AnchorDisplaySize == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedAnchorSize.AnchorDisplaySize);
                                    }
                                    else
                                    {
                                        dataContextSelectedAnchorViewModel.SelectedAnchorSize = dataContextSelectedAnchorViewModel.AnchorSizes
                                            .FirstOrDefault(t => t.AnchorDisplaySize == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedAnchorSize.AnchorDisplaySize);
                                    }
                                    logger.DebugAsync("SelectedAnchorSize set: " + (dataContextSelectedAnchorViewModel.SelectedAnchorSize != null ? "Success" : "Null"));
                                }
                            }
                            else
                            {
                                logger.InfoAsync("dataContextSelectedAnchorViewModel is null");
                            }

                            // The insert values are restored even when the anchor selector's view
                            // model was null.
                            logger.InfoAsync("Starting operations for dataContextInsertSelectorCBPViewModel");

                            //  SelectedInsertFamilyType
                            if (RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedInsertFamilyType != null)
                            {
                                logger.InfoAsync("Setting SelectedInsertFamilyType");
                                dataContextInsertSelectorCBPViewModel.SelectedInsertFamilyType = dataContextInsertSelectorCBPViewModel.InsertFamilyTypes
                                    .FirstOrDefault(t => t.InsertFamilyId == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedInsertFamilyType.InsertFamilyId);
                                logger.DebugAsync("SelectedInsertFamilyType set: " + (dataContextInsertSelectorCBPViewModel.SelectedInsertFamilyType != null ? "Success" : "Null"));
                            }
                            else
                            {
                                logger.DebugAsync("SelectedInsertFamilyType is null in RectangularSlab.Instance._rectangularSlabBusinessObjectCopy");
                            }

                            // SelectedInsertSize
                            if (RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedInsertSize != null)
                            {
                                logger.DebugAsync("Setting SelectedInsertSize");
                                // Tries three keys in order. First the saved anchor size's
                                // AnchorID, for example 12, which picks the insert with AnchorID
                                // 12 and the same nominal diameter. Next the saved insert's own
                                // AnchorID when that is non-zero. Last the diameter alone. The
                                // enclosing check already ensures SelectedInsertSize is non-null,
                                // so the last two branches differ only by AnchorID.
                                if (RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedAnchorSize != null && RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedAnchorSize.AnchorID != 0)
                                {
                                    logger.DebugAsync("Case: SelectedAnchorSize is not null and AnchorID is not 0");
                                    dataContextInsertSelectorCBPViewModel.SelectedInsertSize = dataContextInsertSelectorCBPViewModel.InsertSizes
                                        .FirstOrDefault(t => t.AnchorID == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedAnchorSize.AnchorID &&
                                                            t.DisplayNominalDiameter == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedInsertSize.DisplayNominalDiameter);
                                }
                                else if (RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedInsertSize != null && RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedInsertSize.AnchorID != 0)
                                {
                                    logger.DebugAsync("Case: SelectedInsertSize is not null and AnchorID is not 0");
                                    dataContextInsertSelectorCBPViewModel.SelectedInsertSize = dataContextInsertSelectorCBPViewModel.InsertSizes
                                        .FirstOrDefault(t => t.AnchorID == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedInsertSize.AnchorID &&
                                                            t.DisplayNominalDiameter == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedInsertSize.DisplayNominalDiameter);
                                }
                                else if (RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedInsertSize != null && RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedInsertSize.AnchorID == 0)
                                {
                                    logger.DebugAsync("Case: SelectedInsertSize is not null but AnchorID is 0");
                                    dataContextInsertSelectorCBPViewModel.SelectedInsertSize = dataContextInsertSelectorCBPViewModel.InsertSizes
                                        .FirstOrDefault(t => t.DisplayNominalDiameter == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedInsertSize.DisplayNominalDiameter);
                                }
                                logger.DebugAsync("SelectedInsertSize set: " + (dataContextInsertSelectorCBPViewModel.SelectedInsertSize != null ? "Success" : "Null"));

                                // Fallback if SelectedInsertSize is still null
                                if (dataContextInsertSelectorCBPViewModel.SelectedInsertSize == null)
                                {
                                    logger.DebugAsync("SelectedInsertSize is null, attempting to set based on DisplayNominalDiameter");
                                    dataContextInsertSelectorCBPViewModel.SelectedInsertSize = dataContextInsertSelectorCBPViewModel.SelectedInsertSize = dataContextInsertSelectorCBPViewModel.InsertSizes
                                        .FirstOrDefault(t => t.DisplayNominalDiameter == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedInsertSize.DisplayNominalDiameter);
                                    logger.DebugAsync("SelectedInsertSize set after null check: " + (dataContextInsertSelectorCBPViewModel.SelectedInsertSize != null ? "Success" : "Still Null"));
                                }
                            }
                            else
                            {
                                logger.InfoAsync("SelectedInsertSize is null in RectangularSlab.Instance._rectangularSlabBusinessObjectCopy");
                            }

                            // SelectedInsertMaterialType
                            if (RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedInsertMaterialType != null)
                            {
                                logger.DebugAsync("Setting SelectedInsertMaterialType");
                                // The list of material types may not be filled yet. It is checked
                                // before searching so that a missing list is logged rather than
                                // thrown.
                                if (dataContextInsertSelectorCBPViewModel.InsertMaterialTypes != null)
                                {
                                    // Matched by MaterialSteelID. No match assigns null to the
                                    // selection.
                                    dataContextInsertSelectorCBPViewModel.SelectedInsertMaterialType = dataContextInsertSelectorCBPViewModel.InsertMaterialTypes
                                        .FirstOrDefault(t => t.MaterialSteelID == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedInsertMaterialType.MaterialSteelID);
                                    logger.DebugAsync("SelectedInsertMaterialType set: " + (dataContextInsertSelectorCBPViewModel.SelectedInsertMaterialType != null ? "Success" : "Null"));
                                }
                                else
                                {
                                    logger.InfoAsync("InsertMaterialTypes is null in dataContextInsertSelectorCBPViewModel");
                                }
                            }
                            else
                            {
                                logger.InfoAsync("SelectedInsertMaterialType is null in RectangularSlab.Instance._rectangularSlabBusinessObjectCopy");
                            }

                            logger.InfoAsync("Completed operations for dataContextInsertSelectorCBPViewModel");

                            break;
                    }
                    // Exits the queued action only. The finally block still runs before control
                    // returns to the dispatcher.
                    return;
                }
                catch (Exception e)
                {
                    // Any failure in the restore ends up here, including a cast failure, a null
                    // view model or an exception thrown by a selection setter. Values assigned
                    // before the failure stay in place.
                    logger.ErrorAsync("CBP - Error in PopulateData ", e);
                    return;
                }
                finally
                {
                    //Release the _isHnomFromSavedFile flag so we can have the control back when we select anchors from now in
                    if (dataContextSelectedAnchorViewModel is not null)
                    {
                        // Only the saved-file flag is reset here. _isInitialLoad and CanCalculate
                        // are not changed in this block.
                        dataContextSelectedAnchorViewModel._isHnomFromSavedFile = false;
                    }
                    // The global flag is cleared after every pass: for NewDesign, after a
                    // successful restore, and after an error.
                    Globals.Default.IsSavedDesignLoad = false;
                    logger.InfoAsync("Exiting PopulateData");
                }
            })
            );
        }
    }
}
