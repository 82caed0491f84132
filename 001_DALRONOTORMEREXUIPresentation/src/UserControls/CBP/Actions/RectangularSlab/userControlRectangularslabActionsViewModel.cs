/*
 * Backs the loads panel of the rectangular slab cast-in-place design. It holds the design forces
 * and moments, load combination, load state, seismic conditions, load reversal, sustained and
 * short-term loading, and the related visibility and enable flags. Most setters mirror each change
 * into the CBP_Layout 3D value store and, under the Cast_in_place_2016 or Cast_in_place_2018
 * presets, into the RectangularSlab business object. Values arrive from bound controls, from the
 * load wizard and from messages for layout, FEA, anchor, moment, language and unit changes
 * registered in the constructor, and each path runs through the same property setters. Moment,
 * reversal and sustained-load setters run validators whose messages fill an error dictionary
 * exposed through INotifyDataErrorInfo. OnSourceUpdate maps a CBPProperties value either to a
 * CBP_Layout callback or to a slab recalculation.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using Microsoft.Win32;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.Core;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP.Interfaces.RectangularSlab;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP.PopupWindow.LoadWizard;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP.PopupWindow.LoadWizard.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP.PopupWindow.LoadWizard.ViewModel;
using DALRONO.TORMEREX.UIPresentation.Utility;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.Actions.RectangularSlab
{
    using RectangularSlab = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab;
    using Validations = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations;

    /// <summary>
    /// View Model class for User control Rectangular Slab Actions
    /// </summary>
    public class userControlRectangularslabActionsViewModel : LoggingViewModelBase, INotifyPropertyChanged, System.ComponentModel.INotifyDataErrorInfo, IuserControlRectangularslabActionsViewModel
    {
        //To check if the culture of the application has been changed
        private bool isLangChange;

        /// <summary>
        /// Load combination list for the current design method. LoadValues replaces it, and during
        /// a language reload its setter uses the old selection's Value to pick the matching item in
        /// the new list.
        /// </summary>
        private ObservableCollection<LoadCombination> _loadCombitions;

        /// <summary>
        /// Working-life options. LoadValues fills this list only when the design method value is
        /// 38, so for every other method it stays null unless an earlier load set it.
        /// </summary>
        private ObservableCollection<WorkingLife> _anchorWorkingLife;

        private WorkingLife _selectedWorkingLife;
        /// <summary>
        /// Starts with an empty handler, so RaisePropertyChanged can invoke it without a null check
        /// even when nothing has subscribed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = (a, b) => { };

        /// <summary>
        /// Reconverts the six force and moment values into the unit system now in effect when a
        /// UnitSwitch message arrives. The UnitSwitch argument itself is only logged; the
        /// conversion reads its target unit through DynamicUnitsConversions.
        /// </summary>
        public void LoadSwitch(bool UnitSwitch)
        {
            try
            {
                Logger.DebugAsync("Processing unit switch", new Dictionary<string, object>
                {
                    ["UnitSwitch"] = UnitSwitch,
                    ["CurrentDesignUnit"] = Globals.Default.ToCurrentDesignUnit,
                    ["SelectedDesignPreset"] = Globals.Default.SelectedDesignPreset
                });

                // Nothing is converted outside the two cast-in-place presets, so under any other
                // preset the numbers stay as they are.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2016 || Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2018)
                {
                    //Updates the Values when the Unit change is called

                    DynamicUnitsConversions DynamicUnitsConversionsvalues = new DynamicUnitsConversions();
                    ForceZAxis = Convert.ToDouble(DynamicUnitsConversionsvalues.Conversion3D(Convert.ToString(ForceZAxis), BusinessObjects.QuantityAttribute.QuantityType.Force));
                    ForceXAxis = Convert.ToDouble(DynamicUnitsConversionsvalues.Conversion3D(Convert.ToString(ForceXAxis), BusinessObjects.QuantityAttribute.QuantityType.Force));
                    ForceYAxis = Convert.ToDouble(DynamicUnitsConversionsvalues.Conversion3D(Convert.ToString(ForceYAxis), BusinessObjects.QuantityAttribute.QuantityType.Force));
                    MomentZAxis = Convert.ToDouble(DynamicUnitsConversionsvalues.Conversion3D(Convert.ToString(MomentZAxis), BusinessObjects.QuantityAttribute.QuantityType.Moment));
                    MomentXAxis = Convert.ToDouble(DynamicUnitsConversionsvalues.Conversion3D(Convert.ToString(MomentXAxis), BusinessObjects.QuantityAttribute.QuantityType.Moment));
                    MomentYAxis = Convert.ToDouble(DynamicUnitsConversionsvalues.Conversion3D(Convert.ToString(MomentYAxis), BusinessObjects.QuantityAttribute.QuantityType.Moment));
                    // Assigning the displacements to themselves changes no number but reruns their
                    // setters. The setters raise PropertyChanged and, under the 2016 preset, push
                    // the value to the business object again.
                    DisplacementN = DisplacementN;
                    DisplacementV = DisplacementV;
                    // MaxLoadLength is 11 when ToCurrentDesignUnit is 1 and 8 otherwise, which is
                    // the same rule the constructor applies at startup.
                    if (Globals.Default.ToCurrentDesignUnit == 1)
                    {
                        MaxLoadLength = 11;
                    }
                    else
                    {
                        MaxLoadLength = 8;
                    }

                    Logger.DebugAsync("Unit switch processed successfully");
                }
            }
            catch (Exception ex)
            {
                // A failure is logged and not rethrown. Any values converted before the failing
                // line keep their new numbers, and the ones after it keep the old ones.
                Logger.ErrorAsync("Error processing unit switch", ex, new Dictionary<string, object>
                {
                    ["UnitSwitch"] = UnitSwitch
                });
            }
        }

        //Method to reload the methods when the language change button is pressed
        public void OnLanguageReload(bool isLang)
        {
            try
            {
                Logger.DebugAsync("Processing language reload", new Dictionary<string, object>
                {
                    ["IsLanguageChange"] = isLang,
                    ["SelectedDesignPreset"] = Globals.Default.SelectedDesignPreset
                });

                // Only the cast-in-place presets reload. The flag is copied from the message, so a
                // false message stores false and changes nothing else.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2016 || Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2018)
                {
                    // While isLangChange is true, the list setters called by LoadValues look up
                    // the previously selected Value in the rebuilt lists. The selection setters
                    // also skip their 3D-store writes, and the load-state setter skips its
                    // cascade.
                    isLangChange = isLang;
                    if (isLangChange)
                    {
                        // LoadValues rebuilds every option list, so each item is recreated after
                        // the language change. The selected items are then matched back by Value.
                        LoadValues();

                        // The help-text properties read LocalizedText on every get and have no
                        // backing field. Raising PropertyChanged is therefore enough for bindings
                        // to fetch the text in the new language.
                        RaisePropertyChanged("HelpResultantLoadWizardButton");
                        RaisePropertyChanged("HelpResultantLoadCombinationSet");
                        RaisePropertyChanged("HelpResultantLoadAxial");
                        RaisePropertyChanged("HelpResultantLoadAppliedMoment");
                        RaisePropertyChanged("HelpResultantLoadingFactorSeismicDesign");
                        RaisePropertyChanged("HelpResultantLoadingFactorSeismicCondition_N");
                        RaisePropertyChanged("HelpResultantLoadingFactorSeismicCondition_V");
                        RaisePropertyChanged("HelpResultantLoadingFactorReversal");
                        RaisePropertyChanged("HelpResultantLoadingFactorSustained");
                        RaisePropertyChanged("HelpResultantLoadingFactorShortTerm");
                        RaisePropertyChanged("HelpResultantLoadingFactorTorqued");
                        RaisePropertyChanged("HelpResultantLoadingFactorExposure");
                        RaisePropertyChanged("HelpResultantLoadingFactorCoverBase");
                        RaisePropertyChanged("HelpResultantLoadingFactorCoverEdge");
                        RaisePropertyChanged("TrilinearTooltip");

                        // Copying each backing field and assigning it back reruns its setter. That
                        // repeats validation for the moments, load reversals and sustained load,
                        // refreshing both the error dictionary and the warning messages, while the
                        // stored numbers stay the same.
                        var momentZ = _momentZAxis;
                        MomentZAxis = momentZ;
                        var momentX = _momentXAxis;
                        MomentXAxis = momentX;
                        var momentY = _momentYAxis;
                        MomentYAxis = momentY;
                        var LoadervseX = _loadReversalX;
                        LoadReversalX = LoadervseX;
                        var LoadReverseY = _loadReversalY;
                        LoadReversalY = LoadReverseY;
                        var SustanedLoad = _sustainedLoadN;
                        SustainedLoadN = SustanedLoad;

                        // Reset before leaving, so later user edits again write to the 3D store
                        // and run the load-state cascade.
                        isLangChange = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error processing language reload", ex, new Dictionary<string, object>
                {
                    ["IsLanguageChange"] = isLang
                });
            }
        }

        /// <summary>
        /// Takes support reactions from an FEA run. N is copied into the Z force and Vx and Vy into
        /// the X and Y forces; unlike the other handlers it does not check the design preset,
        /// though each setter checks it before touching the business object.
        /// </summary>
        private void onFEALayInputValues(Support obj)
        {
            try
            {
                // A null message throws while this dictionary is built. The error ends in the
                // catch below and leaves all three forces unchanged.
                Logger.DebugAsync("FEA layout input values received", new Dictionary<string, object>
                {
                    ["N"] = obj.N,
                    ["Vx"] = obj.Vx,
                    ["Vy"] = obj.Vy
                });

                ForceZAxis = obj.N;
                ForceXAxis = obj.Vx;
                ForceYAxis = obj.Vy;
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error processing FEA layout input values", ex);
            }
        }

        /// <summary>
        /// Handles a MomentForces message by re-applying the three moments to their own properties.
        /// This reruns rounding, validation and the business-object update, and does nothing
        /// outside the cast-in-place presets.
        /// </summary>
        private void OnMomentValidationRequestReceived(DALRONO.TORMEREX.BusinessLogic.Messages.MomentValidtionMessage obj)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2016 || Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2018)
            {
                try
                {
                    // CanCalculate is held false while the three moments are reassigned and is set
                    // back to true afterwards.
                    RectangularSlab.Instance._rectangularSlabBusinessObject.CanCalculate = false;
                    // Only a message whose _validateFieldName equals Const_Moment_Validate
                    // reassigns the moments. Any other name just toggles CanCalculate off and on.
                    if (obj._validateFieldName == Constants.Const_Moment_Validate)
                    {
                        MomentZAxis = _momentZAxis;
                        MomentYAxis = _momentYAxis;
                        MomentXAxis = _momentXAxis;
                    }
                    RectangularSlab.Instance._rectangularSlabBusinessObject.CanCalculate = true;
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error while validating Moment Data", ex, new Dictionary<string, object>
                    {
                        ["ValidateFieldName"] = obj._validateFieldName,
                        ["MomentZAxis"] = _momentZAxis,
                        ["MomentYAxis"] = _momentYAxis,
                        ["MomentXAxis"] = _momentXAxis
                    });
                }
            }
        }

        #region Methods

        /// <summary>
        /// Applies the factored loads returned by the load wizard, in this order: the six force and
        /// moment components, a readable combination label, the layout callbacks and a slab
        /// recalculation.
        /// </summary>
        private void OnLoadWizardLoadValuesReceived(LoadWizardModel LoadValues)
        {
            // Returns before making any change under presets other than the two cast-in-place
            // ones.
            if (Globals.Default.SelectedDesignPreset != DesignPresets.Cast_in_place_2016 && Globals.Default.SelectedDesignPreset != DesignPresets.Cast_in_place_2018)
            {
                return;
            }

            try
            {
                Logger.DebugAsync("Processing load wizard values", new Dictionary<string, object>
                {
                    ["Nuz"] = LoadValues.Nuz,
                    ["Vux"] = LoadValues.Vux,
                    ["Vuy"] = LoadValues.Vuy
                });

                // CanCalculate stays false while the six components are assigned one by one. It is
                // set to true only after the combination label has been built.
                RectangularSlab.Instance._rectangularSlabBusinessObject.CanCalculate = false;
                ForceZAxis = LoadValues.Nuz;
                ForceXAxis = LoadValues.Vux;
                ForceYAxis = LoadValues.Vuy;
                MomentZAxis = LoadValues.Muz;
                MomentXAxis = LoadValues.Mux;
                MomentYAxis = LoadValues.Muy;

                //Update Combination set label

                if (LoadValues.LoadDefinition.Contains("|"))
                {
                    try
                    {
                        // LoadDefinition is read as pipe-separated code,factor pairs. Each
                        // recognised code with a non-zero factor is appended as factor(code)
                        // followed by ' +', except E, which gets no plus. Example:
                        // 'D,1.2|L,1.6|E,0' builds 'U =1.2(D) +1.6(L) +', and E is skipped because
                        // its factor is zero.
                        var LoadComponents = LoadValues.LoadDefinition.Split('|');
                        StringBuilder str = new StringBuilder();
                        str.Append("U" + " =");
                        string FinalString = string.Empty;
                        LoadWizardComponentLoadsModel Components = new LoadWizardComponentLoadsModel();

                        foreach (var itemMt in LoadComponents)
                        {
                            var item = itemMt.Split(',');
                            switch (item[0])
                            {
                                case "D":
                                    if (Convert.ToDouble(item[1]) != 0)
                                        str.Append(item[1] + "(D) +");
                                    break;

                                case "F":
                                    if (Convert.ToDouble(item[1]) != 0)
                                        str.Append(item[1] + "(F) +");
                                    break;

                                case "T":
                                    if (Convert.ToDouble(item[1]) != 0)
                                        str.Append(item[1] + "(T) +");
                                    break;

                                case "L":
                                    if (Convert.ToDouble(item[1]) != 0)
                                        str.Append(item[1] + "(L) +");
                                    break;

                                case "H":
                                    if (Convert.ToDouble(item[1]) != 0)
                                        str.Append(item[1] + "(H) +");
                                    break;

                                case "Lr":
                                    if (Convert.ToDouble(item[1]) != 0)
                                        str.Append(item[1] + "(Lr) +");
                                    break;

                                case "S":
                                    if (Convert.ToDouble(item[1]) != 0)
                                        str.Append(item[1] + "(S) +");
                                    break;

                                case "R":
                                    if (Convert.ToDouble(item[1]) != 0)
                                        str.Append(item[1] + "(R) +");
                                    break;

                                case "W":
                                    if (Convert.ToDouble(item[1]) != 0)
                                        str.Append(item[1] + "(W) +");
                                    break;

                                case "LXC":
                                    if (Convert.ToDouble(item[1]) != 0)
                                        str.Append(item[1] + "(LXC) +");
                                    break;

                                case "C":
                                    if (Convert.ToDouble(item[1]) != 0)
                                        str.Append(item[1] + "(C) +");
                                    break;

                                case "C7":
                                    if (Convert.ToDouble(item[1]) != 0)
                                        str.Append(item[1] + "(C7) +");
                                    break;

                                // E is the only code appended without ' +'. A label whose last
                                // non-zero term is E therefore ends without a plus and needs no
                                // trimming.
                                case "E":
                                    if (Convert.ToDouble(item[1]) != 0)
                                        str.Append(item[1] + "(E)");
                                    break;
                            }
                        }
                        FinalString = str.ToString();
                        // Drops the last character when the label ends with a plus. Continuing the
                        // example, 'U =1.2(D) +1.6(L) +' becomes 'U =1.2(D) +1.6(L) ' and keeps
                        // its trailing space.
                        if (FinalString.EndsWith("+"))
                        {
                            FinalString = FinalString.Substring(0, str.Length - 1);
                        }
                        CombinationSet = FinalString;
                    }
                    catch (Exception Ex)
                    {
                        // Any parsing failure shows the definition text unformatted instead of a
                        // partial label.
                        CombinationSet = LoadValues.LoadDefinition;
                    }
                }
                else
                {
                    // A definition without a pipe is shown exactly as received.
                    CombinationSet = LoadValues.LoadDefinition;
                }

                // CanCalculate is restored first. Then OnSourceUpdate(User_Wizard_Callback)
                // forwards all six components to CBP_Layout, and only after that is the slab
                // recalculated.
                RectangularSlab.Instance._rectangularSlabBusinessObject.CanCalculate = true;
                OnSourceUpdate(CBPProperties.User_Wizard_Callback);

                //Calculate intermediate results
                RectangularSlab.Instance.CalculateRectangularSlab();

                Logger.DebugAsync("Load wizard values processed successfully");
            }
            catch (Exception ex)
            {
                // Errors from the outer steps, including the layout callbacks and the
                // recalculation, are logged here and not rethrown.
                Logger.ErrorAsync("Error processing load wizard values", ex, new Dictionary<string, object>
                {
                    ["LoadDefinition"] = LoadValues.LoadDefinition
                });
            }
        }

        /// <summary>
        /// Routes one named layout input to the matching force or moment property.
        /// _cBP_LayoutInputName is compared with each of the six constants in turn, so a name
        /// matching none of them changes nothing.
        /// </summary>
        private void OnCBPLayoutMessageReceived(CBP_LayoutInput _objCBPLayoutValues)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2016 || Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2018)
            {
                if (_objCBPLayoutValues._cBP_LayoutInputName == Constants.Const_ForceXAxis)
                {
                    ForceXAxis = _objCBPLayoutValues._cBP_LayoutInputValue;
                    // When isCallBackRequired is set, the value is also written to _valuesTo3D and
                    // the matching axis callback goes to OnSourceUpdate. OnSourceUpdate's default
                    // branch forwards that callback to CBP_Layout.OnVauesReceived; the five blocks
                    // below follow the same pattern.
                    if (_objCBPLayoutValues.isCallBackRequired)
                    {
                        CBP_Layout.Instance._valuesTo3D.ForceXAxis = ForceXAxis;
                        OnSourceUpdate(CBPProperties.ForceXAxis_Callback);
                    }
                }
                if (_objCBPLayoutValues._cBP_LayoutInputName == Constants.Const_ForceYAxis)
                {
                    ForceYAxis = _objCBPLayoutValues._cBP_LayoutInputValue;
                    if (_objCBPLayoutValues.isCallBackRequired)
                    {
                        CBP_Layout.Instance._valuesTo3D.ForceYAxis = ForceYAxis;
                        OnSourceUpdate(CBPProperties.ForceYAxis_Callback);
                    }
                }
                if (_objCBPLayoutValues._cBP_LayoutInputName == Constants.Const_ForceZAxis)
                {
                    ForceZAxis = _objCBPLayoutValues._cBP_LayoutInputValue;
                    if (_objCBPLayoutValues.isCallBackRequired)
                    {
                        CBP_Layout.Instance._valuesTo3D.ForceZAxis = ForceZAxis;
                        OnSourceUpdate(CBPProperties.ForceZAxis_Callback);
                    }
                }
                if (_objCBPLayoutValues._cBP_LayoutInputName == Constants.Const_MomentXAxis)
                {
                    MomentXAxis = _objCBPLayoutValues._cBP_LayoutInputValue;
                    if (_objCBPLayoutValues.isCallBackRequired)
                    {
                        CBP_Layout.Instance._valuesTo3D.MomentXAxis = MomentXAxis;
                        OnSourceUpdate(CBPProperties.MomentXAxis_Callback);
                    }
                }
                if (_objCBPLayoutValues._cBP_LayoutInputName == Constants.Const_MomentYAxis)
                {
                    MomentYAxis = _objCBPLayoutValues._cBP_LayoutInputValue;
                    if (_objCBPLayoutValues.isCallBackRequired)
                    {
                        CBP_Layout.Instance._valuesTo3D.MomentYAxis = MomentYAxis;
                        OnSourceUpdate(CBPProperties.MomentYAxis_Callback);
                    }
                }
                if (_objCBPLayoutValues._cBP_LayoutInputName == Constants.Const_MomentZAxis)
                {
                    MomentZAxis = _objCBPLayoutValues._cBP_LayoutInputValue;
                    if (_objCBPLayoutValues.isCallBackRequired)
                    {
                        CBP_Layout.Instance._valuesTo3D.MomentZAxis = MomentZAxis;
                        OnSourceUpdate(CBPProperties.MomentZAxis_Callback);
                    }
                }
            }
        }

        /// <summary>
        /// Enables the sustained-load and short-term inputs only for an anchor whose AnchorGroupId
        /// is 2. A null anchor or any other group disables both, and other presets leave them as
        /// they are.
        /// </summary>
        private void OnSelectedAnchorForCBPReceived(AnchorFamily obj)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2016 || Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2018)
            {
                if (obj != null && obj.AnchorGroupId == 2)
                {
                    IsSustainedLoadNEnable = true;
                    IsShorttermLoadingEnable = true;
                }
                else
                {
                    IsSustainedLoadNEnable = false;
                    IsShorttermLoadingEnable = false;
                }
            }
        }

        #endregion Methods

        #region Properties

        public int DefaultIndex
        {
            get;
            set;
        }

        /// <summary>
        /// Replacing the list raises PropertyChanged every time, even when the same instance is
        /// assigned again.
        /// </summary>
        public ObservableCollection<LoadCombination> LoadCombinations
        {
            get
            {
                return _loadCombitions;
            }

            set
            {
                if (value != _loadCombitions)
                {
                    _loadCombitions = value;
                }

                if (isLangChange && _loadCombitions != null)
                {
                    // During a language reload the previous selection is looked up by Value in the
                    // new list, falling back to Value 1 when nothing was selected. Example: a
                    // selection with Value 3 before the reload selects the new item with Value 3.
                    // FirstOrDefault yields null when no item matches.
                    SelectedLoadcombination = _loadCombitions.Where(a => a.Value == (SelectedLoadcombination != null ? SelectedLoadcombination.Value : 1)).Select(a => a).FirstOrDefault();
                }

                RaisePropertyChanged(nameof(LoadCombinations));
            }
        }

        /// <summary>
        /// Follows the same re-selection rule as LoadCombinations, applied to the working-life
        /// list, which exists only for design method 38.
        /// </summary>
        public ObservableCollection<WorkingLife> AnchorWorkingLife
        {
            get
            {
                return _anchorWorkingLife;
            }

            set
            {
                if (value != _anchorWorkingLife)
                {
                    _anchorWorkingLife = value;
                }

                if (isLangChange && _anchorWorkingLife != null)
                {
                    SelectedWorkingLife = _anchorWorkingLife.Where(a => a.Value == (SelectedWorkingLife != null ? SelectedWorkingLife.Value : 1)).Select(a => a).FirstOrDefault();
                }

                RaisePropertyChanged(nameof(AnchorWorkingLife));
            }
        }

        /// <summary>
        /// Stores the selection and forwards it to the business object under the cast-in-place
        /// presets, then always raises PropertyChanged. Unlike SelectedLoadcombination, it never
        /// writes to the 3D store.
        /// </summary>
        public WorkingLife SelectedWorkingLife
        {
            get
            {
                return _selectedWorkingLife;
            }

            set
            {
                if (value != _selectedWorkingLife)
                {
                    _selectedWorkingLife = value;
                }

                try
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2016 || Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2018)
                    {
                        RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedWorkingLife = value;
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error setting SelectedWorkingLife property", ex, new Dictionary<string, object>
                    {
                        ["AttemptedValue"] = value?.ToString(),
                        ["CurrentValue"] = _selectedWorkingLife?.ToString()
                    });
                }
                RaisePropertyChanged(nameof(SelectedWorkingLife));
            }
        }

        private LoadCombination _selectedLoadcombination;

        /// <summary>
        /// Holds the load combination that OnOpenButtonClick passes to popUpLoadWizard when the
        /// wizard opens.
        /// </summary>
        public LoadCombination SelectedLoadcombination
        {
            get
            {
                return _selectedLoadcombination;
            }

            set
            {
                if (value != _selectedLoadcombination)
                {
                    _selectedLoadcombination = value;
                }

                //To retain the values into 3d view
                if (!isLangChange)
                {
                    // Skipped during a language reload, so the 3D store keeps the selection it
                    // held before the lists were rebuilt.
                    CBP_Layout.Instance._valuesTo3D.SelectedLoadcombination = value;
                }

                try
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2016 || Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2018)
                    {
                        RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedLoadcombination = value;
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error setting SelectedLoadcombination property", ex, new Dictionary<string, object>
                    {
                        ["AttemptedValue"] = value?.ToString(),
                        ["CurrentValue"] = _selectedLoadcombination?.ToString()
                    });
                }

                RaisePropertyChanged(nameof(SelectedLoadcombination));
            }
        }

        private bool _isResultsinASD;

        /// <summary>
        /// Writes the flag to the 3D store on every assignment, then forwards it to the business
        /// object under the cast-in-place presets.
        /// </summary>
        public bool IsResultsinASD
        {
            get
            {
                return _isResultsinASD;
            }

            set
            {
                if (value != _isResultsinASD)
                {
                    _isResultsinASD = value;
                }

                CBP_Layout.Instance._valuesTo3D.IsResultsinASD = value;
                try
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2016 || Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2018)
                    {
                        RectangularSlab.Instance._rectangularSlabBusinessObject.IsResultsinASD = value;
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error setting IsResultsinASD property", ex, new Dictionary<string, object>
                    {
                        ["AttemptedValue"] = value,
                        ["CurrentValue"] = _isResultsinASD
                    });
                }
                RaisePropertyChanged(nameof(IsResultsinASD));
            }
        }

        private double _forceZAxis;

        /// <summary>
        /// Each force setter follows the same order: backing field when changed, 3D store, business
        /// object under the two presets, then PropertyChanged. ForceZAxis raises PropertyChanged in
        /// a finally block, so the notification is sent even if the logging call in the catch
        /// throws.
        /// </summary>
        public double ForceZAxis
        {
            get
            {
                return _forceZAxis;
            }

            set
            {
                if (value != _forceZAxis)
                {
                    _forceZAxis = value;
                }

                // The 3D store is written on every assignment, including ones that repeat the
                // current value. This write sits outside the try block, so an exception here
                // reaches the caller.
                CBP_Layout.Instance._valuesTo3D.ForceZAxis = value;
                try
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2016 || Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2018)
                    {
                        RectangularSlab.Instance._rectangularSlabBusinessObject.ForceZAxis = value;
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error setting ForceZAxis property", ex, new Dictionary<string, object>
                    {
                        ["AttemptedValue"] = value,
                        ["CurrentValue"] = _forceZAxis
                    });
                }
                finally
                {
                    RaisePropertyChanged(nameof(ForceZAxis));
                }
            }
        }

        private double _forceXAxis;

        /// <summary>
        /// Same steps as ForceZAxis, with PropertyChanged raised after the try/catch instead of in
        /// a finally block.
        /// </summary>
        public double ForceXAxis
        {
            get
            {
                return _forceXAxis;
            }

            set
            {
                if (value != _forceXAxis)
                {
                    _forceXAxis = value;
                }

                CBP_Layout.Instance._valuesTo3D.ForceXAxis = value;
                try
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2016 || Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2018)
                    {
                        RectangularSlab.Instance._rectangularSlabBusinessObject.ForceXAxis = value;
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error setting ForceXAxis property", ex, new Dictionary<string, object>
                    {
                        ["AttemptedValue"] = value,
                        ["CurrentValue"] = _forceXAxis
                    });
                }
                RaisePropertyChanged(nameof(ForceXAxis));
            }
        }

        private double _forceYAxis;

        /// <summary>
        /// Same steps as ForceXAxis for the Y component. SetDefaultValues starts it at 3500 and the
        /// FEA handler copies Vy into it.
        /// </summary>
        public double ForceYAxis
        {
            get
            {
                return _forceYAxis;
            }

            set
            {
                if (value != _forceYAxis)
                {
                    _forceYAxis = value;
                }

                CBP_Layout.Instance._valuesTo3D.ForceYAxis = value;
                try
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2016 || Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2018)
                    {
                        RectangularSlab.Instance._rectangularSlabBusinessObject.ForceYAxis = value;
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error setting ForceYAxis property", ex, new Dictionary<string, object>
                    {
                        ["AttemptedValue"] = value,
                        ["CurrentValue"] = _forceYAxis
                    });
                }
                RaisePropertyChanged(nameof(ForceYAxis));
            }
        }

        private double _momentZAxis;

        /// <summary>
        /// Moment setters round a changed value to 7 decimal places before storing it. The rounded
        /// value is what goes to the 3D store, the validator and the business object. Example:
        /// 12.345678949 is stored as 12.3456789. Math.Round's default midpoint rule rounds halves
        /// to the even digit.
        /// </summary>
        public double MomentZAxis
        {
            get
            {
                return _momentZAxis;
            }

            set
            {
                if (value != _momentZAxis)
                {
                    value = Math.Round(value, 7);
                    _momentZAxis = value;
                }

                CBP_Layout.Instance._valuesTo3D.MomentZAxis = value;
                try
                {
                    #region Alerts

                    // The Result from ValidateMomentZ carries an error list, stored under the
                    // property name for GetErrors. It also carries a key, parameters and a value,
                    // which are forwarded as a RandomErrorMessage through
                    // SendWarningsAndErrorMessages.
                    var errormessages = Validations.RectangularSlabValidations.ValidateMomentZ(value);
                    _PropertyErrors["MomentZAxis"] = errormessages.Result.ErrorMessages;
                    // ErrorsChanged makes WPF binding call GetErrors for MomentZAxis again, so the
                    // field's error state follows the latest validation.
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("MomentZAxis"));
                    DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(errormessages.Result.Key, errormessages.Result.Errorparamters, errormessages.Result.Value));

                    #endregion Alerts

                    if (Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2016 || Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2018)
                    {
                        RectangularSlab.Instance._rectangularSlabBusinessObject.MomentZAxis = value;
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error setting MomentZAxis property", ex, new Dictionary<string, object>
                    {
                        ["AttemptedValue"] = value,
                        ["CurrentValue"] = _momentZAxis
                    });
                }
                RaisePropertyChanged(nameof(MomentZAxis));
            }
        }

        private double _momentXAxis;

        /// <summary>
        /// Same rounding, validation and forwarding steps as MomentZAxis, using ValidateMomentX and
        /// the MomentXAxis error key.
        /// </summary>
        public double MomentXAxis
        {
            get
            {
                return _momentXAxis;
            }

            set
            {
                if (value != _momentXAxis)
                {
                    value = Math.Round(value, 7);
                    _momentXAxis = value;
                }

                CBP_Layout.Instance._valuesTo3D.MomentXAxis = value;
                try
                {
                    #region Alerts

                    var errormessages = Validations.RectangularSlabValidations.ValidateMomentX(value);
                    _PropertyErrors["MomentXAxis"] = errormessages.Result.ErrorMessages;
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("MomentXAxis"));
                    DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(errormessages.Result.Key, errormessages.Result.Errorparamters, errormessages.Result.Value));

                    #endregion Alerts

                    if (Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2016 || Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2018)
                    {
                        RectangularSlab.Instance._rectangularSlabBusinessObject.MomentXAxis = value;
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error setting MomentXAxis property", ex, new Dictionary<string, object>
                    {
                        ["AttemptedValue"] = value,
                        ["CurrentValue"] = _momentXAxis
                    });
                }

                RaisePropertyChanged(nameof(MomentXAxis));
            }
        }

        private double _momentYAxis;

        /// <summary>
        /// Same rounding, validation and forwarding steps as MomentZAxis, using ValidateMomentY and
        /// the MomentYAxis error key.
        /// </summary>
        public double MomentYAxis
        {
            get
            {
                return _momentYAxis;
            }

            set
            {
                if (value != _momentYAxis)
                {
                    value = Math.Round(value, 7);
                    _momentYAxis = value;
                }

                CBP_Layout.Instance._valuesTo3D.MomentYAxis = value;
                try
                {
                    #region Alerts

                    var errormessages = Validations.RectangularSlabValidations.ValidateMomentY(value);
                    _PropertyErrors["MomentYAxis"] = errormessages.Result.ErrorMessages;
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("MomentYAxis"));
                    DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(errormessages.Result.Key, errormessages.Result.Errorparamters, errormessages.Result.Value));

                    #endregion Alerts
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2016 || Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2018)
                    {
                        RectangularSlab.Instance._rectangularSlabBusinessObject.MomentYAxis = value;
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error setting MomentYAxis property", ex, new Dictionary<string, object>
                    {
                        ["AttemptedValue"] = value,
                        ["CurrentValue"] = _momentYAxis
                    });
                }
                RaisePropertyChanged(nameof(MomentYAxis));
            }
        }

        private string _combinationSet;

        /// <summary>
        /// A null value leaves the backing field unchanged but is still written to the 3D store and
        /// the business object. PropertyChanged is raised in every case.
        /// </summary>
        public string CombinationSet
        {
            get
            {
                return _combinationSet;
            }

            set
            {
                if (value != _combinationSet && value != null)
                {
                    _combinationSet = value;
                }

                CBP_Layout.Instance._valuesTo3D.CombinationSet = value;
                try
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2016 || Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2018)
                    {
                        RectangularSlab.Instance._rectangularSlabBusinessObject.CombinationSet = value;
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error setting CombinationSet property", ex, new Dictionary<string, object>
                    {
                        ["AttemptedValue"] = value,
                        ["CurrentValue"] = _combinationSet
                    });
                }
                RaisePropertyChanged(nameof(CombinationSet));
            }
        }

        private ObservableCollection<LoadState> _loadStates;

        /// <summary>
        /// Uses the same language-reload re-selection as the other lists. Here it goes through
        /// SelectedLoadState, so the coercion for methods 4 and 57 applies to the restored item.
        /// </summary>
        public ObservableCollection<LoadState> LoadStates
        {
            get
            {
                return _loadStates;
            }

            set
            {
                if (value != _loadStates)
                {
                    _loadStates = value;
                }

                if (isLangChange && _loadStates != null)
                {
                    SelectedLoadState = _loadStates.Where(a => a.Value == (SelectedLoadState != null ? SelectedLoadState.Value : 1)).Select(a => a).FirstOrDefault();
                }

                RaisePropertyChanged(nameof(LoadStates));
            }
        }

        private LoadState _selectedLoadState;

        /// <summary>
        /// The load state drives most other inputs. It is coerced per design method, and outside a
        /// language reload it recomputes the seismic selectors, displacement and load reversals,
        /// may reset CLOmega, and broadcasts the result.
        /// </summary>
        public LoadState SelectedLoadState
        {
            get
            {
                return _selectedLoadState;
            }

            set
            {
                // For design methods 4 and 57 the selection is coerced. Values 2, 4, 6 and 8
                // collapse to the item with Value 2, and anything else, including null, becomes
                // the item with Value 1. This needs _loadStates to be filled, which LoadValues
                // does in the constructor; other methods store the value as given.
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    if (value != null && (value.Value == 2 || value.Value == 4 || value.Value == 6 || value.Value == 8))
                    {
                        _selectedLoadState = _loadStates.Where(a => a.Value == 2).Select(a => a).FirstOrDefault();
                    }
                    else
                    {
                        _selectedLoadState = _loadStates.Where(a => a.Value == 1).Select(a => a).FirstOrDefault();
                    }
                }
                else
                {
                    _selectedLoadState = value;
                }

                // The change is raised before the dependent fields are adjusted, so the view sees
                // the new state first.
                RaisePropertyChanged(nameof(SelectedLoadState));

                //To retain the values into 3d view
                if (!isLangChange)
                {
                    // Outside a language reload, the value passed in goes to the 3D store. The two
                    // switches below read the stored _selectedLoadState.
                    CBP_Layout.Instance._valuesTo3D.SelectedLoadState = value;

                    // States 2, 3, 4, 5, 6 and 8 replace a CLOmega equal to
                    // LocalizedText.UserDefined. The replacement is the CLOmega from the load
                    // wizard view model, resolved through ServiceLocator and converted to a
                    // string.
                    switch (Convert.ToInt32(_selectedLoadState.Value))
                    {
                        case 2:
                        case 4:
                        case 6:
                        case 8:
                        case 3:
                        case 5:
                            {
                                if (Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2016 || Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2018)
                                {
                                    if ((RectangularSlab.Instance._rectangularSlabBusinessObject.CLOmega == LocalizedText.UserDefined))
                                    {
                                        popUpLoadWizardViewModel obj = ServiceLocator.GetRequiredService<popUpLoadWizardViewModel>();
                                        RectangularSlab.Instance._rectangularSlabBusinessObject.CLOmega = obj.CLOmega.ToString();
                                    }
                                }
                                break;
                            }
                    }

                    // States 2, 4, 6 and 8 enable both seismic selectors and pick defaults by
                    // design method: 1 gives N 5 and V 4, 2 gives 10 and 8, 4 gives 14 and 11, 40
                    // gives 26 and 16, and 57 gives 30 and 19. Other methods keep the current
                    // seismic selections. Example: method 4 with state 6 is first coerced to 2,
                    // then gets N 14 and V 11.
                    switch (Convert.ToInt32(_selectedLoadState.Value))
                    {
                        case 2:
                        case 4:
                        case 6:
                        case 8:
                            {
                                IsSeismicConditionNEnable = true;
                                IsSeismicConditionVEnable = true;
                                if (Globals.Default.SelectedDesignMethod.Value == 1)
                                {
                                    SelectedSeismicConditionN = SeismicConditionsN.FirstOrDefault(t => t.Value == 5);
                                    SelectedSeismicConditionV = SeismicConditionsV.FirstOrDefault(t => t.Value == 4);
                                }
                                else if (Globals.Default.SelectedDesignMethod.Value == 2)
                                {
                                    SelectedSeismicConditionN = SeismicConditionsN.FirstOrDefault(t => t.Value == 10);
                                    SelectedSeismicConditionV = SeismicConditionsV.FirstOrDefault(t => t.Value == 8);
                                }
                                else if (Globals.Default.SelectedDesignMethod.Value == 4)
                                {
                                    SelectedSeismicConditionN = SeismicConditionsN.FirstOrDefault(t => t.Value == 14);
                                    SelectedSeismicConditionV = SeismicConditionsV.FirstOrDefault(t => t.Value == 11);
                                }
                                else if (Globals.Default.SelectedDesignMethod.Value == 40)
                                {
                                    SelectedSeismicConditionN = SeismicConditionsN.FirstOrDefault(t => t.Value == 26);
                                    SelectedSeismicConditionV = SeismicConditionsV.FirstOrDefault(t => t.Value == 16);
                                }
                                else if (Globals.Default.SelectedDesignMethod.Value == 57)
                                {
                                    SelectedSeismicConditionN = SeismicConditionsN.FirstOrDefault(t => t.Value == 30);
                                    SelectedSeismicConditionV = SeismicConditionsV.FirstOrDefault(t => t.Value == 19);
                                }
                                // Each seismic state sets both load reversals to 100. Their
                                // setters forward the value and run the reversal validation.
                                LoadReversalX = 100;
                                LoadReversalY = 100;
                            }
                            break;

                        // State 9 disables the displacement and seismic N inputs. Whether seismic
                        // V is enabled is left unchanged.
                        case 9:
                            {
                                IsDisplacementNEnable = false;
                                IsSeismicConditionNEnable = false;
                                LoadReversalX = 100;
                                LoadReversalY = 100;
                            }
                            break;

                        // State 10 enables displacement N and seismic N, and sets both reversals
                        // to 100 like the seismic states.
                        case 10:
                            {
                                IsDisplacementNEnable = true;
                                IsSeismicConditionNEnable = true;
                                LoadReversalX = 100;
                                LoadReversalY = 100;
                            }
                            break;

                        // Any other state, for example 1, resets both seismic selectors to the
                        // first item of their lists, or null when a list is empty. It also
                        // disables the seismic and displacement inputs and sets both load
                        // reversals to 0.
                        default:
                            {
                                SelectedSeismicConditionN = SeismicConditionsN.FirstOrDefault();
                                SelectedSeismicConditionV = SeismicConditionsV.FirstOrDefault();
                                IsSeismicConditionNEnable = false;
                                IsSeismicConditionVEnable = false;
                                IsDisplacementNEnable = false;
                                LoadReversalX = 0;
                                LoadReversalY = 0;
                            }
                            break;
                    }
                    // Broadcasts the final selection as a LoadStateRectangularSlab message, after
                    // every dependent field has been updated.
                    Messenger.Default.Send(new DALRONO.TORMEREX.BusinessLogic.Messages.LoadStateRectangularSlab() { SelectedLoadState = SelectedLoadState });
                }
                if (Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2016 || Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2018)
                {
                    // The business object receives the value passed in, and receives it even
                    // during a language reload, when the 3D store is skipped.
                    RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedLoadState = value;
                }
            }
        }

        private ObservableCollection<SeismicConditionN> _seismicConditionsN;

        public ObservableCollection<SeismicConditionN> SeismicConditionsN
        {
            get
            {
                return _seismicConditionsN;
            }

            set
            {
                if (value != _seismicConditionsN)
                {
                    _seismicConditionsN = value;
                }

                if (isLangChange && _seismicConditionsN != null)
                {
                    // Restores the seismic N selection by Value after a language reload,
                    // defaulting to Value 1. The result is null when the new list lacks that
                    // Value.
                    SelectedSeismicConditionN = _seismicConditionsN.Where(a => a.Value == (SelectedSeismicConditionN != null ? SelectedSeismicConditionN.Value : 1)).Select(a => a).FirstOrDefault();
                }

                RaisePropertyChanged(nameof(SeismicConditionsN));
            }
        }

        private SeismicConditionN _selectedSeismicConditionN;

        /// <summary>
        /// PropertyChanged is raised before the 3D store and business object are updated, and only
        /// the 3D write is guarded by try/catch.
        /// </summary>
        public SeismicConditionN SelectedSeismicConditionN
        {
            get
            {
                return _selectedSeismicConditionN;
            }

            set
            {
                if (value != _selectedSeismicConditionN)
                {
                    _selectedSeismicConditionN = value;
                }

                RaisePropertyChanged(nameof(SelectedSeismicConditionN));

                //To retain the values into 3d view
                if (!isLangChange)
                {
                    try
                    {
                        CBP_Layout.Instance._valuesTo3D.SelectedSeismicConditionN = value;
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorAsync("Error setting SeismicConditionNSelected property", ex, new Dictionary<string, object>
                        {
                            ["AttemptedValue"] = value?.ToString(),
                            ["CurrentValue"] = _selectedSeismicConditionN?.ToString()
                        });
                    }
                }
                if (Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2016 || Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2018)
                {
                    RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedSeismicConditionN = value;
                }
            }
        }

        private bool _isSeismicConditionNVisible;

        public bool IsSeismicConditionNVisible
        {
            get
            {
                return _isSeismicConditionNVisible;
            }

            set
            {
                if (value != _isSeismicConditionNVisible)
                {
                    _isSeismicConditionNVisible = value;
                }
                RaisePropertyChanged(nameof(IsSeismicConditionNVisible));
            }
        }

        private bool _isSeismicConditionNEnable;

        public bool IsSeismicConditionNEnable
        {
            get
            {
                return _isSeismicConditionNEnable;
            }

            set
            {
                if (value != _isSeismicConditionNEnable)
                {
                    _isSeismicConditionNEnable = value;
                }
                RaisePropertyChanged(nameof(IsSeismicConditionNEnable));
            }
        }

        private ObservableCollection<SeismicConditionV> _seismicConditionsV;

        public ObservableCollection<SeismicConditionV> SeismicConditionsV
        {
            get
            {
                return _seismicConditionsV;
            }

            set
            {
                if (value != _seismicConditionsV)
                {
                    _seismicConditionsV = value;
                }

                if (isLangChange && _seismicConditionsV != null)
                {
                    // Same re-selection rule as the seismic N list, applied to the seismic V
                    // options.
                    SelectedSeismicConditionV = _seismicConditionsV.Where(a => a.Value == (SelectedSeismicConditionV != null ? SelectedSeismicConditionV.Value : 1)).Select(a => a).FirstOrDefault();
                }

                RaisePropertyChanged(nameof(SeismicConditionsV));
            }
        }

        private SeismicConditionV _selectedSeismicConditionV;

        /// <summary>
        /// Same order as SelectedSeismicConditionN: notify, then a guarded 3D-store write outside a
        /// language reload, then the business object under the two presets.
        /// </summary>
        public SeismicConditionV SelectedSeismicConditionV
        {
            get
            {
                return _selectedSeismicConditionV;
            }

            set
            {
                if (value != _selectedSeismicConditionV)
                {
                    _selectedSeismicConditionV = value;
                }

                RaisePropertyChanged(nameof(SelectedSeismicConditionV));
                //To retain the values into 3d view
                if (!isLangChange)
                {
                    try
                    {
                        CBP_Layout.Instance._valuesTo3D.SelectedSeismicConditionV = value;
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorAsync("Error setting SelectedSeismicConditionV property", ex, new Dictionary<string, object>
                        {
                            ["AttemptedValue"] = value?.ToString(),
                            ["CurrentValue"] = _selectedSeismicConditionV?.ToString()
                        });
                    }
                }

                if (Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2016 || Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2018)
                {
                    RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedSeismicConditionV = value;
                }
            }
        }

        private string _isSeismicConditionVVisible;

        /// <summary>
        /// Visibility flags typed as string hold 'Visible' or 'Collapsed', which WPF converts to
        /// Visibility when bound. The constructor sets them from the design method.
        /// </summary>
        public string IsSeismicConditionVVisible
        {
            get
            {
                return _isSeismicConditionVVisible;
            }

            set
            {
                if (value != _isSeismicConditionVVisible)
                {
                    _isSeismicConditionVVisible = value;
                }
                RaisePropertyChanged(nameof(IsSeismicConditionVVisible));
            }
        }

        private bool _isSeismicConditionVEnable;

        public bool IsSeismicConditionVEnable
        {
            get
            {
                return _isSeismicConditionVEnable;
            }

            set
            {
                if (value != _isSeismicConditionVEnable)
                {
                    _isSeismicConditionVEnable = value;
                }
                RaisePropertyChanged(nameof(IsSeismicConditionVEnable));
            }
        }

        private double _loadReversalX;

        /// <summary>
        /// Unlike the moment setters, this one raises PropertyChanged before forwarding and
        /// validating, and its validator comes from CommonValidations. The load-state cascade sets
        /// it to 100 or 0.
        /// </summary>
        public double LoadReversalX
        {
            get
            {
                return _loadReversalX;
            }

            set
            {
                if (value != _loadReversalX)
                {
                    _loadReversalX = value;
                }
                RaisePropertyChanged(nameof(LoadReversalX));
                try
                {
                    CBP_Layout.Instance._valuesTo3D.LoadReversalX = value;
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2016 || Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2018)
                    {
                        RectangularSlab.Instance._rectangularSlabBusinessObject.LoadReversalX = value;
                    }
                    // The validation result feeds both the LoadReversalX error key and the shared
                    // warnings channel, as the moment setters do.
                    var errormessages = BusinessLogic.BusinessLogic.GeneralValidations.CommonValidations.LoadReversalX(value);
                    _PropertyErrors["LoadReversalX"] = errormessages.Result.ErrorMessages;
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("LoadReversalX"));
                    DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(errormessages.Result.Key, errormessages.Result.Errorparamters, errormessages.Result.Value));
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error setting LoadReversalX property", ex, new Dictionary<string, object>
                    {
                        ["AttemptedValue"] = value,
                        ["CurrentValue"] = _loadReversalX
                    });
                }
            }
        }

        private double _loadReversalY;

        /// <summary>
        /// Mirrors LoadReversalX for the Y direction and uses CommonValidations.LoadReversalY,
        /// stored under the LoadReversalY key.
        /// </summary>
        public double LoadReversalY
        {
            get
            {
                return _loadReversalY;
            }

            set
            {
                if (value != _loadReversalY)
                {
                    _loadReversalY = value;
                }
                RaisePropertyChanged(nameof(LoadReversalY));
                try
                {
                    CBP_Layout.Instance._valuesTo3D.LoadReversalY = value;
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2016 || Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2018)
                    {
                        RectangularSlab.Instance._rectangularSlabBusinessObject.LoadReversalY = value;
                    }
                    var errormessages = BusinessLogic.BusinessLogic.GeneralValidations.CommonValidations.LoadReversalY(value);
                    _PropertyErrors["LoadReversalY"] = errormessages.Result.ErrorMessages;
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("LoadReversalY"));
                    DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(errormessages.Result.Key, errormessages.Result.Errorparamters, errormessages.Result.Value));
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error setting LoadReversalY property", ex, new Dictionary<string, object>
                    {
                        ["AttemptedValue"] = value,
                        ["CurrentValue"] = _loadReversalY
                    });
                }
            }
        }

        private double _sustainedLoadN;

        /// <summary>
        /// Forwarded to the 3D store and business object first, then validated by
        /// RectangularSlabValidations.SustainedLoadN. The result feeds GetErrors and the warnings
        /// channel.
        /// </summary>
        public double SustainedLoadN
        {
            get
            {
                return _sustainedLoadN;
            }

            set
            {
                if (value != _sustainedLoadN)
                {
                    _sustainedLoadN = value;
                }
                RaisePropertyChanged(nameof(SustainedLoadN));
                try
                {
                    CBP_Layout.Instance._valuesTo3D.SustainedLoadN = value;
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2016 || Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2018)
                    {
                        RectangularSlab.Instance._rectangularSlabBusinessObject.SustainedLoadN = value;
                    }
                    var errormessages = Validations.RectangularSlabValidations.SustainedLoadN(value);
                    _PropertyErrors["SustainedLoadN"] = errormessages.Result.ErrorMessages;
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("SustainedLoadN"));
                    DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(errormessages.Result.Key, errormessages.Result.Errorparamters, errormessages.Result.Value));
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error setting SustainedLoadN property", ex, new Dictionary<string, object>
                    {
                        ["AttemptedValue"] = value,
                        ["CurrentValue"] = _sustainedLoadN
                    });
                }
            }
        }

        private string _isSustainedLoadNVisible;

        public string IsSustainedLoadNVisible
        {
            get
            {
                return _isSustainedLoadNVisible;
            }

            set
            {
                if (value != _isSustainedLoadNVisible)
                {
                    _isSustainedLoadNVisible = value;
                }
                RaisePropertyChanged(nameof(IsSustainedLoadNVisible));
            }
        }

        /// <summary>
        /// Set once in the constructor through its private setter without raising PropertyChanged,
        /// so bindings only see the value present when they first read it.
        /// </summary>
        public string IsAlphaSusVisible { get; private set; }

        private bool _isSustainedLoadNEnable;

        /// <summary>
        /// LoadValues turns it on outside a language reload, and OnSelectedAnchorForCBPReceived
        /// switches it according to the anchor group.
        /// </summary>
        public bool IsSustainedLoadNEnable
        {
            get
            {
                return _isSustainedLoadNEnable;
            }

            set
            {
                if (value != _isSustainedLoadNEnable)
                {
                    _isSustainedLoadNEnable = value;
                }
                RaisePropertyChanged(nameof(IsSustainedLoadNEnable));
            }
        }

        private bool _isShorttermLoading;

        /// <summary>
        /// Raises PropertyChanged first, then writes the 3D store and, under the two presets, the
        /// business object. No validation runs for this flag.
        /// </summary>
        public bool IsShorttermLoading
        {
            get
            {
                return _isShorttermLoading;
            }

            set
            {
                if (value != _isShorttermLoading)
                {
                    _isShorttermLoading = value;
                }

                RaisePropertyChanged(nameof(IsShorttermLoading));
                try
                {
                    CBP_Layout.Instance._valuesTo3D.IsShorttermLoading = value;
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2016 || Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2018)
                    {
                        RectangularSlab.Instance._rectangularSlabBusinessObject.IsShorttermLoading = value;
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error setting IsShorttermLoading property", ex, new Dictionary<string, object>
                    {
                        ["AttemptedValue"] = value,
                        ["CurrentValue"] = _isShorttermLoading
                    });
                }
            }
        }

        private string _isShorttermLoadingVisible;

        public string IsShorttermLoadingVisible
        {
            get
            {
                return _isShorttermLoadingVisible;
            }

            set
            {
                if (value != _isShorttermLoadingVisible)
                {
                    _isShorttermLoadingVisible = value;
                }
                RaisePropertyChanged(nameof(IsShorttermLoadingVisible));
            }
        }

        private bool _isShorttermLoadingEnable;

        /// <summary>
        /// Toggled together with IsSustainedLoadNEnable by both LoadValues and the anchor handler.
        /// </summary>
        public bool IsShorttermLoadingEnable
        {
            get
            {
                return _isShorttermLoadingEnable;
            }

            set
            {
                if (value != _isShorttermLoadingEnable)
                {
                    _isShorttermLoadingEnable = value;
                }
                RaisePropertyChanged(nameof(IsShorttermLoadingEnable));
            }
        }

        private bool _isCoverEdgeVisible;

        public bool IsCoverEdgeVisible
        {
            get
            {
                return _isCoverEdgeVisible;
            }

            set
            {
                if (value != _isCoverEdgeVisible)
                {
                    _isCoverEdgeVisible = value;
                }
                RaisePropertyChanged(nameof(IsCoverEdgeVisible));
            }
        }

        private bool _isCoverEdgeEnable;

        public bool IsCoverEdgeEnable
        {
            get
            {
                return _isCoverEdgeEnable;
            }

            set
            {
                if (value != _isCoverEdgeEnable)
                {
                    _isCoverEdgeEnable = value;
                }
                RaisePropertyChanged(nameof(IsCoverEdgeEnable));
            }
        }

        private string _isDesignLoadsEnable;

        /// <summary>
        /// Holds 'Collapsed' for design methods 3 and 38 and 'Visible' for every other method.
        /// </summary>
        public string IsDesignLoadsVisible
        {
            get
            {
                return _isDesignLoadsEnable;
            }

            set
            {
                if (value != _isDesignLoadsEnable)
                {
                    _isDesignLoadsEnable = value;
                }
                RaisePropertyChanged(nameof(IsDesignLoadsVisible));
            }
        }

        private string _isTorquedanchorEnable;

        public string IsTorquedanchorVisible
        {
            get
            {
                return _isTorquedanchorEnable;
            }

            set
            {
                if (value != _isTorquedanchorEnable)
                {
                    _isTorquedanchorEnable = value;
                }
                RaisePropertyChanged(nameof(IsTorquedanchorVisible));
            }
        }

        private string _isBaseconditionEnable;

        public string IsBaseconditionVisible
        {
            get
            {
                return _isBaseconditionEnable;
            }

            set
            {
                if (value != _isBaseconditionEnable)
                {
                    _isBaseconditionEnable = value;
                }
                RaisePropertyChanged("    IsBaseconditionVisible");
            }
        }

        private string _isCoverbaseEnable;

        public string IsCoverbaseVisible
        {
            get
            {
                return _isCoverbaseEnable;
            }

            set
            {
                if (value != _isCoverbaseEnable)
                {
                    _isCoverbaseEnable = value;
                }
                RaisePropertyChanged("    IsCoverbaseVisible");
            }
        }

        private bool _isDisplacementNEnable;

        /// <summary>
        /// Driven by the load state: state 10 enables it, while state 9 and the default branch
        /// disable it. The seismic states leave it as it was.
        /// </summary>
        public bool IsDisplacementNEnable
        {
            get
            {
                return _isDisplacementNEnable;
            }

            set
            {
                if (value != _isDisplacementNEnable)
                {
                    _isDisplacementNEnable = value;
                }
                RaisePropertyChanged(nameof(IsDisplacementNEnable));
            }
        }

        private string _isDisplacementVVisible;

        public string IsDisplacementVVisible
        {
            get
            {
                return _isDisplacementVVisible;
            }

            set
            {
                if (value != _isDisplacementVVisible)
                {
                    _isDisplacementVVisible = value;
                }
                RaisePropertyChanged(nameof(IsDisplacementVVisible));
            }
        }

        private string _isDisplacementNVisible;

        public string IsDisplacementNVisible
        {
            get
            {
                return _isDisplacementNVisible;
            }

            set
            {
                if (value != _isDisplacementNVisible)
                {
                    _isDisplacementNVisible = value;
                }
                RaisePropertyChanged(nameof(IsDisplacementVVisible));
            }
        }

        private string _isFilledHolesVisible;

        public string IsFilledHolesVisible
        {
            get
            {
                return _isFilledHolesVisible;
            }

            set
            {
                if (value != _isFilledHolesVisible)
                {
                    _isFilledHolesVisible = value;
                }
                RaisePropertyChanged(nameof(IsFilledHolesVisible));
            }
        }

        /// <summary>
        /// Set once in the constructor through its private setter, with no change notification,
        /// like IsAlphaSusVisible.
        /// </summary>
        public string IsPercentageVisible { get; private set; }

        private double _displacementN;

        /// <summary>
        /// Forwarded to the business object only under the 2016 preset, not 2018. LoadSwitch
        /// reassigns it to itself to repeat that forward after a unit change.
        /// </summary>
        public double DisplacementN
        {
            get
            {
                return _displacementN;
            }

            set
            {
                if (value != _displacementN)
                {
                    _displacementN = value;
                }

                RaisePropertyChanged(nameof(DisplacementN));
                if (Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2016)
                {
                    RectangularSlab.Instance._rectangularSlabBusinessObject.DisplacementN = value;
                }
            }
        }

        private double _displacementV;

        /// <summary>
        /// Same 2016-only forwarding as DisplacementN. It is visible only for design methods 3 and
        /// 38.
        /// </summary>
        public double DisplacementV
        {
            get
            {
                return _displacementV;
            }

            set
            {
                if (value != _displacementV)
                {
                    _displacementV = value;
                }

                RaisePropertyChanged(nameof(DisplacementV));
                if (Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2016)
                {
                    RectangularSlab.Instance._rectangularSlabBusinessObject.DisplacementV = value;
                }
            }
        }

        private bool _isFilledHoles;

        /// <summary>
        /// Also forwarded only under the 2016 preset. Its input is visible only for design methods
        /// 3 and 38.
        /// </summary>
        public bool IsFilledHoles
        {
            get
            {
                return _isFilledHoles;
            }

            set
            {
                if (value != _isFilledHoles)
                {
                    _isFilledHoles = value;
                }

                RaisePropertyChanged(nameof(IsFilledHoles));
                if (Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2016)
                {
                    RectangularSlab.Instance._rectangularSlabBusinessObject.IsFilledHoles = value;
                }
            }
        }

        /// <summary>
        /// Starts as true, so the interaction option is on until the view sets it otherwise.
        /// </summary>
        private bool _isTrilinear = true;

        /// <summary>
        /// Also raises TrilinearTooltip and maps to the business object's IsTrilinearInteraction.
        /// OnSourceUpdate recalculates the slab for the IsTrilinearInteraction case.
        /// </summary>
        public bool IsTrilinear
        {
            get
            {
                return _isTrilinear;
            }

            set
            {
                if (value != _isTrilinear)
                {
                    _isTrilinear = value;
                }

                RaisePropertyChanged(nameof(IsTrilinear));
                RaisePropertyChanged("TrilinearTooltip");
                if (Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2016 || Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2018)
                {
                    RectangularSlab.Instance._rectangularSlabBusinessObject.IsTrilinearInteraction = value;
                }
            }
        }

        private string _isHelpHoverTextVisible;

        public string IsHelpHoverTextVisible
        {
            get
            {
                return _isHelpHoverTextVisible;
            }

            set
            {
                if (value != _isHelpHoverTextVisible)
                {
                    _isHelpHoverTextVisible = value;
                }

                RaisePropertyChanged(nameof(IsHelpHoverTextVisible));
            }
        }

        private Visibility _isWorkingLife;

        /// <summary>
        /// A real Visibility value rather than a string. It is Visible only for design method 38,
        /// matching the working-life list that LoadValues loads only for that method.
        /// </summary>
        public Visibility IsWorkingLife
        {
            get
            {
                return _isWorkingLife;
            }

            set
            {
                if (value != _isWorkingLife)
                {
                    _isWorkingLife = value;
                }

                RaisePropertyChanged(nameof(IsWorkingLife));
            }
        }

        private int maxLoadLength;

        /// <summary>
        /// Set from ToCurrentDesignUnit by the constructor and by LoadSwitch: 11 when the unit is
        /// 1, otherwise 8.
        /// </summary>
        public int MaxLoadLength
        {
            get { return maxLoadLength; }
            set
            {
                if (value != maxLoadLength)
                {
                    maxLoadLength = value;
                }

                RaisePropertyChanged(nameof(MaxLoadLength));
            }
        }

        #region HelpText

        /// <summary>
        /// Each help text is read from LocalizedText on every get, with no stored copy.
        /// OnLanguageReload raises PropertyChanged for these names to refresh them.
        /// </summary>
        public string HelpResultantLoadWizardButton
        {
            get { return (LocalizedText.HelpResultantLoadWizardButton); }
        }

        public string HelpResultantLoadCombinationSet
        {
            get { return (LocalizedText.HelpResultantLoadCombinationSet); }
        }

        public string HelpResultantLoadAxial
        {
            get { return (LocalizedText.HelpResultantLoadAxial); }
        }

        public string HelpResultantLoadAppliedMoment
        {
            get { return (LocalizedText.HelpResultantLoadAppliedMoment); }
        }

        public string HelpResultantLoadingFactorSeismicDesign
        {
            get { return (LocalizedText.HelpResultantLoadingFactorSeismicDesign); }
        }

        public string HelpResultantLoadingFactorSeismicCondition_N
        {
            get { return (LocalizedText.HelpResultantLoadingFactorSeismicCondition_N); }
        }

        public string HelpResultantLoadingFactorSeismicCondition_V
        {
            get { return (LocalizedText.HelpResultantLoadingFactorSeismicCondition_V); }
        }

        public string HelpResultantLoadingFactorReversal
        {
            get { return (LocalizedText.HelpResultantLoadingFactorReversal); }
        }

        public string HelpResultantLoadingFactorSustained
        {
            get { return (LocalizedText.HelpResultantLoadingFactorSustained); }
        }

        public string HelpResultantLoadingFactorShortTerm
        {
            get { return (LocalizedText.HelpResultantLoadingFactorShortTerm); }
        }

        /// <summary>
        /// Joins the interaction yes and no messages with a blank line between them. It is
        /// re-raised whenever IsTrilinear changes and on a language reload.
        /// </summary>
        public string TrilinearTooltip
        {
            get { return (LocalizedText.InteractionYesMessage + "\n\n" + LocalizedText.InteractionNoMessage); }
        }

        public string HelpResultantLoadingFactorExposure
        {
            get { return (LocalizedText.HelpResultantLoadingFactorExposure); }
        }
        #endregion
        #endregion Properties

        #region Constructor

        /// <summary>
        /// Order matters: commands and option lists must exist before the visibility flags and
        /// message handlers are set. LoadValues runs while isLangChange is still false, so the
        /// sustained and short-term inputs start enabled.
        /// </summary>
        public userControlRectangularslabActionsViewModel(IApplicationLogger logger) : base(logger)
        {
            try
            {
                InitializeCommands();
                LoadValues();
                // Design methods 3 and 38 show the displacement, filled-hole and alpha inputs.
                // They hide design loads, seismic V, short-term loading, percentage, sustained
                // load and help hover text, and every other method shows the reverse set.
                if (Globals.Default.SelectedDesignMethod.Value == 3 || Globals.Default.SelectedDesignMethod.Value == 38)
                {
                    IsWorkingLife = Globals.Default.SelectedDesignMethod.Value == 38 ? Visibility.Visible : Visibility.Collapsed;
                    IsDesignLoadsVisible = "Collapsed";
                    IsSeismicConditionVVisible = "Collapsed";
                    IsShorttermLoadingVisible = "Collapsed";
                    IsDisplacementVVisible = "Visible";
                    IsDisplacementNVisible = "Visible";
                    IsFilledHolesVisible = "Visible";
                    IsPercentageVisible = "Collapsed";
                    IsSustainedLoadNVisible = "Collapsed";
                    IsAlphaSusVisible = "Visible";
                    IsHelpHoverTextVisible = "Collapsed";
                }
                else
                {
                    IsWorkingLife = Visibility.Collapsed;
                    IsDesignLoadsVisible = "Visible";
                    IsSeismicConditionVVisible = "Visible";
                    IsShorttermLoadingVisible = "Visible";
                    IsDisplacementVVisible = "Collapsed";
                    IsDisplacementNVisible = "Collapsed";
                    IsFilledHolesVisible = "Collapsed";
                    IsPercentageVisible = "Visible";
                    IsSustainedLoadNVisible = "Visible";
                    IsAlphaSusVisible = "Collapsed";
                    IsHelpHoverTextVisible = "Visible";
                }

                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    MaxLoadLength = 11;
                }
                else
                {
                    MaxLoadLength = 8;
                }

                // Each messenger key is unregistered just before this instance registers on it.
                // The keys cover wizard results, layout inputs, the selected anchor, moment
                // validation, language change, FEA loads and unit switches.
                Messenger.Default.Unregister("LoadWizardLoadValues");
                Messenger.Default.Register<LoadWizardModel>("LoadWizardLoadValues", OnLoadWizardLoadValuesReceived);
                Messenger.Default.Unregister("CBP_LayoutValues");
                Messenger.Default.Register<CBP_LayoutInput>("CBP_LayoutValues", OnCBPLayoutMessageReceived);
                Messenger.Default.Unregister("userControlRectangularslabActionsViewModelSelectedAnchor", "SelectedAnchorForCBPInstallationConditions");
                Messenger.Default.Register<AnchorFamily>("userControlRectangularslabActionsViewModelSelectedAnchor", OnSelectedAnchorForCBPReceived, "SelectedAnchorForCBPInstallationConditions");
                Messenger.Default.Unregister("MomentForces");
                Messenger.Default.Register<DALRONO.TORMEREX.BusinessLogic.Messages.MomentValidtionMessage>("MomentForces", OnMomentValidationRequestReceived);
                Messenger.Default.Unregister("ChangeLanguageCBPLoads", "OnLanguageChange");
                Messenger.Default.Register<bool>("ChangeLanguageCBPLoads", OnLanguageReload, "OnLanguageChange");
                Messenger.Default.Unregister("FEA_LoadValues", "OnFEALoadComplete");
                Messenger.Default.Register<Support>("FEA_LoadValues", onFEALayInputValues);
                Messenger.Default.Unregister("UnitSwitch", "LoadSwitch");
                Messenger.Default.Register<bool>("UnitSwitch", LoadSwitch, "LoadSwitch");

                Logger.DebugAsync("userControlRectangularslabActionsViewModel initialization complete");
            }
            catch (Exception ex)
            {
                // A failure anywhere stops the remaining setup, including any registrations not
                // yet made, and is only logged.
                Logger.ErrorAsync("Error initializing userControlRectangularslabActionsViewModel", ex, new Dictionary<string, object>
                {
                    ["DesignMethod"] = Globals.Default.SelectedDesignMethod?.Value,
                    ["DesignPreset"] = Globals.Default.SelectedDesignPreset
                });
            }
        }

        /// <summary>
        /// Rebuilds the option lists from the current design method. It runs from the constructor
        /// and from OnLanguageReload, where isLangChange makes each list setter restore the old
        /// selection by Value.
        /// </summary>
        private void LoadValues()
        {
            try
            {
                Logger.DebugAsync("Loading values for userControlRectangularslabActionsViewModel", new Dictionary<string, object>
                {
                    ["DesignMethod"] = Globals.Default.SelectedDesignMethod?.Value,
                    ["DesignPreset"] = Globals.Default.SelectedDesignPreset
                });

                // A null SelectedDesignMethod makes this line throw; the catch below logs the
                // error and no list after it is rebuilt.
                LoadCombinations = LoadCombination.GetLoadCombinations(Globals.Default.SelectedDesignMethod.Value);
                SeismicConditionsN = SeismicConditionN.GetSeismicConditionsN(Globals.Default.SelectedDesignMethod.Value);
                SeismicConditionsV = SeismicConditionV.GetSeismicConditionsV(Globals.Default.SelectedDesignMethod.Value);
                LoadStates = LoadState.GetLoadStates();
                // Under the 2016 preset with a method other than 3 or 38, the combination label
                // starts as UserDefinedLoad.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2016 && Globals.Default.SelectedDesignMethod.Value != 3 && Globals.Default.SelectedDesignMethod.Value != 38)
                {
                    CombinationSet = LocalizedText.UserDefinedLoad;
                }
                if ((Globals.Default.SelectedDesignPreset == DesignPresets.Cast_in_place_2018 || (Globals.Default.SelectedDesignMethod.Value != 3 || Globals.Default.SelectedDesignMethod.Value != 38)))
                {
                    CombinationSet = LocalizedText.UserDefined;
                }
                // Working-life options are loaded only for method 38. For other methods
                // AnchorWorkingLife keeps whatever it held before.
                if (Globals.Default.SelectedDesignMethod.Value == 38)
                {
                    AnchorWorkingLife = WorkingLife.GetWorkingLife();
                }
                // During a language reload these flags stay as the anchor handler last set them.
                if (!isLangChange)
                {
                    IsSustainedLoadNEnable = true;
                    IsShorttermLoadingEnable = true;
                }

                Logger.DebugAsync("Values loaded successfully");
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error loading values", ex);
            }
        }

        /// <summary>
        /// Assigns a starting set of loads through the property setters, so each value is forwarded
        /// and validated as if the user had entered it. Seismic defaults are chosen only for
        /// methods 1, 2 and 40.
        /// </summary>
        private void SetDefaultValues()
        {
            try
            {
                ForceZAxis = 9500;
                ForceXAxis = 0;
                ForceYAxis = 3500;
                MomentZAxis = 0;
                // Setting load state 1 runs the default branch of the cascade, which zeroes both
                // load reversals before the later lines set them back to 100.
                SelectedLoadState = LoadStates.FirstOrDefault(t => t.Value == 1);
                if (Globals.Default.SelectedDesignMethod.Value == 1)
                {
                    SelectedSeismicConditionN = SeismicConditionsN.FirstOrDefault(t => t.Value == 3);
                    SelectedSeismicConditionV = SeismicConditionsV.FirstOrDefault(t => t.Value == 3);
                }
                else if (Globals.Default.SelectedDesignMethod.Value == 2)
                {
                    SelectedSeismicConditionN = SeismicConditionsN.FirstOrDefault(t => t.Value == 7);
                    SelectedSeismicConditionV = SeismicConditionsV.FirstOrDefault(t => t.Value == 8);
                }
                else if (Globals.Default.SelectedDesignMethod.Value == 40)
                {
                    SelectedSeismicConditionN = SeismicConditionsN.FirstOrDefault(t => t.Value == 25);
                    SelectedSeismicConditionV = SeismicConditionsV.FirstOrDefault(t => t.Value == 16);
                }
                LoadReversalX = 100;
                LoadReversalY = 100;
                SustainedLoadN = 0;
                IsShorttermLoading = false;
                // Any exception ends the method quietly, leaving the values assigned before it in
                // place.
                SelectedLoadcombination = LoadCombinations.FirstOrDefault(t => t.Value == 1);
            }
            catch
            {
                // Ignored (as this is method is not mandatory, exception handle not required)
            }
        }

        #endregion Constructor

        #region Commands

        /// <summary>
        /// Command properties bound by the view. InitializeCommands assigns each of them once, from
        /// the constructor.
        /// </summary>
        public ICommand OnSourceUpdated { get; set; }

        public ICommand LoadedCommand { get; set; }

        public ICommand KeyUp { get; set; }

        public ICommand OpenButtonCommand { get; set; }

        /// <summary>
        /// Method to initialize the commands
        /// </summary>
        private void InitializeCommands()
        {
            // LoadedCommand and KeyUp point to handlers with empty bodies. Every CanExecute method
            // in this class returns true, so all four commands are always enabled.
            LoadedCommand = new CustomCommand(OnUserControlLoaded, CanUserControlLoadedExecute);
            KeyUp = new CustomCommand(OnTextBoxKeyUp, CanOnTextBoxKeyUpExecute);
            //This Command is assigned to Open Click button Command Property
            OpenButtonCommand = new CustomCommand(OnOpenButtonClick, CanOpen);
            // Lets the view report which CBPProperties value changed after a binding update, using
            // the same dispatch that the wizard and layout handlers call directly.
            OnSourceUpdated = new CustomCommand(OnSourceUpdate, CanSourceUpdateExecute);
        }

        /// <summary>
        /// Determines whether the source update command can execute.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns><c>true</c> if the source update can execute; otherwise, <c>false</c>.</returns>
        private bool CanSourceUpdateExecute(object obj)
        {
            return true;
        }

        /// <summary>
        /// This method is used to update the values in 2D and 3D visuals, when source is updated.
        /// </summary>
        /// <param name="obj">Formula type.</param>
        private void OnSourceUpdate(object obj)
        {
            try
            {
                // The argument must be a CBPProperties value. Anything else fails this cast, and
                // the error is only logged.
                var dataProvider = (CBPProperties)obj;
                Logger.DebugAsync("Updating source values", new Dictionary<string, object>
                {
                    ["PropertyType"] = dataProvider.ToString()
                });

                switch (dataProvider)
                {
                    // A wizard result forwards all six callbacks to CBP_Layout in a fixed order:
                    // Z, X and Y forces, then Z, X and Y moments.
                    case CBPProperties.User_Wizard_Callback:
                        CBP_Layout.Instance.OnVauesReceived(CBPProperties.ForceZAxis_Callback);
                        CBP_Layout.Instance.OnVauesReceived(CBPProperties.ForceXAxis_Callback);
                        CBP_Layout.Instance.OnVauesReceived(CBPProperties.ForceYAxis_Callback);
                        CBP_Layout.Instance.OnVauesReceived(CBPProperties.MomentZAxis_Callback);
                        CBP_Layout.Instance.OnVauesReceived(CBPProperties.MomentXAxis_Callback);
                        CBP_Layout.Instance.OnVauesReceived(CBPProperties.MomentYAxis_Callback);
                        break;

                    // Reversal, sustained-load and short-term changes go through
                    // TriggerHminCminSminCalculation. It broadcasts
                    // ChangesTriggeredForCastInPlaceBolts before recalculating.
                    case CBPProperties.LoadReversalX:
                        TriggerHminCminSminCalculation();
                        break;

                    case CBPProperties.LoadReversalY:

                        TriggerHminCminSminCalculation();
                        break;

                    case CBPProperties.SustainedLoadN:
                        TriggerHminCminSminCalculation();
                        break;

                    case CBPProperties.IsShorttermLoading:

                        TriggerHminCminSminCalculation();
                        break;

                    case CBPProperties.SelectedLoadState:
                        //To calculate the Cover Edge/Base/ Hmin/ Cmin/ Smin
                        RectangularSlab.Instance.CalculateRectangularSlab();
                        break;

                    // Selection, working-life, cover and breakout changes recalculate the slab
                    // directly, without that broadcast.
                    case CBPProperties.SelectedSeismicConditionN:
                        RectangularSlab.Instance.CalculateRectangularSlab();
                        break;

                    case CBPProperties.SelectedSeismicConditionV:
                        //To calculate the Cover Edge/Base/ Hmin/ Cmin/ Smin
                        RectangularSlab.Instance.CalculateRectangularSlab();
                        break;

                    case CBPProperties.IsTrilinearInteraction:
                        //To calculate the Cover Edge/Base/ Hmin/ Cmin/ Smin
                        RectangularSlab.Instance.CalculateRectangularSlab();
                        break;

                    case CBPProperties.SelectedWorkingLife:
                        RectangularSlab.Instance.CalculateRectangularSlab();
                        break;

                    case CBPProperties.CoverBase:
                        RectangularSlab.Instance.CalculateRectangularSlab();
                        break;

                    case CBPProperties.CoverEdge:
                        RectangularSlab.Instance.CalculateRectangularSlab();
                        break;

                    case CBPProperties.PhiNConcBreakout:
                        RectangularSlab.Instance.CalculateRectangularSlab();
                        break;

                    // Every other property, including the six axis callbacks sent by
                    // OnCBPLayoutMessageReceived, is handed to CBP_Layout unchanged.
                    default:
                        CBP_Layout.Instance.OnVauesReceived(dataProvider);
                        break;
                }

                Logger.DebugAsync("Source update completed", new Dictionary<string, object>
                {
                    ["PropertyType"] = dataProvider.ToString()
                });
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error updating source values", ex, new Dictionary<string, object>
                {
                    ["PropertyType"] = obj?.ToString()
                });
            }
        }

        /// <summary>
        /// Triggers the Hmin, Cmin, Smin calculation.
        /// </summary>
        private void TriggerHminCminSminCalculation()
        {
            try
            {
                Logger.DebugAsync("Triggering HminCminSmin calculation");

                // The broadcast is sent before the recalculation, so any listeners the messenger
                // calls synchronously run first.
                Messenger.Default.Send(true, "ChangesTriggeredForCastInPlaceBolts");
                RectangularSlab.Instance.CalculateRectangularSlab();

                Logger.DebugAsync("HminCminSmin calculation completed");
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error triggering HminCminSmin calculation", ex);
            }
        }

        /// <summary>
        /// Determines whether this instance [can OpenClick click] the specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns><c>true</c> if this instance [can OpenClick click] the specified object; otherwise, <c>false</c>.</returns>
        private bool CanOpen(object obj)
        {
            return true;
        }

        /// <summary>
        /// Event handler for open click Command
        /// </summary>
        /// <param name="obj"></param>
        private void OnOpenButtonClick(object obj)
        {
            try
            {
                Logger.LogEvent("Load wizard open button clicked");
                Logger.DebugAsync("Opening load wizard", new Dictionary<string, object>
                {
                    ["SelectedLoadCombination"] = SelectedLoadcombination?.Value
                });

                // The window icon path is built from the application folder plus a fixed image
                // path under Images, accepted as either relative or absolute.
                string ApplicationName = Shared.Utilities.GetApplicationFolder();
                // Opens a borderless, non-resizable dialog sized to its content and owned by the
                // main window. Its Top and Left are set from the main window's position, and the
                // wizard receives the current SelectedLoadcombination.
                var w = new Window()
                {
                    Content = new popUpLoadWizard(SelectedLoadcombination),
                    WindowStyle = WindowStyle.None,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner,
                    SizeToContent = SizeToContent.WidthAndHeight,
                    ResizeMode = ResizeMode.NoResize,
                    Owner = Application.Current.MainWindow,
                    Icon = new System.Windows.Media.Imaging.BitmapImage(new Uri(@ApplicationName + "/Images/braterio-icon_fav.png", UriKind.RelativeOrAbsolute)),
                    Title = LocalizedText.LoadWizard,
                    Top = Application.Current.MainWindow.Top + 10,
                    Left = Application.Current.MainWindow.Left + 300
                };
                // ShowDialog blocks until the wizard closes, and this method reads no result from
                // it.
                w.ShowDialog();
                Logger.DebugAsync("Opened dialog box from OpenClick on Rectangular Slab View Model");
            }
            catch (Exception ex)
            {
                // Failures while building or showing the dialog, such as an icon that cannot be
                // loaded, are logged and the panel stays unchanged.
                Logger.ErrorAsync("Error opening load wizard", ex);
            }
        }

        /// <summary>
        /// Event handler for key up textbox (Event on key up)
        /// </summary>
        /// <param name="obj">text box name</param> 
        /// <returns></returns>
        private bool CanOnTextBoxKeyUpExecute(object obj)
        {
            return true;
        }

        private void OnTextBoxKeyUp(object obj)
        {
        }

        /// <summary>
        /// Determines whether this instance [can user control loaded execute] the specified object.
        /// </summary>
        /// <returns><c>true</c> if this instance [can user control loaded execute] the specified object; otherwise, <c>false</c>.</returns>
        private bool CanUserControlLoadedExecute(object obj)
        {
            return true;
        }

        /// <summary>
        /// Executes Logic based on the user control load state
        /// </summary>
        private void OnUserControlLoaded(object obj)
        {
        }

        #endregion Commands

        #region Notify Property Changed

        private void RaisePropertyChanged(string propertyName)
        {
            // Raises PropertyChanged synchronously on the calling thread with the name exactly as
            // given.
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion Notify Property Changed

        #region Property Errors

        /// <summary>
        /// Maps property names to their latest validation messages. Only the three moment setters,
        /// the two load-reversal setters and the sustained-load setter write to it; each overwrites
        /// its own key, and no key is ever removed.
        /// </summary>
        private ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();

        /// <summary>
        /// Like PropertyChanged, starts with an empty handler, so the validating setters can raise
        /// it without a null check.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = (a, b) => { };

        public bool HasErrors
        {
            get
            {
                bool anyErrors = ErrorsPresent();
                // Reading HasErrors also reports to Globals, for the RectangularSlab design
                // condition, whether any list is non-empty.
                Globals.OnErrorsAndWarningsChanged(DesignConditionTypes.RectangularSlab, anyErrors);
                // The returned value comes from PropertyErrorsPresent, which is true once any key
                // holds a non-null list, even an empty one.
                return (PropertyErrorsPresent());
            }
        }

        public System.Collections.IEnumerable GetErrors(string propertyName)
        {
            //  if data with property name exits return.
            //    hence the UI will receive a notification and can access the field value.
            if (_PropertyErrors.ContainsKey(propertyName))
            {
                // Returns the stored list for the property. It returns null when the property has
                // never been validated, and WPF binding treats null as no errors.
                return _PropertyErrors[propertyName];
            }
            return null;
        }

        /// <summary>
        /// Returns true if any error is present in Error Dictionary.
        /// </summary>
        /// <returns>True if error is present.</returns>
        private bool ErrorsPresent()
        {
            bool value = false;
            // Stops at the first list that is non-null and has at least one message; an empty
            // dictionary gives false.
            foreach (var errors in _PropertyErrors.Values)
            {
                if (errors != null && errors.Count > 0)
                {
                    value = true;
                    break;
                }
            }
            return value;
        }

        /// <summary>
        /// Returns true if any propery errors is present in Error Dictionary.
        /// </summary>
        /// <returns>True if error present.</returns>
        private bool PropertyErrorsPresent()
        {
            bool value = false;
            // Checks each key only for a null list; an empty list still counts as present here.
            foreach (var key in _PropertyErrors.Keys)
            {
                if (_PropertyErrors[key] != null)
                {
                    value = true;
                    break;
                }
            }
            return value;
        }

        #endregion Property Errors
    }
}
