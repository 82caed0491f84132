/*
 * Converts the construction inputs between unit systems when the user switches units, and fills
 * the combo box sources and defaults when the view loads. ConstructionSwitch first copies the edge
 * distances and edge flags. It then converts lengths and forces through uc.Conversion3D, rebuilds
 * lookup lists and reselects their items by Value, and finally restores the enable states from the
 * fixture location and fixture type. LoadValues calls LoadComboBoxData before anything that
 * selects from those lists, and calls SetDefaultValues only for a new design. IsUnitSwitch stays
 * true while a conversion runs and is reset on both the success and the failure path.
 */
using DevExpress.Xpf.Core;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.Construction.CMUWall
{
    using MasonryUnitForm = DALRONO.TORMEREX.BusinessLogic.Models.MasonryUnitForm;
    public partial class userControlCMUWallConstructionViewModel : Base.LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        /// <summary>
        /// Expression-bodied property, so the localized help text is read again on every get and is
        /// never cached here.
        /// </summary>
        public string HelpInstallationLayout => DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.HelpInstallationLayout;

        public string HelpInstallationLayoutEditButton => DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.HelpInstallationLayoutEditButton;

        public string HelpInstallationMoistureLevel => DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.HelpInstallationMoistureLevel;

        /// <summary>
        /// Unit switching between Customary and SI
        /// </summary>
        /// <param name="UnitSwitch"></param>
        public void ConstructionSwitch(bool UnitSwitch)
        {
            // Exceptions are logged and swallowed, not rethrown, so any values already converted
            // before the failure stay converted.
            try
            {
                // Logged before the preset check, so every call is recorded, including calls for
                // presets that convert nothing.
                Logger.DebugAsync("Performing unit conversion for Construction values", new Dictionary<string, object>
                {
                    ["UnitSwitch"] = UnitSwitch,
                    ["CurrentUnit"] = Globals.Default.ToCurrentDesignUnit
                });
                // Only the CMU masonry preset converts anything; for any other preset the method
                // does nothing beyond logging.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.MasonryCMU)
                {
                    // IsUnitSwitch has a private setter, so only this class changes it; it is
                    // cleared at the end of this block and again in the catch.
                    IsUnitSwitch = true;

                    // Setting selected Hnom top null as Fheights are converted.
                    MasonryCMUWall.Instance._CMUWallBusinessObject._previousSelectedHnomTop = null;

                    // Edge distances are copied from the backing fields before any combo box is
                    // reselected, and the copies are what gets converted near the end of the
                    // method.
                    _previousFixtureEdgeXM = _fixtureEdgeXM;
                    _previousFixtureEdgeXP = _fixtureEdgeXP;
                    _previousFixtureEdgeYM = _fixtureEdgeYM;
                    _previousFixtureEdgeYP = _fixtureEdgeYP;

                    // The edge flags are copied so the location block below can restore them after
                    // it forces other flags to true.
                    _isPreviousFixtureEdgeXM = _isFixtureEdgeXM;
                    _isPreviousFixtureEdgeXP = _isFixtureEdgeXP;
                    _isPreviousFixtureEdgeYM = _isFixtureEdgeYM;
                    _isPreviousFixtureEdgeYP = _isFixtureEdgeYP;

                    // Unit converison routines for combox values
                    LocalizedText.AllUnitConversions();

                    // Setting previous values as null
                    MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedInsertSize = null;

                    // Each nullable width/height pair is converted as lengths; a null snapshot
                    // stays null.
                    _faceRectangularHW = ConvertRectangularSnapshot(_faceRectangularHW);
                    _topRectangularHW = ConvertRectangularSnapshot(_topRectangularHW);
                    _endRectangularHW = ConvertRectangularSnapshot(_endRectangularHW);

                    // Unit conversions
                    FixtureThickness = Convert.ToDouble(uc.Conversion3D(FixtureThickness.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Length));
                    // A zero height or width is skipped and stays 0, while FixtureThickness is
                    // converted unconditionally.
                    if (FixtureHeight != 0)
                        FixtureHeight = Convert.ToDouble(uc.Conversion3D(FixtureHeight.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Length));
                    if (FixtureWidth != 0)
                        FixtureWidth = Convert.ToDouble(uc.Conversion3D(FixtureWidth.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Length));
                    // Rounded to 4 decimals after conversion, e.g. 1.23456789 becomes 1.2346.
                    LocationX = Math.Round(Convert.ToDouble(uc.Conversion3D(LocationX.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Length)), 4);
                    LocationY = Math.Round(Convert.ToDouble(uc.Conversion3D(LocationY.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Length)), 4);

                    // New Edge Distances
                    EccentricityX = Math.Round(Convert.ToDouble(uc.Conversion3D(EccentricityX.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Length)), 4);
                    // Same 4-decimal rounding as the location values.
                    EccentricityY = Math.Round(Convert.ToDouble(uc.Conversion3D(EccentricityY.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Length)), 4);

                    // long short term
                    ShortTerm = Math.Round(Convert.ToDouble(uc.Conversion3D(ShortTerm, BusinessObjects.QuantityAttribute.QuantityType.Force))).ToString();
                    // The loads are held as strings, converted as forces, and rounded to a whole
                    // number with Math.Round's default to-even rule (2.5 becomes 2) before being
                    // stored back as text.
                    LongTerm = Math.Round(Convert.ToDouble(uc.Conversion3D(LongTerm, BusinessObjects.QuantityAttribute.QuantityType.Force))).ToString();

                    //Masonry Unit Strengths
                    if (_previousSelectedMasonryStrength != null)
                    {
                        // The strength list is rebuilt and the item with the previous Value is
                        // reselected; if none matches, FirstOrDefault leaves the selection null.
                        MasonryUnitStrengths = MasonryStrength.GetStrengthTypes();
                        if (MasonryUnitStrengths != null && MasonryUnitStrengths.Count > 0)
                        {
                            SelectedMasonryUnitStrength = MasonryUnitStrengths.FirstOrDefault(x => x.Value == _previousSelectedMasonryStrength.Value);
                        }
                    }

                    // Ledger Sizes
                    if (_previousSelectedFixtureSize != null)
                    {
                        // Fixture type 3 gets only sizes with Value above 5, the same filter
                        // LoadComboBoxData uses. SelectedFixtureType is dereferenced here without
                        // a null check.
                        if (SelectedFixtureType.Value == 3)
                            LedgerSizes = FixtureLocation.GetFixtureSizes().Where(x => x.Value > 5).ToObservableCollection();
                        else
                            LedgerSizes = FixtureLocation.GetFixtureSizes();
                        if (LedgerSizes != null && LedgerSizes.Count > 0)
                        {
                            // The ledger size is restored by Value from the previous selection, so
                            // the size is kept across the unit change.
                            SelectedLedgerSize = LedgerSizes.FirstOrDefault(x => x.Value == _previousSelectedFixtureSize.Value);
                        }
                    }

                    //Installation Layout
                    if (SelectedFixtureType != null)
                    {
                        // The layout list depends on the fixture type value, so it is rebuilt
                        // before a layout is selected from it.
                        InstallationLayouts = FixtureLocation.GetInstallationLayoutTypes(SelectedFixtureType.Value);

                        // Usage of selected layout type triggers event LayoutPattern_SelectedIndexChanged and causes crash.
                        var OldLayoutPatternValue = SelectedLayoutPattern.OriginalLayoutPattern;

                        // Type 1 always gets layout 1. Type 2 restores the previous R layout or
                        // falls back to 2. Any other type restores the previous layout or falls
                        // back to 1.
                        if (SelectedFixtureType.Value == 1)
                        {
                            SelectedLayoutPattern = InstallationLayouts.FirstOrDefault(val => val.Value == 1);
                        }
                        else if (SelectedFixtureType.Value == 2)
                        {
                            SelectedLayoutPattern = InstallationLayouts.FirstOrDefault(val => val.Value == (_previousSelectedLayoutPatternR != null ? _previousSelectedLayoutPatternR.Value : 2));
                        }
                        else
                        {
                            SelectedLayoutPattern = InstallationLayouts.FirstOrDefault(val => val.Value == (_previousSelectedLayoutPattern != null ? _previousSelectedLayoutPattern.Value : 1));
                        }

                        // OriginalLayoutPattern was read from the old selection before it was
                        // replaced, and is written onto the new item so it survives the switch.
                        SelectedLayoutPattern.OriginalLayoutPattern = OldLayoutPatternValue;
                    }

                    //Attached Member Size
                    if (SelectedAttachmentSize != null)
                    {
                        // The Value is copied before AttachmentSizes is replaced. If no attachment
                        // type is selected, the existing list is kept and searched instead.
                        int tempSelectedAttachmentSize = SelectedAttachmentSize.Value;
                        if (SelectedAttachmentType != null)
                        {
                            AttachmentSizes = ProfileMember.GetProfileMembers(SelectedAttachmentType);
                        }

                        if (AttachmentSizes != null && AttachmentSizes.Count > 0)
                        {
                            // A null result is possible when the rebuilt list has no item with the
                            // old Value.
                            SelectedAttachmentSize = AttachmentSizes.FirstOrDefault(x => x.Value == tempSelectedAttachmentSize);
                        }
                    }

                    //Masonry Unit Forms
                    if (SelectedMasonryUnitForm != null)
                    {
                        // Uses the existing MasonryUnitForms list, which is not rebuilt here. The
                        // guard tests the current selection, while the match uses
                        // _previousSelectedMasonryUnitForm.
                        SelectedMasonryUnitForm = MasonryUnitForms.FirstOrDefault(x => x.Value == _previousSelectedMasonryUnitForm.Value);
                    }

                    //Masonry Unit Sizes
                    if (_previousSelectedMasonryUnitSize != null)
                    {
                        // Same rebuild-then-reselect-by-Value pattern as strengths and ledger
                        // sizes.
                        MasonryUnitSizes = MasonryUnitSize.GetUnitSizeTypes();
                        if (MasonryUnitSizes != null && MasonryUnitSizes.Count > 0)
                        {
                            SelectedMasonryUnitSize = MasonryUnitSizes.FirstOrDefault(x => x.Value == _previousSelectedMasonryUnitSize.Value);
                        }
                    }

                    //Borehole moisture
                    if (_previousSelectedBoreholeMoistureLevel != null)
                    {
                        // Moisture levels follow the same pattern; the selection is reset only
                        // when a previous level was recorded.
                        BoreholeMoistureLevels = FixtureLocation.GetMoistureLevelTypes();
                        if (BoreholeMoistureLevels != null && BoreholeMoistureLevels.Count > 0)
                        {
                            SelectedBoreholeMoistureLevel = BoreholeMoistureLevels.FirstOrDefault(x => x.Value == _previousSelectedBoreholeMoistureLevel.Value);
                        }
                    }

                    // Edge Distance User Inputs
                    if (Globals.Default.ToCurrentDesignUnit == 1)
                    {
                        // Unit system 1 gets 8 and every other value gets 9; LoadValues applies
                        // the same rule.
                        EdgeMaxLength = 8;
                    }
                    else
                    {
                        EdgeMaxLength = 9;
                    }
                    // The pre-switch copies are converted rather than the live properties, so the
                    // reassignments of the combo boxes above have no effect on these values.
                    FixtureEdgeXM = uc.Conversion3D(_previousFixtureEdgeXM, BusinessObjects.QuantityAttribute.QuantityType.Length);
                    FixtureEdgeXP = uc.Conversion3D(_previousFixtureEdgeXP, BusinessObjects.QuantityAttribute.QuantityType.Length);
                    FixtureEdgeYM = uc.Conversion3D(_previousFixtureEdgeYM, BusinessObjects.QuantityAttribute.QuantityType.Length);
                    FixtureEdgeYP = uc.Conversion3D(_previousFixtureEdgeYP, BusinessObjects.QuantityAttribute.QuantityType.Length);

                    //Edge Distance Grid
                    if (SelectedFixtureLocation.Value == 3)
                    {
                        // Location 3: the X flags are forced on with their inputs disabled, and
                        // the Y flags are restored from the copies. The chained assignment sets
                        // every listed property to true.
                        IsMasonryGroutingEnabled = IsFixtureEdgeXM = IsFixtureEdgeXP = IsFixtureEdgeYMEnabled = IsFixtureEdgeYPEnabled = true;
                        IsFixtureEdgeXMEnabled = IsFixtureEdgeXPEnabled = IsMasonryStructureEnabled = false;
                        IsFixtureEdgeYM = _isPreviousFixtureEdgeYM;
                        IsFixtureEdgeYP = _isPreviousFixtureEdgeYP;
                    }
                    else
                    {
                        IsMasonryStructureEnabled = true;
                        if (SelectedFixtureLocation.Value == 2)
                        {
                            // Location 2 mirrors location 3 with the axes swapped: the Y flags are
                            // forced on and the X flags are restored.
                            IsFixtureEdgeYM = IsFixtureEdgeYP = IsFixtureEdgeXMEnabled = IsFixtureEdgeXPEnabled = true;
                            IsMasonryGroutingEnabled = IsFixtureEdgeYMEnabled = IsFixtureEdgeYPEnabled = false;
                            IsFixtureEdgeXM = _isPreviousFixtureEdgeXM;
                            IsFixtureEdgeXP = _isPreviousFixtureEdgeXP;
                        }
                        else
                        {
                            // Any other location enables all four edge inputs and leaves the flags
                            // as they were.
                            IsMasonryGroutingEnabled = true;
                            IsFixtureEdgeYMEnabled = IsFixtureEdgeYPEnabled = IsFixtureEdgeXMEnabled = IsFixtureEdgeXPEnabled = true;
                        }
                    }

                    // Support Condition
                    if (SelectedFixtureType != null && (SelectedFixtureType.Value == 1 || SelectedFixtureType.Value == 2))
                    {
                        // Runs after the location block, so its value of IsMasonryStructureEnabled
                        // overrides whatever that block set: types 1 and 2 enable it and every
                        // other type disables it.
                        IsMasonryFixtureLocationEnabled = IsMasonryStructureEnabled = true;
                    }
                    else
                    {
                        IsMasonryFixtureLocationEnabled = IsMasonryStructureEnabled = false;
                    }
                    // Called while IsUnitSwitch is still true; LoadValues also ends with this
                    // call.
                    EnforceNoneCyMinusDefault();
                    IsUnitSwitch = false;
                }
            }
            catch (Exception ex)
            {
                // Reset here so that a failed conversion does not leave the flag set.
                IsUnitSwitch = false;
                Logger.ErrorAsync("Error in process ConstructionSwitch", ex, new Dictionary<string, object>
                {
                    ["UnitSwitch"] = UnitSwitch
                });
            }
        }

        /// <summary>
        /// Returns null for a null pair; otherwise converts both members as lengths by passing them
        /// to Conversion3D as strings and parsing the result back.
        /// </summary>
        private (double Item1, double Item2)? ConvertRectangularSnapshot((double Item1, double Item2)? snapshot)
        {
            if (snapshot == null)
            {
                return null;
            }

            var faceHorizontal = Convert.ToDouble(uc.Conversion3D(snapshot.Value.Item1.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Length));
            var faceVertical = Convert.ToDouble(uc.Conversion3D(snapshot.Value.Item2.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Length));

            return (faceHorizontal, faceVertical);
        }

        /// <summary>
        /// Property for update and notify the switch control change
        /// </summary>
        public bool IsUnitSwitch { get; private set; }

        public MasonryStructure SelectedMasonryStructureUS { get; set; }
        public MasonryUnitForm SelectedMasonryUnitFormUS { get; set; }

        /// <summary>
        /// Loading user interface default values
        /// </summary>
        private void LoadValues()
        {
            // The language-change flag is logged because it decides below whether some enable
            // states are reset.
            Logger.DebugAsync("Loading installation values", new Dictionary<string, object>
            {
                ["DesignMethod"] = Globals.Default.SelectedDesignMethod.Value,
                ["IsLanguageChange"] = isLangChange
            });
            // Must run first: SetDefaultValues and the checks below select from the lists it
            // fills.
            LoadComboBoxData();
            IsMasonryCrackingEnabled = true;
            // IsCallFromContructor is true only around the default selection and is cleared right
            // after it.
            IsCallFromContructor = true;
            // Only a new design gets grouting, cracking and default selections; an existing design
            // keeps its current selections.
            if (Globals.Default.IsNewDesign)
            {
                IsMasonryGrouting = true;
                IsMasonryCracking = true;
                SetDefaultValues();
            }
            IsCallFromContructor = false;

            // With no fixture type or with type 1, the orientation, layout, size, thickness and
            // edge grid controls are disabled, and attachment type 15 is chosen from the filtered
            // list.
            if (SelectedFixtureType == null || SelectedFixtureType?.Value == 1)
            {
                IsMasonryOrientationEnabled = IsMasonryLayoutEnabled = IsMasonryFixtureSizeEnabled = IsMasonryThicknessEnabled = IsFixtureEdgePanelGridEnabled = false;
                SelectedAttachmentType = AttachmentTypes.FirstOrDefault(t => t.Value == 15);
            }

            // Unit form 2 or fixture location 2 forces grouting on and locks the checkbox;
            // otherwise the checkbox is left editable with its current value.
            if ((SelectedMasonryUnitForm != null && SelectedMasonryUnitForm.Value == 2) || (SelectedFixtureLocation != null && SelectedFixtureLocation.Value == 2))
            {
                IsMasonryGrouting = true;
                IsMasonryGroutingEnabled = false;
            }
            else
            {
                IsMasonryGroutingEnabled = true;
            }

            if (!isLangChange)//changing language should not change the enabled status of the below mentioned controls.
            {
                IsTemperatureServiceRangeGroupEnabled = true;
                IsMethodVisible = true;
                IsAnchorTensionEnabled = true;
            }

            // Same unit-dependent limit as in ConstructionSwitch.
            if (Globals.Default.ToCurrentDesignUnit == 1)
            {
                EdgeMaxLength = 8;
            }
            else
            {
                EdgeMaxLength = 9;
            }
            // Applied after all selections above, so it sees the final state.
            EnforceNoneCyMinusDefault();
            // The count falls back to "0" when MasonryStructures is null.
            Logger.DebugAsync("Installation values loaded successfully", new Dictionary<string, object>
            {
                ["TypesCount"] = MasonryStructures?.Count.ToString() ?? "0"
            });
        }

        /// <summary>
        /// Loading comboBox data sources
        /// </summary>
        private void LoadComboBoxData()
        {
            //intializing data for fixtureType combobox
            FixtureTypes = FixtureType.GetFixtureTypes();

            //intializing data for MasonryStructure combobox
            MasonryStructures = MasonryStructure.GetStructureBondTypes();
            //intializing data for MasonryUnitForm combobox
            MasonryUnitForms = MasonryUnitForm.GetUnitFormTypes();

            //intializing data for MasonryUnitSize combobox
            MasonryUnitSizes = MasonryUnitSize.GetUnitSizeTypes();

            //intializing data for Masonry Strength combobox
            MasonryUnitStrengths = MasonryStrength.GetStrengthTypes();

            //intializing data for Fixture Location combobox
            FixtureLocations = FixtureLocation.GetFixtureLocationTypes();

            //intializing data for Ledger Size combobox
            LedgerSizes = FixtureLocation.GetFixtureSizes().Where(x => x.Value > 5).ToObservableCollection();

            //intializing data for ledger Orientation combobox
            LedgerOrientations = FixtureLocation.GetFixtureOrientationTypes();

            //intializing data for Attachment Type comboBox
            AttachmentTypes = ProfileType.GetProfileTypes(Globals.Default.SelectedDesignMethod.Value).Where(x => x.Value != 8 && x.Value != 9 && x.Value != 10).ToObservableCollection();

            // intializing Layouts
            InstallationLayouts = FixtureLocation.GetInstallationLayoutTypes(1);

            // intializing Moisture Level
            BoreholeMoistureLevels = FixtureLocation.GetMoistureLevelTypes();

            //intializing Spacings
            SpacingTensions = SpacingTension.GetSpacingTensions(Globals.Default.SelectedDesignMethod.Value);

            //intializing data for Temprature Range comboBox
            TemperatureRanges = TemperatureRange.GetTemperatureRanges();

            Direction.GetDirections();

            //set  Masoonry Standard values for FixtureType
            if (SelectedFixtureType == null || SelectedFixtureType?.Value == 1)
                SelectedLayoutPattern = InstallationLayouts.FirstOrDefault(val => val.Value == 4);

            // Unit form 1 is selected on every load, including for existing designs, because this
            // method is called before the IsNewDesign check.
            SelectedMasonryUnitForm = MasonryUnitForms.FirstOrDefault(t => t.Value == 1);
        }

        /// <summary>
        /// Setting containers default values
        /// </summary>
        private void SetDefaultValues()
        {
            // Any exception is logged only; the selections made before it stay in place.
            try
            {
                // Each default is chosen by Value, or by ID for the temperature range; a missing
                // entry yields null instead of throwing.
                SelectedMasonryStructure = MasonryStructures.FirstOrDefault(t => t.Value == 1);
                SelectedMasonryUnitForm = MasonryUnitForms.FirstOrDefault(t => t.Value == 1);
                SelectedMasonryUnitSize = MasonryUnitSizes.FirstOrDefault(t => t.Value == 2);
                SelectedMasonryUnitStrength = MasonryUnitStrengths.FirstOrDefault(t => t.Value == 1);
                SelectedFixtureLocation = FixtureLocations.FirstOrDefault(t => t.Value == 1);
                SelectedFixtureType = FixtureTypes.FirstOrDefault(t => t.Value == 1);
                SelectedLedgerOrientation = LedgerOrientations.FirstOrDefault(t => t.Value == 1);
                SelectedTemperatureRange = TemperatureRanges.FirstOrDefault(t => t.ID == 4);//setting the service temperature range to Ta (44°C / 24°C) By Default.
                SelectedLayoutPattern = InstallationLayouts.FirstOrDefault(t => t.Value == 4);//setting the custom grid to R by default.
                SelectedBoreholeMoistureLevel = BoreholeMoistureLevels.FirstOrDefault(t => t.Value == 1);
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error occured in SetDefaultValues():", ex, null);
            }
        }

        /// <summary>
        /// Performing cracking calculation when reduced torque value change 
        /// </summary>
        private void TriggerCminCalculation()
        {
            // The work itself is not done here; the method only sends a message and logs.
            try
            {
                Logger.DebugAsync("Starting Cmin calculation for reduced torque change", null);

                // Sends true under this token; any calculation happens in recipients registered
                // for that token.
                Messenger.Default.Send(true, "ChangesTriggeredForAdhesiveAnchorsWithTorqueChecked");

                Logger.InfoAsync("TriggerCminCalculation - Calculation execution completed.", null);
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error occured in TriggerCminCalculation", ex, null);
            }
        }
    }
}
