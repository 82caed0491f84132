/*
 * Bindable state for the CMU wall construction screen: the attachment profile and its size,
 * masonry grouting and cracking, fixture-edge and control enable flags, visibility strings,
 * rotation, location, the anchor grid layout and plate shapes. Most setters store the value, push
 * it to CMUWall_Layout.Instance._valuesTo3D, copy it into
 * MasonryCMUWall.Instance._CMUWallBusinessObject when the selected preset is MasonryCMUWall, and
 * then raise PropertyChanged. SelectedAttachmentType drives the chain: it reloads AttachmentSizes,
 * picks SelectedAttachmentSize (which fills SelectedProfileMemberUS) and toggles the enable flags
 * for rotation and location. The shared isLangChange flag makes some setters skip these side
 * effects while the screen relabels for a language change. Rotation and IsSupplemental finish part
 * of their work on background tasks, after PropertyChanged has been raised.
 */
using DevExpress.Xpf.Bars;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Controls;
using BusinessObjects.Messages.ErrorMessage;
using System.Windows;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations;
using System.Data.SqlClient;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.Construction.CMUWall
{
    public partial class userControlCMUWallConstructionViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        #region Masonry
        /// <summary>
        /// Selecting a type reloads the size list, chooses a size and switches the rotation,
        /// location and eccentricity controls on or off; each of those assignments goes through its
        /// own setter and fires that setter's side effects.
        /// </summary>
        public ProfileType SelectedAttachmentType
        {
            get { return _selectedAttachmentType; }
            set
            {
                // _previousAttachmentType keeps the last non-null value and is updated even when
                // the value equals the current selection.
                _previousAttachmentType = value == null ? _previousAttachmentType : value;
                // Null or an unchanged value returns here, so no notification fires and neither
                // the 3D values nor the size list are touched.
                if (value == null || value == _selectedAttachmentType)
                    return;

                _selectedAttachmentType = value;

                // The business object gets the type only under the MasonryCMUWall preset; the
                // local field is set for any preset.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.MasonryCMUWall)
                    MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAttachmentType = value;

                // During a language change only the field, the business object and the
                // notification are updated, so the current size and enable states survive the
                // relabel.
                if (!isLangChange)
                {
                    // The 3D values get the type before the size lookup, so they stay updated even
                    // if the lookup below throws.
                    CMUWall_Layout.Instance._valuesTo3D.SelectedAttachmentType = value;
                    try
                    {
                        // Update the available sizes
                        AttachmentSizes = ProfileMember.GetProfileMembers(value);

                        // Size choice runs in priority order: the saved size from the business
                        // object copy, then the current size if the new list still has it, then
                        // the first entry. For example, with sizes of Value 3, 5 and 7, a saved
                        // size of 5 and an existing design, 5 is chosen; for a new design with
                        // current size 9, it falls to 3.
                        if (AttachmentSizes != null
                            && AttachmentSizes.Count > 0)
                        {
                            // First, attempt to retain the saved selection, if any.
                            ProfileMember boSavedSize = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedAttachmentSize;
                            // Sizes match by Value rather than by reference, because the list is
                            // rebuilt on each type change and holds new instances.
                            if (!Globals.Default.IsNewDesign && boSavedSize != null && AttachmentSizes.Any(x => x.Value == boSavedSize.Value))
                            {
                                // Restore the saved size.
                                SelectedAttachmentSize = AttachmentSizes.First(x => x.Value == boSavedSize.Value);
                            }
                            // Check whether the currently-selected value can be preserved
                            else if ((SelectedAttachmentSize == null) || (!AttachmentSizes.Any(x => x.Value == SelectedAttachmentSize.Value)))
                            {
                                // FirstOrDefault is safe here because the enclosing check ensures
                                // the list has at least one entry.
                                SelectedAttachmentSize = AttachmentSizes.FirstOrDefault();

                            }

                        }
                        else
                        {
                            // A null or empty list clears the size, and through its setter also
                            // clears the 3D size, the business object size and
                            // SelectedProfileMemberUS.
                            SelectedAttachmentSize = null;
                        }

                        // The type combo is re-enabled first and may be turned off again just
                        // below for the no-attachment case.
                        IsAttachmentTypeEnable = true;
                        // A type counts as no attachment when its English name is "None" or its
                        // Value is 15; in that case the placement controls are disabled and
                        // rotation and location reset to zero.
                        if (value.EngName == "None" || value.Value == 15)
                        {
                            // The type combo itself is locked only when no fixture type is
                            // selected or the fixture type's Value is 1; for other fixture types
                            // the user can still pick a real attachment.
                            if (SelectedFixtureType == null || SelectedFixtureType.Value == 1)
                                IsAttachmentTypeEnable = false;
                            IsProfileMemberEnable = false;
                            IsRotationAttachmentEnable = false;
                            // Resetting Rotation goes through its setter, so it also starts the
                            // background rotation validation.
                            Rotation = 0;
                            IsLocationXEnable = false;
                            LocationX = 0;
                            IsLocationYEnable = false;
                            LocationY = 0;
                        }
                        else
                        {
                            // This branch turns on IsMasonryLayoutEnabled, IsRotationEnable,
                            // IsInstaEditEnable and both eccentricity flags, which the
                            // no-attachment branch above leaves unchanged.
                            IsProfileMemberEnable = IsMasonryLayoutEnabled = true;
                            IsRotationAttachmentEnable = true;
                            IsRotationEnable = true;
                            IsLocationXEnable = true;
                            IsLocationYEnable = true;
                            IsInstaEditEnable = true;

                            IsEccentricityYEnable = true;
                            IsEccentricityXEnable = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions from the size lookup or the setters are logged, and the
                        // notification below is still raised.
                        Logger.ErrorAsync("Error occured in SelectedAttachmentType():", ex);
                    }
                }

                RaisePropertyChanged("SelectedAttachmentType");
            }
        }

        /// <summary>
        /// Rebuilt by SelectedAttachmentType from ProfileMember.GetProfileMembers; the notification
        /// fires even when the same instance is assigned again.
        /// </summary>
        public ObservableCollection<ProfileMember> AttachmentSizes
        {
            get { return _attachmentSizes; }
            set
            {
                if (value != _attachmentSizes)
                {
                    _attachmentSizes = value;
                }

                RaisePropertyChanged("AttachmentSizes");
            }
        }


        /// <summary>
        /// Besides storing the size, the setter always pushes it to the 3D values and mirrors it
        /// into SelectedProfileMemberUS; the business object receives it only under the
        /// MasonryCMUWall preset.
        /// </summary>
        public ProfileMember SelectedAttachmentSize
        {
            get { return _selectedAttachmentSize; }
            set
            {
                if (value != _selectedAttachmentSize)
                {
                    _selectedAttachmentSize = value;
                }
                // This write sits outside the try block, so an exception from it goes to the
                // caller and skips the notification.
                CMUWall_Layout.Instance._valuesTo3D.SelectedAttachmentSize = value;
                try
                {

                    if (Globals.Default.SelectedDesignPreset == DesignPresets.MasonryCMUWall)
                        MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAttachmentSize = value;
                    // The mirror is written whether or not the preset matches.
                    SelectedProfileMemberUS = SelectedAttachmentSize;
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error occured in SelectedAttachmentSize():", ex);
                }

                RaisePropertyChanged("SelectedAttachmentSize");
            }
        }

        /// <summary>
        /// A plain mirror of SelectedAttachmentSize with no change notification, so bindings to it
        /// do not refresh on their own.
        /// </summary>
        public ProfileMember SelectedProfileMemberUS { get; set; }


        /// <summary>
        /// Disabled by the no-attachment branch of SelectedAttachmentType and enabled for any other
        /// type.
        /// </summary>
        public bool IsProfileMemberEnable
        {
            get { return _isProfileMemberEnable; }
            set
            {
                if (value != _isProfileMemberEnable)
                {
                    _isProfileMemberEnable = value;
                }

                RaisePropertyChanged("IsProfileMemberEnable");
            }
        }


        /// <summary>
        /// SelectedAttachmentType sets this true for every type and turns it off again only for a
        /// no-attachment type combined with a missing fixture type or a fixture type of Value 1.
        /// </summary>
        public bool IsAttachmentTypeEnable
        {
            get { return _isAttachmentTypeEnable; }
            set
            {
                if (value != _isAttachmentTypeEnable)
                {
                    _isAttachmentTypeEnable = value;
                }

                RaisePropertyChanged("IsAttachmentTypeEnable");

            }
        }


        /// <summary>
        /// Unlike its neighbours, this setter assigns without comparing first; the notification
        /// fires either way.
        /// </summary>
        public bool IsProfileTypeEnabled
        {
            get { return _isProfileTypeEnabled; }
            set
            {
                _isProfileTypeEnabled = value;
                RaisePropertyChanged("IsProfileTypeEnabled");
            }
        }


        /// <summary>
        /// The visibility properties in this region hold strings rather than Visibility values and
        /// raise a notification on every assignment.
        /// </summary>
        public string IsAttachmentPanelGridVisible
        {
            get { return _isAttachmentPanelGridVisible; }
            set
            {
                if (value != _isAttachmentPanelGridVisible)
                {
                    _isAttachmentPanelGridVisible = value;
                }

                RaisePropertyChanged("IsAttachmentPanelGridVisible");
            }
        }


        /// <summary>
        /// The count goes to Globals.Default.AnchorCount for every preset, but to the business
        /// object only under MasonryCMUWall.
        /// </summary>
        public int Count
        {
            get { return _count; }
            set
            {
                if (value != _count)
                {
                    _count = value;
                }

                RaisePropertyChanged("Count");
                // The getter is read after the field update, so the global receives the new value.
                Globals.Default.AnchorCount = Count;
                if (Globals.Default.SelectedDesignPreset == DesignPresets.MasonryCMUWall)
                {
                    MasonryCMUWall.Instance._CMUWallBusinessObject.Count = value;
                }

            }
        }


        public string IsFixtureEdgePanelGridVisible
        {
            get { return _isFixtureEdgePanelGridVisible; }
            set
            {
                if (value != _isFixtureEdgePanelGridVisible)
                {
                    _isFixtureEdgePanelGridVisible = value;
                }

                RaisePropertyChanged("IsFixtureEdgePanelGridVisible");
            }
        }


        public string IslabelFixtureSizeVisible
        {
            get { return _islabelFixtureSizeVisible; }
            set
            {
                if (value != _islabelFixtureSizeVisible)
                {
                    _islabelFixtureSizeVisible = value;
                }

                RaisePropertyChanged("IslabelFixtureSizeVisible");
            }
        }


        public string IscomboBoxFixtureSizeVisible
        {
            get { return _iscomboBoxFixtureSizeVisible; }
            set
            {
                if (value != _iscomboBoxFixtureSizeVisible)
                {
                    _iscomboBoxFixtureSizeVisible = value;
                }

                RaisePropertyChanged("IscomboBoxFixtureSizeVisible");
            }
        }


        /// <summary>
        /// Turned on by SelectedAttachmentType for a real attachment but not turned off by its
        /// no-attachment branch.
        /// </summary>
        public bool IsMasonryLayoutEnabled
        {
            get { return _isMasonryLayoutEnabled; }
            set
            {
                if (value != _isMasonryLayoutEnabled)
                {
                    _isMasonryLayoutEnabled = value;
                }

                RaisePropertyChanged("IsMasonryLayoutEnabled");
            }
        }


        public bool IsMasonryStructureEnabled
        {
            get { return _isMasonryStructureEnabled; }
            set
            {
                if (value != _isMasonryStructureEnabled)
                {
                    _isMasonryStructureEnabled = value;
                }

                RaisePropertyChanged("IsMasonryStructureEnabled");
            }
        }


        public string IslabelThicknessVisible
        {
            get { return _islabelThicknessVisible; }
            set
            {
                if (value != _islabelThicknessVisible)
                {
                    _islabelThicknessVisible = value;
                }

                RaisePropertyChanged("IslabelThicknessVisible");
            }
        }


        public string IstextBoxThicknessVisible
        {
            get { return _istextBoxThicknessVisible; }
            set
            {
                if (value != _istextBoxThicknessVisible)
                {
                    _istextBoxThicknessVisible = value;
                }

                RaisePropertyChanged("IstextBoxThicknessVisible");
            }
        }


        public string IsLabelEccentricityVisible
        {
            get { return _isLabelEccentricityVisible; }
            set
            {
                if (value != _isLabelEccentricityVisible)
                {
                    _isLabelEccentricityVisible = value;
                }

                RaisePropertyChanged("IsLabelEccentricityVisible");
            }
        }


        public string IsTxtEccentricityXVisible
        {
            get { return _isTxtEccentricityXVisible; }
            set
            {
                if (value != _isTxtEccentricityXVisible)
                {
                    _isTxtEccentricityXVisible = value;
                }

                RaisePropertyChanged("IsTxtEccentricityXVisible");
            }
        }


        public string IsTxtEccentricityYVisible
        {
            get { return _isTxtEccentricityYVisible; }
            set
            {
                if (value != _isTxtEccentricityYVisible)
                {
                    _isTxtEccentricityYVisible = value;
                }

                RaisePropertyChanged("IsTxtEccentricityYVisible");
            }
        }


        public string IslabelOrientationVisible
        {
            get { return _islabelOrientationVisible; }
            set
            {
                if (value != _islabelOrientationVisible)
                {
                    _islabelOrientationVisible = value;
                }

                RaisePropertyChanged("IslabelOrientationVisible");
            }
        }


        public string IscomboBoxOrientationVisible
        {
            get { return _iscomboBoxOrientationVisible; }
            set
            {
                if (value != _iscomboBoxOrientationVisible)
                {
                    _iscomboBoxOrientationVisible = value;
                }

                RaisePropertyChanged("IscomboBoxOrientationVisible");
            }
        }


        public bool IsMasonryUnitFormEnabled
        {
            get { return _isMasonryUnitFormEnabled; }
            set
            {
                if (value != _isMasonryUnitFormEnabled)
                {
                    _isMasonryUnitFormEnabled = value;
                }

                RaisePropertyChanged("IsMasonryUnitFormEnabled");
            }
        }

        public bool IsFixtureEdgePanelGridEnabled
        {
            get { return _isFixtureEdgePanelGridEnabled; }
            set
            {
                if (value != _isFixtureEdgePanelGridEnabled)
                {
                    _isFixtureEdgePanelGridEnabled = value;
                }

                RaisePropertyChanged("IsFixtureEdgePanelGridEnabled");
            }
        }


        public bool IsMasonryThicknessEnabled
        {
            get { return _isMasonryThicknessEnabled; }
            set
            {
                if (value != _isMasonryThicknessEnabled)
                {
                    _isMasonryThicknessEnabled = value;
                }

                RaisePropertyChanged("IsMasonryThicknessEnabled");
            }
        }


        /// <summary>
        /// Also notifies HelpMasonryGroutingWithDependency, so bindings to that property re-read it
        /// whenever the enable state changes.
        /// </summary>
        public bool IsMasonryGroutingEnabled
        {
            get { return _isMasonryGroutingEnabled; }
            set
            {
                if (value != _isMasonryGroutingEnabled)
                {
                    _isMasonryGroutingEnabled = value;
                }

                RaisePropertyChanged("IsMasonryGroutingEnabled");
                RaisePropertyChanged("HelpMasonryGroutingWithDependency");
            }
        }


        /// <summary>
        /// The stored value can differ from the one assigned: grouting is forced on when the
        /// masonry unit form or the fixture location has Value 2.
        /// </summary>
        public bool IsMasonryGrouting
        {
            get { return _isMasonryGrouting; }
            set
            {
				// Example: assigning false while SelectedMasonryUnitForm.Value is 2 stores true,
				// and both the 3D values and the business object receive true.
				bool b = SelectedMasonryUnitForm?.Value == 2 || SelectedFixtureLocation?.Value == 2 ? true : value;
				CMUWall_Layout.Instance._valuesTo3D.IsMasonryGrouting = b;
				// _isPreviousGrouting records the value from before this assignment, even when
				// nothing changes.
				_isPreviousGrouting = _isMasonryGrouting;
				// Only an actual change flags the business object to pick a new nominal value and
				// sends the "CloseAnchorTree" message.
				if (b != _isMasonryGrouting)
                {
					_isMasonryGrouting = b;
					MasonryCMUWall.Instance._CMUWallBusinessObject.SelectNewHnom = true;
                    Messenger.Default.Send<bool>(true, "CloseAnchorTree");
				}

                RaisePropertyChanged("IsMasonryGrouting");
				RaisePropertyChanged("HelpMasonryGroutingWithDependency");
				// The business object is updated without the preset check that most other setters
				// in this region apply.
				MasonryCMUWall.Instance._CMUWallBusinessObject.IsMasonryGrouting = b;
                // "AnchorSizeLoadBySwitch" is sent on every assignment, changed or not.
                Messenger.Default.Send<bool>(true, "AnchorSizeLoadBySwitch");
			}
        }

        #endregion
        #region Masonry Cracking


        /// <summary>
        /// The old value is kept in _previousCrackingValue before the update, and the business
        /// object is written for any preset.
        /// </summary>
        public bool IsMasonryCracking
        {
            get { return _isMasonryCracking; }
            set
            {
                _previousCrackingValue = _isMasonryCracking;
                if (value != _isMasonryCracking)
                {
                    _isMasonryCracking = value;
                }

                MasonryCMUWall.Instance._CMUWallBusinessObject.IsMasonryCracking = value;
                RaisePropertyChanged("IsMasonryCracking");
            }
        }


        /// <summary>
        /// Also notifies HelpMasonryCrackingToolTip, so bindings to that property refresh whenever
        /// the enable state changes.
        /// </summary>
        public bool IsMasonryCrackingEnabled
        {
            get { return _isMasonryCrackingEnabled; }
            set
            {
                if (value != _isMasonryCrackingEnabled)
                {
                    _isMasonryCrackingEnabled = value;
                }

                RaisePropertyChanged("IsMasonryCrackingEnabled");
                RaisePropertyChanged("HelpMasonryCrackingToolTip");
            }
        }

        #endregion Masonry


        /// <summary>
        /// The four fixture-edge flags save their old value only when the value actually changes; a
        /// repeated assignment leaves the saved previous value intact.
        /// </summary>
        public bool IsFixtureEdgeYMEnabled
        {
            get { return _isFixtureEdgeYMEnabled; }
            set
            {
                if (value != _isFixtureEdgeYMEnabled)
                {
                    _isPreviousFixtureEdgeYMEnabled = _isFixtureEdgeYMEnabled;
                    _isFixtureEdgeYMEnabled = value;
                }

                RaisePropertyChanged("IsFixtureEdgeYMEnabled");
            }
        }


        public bool IsFixtureEdgeYPEnabled
        {
            get { return _isFixtureEdgeYPEnabled; }
            set
            {
                if (value != _isFixtureEdgeYPEnabled)
                {
                    _isPreviousFixtureEdgeYPEnabled = _isFixtureEdgeYPEnabled;
                    _isFixtureEdgeYPEnabled = value;
                }

                RaisePropertyChanged("IsFixtureEdgeYPEnabled");
            }
        }


        public bool IsFixtureEdgeXPEnabled
        {
            get { return _isFixtureEdgeXPEnabled; }
            set
            {
                if (value != _isFixtureEdgeXPEnabled)
                {
                    _isPreviousFixtureEdgeXPEnabled = _isFixtureEdgeXPEnabled;
                    _isFixtureEdgeXPEnabled = value;
                }

                RaisePropertyChanged("IsFixtureEdgeXPEnabled");
            }
        }


        public bool IsFixtureEdgeXMEnabled
        {
            get { return _isFixtureEdgeXMEnabled; }
            set
            {
                if (value != _isFixtureEdgeXMEnabled)
                {
                    _isPreviousFixtureEdgeXMEnabled = _isFixtureEdgeXMEnabled;
                    _isFixtureEdgeXMEnabled = value;
                }

                RaisePropertyChanged("IsFixtureEdgeXMEnabled");
            }
        }

        /// <summary>
        /// Set true by SelectedAttachmentType for a real attachment and not cleared by its
        /// no-attachment branch.
        /// </summary>
        public bool IsRotationEnable
        {
            get { return _isRotationEnable; }
            set
            {
                if (value != _isRotationEnable)
                {
                    _isRotationEnable = value;
                }

                RaisePropertyChanged("IsRotationEnable");
            }
        }


        /// <summary>
        /// Like IsRotationEnable, this is only ever switched on from SelectedAttachmentType.
        /// </summary>
        public bool IsInstaEditEnable
        {
            get { return _isInstaEditEnable; }
            set
            {
                if (value != _isInstaEditEnable)
                {
                    _isInstaEditEnable = value;
                }

                RaisePropertyChanged("IsInstaEditEnable");
            }
        }


        public bool IsMasonryOrientationEnabled
        {
            get { return _isMasonryOrientationEnabled; }
            set
            {
                if (value != _isMasonryOrientationEnabled)
                {
                    _isMasonryOrientationEnabled = value;
                }

                RaisePropertyChanged("IsMasonryOrientationEnabled");
            }
        }

        public bool IsMasonryFixtureLocationEnabled
        {
            get { return _isMasonryFixtureLocationEnabled; }
            set
            {
                if (value != _isMasonryFixtureLocationEnabled)
                {
                    _isMasonryFixtureLocationEnabled = value;
                }

                RaisePropertyChanged("IsMasonryFixtureLocationEnabled");
            }
        }


        public bool IsMasonryFixtureSizeEnabled
        {
            get { return _isMasonryFixtureSizeEnabled; }
            set
            {
                if (value != _isMasonryFixtureSizeEnabled)
                {
                    _isMasonryFixtureSizeEnabled = value;
                }

                RaisePropertyChanged("IsMasonryFixtureSizeEnabled");
            }
        }


        /// <summary>
        /// SelectedAttachmentType turns this off for a no-attachment type and on for any other
        /// type.
        /// </summary>
        public bool IsRotationAttachmentEnable
        {
            get { return _isRotationAttachmentEnable; }
            set
            {
                if (value != _isRotationAttachmentEnable)
                {
                    _isRotationAttachmentEnable = value;
                }

                RaisePropertyChanged("IsRotationAttachmentEnable");
            }
        }


        public bool IsPopUpPlateMaterialEnabled
        {
            get { return _isPopUpPlateMaterialEnabled; }
            set
            {
                if (value != _isPopUpPlateMaterialEnabled)
                {
                    _isPopUpPlateMaterialEnabled = value;
                }

                RaisePropertyChanged("IsPopUpPlateMaterialEnabled");
            }
        }


        /// <summary>
        /// The 3D values update at once, while the business object write and the rotation
        /// validation run on a background task; PropertyChanged is raised before that task
        /// finishes.
        /// </summary>
        public double Rotation
        {
            get { return _rotation; }
            set
            {
                if (value != _rotation)
                {
                    _rotation = value;
                }
                CMUWall_Layout.Instance._valuesTo3D.Rotation = value;
                // The lambda captures value, so the task validates the rotation that was assigned
                // even if Rotation changes again before the task runs.
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.MasonryCMUWall)
                            MasonryCMUWall.Instance._CMUWallBusinessObject.Rotation = value;

                        // Reading task.Result below blocks the background thread until the
                        // validation completes.
                        Task<RandomErrorMessage> task = RectangularSlabValidations.ValidateBaseSteelProfileRotation(value);

                        // ErrorsChanged and the _PropertyErrors update run on the background
                        // thread, not the UI thread.
                        ErrorsChanged(this, new DataErrorsChangedEventArgs("Rotation"));
                        // Rotation errors are stored as null when the fixture type's Value is 3,
                        // so that fixture type shows no rotation error.
                        _PropertyErrors["Rotation"] = SelectedFixtureType?.Value != 3 ? task.Result.ErrorMessages : null;
                        // The validation's Key and Value go out as warning and error messages
                        // whichever fixture type is selected.
                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(task.Result.Key, task.Result.Value));
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorAsync("Error occured in Rotation():", ex);
                    }
                });
                RaisePropertyChanged("Rotation");
            }
        }


        /// <summary>
        /// Unlike Rotation, this runs no validation and all updates happen synchronously.
        /// </summary>
        public double AnchorRotation
        {
            get { return _anchorRotation; }
            set
            {
                if (value != _anchorRotation)
                {
                    _anchorRotation = value;
                }
                CMUWall_Layout.Instance._valuesTo3D.AnchorRotation = value;

                if (Globals.Default.SelectedDesignPreset == DesignPresets.MasonryCMUWall)
                    MasonryCMUWall.Instance._CMUWallBusinessObject.AnchorRotation = value;
                RaisePropertyChanged("AnchorRotation");
            }
        }


        /// <summary>
        /// The 3D values update for any preset, and the business object write is guarded by a try
        /// block that logs failures and still raises the notification.
        /// </summary>
        public double LocationX
        {
            get { return _locationX; }
            set
            {
                if (value != _locationX)
                {
                    _locationX = value;
                }
                CMUWall_Layout.Instance._valuesTo3D.LocationX = value;

                try
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.MasonryCMUWall)
                        MasonryCMUWall.Instance._CMUWallBusinessObject.LocationX = value;
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error occured in LocationX():", ex);
                }

                RaisePropertyChanged("LocationX");
            }
        }


        /// <summary>
        /// Turned off by SelectedAttachmentType for a no-attachment type, which also resets
        /// LocationX to zero.
        /// </summary>
        public bool IsLocationXEnable
        {
            get { return _isLocationXEnable; }
            set
            {
                if (value != _isLocationXEnable)
                {
                    _isLocationXEnable = value;
                }

                RaisePropertyChanged("IsLocationXEnable");
            }
        }


        /// <summary>
        /// Same flow as LocationX: the 3D values always, the business object only under
        /// MasonryCMUWall.
        /// </summary>
        public double LocationY
        {
            get { return _locationY; }
            set
            {
                if (value != _locationY)
                {
                    _locationY = value;
                }
                CMUWall_Layout.Instance._valuesTo3D.LocationY = value;

                try
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.MasonryCMUWall)
                        MasonryCMUWall.Instance._CMUWallBusinessObject.LocationY = value;
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error occured in LocationY():", ex);
                }

                RaisePropertyChanged("LocationY");
            }
        }


        /// <summary>
        /// Turned off together with LocationY being reset to zero when the attachment type is none.
        /// </summary>
        public bool IsLocationYEnable
        {
            get { return _isLocationYEnable; }
            set
            {
                if (value != _isLocationYEnable)
                {
                    _isLocationYEnable = value;
                }

                RaisePropertyChanged("IsLocationYEnable");
            }
        }


        /// <summary>
        /// The notification fires before the 3D update, which runs on a background task; the
        /// business object is not updated by this setter.
        /// </summary>
        public bool IsSupplemental
        {
            get { return _isSupplemental; }
            set
            {
                if (value != _isSupplemental)
                {
                    _isSupplemental = value;
                }

                RaisePropertyChanged("IsSupplemental");
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        CMUWall_Layout.Instance._valuesTo3D.IsSupplemental = value;
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorAsync("Error processing IsSupplemental", ex);
                    }
                });
            }
        }


        /// <summary>
        /// A plain flag with notification and no side effects.
        /// </summary>
        public bool IsEdgeVisible
        {
            get { return _isEdgeVisible; }
            set
            {
                if (value != _isEdgeVisible)
                {
                    _isEdgeVisible = value;
                }

                RaisePropertyChanged("IsEdgeVisible");
            }
        }


        /// <summary>
        /// The grid-layout setters below raise no PropertyChanged and do not touch the 3D values;
        /// they only store the field and copy it to the business object under MasonryCMUWall.
        /// </summary>
        public int nNumOfCols
        {
            get { return _nNumOfCols; }
            set
            {
                if (value != _nNumOfCols)
                {
                    _nNumOfCols = value;
                }

                try
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.MasonryCMUWall)
                        MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols = value;
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error occured in LocationY():", ex);
                }
            }
        }


        /// <summary>
        /// Rows follow the same store-and-copy flow as the column count.
        /// </summary>
        public int nNumOfRows
        {
            get { return _nNumOfRows; }
            set
            {
                if (value != _nNumOfRows)
                {
                    _nNumOfRows = value;
                }

                try
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.MasonryCMUWall)
                        MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfRows = value;

                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error occured in LocationY():", ex);
                }
            }
        }


        /// <summary>
        /// Vertical spacing is stored and copied to the business object without notifying the view.
        /// </summary>
        public double nYSpacing
        {
            get { return _nYSpacing; }
            set
            {
                if (value != _nYSpacing)
                {
                    _nYSpacing = value;
                }

                try
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.MasonryCMUWall)
                        MasonryCMUWall.Instance._CMUWallBusinessObject.nYSpacing = value;

                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error occured in LocationY():", ex);
                }
            }
        }


        /// <summary>
        /// Horizontal spacing mirrors nYSpacing: the field plus a business object copy under the
        /// preset.
        /// </summary>
        public double nXSpacing
        {
            get { return _nXSpacing; }
            set
            {
                if (value != _nXSpacing)
                {
                    _nXSpacing = value;
                }

                try
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.MasonryCMUWall)
                        MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing = value;

                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error occured in LocationY():", ex);
                }
            }
        }


        /// <summary>
        /// Same store-and-copy flow; the view is not notified when the value changes.
        /// </summary>
        public bool IsExcludeCorners
        {
            get { return _isExcludeCorners; }
            set
            {
                if (value != _isExcludeCorners)
                {
                    _isExcludeCorners = value;
                }

                try
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.MasonryCMUWall)
                        MasonryCMUWall.Instance._CMUWallBusinessObject.IsExcludeCorners = value;

                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error occured in LocationY():", ex);
                }
            }
        }

        /// <summary>
        /// Stored and copied to the business object under MasonryCMUWall, with no notification.
        /// </summary>
        public bool IsShellPattern
        {
            get { return _isShellPattern; }
            set
            {
                if (value != _isShellPattern)
                {
                    _isShellPattern = value;
                }

                try
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.MasonryCMUWall)
                        MasonryCMUWall.Instance._CMUWallBusinessObject.IsShellPattern = value;

                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error occured in LocationY():", ex);
                }
            }
        }

        /// <summary>
        /// When the list is replaced during a language change, the selection is moved to the new
        /// item with the same Value, so the choice survives the relabel.
        /// </summary>
        public ObservableCollection<PlateShape> PlateShapes
        {
            get { return _plateShapes; }
            set
            {
                if (value != _plateShapes)
                {
                    _plateShapes = value;
                }

                try
                {
                    if (isLangChange && _plateShapes != null)
                    {
                        // With no current selection the lookup uses Value 4. For example, a
                        // current selection of Value 2 picks the new item with Value 2, and the
                        // selection becomes null if no item matches.
                        SelectedPlateShape = _plateShapes.Where(a => a.Value == (SelectedPlateShape == null ? 4 : SelectedPlateShape.Value)).Select(a => a).FirstOrDefault();
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error occured in PlateShapes property:", ex);
                }

                // The notification is raised even when the same list instance is assigned again or
                // the reselection throws.
                RaisePropertyChanged("PlateShapes");
            }
        }
    }
}
