using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.DataAccess.Helper;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Point = System.Windows.Point;
using System.Text.RegularExpressions;
using UnitsNet;
using Length = UnitsNet.Length;
using DALRONO.TORMEREX.UIPresentation.Converters;
using DALRONO.TORMEREX.Shared;
using System.Windows.Controls;
using System.Xml.Serialization;
using static DALRONO.TORMEREX.Shared.Globals;
using static BusinessObjects.QuantityAttribute;




namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.Construction.CMUWall
{
    using Reference1ProfileTypesEnum = DALRONO.TORMEREX.BusinessLogic.Codes.ProfileType;
    using MasonryUnitForm = DALRONO.TORMEREX.BusinessLogic.Models.MasonryUnitForm;
    public partial class userControlCMUWallConstructionViewModel : LoggingViewModelBase
    {
        #region Rectangular Fixture Default Dimensions

        /// <summary>
        /// Sets fixture default dimensions based on the selected anchor location.
        /// Each location can have different default H and W values.
        /// Uses per-location snapshots to preserve previously saved (loaded) values.
        /// In Imperial mode, defaults are H=5in and W=10in.
        /// In Metric mode, defaults are H=127mm and W=254mm.
        /// </summary>
        private void ApplyRectangularFixtureLocationDefaults(global::DALRONO.TORMEREX.BusinessLogic.Models.FixtureLocation location)
        {
            // A null location changes nothing. Values other than 1, 2 and 3 also return early, so
            // the current height and width are kept.
            if (location == null) return;

            // Check if there are preserved (loaded) values for this location
            (double H, double W)? preserved = null;
            switch (location.Value)
            {
                case 1: preserved = _faceRectangularHW; break;
                case 2: preserved = _topRectangularHW; break;
                case 3: preserved = _endRectangularHW; break;
                default: return;
            }

            // A stored snapshot wins over the defaults, so a location reselected after loading or
            // editing shows its last values.
            if (preserved.HasValue)
            {
                // Restore previously loaded values for this location
                FixtureHeight = preserved.Value.H;
                FixtureWidth = preserved.Value.W;
            }
            else
            {
                // No preserved values: apply unit-aware defaults
                if (!Globals.Default.IsNewDesign) return;

                // Imperial: 5in/10in; Metric: 127mm (127 internal mm)/254mm
                double defaultH = Globals.Default.ToCurrentDesignUnit == UnitTypeEnum.Metric ? 127.0 : 5.0;
                double defaultW = Globals.Default.ToCurrentDesignUnit == UnitTypeEnum.Metric ? 254.0 : 10.0;

                const int locEnd = 3;
                double hVal, wVal;

                // End swaps the pair. In Imperial this gives H=10 and W=5, and in Metric H=254 and
                // W=127.
                if (location.Value == locEnd)
                {
                    // End: H = larger, W = smaller
                    hVal = defaultW;
                    wVal = defaultH;
                }
                else
                {
                    // Face / Top: H = smaller, W = larger
                    hVal = defaultH;
                    wVal = defaultW;
                }

                FixtureHeight = hVal;
                FixtureWidth = wVal;
            }
        }



        /// <summary>
        /// In new design mode, sets AnchorRotation to 90 for the End location and to 0 otherwise.
        /// </summary>
        private void ApplyRectangularAnchorLayoutDefaults(global::DALRONO.TORMEREX.BusinessLogic.Models.FixtureLocation location)
        {
            if (!Globals.Default.IsNewDesign || location == null) return;
            // In a new design the rotation is 90 for location 3 and 0 for every other location.
            AnchorRotation = location.Value == 3 ? 90 : 0;
        }

        /// <summary>
        /// Persist current H/W values into the snapshot for the currently selected location.
        /// Called from property setters (FixtureHeight/FixtureWidth) after updating.
        /// </summary>
        private void UpdateCurrentLocationRectangularSnapshot()
        {
            // With no selected location, no snapshot is written.
            int? loc = SelectedFixtureLocation?.Value;
            if (!loc.HasValue) return;
            switch (loc.Value)
            {
                // The snapshot stores both backing fields together, so editing only one dimension
                // still records the pair as it currently stands.
                case 1: _faceRectangularHW = (_fixtureHeight, _fixtureWidth); break;
                case 2: _topRectangularHW = (_fixtureHeight, _fixtureWidth); break;
                case 3: _endRectangularHW = (_fixtureHeight, _fixtureWidth); break;
            }
        }

        #endregion

        public double FixtureHeight
        {
            get { return _fixtureHeight; }
            set
            {
                // Guard against NaN/Infinity from TextBox binding (masonry 3D values supplement)
                if (double.IsNaN(value) || double.IsInfinity(value) || value <= 0) return;

                if (value != _fixtureHeight) { _fixtureHeight = value; }
                // The 3D preview and the property change notification are updated even when the
                // value is unchanged.
                CMUWall_Layout.Instance._valuesTo3D.FixtureHeight = value;
                // The business object is written only under the SinglePlate preset and only when
                // its value differs.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.SinglePlate && MasonryCMUWall.Instance._CMUWallBusinessObject.FixtureHeight != value)
                { MasonryCMUWall.Instance._CMUWallBusinessObject.FixtureHeight = value; }
                RaisePropertyChanged(nameof(FixtureHeight));
                // Save H/W snapshot for current location
                UpdateCurrentLocationRectangularSnapshot();
            }
        }
        public double FixtureWidth
        {
            get { return _fixtureWidth; }
            set
            {
                // Guard against NaN/Infinity from TextBox binding (masonry 3D values supplement)
                if (double.IsNaN(value) || double.IsInfinity(value) || value <= 0) return;

                if (value != _fixtureWidth) { _fixtureWidth = value; }
                CMUWall_Layout.Instance._valuesTo3D.FixtureWidth = value;
                if (Globals.Default.SelectedDesignPreset == DesignPresets.SinglePlate && MasonryCMUWall.Instance._CMUWallBusinessObject.FixtureWidth != value) { MasonryCMUWall.Instance._CMUWallBusinessObject.FixtureWidth = value; }
                RaisePropertyChanged(nameof(FixtureWidth));
                // Save H/W snapshot for current location
                UpdateCurrentLocationRectangularSnapshot();
            }
        }

        /// <summary>
        /// Gets or sets the collection of available Installation Layout types.
        /// Represents different types of installation layouts that can be selected in the UI.
        /// Automatically applies language translations when current language changes.
        /// </summary>
        public ObservableCollection<FixtureLocation> InstallationLayouts
        {
            get { return _installationLayout; }
            set
            {
                if (value != _installationLayout) { _installationLayout = value; }
                // After a language change, the selection is looked up again by name in the new
                // list. If nothing matches, the setter's null guard keeps the old item.
                if (isLangChange)
                {
                    if (_installationLayout != null && _installationLayout.Count > 0)
                    {
                        SelectedLayoutPattern = _installationLayout.Where(a => a.Name == _selectedInstallationLayout?.Name)?.Select(a => a).FirstOrDefault();
                    }
                }
                RaisePropertyChanged(nameof(InstallationLayouts));
            }
        }

        /// <summary>
        /// Gets or sets the selected Installation Layout.
        /// Represents the currently chosen installation layout type.
        /// </summary>
        public FixtureLocation SelectedLayoutPattern
        {
            get { return _selectedInstallationLayout; }
            set
            {
                // A null selection is ignored, for example when a combo box clears while its list
                // is being replaced.
                if (value == null) return;
                if (value != null)
                {
                    // Remembers the last pattern separately for the roof or elevated cover type,
                    // the ledger type and all other types. This lets each fixture type restore its
                    // own choice later.
                    if (_previousSelectedLayoutPatternR != value && SelectedFixtureType?.Value == (int)FixtureTypeEnum.RoofOrElevatedCover) _previousSelectedLayoutPatternR = value;
                    else if (_previousSelectedPattrenLedger != value && SelectedFixtureType?.Value == (int)FixtureTypeEnum.LedgerFixture) _previousSelectedPattrenLedger = value;
                    else _previousSelectedLayoutPattern = value;
                    // This value is overwritten below by the outgoing selection whenever one
                    // exists, so the global ends up holding the previous pattern's name.
                    Globals.Default.PreviousSelectedLayoutPattern = value.Name;
                }
                if (_selectedInstallationLayout != null)
                {
                    Globals.Default.PreviousSelectedLayoutPattern = _selectedInstallationLayout.Name;
                }

                if (value != _selectedInstallationLayout)
                {
                    _selectedInstallationLayout = value;

                }

                // These fallbacks restore a remembered pattern when value is null. The early
                // return above means they only matter if that guard changes.
                if (value == null && _previousSelectedLayoutPatternR != null && SelectedFixtureType?.Value == (int)FixtureTypeEnum.RoofOrElevatedCover)
                {
                    _selectedInstallationLayout = value = _previousSelectedLayoutPatternR;
                }
                if (value == null && _previousSelectedPattrenLedger != null && SelectedFixtureType?.Value == (int)FixtureTypeEnum.LedgerFixture)
                {
                    _selectedInstallationLayout = value = _previousSelectedPattrenLedger;
                }

                if (value == null && _previousSelectedLayoutPattern != null)
                {
                    _selectedInstallationLayout = value = _previousSelectedLayoutPattern;
                }
                if (_previousSelectedLayoutPattern != value && SelectedFixtureType?.Value == (int)FixtureTypeEnum.LedgerFixture)
                    _previousSelectedLayoutPattern = value;
                RaisePropertyChanged(nameof(SelectedLayoutPattern));
                // During a language change the lists are rebuilt with translated items. Pushing to
                // the 3D preview and the business object is skipped so the re-selection is not
                // treated as a user edit.
                if (!isLangChange)
                {
                    if (value != null)
                    {
                        CMUWall_Layout.Instance._valuesTo3D.SelectedLayoutPattern = value;
                        // Only this layout value seeds the grid settings. Rows and columns of zero
                        // become 2, so a fresh grid starts at 2 x 2 and four anchors.
                        if (value.Value == 9)
                        {
                            var selectedLayout = MasonryCMUWall.Instance._CMUWallBusinessObject;
                            selectedLayout.IsShellPattern = selectedLayout.IsShellPattern;
                            selectedLayout.IsExcludeCorners = selectedLayout.IsExcludeCorners;
                            selectedLayout.nNumOfRows = selectedLayout.nNumOfRows == 0 ? 2 : selectedLayout.nNumOfRows;
                            selectedLayout.nNumOfCols = selectedLayout.nNumOfCols == 0 ? 2 : selectedLayout.nNumOfCols;

                            // A zero spacing counts as unset and gets a default in the current
                            // design unit: 4 in Imperial or 100 in Metric. A non-zero spacing is
                            // passed through Conversion3D instead.
                            if (selectedLayout.nXSpacing == 0)
                            {
                                if (Globals.Default.ToCurrentDesignUnit == UnitTypeEnum.Imperial)
                                {
                                    selectedLayout.nXSpacing = 4;
                                }
                                else
                                {
                                    selectedLayout.nXSpacing = 100;
                                }
                            }
                            else
                            {
                                selectedLayout.nXSpacing = Convert.ToDouble(uc.Conversion3D(selectedLayout.nXSpacing.ToString(), QuantityType.Length));

                            }
                            if (selectedLayout.nYSpacing == 0)
                            {
                                if (Globals.Default.ToCurrentDesignUnit == UnitTypeEnum.Imperial)
                                {
                                    selectedLayout.nYSpacing = 4;
                                }
                                else
                                {
                                    selectedLayout.nYSpacing = 100;
                                }
                            }
                            else
                            {
                                selectedLayout.nYSpacing = Convert.ToDouble(uc.Conversion3D(selectedLayout.nYSpacing.ToString(), QuantityType.Length));
                            }
                            MasonryCMUWall.Instance._CMUWallBusinessObject.nYSpacing = selectedLayout.nYSpacing;
                            MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing = selectedLayout.nXSpacing;
                            MasonryCMUWall.Instance._CMUWallBusinessObject.IsShellPattern = selectedLayout.IsShellPattern;
                            MasonryCMUWall.Instance._CMUWallBusinessObject.IsExcludeCorners = selectedLayout.IsExcludeCorners;
                            // The anchor count is rows times columns, so the defaulted 2 x 2 grid
                            // gives 4. ProcessFixtureLocations, which runs later in this setter
                            // under the SinglePlate preset, can overwrite this count from the
                            // layout name.
                            MasonryCMUWall.Instance._CMUWallBusinessObject.MasonryAnchorCount = selectedLayout.nNumOfRows*selectedLayout.nNumOfCols;


                        }
                    }
                    // The anchor count comes from the plate hole data when it has anchor points.
                    // Otherwise it falls back to the business object's count.
                    if (Globals.Default.PlateAndAnchorData != null && Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints != null)
                    {
                        Count = Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Count;
                    }
                    else
                    {
                        Count = MasonryCMUWall.Instance._CMUWallBusinessObject.Count;
                    }
                }

                if (Globals.Default.SelectedDesignPreset == DesignPresets.SinglePlate && value != null)
                {
                    ProcessFixtureLocations(value);
                }
                // The business object update runs on a background task, so it may finish after
                // this setter returns. Exceptions are logged rather than thrown to the binding.
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.SinglePlate)
                        {
                            var Data =MasonryCMUWall.Instance?._CMUWallBusinessObject;


                            if (Data != null && value != null)
                            {
                                if (SelectedFixtureType?.Value == (int)FixtureTypeEnum.RoofOrElevatedCover)
                                    Data.SelectedLayoutPattern = value??_previousSelectedLayoutPatternR;
                                else
                                {
                                    Data.SelectedLayoutPattern = value ?? _previousSelectedLayoutPatternR;
                                    // The original layout name is taken first from the
                                    // roof/elevated pattern, then from the general pattern, then
                                    // from the new selection. It is then copied onto the new
                                    // selection so it survives the change.
                                    var originalLayout =
                                        _previousSelectedLayoutPatternR?.OriginalLayoutPattern ??
                                        _previousSelectedLayoutPattern?.OriginalLayoutPattern ??
                                        Data.SelectedLayoutPattern?.OriginalLayoutPattern;
                                    if (Data.SelectedLayoutPattern != null)
                                        Data.SelectedLayoutPattern.OriginalLayoutPattern = originalLayout;
                                }

                                // Tells the loads combination view that the layout changed, using
                                // the current fixture type.
                                if (SelectedFixtureType != null)
                                    Messenger.Default.Send(new ComboSelectionChangedMessage(SelectedFixtureType.Value), "LoadsCombination");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorAsync("Error occured in SelectedLayoutPattern():", ex, null);
                    }
                });

            }
        }


        /// <summary>
        /// Derives the anchor count from the layout name and writes it to the business object. This
        /// replaces any count set earlier.
        /// </summary>
        public void ProcessFixtureLocations(FixtureLocation Fixture)
        {

            int MasonryAnchorCount1 = 0;
            int MasonryAnchorCount2 = 0;
            if (string.IsNullOrWhiteSpace(Fixture.Name))
            {
                MasonryAnchorCount1 = 0;
                MasonryAnchorCount2 = 0;
            }

            // The name is trimmed and upper-cased before matching, so "2 x 3" and "2X3" give the
            // same result.
            string input = Fixture.Name.Trim().ToUpper();

            // ✅ Case 1: "2X3", "2 x 3", etc.
            var gridMatch = Regex.Match(input, @"^(\d+)\s*[Xx]\s*(\d+)");
            // A leading "rows x columns" prefix gives both factors. For example "2X3" gives 2 and
            // 3, so 6 anchors.
            if (gridMatch.Success)
            {
                MasonryAnchorCount1 =int.Parse(gridMatch.Groups[1].Value);
                MasonryAnchorCount2 =int.Parse(gridMatch.Groups[2].Value);
            }

            // ✅ Case 2: "3 - S1", "3-S2", etc.
            var shearMatch = Regex.Match(input, @"^(\d+)\s*-\s*S\d+", RegexOptions.IgnoreCase);
            // A "count - S<n>" name is a single row. For example "3 - S1" gives 3 x 1, so 3
            // anchors. It is checked after the grid case, so it overrides that result when both
            // match.
            if (shearMatch.Success)
            {
                MasonryAnchorCount1 =int.Parse(shearMatch.Groups[1].Value);
                MasonryAnchorCount2 =1;
            }

            // ✅ Case 3: Only number (like "3")
            if (int.TryParse(input, out int singleVal))
            {
                MasonryAnchorCount1 = singleVal;
                MasonryAnchorCount2 = 1;
            }

            // ✅ Set anchor count on the business object
            MasonryCMUWall.Instance._CMUWallBusinessObject.MasonryAnchorCount= MasonryAnchorCount1* MasonryAnchorCount2;
        }
        /// <summary>
        /// Gets or sets the collection of Borehole Moisture Levels.
        /// Represents different moisture levels available for borehole installation.
        /// </summary>
        public ObservableCollection<FixtureLocation> BoreholeMoistureLevels
        {
            get { return _boreholeMoistureLevel; }
            set
            {
                if (value != _boreholeMoistureLevel) { _boreholeMoistureLevel = value; }
                if (isLangChange)
                {
                    if (_boreholeMoistureLevel != null && _boreholeMoistureLevel.Count > 0)
                    {
                        // Re-selects by name in the translated list. Unlike the layout setter, a
                        // missed name stores null here.
                        SelectedBoreholeMoistureLevel = _boreholeMoistureLevel.Where(a => a.Name == _selectedBoreholeMoistureLevel?.Name)?.Select(a => a).FirstOrDefault();
                    }
                }
                RaisePropertyChanged(nameof(BoreholeMoistureLevels));
            }
        }


        /// <summary>
        /// Gets or sets the selected Borehole Moisture Level.
        /// Represents the currently chosen moisture level for borehole installation.
        /// </summary>
        public FixtureLocation SelectedBoreholeMoistureLevel
        {
            get { return _selectedBoreholeMoistureLevel; }
            set
            {
                // Only the first value is remembered as the previous level, and that value may be
                // null.
                if (_previousSelectedBoreholeMoistureLevel == null)
                {
                    _previousSelectedBoreholeMoistureLevel = value;
                }
                if (value != _selectedBoreholeMoistureLevel) { _selectedBoreholeMoistureLevel = (value); }
                RaisePropertyChanged(nameof(SelectedBoreholeMoistureLevel));
                if (!isLangChange)
                {
                    // The 3D preview gets the value even when it is null, but not during a
                    // language change.
                    CMUWall_Layout.Instance._valuesTo3D.SelectedBoreholeMoistureLevel = (value);
                }
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // The business object is updated on a background task, and only under the
                        // SinglePlate preset.
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.SinglePlate) { MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedBoreholeMoistureLevel = value; }
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorAsync("Error occured in SelectedBoreholeMoistureLevel():", ex, null);
                    }
                });
            }
        }

        /// <summary>
        /// Gets or sets the collection of Attachment Types.
        /// Represents different types of attachments that can be selected in the UI.
        /// Automatically applies language translations when current language changes.
        /// </summary>
        public ObservableCollection<ProfileType> AttachmentTypes
        {
            get { return _attachmentTypes; }
            set
            {
                if (value != _attachmentTypes) { _attachmentTypes = value; }
                try
                {
                    if (isLangChange)
                    {
                        if (_attachmentTypes != null)
                        {
                            // Keeps the same attachment type by value after translation. When
                            // nothing is selected it falls back to Rectangular.
                            SelectedAttachmentType = _attachmentTypes.FirstOrDefault(a => a.Value == (SelectedAttachmentType != null ? SelectedAttachmentType.Value : (int)Reference1ProfileTypesEnum.Rectangular));
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error occured in AttachmentTypes property:", ex, null);
                }
                RaisePropertyChanged(nameof(AttachmentTypes));
            }
        }


        /// <summary>
        /// Loads and initializes masonry structure options based on selected fixture type
        /// for design preset configuration.
        /// </summary>
        /// <param name="selectedDesignFixtureType">
        /// The selected fixture type (Slab Mounted or Wall Mounted) that determines
        /// which masonry structure options to load.
        /// </param>
        /// <remarks>
        /// This method performs the following:
        /// 1. Validates if masonry structures collection is populated
        /// 2. Sets default structure selection based on fixture type
        /// 3. Enables/disables structure selection based on fixture type
        /// 4. Handles error cases with appropriate logging and user notification
        /// </remarks>
        private void LoadDesignMesonryStructures(FixtureType selectedDesignFixtureType)
        {
            try
            {
                if (MasonryStructures != null && MasonryStructures.Count > 0)
                {
                    // Wall mounted fixes the structure to value 1 and locks the choice. Other
                    // types use the stored design structure value and allow editing.
                    if (selectedDesignFixtureType.Value == (int)FixtureTypesEnum.WallMounted)
                    {
                        SelectedMasonryStructure = MasonryStructures.FirstOrDefault(t => t.Value == 1);
                        IsMasonryStructureEnabled = false;
                    }
                    else
                    {
                        SelectedMasonryStructure = MasonryStructures.FirstOrDefault(t => t.Value == Globals.Default.DesignMasonryStructures);
                        IsMasonryStructureEnabled = true;
                    }
                }
                else
                {
                    SelectedMasonryStructure = MasonryStructures.FirstOrDefault();
                }
            }
            catch (Exception exp)
            {
                Logger.ErrorAsync("Error while load design preset -LoadDesignMesonryStructures()", exp, null);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }

        /// <summary>
        /// Loads and initializes masonry unit form options based on selected fixture type
        /// for design preset configuration.
        /// </summary>
        /// <param name="selectedDesignFixtureType">
        /// The selected fixture type (Slab Mounted or Wall Mounted) that determines
        /// which masonry unit form options to load.
        /// </param>
        /// <remarks>
        /// This method performs the following:
        /// 1. Sets default unit form selection based on fixture type
        /// 2. Enables/disables unit form selection based on fixture type
        /// 3. Handles error cases with appropriate logging and user notification
        /// </remarks>
        private void LoadDesignMesonryUnitForms(FixtureType selectedDesignFixtureType)
        {
            try
            {
                IsMasonryUnitFormEnabled = true;
                if (MasonryUnitForms != null && MasonryUnitForms.Count > 0)
                {
                    // Wall mounted locks the unit form. A new design uses value 2; a loaded design
                    // uses the business object's form.
                    if (selectedDesignFixtureType?.Value == (int)FixtureTypesEnum.WallMounted)
                    {
                        SelectedMasonryUnitForm = !Globals.Default.IsNewDesign?
                            MasonryUnitForms.FirstOrDefault(t => t.Value == MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedMasonryUnitForm?.Value):
                            MasonryUnitForms.FirstOrDefault(t => t.Value == 2);
                        IsMasonryUnitFormEnabled = false;
                  
                    }
                    else
                    {
                        // For other fixture types, a new design restores the previously chosen
                        // form or uses value 1. A loaded design uses the business object's form.
                        SelectedMasonryUnitForm = !Globals.Default.IsNewDesign ?
                        MasonryUnitForms.FirstOrDefault(t => t.Value == MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedMasonryUnitForm?.Value) :
                        MasonryUnitForms.FirstOrDefault(t => t.Value == (_previousSelectedMasonryUnitForm != null ? _previousSelectedMasonryUnitForm.Value : 1));
                        IsMasonryUnitFormEnabled = true;
                    }
                }
                else
                {
                    SelectedMasonryUnitForm = MasonryUnitForms.FirstOrDefault();
                }
            }
            catch (Exception exp)
            {
                Logger.ErrorAsync("Error while load design preset -LoadDesignMesonryStructures()", exp, null);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }

        /// <summary>
        /// Loads and initializes masonry installation layout options based on selected
        /// fixture type for design preset configuration.
        /// </summary>
        /// <param name="selectedDesignFixtureType">
        /// The selected fixture type that determines
        /// which masonry installation layout options to load.
        /// </param>
        /// <remarks>
        /// This method performs the following:
        /// 1. Loads installation layout types specific to the selected fixture type
        /// 2. Sets default layout selection based on fixture type
        /// 3. For slab-mounted fixtures, uses the previously selected layout or defaults to Top
        /// 4. Preserves the original layout pattern name across selection changes
        /// 5. Handles error cases with appropriate logging and user notification
        /// </remarks>
        private void LoadDesignMesonryInstalLayout(FixtureType selectedDesignFixtureType)
        {
            try
            {
                // Layout options depend on the fixture type, so the list is reloaded before a
                // default is picked.
                InstallationLayouts = FixtureLocation.GetInstallationLayoutTypes(selectedDesignFixtureType.Value);
                if (InstallationLayouts != null && InstallationLayouts.Count > 0)
                {
                    // The original layout name is captured before the new selection replaces it,
                    // and is written back onto the new selection afterwards.
                    string OriginalLayoutPattern = SelectedLayoutPattern?.OriginalLayoutPattern;
                    // Fixture type 1 always starts on Face.
                    if (selectedDesignFixtureType.Value == 1) { SelectedLayoutPattern = InstallationLayouts.FirstOrDefault(val => val.Value == (int)FixtureLocationEnum.Face); }
                    else if (selectedDesignFixtureType.Value == (int)FixtureTypesEnum.SlabMounted) { SelectedLayoutPattern = InstallationLayouts.FirstOrDefault(val => val.Value == (_previousSelectedLayoutPatternR == null ? (int)FixtureLocationEnum.Top : (_previousSelectedLayoutPatternR != null ? _previousSelectedLayoutPatternR.Value : (int)FixtureLocationEnum.Top))); }
                    else
                    {
                        // Any other fixture type uses the remembered ledger pattern, or Borehole
                        // when none is stored.
                        SelectedLayoutPattern = InstallationLayouts.FirstOrDefault(val => val.Value == (_previousSelectedPattrenLedger == null ? (int)FixtureLocationEnum.Borehole : _previousSelectedPattrenLedger.Value)); //This is for Ledger
                    }

                    if (SelectedLayoutPattern != null && !string.IsNullOrEmpty(OriginalLayoutPattern)) { SelectedLayoutPattern.OriginalLayoutPattern = OriginalLayoutPattern; }

                }
                else
                {
                    InstallationLayouts = FixtureLocation.GetInstallationLayoutTypes(selectedDesignFixtureType.Value);
                }
            }
            catch (Exception exp)
            {
                Logger.ErrorAsync("Error while load design preset -LoadDesignMesonryInstalLayout()", exp, null);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }

        public int SelectedIndexMasonryStructures
        {
            get { return _selectedIndexMasonryStructures; }
            set
            {
                if (value != _selectedIndexMasonryStructures)
                {
                    _selectedIndexMasonryStructures = value;
                }
                RaisePropertyChanged(nameof(SelectedIndexMasonryStructures));
            }
        }
        /// <summary>
        /// Gets or sets the collection of available Design Masonry Structures.
        /// Represents different masonry structure options available for the design.
        /// </summary>
        public ObservableCollection<MasonryStructure> DesignStructuresCollection
        {
            get => _designStructuresCollection;
            set
            {
                if (value != _designStructuresCollection)
                {
                    _designStructuresCollection = value;
                }
                // The structure is re-selected only for a language change with a non-empty list.
                if (isLangChange && _designStructuresCollection != null && _designStructuresCollection.Count > 0)
                {
                    // Keeps the selected structure by value when the list is rebuilt for a
                    // language change. This requires a structure to already be selected.
                    SelectedMasonryStructure = _designStructuresCollection.Where(a => a.Value == SelectedMasonryStructure.Value).Select(a => a).FirstOrDefault();
                }
                RaisePropertyChanged(nameof(DesignStructuresCollection));
            }
        }

        /// <summary>
        /// Gets or sets the collection of available Design Masonry Unit Forms.
        /// Represents different masonry unit form options available for the design.
        /// </summary>
        public ObservableCollection<MasonryUnitForm> DesignUnitFormsCollection
        {
            get => _designUnitFormsCollection;
            set
            {
                if (value != _designUnitFormsCollection)
                {
                    _designUnitFormsCollection = value;
                }
                RaisePropertyChanged(nameof(DesignUnitFormsCollection));
            }
        }
    }

}
