/*
 * Bridges the CMU wall construction screen to the wall business object and the 3D layout for base
 * plate shape, spacing tension, temperature range and the two horizontal edge distances, each
 * exposed as a bindable property. Most setters store the value, raise PropertyChanged and copy it
 * to `MasonryCMUWall.Instance._CMUWallBusinessObject` when the CMU wall preset is active, and to
 * `CMUWall_Layout.Instance._valuesTo3D`. While `isLangChange` is set, the collection setters only
 * re-pick the matching item from the rebuilt list and the selection setters skip that push. The
 * edge setters normalize typed text (negative rejection, clamping, unit-size limit, rounding to
 * four places), validate it, publish the message and clear sibling messages. The `IsFixtureEdgeXM`
 * and `IsFixtureEdgeXP` toggles drive those edge setters with default values.
 */
using DevExpress.Mvvm;
using DevExpress.Mvvm.Xpf;
using DevExpress.Xpf.Ribbon;
using FontAwesome.WPF;
using DALRONO.TORMEREX.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.Validations;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using QuantityType = BusinessObjects.QuantityAttribute.QuantityType;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.Construction.CMUWall
{
    public partial class userControlCMUWallConstructionViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        /// <summary>
        /// Plate shape chosen for the fixture. There is no equality check, so assigning the same
        /// shape reruns every side effect. Choosing NoPlate saves and clears the plate-dependent
        /// inputs. Leaving NoPlate restores the saved inputs and rechecks the anchor count.
        /// </summary>
        public PlateShape SelectedPlateShape
        {
            get { return _selectedPlateShape; }
            set
            {

                try
                {
                    // The outgoing shape is kept so that the restore step below can tell whether
                    // the user is coming back from NoPlate.
                    previousplateshape = _selectedPlateShape;
                    _selectedPlateShape = value;

                    RaisePropertyChanged(nameof(SelectedPlateShape));
                    // The business object receives the shape only for the CMU wall preset, so
                    // other presets sharing this view model leave it untouched.
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.CmuWall)
                    {
                        MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedPlateShape = value;
                    }

                    // The plate material popup stays disabled whenever there is no plate. This
                    // line reads `value.Value` before any null check.
                    IsPopUpPlateMaterialEnabled = value.Value != (int)PlateShapeOptions.NoPlate;

                    // During a language switch only the stored value and the notification change.
                    // The 3D model, the dependent fields and the validation are left as they are.
                    if (!isLangChange)
                    {
                        // Calculation is suspended while the many dependent properties below are
                        // assigned one after another, and re-enabled after the NoPlate/other
                        // branch. This keeps the intermediate states from being calculated.
                        MasonryCMUWall.Instance._CMUWallBusinessObject.CanCalculate = false;
                        CMUWall_Layout.Instance._valuesTo3D.SelectedPlateShape = value;

                        // With no plate, the geometry controls are disabled and their values
                        // zeroed. Setting FixtureThickness to 0.0 here also means the default
                        // thickness is applied again when a plate shape is picked later.
                        if (value?.Value == (int)PlateShapeOptions.NoPlate)
                        {
                            IsRotationEnable = false;
                            IsLocationXEnable = false;
                            IsLocationYEnable = false;
                            IsEccentricityXEnable = false;
                            IsEccentricityYEnable = false;
                            IsProfileMemberEnable = false;
                            IsProfileTypeEnabled = false;
                            IsInstaEditEnable = false;
                            FixtureThickness = 0.0;

                            // Rotation and location are saved before they are zeroed, so that a
                            // later switch back to a plate can restore them in the branch that
                            // follows the previous shape check.
                            _previousRotationValue = _rotation;
                            _previousLocationXValue = _locationX;
                            _previousLocationYValue = _locationY;

                            // These go through the public setters rather than the fields, so each
                            // one runs its own notification and downstream updates.
                            Rotation = 0.0;
                            LocationX = 0.0;
                            LocationY = 0.0;
                            EccentricityX = 0.0;
                            EccentricityY = 0.0;
                        }
                        else
                        {
                            IsProfileTypeEnabled = true;
                        }

                        // Calculation is turned back on before the attachment selection changes
                        // below, so those setters run with calculation enabled.
                        MasonryCMUWall.Instance._CMUWallBusinessObject.CanCalculate = true;

                        // NoPlate also remembers the current attachment type and size and then
                        // selects the entry whose English name is NONE, compared
                        // case-insensitively. If no such entry exists, FirstOrDefault yields null
                        // and the attachment type becomes null.
                        if (value.Value == (int)PlateShapeOptions.NoPlate)
                        {
                            _previousAttachmentType = _selectedAttachmentType;
                            _previousAttachmentSize = _selectedAttachmentSize;
                            SelectedAttachmentType = AttachmentTypes.FirstOrDefault(x => x.EngName.ToUpperInvariant() == "NONE");
                        }
                        else
                        {
                            // A zero thickness, as left by NoPlate or never set, gets a default of
                            // 0.25 in imperial or 6.35 in SI, which is 0.25 × 25.4. Units other
                            // than these two keep the zero.
                            if (FixtureThickness == 0.0)
                            {
                                if (Globals.Default.ToCurrentDesignUnit == (int)Globals.DeultDesignUnit.Imperial)
                                {
                                    FixtureThickness = 0.25;
                                }
                                else if (Globals.Default.ToCurrentDesignUnit == (int)Globals.DeultDesignUnit.SI)
                                {
                                    FixtureThickness = 6.35;
                                }
                            }

                            // The restore runs only when the previous shape was NoPlate. Switching
                            // between two real plate shapes keeps the current attachment, rotation
                            // and location.
                            if (previousplateshape?.Value == (int)PlateShapeOptions.NoPlate)
                            {
                                // Local helpers look an item up by its numeric Value in the
                                // current collections. An item missing from a rebuilt list yields
                                // null rather than an exception.
                                ProfileType GetProfileTypeByValue(ObservableCollection<ProfileType> profiles, int previousValue)
                                {
                                    return profiles.FirstOrDefault(x => x.Value == previousValue);
                                }

                                ProfileMember GetProfileMemberByValue(ObservableCollection<ProfileMember> profiles, int previousValue)
                                {
                                    return profiles.FirstOrDefault(x => x.Value == previousValue);
                                }

                                // Attachment and geometry are restored only if both an attachment
                                // type and an attachment size were saved by an earlier NoPlate
                                // switch. Rotation and location are restored inside this same
                                // check, so they stay zero if either saved attachment is null.
                                if (_previousAttachmentType != null && _previousAttachmentSize != null)
                                {
                                    // ASD, ASD_Canadian and every other design method all restore
                                    // the same attachment type and size, from the collections as
                                    // they are now.
                                    switch (Globals.Default.CurrentDesignMethodValue)
                                    {
                                        case ((int)DesignMethods.ASD):
                                            SelectedAttachmentType = GetProfileTypeByValue(AttachmentTypes, _previousAttachmentType.Value);
                                            SelectedAttachmentSize = GetProfileMemberByValue(AttachmentSizes, _previousAttachmentSize.Value);
                                            break;
                                        case ((int)DesignMethods.ASD_Canadian):
                                            SelectedAttachmentType = GetProfileTypeByValue(AttachmentTypes, _previousAttachmentType.Value);
                                            SelectedAttachmentSize = GetProfileMemberByValue(AttachmentSizes, _previousAttachmentSize.Value);
                                            break;
                                        default:
                                            if (Globals.Default.CurrentDesignMethodValue != (int)DesignMethods.ASD && Globals.Default.CurrentDesignMethodValue != (int)DesignMethods.ASD_Canadian)
                                            {
                                                SelectedAttachmentType = GetProfileTypeByValue(AttachmentTypes, _previousAttachmentType.Value);
                                                SelectedAttachmentSize = GetProfileMemberByValue(AttachmentSizes, _previousAttachmentSize.Value);
                                            }
                                            break;
                                    }
                                    Rotation = _previousRotationValue;
                                    LocationX = _previousLocationXValue;
                                    LocationY = _previousLocationYValue;
                                }

                                // The anchor count is revalidated against the new shape, because
                                // the number of anchors allowed can depend on whether a plate is
                                // present. The validator's result is read synchronously through
                                // `Result`.
                                var result = RectangularSlabValidations.ValidateNoPlateAnchorCount(value, Count);

                                // Column fixtures get no error list for this property. Every other
                                // fixture type shows the validator's messages through
                                // INotifyDataErrorInfo.
                                _PropertyErrors[nameof(SelectedPlateShape)] = SelectedFixtureType?.Value != (int)FixtureTypeOptions.Column ? result.Result.ErrorMessages : null;
                                ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(SelectedPlateShape)));
                                // The validator's key and value are also sent to the shared
                                // message area, whatever the fixture type.
                                Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(result.Result.Key, result.Result.Value));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception thrown anywhere in the setter is logged and not rethrown, so
                    // the binding never sees it. Properties already assigned before the failure
                    // keep their new values.
                    Logger.ErrorAsync("Error occured in SelectedPlateShape():", ex);
                }
            }
        }


        /// <summary>
        /// Options for spacing tension. During a language switch the list is rebuilt with
        /// translated items, and the selection is re-pointed to the item with the same Value.
        /// </summary>
        public ObservableCollection<SpacingTension> SpacingTensions
        {
            get
            {
                return _spacingTensions;
            }
            set
            {
                if (value != _spacingTensions)
                {
                    _spacingTensions = value;
                }
                // The selection is matched by Value, using 1 when nothing is selected. For
                // example, a selected Value of 3 picks the new item with Value 3. If the new list
                // has no such Value, the selection becomes null.
                if (isLangChange && _spacingTensions != null && _spacingTensions.Count > 0)
                {
                    SelectedSpacingTension = _spacingTensions
                    .Where(a => a.Value == (SelectedSpacingTension != null ? SelectedSpacingTension.Value : 1))
                    .Select(a => a).FirstOrDefault();
                }

                // The notification is raised even when the same list instance is assigned again.
                RaisePropertyChanged(nameof(SpacingTensions));
            }
        }

        /// <summary>
        /// Selected spacing tension. It is always stored and notified, and it is pushed to the 3D
        /// values only outside a language switch.
        /// </summary>
        public SpacingTension SelectedSpacingTension
        {
            get
            {
                return _selectedSpacingTension;
            }
            set
            {
                if (value != _selectedSpacingTension)
                {
                    _selectedSpacingTension = value;
                }
                RaisePropertyChanged(nameof(SelectedSpacingTension));

                if (!isLangChange)
                {
                    try
                    {
                        // A failure while updating the 3D values is logged so that the selection
                        // still stands in the UI.
                        CMUWall_Layout.Instance._valuesTo3D.SelectedSpacingTension = value;
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorAsync("Error processing SelectedSpacingTension", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Plain bindable flag. The notification is raised on every assignment, including one with
        /// an unchanged value.
        /// </summary>
        public bool IsAnchorTensionEnabled
        {
            get
            {
                return _isAnchorTensionEnabled;
            }
            set
            {
                if (value != _isAnchorTensionEnabled)
                {
                    _isAnchorTensionEnabled = value;
                }
                RaisePropertyChanged(nameof(IsAnchorTensionEnabled));
            }
        }

        /// <summary>
        /// Plain bindable flag, notified on every assignment.
        /// </summary>
        public bool IsCornerReinforced
        {
            get { return _isCornerReinforced; }
            set
            {
                if (value != _isCornerReinforced)
                {
                    _isCornerReinforced = value;
                }
                RaisePropertyChanged(nameof(IsCornerReinforced));
            }
        }


        /// <summary>
        /// Enables the temperature service range group. SelectedTemperatureRange also reads it, to
        /// decide whether the short-term/long-term option applies.
        /// </summary>
        public bool IsTemperatureServiceRangeGroupEnabled
        {
            get
            {
                return _isTemperatureServiceRangeGroupEnabled;
            }
            set
            {
                if (value != _isTemperatureServiceRangeGroupEnabled)
                {
                    _isTemperatureServiceRangeGroupEnabled = value;
                }
                RaisePropertyChanged(nameof(IsTemperatureServiceRangeGroupEnabled));
            }
        }

        /// <summary>
        /// Temperature range options. As with SpacingTensions, a language switch re-selects by ID,
        /// and ID 1 is used when nothing is selected.
        /// </summary>
        public ObservableCollection<TemperatureRange> TemperatureRanges
        {
            get
            {
                return _temperatureRanges;
            }
            set
            {
                if (value != _temperatureRanges)
                {
                    _temperatureRanges = value;
                }
                if (isLangChange && _temperatureRanges != null && _temperatureRanges.Count > 0)
                {
                    SelectedTemperatureRange = _temperatureRanges.FirstOrDefault(a => a.ID == (SelectedTemperatureRange != null ? SelectedTemperatureRange.ID : 1));
                }
                RaisePropertyChanged(nameof(TemperatureRanges));
            }

        }

        /// <summary>
        /// Selected temperature range. Outside a language switch, the 3D update and the
        /// short-term/long-term enablement run on a background task, so the setter returns before
        /// they finish.
        /// </summary>
        public TemperatureRange SelectedTemperatureRange
        {
            get { return _selectedTemperatureRange; }
            set
            {
                if (value != _selectedTemperatureRange)
                {
                    _selectedTemperatureRange = value;
                }
                RaisePropertyChanged(nameof(SelectedTemperatureRange));
                if (!isLangChange)
                {
                    // The task reads `_selectedTemperatureRange` and
                    // `IsTemperatureServiceRangeGroupEnabled` when it runs, not when it was
                    // started. Exceptions inside the task are logged there, because nothing awaits
                    // the task.
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            CMUWall_Layout.Instance._valuesTo3D.SelectedTemperatureRange = value;

                            // Short-term/long-term input is enabled only for the VeryHot range
                            // while the service range group is enabled. Any other range, a null
                            // selection or a disabled group turns it off.
                            if (_selectedTemperatureRange != null && _selectedTemperatureRange.ID == (int)TemperatureRangeOptions.VeryHot && IsTemperatureServiceRangeGroupEnabled)
                            {
                                IsShortTermLongTermEnabled = true;
                            }
                            else
                            {
                                IsShortTermLongTermEnabled = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.ErrorAsync("Error processing SelectedTemperatureRange", ex);
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Clears every message key in the list except the one just reported, so only the current
        /// validation outcome stays visible. For example, with keys A, B and C and an active key B,
        /// an empty message is sent for A and for C.
        /// </summary>
        private static void ClearOtherEdgeMessages(string activeKey, string[] fieldMessageKeys)
        {
            foreach (var key in fieldMessageKeys)
            {
                if (key != activeKey)
                {
                    Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(key, null));
                }
            }
        }

        /// <summary>
        /// Edge distance on the minus-X side, as text. Besides a number it can hold
        /// `Constants.Const_Infinity_Symbol`, meaning no edge. The normalized text goes to the
        /// business object, and its double form to the 3D model.
        /// </summary>
        public string FixtureEdgeXM
        {
            get { return _fixtureEdgeXM; }
            set
            {
                // Normalization and validation run only when the text changes. The 3D update, the
                // notification and the business object update below run on every assignment.
                if (value != _fixtureEdgeXM)
                {
                    // The previous text is the fallback for negative input and for values beyond
                    // the unit size.
                    var previousValue = _fixtureEdgeXM;
                    value = AppendZero(value);

                    // The infinity symbol bypasses every numeric rule. Non-numeric text other than
                    // the symbol is stored as typed in the branch that is neither infinity nor on
                    // a masonry unit.
                    bool isInfinity = value == Constants.Const_Infinity_Symbol;
                    bool isNumeric = double.TryParse(value, out double numericValue);
                    // A negative number reverts to the previous text, which is then parsed again
                    // so the checks below use the old value. For example, typing -2 over 4 leaves
                    // 4.
                    if (!isInfinity && isNumeric && numericValue < 0.0)
                    {
                        value = previousValue;
                        isNumeric = double.TryParse(value, out numericValue);
                    }

                    // Upper clamp per unit system: 150 in imperial, 3800 otherwise. For example,
                    // 200 typed in imperial becomes 150 before the unit-size check.
                    double maxDesignValue = Globals.Default.ToCurrentDesignUnit == (int)Globals.DeultDesignUnit.Imperial
                                                        ? 150
                                                        : 3800;

                    if (!isInfinity && isNumeric && !double.IsInfinity(numericValue) && numericValue > maxDesignValue)
                    {
                        numericValue = maxDesignValue;
                        value = numericValue.ToString();
                    }

                    // This is true when the value is at most the unit size. On a
                    // masonry unit, only values that fit within GetUnitSizeValue() are accepted.
                    // Larger values fall back to the previous text.
                    bool isValueInMaximumLimit = isNumeric && numericValue <= GetUnitSizeValue();
                    // Only fixtures located on a masonry unit are limited by GetUnitSizeValue().
                    // Other locations accept any clamped number.
                    bool onMasonryUnit = SelectedFixtureLocation?.Value == (int)FixtureLocationOptions.OnMasonryUnit;

                    // Infinity is stored verbatim so the infinity symbol is what the view shows.
                    if (isInfinity)
                    {
                        _fixtureEdgeXM = value;
                    }
                    else if (onMasonryUnit)
                    {
                        // Accepted values are rounded to four places, so 3.141592 is stored as
                        // "3.1416".
                        if (isValueInMaximumLimit)
                        {
                            _fixtureEdgeXM = Math.Round(numericValue, 4).ToString();
                        }
                        else
                        {
                            if (double.TryParse(previousValue, out var prev))
                            {
                                _fixtureEdgeXM = Math.Round(prev, 4).ToString();
                            }
                            else
                            {
                                _fixtureEdgeXM = Math.Round(Convert.ToDouble(previousValue.ToString()), 4).ToString();
                            }
                        }
                    }
                    else
                    {
                        // Away from a masonry unit, numbers are stored unrounded and other text is
                        // kept as typed.
                        _fixtureEdgeXM = isNumeric ? numericValue.ToString() : value;
                    }

                    // Validation uses the stored text, not the raw input, so the check sees what
                    // the fields and the 3D model will hold.
                    if (_fixtureEdgeXM != null)
                    {
                        var result = MasonryValidations.ValidateEdgeCxMinusEmptyCheck(_fixtureEdgeXM);
                        ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(FixtureEdgeXM)));
                        // As with the plate shape, Column fixtures get no error list for this
                        // field, while the shared message area receives the key and value.
                        _PropertyErrors[nameof(FixtureEdgeXM)] = SelectedFixtureType?.Value != (int)FixtureTypeOptions.Column ? result.Result.ErrorMessages : null;
                        Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(result.Result.Key, result.Result.Value));
                        // Only the key just reported stays set among the minus-side message keys.
                        ClearOtherEdgeMessages(result.Result.Key, EdgeCxMinusMessageKeys);
                    }
                }

                // GetDoubleValueOrPositiveInfinity converts the stored text for the 3D model,
                // which needs a double even when the infinity symbol is stored.
                CMUWall_Layout.Instance._valuesTo3D.FixtureEdgeXM = Shared.Utilities.GetDoubleValueOrPositiveInfinity(_fixtureEdgeXM);
                RaisePropertyChanged(nameof(FixtureEdgeXM));
                try
                {
                    // The business object gets the stored text rather than the input, and only for
                    // the CMU wall preset.
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.CmuWall)
                    {
                        MasonryCMUWall.Instance._CMUWallBusinessObject.FixtureEdgeXM = _fixtureEdgeXM;
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error occured in FixtureEdgeXM():", ex);
                }
            }
        }

        /// <summary>
        /// Toggle for a finite minus-X edge. Turning it off resets the edge to a default, and
        /// turning it on replaces an infinite edge with a finite default.
        /// </summary>
        public bool IsFixtureEdgeXM
        {
            get { return _isFixtureEdgeXM; }
            set
            {
                // The flag is stored before FixtureEdgeXM is reassigned, so the edge setter runs
                // with the new flag state.
                if (value != _isFixtureEdgeXM)
                {
                    _isFixtureEdgeXM = value;
                }

                try
                {
                    // Off: a single wythe wall gets 8 in imperial or 203.2 in SI, which is 8 ×
                    // 25.4. Every other structure, including none selected, gets the infinity
                    // symbol.
                    if (value == false)
                    {
                        if (SelectedMasonryStructure?.Value == (int)MasonryStructureOptions.SingleWythe)
                        {
                            FixtureEdgeXM = Globals.Default.ToCurrentDesignUnit == (int)Globals.DeultDesignUnit.Imperial ? "8" : "203.2";
                        }
                        else
                        {
                            FixtureEdgeXM = DALRONO.TORMEREX.Shared.Constants.Const_Infinity_Symbol;
                        }
                        // Validation runs here again on the value just set through the
                        // FixtureEdgeXM setter, and the sibling messages for the minus side are
                        // cleared.
                        var result = MasonryValidations.ValidateEdgeCxMinusEmptyCheck(FixtureEdgeXM);
                        ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(FixtureEdgeXM)));
                        _PropertyErrors[nameof(FixtureEdgeXM)] = SelectedFixtureType?.Value != (int)FixtureTypeOptions.Column ? result.Result.ErrorMessages : null;
                        Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(result.Result.Key, result.Result.Value));
                        ClearOtherEdgeMessages(result.Result.Key, EdgeCxMinusMessageKeys);
                    }
                    else
                    {
                        // On: only an infinite edge gets a computed default. A finite edge is just
                        // re-rounded.
                        if (_fixtureEdgeXM == Constants.Const_Infinity_Symbol)
                        {
                            // On a masonry unit the default depends on the unit system and the
                            // unit size. SelectedFixtureLocation, SelectedMasonryUnitSize and
                            // SelectedFixtureType are read without null checks here, and a
                            // resulting exception is logged by the catch below.
                            if (SelectedFixtureLocation.Value == (int)FixtureLocationOptions.OnMasonryUnit)
                            {
                                switch (Globals.Default.ToCurrentDesignUnit)
                                {
                                    case (int)Globals.DeultDesignUnit.Imperial:

                                        // Imperial: spandrel fixtures take half of the unit width
                                        // rounded to four places. Other fixture types take a fixed
                                        // value for each of Std, Queen and King, and a fourth
                                        // value for any other size.
                                        switch (SelectedMasonryUnitSize.Value)
                                        {
                                            case (int)UnitSizes.Std:
                                                FixtureEdgeXM = SelectedFixtureType.Value.Equals((int)FixtureTypeOptions.Spandrel) ?
                                                    Math.Round(Convert.ToDouble(SelectedMasonryUnitSize.Width / 2), 4).ToString()
                                                    : "0.313";
                                                break;
                                            case (int)UnitSizes.Queen:
                                                FixtureEdgeXM = SelectedFixtureType.Value.Equals((int)FixtureTypeOptions.Spandrel) ?
                                                    Math.Round(Convert.ToDouble(SelectedMasonryUnitSize.Width / 2), 4).ToString()
                                                    : "1.313";
                                                break;
                                            case (int)UnitSizes.King:
                                                FixtureEdgeXM = SelectedFixtureType.Value.Equals((int)FixtureTypeOptions.Spandrel) ?
                                                    Math.Round(Convert.ToDouble(SelectedMasonryUnitSize.Width / 2), 4).ToString()
                                                    : "2.313";
                                                break;
                                            default:
                                                FixtureEdgeXM = SelectedFixtureType.Value.Equals((int)FixtureTypeOptions.Spandrel) ?
                                                    Math.Round(Convert.ToDouble(SelectedMasonryUnitSize.Width / 2), 4).ToString()
                                                    : "3.313";
                                                break;
                                        }
                                        break;
                                    // Any unit system other than imperial uses its own fixed
                                    // values, and for spandrels passes the half width, computed
                                    // the same way, through `uc.Conversion3D` with
                                    // QuantityType.Dimension.
                                    default:
                                        switch (SelectedMasonryUnitSize.Value)
                                        {
                                            case (int)UnitSizes.Std:
                                                FixtureEdgeXM = SelectedFixtureType.Value.Equals((int)FixtureTypeOptions.Spandrel) ?
                                                    uc.Conversion3D(Math.Round(Convert.ToDouble(SelectedMasonryUnitSize.Width / 2), 4).ToString(), QuantityType.Dimension)
                                                    : "7.874";
                                                break;
                                            case (int)UnitSizes.Queen:
                                                FixtureEdgeXM = SelectedFixtureType.Value.Equals((int)FixtureTypeOptions.Spandrel) ?
                                                    uc.Conversion3D(Math.Round(Convert.ToDouble(SelectedMasonryUnitSize.Width / 2), 4).ToString(), QuantityType.Dimension)
                                                    : "33.274";
                                                break;
                                            case (int)UnitSizes.King:
                                                FixtureEdgeXM = SelectedFixtureType.Value.Equals((int)FixtureTypeOptions.Spandrel) ?
                                                    uc.Conversion3D(Math.Round(Convert.ToDouble(SelectedMasonryUnitSize.Width / 2), 4).ToString(), QuantityType.Dimension)
                                                    : "58.674";
                                                break;
                                            default:
                                                FixtureEdgeXM = SelectedFixtureType.Value.Equals((int)FixtureTypeOptions.Spandrel) ?
                                                    uc.Conversion3D(Math.Round(Convert.ToDouble(SelectedMasonryUnitSize.Width / 2), 4).ToString(), QuantityType.Dimension)
                                                    : "84.074";
                                                break;
                                        }
                                        break;
                                }
                            }
                            else if (SelectedMasonryStructure.Value == (int)MasonryStructureOptions.SingleWythe)
                            {
                                // Not on a masonry unit: a single wythe wall gets 8 or 203.2, and
                                // any other structure gets 16 or 406.4 (16 × 25.4).
                                FixtureEdgeXM = Globals.Default.ToCurrentDesignUnit == (int)Globals.DeultDesignUnit.Imperial
                                    ? "8"
                                    : "203.2";
                            }
                            else
                            {
                                FixtureEdgeXM = Globals.Default.ToCurrentDesignUnit == (int)Globals.DeultDesignUnit.Imperial
                                    ? "16"
                                    : "406.4";
                            }
                        }
                        else
                        {
                            FixtureEdgeXM = _fixtureEdgeXM != string.Empty ? Math.Round(Convert.ToDouble(_fixtureEdgeXM), 4).ToString() : _fixtureEdgeXM;
                        }
                    }

                    // The flag reaches the business object only for the CMU wall preset, after the
                    // edge value has been updated.
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.CmuWall)
                    {
                        MasonryCMUWall.Instance._CMUWallBusinessObject.IsFixtureEdgeXM = value;
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error occured in IsFixtureEdgeXM():", ex);
                }
                // The notification is raised even if the block above failed and its exception was
                // logged.
                RaisePropertyChanged(nameof(IsFixtureEdgeXM));
            }
        }

        /// <summary>
        /// Edge distance on the plus-X side. It follows the same rules as FixtureEdgeXM, except
        /// that numbers located away from a masonry unit are also rounded to four places.
        /// </summary>
        public string FixtureEdgeXP
        {
            get { return _fixtureEdgeXP; }
            set
            {
                if (value != _fixtureEdgeXP)
                {
                    var previousValue = _fixtureEdgeXP;
                    value = AppendZero(value);

                    bool isInfinity = value == Constants.Const_Infinity_Symbol;
                    bool isNumeric = double.TryParse(value, out double numericValue);

                    // For example, typing -1 keeps the previous text. Typing 5000 in SI stores
                    // 3800 unless the unit-size limit applies on a masonry unit.
                    if (!isInfinity && isNumeric && numericValue < 0.0)
                    {
                        value = previousValue;
                        isNumeric = double.TryParse(value, out numericValue);
                    }

                    double maxDesignValue = Globals.Default.ToCurrentDesignUnit == (int)Globals.DeultDesignUnit.Imperial
                                            ? 150
                                            : 3800;

                    if (!isInfinity && isNumeric && !double.IsInfinity(numericValue) && numericValue > maxDesignValue)
                    {
                        numericValue = maxDesignValue;
                        value = numericValue.ToString();
                    }

                    bool isValueInMaximumLimit = isNumeric && numericValue <= GetUnitSizeValue();
                    bool onMasonryUnit = SelectedFixtureLocation?.Value == (int)FixtureLocationOptions.OnMasonryUnit;

                    if (isInfinity)
                    {
                        _fixtureEdgeXP = value;
                    }
                    else if (onMasonryUnit)
                    {
                        if (isValueInMaximumLimit)
                        {
                            _fixtureEdgeXP = Math.Round(numericValue, 4).ToString();
                        }
                        else
                        {
                            _fixtureEdgeXP = double.TryParse(previousValue, out var prev)
                                ? Math.Round(prev, 4).ToString()
                                : Math.Round(Convert.ToDouble(previousValue), 4).ToString();
                        }
                    }
                    else
                    {
                        // Numbers are rounded, so 2.71828 becomes "2.7183". Non-numeric text is
                        // stored unchanged.
                        _fixtureEdgeXP = isNumeric ? Math.Round(numericValue, 4).ToString() : value;
                    }

                    // This checks the normalized input `value`, while the validator receives the
                    // stored `_fixtureEdgeXP`.
                    if (value != null)
                    {
                        // The plus-side validator is used, and afterwards only its key remains set
                        // among EdgeCxPlusMessageKeys.
                        var result = MasonryValidations.ValidateEdgeCxPlusEmptyCheck(_fixtureEdgeXP);
                        ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(FixtureEdgeXP)));
                        _PropertyErrors[nameof(FixtureEdgeXP)] = SelectedFixtureType?.Value != (int)FixtureTypeOptions.Column ? result.Result.ErrorMessages : null;
                        Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(result.Result.Key, result.Result.Value));
                        ClearOtherEdgeMessages(result.Result.Key, EdgeCxPlusMessageKeys);
                    }
                }

                // Runs on every assignment, so the 3D model mirrors the stored text even when it
                // did not change.
                CMUWall_Layout.Instance._valuesTo3D.FixtureEdgeXP = Shared.Utilities.GetDoubleValueOrPositiveInfinity(_fixtureEdgeXP);
                RaisePropertyChanged(nameof(FixtureEdgeXP));

                try
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.CmuWall)
                    {
                        MasonryCMUWall.Instance._CMUWallBusinessObject.FixtureEdgeXP = _fixtureEdgeXP;
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error occured in FixtureEdgeXP():", ex);
                }
            }
        }

        /// <summary>
        /// Toggle for a finite plus-X edge, mirroring IsFixtureEdgeXM on the plus side.
        /// </summary>
        public bool IsFixtureEdgeXP
        {
            get { return _isFixtureEdgeXP; }
            set
            {
                if (value != _isFixtureEdgeXP)
                {
                    _isFixtureEdgeXP = value;
                }
                try
                {
                    if (value == false)
                    {
                        // Off: here the dual wythe structure, not single wythe, gets 8 or 203.2.
                        // Every other structure gets the infinity symbol.
                        if (SelectedMasonryStructure?.Value == (int)MasonryStructureOptions.DualWythe)
                        {
                            FixtureEdgeXP = Globals.Default.ToCurrentDesignUnit == (int)Globals.DeultDesignUnit.Imperial ? "8" : "203.2";
                        }
                        else
                        {
                            FixtureEdgeXP = DALRONO.TORMEREX.Shared.Constants.Const_Infinity_Symbol;
                        }
                        var result = MasonryValidations.ValidateEdgeCxPlusEmptyCheck(FixtureEdgeXP);
                        ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(FixtureEdgeXP)));
                        _PropertyErrors[nameof(FixtureEdgeXP)] = SelectedFixtureType?.Value != (int)FixtureTypeOptions.Column ? result.Result.ErrorMessages : null;
                        Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(result.Result.Key, result.Result.Value));
                        ClearOtherEdgeMessages(result.Result.Key, EdgeCxPlusMessageKeys);
                    }
                    else
                    {
                        // On with an infinite edge: the same unit-system and unit-size table as
                        // the minus side fills in a default.
                        if (_fixtureEdgeXP == Constants.Const_Infinity_Symbol)
                        {
                            if (SelectedFixtureLocation.Value == (int)FixtureLocationOptions.OnMasonryUnit)
                            {
                                switch (Globals.Default.ToCurrentDesignUnit)
                                {
                                    case (int)Globals.DeultDesignUnit.Imperial:
                                        switch (SelectedMasonryUnitSize.Value)
                                        {
                                            case (int)UnitSizes.Std:
                                                FixtureEdgeXP = SelectedFixtureType.Value.Equals((int)FixtureTypeOptions.Spandrel) ?
                                                    Math.Round(Convert.ToDouble(SelectedMasonryUnitSize.Width / 2), 4).ToString()
                                                    : "0.313";
                                                break;
                                            case (int)UnitSizes.Queen:
                                                FixtureEdgeXP = SelectedFixtureType.Value.Equals((int)FixtureTypeOptions.Spandrel) ?
                                                    Math.Round(Convert.ToDouble(SelectedMasonryUnitSize.Width / 2), 4).ToString()
                                                    : "1.313";
                                                break;
                                            case (int)UnitSizes.King:
                                                FixtureEdgeXP = SelectedFixtureType.Value.Equals((int)FixtureTypeOptions.Spandrel) ?
                                                    Math.Round(Convert.ToDouble(SelectedMasonryUnitSize.Width / 2), 4).ToString()
                                                    : "2.313";
                                                break;
                                            default:
                                                FixtureEdgeXP = SelectedFixtureType.Value.Equals((int)FixtureTypeOptions.Spandrel) ?
                                                    Math.Round(Convert.ToDouble(SelectedMasonryUnitSize.Width / 2), 4).ToString()
                                                    : "3.313";
                                                break;
                                        }
                                        break;
                                    default:

                                        switch (SelectedMasonryUnitSize.Value)
                                        {
                                            case (int)UnitSizes.Std:
                                                FixtureEdgeXP = SelectedFixtureType.Value.Equals((int)FixtureTypeOptions.Spandrel) ?
                                                    uc.Conversion3D(Math.Round(Convert.ToDouble(SelectedMasonryUnitSize.Width / 2), 4).ToString(), QuantityType.Dimension)
                                                    : "7.874";
                                                break;
                                            case (int)UnitSizes.Queen:
                                                FixtureEdgeXP = SelectedFixtureType.Value.Equals((int)FixtureTypeOptions.Spandrel) ?
                                                    uc.Conversion3D(Math.Round(Convert.ToDouble(SelectedMasonryUnitSize.Width / 2), 4).ToString(), QuantityType.Dimension)
                                                    : "33.274";
                                                break;
                                            case (int)UnitSizes.King:
                                                FixtureEdgeXP = SelectedFixtureType.Value.Equals((int)FixtureTypeOptions.Spandrel) ?
                                                    uc.Conversion3D(Math.Round(Convert.ToDouble(SelectedMasonryUnitSize.Width / 2), 4).ToString(), QuantityType.Dimension)
                                                    : "58.674";
                                                break;
                                            default:
                                                FixtureEdgeXP = SelectedFixtureType.Value.Equals((int)FixtureTypeOptions.Spandrel) ?
                                                    uc.Conversion3D(Math.Round(Convert.ToDouble(SelectedMasonryUnitSize.Width / 2), 4).ToString(), QuantityType.Dimension)
                                                    : "84.074";
                                                break;
                                        }
                                        break;
                                }
                            }
                            else if (SelectedMasonryStructure.Value == (int)MasonryStructureOptions.DualWythe)
                            {
                                FixtureEdgeXP = Globals.Default.ToCurrentDesignUnit == (int)Globals.DeultDesignUnit.Imperial
                                    ? "8"
                                    : "203.2";
                            }
                            else
                            {
                                FixtureEdgeXP = Globals.Default.ToCurrentDesignUnit == (int)Globals.DeultDesignUnit.Imperial
                                    ? "16"
                                    : "406.4";
                            }
                        }
                        else
                        {
                            // A finite edge is re-rounded through the setter, and an empty string
                            // is kept as it is.
                            FixtureEdgeXP = _fixtureEdgeXP != string.Empty ? Math.Round(Convert.ToDouble(_fixtureEdgeXP), 4).ToString() : _fixtureEdgeXP;
                        }
                    }

                    // The flag is copied to the business object only for the CMU wall preset.
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.CmuWall)
                    {
                        MasonryCMUWall.Instance._CMUWallBusinessObject.IsFixtureEdgeXP = value;
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error occured in IsFixtureEdgeXP():", ex);
                }
                RaisePropertyChanged(nameof(IsFixtureEdgeXP));
            }
        }

        /// <summary>
        /// Maximum length for the edge input. The notification is raised on every assignment.
        /// </summary>
        public int EdgeMaxLength
        {
            get { return _edgeMaxLength; }
            set
            {
                if (value != _edgeMaxLength)
                {
                    _edgeMaxLength = value;
                }
                RaisePropertyChanged(nameof(EdgeMaxLength));
            }
        }
    }
}
