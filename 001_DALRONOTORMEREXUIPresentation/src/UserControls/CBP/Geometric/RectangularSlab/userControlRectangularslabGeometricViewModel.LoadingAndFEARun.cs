/*
 * Loads the rectangular slab's lookup lists and default inputs, converts the entered values when
 * the design unit changes, applies a chosen plate material, and runs the FEA thickness
 * optimization and stress analysis. Each FEA click handler stamps FEASelectionCount on the shared
 * RectangularSlabLogic business object and checks ValidateFEA. It then starts a BackgroundWorker
 * and blocks on a modal progress window until the completion handler closes it. The completion
 * handlers read the JsonOutput and isInputJsonLimitOverflow fields, deserialize and check the
 * output, and store it in Globals.Default.FEAResult before FEALayoutViewModel draws the heat map.
 * LoadValues must run before SetDefaultValues, because the defaults are picked from the lists it
 * loads.
 */
using BusinessObjects.Messages.ErrorMessage;
using static BusinessObjects.QuantityAttribute;
using Newtonsoft.Json;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.Core;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP.Interfaces.RectangularSlab;
using DALRONO.TORMEREX.UIPresentation.UserControls.FEA.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Windows;
using System.Windows.Media.Imaging;
using RectangularSlabLogic = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.Geometric.RectangularSlab
{
    public partial class userControlRectangularslabGeometricViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo, IuserControlRectangularslabGeometricViewModel
    {
        #region LoadValues
        /// <summary>
        /// Loads values from local database.
        /// </summary>

        private void LoadValues()
        {
            try
            {
                // Log debug information
                Logger.DebugAsync($"Loading values for Rectangular Geometric", new Dictionary<string, object>
                {
                    ["IsLanguageChange"] = isLangChange,
                    ["DesignMethod"] = Globals.Default.SelectedDesignMethod.Value
                });
                // These lists are the sources SetDefaultValues selects from. If one is still null
                // there, the LINQ call throws and the exception is only logged.
                Types = BaseMaterialForm.GetBaseMaterialForms();
                PlateShapes = PlateShape.GetPlateShapes();
                StandoffTypes = StandoffType.GetStandoffTypes();
                // Unlike the other lists, the profile types depend on the currently selected
                // design method.
                ProfileTypes = ProfileType.GetProfileTypes(Globals.Default.SelectedDesignMethod.Value);
                PatternTypes = PatternType.GetPatternTypes();
                // The setting must be exactly "true" for materials to load, while the visibility
                // lines below test for exactly "false". A missing or other value therefore shows
                // the FEA model without loading PlateMaterials.
                if (ConfigurationManager.AppSettings["FEAEnabled"] == "true")
                    PlateMaterials = PlateMaterial.GetPlateMaterials(Globals.Default.ToCurrentDesignUnit);
                // FEA output settings
                IsFEAModelVisible = ConfigurationManager.AppSettings["FEAEnabled"] == "false" ? Visibility.Collapsed : Visibility.Visible;
                // Always the inverse of IsFEAModelVisible, so exactly one of the two panels is
                // visible.
                IsTODM = ConfigurationManager.AppSettings["FEAEnabled"] == "false" ? Visibility.Visible : Visibility.Collapsed;
                // Hidden at load. It is shown only briefly while an accepted optimized thickness
                // is applied in OnOptimizeThicknessCalculationCompleted.
                IsProgressBarVisible = Visibility.Collapsed;
                // Design unit 1 (the metric case in the rounding code below) gives 4, and every
                // other unit value gives 5.
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    EdgeMaxLength = 4;
                }
                else
                {
                    EdgeMaxLength = 5;
                }
            }
            catch (Exception ex)
            {
                // Log an error message if an exception occurs
                Logger.ErrorAsync($"Error occured in LoadValues:", ex);
            }
        }
        #endregion
        /// <summary>
        /// Sets default values for the Plate in geometric user control.
        /// </summary>
        private void SetDefaultValues()
        {
            try
            {
                //Plate default properties
                BaseMaterialThickness = 8;
                // SingleOrDefault gives null when no shape has Value 4, and throws when two do. A
                // throw here skips all the later defaults, because the catch only logs.
                SelectedPlateShape = PlateShapes.SingleOrDefault(t => t.Value == 4);
                IsEdgeCxMinus = false;
                IsEdgeCxPlus = true;
                IsEdgeCyPlus = true;
                IsEdgeCyMinus = false;
                // The edge distances are strings, unlike the numeric defaults. Only the Cx+ and
                // Cy+ edges start enabled, with "4" and "10".
                EdgeCxPlus = "4";
                EdgeCyPlus = "10";
                //Base plate material
                Strength = 36000;
                // These numbers are fixed and do not depend on the design unit. GeometrySwitch
                // converts them later when the unit changes.
                BasePlateThickness = 0.25;
                //Standoff default properties
                SelectedStandoffType = StandoffTypes.SingleOrDefault(t => t.Value == 1);
                StandoffDistance = 0;
                //Force default properties
                DegofRestraint = 1;
                Rotation = 0;
                LocationX = 0;
                LocationY = 0;
                //Anchor pattern default properties
                SelectedPatternType = PatternTypes.FirstOrDefault(t => t.Value == 1);
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync($"Error occured in SetDefaultValues:", ex);
            }
        }
        #region UnitConversions
        /// <summary>
        /// Show warning message on base plate not selected.
        /// </summary>
        private void ShowWarningOnBasePlateNotSelected()
        {
            try
            {
                // The same message key is always sent first with null text. It is sent again with
                // the localized warning only when the plate shape has Value 1 and a profile type
                // other than 15 is selected.
                Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("BasePlateNotSelectedWarning", null));

                // The null checks come before the Value reads, so an empty selection just skips
                // the second send instead of throwing.
                if (SelectedPlateShape != null && SelectedPlateShape.Value == 1 && SelectedProfileType != null && SelectedProfileType.Value != 15)
                {
                    Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("BasePlateNotSelectedWarning", LocalizedText.BasePlateNotSelectedWarning));
                }
            }
            catch (Exception ex)
            {
                // Handle any exceptions that occur during the execution of the method
                Logger.ErrorAsync($"Error occured in SetDefaultValues:", ex);
            }
        }
        /// <summary>
        /// Converts to change the units of EF with respect to Design Settings in EnglishMetric.
        /// </summary>
        /// <param name="UnitSwitch"></param>
        public void GeometrySwitch(bool UnitSwitch)
        {
            try
            {
                Logger.DebugAsync($"Converting units for GeometricSwitch", new Dictionary<string, object>
                {
                    ["UnitSwitch"] = UnitSwitch,
                    ["CurrentUnit"] = Globals.Default.ToCurrentDesignUnit,
                    ["OriginalStrength"] = Strength
                });
                DynamicUnitsConversions conversion = new DynamicUnitsConversions();
                // Conversion runs only for the Multiple and Finishing presets. For any other
                // preset the method only writes the debug log.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.Multiple || Globals.Default.SelectedDesignPreset == DesignPresets.Finishing)
                {
                    BaseMaterialThickness = Convert.ToDouble(conversion.Conversion3D(BaseMaterialThickness.ToString(), QuantityType.Length));

                    // Strength is converted here, before the material block, which later copies it
                    // into SelectedPlateMaterial.YieldStrength.
                    Strength = Convert.ToDouble(conversion.Conversion3D(Strength.ToString(), QuantityType.Strength));

                    EdgeCxMinus = conversion.Conversion3D(EdgeCxMinus, QuantityType.Length);

                    EdgeCxPlus = conversion.Conversion3D(EdgeCxPlus, QuantityType.Length);

                    EdgeCyMinus = conversion.Conversion3D(EdgeCyMinus, QuantityType.Length);

                    EdgeCyPlus = conversion.Conversion3D(EdgeCyPlus, QuantityType.Length);

                    BasePlateThickness = Convert.ToDouble(conversion.Conversion3D(BasePlateThickness.ToString(), QuantityType.Length));

                    // The business object singleton holds the anchor and plate material data that
                    // the view model mirrors.
                    var _bllInstance = RectangularSlabLogic.Instance._rectangularSlabBusinessObject;
                    // For anchor family 72, the grout strength and standoff distance are left
                    // unconverted.
                    if (_bllInstance.SelectedAnchor.AnchorFamilyID != 72)
                    {
                        GroutStrength = Convert.ToDouble(conversion.Conversion3D(GroutStrength.ToString(), QuantityType.Strength));
                        StandoffDistance = Convert.ToDouble(conversion.Conversion3D(StandoffDistance.ToString(), QuantityType.Length));
                    }
                    LocationX = Convert.ToDouble(conversion.Conversion3D(LocationX.ToString(), QuantityType.Length));
                    LocationY = Convert.ToDouble(conversion.Conversion3D(LocationY.ToString(), QuantityType.Length));
                    // The old modulus, safety factor and Poisson's ratio are captured before
                    // PlateMaterials is reloaded. They are then written onto the reloaded entry so
                    // the selection keeps them.
                    double _oldEF = _bllInstance.ElasticityModulus;
                    // Extracting the safety factor from the selected plate material
                    double _selectedPlateSafetyFactor = RectangularSlabLogic.Instance._rectangularSlabBusinessObject.SelectedPlateMaterial.SafetyFactor;
                    double _poissionsRatio = _bllInstance.SelectedPlateMaterial.PoissonsRatio;

                    if (ConfigurationManager.AppSettings["FEAEnabled"] == "true")
                    {
                        // The list is rebuilt for the new unit, and the selection is matched again
                        // by PlateMaterialId. If no entry matches, plateMaterial is null and the
                        // next property access throws. That skips the profile member update and
                        // ConvertAnchorAndPlateDataByUnitSwitch.
                        PlateMaterials.Clear();
                        PlateMaterials = PlateMaterial.GetPlateMaterials(Globals.Default.ToCurrentDesignUnit);
                        var plateMaterial = PlateMaterials.FirstOrDefault(p => p.PlateMaterialId == RectangularSlabLogic.Instance._rectangularSlabBusinessObject?.SelectedPlateMaterial?.PlateMaterialId);
                        // PreviousSelectedMaterialValue is kept in step because AssignVariables
                        // reads its Name.
                        SelectedPlateMaterial = PreviousSelectedMaterialValue = plateMaterial;
                        SelectedPlateMaterial.ElasticModulus = SelectedPlateMaterial.ElasticModulus;
                        SelectedPlateMaterial.YieldStrength = SelectedPlateMaterial.YieldStrength;
                        SelectedPlateMaterial.PoissonsRatio = _poissionsRatio;
                        // Updating the EF value by converting it from one unit to another using the conversion function
                        PlateMaterialElasticityModulus = Convert.ToDouble(conversion.Conversion3D(_oldEF.ToString(), QuantityType.Strength));
                        SelectedPlateMaterial.ElasticModulus = PlateMaterialElasticityModulus;
                        SelectedPlateMaterial.YieldStrength = Strength;
                        SelectedPlateMaterial.SafetyFactor = _selectedPlateSafetyFactor;
                    }

                    #region Update Profile Member
                    // The flag is cleared only inside the branch below, so with no selected
                    // profile member it stays true after this method returns.
                    IsUnitSwitch = true;
                    if (SelectedProfileMember != null)
                    {
                        // The selected Value is remembered before ProfileMembers is replaced, so
                        // the same member can be picked from the new list. The selection becomes
                        // null if that Value is no longer present.
                        var templateSelectedProfileMember = SelectedProfileMember.Value;
                        if (SelectedProfileType != null)
                            ProfileMembers = ProfileMember.GetProfileMembers(SelectedProfileType);
                        if (ProfileMembers != null && ProfileMembers.Count > 0)
                            SelectedProfileMember = ProfileMembers.FirstOrDefault(x => x.Value == templateSelectedProfileMember);
                        IsUnitSwitch = false;
                    }
                    #endregion Update Profile Member

                    // Anchor and plate data are converted after the geometry and material values
                    // above.
                    ConvertAnchorAndPlateDataByUnitSwitch();
                    Logger.DebugAsync($"Unit conversion completed for GeometricSwitch");
                }
            }
            catch (Exception ex)
            {
                // Log an error message if an exception occurs
                Logger.ErrorAsync($"Error occured in GeometrySwitch:", ex);
            }
        }
        #endregion

        #region Construct

        /// <summary>
        /// The value is a boxed int used as an index into PlateMaterials. Any other type makes the
        /// cast throw, and the catch logs the value. The last list entry is treated as the
        /// user-defined material and receives the entered strength, modulus, safety factor and
        /// Poisson's ratio. Every other entry gets only the safety factor. For example, with 5
        /// materials, index 4 takes the full branch and index 2 takes the first branch.
        /// </summary>
        private void AssignVariables(object value)
        {
            try
            {
                int length = (int)value;

                Logger.DebugAsync($"Source updated for property: {length}", new Dictionary<string, object>
                {
                    ["PropertyType"] = length.ToString()
                });

                if (length != PlateMaterials.Count - 1)
                {
                    // The name is taken from the previous selection before SelectedPlateMaterial
                    // changes, in both branches.
                    PlateMaterialName = PreviousSelectedMaterialValue.Name;
                    PlateMaterials[length].SafetyFactor = PlateMaterialSafetyFactor;
                    SelectedPlateMaterial = PlateMaterials[length];                    
                }
                else
                {
                    PlateMaterialName = PreviousSelectedMaterialValue.Name;
                    PlateMaterials[length].YieldStrength = Strength;
                    PlateMaterials[length].ElasticModulus = PlateMaterialElasticityModulus;
                    PlateMaterials[length].SafetyFactor = PlateMaterialSafetyFactor;
                    PlateMaterials[length].PoissonsRatio = PlateMaterialPoissonsRatio;
                    SelectedPlateMaterial = PlateMaterials[length];
                }

                // Toggling MaterialPopUp flips the popup state after each assignment.
                MaterialPopUp = !MaterialPopUp;
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync($"Error processing Assign veriables", ex,
                          new Dictionary<string, object>
                          {
                              ["PropertyObject"] = value?.ToString() ?? "null"
                          });
            }
        }
        #endregion Construct
        #region Calculation

        private void OnThicknessClick()
        {
            try
            {
                // A new FEAAnalytics replaces any earlier counts, so only OptimizeThicknessCount
                // is 1 for this run.
                RectangularSlabLogic.Instance._rectangularSlabBusinessObject.FEASelectionCount = new FEAAnalytics { OptimizeThicknessCount = 1 };
                if (ValidateFEA())
                {
                    // Get the path of the application folder dynamically
                    string release = Utilities.GetApplicationFolder();
                    // The worker is started before ShowDialog. Its completion event is raised on
                    // the UI thread and can only be handled once ShowDialog pumps messages. By
                    // then LoadingProgressBar is already assigned, so the handler can close it.
                    BackgroundWorker _backgroundWorker = new BackgroundWorker();
                    _backgroundWorker.DoWork += new DoWorkEventHandler(Optimizethickness);
                    _backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnOptimizeThicknessCalculationCompleted);
                    _backgroundWorker.RunWorkerAsync();

                    LoadingProgressBar = new Window
                    {
                        Content = new UserControls.LoadingProgressBar.LoadingProgressBar("OptimizedThickness"),
                        WindowStartupLocation = WindowStartupLocation.CenterScreen,
                        WindowStyle = WindowStyle.None,
                        SizeToContent = SizeToContent.WidthAndHeight,
                        ResizeMode = ResizeMode.NoResize,
                        Owner = Application.Current.MainWindow,
                        Icon = new BitmapImage(new Uri(release + "/Images/braterio-icon_fav.png", UriKind.RelativeOrAbsolute)),
                        Title = "Optimized Thickness",
                    };
                    // ShowDialog blocks here until the completion handler closes the window.
                    LoadingProgressBar.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync($"Error in function OnThicknessClick", ex);
            }
        }


        #endregion Calculation
        /// <summary>
        /// Called when the FEA analysis is clicked.
        /// </summary>
        private void OnFEAAnalysisClick()
        {
            try
            {
                // Marks this run as a stress distribution request, replacing any earlier counts.
                RectangularSlabLogic.Instance._rectangularSlabBusinessObject.FEASelectionCount = new FEAAnalytics { PlateStressDistributionCount = 1 };
                if (ValidateFEA())
                {
                    // Any earlier optimization flag is cleared, because this is a plain analysis
                    // run.
                    Globals.Default.IsOptimizedTriggered = false;
                    // Get the path of the application folder dynamically
                    string release = Utilities.GetApplicationFolder();
                    BackgroundWorker _backgroundWorker = new BackgroundWorker();
                    _backgroundWorker.DoWork += new DoWorkEventHandler(FEAAnalysis);
                    _backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnFEACalculationCompleted);
                    _backgroundWorker.RunWorkerAsync();

                    LoadingProgressBar = new Window
                    {
                        Content = new UserControls.LoadingProgressBar.LoadingProgressBar("HeatMapLoad"),
                        WindowStartupLocation = WindowStartupLocation.CenterScreen,
                        WindowStyle = WindowStyle.None,
                        SizeToContent = SizeToContent.WidthAndHeight,
                        ResizeMode = ResizeMode.NoResize,
                        Owner = Application.Current.MainWindow,
                        Icon = new BitmapImage(new Uri(release + "/Images/braterio-icon_fav.png", UriKind.RelativeOrAbsolute)),
                        Title = "Optimized Thickness",
                    };
                    LoadingProgressBar.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // Handle any exceptions that occur during the calculation
                Logger.ErrorAsync($"Error occured in OnFEAAnalysisClick:", ex);
            }
        }

        /// <summary>
        /// Called when the calculation is completed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOptimizeThicknessCalculationCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Closing the window first ends the ShowDialog call in OnThicknessClick, even when
                // the checks below reject the output.
                LoadingProgressBar.Close();

                //Handling Json input overflow issue 
                if (!isInputJsonLimitOverflow && ValidateFEAJsonOutput(JsonOutput))
                {
                    // The new instance is replaced at once by the deserialized result.
                    // Deserialization can return null, which the next check handles.
                    FEAOutputModel FEAResolverResult = new FEAOutputModel();
                    FEAResolverResult = JsonConvert.DeserializeObject<FEAOutputModel>(JsonOutput);

                    if (FEAResolverResult != null)
                    {
                        if (ValidateFEAErrors(FEAResolverResult))
                        {
                            // The result is published globally before the thickness check, so it
                            // stays set even when the zero-thickness case returns early.
                            Globals.Default.FEAResult = FEAResolverResult;

                            // The solver's length is converted to the current design unit. A zero
                            // result sends FEAStatus.Fail on the "FEAStatus" token and stops here.
                            double minAnchorPlateThickness = UnitConversions.ConvertFEAOutputLengths(FEAResolverResult.MinAnchorPlateThickness);
                            if (minAnchorPlateThickness == 0)
                            {
                                Messenger.Default.Send(FEAStatus.Fail, "FEAStatus");
                                return;
                            }

                            // Apply rounding based on the current design unit
                            if (Globals.Default.ToCurrentDesignUnit == 1) // Metric
                            {
                                // Round to 6 decimal places for metric
                                minAnchorPlateThickness = Math.Round(minAnchorPlateThickness, 6, MidpointRounding.AwayFromZero);
                            }
                            else // Imperial
                            {
                                // Round to 1 decimal place for imperial
                                minAnchorPlateThickness = Math.Round(minAnchorPlateThickness, 1, MidpointRounding.AwayFromZero);
                            }
                            // After the rounding above, imperial values keep one decimal, with
                            // midpoints rounded away from zero. For example, 0.26 becomes 0.3 and
                            // 0.25 stays 0.25.
                            FEALayoutViewModel VMCBP = ServiceLocator.GetRequiredService<FEALayoutViewModel>();
                            // The comparison is exact, so rounding decides the branch. With the
                            // default 0.25 and a solver value that rounds to 0.3, the user is
                            // asked. If both are 0.25, the OK-only message is shown instead.
                            if (minAnchorPlateThickness != BasePlateThickness)
                            {
                                // The prompt joins localized text pieces with the current
                                // thickness and the suggested one.
                                var result = WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.CurrentThickness + BasePlateThickness.ToString() + LocalizedText.CurrentBasePlateCheck + minAnchorPlateThickness.ToString() + LocalizedText.ThicknessCheck, WPFMessageBoxButtons.YesNo, WPFMessageBoxImage.Information);
                                switch (result)
                                {
                                    // Yes applies the suggested thickness, raised to
                                    // Constants.BPThicknessMinLimit when it falls below that
                                    // limit. FEAResult is null while BasePlateThickness is
                                    // assigned and is restored before the layout refresh.
                                    case WPFMessageBoxResult.Yes:
                                        Globals.Default.FEAResult = null;
                                        Globals.Default.CloseFEAModel = false;
                                        Globals.Default.IsOptimizedTriggered = true;
                                        if (minAnchorPlateThickness < Constants.BPThicknessMinLimit())
                                            BasePlateThickness = Constants.BPThicknessMinLimit();
                                        else
                                            BasePlateThickness = minAnchorPlateThickness;

                                        // Both visibility changes happen synchronously on the UI
                                        // thread around the layout refresh and heat map load.
                                        IsProgressBarVisible = Visibility.Visible;
                                        Globals.Default.FEAResult = FEAResolverResult;
                                        CBP_Layout.Instance.OnVauesReceived(CBPProperties.NoAnalysis);
                                        CloseTabs();
                                        VMCBP.LoadHeatMapPanel(FEAResolverResult, false);
                                        IsProgressBarVisible = Visibility.Collapsed;

                                        break;
                                    // No keeps the current thickness and reruns the solver
                                    // synchronously on the UI thread. The input is built from the
                                    // business object's design and force, with true as the second
                                    // argument.
                                    case WPFMessageBoxResult.No:
                                        Globals.Default.IsOptimizedTriggered = false;

                                        string input = JsonConvert.SerializeObject(VMCBP.FEAInputResolver(RectangularSlabLogic.Instance._rectangularSlabBusinessObject.design, RectangularSlabLogic.Instance._rectangularSlabBusinessObject.force));

                                        JsonOutput = FEASolver.ComputeFEA(input, true);

                                        FEAResolverResult = JsonConvert.DeserializeObject<FEAOutputModel>(JsonOutput);
                                        Globals.Default.FEAResult = FEAResolverResult;
                                        CloseTabs();
                                        VMCBP.LoadHeatMapPanel(FEAResolverResult, false);
                                        break;
                                    // Close keeps the stored FEAResult. Cancel also clears it.
                                    // Both reset the optimization flag.
                                    case WPFMessageBoxResult.Close:
                                        Globals.Default.IsOptimizedTriggered = false;
                                        break;
                                    case WPFMessageBoxResult.Cancel:
                                        Globals.Default.FEAResult = null;
                                        Globals.Default.IsOptimizedTriggered = false;
                                        break;
                                    default:
                                        break;
                                }
                            }
                            else
                            {
                                // Equal thicknesses get an OK-only message. A rerun happens only
                                // when the result is Ok.
                                var result = WPFMessageBox.Show(LocalizedText.ZalleVo,
                                LocalizedText.OptimizethicknessMessage, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Information);

                                if (result == WPFMessageBoxResult.Ok)
                                {
                                    CloseTabs();
                                    // CloseFEAModel stays false while the solver reruns and the
                                    // heat map loads, and is set to true once loading is done.
                                    Globals.Default.CloseFEAModel = false;
                                    Globals.Default.IsOptimizedTriggered = true;
                                    string input = JsonConvert.SerializeObject(VMCBP.FEAInputResolver(RectangularSlabLogic.Instance._rectangularSlabBusinessObject.design, RectangularSlabLogic.Instance._rectangularSlabBusinessObject.force));

                                    // Unlike the No branch, this rerun passes false as the second
                                    // argument.
                                    JsonOutput = FEASolver.ComputeFEA(input, false);

                                    FEAResolverResult = JsonConvert.DeserializeObject<FEAOutputModel>(JsonOutput);

                                    Globals.Default.FEAResult = FEAResolverResult;

                                    VMCBP.LoadHeatMapPanel(FEAResolverResult, false);
                                    Globals.Default.CloseFEAModel = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Handle any exceptions that occur during the calculation
                Logger.ErrorAsync($"Error occured in OnOptimizeThicknessCalculationCompleted:", ex);
            }
        }

        /// <summary>
        /// Called when the calculation for FEA analysis is completed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFEACalculationCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The window and tabs are closed before any check, so the tabs close even when the
                // output is rejected.
                LoadingProgressBar.Close();
                CloseTabs();

                /* Handling Json input overflow issue */
                if (!isInputJsonLimitOverflow && ValidateFEAJsonOutput(JsonOutput))
                {
                    FEAOutputModel FEAResolverResult = new FEAOutputModel();
                    FEAResolverResult = JsonConvert.DeserializeObject<FEAOutputModel>(JsonOutput);


                    if (FEAResolverResult != null)
                    {
                        // This path shows the heat map with true as the second argument, whereas
                        // every call in the thickness path passes false.
                        if (ValidateFEAErrors(FEAResolverResult))
                        {
                            Globals.Default.FEAResult = FEAResolverResult;

                            FEALayoutViewModel VMCBP = ServiceLocator.GetRequiredService<FEALayoutViewModel>();

                            // The heat map gets the same instance that was stored in
                            // Globals.Default.FEAResult.
                            VMCBP.LoadHeatMapPanel(FEAResolverResult, true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Handle any exceptions that occur during the calculation
                Logger.ErrorAsync($"Error occured in OnFEACalculationCompleted:", ex);
            }
        }

        /// <summary>
        /// Filtered out all stress points which is inside and on the profile member for solid square bar and flat bar.
        /// </summary>
        /// <param name="FEAResolverResult"></param>
        private void FilteredStressPointsForSolidSqureProfile(FEAOutputModel FEAResolverResult)
        {
            try
            {
                // Filtering applies only to these three profile types, matched by exact English
                // name. Any other profile leaves the result unchanged.
                if (SelectedProfileType.EngName == "Square Bar Steel" || SelectedProfileType.EngName == "Flat Bar Steel" || SelectedProfileType.EngName == "Knife Plate")
                {
                    // The four outline corners of the business object are converted to FEA input
                    // lengths, so they are in the same units as the solver's vertices.
                    PointXY newOutLinePointsA = new PointXY(UnitConversions.ConvertFEAInputLengths(RectangularSlabLogic.Instance._rectangularSlabBusinessObject.OutLinePoints[0].X), UnitConversions.ConvertFEAInputLengths(RectangularSlabLogic.Instance._rectangularSlabBusinessObject.OutLinePoints[0].Y));
                    PointXY newOutLinePointsB = new PointXY(UnitConversions.ConvertFEAInputLengths(RectangularSlabLogic.Instance._rectangularSlabBusinessObject.OutLinePoints[1].X), UnitConversions.ConvertFEAInputLengths(RectangularSlabLogic.Instance._rectangularSlabBusinessObject.OutLinePoints[1].Y));
                    PointXY newOutLinePointsC = new PointXY(UnitConversions.ConvertFEAInputLengths(RectangularSlabLogic.Instance._rectangularSlabBusinessObject.OutLinePoints[2].X), UnitConversions.ConvertFEAInputLengths(RectangularSlabLogic.Instance._rectangularSlabBusinessObject.OutLinePoints[2].Y));
                    PointXY newOutLinePointsD = new PointXY(UnitConversions.ConvertFEAInputLengths(RectangularSlabLogic.Instance._rectangularSlabBusinessObject.OutLinePoints[3].X), UnitConversions.ConvertFEAInputLengths(RectangularSlabLogic.Instance._rectangularSlabBusinessObject.OutLinePoints[3].Y));

                    // The passed result is modified in place. Only stresses in the first load case
                    // are changed.
                    for (int i = 0; i < FEAResolverResult.VertexList.Count; i++)
                    {
                        double insideX = FEAResolverResult.VertexList[i].X;
                        double insideY = FEAResolverResult.VertexList[i].Y;
                        // A vertex counts as inside only if both |x| and |y| are strictly below
                        // every corner's |x| and |y|. This is a box centered on the origin, sized
                        // by the smallest corner magnitudes. With corners at (±2, ±1), vertex
                        // (1.5, 0.5) is zeroed, while (2, 0.5) on the edge is kept.
                        if ((Math.Abs(insideX) < Math.Abs(newOutLinePointsA.X) &&
                       Math.Abs(insideY) < Math.Abs(newOutLinePointsA.Y))
                       && (Math.Abs(insideX) < Math.Abs(newOutLinePointsB.X) &&
                       Math.Abs(insideY) < Math.Abs(newOutLinePointsB.Y))
                       && (Math.Abs(insideX) < Math.Abs(newOutLinePointsC.X) &&
                       Math.Abs(insideY) < Math.Abs(newOutLinePointsC.Y))
                       && (Math.Abs(insideX) < Math.Abs(newOutLinePointsD.X) &&
                       Math.Abs(insideY) < Math.Abs(newOutLinePointsD.Y)))
                        {
                            // If no stress entry has the vertex ID, FirstOrDefault returns null
                            // and the assignment throws. The catch then ends the loop, leaving the
                            // remaining vertices unfiltered.
                            FEAResolverResult.LoadCaseResultList[0].StressList.FirstOrDefault(v => v.Vertex_ID == FEAResolverResult.VertexList[i].ID).VonMisesStress = 0;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Handle any exceptions that occur during the calculation
                Logger.ErrorAsync($"Error occured in FilteredStressPointsForSolidSqureProfile:", ex);
            }
        }
    }
}
