/*
 * Keeps the CMU wall fixture edge-distance values and their checkboxes consistent with the
 * selected fixture location, fixture type, masonry unit size, masonry structure and design unit.
 * It also passes ledger orientation and fixture thickness to the 3D layout and the CMU wall
 * business object. UpdateEdgeValues fills the YM/YP or XM/XP pair with a half-width or fixed
 * default, leaves X-axis checkbox state to UpdateCXMPdefaultValues, and ends by calling
 * EnforceNoneCyMinusDefault so that method's YM rules win. UpdateEdgeValuesOnUnitSize recomputes
 * only the edge values and leaves checkbox state alone. The property setters store the value,
 * raise PropertyChanged, then write to the business object or validate on a background task. The
 * four edge methods log and swallow exceptions, so assignments made before a failure stay in
 * place.
 */
namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.Construction.CMUWall
{
    using BusinessLogic.BusinessLogic.GeneralValidations;
    using BusinessLogic.BusinessLogic.Masonry.CMUWall;
    using BusinessLogic.Models;
    using BusinessObjects;
    using BusinessObjects.Messages.ErrorMessage;
    using static BusinessObjects.QuantityAttribute;
    using DevExpress.Xpf.Grid;
    using DALRONO.TORMEREX.Shared;
    using DALRONO.TORMEREX.Shared.Utility;
    using DALRONO.TORMEREX.UIPresentation.Base;
    using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using System.Windows;

    public partial class userControlCMUWallConstructionViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        #region --Properties--
        /// <summary>
        /// Applies the YM edge rules for the current location and type, and is called last by
        /// UpdateEdgeValues so its result overrides the defaults set there. Fixture type 1 or 2 at
        /// location 1 or 3 forces a YM value, checks YM and locks it. Location 2 checks and locks
        /// YM without touching its value. Any other combination only re-enables the YM checkbox.
        /// </summary>
        public void EnforceNoneCyMinusDefault()
        {
            try
            {
                // With no fixture location or type selected, every flag below is false, so control
                // falls to the final else and the YM checkbox is enabled.
                bool isYP = SelectedFixtureLocation?.Value == 2;
                bool isYMorXP = SelectedFixtureLocation?.Value == 1 || SelectedFixtureLocation?.Value == 3;
                bool isNone = SelectedFixtureType?.Value == 1 || SelectedFixtureType?.Value == 2;

                // The first branch is tested first, but it can never match location 2, so the isYP
                // check in the else branch is reached only when this branch does not apply.
                if (isNone && isYMorXP)
                {
                    // Set default CYm value if missing or infinity
                    if (string.IsNullOrEmpty(FixtureEdgeYM) || FixtureEdgeYM == Constants.Const_Infinity_Symbol)
                        FixtureEdgeYM = Globals.Default.ToCurrentDesignUnit == 1 ? "20" : "508";

                    // Force checkbox checked and disable toggle
                    if (!IsFixtureEdgeYM)
                        IsFixtureEdgeYM = true;

                    if (IsFixtureEdgeYMEnabled)
                        IsFixtureEdgeYMEnabled = false;
                }
                else
                {
                    // This branch handles location 2 with any fixture type.
                    if (isYP)
                    {
                        // For YP, enforce checked and disable CYm (FixtureEdgeYM)
                        if (!IsFixtureEdgeYM)
                            IsFixtureEdgeYM = true;

                        // The YM text is left as is here, unlike the first branch, which replaces
                        // an empty or infinity value.
                        IsFixtureEdgeYMEnabled = false;
                    }
                    else
                    {
                        // Enable checkbox if no match
                        IsFixtureEdgeYMEnabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // The log call is discarded, not awaited, so the method returns without waiting
                // for the log write.
                _ = Logger.ErrorAsync("Error occurred in EnforceNoneCyMinusDefault():", ex);
            }
        }

        //Hide Ledger
        private void UpdateEdgeValues()
        {
            // Sets default edge values for the selected location. Location 2 fills YM and YP,
            // location 3 fills XM and XP. The value is half the unit width for fixture type 1, or
            // a fixed string chosen by unit-size value 1, 2, 3 or any other value. Location 2 and
            // locations other than 3 then refresh X checkbox state through
            // UpdateCXMPdefaultValues. Every path that does not throw ends in
            // EnforceNoneCyMinusDefault.
            try
            {
                if (SelectedFixtureLocation?.Value == 2)
                {
                    // Setting Default value for CYM,CYP for Y for NONE
                    if (SelectedFixtureType?.Value == 1)
                    {
                        // Only fixture type 1 checks both Y boxes here. For other types the
                        // checkboxes keep their current state, and only the values below change.
                        IsFixtureEdgeYM = IsFixtureEdgeYP = true;
                    }
                    // In design unit 1 the half-width string is used as is. In the other unit it
                    // is passed through uc.Conversion3D with QuantityType.PlateDepth, and the
                    // fixed strings differ.
                    if (Globals.Default.ToCurrentDesignUnit == 1)
                    {
                        if (SelectedMasonryUnitSize?.Value == 1)
                        {
                            // Example: a Width/2 of 3.8125 gives "3.8125", while 2.03125 gives
                            // "2.0312" because Math.Round rounds half to even by default. ToString
                            // formats with the current culture.
                            var conversion = SelectedFixtureType?.Value == 1 ? Convert.ToDouble(Math.Round(((double)(SelectedMasonryUnitSize.Width / 2)), 4)).ToString() : "0.313";

                            // The chained assignment gives YM and YP the same string. The
                            // unit-size branches below differ only in their fixed fallback string.
                            FixtureEdgeYM = FixtureEdgeYP = conversion;
                        }
                        else if (SelectedMasonryUnitSize.Value == 2)
                        {
                            var conversion = SelectedFixtureType?.Value == 1 ? Convert.ToDouble(Math.Round(((double)(SelectedMasonryUnitSize.Width / 2)), 4)).ToString() : "1.313";
                            FixtureEdgeYM = FixtureEdgeYP = conversion;
                        }
                        else if (SelectedMasonryUnitSize.Value == 3)
                        {
                            var conversion = SelectedFixtureType?.Value == 1 ? Convert.ToDouble(Math.Round(((double)(SelectedMasonryUnitSize.Width / 2)), 4)).ToString() : "2.313";

                            FixtureEdgeYM = FixtureEdgeYP = conversion;
                        }
                        else
                        {
                            var conversion = SelectedFixtureType?.Value == 1 ? Convert.ToDouble(Math.Round(((double)(SelectedMasonryUnitSize.Width / 2)), 4)).ToString() : "3.313";
                            FixtureEdgeYM = FixtureEdgeYP = conversion;
                        }
                    }
                    else
                    {
                        if (SelectedMasonryUnitSize?.Value == 1)
                        {
                            // For type 1 the rounded half-width string goes to uc.Conversion3D,
                            // and its return value is stored. Other types get the fixed string
                            // directly, without conversion.
                            var conversion = SelectedFixtureType?.Value == 1 ? uc.Conversion3D(Convert.ToDouble(Math.Round(((double)(SelectedMasonryUnitSize.Width / 2)), 4)).ToString(), QuantityType.PlateDepth) : "7.874";
                            FixtureEdgeYM = FixtureEdgeYP = conversion;
                        }
                        else if (SelectedMasonryUnitSize.Value == 2)
                        {
                            var conversion = SelectedFixtureType?.Value == 1 ? uc.Conversion3D(Convert.ToDouble(Math.Round(((double)(SelectedMasonryUnitSize.Width / 2)), 4)).ToString(), QuantityType.PlateDepth) : "33.274";
                            FixtureEdgeYM = FixtureEdgeYP = conversion;
                        }
                        else if (SelectedMasonryUnitSize.Value == 3)
                        {
                            var conversion = SelectedFixtureType?.Value == 1 ? uc.Conversion3D(Convert.ToDouble(Math.Round(((double)(SelectedMasonryUnitSize.Width / 2)), 4)).ToString(), QuantityType.PlateDepth) : "58.674";
                            FixtureEdgeYM = FixtureEdgeYP = conversion;
                        }
                        else
                        {
                            var conversion = SelectedFixtureType?.Value == 1 ? uc.Conversion3D(Convert.ToDouble(Math.Round(((double)(SelectedMasonryUnitSize.Width / 2)), 4)).ToString(), QuantityType.PlateDepth) : "84.074";
                            FixtureEdgeYM = FixtureEdgeYP = conversion;
                        }
                    }
                    //Setting Default Values for X Axis
                    UpdateCXMPdefaultValues();
                }
                else if (SelectedFixtureLocation?.Value == 3)
                {
                    // Setting Default value for CXM,CXP for X for NONE
                    if (SelectedFixtureType?.Value == 1)
                    {
                        // Same as the Y branch, but for the X pair. After this branch,
                        // UpdateCXMPdefaultValues is not called, so X checkbox state is left as
                        // set here.
                        IsFixtureEdgeXM = IsFixtureEdgeXP = true;
                    }

                    // The unit-size and type selection matches the Y branch exactly. Only the
                    // target properties differ.
                    if (Globals.Default.ToCurrentDesignUnit == 1)
                    {
                        if (SelectedMasonryUnitSize?.Value == 1)
                        {
                            var conversion = SelectedFixtureType?.Value == 1 ? Convert.ToDouble(Math.Round(((double)(SelectedMasonryUnitSize.Width / 2)), 4)).ToString() : "0.313";
                            FixtureEdgeXM = conversion;
                            FixtureEdgeXP = conversion;
                        }
                        else if (SelectedMasonryUnitSize.Value == 2)
                        {
                            var conversion = SelectedFixtureType?.Value == 1 ? Convert.ToDouble(Math.Round(((double)(SelectedMasonryUnitSize.Width / 2)), 4)).ToString() : "1.313";
                            FixtureEdgeXM = conversion;
                            FixtureEdgeXP = conversion;
                        }
                        else if (SelectedMasonryUnitSize.Value == 3)
                        {
                            var conversion = SelectedFixtureType?.Value == 1 ? Convert.ToDouble(Math.Round(((double)(SelectedMasonryUnitSize.Width / 2)), 4)).ToString() : "2.313";
                            FixtureEdgeXM = conversion;
                            FixtureEdgeXP = conversion;
                        }
                        else
                        {
                            var conversion = SelectedFixtureType?.Value == 1 ? Convert.ToDouble(Math.Round(((double)(SelectedMasonryUnitSize.Width / 2)), 4)).ToString() : "3.313";
                            FixtureEdgeXM = conversion;
                            FixtureEdgeXP = conversion;
                        }
                    }
                    else
                    {
                        if (SelectedMasonryUnitSize?.Value == 1)
                        {
                            var conversion = SelectedFixtureType?.Value == 1 ? uc.Conversion3D(Convert.ToDouble(Math.Round(((double)(SelectedMasonryUnitSize.Width / 2)), 4)).ToString(), QuantityType.PlateDepth) : "7.874";

                            FixtureEdgeXM = conversion;
                            FixtureEdgeXP = conversion;
                        }
                        else if (SelectedMasonryUnitSize.Value == 2)
                        {
                            var conversion = SelectedFixtureType?.Value == 1 ? uc.Conversion3D(Convert.ToDouble(Math.Round(((double)(SelectedMasonryUnitSize.Width / 2)), 4)).ToString(), QuantityType.PlateDepth) : "33.274";
                            FixtureEdgeXM = conversion;
                            FixtureEdgeXP = conversion;
                        }
                        else if (SelectedMasonryUnitSize.Value == 3)
                        {
                            var conversion = SelectedFixtureType?.Value == 1 ? uc.Conversion3D(Convert.ToDouble(Math.Round(((double)(SelectedMasonryUnitSize.Width / 2)), 4)).ToString(), QuantityType.PlateDepth) : "58.674";
                            FixtureEdgeXM = conversion;
                            FixtureEdgeXP = conversion;
                        }
                        else
                        {
                            var conversion = SelectedFixtureType?.Value == 1 ? uc.Conversion3D(Convert.ToDouble(Math.Round(((double)(SelectedMasonryUnitSize.Width / 2)), 4)).ToString(), QuantityType.PlateDepth) : "84.074";
                            FixtureEdgeXM = conversion;
                            FixtureEdgeXP = conversion;
                        }
                    }
                }
                // Setting Default Values for X Axis
                else
                {
                    // Locations other than 2 and 3 get no new edge values, only a refresh of X
                    // checkbox and enabled state.
                    UpdateCXMPdefaultValues();
                }
                // Runs after both the Y and X defaults so that its YM check and lock take
                // precedence. For example, location 3 with type 1 also ends with YM checked and
                // disabled.
                EnforceNoneCyMinusDefault();
            }
         
            catch (Exception ex)
            {
                _ = Logger.ErrorAsync("Error occured in UpdateEdgeValues():", ex);
            }
        }
        /// <summary>
        /// Derives X edge checkbox state from the current X values. A value counts as set when it
        /// is neither the infinity symbol nor the default of "8" in design unit 1 or "203.2"
        /// otherwise. Structure values 2 and 3 lock one side checked while StructurevalChanged is
        /// true. Otherwise both sides are enabled, and unset sides are reset to infinity.
        /// </summary>
        private void UpdateCXMPdefaultValues()
        {
            try
            {
                // Both branches that lock a side require StructurevalChanged, so a structure of 2
                // or 3 with the flag false uses the final else branch.
                if (SelectedMasonryStructure?.Value == 2 && StructurevalChanged)
                {
                    IsFixtureEdgeXM = IsFixtureEdgeXPEnabled = true;
                    // Example in design unit 1: FixtureEdgeXP of "8" leaves XP unchecked, and "12"
                    // checks it. XM is forced checked and disabled, while XP stays editable.
                    IsFixtureEdgeXP = FixtureEdgeXP != Constants.Const_Infinity_Symbol && FixtureEdgeXP != (Globals.Default.ToCurrentDesignUnit == 1 ? "8" : "203.2");
                    IsFixtureEdgeXMEnabled = false;
                }
                else if (SelectedMasonryStructure?.Value == 3 && StructurevalChanged)
                {
                    IsFixtureEdgeXP = IsFixtureEdgeXMEnabled = true;
                    // Mirror of the structure-2 case: XP is forced checked and XM is editable. XM
                    // is checked only if its value differs from infinity and the unit default.
                    IsFixtureEdgeXM = FixtureEdgeXM != Constants.Const_Infinity_Symbol && FixtureEdgeXM != (Globals.Default.ToCurrentDesignUnit == 1 ? "8" : "203.2");
                    IsFixtureEdgeXPEnabled = false;
                }
                else
                {
                    // Both sides become editable, and each checkbox follows its own value.
                    IsFixtureEdgeXMEnabled = IsFixtureEdgeXPEnabled = true;

                    IsFixtureEdgeXP = FixtureEdgeXP != Constants.Const_Infinity_Symbol && FixtureEdgeXP != (Globals.Default.ToCurrentDesignUnit == 1 ? "8" : "203.2");
                    IsFixtureEdgeXM = FixtureEdgeXM != Constants.Const_Infinity_Symbol && FixtureEdgeXM != (Globals.Default.ToCurrentDesignUnit == 1 ? "8" : "203.2");

                    // The flags are computed from the old values before these resets. So an XP
                    // equal to the unit default, e.g. "203.2" in the other unit, is unchecked and
                    // then replaced with the infinity symbol.
                    if (!IsFixtureEdgeXP)
                        FixtureEdgeXP = Constants.Const_Infinity_Symbol;

                    if (!IsFixtureEdgeXM)
                        FixtureEdgeXM = Constants.Const_Infinity_Symbol;
                }
            }
            catch (Exception ex)
            {
                _ = Logger.ErrorAsync("Error occured in UpdateCXMPdefaultValues():", ex);
            }
        }

        //Hide Ledger
        private void UpdateEdgeValuesOnUnitSize()
        {
            // Recomputes the edge values after a unit-size change, using the same selection as
            // UpdateEdgeValues. It sets no checkboxes and calls neither UpdateCXMPdefaultValues
            // nor EnforceNoneCyMinusDefault. Locations other than 2 and 3 are left untouched.
            try
            {
                if (SelectedFixtureLocation?.Value == 2)
                {
                    if (Globals.Default.ToCurrentDesignUnit == 1)
                    {
                        if (SelectedMasonryUnitSize?.Value == 1)
                        {
                            var conversion = SelectedFixtureType?.Value == 1 ? Math.Round(Convert.ToDouble(SelectedMasonryUnitSize?.Width / 2), 4).ToString() : "0.313";
                            FixtureEdgeYM = FixtureEdgeYP = conversion;
                        }
                        else if (SelectedMasonryUnitSize?.Value == 2)
                        {
                            var conversion = SelectedFixtureType?.Value == 1 ? Math.Round(Convert.ToDouble(SelectedMasonryUnitSize?.Width / 2), 4).ToString() : "1.313";
                            FixtureEdgeYM = FixtureEdgeYP = conversion;
                        }
                        else if (SelectedMasonryUnitSize?.Value == 3)
                        {
                            var conversion = SelectedFixtureType?.Value == 1 ? Math.Round(Convert.ToDouble(SelectedMasonryUnitSize?.Width / 2), 4).ToString() : "2.313";
                            FixtureEdgeYM = FixtureEdgeYP = conversion;
                        }
                        else
                        {
                            var conversion = SelectedFixtureType?.Value == 1 ? Math.Round(Convert.ToDouble(SelectedMasonryUnitSize?.Width / 2), 4).ToString() : "3.313";
                            FixtureEdgeYM = FixtureEdgeYP = conversion;
                        }
                    }
                    else
                    {
                        if (SelectedMasonryUnitSize?.Value == 1)
                        {
                            // Same unit-dependent path as UpdateEdgeValues: for type 1 the
                            // half-width goes through uc.Conversion3D with PlateDepth. Other types
                            // use the fixed strings.
                            var conversion = SelectedFixtureType?.Value == 1 ? uc.Conversion3D(Math.Round(Convert.ToDouble(SelectedMasonryUnitSize?.Width / 2), 4).ToString(), QuantityType.PlateDepth) : "7.874";
                            FixtureEdgeYM = FixtureEdgeYP = conversion;
                        }
                        else if (SelectedMasonryUnitSize?.Value == 2)
                        {
                            var conversion = SelectedFixtureType?.Value == 1 ? uc.Conversion3D(Math.Round(Convert.ToDouble(SelectedMasonryUnitSize?.Width / 2), 4).ToString(), QuantityType.PlateDepth) : "33.274";
                            FixtureEdgeYM = FixtureEdgeYP = conversion;
                        }
                        else if (SelectedMasonryUnitSize?.Value == 3)
                        {
                            var conversion = SelectedFixtureType?.Value == 1 ? uc.Conversion3D(Math.Round(Convert.ToDouble(SelectedMasonryUnitSize?.Width / 2), 4).ToString(), QuantityType.PlateDepth) : "58.674";
                            FixtureEdgeYM = FixtureEdgeYP = conversion;
                        }
                        else
                        {
                            var conversion = SelectedFixtureType?.Value == 1 ? uc.Conversion3D(Math.Round(Convert.ToDouble(SelectedMasonryUnitSize?.Width / 2), 4).ToString(), QuantityType.PlateDepth) : "84.074";
                            FixtureEdgeYM = FixtureEdgeYP = conversion;
                        }
                    }
                }
                else if (SelectedFixtureLocation?.Value == 3)
                {
                    // The X branch assigns XP and XM in one chained assignment, so both receive
                    // the same string.
                    if (Globals.Default.ToCurrentDesignUnit == 1)
                    {
                        if (SelectedMasonryUnitSize?.Value == 1)
                        {
                            var conversion = SelectedFixtureType?.Value == 1 ? Math.Round(Convert.ToDouble(SelectedMasonryUnitSize?.Width / 2), 4).ToString() : "0.313";
                            FixtureEdgeXP = FixtureEdgeXM = conversion;
                        }
                        else if (SelectedMasonryUnitSize?.Value == 2)
                        {
                            var conversion = SelectedFixtureType?.Value == 1 ? Math.Round(Convert.ToDouble(SelectedMasonryUnitSize?.Width / 2), 4).ToString() : "1.313";
                            FixtureEdgeXP = FixtureEdgeXM = conversion;
                        }
                        else if (SelectedMasonryUnitSize?.Value == 3)
                        {
                            var conversion = SelectedFixtureType?.Value == 1 ? Math.Round(Convert.ToDouble(SelectedMasonryUnitSize?.Width / 2), 4).ToString() : "2.313";
                            FixtureEdgeXP = FixtureEdgeXM = conversion;
                        }
                        else
                        {
                            var conversion = SelectedFixtureType?.Value == 1 ? Math.Round(Convert.ToDouble(SelectedMasonryUnitSize?.Width / 2), 4).ToString() : "3.313";
                            FixtureEdgeXP = FixtureEdgeXM = conversion;
                        }
                    }
                    else
                    {
                        if (SelectedMasonryUnitSize?.Value == 1)
                        {
                            var conversion = SelectedFixtureType?.Value == 1 ? uc.Conversion3D(Math.Round(Convert.ToDouble(SelectedMasonryUnitSize?.Width / 2), 4).ToString(), QuantityType.PlateDepth) : "7.874";
                            FixtureEdgeXP = FixtureEdgeXM = conversion;
                        }
                        else if (SelectedMasonryUnitSize?.Value == 2)
                        {
                            var conversion = SelectedFixtureType?.Value == 1 ? uc.Conversion3D(Math.Round(Convert.ToDouble(SelectedMasonryUnitSize?.Width / 2), 4).ToString(), QuantityType.PlateDepth) : "33.274";
                            FixtureEdgeXP = FixtureEdgeXM = conversion;
                        }
                        else if (SelectedMasonryUnitSize?.Value == 3)
                        {
                            var conversion = SelectedFixtureType?.Value == 1 ? uc.Conversion3D(Math.Round(Convert.ToDouble(SelectedMasonryUnitSize?.Width / 2), 4).ToString(), QuantityType.PlateDepth) : "58.674";
                            FixtureEdgeXP = FixtureEdgeXM = conversion;
                        }
                        else
                        {
                            var conversion = SelectedFixtureType?.Value == 1 ? uc.Conversion3D(Math.Round(Convert.ToDouble(SelectedMasonryUnitSize?.Width / 2), 4).ToString(), QuantityType.PlateDepth) : "84.074";
                            FixtureEdgeXP = FixtureEdgeXM = conversion;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any values assigned before an exception stay set. The error is only logged.
                _ = Logger.ErrorAsync("Error occured in UpdateEdgeValuesOnUnitSize():", ex);
            }
        }
        #endregion

        //Hide Ledger
        #region <<FixtureTop>>
        /// <summary>
        /// Get or Set the Ledger Orientations
        /// </summary>
        public ObservableCollection<FixtureLocation> LedgerOrientations
        {
            get
            {
                return _fixtureOrientation;
            }

            set
            {
                // The comparison is by reference, so assigning a rebuilt list with equal items
                // still replaces the backing field.
                if (value != _fixtureOrientation)
                {
                    _fixtureOrientation = value;
                }
                // On a language change the list is rebuilt, so the selection is matched again by
                // Value. If no item matches, FirstOrDefault sets the selection to null.
                if (isLangChange && _fixtureOrientation != null && _fixtureOrientation.Count > 0 && _selectedFixtureOrientation != null)
                {
                    SelectedLedgerOrientation = _fixtureOrientation.Where(a => a.Value == _selectedFixtureOrientation.Value)
                        .Select(a => a).FirstOrDefault();
                }
                // PropertyChanged is raised on every set, even when the list reference is
                // unchanged.
                RaisePropertyChanged(nameof(LedgerOrientations));
            }
        }
        /// <summary>
        /// Get or Set the selected Ledger Orientation
        /// </summary>
        public FixtureLocation SelectedLedgerOrientation
        {
            get
            {
                return _selectedFixtureOrientation;
            }
            set
            {
                // The backing field is replaced only for a different reference. The notification
                // and forwarding below still run on every set.
                if (value != _selectedFixtureOrientation)
                {
                    _selectedFixtureOrientation = value;
                }
                RaisePropertyChanged(nameof(SelectedLedgerOrientation));
                // During a language change only the view model is updated, so the 3D layout keeps
                // its current orientation. The business-object write below still runs.
                if(!isLangChange)
                    UserControls.Masonry.VisualModel.CMUWall.View.CMUWall_Layout.Instance._valuesTo3D.SelectedLedgerOrientation = value;
                // The business-object write runs on a separate task, so it may finish after the
                // setter returns. The preset check is made when the task runs, not when the setter
                // is called.
                _ = Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // The selection reaches the CMU wall business object only while CMUWall is
                        // the selected design preset.
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.CMUWall)
                            MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLedgerOrientation = value;
                    }
                    catch (Exception ex)
                    {
                        // The exception is caught inside the task and logged, so the task itself
                        // does not fault.
                        _ = Logger.ErrorAsync("Error occured in SelectedLedgerOrientation():", ex);
                    }
                });
            }
        }
        #endregion

        #region <<FixtureThickness>>
        /// <summary>
        /// Get or Set the Masonry fixture thickness with validation range
        /// </summary>
        public double FixtureThickness
        {
            get
            {
                return _fixtureThickness;
            }

            set
            {
                // The field update is skipped when the value is equal. Forwarding, notification
                // and validation below still run for every set.
                if (value != _fixtureThickness)
                {
                    _fixtureThickness = value;
                }
                // The 3D layout receives every thickness, including during a language change,
                // unlike SelectedLedgerOrientation.
                UserControls.Masonry.VisualModel.CMUWall.View.CMUWall_Layout.Instance._valuesTo3D.FixtureThickness = value;
                if (Globals.Default.SelectedDesignPreset == DesignPresets.CMUWall)
                {
                    // The business object is written only when its stored thickness differs, and
                    // only under the CMUWall preset.
                    if (MasonryCMUWall.Instance._CMUWallBusinessObject.FixtureThickness != value)
                    {
                        MasonryCMUWall.Instance._CMUWallBusinessObject.FixtureThickness = value;
                    }
                    var nFixtureThickness = MasonryCMUWall.Instance._CMUWallBusinessObject.Hmin;
                }
                // PropertyChanged is raised synchronously, before validation. Until the task below
                // finishes, the binding sees the new value together with the old errors.
                RaisePropertyChanged(nameof(FixtureThickness));
                // Range validation runs on a background task, so errors for a thickness can appear
                // after the value has been displayed.
                _ = Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // The range check receives the value captured by this setter call, not a
                        // later value of the property.
                        var fixtureThicknessValidResult = CommonValidations.ValidateMasonryFixtureThicknessRange(value);
                        // For fixture type 3 the entry is set to null, which clears any thickness
                        // errors regardless of the range result. Other types store the validator's
                        // error messages.
                        _PropertyErrors[nameof(FixtureThickness)] = SelectedFixtureType?.Value != 3 ? (fixtureThicknessValidResult.Result.ErrorMessages) : null;
                        // Raising ErrorsChanged tells bound controls, through
                        // INotifyDataErrorInfo, to query the errors for FixtureThickness again.
                        ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(FixtureThickness)));
                        // The validator's key, parameters and value are sent as a message even for
                        // fixture type 3, where the errors were cleared above.
                        Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(fixtureThicknessValidResult.Result.Key, fixtureThicknessValidResult.Result.Errorparamters, fixtureThicknessValidResult.Result.Value));
                    }
                    catch (Exception ex)
                    {
                        _ = Logger.ErrorAsync("Error occured in FixtureThickness():", ex);
                    }
                });
            }
        }
        #endregion
    }
}
