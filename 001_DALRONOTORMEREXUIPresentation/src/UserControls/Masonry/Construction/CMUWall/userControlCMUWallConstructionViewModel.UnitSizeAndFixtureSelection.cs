/*
 * Handles the combo-box selections of the CMU wall construction view model: masonry unit size,
 * unit strength, fixture location, ledger size and fixture type. Each selection setter stores the
 * value and keeps a previous copy, which the matching collection setter uses during a language
 * change (isLangChange) to reselect the item with the same Value. Unless a language change is
 * running, the value is pushed to the 3D layout's value holder; when the CMU wall preset is
 * active, it is also pushed to the CMU wall business object. The fixture type and location setters
 * recompute enabled and visible flags, share the valChanged field, and lower and raise
 * Is3DModelTriggered around their updates.
 */
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.BuiltInExtensions;
using DevExpress.Xpo;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.Construction.CMUWall
{
    public partial class userControlCMUWallConstructionViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        #region Selected Combo Values
        /// <summary>
        /// Collection - MasonryUnitSize
        /// </summary>
        public MasonryUnitSize SelectedMasonryUnitSize
        {
            get => _selectedMasonryUnitSize;
            set
            {                
                // Initialize _previousSelectedMasonryUnitSize on first use
                if (_previousSelectedMasonryUnitSize == null)
                {
                    // On the first set the previous value is seeded from the incoming value, which
                    // may itself be null.
                    _previousSelectedMasonryUnitSize = value;
                }
                // Previous only ever takes non-null values, so it holds the last real size even
                // after the combo is cleared.
                if (value != _selectedMasonryUnitSize)
                {
                    if (value != null)
                    {
                        _previousSelectedMasonryUnitSize = value; // Save the current value as the previous value
                    }                
                    _selectedMasonryUnitSize = value;
                }
                // During a language change the 3D holder keeps its size, and a null value never
                // reaches it.
                if (!isLangChange)
                {
                    if (value != null)
                    {
                        CMUWall_Layout.Instance._valuesTo3D.SelectedMasonryUnitSize = value;
                    }
                }

                if (Globals.Default.SelectedDesignPreset == DesignPresets.CMUWall)
                {
                    // A cleared combo sends the last real size instead of null, for example
                    // picking size A and then setting null still leaves A in the business object.
                    MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedMasonryUnitSize = value == null ? _previousSelectedMasonryUnitSize : value;
                }
                // Edge values are recomputed and the change raised on every set, even when the
                // same size is assigned again.
                UpdateEdgeValues();
                RaisePropertyChanged("SelectedMasonryUnitSize");
            }
        }

        /// <summary>
        /// Collection - SelectedMasonryUnitStrength
        /// </summary>
        public ObservableCollection<MasonryStrength> MasonryUnitStrengths
        {
            get => _masonryStrength;
            set
            {
                if (value != _masonryStrength)
                {
                    _masonryStrength = value;
                }
                if (isLangChange && _masonryStrength != null && _masonryStrength.Count > 0)
                {
                    // Strength is matched by Value, not by reference, so the equivalent item in
                    // the reloaded list is chosen; if no item matches, the selection becomes null.
                    var targetValue = SelectedMasonryUnitStrength?.Value ?? 1; // Default to 1 if SelectedMasonryUnitStrength is null
                    // This assignment runs the full strength setter, but with isLangChange set it
                    // skips the 3D push.
                    SelectedMasonryUnitStrength = _masonryStrength.FirstOrDefault(a => a.Value == targetValue);
                }
                RaisePropertyChanged("MasonryUnitStrengths");
            }
        }

        /// <summary>
        /// Collection - SelectedMasonryUnitStrength
        /// </summary>
        public MasonryStrength SelectedMasonryUnitStrength
        {
            get => _selectedMasonryStrength;
            set
            {
                // Records the strength held before this set; on the very first set, when none is
                // held, it records the incoming value instead.
                _previousSelectedMasonryStrength = _selectedMasonryStrength == null ? value : _selectedMasonryStrength;
                if (value != _selectedMasonryStrength)
                {
                    _selectedMasonryStrength = value;
                }
                if (!isLangChange)
                {
                    // Unlike unit size, null is pushed to the 3D holder here as well.
                    CMUWall_Layout.Instance._valuesTo3D.SelectedMasonryUnitStrength = value;
                }

                if (Globals.Default.SelectedDesignPreset == DesignPresets.CMUWall)
                {
                    // Null is passed to the business object as is, with no fallback to a previous
                    // strength.
                    MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedMasonryUnitStrength = value;
                }
                RaisePropertyChanged("SelectedMasonryUnitStrength");
            }
        }

        /// <summary>
        /// Collection - FixtureLocation
        /// </summary>
        public ObservableCollection<FixtureLocation> FixtureLocations
        {
            get => _fixtureLocation;
            set
            {
                if (value != _fixtureLocation)
                {
                    _fixtureLocation = value;
                }
                if (isLangChange && _fixtureLocation != null && _fixtureLocation.Count > 0)
                {
                    // This picks the item matching the last selected Value. If none matches, the
                    // first item with Value 1 or Value 2, in list order, is chosen.
                    SelectedFixtureLocation = _fixtureLocation.FirstOrDefault(a => a.Value == _previousSelectedFixtureLocation?.Value) ?? _fixtureLocation.Where(a => a.Value == 1 || a.Value == 2).Select(a => a).FirstOrDefault();
                }
                RaisePropertyChanged("FixtureLocations");
            }
        }

        /// <summary>
        /// Collection - SelectedFixtureLocation
        /// </summary>
        public FixtureLocation SelectedFixtureLocation
        {
            get => _selectedFixtureLocation;
            set
            {
                // On first use the previous location and the global previous location are seeded
                // from the incoming value.
                if (_previousSelectedFixtureLocation == null)
                {
                    _previousSelectedFixtureLocation = value;
                    if (value != null)
                    {
                        Globals.Default.PreviousSelectedFixtureLocation = value.Value;
                    }
                }
                // The global previous location takes the location being replaced, before the
                // assignment below, so after a real change it holds the old location.
                if (_selectedFixtureLocation != null)
                {
                    Globals.Default.PreviousSelectedFixtureLocation = _selectedFixtureLocation.Value;
                }
                if (value != _selectedFixtureLocation)
                {
                    // valChanged is only set to true here and only cleared by a fixture type
                    // change, so it stays true for later sets of the same location until the type
                    // changes.
                    valChanged = true;                                     
                    _selectedFixtureLocation = value;
                    if (value != null)
                    {
                        _previousSelectedFixtureLocation = value;
                    }
                }
                RaisePropertyChanged("SelectedFixtureLocation");
                // The grouting help property is raised with every location set so its bindings
                // re-read it.
                RaisePropertyChanged("HelpMasonryGroutingWithDependency");
                if (!isLangChange)
                {
                    CMUWall_Layout.Instance._valuesTo3D.SelectedFixtureLocation = value;
                    // The 3D holder receives both the location and whether a location change has
                    // happened since the last type change.
                    CMUWall_Layout.Instance._valuesTo3D.fixtureTypeChanged = valChanged;
                }
                if (Globals.Default.SelectedDesignPreset == DesignPresets.CMUWall)
                {
                    MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedFixtureLocation = value;
                }
                // Held false while dependent selections and flags change below, and set back to
                // true before the edge update.
                Globals.Default.Is3DModelTriggered = false;
                // This reads the property, not the value; a null location takes the other branch.
                if (SelectedFixtureLocation?.Value == 3)
                {
                    ObservableCollection<MasonryStructure> masonryStructOutside = new ObservableCollection<MasonryStructure>();
                    // Location 3 forces the masonry structure whose Value is 3 and locks the
                    // structure, X edges, Y edge enabling and grouting.
                    masonryStructOutside = MasonryStructures.Where(v => v.Value == 3).ToObservableCollection();
                    SelectedMasonryStructure = masonryStructOutside.FirstOrDefault();
                    IsFixtureEdgeYMEnabled = IsFixtureEdgeYPEnabled = IsFixtureEdgeXP = IsFixtureEdgeXM = false;
                    IsMasonryStructureEnabled = IsFixtureEdgeXPEnabled = IsFixtureEdgeXMEnabled = IsMasonryGroutingEnabled = false;
                    // At location 3 the Y+ edge stays checked only for fixture type 2, and Y- only
                    // for types 1 and 2; for type 1 Y+ is cleared and Y- left as it was.
                    if (!(SelectedFixtureType != null && SelectedFixtureType.Value == 2))
                        IsFixtureEdgeYP = false;
                    if (SelectedFixtureType?.Value != 1 && SelectedFixtureType?.Value != 2)
                        IsFixtureEdgeYM = false;
                    // The anchor size reload message goes out for location 3 and for the final
                    // branch, but not for location 2.
                    Messenger.Default.Send<bool>(true, "AnchorSizeLoadBySwitch");
                }
                else
                {
                    IsMasonryStructureEnabled = true;
                    if (SelectedFixtureLocation?.Value == 2)
                    {
                        // Location 2 enables the X edge inputs but unchecks them, and checks the Y
                        // edges and grouting while locking them.
                        IsFixtureEdgeXMEnabled = IsFixtureEdgeXPEnabled = IsFixtureEdgeYP = IsFixtureEdgeYM = IsMasonryGrouting = true;
                        IsFixtureEdgeXM = IsFixtureEdgeXP = IsFixtureEdgeYPEnabled = IsFixtureEdgeYMEnabled = IsMasonryGroutingEnabled = false;
                    }
                    else
                    {
                        // Any other location, including none, enables grouting and all four edge
                        // inputs.
                        IsMasonryGroutingEnabled = true;
                        IsFixtureEdgeXPEnabled = IsFixtureEdgeXMEnabled = IsFixtureEdgeYPEnabled = IsFixtureEdgeYMEnabled = true;
                        Messenger.Default.Send<bool>(true, "AnchorSizeLoadBySwitch");
                    }
                }
                if (valChanged)
                {
                    // After a location change, Y- stays checked only for types 1 or 2 at location
                    // 1 or 3, so a change to location 2 clears the Y edges checked just above.
                    if (!((SelectedFixtureType?.Value == 1 || SelectedFixtureType?.Value == 2) && (SelectedFixtureLocation?.Value == 1 || SelectedFixtureLocation?.Value == 3)))
                        IsFixtureEdgeYM = false;
                    // Y+ survives a location change only for type 2 at location 1 or 3.
                    if (!(SelectedFixtureType?.Value == 2 && (SelectedFixtureLocation?.Value == 1 || SelectedFixtureLocation?.Value == 3)))
                        IsFixtureEdgeYP = false;
                    // Both X edges are always unchecked after a location change.
                    IsFixtureEdgeXP = false;
                    IsFixtureEdgeXM = false;
                }
                if (valChanged)
                {
                    if (SelectedFixtureType?.Value == 2)
                    {
                        // For fixture type 2 a location change reapplies the rectangular location
                        // defaults; anchor layout defaults are skipped during a language change.
                        ApplyRectangularFixtureLocationDefaults(SelectedFixtureLocation);
                        if (!isLangChange)
                        {
                            ApplyRectangularAnchorLayoutDefaults(SelectedFixtureLocation);
                        }
                    }
                }
                Globals.Default.Is3DModelTriggered = true;
                if (SelectedFixtureType != null)
                {
                    // Edge values are only recomputed once a fixture type is selected.
                    UpdateEdgeValues();
                }
                EnforceNoneCyMinusDefault();
                // This runs last, so it overrides the grouting enabled state set earlier, for
                // example location 3 disables grouting above but is re-enabled here unless the
                // unit form Value is 2.
                if(SelectedMasonryUnitForm?.Value == 2 || SelectedFixtureLocation?.Value  == 2)
                {
                    IsMasonryGrouting = true;
                    IsMasonryGroutingEnabled = false;
                }
                else
                {
                    // Outside form 2 or location 2 grouting becomes editable again, but its
                    // checked state is left as it was.
                    IsMasonryGroutingEnabled = true;
                }
            }
        }

        /// <summary>
        /// Collection - FixtureSize
        /// </summary>
        public ObservableCollection<FixtureLocation> LedgerSizes
        {
            get => _fixtureSize;
            set
            {
                if (value != _fixtureSize)
                {
                    _fixtureSize = value;
                }
                if (isLangChange && _fixtureSize != null && _fixtureSize.Count > 0)
                {
                    // Ledger size is reselected by the Value of the last non-null ledger
                    // selection.
                    SelectedLedgerSize = _fixtureSize.Where(a => a.Value == _previousSelectedFixtureSize.Value).Select(a => a).FirstOrDefault();
                }
                RaisePropertyChanged("LedgerSizes");
            }
        }

        /// <summary>
        /// Collection - SelectedFixtureSize
        /// </summary>
        public FixtureLocation SelectedLedgerSize
        {
            get => _selectedFixtureSize;
            set
            {
                // The previous ledger size keeps only non-null selections, so the ledger fallback
                // in FixtureTypeConditionbasedSelection uses the last real choice.
                if (value != null)
                {
                    _previousSelectedFixtureSize = value;
                }
                if (value != _selectedFixtureSize)
                {
                    _selectedFixtureSize = value;
                }
                RaisePropertyChanged("SelectedLedgerSize");
                if (!isLangChange)
                {
                    if (value != null)
                    {
                        CMUWall_Layout.Instance._valuesTo3D.SelectedLedgerSize = value;
                    }
                }                
                // The business object update runs on a thread-pool task, so the setter returns
                // before it completes and tasks from quick successive sets are not ordered; the
                // preset check is made when the task runs, and errors are only logged.
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.CMUWall)
                        {
                            MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLedgerSize = value;
                        }
                    }
                    catch (Exception ex) { Logger.ErrorAsync("Error occured in SelectedLedgerSize():", ex); }
                });                
            }
        }

        /// <summary>
        /// Collection - FixtureType
        /// </summary>
        public ObservableCollection<FixtureType> FixtureTypes
        {
            get => _fixtureType;
            set
            {
                if (value != _fixtureType)
                {
                    _fixtureType = value;
                }
                if (isLangChange && _fixtureType != null && _fixtureType.Count > 0)
                {
                    // Reselects by the Value of the current fixture type, or of the previous type
                    // when none is selected.
                    SelectedFixtureType = _fixtureType.Where(a => a.Value == (_selectedFixtureType ?? _previousSelectedFixtureType)?.Value).Select(a => a).FirstOrDefault();
                }
                RaisePropertyChanged("FixtureTypes");
            }
        }

        /// <summary>
        /// Collection - SelectedFixtureType
        /// </summary>
        public FixtureType SelectedFixtureType
        {
            get => _selectedFixtureType;
            set
            {
                if (value != _selectedFixtureType)
                {
                    // Only a real change records the old type, clears the location change flag and
                    // marks the structure as changed.
                    _previousSelectedFixtureType = _selectedFixtureType;
                    valChanged = false;
                    StructurevalChanged = true;
                    _selectedFixtureType = value;                    
                }
                if (_previousSelectedFixtureType != null)
                {
                    Globals.Default.PreviousSelectedFixtureType = _previousSelectedFixtureType.Value;
                }
                RaisePropertyChanged("SelectedFixtureType");
                if (!isLangChange)
                {
                    CMUWall_Layout.Instance._valuesTo3D.SelectedFixtureType = value;
                    // Right after a type change the 3D holder is told no fixture change occurred,
                    // since valChanged was just cleared.
                    CMUWall_Layout.Instance._valuesTo3D.fixtureTypeChanged = valChanged;
                }
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.CMUWall)
                        {
                            MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedFixtureType = value;
                        }
                    }
                    catch (Exception ex) { Logger.ErrorAsync("Error occured in SelectedFixtureType():", ex); }
                });
                // A null type skips every dependent step below; a non-null type reruns them even
                // when the same type is reassigned.
                if (value != null)
                {
                    if (value.Value == 1)
                    {
                        Globals.Default.NoBP = true;
                        // Type 1 forces the count to 1 directly and synchronously on both the view
                        // model and the business object; types other than 1 and 2 leave NoBP
                        // unchanged.
                        Count = 1;
                        MasonryCMUWall.Instance._CMUWallBusinessObject.Count = 1;
                    }
                    else if (value.Value == 2)
                    {
                        Globals.Default.NoBP = false;                        
                    }
                    Globals.Default.Is3DModelTriggered = false;
                   
                    // The dependent lists are loaded for the new type before
                    // FixtureTypeConditionbasedSelection, which reads MasonryStructures and
                    // LedgerSizes.
                    LoadDesignMesonryStructures(value);
                    LoadDesignMesonryUnitForms(value);
                    LoadDesignMesonryInstalLayout(value);
                    FixtureTypeConditionbasedSelection();
                    UpdateEdgeValues();                   
                    // Sends the type's Value to listeners registered under the loads combination
                    // token.
                    Messenger.Default.Send(new ComboSelectionChangedMessage((value.Value)), "LoadsCombination");
                }
            }
        }

        /// <summary>
        /// Expects a selected fixture type and location; any exception is logged, and the steps
        /// after it, including raising Is3DModelTriggered again, do not run.
        /// </summary>
        private void FixtureTypeConditionbasedSelection()
        {
            try
            {
                if (SelectedFixtureType.Value == 2)
                {
                    // Type 2 hides orientation and fixture size and shows the attachment, edge,
                    // thickness and eccentricity inputs, all editable.
                    IslabelOrientationVisible = IscomboBoxOrientationVisible = IscomboBoxFixtureSizeVisible = IslabelFixtureSizeVisible = "Collapsed";
                    IsAttachmentPanelGridVisible = IsFixtureEdgePanelGridVisible = IstextBoxThicknessVisible = IslabelThicknessVisible = "Visible";
                    IsMasonryFixtureLocationEnabled = IsMasonryStructureEnabled = IsAttachmentTypeEnable = IsRotationEnable = IsEccentricityXEnable = IsEccentricityYEnable = IsLocationXEnable = IsLocationYEnable = IsInstaEditEnable = IsMasonryLayoutEnabled = IsMasonryThicknessEnabled = IsFixtureEdgePanelGridEnabled = IsMasonryFixtureSizeEnabled = IsMasonryOrientationEnabled = true;
                    // The attachment type follows the business object's Value, except that 15 maps
                    // to 1; for example 15 selects the item with Value 1, while 4 selects the item
                    // with Value 4.
                    SelectedAttachmentType = AttachmentTypes.FirstOrDefault(t => t.Value == (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAttachmentType?.Value == 15 ? 1 : MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAttachmentType?.Value));
                    IsTxtEccentricityYVisible = IsTxtEccentricityXVisible = IsLabelEccentricityVisible = "Visible";
                    ApplyRectangularFixtureLocationDefaults(SelectedFixtureLocation);
                    // Anchor layout defaults are skipped during a language change or while
                    // _suppressAnchorRotationDefaultsOnReselect is set.
                    if (!isLangChange && !_suppressAnchorRotationDefaultsOnReselect)
                    {
                        ApplyRectangularAnchorLayoutDefaults(SelectedFixtureLocation);
                    }
                }
                else if (SelectedFixtureType.Value == 1)
                {
                    // Type 1 locks size, thickness, orientation, layout, location, eccentricity,
                    // rotation and edit inputs, and leaves only the edge panel visible.
                    IsMasonryFixtureSizeEnabled = IsMasonryThicknessEnabled = IsMasonryOrientationEnabled = IsMasonryLayoutEnabled = IsEccentricityYEnable = IsInstaEditEnable = IsEccentricityXEnable = IsLocationYEnable = IsLocationXEnable = IsRotationEnable = false;
                    IsMasonryStructureEnabled = IsFixtureEdgePanelGridEnabled = IsMasonryFixtureLocationEnabled = true;
                    IsFixtureEdgePanelGridVisible = "Visible";
                    IstextBoxThicknessVisible = IslabelThicknessVisible = IsAttachmentPanelGridVisible = IslabelOrientationVisible = IscomboBoxOrientationVisible = IscomboBoxFixtureSizeVisible = IslabelFixtureSizeVisible = IsTxtEccentricityYVisible = IsTxtEccentricityXVisible = IsLabelEccentricityVisible = "Collapsed";
                }
                else
                {
                    // Any other type resets the location to Value 1 through its setter, which
                    // reruns all location logic before the flags below are applied.
                    SelectedFixtureLocation = FixtureLocations.FirstOrDefault(t => t.Value == 1);
                    IslabelOrientationVisible = IscomboBoxOrientationVisible = IscomboBoxFixtureSizeVisible = IslabelFixtureSizeVisible = "Visible";
                    IsFixtureEdgePanelGridVisible = IsAttachmentPanelGridVisible = IstextBoxThicknessVisible = IslabelThicknessVisible = "Collapsed";
                    IsInstaEditEnable = IsRotationEnable = IsMasonryOrientationEnabled = IsMasonryStructureEnabled = IsMasonryFixtureLocationEnabled = false;
                    IsMasonryThicknessEnabled = IsFixtureEdgePanelGridEnabled = IsMasonryFixtureSizeEnabled = IsMasonryOrientationEnabled = IsMasonryLayoutEnabled = true;
                    IsMasonryOrientationEnabled = true;
                    IsTxtEccentricityYVisible = IsTxtEccentricityXVisible = IsLabelEccentricityVisible = "Collapsed";
                    IsMasonryGroutingEnabled = IsEccentricityXEnable = IsEccentricityYEnable = IsLocationYEnable = IsLocationXEnable = false;
                }
                // Snapshots the current location and eccentricity fields into their previous
                // counterparts after the type-specific flags are set.
                _previousLocationXValue = _locationX;
                _previousLocationYValue = _locationY;
                _eccentricityXValue = _eccentricityX;
                _eccentricityYValue = _eccentricityY;

                if (SelectedFixtureLocation.Value == 3)
                {
                    // Location 3 forces the structure with Value 3 and locks it; location 1 with
                    // type 3 locks the structure without changing it.
                    SelectedMasonryStructure = MasonryStructures.FirstOrDefault(t => t.Value == 3);
                    IsMasonryStructureEnabled = false;
                }
                else if (SelectedFixtureLocation.Value == 1 && SelectedFixtureType.Value == 3)
                {

                    IsMasonryStructureEnabled = false;
                }
                else
                {
                    IsMasonryStructureEnabled = true;
                }
                // The ledger size is reselected by the previous ledger Value, or by Value 79 when
                // there is none; if no item matches, the ledger selection becomes null.
                SelectedLedgerSize = LedgerSizes.FirstOrDefault(x => x.Value == (_previousSelectedFixtureSize == null ? 79 : _previousSelectedFixtureSize.Value));
                Globals.Default.Is3DModelTriggered = true;
                EnforceNoneCyMinusDefault();
            }
            catch (Exception ex)
            {                
                Logger.ErrorAsync("Error occured in FixtureTypeConditionbasedSelection():", ex);
            }
        }

        #endregion
    }
}
