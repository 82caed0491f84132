/*
 * Holds the Cy-minus and Cy-plus edge distances of a CMU wall fixture, their on/off toggles, a set
 * of display flags and the help and tooltip texts. Typed edge text first has a leading "0" added
 * before a bare decimal point. It is then kept non-negative and under a per-unit cap, limited by
 * masonry unit size on side-face fixtures, and rounded to four decimals. The result is validated,
 * and its error list is stored for the UI. Every assignment then pushes the value into the shared
 * CMUWall_Layout 3D values and, under the CMU wall preset, into the MasonryCMUWall business
 * object. Turning an edge off stores the infinity symbol, and turning it back on replaces that
 * symbol with a default distance.
 */
#region Imports
using DevExpress.Mvvm;
using DevExpress.Xpf.PdfViewer;
using Microsoft.Extensions.DependencyInjection;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.Validations;
using DALRONO.TORMEREX.BusinessLogic.Models;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Enums;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using static BusinessObjects.QuantityAttribute;
#endregion Imports

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.Construction.CMUWall
{
    public partial class userControlCMUWallConstructionViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        #region Edge-CY-Minus and Edge-CY-Plus Property Definitions
        /// <summary>
        /// Text-backed Cy-minus edge distance. Normalization and validation run only when the text
        /// differs from the stored one. The 3D push, the change notification and the
        /// business-object copy run on every assignment, so setting the same text again still
        /// refreshes those consumers.
        /// </summary>
        public string FixtureEdgeYM
        {
            get { return _fixtureEdgeYM; }
            set
            {
                if (value != _fixtureEdgeYM)
                {
                    // Kept so that a negative entry, or a side-face entry over the unit-size
                    // limit, can fall back to the last accepted text.
                    string prevFixtureEdgeYM = _fixtureEdgeYM;
                    // InPOST-288- Added logic to append 0 before '.' in case of Cm to Inch Conversion
                    value = AppendZero(value);
                    // The infinity symbol skips every numeric check and is stored as it is. It
                    // marks an edge that is switched off.
                    bool inifinity = value == Constants.Const_Infinity_Symbol;
                    // When parsing fails, result is false and parseValue is 0, so the negative and
                    // cap checks are skipped. For side-face fixtures the entry is then rejected
                    // because isValueInMaximumLimit needs result.
                    bool result = double.TryParse(value, out double parseValue);
                    // PBI-2167: Do not set negative values. If the parse succeeds and the parsed value is negative, revert to the previous value for the display
                    if (!inifinity && result && parseValue < 0)
                    {
                        // Example: with "2.5" stored, entering "-3" turns value back into "2.5",
                        // and it is re-parsed so the checks below see 2.5.
                        value = prevFixtureEdgeYM;
                        result = double.TryParse(value, out parseValue);
                    }

                    // PBI-2167: Enforce unit-specific upper bound according to ToCurrentDesignUnit: 150 if US customary(1), 3800 if else. If the parse succeeds and the parsed value exceeds the limit, snap it to the limit and reflect that in the display value.
                    double maxVal = (Globals.Default.ToCurrentDesignUnit == (int)UnitType.US) ? 150 : 3800; if (!inifinity && result && !double.IsInfinity(parseValue) && parseValue > maxVal)
                    {
                        // Values over the cap are replaced by the cap itself. In US customary units an entry
                        // of 200 becomes 150, and otherwise 5000 becomes 3800. The display text
                        // becomes the cap's ToString().
                        parseValue = maxVal;
                        value = parseValue.ToString();
                    }

                    // Only the side-face branch uses this flag. Example: with Masonry_Unit_8 in US
                    // units the limit is 7.625, so an entry of 9 passes the 150 cap but is
                    // rejected here.
                    bool isValueInMaximumLimit = result && parseValue <= GetUnitSizeValue();
                    // A null location compares as not equal, so it is treated like any other
                    // location.
                    bool isSideFace = SelectedFixtureLocation?.Value == (int)FixtureLocationsEnum.SideFace;
                    if (inifinity)
                    {
                        _fixtureEdgeYM = value;
                    }
                    else if (isSideFace)
                    {
                        // Example: "7.123456" within the limit is stored as "7.1235". An entry
                        // over the limit keeps the previous text, re-rounded to four places.
                        _fixtureEdgeYM = isValueInMaximumLimit ?
                            Math.Round(Convert.ToDouble(value), 4).ToString() :
                            Math.Round(Convert.ToDouble(prevFixtureEdgeYM), 4).ToString();
                    }
                    else
                    {
                        // Outside the side face there is no unit-size limit. The value is only
                        // rounded, e.g. "12.345678" becomes "12.3457", and an empty string is kept
                        // so the field can be cleared.
                        _fixtureEdgeYM = value != string.Empty ? Math.Round(Convert.ToDouble(value), 4).ToString() : value;
                    }

                    if (value != null)
                    {
                        // The validation is checked against the stored, already normalized text,
                        // not the raw entry. Reading task.Result waits synchronously for it to
                        // finish.
                        Task<BusinessObjects.Messages.ErrorMessage.RandomErrorMessage> task = MasonryValidations.ValidateEdgeCyMinusEmptyCheck(_fixtureEdgeYM);
                        ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(FixtureEdgeYM)));
                        // For a flexural strap underside fixture the error entry is set to null,
                        // so no error is attached to the field. The message below is still sent.
                        _PropertyErrors[nameof(FixtureEdgeYM)] = SelectedFixtureType?.Value == (int)FixtureTypesEnum.FlexuralStrapUnderside ? null : task.Result.ErrorMessages;
                        Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(task.Result.Key, task.Result.Value));
                        // The validation key is passed with the Cy-minus key set so that the other
                        // Cy-minus edge messages can be cleared in favour of the current one.
                        ClearOtherEdgeMessages(task.Result.Key, EdgeCyMinusMessageKeys);
                    }
                }
                // The 3D model receives a number rather than text: a parseable distance, or
                // positive infinity for the off state as the helper's name indicates.
                CMUWall_Layout.Instance._valuesTo3D.FixtureEdgeYM = Utilities.GetDoubleValueOrPositiveInfinity(_fixtureEdgeYM);
                RaisePropertyChanged(nameof(FixtureEdgeYM));
                try
                {
                    // RSA: PBI-1416, PBI-840: RSA updation starts 
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.Masonry_CMUWall)
                    {
                        // Only the CMU wall preset mirrors the text into the business object.
                        // Other presets keep the value in this view model and the 3D values alone.
                        MasonryCMUWall.Instance._CMUWallBusinessObject.FixtureEdgeYM = _fixtureEdgeYM;
                    }
                }
                catch (Exception ex)
                {
                    // Failures are logged and not rethrown, so the change notification above has
                    // already gone out.
                    Logger.ErrorAsync($"Error occured in FixtureEdgeYM():", ex);
                }
            }
        }

        /// <summary>
        /// On/off switch for the Cy-minus edge. Off writes the infinity symbol through
        /// FixtureEdgeYM, and on replaces a stored infinity symbol with a default distance. The
        /// business object gets the flag under the CMU wall preset.
        /// </summary>
        public bool IsFixtureEdgeYM
        {
            get { return _isFixtureEdgeYM; }
            set
            {
                if (value != _isFixtureEdgeYM)
                    _isFixtureEdgeYM = value;
                try
                {
                    // Assigning through the property runs the whole FixtureEdgeYM pipeline,
                    // including its validation. The validation below then runs again on the same
                    // text.
                    if (!value)
                    {
                        FixtureEdgeYM = Constants.Const_Infinity_Symbol;
                        Task<BusinessObjects.Messages.ErrorMessage.RandomErrorMessage> tasked = MasonryValidations.ValidateEdgeCyMinusEmptyCheck(FixtureEdgeYM);
                        ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(FixtureEdgeYM)));
                        _PropertyErrors[nameof(FixtureEdgeYM)] = SelectedFixtureType?.Value == (int)FixtureTypesEnum.FlexuralStrapUnderside ? null : tasked.Result.ErrorMessages;
                        Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(tasked.Result.Key, tasked.Result.Value));
                        ClearOtherEdgeMessages(tasked.Result.Key, EdgeCyMinusMessageKeys);
                    }
                    //Reset edge distance of infinity to the largest possible edge distance.
                    else
                    {
                        // Only an edge that is still the infinity symbol gets a default. An edge
                        // that already holds a distance keeps it.
                        if (_fixtureEdgeYM == Constants.Const_Infinity_Symbol)
                        {
                            // These selections are read without null checks. A null selection
                            // throws here, and the exception is caught and logged below. In that
                            // case the business-object flag is not copied, but the change
                            // notification for IsFixtureEdgeYM still fires.
                            if (SelectedFixtureLocation.Value == (int)FixtureLocationsEnum.SideFace)
                            {
                                if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.US)
                                {
                                    // In US units a side-face default depends on the masonry unit
                                    // size. A hook type anchor gets half of the unit's Width,
                                    // rounded to four places. Other fixtures get a fixed value per
                                    // size, and any unlisted size falls to the last branch.
                                    if (SelectedMasonryUnitSize.Value == (int)MasonryUnitSizeEnum.Masonry_Unit_6)
                                    {
                                        // The default goes through the FixtureEdgeYM setter, so it
                                        // is still checked against GetUnitSizeValue. For example,
                                        // "1.313" for Masonry_Unit_8 is well below its 7.625
                                        // limit.
                                        FixtureEdgeYM = SelectedFixtureType.Value == (int)FixtureTypesEnum.HookTypeAnchor ?
                                        Math.Round(Convert.ToDouble(SelectedMasonryUnitSize.Width / 2), 4).ToString() :
                                        "0.313";
                                    }
                                    else if (SelectedMasonryUnitSize.Value == (int)MasonryUnitSizeEnum.Masonry_Unit_8)
                                    {
                                        FixtureEdgeYM = SelectedFixtureType.Value == (int)FixtureTypesEnum.HookTypeAnchor ?
                                        Math.Round(Convert.ToDouble(SelectedMasonryUnitSize.Width / 2), 4).ToString() :
                                        "1.313";
                                    }
                                    else if (SelectedMasonryUnitSize.Value == (int)MasonryUnitSizeEnum.Masonry_Unit_10)
                                    {
                                        FixtureEdgeYM = SelectedFixtureType.Value == (int)FixtureTypesEnum.HookTypeAnchor ?
                                        Math.Round(Convert.ToDouble(SelectedMasonryUnitSize.Width / 2), 4).ToString() :
                                        "2.313";
                                    }
                                    else
                                    {
                                        FixtureEdgeYM = SelectedFixtureType.Value == (int)FixtureTypesEnum.HookTypeAnchor ?
                                        Math.Round(Convert.ToDouble(SelectedMasonryUnitSize.Width / 2), 4).ToString() :
                                        "3.313";
                                    }
                                }
                                else
                                {
                                    // Same size table for the other unit system. The hook-anchor
                                    // half-width is passed through the conversion call before it
                                    // is assigned.
                                    if (SelectedMasonryUnitSize.Value == (int)MasonryUnitSizeEnum.Masonry_Unit_6)
                                    {
                                        // In the other unit system the half-width goes through
                                        // uc.Conversion3D. The fixed defaults for other fixtures
                                        // are separate literals, not converted from the inch
                                        // ones.
                                        FixtureEdgeYM = SelectedFixtureType.Value == (int)FixtureTypesEnum.HookTypeAnchor ?
                                        uc.Conversion3D(
                                        Math.Round(Convert.ToDouble(SelectedMasonryUnitSize.Width / 2), 4).ToString(),
                                        QuantityType.Length
                                        ) :
                                        "7.874";
                                    }
                                    else if (SelectedMasonryUnitSize.Value == (int)MasonryUnitSizeEnum.Masonry_Unit_8)
                                    {
                                        FixtureEdgeYM = SelectedFixtureType.Value == (int)FixtureTypesEnum.HookTypeAnchor ?
                                        uc.Conversion3D(
                                        Math.Round(Convert.ToDouble(SelectedMasonryUnitSize.Width / 2), 4).ToString(),
                                        QuantityType.Length
                                        ) :
                                        "33.274";
                                    }
                                    else if (SelectedMasonryUnitSize.Value == (int)MasonryUnitSizeEnum.Masonry_Unit_10)
                                    {
                                        FixtureEdgeYM = SelectedFixtureType.Value == (int)FixtureTypesEnum.HookTypeAnchor ?
                                        uc.Conversion3D(
                                        Math.Round(Convert.ToDouble(SelectedMasonryUnitSize.Width / 2), 4).ToString(),
                                        QuantityType.Length
                                        ) :
                                        "58.674";
                                    }
                                    else
                                    {
                                        FixtureEdgeYM = SelectedFixtureType.Value == (int)FixtureTypesEnum.HookTypeAnchor ?
                                        uc.Conversion3D(
                                        Math.Round(Convert.ToDouble(SelectedMasonryUnitSize.Width / 2), 4).ToString(),
                                        QuantityType.Length
                                        ) :
                                        "84.074";
                                    }
                                }
                            }
                            else
                            {
                                // Non-side-face fixtures get one default regardless of unit size.
                                // 508 is 20 × 25.4, and both values sit below the 150 and 3800
                                // caps.
                                FixtureEdgeYM = Globals.Default.ToCurrentDesignUnit == (int)UnitType.US ? "20" : "508";
                            }
                        }
                        else
                        {
                            // Writing the rounded text back usually gives the same string, e.g.
                            // "4.5" stays "4.5". In that case the setter's change block is
                            // skipped, but its 3D push and notification still run.
                            FixtureEdgeYM = _fixtureEdgeYM != string.Empty ? Math.Round(Convert.ToDouble(_fixtureEdgeYM), 4).ToString() : _fixtureEdgeYM;
                        }
                    }
                    // RSA: PBI-840: RSA updation starts 
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.Masonry_CMUWall)
                    {
                        // This runs after the branches above, so it is skipped when one of them
                        // throws.
                        MasonryCMUWall.Instance._CMUWallBusinessObject.IsFixtureEdgeYM = value;
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync($"Error occured in IsFixtureEdgeYM():", ex);
                }
                RaisePropertyChanged(nameof(IsFixtureEdgeYM));
            }
        }

        /// <summary>
        /// Cy-plus counterpart of FixtureEdgeYM, with the same steps, caps and unit-size limit. It
        /// validates with the Cy-plus check and clears against the Cy-plus message keys.
        /// </summary>
        public string FixtureEdgeYP
        {
            get { return _fixtureEdgeYP; }
            set
            {
                if (value != _fixtureEdgeYP)
                {
                    // Fallback text for negative entries and for side-face entries over the
                    // unit-size limit.
                    string prevFixtureEdgeYP = _fixtureEdgeYP;
                    // InPOST-288- Added logic to append 0 before '.' in case of Cm to Inch Conversion
                    value = AppendZero(value);
                    bool inifinity = value == Constants.Const_Infinity_Symbol;
                    // An unparseable entry leaves result false and parseValue 0, skipping the
                    // negative and cap checks below.
                    bool result = double.TryParse(value, out double parseValue);
                    // PBI-2167: Do not set negative values. If the parse succeeds and the parsed value is negative, revert to the previous value for the display
                    if (!inifinity && result && parseValue < 0)
                    {
                        // The previous text is re-parsed so that the cap and limit checks use the
                        // restored number.
                        value = prevFixtureEdgeYP;
                        result = double.TryParse(value, out parseValue);
                    }

                    // PBI-2167: Enforce unit-specific upper bound according to ToCurrentDesignUnit: 150 if US customary(1), 3800 if else. If the parse succeeds and the parsed value exceeds the limit, snap it to the limit and reflect that in the display value.
                    double maxVal = (Globals.Default.ToCurrentDesignUnit == (int)UnitType.US) ? 150 : 3800; if (!inifinity && result && !double.IsInfinity(parseValue) && parseValue > maxVal)
                    {
                        parseValue = maxVal;
                        // Example: in US units an entry of 200 is replaced by "150" before the
                        // side-face limit and rounding are applied.
                        value = parseValue.ToString();
                    }
                    // Side-face limit from the selected unit size. For example, Masonry_Unit_10 in
                    // US units allows up to 9.625.
                    bool isValueInMaximumLimit = result && parseValue <= GetUnitSizeValue();
                    bool isSideFace = SelectedFixtureLocation?.Value == (int)FixtureLocationsEnum.SideFace;
                    if (inifinity)
                    {
                        _fixtureEdgeYP = value;
                    }
                    else if (isSideFace)
                    {
                        // Within the limit the entry is rounded to four decimals. Otherwise the
                        // previous text is restored, re-rounded.
                        _fixtureEdgeYP = isValueInMaximumLimit ?
                            Math.Round(Convert.ToDouble(value), 4).ToString() :
                            Math.Round(Convert.ToDouble(prevFixtureEdgeYP), 4).ToString();
                    }
                    else
                    {
                        _fixtureEdgeYP = value != string.Empty ? Math.Round(Convert.ToDouble(value), 4).ToString() : value;
                    }
                    // Unlike FixtureEdgeYM, this guard tests the stored field rather than the
                    // incoming value.
                    if (_fixtureEdgeYP != null)
                    {
                        Task<BusinessObjects.Messages.ErrorMessage.RandomErrorMessage> task = MasonryValidations.ValidateEdgeCyPlusEmptyCheck(_fixtureEdgeYP);
                        ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(FixtureEdgeYP)));
                        // Flexural strap underside fixtures get no field error, although the
                        // message is still sent on the next line.
                        _PropertyErrors[nameof(FixtureEdgeYP)] = SelectedFixtureType?.Value == (int)FixtureTypesEnum.FlexuralStrapUnderside ? null : task.Result.ErrorMessages;
                        Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(task.Result.Key, task.Result.Value));
                        ClearOtherEdgeMessages(task.Result.Key, EdgeCyPlusMessageKeys);
                    }
                }
                // Runs on every assignment, even when the text is unchanged, so the 3D values
                // track the stored text.
                CMUWall_Layout.Instance._valuesTo3D.FixtureEdgeYP = Utilities.GetDoubleValueOrPositiveInfinity(_fixtureEdgeYP);
                RaisePropertyChanged(nameof(FixtureEdgeYP));
                try
                {
                    // RSA: PBI-1416, PBI-840: RSA updation starts 
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.Masonry_CMUWall)
                    {
                        // Mirrors the Cy-plus text into the business object only under the CMU
                        // wall preset.
                        MasonryCMUWall.Instance._CMUWallBusinessObject.FixtureEdgeYP = _fixtureEdgeYP;
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync($"Error occured in FixtureEdgeYP():", ex);
                }
            }
        }

        /// <summary>
        /// Cy-plus switch, behaving like IsFixtureEdgeYM. Off stores the infinity symbol, and on
        /// restores a default or re-applies the current distance.
        /// </summary>
        public bool IsFixtureEdgeYP
        {
            get { return _isFixtureEdgeYP; }
            set
            {
                if (value != _isFixtureEdgeYP)
                    _isFixtureEdgeYP = value;
                try
                {
                    // Always write back the actual edge validation errors to the UI linked dictionary
                    if (!value)
                    {
                        // Runs the full FixtureEdgeYP setter, which validates once itself. The
                        // following lines validate the same text a second time.
                        FixtureEdgeYP = Constants.Const_Infinity_Symbol;
                        Task<BusinessObjects.Messages.ErrorMessage.RandomErrorMessage> tasked = MasonryValidations.ValidateEdgeCyPlusEmptyCheck(FixtureEdgeYP);
                        ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(FixtureEdgeYP)));
                        _PropertyErrors[nameof(FixtureEdgeYP)] = SelectedFixtureType?.Value == (int)FixtureTypesEnum.FlexuralStrapUnderside ? null : tasked.Result.ErrorMessages;
                        Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(tasked.Result.Key, tasked.Result.Value));
                        ClearOtherEdgeMessages(tasked.Result.Key, EdgeCyPlusMessageKeys);
                    }
                    //Reset edge distance of infinity to the largest possible edge distance.
                    else
                    {
                        // Defaults apply only while the edge still holds the infinity symbol.
                        if (_fixtureEdgeYP == Constants.Const_Infinity_Symbol)
                        {
                            // There is no null check on these selections. A null one throws, the
                            // exception is logged by the catch below, and the flag is not copied
                            // to the business object.
                            if (SelectedFixtureLocation.Value == (int)FixtureLocationsEnum.SideFace)
                            {
                                if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.US)
                                {
                                    if (SelectedMasonryUnitSize.Value == (int)MasonryUnitSizeEnum.Masonry_Unit_6)
                                    {
                                        FixtureEdgeYP = SelectedFixtureType.Value == (int)FixtureTypesEnum.HookTypeAnchor ?
                                        Math.Round(Convert.ToDouble(SelectedMasonryUnitSize.Width / 2), 4).ToString() :
                                        "0.313";
                                    }
                                    else if (SelectedMasonryUnitSize.Value == (int)MasonryUnitSizeEnum.Masonry_Unit_8)
                                    {
                                        FixtureEdgeYP = SelectedFixtureType.Value == (int)FixtureTypesEnum.HookTypeAnchor ?
                                        Math.Round(Convert.ToDouble(SelectedMasonryUnitSize.Width / 2), 4).ToString() :
                                        "1.313";
                                    }
                                    else if (SelectedMasonryUnitSize.Value == (int)MasonryUnitSizeEnum.Masonry_Unit_10)
                                    {
                                        FixtureEdgeYP = SelectedFixtureType.Value == (int)FixtureTypesEnum.HookTypeAnchor ?
                                        Math.Round(Convert.ToDouble(SelectedMasonryUnitSize.Width / 2), 4).ToString() :
                                        "2.313";
                                    }
                                    else
                                    {
                                        FixtureEdgeYP = SelectedFixtureType.Value == (int)FixtureTypesEnum.HookTypeAnchor ?
                                        Math.Round(Convert.ToDouble(SelectedMasonryUnitSize.Width / 2), 4).ToString() :
                                        "3.313";
                                    }
                                }
                                else
                                {
                                    if (SelectedMasonryUnitSize.Value == (int)MasonryUnitSizeEnum.Masonry_Unit_6)
                                    {
                                        // The hook-anchor default is half the unit Width, rounded
                                        // and then converted. Other fixture types use the fixed
                                        // literal for the size.
                                        FixtureEdgeYP = SelectedFixtureType.Value == (int)FixtureTypesEnum.HookTypeAnchor ?
                                        uc.Conversion3D(
                                        Math.Round(Convert.ToDouble(SelectedMasonryUnitSize.Width / 2), 4).ToString(),
                                        QuantityType.Length
                                        ) :
                                        "7.874";
                                    }
                                    else if (SelectedMasonryUnitSize.Value == (int)MasonryUnitSizeEnum.Masonry_Unit_8)
                                    {
                                        FixtureEdgeYP = SelectedFixtureType.Value == (int)FixtureTypesEnum.HookTypeAnchor ?
                                        uc.Conversion3D(
                                        Math.Round(Convert.ToDouble(SelectedMasonryUnitSize.Width / 2), 4).ToString(),
                                        QuantityType.Length
                                        ) :
                                        "33.274";
                                    }
                                    else if (SelectedMasonryUnitSize.Value == (int)MasonryUnitSizeEnum.Masonry_Unit_10)
                                    {
                                        FixtureEdgeYP = SelectedFixtureType.Value == (int)FixtureTypesEnum.HookTypeAnchor ?
                                        uc.Conversion3D(
                                        Math.Round(Convert.ToDouble(SelectedMasonryUnitSize.Width / 2), 4).ToString(),
                                        QuantityType.Length
                                        ) :
                                        "58.674";
                                    }
                                    else
                                    {
                                        FixtureEdgeYP = SelectedFixtureType.Value == (int)FixtureTypesEnum.HookTypeAnchor ?
                                        uc.Conversion3D(
                                        Math.Round(Convert.ToDouble(SelectedMasonryUnitSize.Width / 2), 4).ToString(),
                                        QuantityType.Length
                                        ) :
                                        "84.074";
                                    }
                                }
                            }
                            else
                            {
                                // Same defaults as the Cy-minus edge: "20" in US units and "508"
                                // otherwise.
                                FixtureEdgeYP = Globals.Default.ToCurrentDesignUnit == (int)UnitType.US ? "20" : "508";
                            }
                        }
                        else
                        {
                            // Re-assigns the current distance rounded to four places. If that
                            // leaves the string unchanged, only the setter's 3D push, notification
                            // and business-object copy run.
                            FixtureEdgeYP = _fixtureEdgeYP != string.Empty ? Math.Round(Convert.ToDouble(_fixtureEdgeYP), 4).ToString() : _fixtureEdgeYP;
                        }
                    }
                    // RSA: PBI-840: RSA updation starts 
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.Masonry_CMUWall)
                    {
                        MasonryCMUWall.Instance._CMUWallBusinessObject.IsFixtureEdgeYP = value;
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync($"Error occured in IsFixtureEdgeYP():", ex);
                }
                // Raised even when the block above failed and logged an exception.
                RaisePropertyChanged(nameof(IsFixtureEdgeYP));
            }
        }
        //InPOST--288- Added this fucntion to append the value before . to 0 if . is present in the value
        private string AppendZero(string value)
        {
            // Only a dot in the very first position gets a "0" in front. For example, ".5" becomes
            // "0.5", while "1.5", "-.5" and null are returned unchanged.
            string adaptedValue = value;
            int firstDotIndex = 0;
            try
            {
                if (value != null && value.Contains(".") && value.IndexOf(".") == firstDotIndex)
                    adaptedValue = "0" + value;
            }
            catch (Exception)
            {
                throw;
            }
            return adaptedValue;
        }

        /// <summary>
        /// The largest side-face edge distance allowed for the selected masonry unit size, in the
        /// current unit system. For example, Masonry_Unit_8 gives 7.625 in inches and 193.675
        /// otherwise. A null or unlisted size falls back to the Masonry_Unit_6 limits.
        /// </summary>
        private double GetUnitSizeValue()
        {
            // Each non-US limit is the US limit times 25.4, e.g. 7.625 × 25.4 = 193.675, so both
            // columns have to be changed together.
            switch (SelectedMasonryUnitSize?.Value)
            {
                case (int)MasonryUnitSizeEnum.Masonry_Unit_6:
                    return Globals.Default.ToCurrentDesignUnit == (int)UnitType.US ? 5.625 : 142.875;
                case (int)MasonryUnitSizeEnum.Masonry_Unit_8:
                    return Globals.Default.ToCurrentDesignUnit == (int)UnitType.US ? 7.625 : 193.675;
                case (int)MasonryUnitSizeEnum.Masonry_Unit_10:
                    return Globals.Default.ToCurrentDesignUnit == (int)UnitType.US ? 9.625 : 244.475;
                case (int)MasonryUnitSizeEnum.Masonry_Unit_12:
                    return Globals.Default.ToCurrentDesignUnit == (int)UnitType.US ? 11.625 : 295.275;
                default:
                    return Globals.Default.ToCurrentDesignUnit == (int)UnitType.US ? 5.625 : 142.875;
            }
        }

        #endregion

        /// <summary>
        /// Stores the flag and raises change notification on every assignment, even when the value
        /// is unchanged.
        /// </summary>
        public bool IsReducedTorque
        {
            get
            {
                return _isReducedTorque;
            }
            set
            {
                if (value != _isReducedTorque)
                {
                    _isReducedTorque = value;
                }
                RaisePropertyChanged(nameof(IsReducedTorque));
            }
        }

        /// <summary>
        /// Besides storing and notifying, this pushes the flag into the shared 3D values.
        /// </summary>
        public bool IsCloslySpaced
        {
            get
            {
                return _isCloslySpaced;
            }
            set
            {
                if (value != _isCloslySpaced)
                {
                    _isCloslySpaced = value;
                }
                RaisePropertyChanged(nameof(IsCloslySpaced));
                // The 3D update runs on a thread-pool task that is not awaited, so it can complete
                // after the setter returns. The lambda uses the incoming value, not the field, and
                // any failure inside it is only logged.
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // RSA: PBI-1416, PBI-840: RSA updation starts
                        CMUWall_Layout.Instance._valuesTo3D.IsCloslySpaced = value;
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorAsync($"Error occured in IsCloslySpaced", ex);
                    }
                });
            }
        }


        /// <summary>
        /// Has no equality check. Each assignment stores the value and notifies.
        /// </summary>
        public bool IsShortTermLongTermEnabled
        {
            get
            {
                return _isShortTermLongTermEnabled;
            }
            set
            {
                _isShortTermLongTermEnabled = value;
                RaisePropertyChanged(nameof(IsShortTermLongTermEnabled));
            }
        }

        /// <summary>
        /// This property and the next two follow the same pattern: store the value when it differs,
        /// then notify on every assignment.
        /// </summary>
        public bool IsMethodVisible
        {
            get
            {
                return _isMethodVisible;
            }
            set
            {
                if (value != _isMethodVisible)
                {
                    _isMethodVisible = value;
                }

                RaisePropertyChanged(nameof(IsMethodVisible));
            }
        }

        public bool IsStateEnabled
        {
            get
            {
                return _isStateEnabled;
            }
            set
            {
                if (value != _isStateEnabled)
                {
                    _isStateEnabled = value;
                }

                RaisePropertyChanged(nameof(IsStateEnabled));
            }
        }

        public bool IsCloslyspacedEnabled
        {
            get
            {
                return _isCloslyspacedEnabled;
            }
            set
            {
                if (value != _isCloslyspacedEnabled)
                {
                    _isCloslyspacedEnabled = value;
                }

                RaisePropertyChanged(nameof(IsCloslyspacedEnabled));
            }
        }

        /// <summary>
        /// These display flags are strings rather than booleans. Each one stores a differing value
        /// and raises change notification on every set.
        /// </summary>
        public string IsSpacingShearVisible
        {
            get
            {
                return _isSpacingShearVisible;
            }
            set
            {
                if (value != _isSpacingShearVisible)
                {
                    _isSpacingShearVisible = value;
                }

                RaisePropertyChanged(nameof(IsSpacingShearVisible));
            }
        }

        public string IsAnchorTensionVisible
        {
            get
            {
                return _isAnchorTensionVisible;
            }
            set
            {
                if (value != _isAnchorTensionVisible)
                {
                    _isAnchorTensionVisible = value;
                }

                RaisePropertyChanged(nameof(IsAnchorTensionVisible));
            }
        }

        public string IsAnchorShearVisible
        {
            get
            {
                return _isAnchorShearVisible;
            }
            set
            {
                if (value != _isAnchorShearVisible)
                {
                    _isAnchorShearVisible = value;
                }

                RaisePropertyChanged(nameof(IsAnchorShearVisible));
            }
        }

        public string IsCornerReinforcedVisible
        {
            get
            {
                return _isCornerReinforcedVisible;
            }
            set
            {
                if (value != _isCornerReinforcedVisible)
                {
                    _isCornerReinforcedVisible = value;
                }

                RaisePropertyChanged(nameof(IsCornerReinforcedVisible));
            }
        }

        public string IsCENSupplementalVisible
        {
            get
            {
                return _isCENSupplementalVisible;
            }
            set
            {
                if (value != _isCENSupplementalVisible)
                {
                    _isCENSupplementalVisible = value;
                }

                RaisePropertyChanged(nameof(IsCENSupplementalVisible));
            }
        }

        public string IsCloslySpacedVisible
        {
            get
            {
                return _isCloslySpacedVisible;
            }
            set
            {
                if (value != _isCloslySpacedVisible)
                {
                    _isCloslySpacedVisible = value;
                }

                RaisePropertyChanged(nameof(IsCloslySpacedVisible));
            }
        }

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

        /// <summary>
        /// Raises any value below 0.25 to 0.25 and returns other values unchanged. For example, 0.1
        /// gives 0.25 and 0.3 stays 0.3.
        /// </summary>
        private double ValueforCustom(double value)
        {
            var tempValue = value;
            try
            {
                // NaN fails this comparison, so NaN is returned unchanged.
                if (value < 0.25d)
                {
                    tempValue = 0.25d;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while converting CoverBase/CoverEdge value for custom selection", ex);
            }
            return tempValue;
        }
        /// <summary>
        /// The help texts are read from LocalizedText on every get. No change notification is
        /// raised for them, so a binding shows whatever text is current when it reads.
        /// </summary>
        public string HelpMaterialType { get { return LocalizedText.HelpMaterialType; } }
        public string HelpMaterialStrength { get { return LocalizedText.HelpMaterialStrength; } }
        public string HelpMaterialState { get { return LocalizedText.HelpMaterialState; } }
        public string HelpReinforcementSplittingToggle { get { return LocalizedText.HelpReinforcementSplittingToggle; } }
        public string HelpReinforcementEdge { get { return LocalizedText.HelpReinforcementEdge; } }
        public string HelpReinforcementAnchorTensionToggle { get { return LocalizedText.HelpReinforcementAnchorTensionToggle; } }
        public string HelpReinforcementBreakout_N_Toggle { get { return LocalizedText.HelpReinforcementBreakout_N_Toggle; } }
        public string HelpReinforcementAnchorShearToggle { get { return LocalizedText.HelpReinforcementAnchorShearToggle; } }
        public string HelpReinforcementToggle { get { return LocalizedText.HelpReinforcementToggle; } }
        public string HelpReinforcementBreakout_V_Toggle { get { return LocalizedText.HelpReinforcementBreakout_V_Toggle; } }
        public string HelpEnvironmentalShortTerm { get { return LocalizedText.HelpEnvironmentalShortTerm; } }
        public string HelpEnvironmentalLongTerm { get { return LocalizedText.HelpEnvironmentalLongTerm; } }
        public string HelpHoleConditionsMethod { get { return LocalizedText.HelpHoleConditionsMethod; } }
        public string HelpHoleConditionsDirection { get { return LocalizedText.HelpHoleConditionsDirection; } }
        public string HelpHoleConditionsState { get { return LocalizedText.HelpHoleConditionsState; } }
        public string HelpHoleConditionsCloselySpacedToggle { get { return LocalizedText.HelpHoleConditionsCloselySpacedToggle; } }
        public string HelpReducedTorque { get { return LocalizedText.HelpReducedTorque; } }
        public string HelpResultantLoadingFactorTorqued { get { return LocalizedText.HelpResultantLoadingFactorTorqued; } }
        public string HelpResultantLoadingFactorCoverBase { get { return LocalizedText.HelpResultantLoadingFactorCoverBase; } }
        public string HelpResultantLoadingFactorCoverEdge { get { return LocalizedText.HelpResultantLoadingFactorCoverEdge; } }
        public string HelpMasonryStructure { get { return LocalizedText.HelpMasonryStructure; } }
        public string HelpMasonryUnitForm { get { return LocalizedText.HelpMasonryUnitForm; } }
        public string HelpMasonryUnitSize { get { return LocalizedText.HelpMasonryUnitSize; } }
        public string HelpMasonryStrength { get { return LocalizedText.HelpMasonryStrength; } }
        public string HelpMasonryGrouting { get { return LocalizedText.HelpMasonryGrouting; } }
        #region RSA changes - PBI - 2: Tool tip updation and change flow handling for grouting in fixture elevation CMU Wall
        #region This property computes the grouting help text with dependency reasons appended. It doesn't affect any other behavior.
        /// <summary>
        /// Grouting help text that adds a line for each selection that forces grouting. The extra
        /// lines appear only while grouting is on and its toggle is disabled.
        /// </summary>
        public string HelpMasonryGroutingWithDependency
        {
            get
            {
                string baseText = LocalizedText.HelpMasonryGrouting;

                var reasons = new List<string>();
                // The display name falls back to a fixed phrase when the selection's Name is null.
                if (SelectedMasonryUnitForm?.Value == (int)MasonryUnitFormEnum.OpenEndBlock)
                    reasons.Add("Grouting is required when Unit Form is " + (SelectedMasonryUnitForm?.Name ?? "Open End Block") + ".");
                if (SelectedFixtureLocation?.Value == (int)FixtureLocationsEnum.SideFace)
                    reasons.Add("Grouting is required when Fixture Location is " + (SelectedFixtureLocation?.Name ?? "the selected location") + ".");

                bool forced = SelectedMasonryUnitForm?.Value == (int)MasonryUnitFormEnum.OpenEndBlock
                || SelectedFixtureLocation?.Value == (int)FixtureLocationsEnum.SideFace;

                // Example: a side-face location with grouting on and the toggle disabled gives the
                // base text, a newline and "Grouting is required when Fixture Location is"
                // followed by the location name. A forced case with grouting off returns the base
                // text alone.
                if (forced && IsMasonryGrouting && !IsMasonryGroutingEnabled)
                {
                    string joined = string.Join(Environment.NewLine, reasons);
                    return baseText + Environment.NewLine + joined;
                }

                return baseText;
            }
        }
        #endregion
        #region This property computes the tooltip text for masonry cracking toggle based on IsMasonryCrackingEnabled.
        public string HelpMasonryCracking { get { return LocalizedText.HelpMasonryCracking; } }

        /// <summary>
        /// The tooltip is chosen from IsMasonryCrackingEnabled on each read. Both texts are fixed
        /// English strings and are not taken from LocalizedText.
        /// </summary>
        public string HelpMasonryCrackingToolTip
        {
            get
            {
                return IsMasonryCrackingEnabled
                ? "The Cracking Toggle indicates if the design considers cracking to occur during service load conditions."
                : "This field is disabled because seismic loading was selected. Cracking is required.";
            }
        }
        #endregion
        #endregion
        /// <summary>
        /// Fixture, edge and attachment help texts, each read from LocalizedText on every get.
        /// </summary>
        public string HelpFixtureLocation { get { return LocalizedText.HelpFixtureLocation; } }
        public string HelpFixtureType { get { return LocalizedText.HelpFixtureType; } }
        public string HelpFixtureLedgerSize { get { return LocalizedText.HelpFixtureLedgerSize; } }
        public string HelpFixturePlateThickness { get { return LocalizedText.HelpFixturePlateThickness; } }
        public string HelpFixtureLedgerOrientation { get { return LocalizedText.HelpFixtureLedgerOrientation; } }
        public string HelpEdgeCXM { get { return LocalizedText.HelpEdgeCXM; } }
        public string HelpEdgeCXP { get { return LocalizedText.HelpEdgeCXP; } }
        public string HelpEdgeCYM { get { return LocalizedText.HelpEdgeCYM; } }
        public string HelpEdgeCYP { get { return LocalizedText.HelpEdgeCYP; } }
        public string HelpAttachmentType { get { return LocalizedText.HelpAttachmentType; } }
        public string HelpAttachmentSize { get { return LocalizedText.HelpAttachmentSize; } }
        public string HelpAttachmentPosition { get { return LocalizedText.HelpAttachmentPosition; } }
        public string HelpAttachmentYPosition { get { return LocalizedText.HelpAttachmentYPosition; } }
        public string HelpInstallationRotationButton { get { return LocalizedText.HelpInstallationRotationButton; } }
        public string HelpAttachmentRotationButton { get { return LocalizedText.HelpAttachmentRotationButton; } }
    }
}
