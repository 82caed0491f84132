/*
 * Fills the CMUWall loading view model from the stored CMUWall business-object copy and publishes
 * the construction and load inputs to the 3D layout, with small helpers that guard each step.
 * PopulateCMUWallLoadSection reads MasonryCMUWall.Instance._CMUWallBusinessObjectCopy and writes
 * its values into the view model that is the DataContext of the first item of the load group. It
 * routes every assignment through SafelySetProperty, so a failing setter is logged and the
 * remaining fields are still filled. SendInputValuesto3DLayout takes that load view model, the
 * construction view model and layout values from the same business-object copy, packs them into a
 * CMUWallValuesTo3D and sends it through Messenger on a background task. Both methods read shared
 * state in Globals.Default, such as IsNewDesign, the selected design method and the design unit,
 * to choose defaults and selections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.NavBar;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.Construction.CMUWall;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.Loads.CMUWall.ViewModel;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.ViewModel;
using System.Threading.Tasks;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    public partial class ProjectInputInformation
        : UserControl
    {
        #region Populate CMUWall Load Section
        /// <summary>
        /// Populates the loads section for CMUWall with appropriate data.
        /// </summary>
        private userControlCMUWallActionsViewModel? PopulateCMUWallLoadSection()
        {
            navBarGroupLoadConditions.Header = "LOADING";
            // The load view model is the DataContext of the group's first item. SafeGetDataContext
            // returns null when that item is not a FrameworkElement or its DataContext is of
            // another type.
            userControlCMUWallActionsViewModel? dataContextActionsCMUWall = SafeGetDataContext<userControlCMUWallActionsViewModel>(navBarGroupLoadConditions.Items[0]);
            // Without a view model there is nothing to fill, so the method returns null and
            // callers must handle that case.
            if (dataContextActionsCMUWall == null)
                return dataContextActionsCMUWall;

            // Each field is set in its own SafelySetProperty call, so an exception in one setter
            // is logged under this method's name and the later fields are still assigned. Passing
            // nameof explicitly makes the log record this method rather than the lambda.
            SafelySetProperty(() =>
            {
                // Matches the stored load combination to an option by Value, so the selection
                // refers to the view model's own option instance. A stored null has no Value to
                // match.
                dataContextActionsCMUWall!.LoadCombinationSelected = FindFirstOrDefault(dataContextActionsCMUWall.LoadCombinations, t => t.Value == MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedLoadcombination?.Value);
            }, nameof(PopulateCMUWallLoadSection));
            // If no option matched, the first available combination is used. It stays null only
            // when the LoadCombinations list is empty.
            if (dataContextActionsCMUWall!.LoadCombinationSelected == null)
            {
                SafelySetProperty(() =>
                {
                    dataContextActionsCMUWall!.LoadCombinationSelected = dataContextActionsCMUWall.LoadCombinations.FirstOrDefault();
                }, nameof(PopulateCMUWallLoadSection));
            }

            // For a new design, a stored zero is replaced by a starting value that depends on the
            // design unit. For example, LoadFz 0 with ToCurrentDesignUnit 2 gives Fz 0.445, with
            // any other unit it gives 100, and a non-zero LoadFz such as 12 is kept as 12. A
            // stored value of exactly zero cannot be told apart from "not set", so it is replaced
            // too.
            if (Globals.Default.IsNewDesign)
            {
                SafelySetProperty(() =>
                {
                    dataContextActionsCMUWall!.Fz = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.LoadFz == 0
                      ? Globals.Default.ToCurrentDesignUnit == 2 ? 0.445 : 100
                      : MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.LoadFz;
                }, nameof(PopulateCMUWallLoadSection));
            }
            else
            {
                // For an existing design the stored Fz is shown as is, including zero.
                SafelySetProperty(() =>
                {
                    dataContextActionsCMUWall!.Fz = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.LoadFz;
                }, nameof(PopulateCMUWallLoadSection));
            }
            SafelySetProperty(() =>
            {
                // The fixture type with Value 3 takes its Fx from LoadFxLedger, and every other
                // fixture type takes it from LoadFx. If SelectedFixtureType is null, the exception
                // is caught inside SafelySetProperty and Fx keeps its previous value.
                dataContextActionsCMUWall.Fx = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedFixtureType.Value != 3
                ? MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.LoadFx
                : MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.LoadFxLedger;
            }, nameof(PopulateCMUWallLoadSection));
            // Uses the same zero-means-default rule as Fz, but with negative starting values:
            // -0.445 for design unit 2, otherwise -100.
            if (Globals.Default.IsNewDesign)
            {
                SafelySetProperty(() =>
                {
                    dataContextActionsCMUWall.Fy = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.LoadFy == 0
                        ? Globals.Default.ToCurrentDesignUnit == 2 ? -0.445 : -100
                        : MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.LoadFy;
                }, nameof(PopulateCMUWallLoadSection));
            }
            else
            {
                SafelySetProperty(() =>
                {
                    dataContextActionsCMUWall.Fy = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.LoadFy;
                }, nameof(PopulateCMUWallLoadSection));
            }
            // The moments are always copied straight from the stored copy, with no default
            // substitution even for a new design.
            SafelySetProperty(() =>
            {
                dataContextActionsCMUWall.Mz = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.LoadMz;
            }, nameof(PopulateCMUWallLoadSection));
            SafelySetProperty(() =>
            {
                dataContextActionsCMUWall.Mx = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.LoadMx;
            }, nameof(PopulateCMUWallLoadSection));
            SafelySetProperty(() =>
            {
                dataContextActionsCMUWall.My = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.LoadMy;
            }, nameof(PopulateCMUWallLoadSection));

            // The same zero-means-default rule applies to the linear load: -0.75 for design unit
            // 2, otherwise -50.
            if (Globals.Default.IsNewDesign)
            {
                SafelySetProperty(() =>
                {
                    dataContextActionsCMUWall.FyLinear = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.LoadFyLinear == 0
                        ? Globals.Default.ToCurrentDesignUnit == 2 ? -0.75 : -50
                        : MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.LoadFyLinear;
                }, nameof(PopulateCMUWallLoadSection));
            }
            else
            {
                SafelySetProperty(() =>
                {
                    dataContextActionsCMUWall.FyLinear = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.LoadFyLinear;
                }, nameof(PopulateCMUWallLoadSection));
            }
            SafelySetProperty(() =>
            {
                dataContextActionsCMUWall.CombinationSet = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.CombinationSet;
            }, nameof(PopulateCMUWallLoadSection));

            // The stored load state is read once here, because the branch for design methods 4 and
            // 57 maps it instead of matching it directly.
            LoadState? loadState = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedLoadState;
            // For design methods 4 and 57, the stored load state is reduced to two options. Stored
            // values 2, 4, 6 and 8 select the option with Value 2, and anything else, including
            // null, selects the option with Value 1. For example, a stored 6 selects 2 and a
            // stored 3 selects 1. If the options list has no such Value, FirstOrDefault leaves the
            // selection null.
            if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
            {
                if (loadState != null && (loadState.Value == 2 || loadState.Value == 4 || loadState.Value == 6 || loadState.Value == 8))
                    SafelySetProperty(() =>
                    {
                        dataContextActionsCMUWall!.LoadStateSelected = dataContextActionsCMUWall.LoadStateOptions.FirstOrDefault(a => a.Value == 2);
                    }, nameof(PopulateCMUWallLoadSection));
                else
                    SafelySetProperty(() =>
                    {
                        dataContextActionsCMUWall!.LoadStateSelected = dataContextActionsCMUWall.LoadStateOptions.FirstOrDefault(a => a.Value == 1);
                    }, nameof(PopulateCMUWallLoadSection));
            }
            else
            {
                SafelySetProperty(() =>
                {
                    // For other design methods, the stored load state is matched to the option
                    // with the same Value.
                    dataContextActionsCMUWall!.LoadStateSelected = FindFirstOrDefault(dataContextActionsCMUWall.LoadStateOptions, t => t.Value == MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedLoadState?.Value);
                }, nameof(PopulateCMUWallLoadSection));
            }
            // The stored normal seismic condition is looked up only when one was saved. Otherwise
            // the fallback below picks a default.
            if (MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedSeismicConditionN != null)
            {
                SafelySetProperty(() =>
                {
                    dataContextActionsCMUWall!.SeismicConditionNSelected = FindFirstOrDefault(dataContextActionsCMUWall.SeismicConditionNOptions, t => t.Value == MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedSeismicConditionN?.Value);
                }, nameof(PopulateCMUWallLoadSection));
            }
            // When nothing is selected, the first normal seismic option is used. Both the branch
            // for design methods 3 and 38 and the else branch assign this same first option.
            if (dataContextActionsCMUWall.SeismicConditionNSelected == null && (Globals.Default.CurrentDesignMethodValue == 3 || Globals.Default.CurrentDesignMethodValue == 38))
            {
                SafelySetProperty(() =>
                {
                    dataContextActionsCMUWall!.SeismicConditionNSelected = dataContextActionsCMUWall.SeismicConditionNOptions.FirstOrDefault();
                }, nameof(PopulateCMUWallLoadSection));
            }
            else if (dataContextActionsCMUWall.SeismicConditionNSelected == null)
            {
                SafelySetProperty(() =>
                {
                    dataContextActionsCMUWall!.SeismicConditionNSelected = dataContextActionsCMUWall.SeismicConditionNOptions.FirstOrDefault();
                }, nameof(PopulateCMUWallLoadSection));
            }
            // Mirrors the normal seismic condition handling for the shear seismic condition: look
            // up the stored value, then fall back to the first option.
            if (MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedSeismicConditionV != null)
            {
                SafelySetProperty(() =>
                {
                    dataContextActionsCMUWall!.SeismicConditionVSelected = FindFirstOrDefault(dataContextActionsCMUWall.SeismicConditionVOptions, t => t.Value == MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedSeismicConditionV?.Value);
                }, nameof(PopulateCMUWallLoadSection));
            }
            if (dataContextActionsCMUWall.SeismicConditionVSelected == null && (Globals.Default.CurrentDesignMethodValue == 3 || Globals.Default.CurrentDesignMethodValue == 38))
            {
                SafelySetProperty(() =>
                {
                    dataContextActionsCMUWall!.SeismicConditionVSelected = dataContextActionsCMUWall.SeismicConditionVOptions.FirstOrDefault();
                }, nameof(PopulateCMUWallLoadSection));
            }
            else if (dataContextActionsCMUWall.SeismicConditionVSelected == null)
            {
                SafelySetProperty(() =>
                {
                    dataContextActionsCMUWall!.SeismicConditionVSelected = dataContextActionsCMUWall.SeismicConditionVOptions.FirstOrDefault();
                }, nameof(PopulateCMUWallLoadSection));
            }
            // The three flags are copied directly. The business-object property names differ
            // slightly from the view model names (IsTrilinearInteraction to IsTrilinear,
            // IsSesimicReversal to IsconsiderSeismicReversal).
            SafelySetProperty(() =>
            {
                dataContextActionsCMUWall.IsShorttermLoading = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.IsShorttermLoading;
            }, nameof(PopulateCMUWallLoadSection));

            SafelySetProperty(() =>
            {
                dataContextActionsCMUWall.IsTrilinear = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.IsTrilinearInteraction;
            }, nameof(PopulateCMUWallLoadSection));

            SafelySetProperty(() =>
            {
                dataContextActionsCMUWall.IsconsiderSeismicReversal = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.IsSesimicReversal;
            }, nameof(PopulateCMUWallLoadSection));

            // For a new design, the seismic selections made above are overwritten according to the
            // design method. Methods 1, 40 and 57 force fixed option Values (4/3, 22/13 and 29/19
            // for N/V). Method 2 repeats the stored-value lookup. Any other method keeps the
            // earlier selections. When the option list does not contain the forced Value,
            // FirstOrDefault sets the selection to null.
            if (Globals.Default.IsNewDesign)
            {
                if (Globals.Default.SelectedDesignMethod.Value == 1)
                {
                    SafelySetProperty(() =>
                    {
                        dataContextActionsCMUWall.SeismicConditionNSelected = dataContextActionsCMUWall.SeismicConditionNOptions.FirstOrDefault(t => t.Value == 4);
                    }, nameof(PopulateCMUWallLoadSection));

                    SafelySetProperty(() =>
                    {
                        dataContextActionsCMUWall.SeismicConditionVSelected = dataContextActionsCMUWall.SeismicConditionVOptions.FirstOrDefault(t => t.Value == 3);
                    }, nameof(PopulateCMUWallLoadSection));

                }
                else if (Globals.Default.SelectedDesignMethod.Value == 2)
                {
                    SafelySetProperty(() =>
                    {
                        // This second lookup replaces the first-option fallback chosen above, so
                        // the selection ends up as whatever the lookup returns for the stored
                        // value.
                        dataContextActionsCMUWall.SeismicConditionNSelected = FindFirstOrDefault(dataContextActionsCMUWall.SeismicConditionNOptions, t => t.Value == MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedSeismicConditionN?.Value);
                    }, nameof(PopulateCMUWallLoadSection));

                    SafelySetProperty(() =>
                    {
                        dataContextActionsCMUWall.SeismicConditionVSelected = FindFirstOrDefault(dataContextActionsCMUWall.SeismicConditionVOptions, t => t.Value == MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedSeismicConditionV?.Value);
                    }, nameof(PopulateCMUWallLoadSection));

                }
                else if (Globals.Default.SelectedDesignMethod.Value == 40)
                {
                    SafelySetProperty(() =>
                    {
                        dataContextActionsCMUWall.SeismicConditionNSelected = dataContextActionsCMUWall.SeismicConditionNOptions.FirstOrDefault(t => t.Value == 22);
                    }, nameof(PopulateCMUWallLoadSection));

                    SafelySetProperty(() =>
                    {
                        dataContextActionsCMUWall.SeismicConditionVSelected = dataContextActionsCMUWall.SeismicConditionVOptions.FirstOrDefault(t => t.Value == 13);
                    }, nameof(PopulateCMUWallLoadSection));

                }
                else if (Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    SafelySetProperty(() =>
                    {
                        dataContextActionsCMUWall.SeismicConditionNSelected = dataContextActionsCMUWall.SeismicConditionNOptions.FirstOrDefault(t => t.Value == 29);
                    }, nameof(PopulateCMUWallLoadSection));

                    SafelySetProperty(() =>
                    {
                        dataContextActionsCMUWall.SeismicConditionVSelected = dataContextActionsCMUWall.SeismicConditionVOptions.FirstOrDefault(t => t.Value == 19);
                    }, nameof(PopulateCMUWallLoadSection));

                }
            }
            // Returns the filled view model so the caller can pass it on, for example to
            // SendInputValuesto3DLayout.
            return dataContextActionsCMUWall;
        }
        #endregion

        #region Send Input Values to 3D Layout

        /// <summary>
        /// Sends the input values to the 3D layout for visualization.
        /// </summary>
        private void SendInputValuesto3DLayout(userControlCMUWallConstructionViewModel dataContextConstructionCMUWall,
                                                     userControlCMUWallActionsViewModel dataContexLoadsCMUWall)
        {
            // The packing and sending run on a thread-pool task that is not awaited. The caller
            // continues at once, and the view model properties are read from that background
            // thread.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    // A fresh CMUWallValuesTo3D is resolved from ServiceLocator for each call.
                    // GetRequiredService throws if it is not registered, which ends in the catch
                    // below.
                    CMUWallValuesTo3D cMUWallValuesTo3D = ServiceLocator.GetRequiredService<CMUWallValuesTo3D>();

                    cMUWallValuesTo3D.SelectedMasonryStructure = dataContextConstructionCMUWall.SelectedMasonryStructure;
                    cMUWallValuesTo3D.SelectedMasonryUnitForm = dataContextConstructionCMUWall.SelectedMasonryUnitForm;
                    cMUWallValuesTo3D.SelectedMasonryUnitSize = dataContextConstructionCMUWall.SelectedMasonryUnitSize;
                    cMUWallValuesTo3D.SelectedMasonryUnitStrength = dataContextConstructionCMUWall.SelectedMasonryUnitStrength;

                    cMUWallValuesTo3D.SelectedFixtureLocation = dataContextConstructionCMUWall.SelectedFixtureLocation;
                    cMUWallValuesTo3D.SelectedFixtureType = dataContextConstructionCMUWall.SelectedFixtureType;
                    cMUWallValuesTo3D.SelectedLedgerSize = dataContextConstructionCMUWall.SelectedLedgerSize;
                    cMUWallValuesTo3D.SelectedLedgerOrientation = dataContextConstructionCMUWall.SelectedLedgerOrientation;
                    cMUWallValuesTo3D.SelectedAttachmentType = dataContextConstructionCMUWall.SelectedAttachmentType;
                    cMUWallValuesTo3D.SelectedAttachmentSize = dataContextConstructionCMUWall.SelectedAttachmentSize;

                    cMUWallValuesTo3D.SelectedLayoutPattern = dataContextConstructionCMUWall.SelectedLayoutPattern;
                    cMUWallValuesTo3D.SelectedBoreholeMoistureLevel = dataContextConstructionCMUWall.SelectedBoreholeMoistureLevel;
                    cMUWallValuesTo3D.SelectedTemperatureRange = dataContextConstructionCMUWall.SelectedTemperatureRange;
                    cMUWallValuesTo3D.ShortTerm = dataContextConstructionCMUWall.ShortTerm;
                    cMUWallValuesTo3D.LongTerm = dataContextConstructionCMUWall.LongTerm;
                    cMUWallValuesTo3D.IsReducedTorque = dataContextConstructionCMUWall.IsReducedTorque;
                    cMUWallValuesTo3D.Rotation = dataContextConstructionCMUWall.Rotation;
                    cMUWallValuesTo3D.LocationX = dataContextConstructionCMUWall.LocationX;
                    cMUWallValuesTo3D.LocationY = dataContextConstructionCMUWall.LocationY;
                    cMUWallValuesTo3D.IsMasonryGrouting = dataContextConstructionCMUWall.IsMasonryGrouting;

                    cMUWallValuesTo3D.FixtureThickness = dataContextConstructionCMUWall.FixtureThickness;
                    cMUWallValuesTo3D.FixtureHeight = dataContextConstructionCMUWall.FixtureHeight;
                    cMUWallValuesTo3D.FixtureWidth = dataContextConstructionCMUWall.FixtureWidth;
                    // The four edge distances go through
                    // Utilities.GetDoubleValueOrPositiveInfinity rather than being assigned
                    // directly like the other fixture dimensions.
                    cMUWallValuesTo3D.FixtureEdgeXM = Utilities.GetDoubleValueOrPositiveInfinity(dataContextConstructionCMUWall.FixtureEdgeXM);
                    cMUWallValuesTo3D.FixtureEdgeXP = Utilities.GetDoubleValueOrPositiveInfinity(dataContextConstructionCMUWall.FixtureEdgeXP);
                    cMUWallValuesTo3D.FixtureEdgeYM = Utilities.GetDoubleValueOrPositiveInfinity(dataContextConstructionCMUWall.FixtureEdgeYM);
                    cMUWallValuesTo3D.FixtureEdgeYP = Utilities.GetDoubleValueOrPositiveInfinity(dataContextConstructionCMUWall.FixtureEdgeYP);

                    // The load values come from the view model passed in, so they reflect what
                    // PopulateCMUWallLoadSection or the user set, not the stored copy.
                    cMUWallValuesTo3D.SelectedLoadcombination = dataContexLoadsCMUWall.LoadCombinationSelected;
                    cMUWallValuesTo3D.Fz = dataContexLoadsCMUWall.Fz;
                    cMUWallValuesTo3D.Fx = dataContexLoadsCMUWall.Fx;
                    cMUWallValuesTo3D.FxLedger = dataContexLoadsCMUWall.FxLedger;
                    cMUWallValuesTo3D.Fy = dataContexLoadsCMUWall.Fy;
                    cMUWallValuesTo3D.Mx = dataContexLoadsCMUWall.Mx;
                    cMUWallValuesTo3D.Mz = dataContexLoadsCMUWall.Mz;
                    cMUWallValuesTo3D.My = dataContexLoadsCMUWall.My;
                    cMUWallValuesTo3D.FyLinear = dataContexLoadsCMUWall.FyLinear;
                    cMUWallValuesTo3D.CombinationSet = dataContexLoadsCMUWall.CombinationSet;

                    cMUWallValuesTo3D.SelectedLoadState = dataContexLoadsCMUWall.LoadStateSelected;
                    cMUWallValuesTo3D.SelectedSeismicConditionN = dataContexLoadsCMUWall.SeismicConditionNSelected;
                    cMUWallValuesTo3D.SelectedSeismicConditionV = dataContexLoadsCMUWall.SeismicConditionVSelected;

                    //layout pattern
                    cMUWallValuesTo3D.nNumOfRows = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.nNumOfRows;
                    // The grid, spacing and edge values are not taken from either view model. They
                    // come from the stored business-object copy.
                    cMUWallValuesTo3D.nNumOfCols = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.nNumOfCols;
                    cMUWallValuesTo3D.nXSpacing = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.nXSpacing;
                    cMUWallValuesTo3D.nYSpacing = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.nYSpacing;

                    cMUWallValuesTo3D.IsEdgeCyPlus = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.IsEdgeCyPlus;
                    cMUWallValuesTo3D.DefaultEdgeValue = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.DefaultEdgeValue;
                    cMUWallValuesTo3D.AnchorXSpacing = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.AnchorXSpacing;
                    cMUWallValuesTo3D.AnchorYSpacing = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.AnchorYSpacing;

                    // Receivers subscribed with the token "InitialValuesOnCMUWallLoad" get the
                    // packed values. The send runs on the background task, not on the UI thread.
                    Messenger.Default.Send(cMUWallValuesTo3D, "InitialValuesOnCMUWallLoad");
                }
                catch (Exception ex)
                {
                    // Any failure while resolving, reading or sending is logged with the current
                    // design method name and preset, and the task ends without rethrowing, so
                    // nothing is published for that call.
                    applicationLogger.ErrorAsync(
                        "Error occured in PopulateData(): For ", ex,
                        new Dictionary<string, object>
                        {
                            {"DesignMethod", Globals.Default.SelectedDesignMethod.Name},
                            {"DesignPreset", Globals.Default.SelectedDesignPreset.ToString()}
                        }
                    );
                }
            });
        }
        #endregion

        #region Helper Methods

        /// <summary>
        /// With CallerMemberName, calling this from a property setter with no argument raises
        /// PropertyChanged for that property's name.
        /// </summary>
        private void RaisePropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Checks the nav bar in order: the control itself, then a non-empty Groups collection,
        /// then the three groups this control fills. The first failure is logged and returns false,
        /// and later checks are skipped.
        /// </summary>
        private bool ValidateNavBarControls()
        {
            if (navBarControl1 == null)
            {
                applicationLogger.ErrorAsync("NavBarControl is null", null, null);
                return false;
            }

            if (navBarControl1.Groups == null || navBarControl1.Groups.Count == 0)
            {
                applicationLogger.ErrorAsync("NavBarControl groups are not properly initialized", null, null);
                return false;
            }

            if (navBarGroupInstallationConditions == null || navBarGroupGeometricConditions == null || navBarGroupLoadConditions == null)
            {
                applicationLogger.ErrorAsync("Essential NavBar groups are not properly initialized", null, null);
                return false;
            }

            return true;
        }


        private void ProjectInputInformation_Loaded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Both `as` conversions return null instead of throwing on a type mismatch, and a null
        /// item also yields null. The catch covers exceptions raised while reading DataContext,
        /// logs the requested type name and returns null.
        /// </summary>
        private T? SafeGetDataContext<T>(object item) where T : class
        {
            try
            {
                return (item as FrameworkElement)?.DataContext as T;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync(
                    "Error getting DataContext of type", ex,
                    new Dictionary<string, object>
                    {
                        {"Type", typeof(T).Name}
                    }
                );
                return null;
            }
        }

        /// <summary>
        /// Runs one assignment and logs any exception with propertyName instead of letting it
        /// propagate. Callers must therefore check the resulting state themselves, because a failed
        /// set leaves the old value in place.
        /// </summary>
        private void SafelySetProperty(Action setAction, [CallerMemberName] string? propertyName = null)
        {
            try
            {
                setAction();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync(
                    "Error setting property in method SafelySetProperty", ex,
                    new Dictionary<string, object>
                    {
                        {"PropertyName", propertyName}
                    }
                );
            }
        }
        #endregion

    }
}
