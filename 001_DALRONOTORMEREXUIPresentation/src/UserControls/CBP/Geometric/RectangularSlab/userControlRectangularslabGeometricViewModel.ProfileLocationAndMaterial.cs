/*
 * Holds the steel profile, profile location, anchor pattern and plate material settings of the
 * rectangular slab geometric view model, plus many localized help and tooltip strings. Most
 * setters store the value in a backing field and push it into the shared
 * CBP_Layout.Instance._valuesTo3D state that feeds the 3D model. When the design preset is
 * OverMolded or Channel, they also push it into the RectangularSlab singleton's business object,
 * and then raise PropertyChanged. Validated inputs write their messages into _PropertyErrors and
 * raise ErrorsChanged so INotifyDataErrorInfo bindings refresh. Choosing a profile type cascades
 * into the member list, the selected member and the rotation and location inputs, while the
 * isLangChange flag holds back these cascades during a language switch.
 */
using BusinessObjects.Messages.ErrorMessage;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.Geometric.RectangularSlab
{
    using RectangularSlab = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab;

    public partial class userControlRectangularslabGeometricViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo, Interfaces.RectangularSlab.IuserControlRectangularslabGeometricViewModel
    {
        /// <summary>
        /// Selecting a profile type drives the whole profile section: it reloads the member list,
        /// picks its first member, and either disables and zeroes rotation and location or enables
        /// them again.
        /// </summary>
        public ProfileType SelectedProfileType
        {
            get { return _selectedProfileType; }
            set
            {
                // The equality test only avoids a redundant field write; the forwarding and the
                // PropertyChanged below run even when the same value is assigned again, a pattern
                // shared by most setters in this class.
                if (value != _selectedProfileType)
                {
                    _selectedProfileType = value;
                }
                // The business object only receives the profile type under the OverMolded and
                // Channel presets; under any other preset only the field and, outside a language
                // change, the 3D state are updated.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.OverMolded || Globals.Default.SelectedDesignPreset == DesignPresets.Channel)
                {
                    RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedProfileType = value;
                }
                // During a language change the 3D state, the member list and the enable flags are
                // left untouched, so a relocalized profile type keeps the current member and
                // location values; only the field and PropertyChanged are updated.
                if (!isLangChange)
                {
                    CBP_Layout.Instance._valuesTo3D.SelectedProfileType = value;


                    try
                    {
                        if (SelectedProfileType != null)
                        {
                            // Assigning through the property rather than the field raises
                            // PropertyChanged for ProfileMembers, so the member combo box rebinds
                            // to the new list.
                            ProfileMembers = ProfileMember.GetProfileMembers(SelectedProfileType);
                        }


                        // When the new list is null or empty, SelectedProfileMember keeps whatever
                        // member was selected for the previous profile type.
                        if (ProfileMembers != null && ProfileMembers.Count > 0)
                        {
                            // Going through the SelectedProfileMember setter also forwards the
                            // first member to the 3D state, to the business object under the two
                            // presets, and to SelectedProfileMemberUS.
                            SelectedProfileMember = ProfileMembers.FirstOrDefault();

                        }


                        // The None profile type is recognized either by its English name or by its
                        // enum value, so a localized display name alone does not change the
                        // outcome.
                        if (value.EngName == "None" || value.Value == (int)EnumHelper.ProfileTypes.None)
                        {
                            // With no profile there is nothing to rotate or place, so all three
                            // inputs are disabled and reset; each zero goes through its own setter
                            // and therefore also reaches the 3D state and, under the two presets,
                            // the business object, and the Rotation assignment starts its own
                            // validation task.
                            IsProfileMemberEnable = false;

                            IsRotationEnable = false;
                            Rotation = (double)0.0;

                            IsLocationXEnable = false;
                            LocationX = (double)0.0;

                            IsLocationYEnable = false;
                            LocationY = (double)0.0;
                        }
                        else
                        {
                            // For any real profile the inputs are only re-enabled; the previous
                            // rotation and location values are kept rather than reset.
                            IsProfileMemberEnable = true;
                            IsRotationEnable = true;
                            IsLocationXEnable = true;
                            IsLocationYEnable = true;
                        }
                        // The base plate warning check runs after the enable flags are settled,
                        // inside the same try block, so an exception there is logged like the
                        // others.
                        ShowWarningOnBasePlateNotSelected();

                    }
                    catch (Exception ex)
                    {
                        // The logging task is discarded rather than awaited, so the setter returns
                        // immediately and still raises PropertyChanged below.
                        _ = Logger.ErrorAsync("Error occured in SelectedProfileType():", ex);
                    }
                }


                RaisePropertyChanged(nameof(SelectedProfileType));
            }
        }

        /// <summary>
        /// Holds the members available for the selected profile type; it is replaced as a whole by
        /// the SelectedProfileType setter instead of being edited in place.
        /// </summary>
        public ObservableCollection<ProfileMember> ProfileMembers
        {
            get { return _profileMembers; }
            set
            {
                if (value != _profileMembers)
                {
                    _profileMembers = value;
                }
                RaisePropertyChanged(nameof(ProfileMembers));
            }
        }

        /// <summary>
        /// The chosen member goes to the 3D state in every preset, and to the business object only
        /// under OverMolded and Channel.
        /// </summary>
        public ProfileMember SelectedProfileMember
        {
            get { return _selectedProfileMember; }
            set
            {
                if (value != _selectedProfileMember)
                {
                    _selectedProfileMember = value;
                }
                // This runs outside the try block, so the 3D state is updated before any
                // preset-dependent work that might throw.
                CBP_Layout.Instance._valuesTo3D.SelectedProfileMember = value;
                try
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.OverMolded || Globals.Default.SelectedDesignPreset == DesignPresets.Channel)
                    {
                        RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedProfileMember = value;
                    }

                    // SelectedProfileMemberUS is a plain auto-property that raises no
                    // notification; it mirrors the field just assigned above.
                    SelectedProfileMemberUS = SelectedProfileMember;
                }
                catch (Exception ex)
                {
                    _ = Logger.ErrorAsync("Error occured in SelectedProfileMember():", ex);
                }

                RaisePropertyChanged(nameof(SelectedProfileMember));
            }
        }

        public bool IsProfileMemberEnable
        {
            get { return _isProfileMemberEnable; }
            set
            {
                if (value != _isProfileMemberEnable)
                {
                    _isProfileMemberEnable = value;
                }
                RaisePropertyChanged(nameof(IsProfileMemberEnable));
            }
        }

        /// <summary>
        /// This setter stores and notifies without any equality test.
        /// </summary>
        public bool IsProfileTypeEnabled
        {
            get { return _isProfileTypeEnabled; }
            set
            {
                _isProfileTypeEnabled = value;
                RaisePropertyChanged(nameof(IsProfileTypeEnabled));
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
                RaisePropertyChanged(nameof(IsPopUpPlateMaterialEnabled));
            }
        }
        /// <summary>
        /// Rotation updates the 3D state at once, while the business object update and the
        /// validation run on a background task, so typing in the field does not wait for
        /// validation.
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
                CBP_Layout.Instance._valuesTo3D.Rotation = value;

                // Task.Factory.StartNew queues the work on the thread pool; the setter does not
                // wait for it, and the PropertyChanged below is raised before validation has
                // finished.
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.OverMolded || Globals.Default.SelectedDesignPreset == DesignPresets.Channel)
                        {
                            RectangularSlab.Instance._rectangularSlabBusinessObject.Rotation = value;
                        }
                        var rectangularSlabValidationsAsync = RectangularSlabValidations.ValidateBaseSteelProfileRotation(value);
                        // Reading Result blocks this background thread until the asynchronous
                        // validation completes, which keeps the UI thread free.
                        var rotationValidationResult = rectangularSlabValidationsAsync.Result;
                        // The error dictionary is updated and ErrorsChanged is raised on the UI
                        // thread, and only when this value is still the current rotation.
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            // Example: typing 45 and then 90 starts two tasks; if the task for 45
                            // reaches this point after _rotation has become 90, it returns without
                            // touching the errors, so the older result cannot overwrite the newer
                            // one.
                            if (value != _rotation)
                            {
                                return;
                            }
                            // Storing the message list under the property name is what the
                            // INotifyDataErrorInfo side of this view model reports for Rotation
                            // once ErrorsChanged fires.
                            _PropertyErrors[nameof(Rotation)] = rotationValidationResult.ErrorMessages;
                            ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(Rotation)));
                        });
                        // The return above only leaves the dispatched lambda, so this message is
                        // sent for every validated value, including one that was no longer
                        // current.
                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(rotationValidationResult.Key, rotationValidationResult.Value));
                        
                    }
                    catch (Exception ex)
                    {
                        // Any exception from the business object, the validation or the dispatcher
                        // call is logged here on the background thread and never reaches the
                        // caller of the setter.
                        _ = Logger.ErrorAsync("Error occured in Rotation():", ex);
                    }
                });

                RaisePropertyChanged(nameof(Rotation));
            }
        }

        public bool IsRotationEnable
        {
            get { return _isRotationEnable; }
            set
            {
                if (value != _isRotationEnable)
                {
                    _isRotationEnable = value;
                }
                RaisePropertyChanged(nameof(IsRotationEnable));
            }
        }

        /// <summary>
        /// LocationX is forwarded to the 3D state in every preset and to the business object only
        /// under OverMolded and Channel; no validation runs in this setter.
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
                // The 3D update sits outside the try block, so it happens before any
                // preset-dependent step that might throw.
                CBP_Layout.Instance._valuesTo3D.LocationX = value;
                try
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.OverMolded || Globals.Default.SelectedDesignPreset == DesignPresets.Channel)
                    {
                        RectangularSlab.Instance._rectangularSlabBusinessObject.LocationX = value;
                    }
                }
                catch (Exception ex)
                {
                    _ = Logger.ErrorAsync("Error occured in LocationX():", ex);
                }
                RaisePropertyChanged(nameof(LocationX));
            }
        }

        public bool IsLocationXEnable
        {
            get { return _isLocationXEnable; }
            set
            {
                if (value != _isLocationXEnable)
                {
                    _isLocationXEnable = value;
                }
                RaisePropertyChanged(nameof(IsLocationXEnable));
            }
        }

        /// <summary>
        /// LocationY follows the same flow as LocationX: 3D state first, then the business object
        /// under the two presets, with no validation in this setter.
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
                CBP_Layout.Instance._valuesTo3D.LocationY = value;
                try
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.OverMolded || Globals.Default.SelectedDesignPreset == DesignPresets.Channel)
                    {
                        RectangularSlab.Instance._rectangularSlabBusinessObject.LocationY = value;
                    }
                }
                catch (Exception ex)
                {
                    _ = Logger.ErrorAsync("Error occured in LocationY():", ex);
                }
                RaisePropertyChanged(nameof(LocationY));
            }
        }

        public bool IsLocationYEnable
        {
            get { return _isLocationYEnable; }
            set
            {
                if (value != _isLocationYEnable)
                {
                    _isLocationYEnable = value;
                }
                RaisePropertyChanged(nameof(IsLocationYEnable));
            }
        }

        /// <summary>
        /// When a language change supplies a freshly localized list, the selection is moved to the
        /// matching item in the new list so the chosen pattern survives the switch.
        /// </summary>
        public ObservableCollection<PatternType> PatternTypes
        {
            get { return _patternTypes; }
            set
            {
                if (value != _patternTypes)
                {
                    _patternTypes = value;
                }
                try
                {
                    if (isLangChange)
                    {
                        if (_patternTypes != null)
                        {
                            // Matching is by Value rather than by reference: with pattern Value 3
                            // selected, the new item whose Value is 3 is chosen; with nothing
                            // selected, the Type1 value is looked for, and FirstOrDefault yields
                            // null if no item matches.
                            SelectedPatternType = _patternTypes.FirstOrDefault(a => a.Value == (SelectedPatternType != null ? SelectedPatternType.Value : (int)PatternTypeValue.Type1));
                        }
                    }
                }
                catch (Exception ex)
                {
                    _ = Logger.ErrorAsync("Error occured in PatternTypes property:", ex);
                }

                RaisePropertyChanged(nameof(PatternTypes));
            }
        }

        /// <summary>
        /// Besides storing the pattern, this setter decides the anchor count for the chosen pattern
        /// and validates it against the plate shape.
        /// </summary>
        public PatternType SelectedPatternType
        {
            get { return _selectedPatternType; }
            set
            {
                if (value != _selectedPatternType)
                {
                    _selectedPatternType = value;
                }
                // PropertyChanged is raised before the side effects, so bound controls already
                // show the new pattern while the count and validation are still being updated.
                RaisePropertyChanged(nameof(SelectedPatternType));
                try
                {
                    // CanCalculate is set to false and then to true on the calling thread, so
                    // true is stored last.
                    RectangularSlab.Instance._rectangularSlabBusinessObject.CanCalculate = false;
                    // The background task marks both the n-by-n and the circular layouts as
                    // unsaved and, under the two presets, forwards the pattern to the business
                    // object; it runs in no fixed order relative to the rest of this setter.
                    Task.Factory.StartNew(() =>
                    {
                        Globals.Default.IsNbyNLayoutSaved = false;
                        Globals.Default.IsCircularLayoutSaved = false;
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.OverMolded || Globals.Default.SelectedDesignPreset == DesignPresets.Channel)
                        {
                            RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPatternType = value;
                        }
                    });

                    RectangularSlab.Instance._rectangularSlabBusinessObject.CanCalculate = true;
                    CBP_Layout.Instance._valuesTo3D.SelectedPatternType = value;

                    // During a language change the count is left as it is, because the pattern
                    // itself has not changed, only its display text.
                    if (!isLangChange)
                    {

                        // A custom pattern has no fixed anchor count, so it is taken from the
                        // anchor points of the current plate data when they exist, and otherwise
                        // from the count held in the business object copy.
                        if (value.Value == (int)PatternTypeValue.Custom)
                        {
                            if (Globals.Default.PlateAndAnchorData != null && Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints != null)
                            {
                                Count = (Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Count);
                            }
                            else
                            {
                                Count = (RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.Count);
                            }

                        }
                        else
                        {
                            // Predefined patterns carry their own anchor count; for example, a
                            // pattern with AnchorCount 4 sets Count to 4, which the Count setter
                            // also copies into Globals.Default.AnchorCount.
                            Count = (value.AnchorCount);
                        }
                    }
                    // This validation runs even during a language change, using the count already
                    // in place, and its result is filed under SelectedPlateShape so the message
                    // appears on the plate shape input.
                    var validationResult = RectangularSlabValidations.ValidateNoPlateAnchorCount(SelectedPlateShape, Count);
                    // Reading Result here blocks the calling thread until validation finishes,
                    // unlike Rotation, which validates on a background task.
                    _PropertyErrors[nameof(SelectedPlateShape)] = validationResult.Result.ErrorMessages;
                    ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(SelectedPlateShape)));
                    _ = new RandomErrorMessage(validationResult.Result.Key, validationResult.Result.Value);

                }
                catch (Exception ex)
                {
                    _ = Logger.ErrorAsync("Error occured in SelectedPatternType():", ex);
                }
            }
        }

        /// <summary>
        /// The material is forwarded to the business object in every preset, including when it is
        /// null, while the 3D state only receives the yield strength of a non-null material.
        /// </summary>
        public PlateMaterial SelectedPlateMaterial
        {
            get { return _selectedPlateMaterial; }
            set
            {
                if (value != _selectedPlateMaterial)
                {
                    _selectedPlateMaterial = value;
                }
                RaisePropertyChanged(nameof(SelectedPlateMaterial));
                RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateMaterial = value;
                if (value != null)
                {
                    CBP_Layout.Instance._valuesTo3D.BasePlateStrength = value.YieldStrength;
                }
            }
        }

        /// <summary>
        /// The modulus goes to the business object in every preset and is validated synchronously
        /// on the calling thread before ErrorsChanged is raised.
        /// </summary>
        public double PlateMaterialElasticityModulus
        {
            get { return _plateMaterialElasticityModulus; }
            set
            {
                if (value != _plateMaterialElasticityModulus)
                {
                    _plateMaterialElasticityModulus = value;
                }
                RaisePropertyChanged(nameof(PlateMaterialElasticityModulus));
                try
                {
                    // The business object receives the value before validation, so an out-of-range
                    // modulus is stored there as well as being reported as an error.
                    RectangularSlab.Instance._rectangularSlabBusinessObject.ElasticityModulus = value;
                    var validationResult = CommonValidations.ValidateElasticityModulusLimit(value);
                    _PropertyErrors[nameof(PlateMaterialElasticityModulus)] = validationResult.Result.ErrorMessages;
                    ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(PlateMaterialElasticityModulus)));
                    Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validationResult.Result.Key, validationResult.Result.Value));

                }
                catch (Exception ex)
                {
                    _ = Logger.ErrorAsync("Error occured in PlateMaterialElasticityModulus property:", ex);
                }
            }
        }
        /// <summary>
        /// The safety factor follows the same flow as the elasticity modulus: forwarded
        /// unconditionally, validated synchronously, errors filed under its own name and messages
        /// sent.
        /// </summary>
        public double PlateMaterialSafetyFactor
        {
            get { return _plateMaterialSafetyFactor; }
            set
            {
                if (value != _plateMaterialSafetyFactor)
                {
                    _plateMaterialSafetyFactor = value;
                }
                RaisePropertyChanged(nameof(PlateMaterialSafetyFactor));
                try
                {
                    RectangularSlab.Instance._rectangularSlabBusinessObject.SafetyFactor = value;
                    var resultValidation = CommonValidations.ValidateSafetyFactorLimit(value);
                    _PropertyErrors[nameof(PlateMaterialSafetyFactor)] = resultValidation.Result.ErrorMessages;
                    ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(PlateMaterialSafetyFactor)));
                    Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(resultValidation.Result.Key, resultValidation.Result.Value));
                }
                catch (Exception ex)
                {
                    _ = Logger.ErrorAsync("Error occured in PlateMaterialSafetyFactor property:", ex);
                }
            }
        }

        /// <summary>
        /// Unlike most setters here, this one stores and notifies only on a real change, compared
        /// with Equals; assigning null when the stored value is already null does nothing.
        /// </summary>
        public PlateMaterial PreviousSelectedMaterialValue
        {
            get { return _previousSelectedMaterialValue; }
            set
            {
                try
                {
                    // The first clause covers any non-null value that differs from the stored one,
                    // and the second covers clearing a stored material to null.
                    if ((value != null && !value.Equals(_previousSelectedMaterialValue)) || (value == null && _previousSelectedMaterialValue != null))
                    {
                        _previousSelectedMaterialValue = value;
                        RaisePropertyChanged(nameof(PreviousSelectedMaterialValue));
                    }
                }
                catch (Exception ex)
                {
                    _ = Logger.ErrorAsync("Error occured in PreviousSelectedMaterialValue property:", ex);
                }
            }
        }
        /// <summary>
        /// Poisson's ratio reaches the business object only under the two presets, but it is
        /// validated and its errors reported under every preset.
        /// </summary>
        public double PlateMaterialPoissonsRatio
        {
            get { return _plateMaterialPoissonsRatio; }
            set
            {
                if (value != _plateMaterialPoissonsRatio)
                {
                    _plateMaterialPoissonsRatio = value;
                }
                RaisePropertyChanged(nameof(PlateMaterialPoissonsRatio));
                try
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.OverMolded || Globals.Default.SelectedDesignPreset == DesignPresets.Channel)
                    {
                        RectangularSlab.Instance._rectangularSlabBusinessObject.PoissonsRatio = value;
                    }
                    var resultValidation = CommonValidations.ValidatePoissonsRatioLimit(value);
                    _PropertyErrors[nameof(PlateMaterialPoissonsRatio)] = resultValidation.Result.ErrorMessages;
                    ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(PlateMaterialPoissonsRatio)));
                    Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(resultValidation.Result.Key, resultValidation.Result.Value));
                }
                catch (Exception ex)
                {
                    _ = Logger.ErrorAsync("Error occured in PlateMaterialPoissonsRatio property:", ex);
                }
            }
        }

        /// <summary>
        /// The material name is forwarded only under the two presets and is not validated here.
        /// </summary>
        public string PlateMaterialName
        {
            get { return _plateMaterialName; }
            set
            {
                if (value != _plateMaterialName)
                {
                    _plateMaterialName = value;
                }
                RaisePropertyChanged(nameof(PlateMaterialName));
                try
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.OverMolded || Globals.Default.SelectedDesignPreset == DesignPresets.Channel)
                    {
                        RectangularSlab.Instance._rectangularSlabBusinessObject.MaterialName = value;
                    }

                }
                catch (Exception ex)
                {
                    _ = Logger.ErrorAsync("Error occured in PlateMaterialName property:", ex);
                }
            }
        }

        /// <summary>
        /// Count is the anchor count for the current pattern; it is mirrored into
        /// Globals.Default.AnchorCount in every preset and into the business object only under
        /// OverMolded and Channel.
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
                RaisePropertyChanged(nameof(Count));
                // This reads the property back, which holds the value just assigned, since the
                // field was written above when it differed.
                Globals.Default.AnchorCount = Count;
                if (Globals.Default.SelectedDesignPreset == DesignPresets.OverMolded || Globals.Default.SelectedDesignPreset == DesignPresets.Channel)
                {
                    RectangularSlab.Instance._rectangularSlabBusinessObject.Count = value;
                }
            }
        }

        public string IsHelpHoverTextVisible
        {
            get { return _isHelpHoverTextVisible; }
            set
            {
                if (value != _isHelpHoverTextVisible)
                {
                    _isHelpHoverTextVisible = value;
                }
                RaisePropertyChanged(nameof(IsHelpHoverTextVisible));
            }
        }

        public string IsBendingCheckVisible
        {
            get { return _isBendingCheckVisible; }
            set
            {
                if (value != _isBendingCheckVisible)
                {
                    _isBendingCheckVisible = value;

                }
                RaisePropertyChanged(nameof(IsBendingCheckVisible));
            }
        }

        public bool IsBendingCheckEnabled
        {
            get { return _isBendingCheckEnabled; }
            set
            {
                if (value != _isBendingCheckEnabled)
                {
                    _isBendingCheckEnabled = value;
                }
                RaisePropertyChanged(nameof(IsBendingCheckEnabled));
            }
        }

        /// <summary>
        /// Under the two presets, turning the bending check on or off also sets CanCalculate on the
        /// business object before the flag itself is forwarded.
        /// </summary>
        public bool IsBendingCheck
        {
            get { return _isBendingCheck; }
            set
            {
                if (value != _isBendingCheck)
                {
                    _isBendingCheck = value;
                }
                RaisePropertyChanged(nameof(IsBendingCheck));
                try
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.OverMolded || Globals.Default.SelectedDesignPreset == DesignPresets.Channel)
                    {
                        RectangularSlab.Instance._rectangularSlabBusinessObject.CanCalculate = true;
                        RectangularSlab.Instance._rectangularSlabBusinessObject.IsBendingCheck = value;
                    }
                }
                catch (Exception ex)
                {
                    _ = Logger.ErrorAsync("Error occured in IsReducedTorque():", ex);
                }
            }
        }


        /// <summary>
        /// These tooltip and label getters read LocalizedText each time a binding evaluates them;
        /// they have no backing field and raise no change notification of their own.
        /// </summary>
        public string MaterialEditbuttonTooltip { get { return DataAccess.Helper.LocalizedTexts.LocalizedText.MaterialEditbutton; } }
        public string MaterialTooltip { get { return DataAccess.Helper.LocalizedTexts.LocalizedText.MaterialTooltip; } }
        public string YieldStrengthTooltip { get { return DataAccess.Helper.LocalizedTexts.LocalizedText.YieldStrengthTooltip; } }
        public string SafetyFactorTooltip { get { return DataAccess.Helper.LocalizedTexts.LocalizedText.SafetyFactorTooltip; } }
        public string ElasticModulusTooltip { get { return DataAccess.Helper.LocalizedTexts.LocalizedText.ElasticModulusTooltip; } }
        public string PoissonsRatioTooltip { get { return DataAccess.Helper.LocalizedTexts.LocalizedText.PoissonsRatioTooltip; } }
        public string OptimizebuttonTooltip
        {
            get
            {
                return DataAccess.Helper.LocalizedTexts.LocalizedText.OptimizebuttonTooltip;
            }
        }

        public string Optimize { get { return DataAccess.Helper.LocalizedTexts.LocalizedText.Optimizebutton; } }
        public string PlateStressDistribution { get { return DataAccess.Helper.LocalizedTexts.LocalizedText.PlateStressModel; } }

        public string HelpMaterialShape { get { return DataAccess.Helper.LocalizedTexts.LocalizedText.HelpMaterialShape; } }
        public string HelpMaterialThickness { get { return DataAccess.Helper.LocalizedTexts.LocalizedText.HelpMaterialThickness; } }
        public string HelpMaterialEdgeToggle { get { return DataAccess.Helper.LocalizedTexts.LocalizedText.HelpMaterialEdgeToggle; } }
        public string HelpMaterialEdgeDistance { get { return DataAccess.Helper.LocalizedTexts.LocalizedText.HelpMaterialEdgeDistance; } }
        public string HelpBasePlateShape { get { return DataAccess.Helper.LocalizedTexts.LocalizedText.HelpBasePlateShape; } }

        /// <summary>
        /// Unlike the other help texts, this one has a backing field, because IsEnablePlateEditor
        /// switches it between two localized strings.
        /// </summary>
        public string HelpBasePlateEditGeometryButton
        {
            get
            {
                return _helpBasePlateEditGeometryButton;
            }
            set
            {
                if (value != _helpBasePlateEditGeometryButton)
                {
                    _helpBasePlateEditGeometryButton = value;
                }
                RaisePropertyChanged(nameof(HelpBasePlateEditGeometryButton));
            }
        }
        public string HelpBasePlateStrength { get { return DataAccess.Helper.LocalizedTexts.LocalizedText.HelpBasePlateStrength; } }
        public string HelpBasePlateThickness { get { return DataAccess.Helper.LocalizedTexts.LocalizedText.HelpBasePlateThickness; } }
        public string HelpBasePlateStandOff { get { return DataAccess.Helper.LocalizedTexts.LocalizedText.HelpBasePlateStandOff; } }
        public string HelpBasePlateHeight { get { return DataAccess.Helper.LocalizedTexts.LocalizedText.HelpBasePlateHeight; } }
        public string HelpBasePlateRestraint { get { return DataAccess.Helper.LocalizedTexts.LocalizedText.HelpBasePlateRestraint; } }
        public string HelpSteelProfileShape { get { return DataAccess.Helper.LocalizedTexts.LocalizedText.HelpSteelProfileShape; } }
        public string HelpSteelProfileMember { get { return DataAccess.Helper.LocalizedTexts.LocalizedText.HelpSteelProfileMember; } }
        public string HelpSteelProfileRotation { get { return DataAccess.Helper.LocalizedTexts.LocalizedText.HelpSteelProfileRotation; } }
        public string HelpSteelProfilePosition { get { return DataAccess.Helper.LocalizedTexts.LocalizedText.HelpSteelProfilePosition; } }
        public string HelpSteelLayoutPattern { get { return DataAccess.Helper.LocalizedTexts.LocalizedText.HelpSteelLayoutPattern; } }
        public string HelpSteelLayoutPatternRotate { get { return DataAccess.Helper.LocalizedTexts.LocalizedText.HelpSteelLayoutPatternRotate; } }
        public string HelpSteelLayoutEditGeometryButton { get { return DataAccess.Helper.LocalizedTexts.LocalizedText.HelpSteelLayoutEditGeometryButton; } }
        public string HelpSteelLayoutCount { get { return DataAccess.Helper.LocalizedTexts.LocalizedText.HelpSteelLayoutCount; } }
        public string BasePlateEditbuttonTooltip { get { return DataAccess.Helper.LocalizedTexts.LocalizedText.BaseplateeditorStudTooltip; } }

        public string HelpBendingCheckToggle { get { return DataAccess.Helper.LocalizedTexts.LocalizedText.HelpBendingCheckToggle; } }

        /// <summary>
        /// This flag only stores and notifies; nothing in this part of the class reads it.
        /// </summary>
        public bool IsLocationInputValid
        {
            get
            {
                return _isLocationInputValid;
            }
            set
            {
                if (value != _isLocationInputValid)
                {
                    _isLocationInputValid = value;
                }
                RaisePropertyChanged(nameof(IsLocationInputValid));
            }
        }

        /// <summary>
        /// These Visibility properties only store and notify, so their effect comes entirely from
        /// the controls bound to them.
        /// </summary>
        public Visibility IsFEAModelVisible
        {
            get { return _isFEAModelVisible; }
            set
            {
                if (value != _isFEAModelVisible)
                {
                    _isFEAModelVisible = value;
                }
                RaisePropertyChanged(nameof(IsFEAModelVisible));
            }
        }

        public Visibility IsTODM
        {
            get { return _isTODM; }
            set
            {
                if (value != _isTODM)
                {
                    _isTODM = value;
                }
                RaisePropertyChanged(nameof(IsTODM));
            }
        }

        public Visibility IsProgressBarVisible
        {
            get { return _isProgressBarVisible; }
            set
            {
                if (value != _isProgressBarVisible)
                {
                    _isProgressBarVisible = value;
                }
                RaisePropertyChanged(nameof(IsProgressBarVisible));
            }
        }

        /// <summary>
        /// The enable flags for plate shape, plate editor, stand-off type and anchor pattern gate
        /// the matching inputs; only the plate editor flag has a further side effect.
        /// </summary>
        public bool IsEnablePlateShape
        {
            get { return _isEnablePlateShape; }
            set
            {
                if (value != _isEnablePlateShape)
                {
                    _isEnablePlateShape = value;
                }
                RaisePropertyChanged(nameof(IsEnablePlateShape));
            }
        }

        public bool IsEnablePlateEditor
        {
            get { return _isEnablePlateEditor; }
            set
            {
                if (value != _isEnablePlateEditor)
                {
                    _isEnablePlateEditor = value;
                }
                // A disabled editor shows the BaseplateeditorStudTooltip text in its help slot,
                // and an enabled one shows the edit-geometry help; the help text is updated before
                // IsEnablePlateEditor is notified.
                HelpBasePlateEditGeometryButton = !value ? DataAccess.Helper.LocalizedTexts.LocalizedText.BaseplateeditorStudTooltip : DataAccess.Helper.LocalizedTexts.LocalizedText.HelpBasePlateEditGeometryButton;
                RaisePropertyChanged(nameof(IsEnablePlateEditor));
            }
        }
        public bool IsEnableStandOffType
        {
            get { return _isEnableStandOffType; }
            set
            {
                if (value != _isEnableStandOffType)
                {
                    _isEnableStandOffType = value;
                }
                RaisePropertyChanged(nameof(IsEnableStandOffType));
            }
        }

        public bool IsEnableAnchorPatteren
        {
            get { return _isEnableAnchorPatteren; }
            set
            {
                if (value != _isEnableAnchorPatteren)
                {
                    _isEnableAnchorPatteren = value;
                }
                RaisePropertyChanged(nameof(IsEnableAnchorPatteren));
            }
        }
        /// <summary>
        /// Only code inside this class can set IsUnitSwitch, and it raises no change notification.
        /// </summary>
        public bool IsUnitSwitch { get; private set; }

        /// <summary>
        /// Written by the SelectedProfileMember setter; as an auto-property it keeps the last
        /// member assigned there and notifies no bindings.
        /// </summary>
        public ProfileMember SelectedProfileMemberUS { get; set; }
    }

}
