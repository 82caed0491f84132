/*
 * Fills the CMU wall construction panel from the copy business object held by
 * MasonryCMUWall.Instance, when that copy exists. It first relabels and adjusts the navigation
 * groups. It then resets the load-tracking values on both the copy and the live business object,
 * and copies each selection, dimension, flag and temperature setting into the construction view
 * model. After that it fills the loads section, copies project details into the summary view model
 * on application start, and hands both view models to the 3D layout. Two nested try blocks log
 * failures; the outer one does not rethrow, so no exception reaches the caller.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Media.Imaging;
using DevExpress.Xpf.NavBar;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.Construction.CMUWall;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.Loads;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.Loads.CMUWall;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.Loads.CMUWall.ViewModel;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    using EnumTemperatureRange = global::DALRONO.TORMEREX.BusinessLogic.EnumTemperatureRange;
  /// <summary>
  /// Interaction logic for ProjectInputInformation.xaml
  /// </summary>
  public partial class ProjectInputInformation
  {
        #region UI Control Bind Event Methods

        /// <summary>
        /// To populate CMU Wall basic painel.
        /// If it's a duplicated design, data populated from Original client business tier object
        /// </summary>
        private void PopulateCMUWalldata()
        {
            // The outer handler is the last stop: anything rethrown by the inner handler is logged
            // again here and then dropped, so callers of this method never see a failure.
            try
            {
                // The inner handler logs with the selected design method name before rethrowing,
                // so a failure anywhere in the population stops all remaining steps, including the
                // loads section and the 3D layout send.
                try
                {
                    //CMU Wall panel is not ready yet, return.
                    if (navBarGroupInstallationConditions.Items.Count == 0)
                    {
                        // Returning here happens before the header, visibility and image changes,
                        // so an empty group leaves the navigation bar untouched.
                        return;
                    }

                    //change the header name
                    navBarGroupInstallationConditions.Header = "CONSTRUCTION";
                    // These navigation changes are applied even when no copy object exists further
                    // down, so the panel is relabelled and the geometric group hidden on every
                    // call that passes the item check.
                    navBarGroupGeometricConditions.IsVisible = false;
                    // The image is loaded from a pack URI, so the file must be compiled into the
                    // application as a resource for this line to succeed.
                    navBarCalculationSummary.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Images/GroupValidation-Success.png"));

                    //binded with view data context
                    userControlCMUWallConstructionViewModel dataContextInstallationCMUWall = SafeGetDataContext<userControlCMUWallConstructionViewModel>(navBarGroupInstallationConditions.Items[0]);

                    // Without the view model behind the first installation item there is nothing
                    // to fill, so the method stops after the navigation changes.
                    if (dataContextInstallationCMUWall == null)
                    {
                        return;
                    }

                    //If it's a duplicated design, data populated from Original client business tier object
                    if (MasonryCMUWall.Instance?._CMUWallBusinessObjectCopy != null)
                    {
                        // The chained assignments give the copy and the live object the same
                        // values: IsFirstLoad true and CallCount 0.
                        MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.IsFirstLoad = MasonryCMUWall.Instance._CMUWallBusinessObject.IsFirstLoad = true;
                        MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.CallCount = MasonryCMUWall.Instance._CMUWallBusinessObject.CallCount = 0;

                        // Each selection is looked up in the view model's own list by matching
                        // Value, not taken from the copy, so the selected entry is always an item
                        // of that list or the default. The lookups run in this order, and each
                        // reads its list when it runs, so a list changed by an earlier setter is
                        // searched in its changed state.
                        SafelySetProperty(() => dataContextInstallationCMUWall.SelectedMasonryStructure = FindFirstOrDefault(dataContextInstallationCMUWall.MasonryStructures, t => t.Value == MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedMasonryStructure?.Value), "PopulateCMUWalldata");
                        SafelySetProperty(() => dataContextInstallationCMUWall.SelectedMasonryUnitForm = FindFirstOrDefault(dataContextInstallationCMUWall.MasonryUnitForms, t => t.Value == MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedMasonryUnitForm?.Value), "PopulateCMUWalldata");
                        SafelySetProperty(() => dataContextInstallationCMUWall.SelectedMasonryUnitSize = FindFirstOrDefault(dataContextInstallationCMUWall.MasonryUnitSizes, t => t.Value == MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedMasonryUnitSize?.Value), "PopulateCMUWalldata");
                        SafelySetProperty(() => dataContextInstallationCMUWall.SelectedMasonryUnitStrength = FindFirstOrDefault(dataContextInstallationCMUWall.MasonryUnitStrengths, t => t.Value == MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedMasonryUnitStrength?.Value), "PopulateCMUWalldata");
                        SafelySetProperty(() => dataContextInstallationCMUWall.SelectedFixtureLocation = FindFirstOrDefault(dataContextInstallationCMUWall.FixtureLocations, t => t.Value == MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedFixtureLocation?.Value), "PopulateCMUWalldata");
                        SafelySetProperty(() => dataContextInstallationCMUWall.SelectedFixtureType = FindFirstOrDefault(dataContextInstallationCMUWall.FixtureTypes, t => t.Value == MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedFixtureType?.Value), "PopulateCMUWalldata");
                        SafelySetProperty(() => dataContextInstallationCMUWall.SelectedLedgerSize = FindFirstOrDefault(dataContextInstallationCMUWall.LedgerSizes, t => t.Value == MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedLedgerSize?.Value), "PopulateCMUWalldata");
                        SafelySetProperty(() => dataContextInstallationCMUWall.SelectedLedgerOrientation = FindFirstOrDefault(dataContextInstallationCMUWall.LedgerOrientations, t => t.Value == MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedLedgerOrientation?.Value), "PopulateCMUWalldata");
                        SafelySetProperty(() => dataContextInstallationCMUWall.SelectedAttachmentSize = FindFirstOrDefault(dataContextInstallationCMUWall.AttachmentSizes, t => t.Value == MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedAttachmentSize?.Value), "PopulateCMUWalldata");
                        // The attachment type depends on the copy's fixture type. If the fixture
                        // type is Bracket or null, the entry with Value 15 is chosen. Otherwise
                        // the copy's own attachment type Value is used. For example, a Bracket
                        // fixture with attachment Value 3 still selects 15.
                        SafelySetProperty(() => dataContextInstallationCMUWall.SelectedAttachmentType = FindFirstOrDefault(dataContextInstallationCMUWall.AttachmentTypes,
                           t => t.Value == (MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedFixtureType?.Value == (int)EnumFixtureType.Bracket || MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedFixtureType == null ? 15 : MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedAttachmentType?.Value)), "PopulateCMUWalldata");
                        // Layout pattern follows the same rule as the attachment type. A Bracket
                        // or null fixture type selects the entry with Value 1; any other fixture
                        // type uses the copy's layout pattern Value.
                        SafelySetProperty(() => dataContextInstallationCMUWall.SelectedLayoutPattern = FindFirstOrDefault(dataContextInstallationCMUWall.InstallationLayouts,
                           t => t.Value == (MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedFixtureType?.Value == (int)EnumFixtureType.Bracket || MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedFixtureType == null ? 1 : MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedLayoutPattern?.Value)), "PopulateCMUWalldata");
                        // This must run after the layout pattern is chosen above, because it
                        // writes OriginalLayoutPattern onto whichever list entry was just
                        // selected.
                        SafelySetProperty(() => dataContextInstallationCMUWall.SelectedLayoutPattern.OriginalLayoutPattern = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedLayoutPattern?.OriginalLayoutPattern, "PopulateCMUWalldata");
                        SafelySetProperty(() => dataContextInstallationCMUWall.SelectedBoreholeMoistureLevel = FindFirstOrDefault(dataContextInstallationCMUWall.BoreholeMoistureLevels, t => t.Value == MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedBoreholeMoistureLevel?.Value), "PopulateCMUWalldata");
                        SafelySetProperty(() => dataContextInstallationCMUWall.Count = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.Count, "PopulateCMUWalldata");

                        // Temperature ranges are matched by ID, not by Value as the other
                        // selections are. The result decides whether the copy's short-term and
                        // long-term values are trusted.
                        TemperatureRange temperature = FindFirstOrDefault(dataContextInstallationCMUWall.TemperatureRanges, t => t.ID == MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedTemperatureRange?.ID);
                        if (temperature != null)
                        {
                            // When the copy's range is found in the list, the copy's own ShortTerm
                            // and LongTerm strings are carried over alongside it.
                            SafelySetProperty(() => dataContextInstallationCMUWall.SelectedTemperatureRange = temperature, "PopulateCMUWalldata");
                            SafelySetProperty(() => dataContextInstallationCMUWall.ShortTerm = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.ShortTerm, "PopulateCMUWalldata");
                            SafelySetProperty(() => dataContextInstallationCMUWall.LongTerm = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.LongTerm, "PopulateCMUWalldata");
                        }
                        else
                        {
                            // When no range matches, the view model falls back to the
                            // TemperatureBelow1000 entry with fixed short-term and long-term
                            // strings.
                            SafelySetProperty(() => dataContextInstallationCMUWall.SelectedTemperatureRange = dataContextInstallationCMUWall.TemperatureRanges.FirstOrDefault(t => t.ID == (int)EnumTemperatureRange.TemperatureBelow1000), "PopulateCMUWalldata");
                            // These two assignments bypass SafelySetProperty. A failure here
                            // therefore goes straight to the inner catch, which logs and rethrows,
                            // and everything after this point is skipped.
                            dataContextInstallationCMUWall.ShortTerm = $"176";
                            dataContextInstallationCMUWall.LongTerm = "110";
                        }

                        // Rotation, location, eccentricity and the row, column and spacing values
                        // are copied one to one from the copy object.
                        SafelySetProperty(() => dataContextInstallationCMUWall.Rotation = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.Rotation, "PopulateCMUWalldata");
                        SafelySetProperty(() => dataContextInstallationCMUWall.LocationX = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.LocationX, "PopulateCMUWalldata");
                        SafelySetProperty(() => dataContextInstallationCMUWall.LocationY = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.LocationY, "PopulateCMUWalldata");
                        SafelySetProperty(() => dataContextInstallationCMUWall.EccentricityX = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.EccentricityX, "PopulateCMUWalldata");
                        SafelySetProperty(() => dataContextInstallationCMUWall.EccentricityY = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.EccentricityY, "PopulateCMUWalldata");
                        SafelySetProperty(() => dataContextInstallationCMUWall.nNumOfRows = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.nNumOfRows, "PopulateCMUWalldata");
                        SafelySetProperty(() => dataContextInstallationCMUWall.nNumOfCols = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.nNumOfCols, "PopulateCMUWalldata");
                        SafelySetProperty(() => dataContextInstallationCMUWall.nYSpacing = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.nYSpacing, "PopulateCMUWalldata");
                        SafelySetProperty(() => dataContextInstallationCMUWall.nXSpacing = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.nXSpacing, "PopulateCMUWalldata");
                        // The shell-pattern, corner-exclusion, cracking and grouting flags are
                        // copied as they are, with no dependence on the fixture type.
                        SafelySetProperty(() => dataContextInstallationCMUWall.IsShellPattern = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.IsShellPattern, "PopulateCMUWalldata");
                        SafelySetProperty(() => dataContextInstallationCMUWall.IsExcludeCorners = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.IsExcludeCorners, "PopulateCMUWalldata");
                        SafelySetProperty(() => dataContextInstallationCMUWall.IsMasonryCracking = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.IsMasonryCracking, "PopulateCMUWalldata");
                        SafelySetProperty(() => dataContextInstallationCMUWall.IsMasonryGrouting = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.IsMasonryGrouting, "PopulateCMUWalldata");
                        if (dataContextInstallationCMUWall == null)
                        {
                            return;
                        }

                        // Edge and dimension values are copied before the wall-fixture check
                        // below, so the view model receives the copy's height and width as they
                        // stand at this point, including zero.
                        SafelySetProperty(() => dataContextInstallationCMUWall.FixtureEdgeXM = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.FixtureEdgeXM, "PopulateCMUWalldata");
                        SafelySetProperty(() => dataContextInstallationCMUWall.FixtureThickness = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.FixtureThickness, "PopulateCMUWalldata");
                        SafelySetProperty(() => dataContextInstallationCMUWall.FixtureHeight = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.FixtureHeight, "PopulateCMUWalldata");
                        SafelySetProperty(() => dataContextInstallationCMUWall.FixtureWidth = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.FixtureWidth, "PopulateCMUWalldata");
                        // For a Wall fixture, a zero height or width on the copy is replaced with
                        // the live object's value. This changes only the copy object, because the
                        // view model was already assigned above.
                        if (MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedFixtureType?.Value == (int)EnumFixtureType.Wall)
                        {
                            if (MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.FixtureHeight == 0)
                            {
                                MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.FixtureHeight = MasonryCMUWall.Instance._CMUWallBusinessObject.FixtureHeight;
                            }
                            if (MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.FixtureWidth == 0)
                            {
                                MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.FixtureWidth = MasonryCMUWall.Instance._CMUWallBusinessObject.FixtureWidth;
                            }
                        }
                        // The remaining edge distances and their enable flags are copied after the
                        // wall-fixture adjustment. None of them read the height or width, so that
                        // adjustment does not affect them.
                        SafelySetProperty(() => dataContextInstallationCMUWall.FixtureEdgeXP = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.FixtureEdgeXP, "PopulateCMUWalldata");
                        SafelySetProperty(() => dataContextInstallationCMUWall.FixtureEdgeYM = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.FixtureEdgeYM, "PopulateCMUWalldata");
                        SafelySetProperty(() => dataContextInstallationCMUWall.FixtureEdgeYP = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.FixtureEdgeYP, "PopulateCMUWalldata");
                        SafelySetProperty(() => dataContextInstallationCMUWall.IsFixtureEdgeXP = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.IsFixtureEdgeXP, "PopulateCMUWalldata");
                        SafelySetProperty(() => dataContextInstallationCMUWall.IsFixtureEdgeXM = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.IsFixtureEdgeXM, "PopulateCMUWalldata");
                        SafelySetProperty(() => dataContextInstallationCMUWall.IsFixtureEdgeYM = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.IsFixtureEdgeYM, "PopulateCMUWalldata");
                        SafelySetProperty(() => dataContextInstallationCMUWall.IsFixtureEdgeYP = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.IsFixtureEdgeYP, "PopulateCMUWalldata");
                        // EnforceNoneCyMinusDefault is called only once every edge value and flag
                        // is set, so it works on the fully populated view model.
                        SafelySetProperty(() => dataContextInstallationCMUWall.EnforceNoneCyMinusDefault(), "PopulateCMUWalldata");
                        // Clearing IsNewDesignLoad happens before the loads section is filled, so
                        // PopulateCMUWallLoadSection runs with the flag already false.
                        Globals.Default.IsNewDesignLoad = false;
                        //Populate CMU Wall Loads - Gravities
                        userControlCMUWallActionsViewModel dataContextInstallationLoadCMUWall = PopulateCMUWallLoadSection();

                        #region Populate Details summary
                        // The details summary is filled only while the application is starting.
                        // The returned loads view model is kept so it can be sent to the 3D layout
                        // together with the construction view model once this block finishes.
                        if (Globals.Default.IsApplicationStart)
                        {
                            // The summary view model comes from the first item of the project
                            // details group, in the same way as the construction view model.
                            DesignSummaryViewModel dataContextDetailsCMUWall = SafeGetDataContext<DesignSummaryViewModel>(navBarGroupProjectDetails.Items[0]);
                            if (dataContextDetailsCMUWall == null)
                            {
                                // This return also skips the 3D layout send at the end. So, on
                                // application start, a missing summary view model leaves the 3D
                                // layout without the populated values.
                                return;
                            }
                            SafelySetProperty(() => dataContextDetailsCMUWall.DesignName = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.DesignName, "PopulateCMUWalldata");
                            // A blank or whitespace DesignDate becomes null. Any other string is
                            // parsed with the current culture, so a date stored in another
                            // culture's format can fail to parse or be read with day and month
                            // swapped; a parse failure happens inside the SafelySetProperty call.
                            SafelySetProperty(() => dataContextDetailsCMUWall.DesignDate = !string.IsNullOrWhiteSpace(MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.DesignDate) ? DateTime.Parse(MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.DesignDate, CultureInfo.CurrentCulture) : (DateTime?)null, "PopulateCMUWalldata");
                            // The project, company, engineer and contact fields are copied as
                            // stored strings, with no trimming or validation.
                            SafelySetProperty(() => dataContextDetailsCMUWall.ProjectName = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.ProjectName, "PopulateCMUWalldata");
                            SafelySetProperty(() => dataContextDetailsCMUWall.ProjectAddress = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.ProjectAddress, "PopulateCMUWalldata");
                            SafelySetProperty(() => dataContextDetailsCMUWall.Company = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.Company, "PopulateCMUWalldata");
                            SafelySetProperty(() => dataContextDetailsCMUWall.ProjectEngineer = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.ProjectEngineer, "PopulateCMUWalldata");
                            SafelySetProperty(() => dataContextDetailsCMUWall.Address = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.Address, "PopulateCMUWalldata");
                            SafelySetProperty(() => dataContextDetailsCMUWall.Phone = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.Phone, "PopulateCMUWalldata");
                            SafelySetProperty(() => dataContextDetailsCMUWall.Email = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.Email, "PopulateCMUWalldata");
                        }
                        #endregion
                        //Send data to 3D Layout
                        SendInputValuesto3DLayout(dataContextInstallationCMUWall, dataContextInstallationLoadCMUWall);
                    }
                }
                catch (Exception ex)
                {
                    // Logs the failure with the current design method name for context, then
                    // rethrows so the outer handler also sees it. If reading the design method
                    // name fails, that exception reaches the outer handler instead.
                    applicationLogger.ErrorAsync("Error while populate data CMUWall ", ex, new Dictionary<string, object> { { "DesignMethod", Globals.Default.SelectedDesignMethod.Name } });
                    throw;
                }
            }
            catch (Exception ex)
            {
                // Logs without extra context and does not rethrow, so the screen keeps whatever
                // values were set before the failure.
                applicationLogger.ErrorAsync("Error in PopulateCMUWalldata", ex, null);
            }
        }
        #endregion
     }
}
