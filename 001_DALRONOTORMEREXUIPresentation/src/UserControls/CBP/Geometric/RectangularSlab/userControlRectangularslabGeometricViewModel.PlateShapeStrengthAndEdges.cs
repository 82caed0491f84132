/*
 * Part of the rectangular slab geometry view model that holds the base plate thickness, plate
 * shape, plate strength and the four edge distances with their on/off toggles. Each setter stores
 * its field, mirrors the value into the CBP_Layout 3D values and, for the two composite decking
 * design presets, into the RectangularSlab business object singleton. It then runs a validation,
 * stores the resulting error list in _PropertyErrors, raises ErrorsChanged and sends the message
 * to the warnings panel. SelectedPlateShape drives the others: choosing shape Value 1 disables and
 * zeroes related inputs after saving them, and leaving Value 1 restores them.
 */
using BusinessObjects.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP.Interfaces.RectangularSlab;
using System;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Threading.Tasks;
using RectangularSlabLogic = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab;


namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.Geometric.RectangularSlab
{
    public partial class userControlRectangularslabGeometricViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo, IuserControlRectangularslabGeometricViewModel
    {
        /// <summary>
        /// The setter stores the value, pushes it to the 3D values and raises PropertyChanged right
        /// away. Validation then runs on a Task.Factory.StartNew task, so the setter returns before
        /// the validation's Result is read and before ErrorsChanged is raised from that worker
        /// thread.
        /// </summary>
        public double BasePlateThickness
        {
            get { return _basePlateThickness; }
            set
            {
                if (value != _basePlateThickness)
                {
                    _basePlateThickness = value;
                }
                // This runs on every set, even when the value is unchanged, so the 3D values
                // always match the field after a set.
                CBP_Layout.Instance._valuesTo3D.BasePlateThickness = _basePlateThickness;
                // The business object is only written for the two composite decking presets; in
                // any other preset it keeps whatever value it held before.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.IBaseplatecompositedecking || Globals.Default.SelectedDesignPreset == DesignPresets.IBaseplatecoldformedcompositedecking)
                {
                    RectangularSlabLogic.Instance._rectangularSlabBusinessObject.BasePlateThickness = _basePlateThickness;
                }
                RaisePropertyChanged(nameof(BasePlateThickness));
                // Any exception inside the task is caught and logged below, so a failing
                // validation never reaches the caller of the setter.
                Task.Factory.StartNew(() =>
                {
                    try
                    {                       
                        // The lambda captures the value passed to this call, so a later set cannot
                        // change what this task checks. Two quick sets start two tasks that may
                        // finish in either order, and the one that finishes last leaves its error
                        // list.
                        double thickness = value;
                        int? plateShape = RectangularSlabLogic.Instance._rectangularSlabBusinessObject.SelectedPlateShape?.Value;
                        // The second argument is true when the business object's plate shape has
                        // Value 1. That object's shape is only updated by SelectedPlateShape under
                        // the two composite decking presets.
                        var validatebasePlate = CommonValidations.ValidateBasePlateThickness(thickness,RectangularSlabLogic.Instance._rectangularSlabBusinessObject.SelectedPlateShape.Value == 1);
                        // The stored error list is what INotifyDataErrorInfo consumers read after
                        // ErrorsChanged is raised for this property name.
                        _PropertyErrors[nameof(BasePlateThickness)] = validatebasePlate.Result.ErrorMessages;
                        ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(BasePlateThickness)));
                        Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(validatebasePlate.Result.Key, validatebasePlate.Result.Errorparamters, validatebasePlate.Result.Value));
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorAsync("Error occured in BasePlateThickness():", ex);
                    }


                });


            }
        }
        /// <summary>
        /// SelectedPlateShape turns this off for shape Value 1 and back on for every other shape.
        /// PropertyChanged is raised on every set, even when the value is unchanged.
        /// </summary>
        public bool IsBasePlateThicknessEnable
        {
            get { return _isBasePlateThicknessEnable; }
            set
            {
                if (value != _isBasePlateThicknessEnable)
                {
                    _isBasePlateThicknessEnable = value;
                }
                RaisePropertyChanged(nameof(IsBasePlateThicknessEnable));
            }
        }
        /// <summary>
        /// Replacing the collection during a language change reselects the current shape from the
        /// new list. Otherwise the selection would still point at an item from the old list.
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
                    // The reselection is done only while isLangChange is set. Outside a language
                    // change, the selection is left for the caller to set.
                    if (isLangChange && _plateShapes!=null)
                    {
                        // Matching is by Value, with 4 used when nothing is selected yet. For
                        // example, if Value 2 was selected, the item with Value 2 in the new list
                        // becomes selected. If no item matches, FirstOrDefault yields null and
                        // that null goes through the SelectedPlateShape setter.
                        SelectedPlateShape = _plateShapes.Where(a => a.Value == (SelectedPlateShape != null ? SelectedPlateShape.Value : 4)).Select(a => a).FirstOrDefault();
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error occured in PlateShapes property:", ex);
                }
                RaisePropertyChanged(nameof(PlateShapes));
            }
        }
        /// <summary>
        /// The setter always stores and announces the new shape first. Outside a language change it
        /// then cascades through many other setters to enable, disable, zero or restore the
        /// dependent inputs, and finally validates the anchor count when leaving shape Value 1.
        /// </summary>
        public PlateShape SelectedPlateShape
        {
            get { return _selectedPlateShape; }
            set
            {
                try
                {
                    // The old selection is kept so that the check further down can tell whether
                    // the user is moving away from shape Value 1 and saved values must be
                    // restored.
                    previousplateshape = _selectedPlateShape;
                    _selectedPlateShape = value;
                    RaisePropertyChanged(nameof(SelectedPlateShape));

                    if (Globals.Default.SelectedDesignPreset == DesignPresets.IBaseplatecompositedecking || Globals.Default.SelectedDesignPreset == DesignPresets.IBaseplatecoldformedcompositedecking)
                    {
                        RectangularSlabLogic.Instance._rectangularSlabBusinessObject.SelectedPlateShape = value;
                    }
                    // The plate material popup is enabled for every shape except Value 1.
                    IsPopUpPlateMaterialEnabled = value.Value != 1;

                    // During a language change the same shape is only reselected from a
                    // relocalized list. All the enable flags, 3D updates and resets below are
                    // skipped so that user values are left as they are.
                    if (!isLangChange)
                    {
                        // CanCalculate stays false while the cascade of setters below changes many
                        // inputs one at a time.
                        RectangularSlabLogic.Instance._rectangularSlabBusinessObject.CanCalculate = false;
                        CBP_Layout.Instance._valuesTo3D.SelectedPlateShape = value;
                        // 1 is No plate anchors
                        if (value?.Value == 1)
                        {
                            // Shape Value 1 turns off every plate-related input, including the
                            // standoff, location, rotation and profile inputs.
                            IsStrengthEnable = false;
                            IsBasePlateThicknessEnable = false;
                            IsStandoffTypeEnable = false;
                            IsStandoffDistanceEnable = false;
                            IsDegofRestraintEnable = false;
                            IsRotationEnable = false;
                            IsLocationXEnable = false;
                            IsLocationYEnable = false;
                            IsProfileMemberEnable = false;
                            IsProfileTypeEnabled = false;
                            // This goes through the BasePlateThickness setter, so the 3D values,
                            // the business object and a background validation all see the 0.
                            BasePlateThickness = 0;

                            // The current rotation and location are saved before they are zeroed
                            // below. If this order were reversed, the restore when leaving shape
                            // Value 1 would bring back zeros.
                            _previousRotationValue = _rotation;
                            _previousLocationXValue = _locationX;
                            _previousLocationYValue = _locationY;

                            #region Eyeshot
                            Rotation = 0;
                            LocationX = 0;
                            LocationY = 0;
                            // The standoff type with Value 1 is selected. If none exists in
                            // _standoffTypes, FirstOrDefault passes null to the setter.
                            SelectedStandoffType = _standoffTypes.FirstOrDefault(a => a.Value == 1);
                            #endregion

                        }
                        else
                        {
                            IsStrengthEnable = true;
                            IsBasePlateThicknessEnable = true;
                            IsStandoffTypeEnable = true;
                            // Standoff distance and degree of restraint are enabled only when the
                            // standoff type is not Value 1 and the global
                            // IsPlateShapeDimensionsChange flag is false.
                            if (!(_selectedStandoffType?.Value == 1) && !Globals.Default.IsPlateShapeDimensionsChange)
                            {
                                IsStandoffDistanceEnable = true;
                                IsDegofRestraintEnable = true;
                            }
                            // Standoff types 3 and 1 switch both inputs off again and zero the
                            // distance, but only when IsPlateShapeDimensionsChange is false. For
                            // example, type 2 ends enabled, while type 3 is enabled by the block
                            // above and then disabled here. When the flag is true, neither block
                            // changes the flags.
                            if (_selectedStandoffType?.Value == 3 || _selectedStandoffType?.Value == 1)
                            {
                                if (!Globals.Default.IsPlateShapeDimensionsChange)
                                {
                                    IsStandoffDistanceEnable = false;
                                    StandoffDistance = 0;
                                    IsDegofRestraintEnable = false;
                                }
                           }
                            IsProfileTypeEnabled = true;
                        }
                        // This is called for every shape outside a language change, after the
                        // enable flags have been settled.
                        ShowWarningOnBasePlateNotSelected();

                       

                        // A second branch on shape Value 1 handles the profile selection and
                        // thickness defaults. It runs after the warning above, so that warning
                        // sees the enable flags before the profile type is changed.
                        if (value.Value == 1)
                        {


                            // The profile type and member are saved before the profile type is
                            // switched to NONE. The restore further down relies on these saved
                            // values.
                            _previousProfileType = _selectedProfileType;
                            _previousProfileMember = _selectedProfileMember;

                            // The match is case-insensitive on EngName. If no profile type is
                            // named NONE, FirstOrDefault gives null to the setter.
                            SelectedProfileType = ProfileTypes.FirstOrDefault(x => x.EngName.ToUpperInvariant() == "NONE");
                        }
                        else
                        {
                            // A zero thickness, for example one left by an earlier switch to shape
                            // Value 1, is replaced by a default. The default is 0.25 when
                            // ToCurrentDesignUnit is 1 and 7 when it is 2; any other unit leaves
                            // it at 0.
                            if (_basePlateThickness == 0)
                            {
                                if (Globals.Default.ToCurrentDesignUnit == 1)
                                {
                                    BasePlateThickness = 0.25;
                                }
                                else if (Globals.Default.ToCurrentDesignUnit == 2)
                                {
                                    BasePlateThickness = 7;
                                }
                            }
                            // Restoring and the anchor count check happen only when the previous
                            // shape was Value 1. Moving between two other shapes skips both.
                            if ((previousplateshape?.Value == 1))
                            {
                                // The profile, rotation and location restore runs only when both a
                                // profile type and a profile member were saved. Otherwise the
                                // current selections are kept.
                                if ((_previousProfileType != null) && (_previousProfileMember != null)) 
                                {                               
                                // Both lookups match by Value in the current collections, so the
                                // restored items are instances from the lists now bound. A value
                                // that is no longer present yields null.
                                Func<ObservableCollection<ProfileType>, int, ProfileType> getProfileType = (profiles, previousValue) => profiles.FirstOrDefault(x => x.Value == previousValue);
                                Func<ObservableCollection<ProfileMember>, int, ProfileMember> getProfileMember = (profiles, previousValue) => profiles.FirstOrDefault(x => x.Value == previousValue);

                                // Design methods 3, 38 and the default branch all perform the same
                                // two lookups, so the restore does not depend on the design
                                // method.
                                switch (Globals.Default.CurrentDesignMethodValue)
                                {
                                    case 3:
                                        SelectedProfileType = getProfileType(ProfileTypes, _previousProfileType.Value);
                                        SelectedProfileMember = getProfileMember(ProfileMembers, _previousProfileMember.Value);
                                            break;
                                    case 38:
                                        SelectedProfileType = getProfileType(ProfileTypes, _previousProfileType.Value);
                                        SelectedProfileMember = getProfileMember(ProfileMembers, _previousProfileMember.Value);
                                            break;
                                    default:
                                        if (Globals.Default.CurrentDesignMethodValue != 3 && Globals.Default.CurrentDesignMethodValue != 38)
                                        {
                                            SelectedProfileType = getProfileType(ProfileTypes, _previousProfileType.Value);
                                            SelectedProfileMember = getProfileMember(ProfileMembers, _previousProfileMember.Value);
                                        }
                                        break;
                                }

                                // These put back the rotation and location saved when shape Value
                                // 1 was chosen. They pass through their own setters, so the 3D
                                // view is updated too.
                                Rotation = _previousRotationValue;
                                LocationX = _previousLocationXValue;
                                LocationY = _previousLocationYValue;
                            }

                            // Here the anchor count is validated against the new shape. Its result
                            // fills the shape's error list and is sent to the warnings panel.
                            Task<BusinessObjects.Messages.ErrorMessage.RandomErrorMessage> noPlateAnchorCount = RectangularSlabValidations.ValidateNoPlateAnchorCount(value, Count);
                            _PropertyErrors[nameof(SelectedPlateShape)] = noPlateAnchorCount.Result.ErrorMessages;                          
                           ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(SelectedPlateShape)));
                            Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(noPlateAnchorCount.Result.Key, noPlateAnchorCount.Result.Value));
                          }
                        }
                        // CanCalculate is set back to true once the cascade above has finished.
                        // With isLangChange set, it is never touched.
                        RectangularSlabLogic.Instance._rectangularSlabBusinessObject.CanCalculate = true;
                    }                  
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error occured in SelectedPlateShape():", ex);
                }
            }
        }
        /// <summary>
        /// The setter stores the value, mirrors it to the 3D base plate strength, validates it and
        /// raises PropertyChanged last. Unlike BasePlateThickness, the validation here runs on the
        /// caller's thread by blocking on Result.
        /// </summary>
        public double Strength
        {
            get { return _strength; }
            set
            {
                if (value != _strength)
                {
                    _strength = value;
                }
                CBP_Layout.Instance._valuesTo3D.BasePlateStrength = _strength;
                try
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.IBaseplatecompositedecking || Globals.Default.SelectedDesignPreset == DesignPresets.IBaseplatecoldformedcompositedecking)
                    {
                        RectangularSlabLogic.Instance._rectangularSlabBusinessObject.Strength = _strength;
                    }

                    // The setting is compared as an exact string. A missing FEAEnabled key or any
                    // other text, such as "False", falls through to the yield strength branch
                    // below, which applies only under the two composite decking presets.
                    if (ConfigurationManager.AppSettings["FEAEnabled"] == "false")
                    {
                        // The flag is true when the view model's own selected shape has Value 1.
                        // Here the shape comes from SelectedPlateShape rather than from the
                        // business object.
                        Task<BusinessObjects.Messages.ErrorMessage.RandomErrorMessage> basePlateStrength = RectangularSlabValidations.ValidateBasePlateStrength(value, SelectedPlateShape.Value == 1);
                        _PropertyErrors[nameof(Strength)] = basePlateStrength.Result.ErrorMessages;
                       ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(Strength)));
                        Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(basePlateStrength.Result.Key, basePlateStrength.Result.Value));
                    }

                    else if (Globals.Default.SelectedDesignPreset == DesignPresets.IBaseplatecompositedecking ||
                       Globals.Default.SelectedDesignPreset == DesignPresets.IBaseplatecoldformedcompositedecking)
                    {
                        // With FEA not disabled, only the yield strength limit is checked, and no
                        // plate shape is passed in.
                        Task<BusinessObjects.Messages.ErrorMessage.RandomErrorMessage> basePlateStrength = CommonValidations.ValidateYieldStrengthLimit(value);
                        _PropertyErrors[nameof(Strength)] = basePlateStrength.Result.ErrorMessages;
                        ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(Strength)));
                        Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(basePlateStrength.Result.Key, basePlateStrength.Result.Value));

                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync(" Error occured in Strength():", ex);
                }
                // PropertyChanged is raised after validation and even when the value is unchanged.
                RaisePropertyChanged(nameof(Strength));
            }
        }
        public bool IsStrengthEnable
        {
            get { return _isStrengthEnable; }
            set
            {
                if (value != _isStrengthEnable)
                {
                    _isStrengthEnable = value;
                }
                RaisePropertyChanged(nameof(IsStrengthEnable));
            }
        }

        /// <summary>
        /// The edge distance is held as text. AppendZero is applied only when the incoming text
        /// differs from the stored text, and PropertyChanged and validation run on every set.
        /// </summary>
        public string EdgeCxMinus
        {
            get { return _edgeCxMinus; }
            set
            {
                if (value != _edgeCxMinus)
                {
                    value = AppendZero(value);
                    _edgeCxMinus = value;
                }
                // The 3D view receives the text converted by GetDoubleValueOrPositiveInfinity, so
                // the infinity symbol set by IsEdgeCxMinus reaches it through the same path as any
                // number.
                CBP_Layout.Instance._valuesTo3D.EdgeCxMinus = value.GetDoubleValueOrPositiveInfinity();
                RaisePropertyChanged(nameof(EdgeCxMinus));
                try
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.IBaseplatecompositedecking || Globals.Default.SelectedDesignPreset == DesignPresets.IBaseplatecoldformedcompositedecking)
                    {
                        RectangularSlabLogic.Instance._rectangularSlabBusinessObject.EdgeCxMinus = _edgeCxMinus;
                    }

                    // The empty check blocks on Result on the caller's thread. Its error list
                    // replaces any earlier list stored for EdgeCxMinus.
                    Task<BusinessObjects.Messages.ErrorMessage.RandomErrorMessage> edgeCxMinus = RectangularSlabValidations.ValidateEdgeCxMinusEmptyCheck(value);
                    _PropertyErrors[nameof(EdgeCxMinus)] = edgeCxMinus.Result.ErrorMessages;
                    ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(EdgeCxMinus)));
                    Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(edgeCxMinus.Result.Key, edgeCxMinus.Result.Value));

                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error occured in EdgeCxMinus():", ex);
                }
            }
        }
        /// <summary>
        /// Turning the toggle off replaces the edge with the infinity symbol. Turning it on
        /// replaces a stored infinity symbol with the selected Cmin. The business object's flag is
        /// updated after the edge text.
        /// </summary>
        public bool IsEdgeCxMinus
        {
            get { return _isEdgeCxMinus; }
            set
            {
                if (value != _isEdgeCxMinus)
                {
                    _isEdgeCxMinus = value;
                }
                try
                {
                    if (!value)
                    {
                        // Setting the infinity symbol already runs the edge setter's validation.
                        // The lines below validate the stored text once more and send the result
                        // again.
                        EdgeCxMinus = Constants.Const_Infinity_Symbol;
                        Task<BusinessObjects.Messages.ErrorMessage.RandomErrorMessage> edgeCxMinus = RectangularSlabValidations.ValidateEdgeCxMinusEmptyCheck(EdgeCxMinus);
                        _PropertyErrors[nameof(EdgeCxMinus)] = edgeCxMinus.Result.ErrorMessages;
                        ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(EdgeCxMinus)));
                        Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(edgeCxMinus.Result.Key, edgeCxMinus.Result.Value));

                    }
                    else if (_edgeCxMinus == Constants.Const_Infinity_Symbol)
                    {
                        // For example, if the selected entry's Cmin is 5, the edge becomes "5". If
                        // nothing is selected, it becomes "0".
                        EdgeCxMinus = SelectedHefHminCminSmin != null ? SelectedHefHminCminSmin.Cmin.ToString() : "0";
                    }
                    else
                    {
                        // Reassigning the stored text reruns the edge setter, which pushes the
                        // value to 3D and validates it again.
                        EdgeCxMinus = _edgeCxMinus;
                    }
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.IBaseplatecompositedecking || Globals.Default.SelectedDesignPreset == DesignPresets.IBaseplatecoldformedcompositedecking)
                    {
                        RectangularSlabLogic.Instance._rectangularSlabBusinessObject.IsEdgeCxMinus = value;
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error occured in IsEdgeCxMinus():", ex);
                }
                RaisePropertyChanged(nameof(IsEdgeCxMinus));
            }
        }
        /// <summary>
        /// This follows the same steps as EdgeCxMinus for the positive X edge: conditional
        /// AppendZero, 3D update, PropertyChanged, preset-gated business object copy and an empty
        /// check.
        /// </summary>
        public string EdgeCxPlus
        {
            get { return _edgeCxPlus; }
            set
            {
                if (value != _edgeCxPlus)
                {
                    value = AppendZero(value);
                    _edgeCxPlus = value;
                }
                CBP_Layout.Instance._valuesTo3D.EdgeCxPlus = value.GetDoubleValueOrPositiveInfinity();
                RaisePropertyChanged(nameof(EdgeCxPlus));
                try
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.IBaseplatecompositedecking || Globals.Default.SelectedDesignPreset == DesignPresets.IBaseplatecoldformedcompositedecking)
                    {
                        RectangularSlabLogic.Instance._rectangularSlabBusinessObject.EdgeCxPlus = value;
                    }

                    Task<BusinessObjects.Messages.ErrorMessage.RandomErrorMessage> edgeCxPlus = RectangularSlabValidations.ValidateEdgeCxPlusEmptyCheck(value);
                    _PropertyErrors[nameof(EdgeCxPlus)] = edgeCxPlus.Result.ErrorMessages;
                    ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(EdgeCxPlus)));
                    Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(edgeCxPlus.Result.Key, edgeCxPlus.Result.Value));

                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error occured in EdgeCxPlus():", ex);
                }
            }
        }
        /// <summary>
        /// This toggle works the same way as IsEdgeCxMinus but for EdgeCxPlus: off sets the
        /// infinity symbol, on turns a stored infinity into Cmin or "0", and otherwise the current
        /// text is reassigned.
        /// </summary>
        public bool IsEdgeCxPlus
        {
            get { return _isEdgeCxPlus; }
            set
            {
                if (value != _isEdgeCxPlus)
                {
                    _isEdgeCxPlus = value;
                }
                try
                {
                    if (!value)
                    {
                        EdgeCxPlus = Constants.Const_Infinity_Symbol;
                        Task<BusinessObjects.Messages.ErrorMessage.RandomErrorMessage> edgeCxPlus = RectangularSlabValidations.ValidateEdgeCxPlusEmptyCheck(EdgeCxPlus);
                        _PropertyErrors[nameof(EdgeCxPlus)] = edgeCxPlus.Result.ErrorMessages;
                        ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(EdgeCxPlus)));
                        Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(edgeCxPlus.Result.Key, edgeCxPlus.Result.Value));

                    }
                    else if (_edgeCxPlus == Constants.Const_Infinity_Symbol)
                    {
                        EdgeCxPlus = SelectedHefHminCminSmin != null ? SelectedHefHminCminSmin.Cmin.ToString() : "0";
                    }
                    else
                    {
                        EdgeCxPlus = _edgeCxPlus;
                    }
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.IBaseplatecompositedecking || Globals.Default.SelectedDesignPreset == DesignPresets.IBaseplatecoldformedcompositedecking)
                    {
                        RectangularSlabLogic.Instance._rectangularSlabBusinessObject.IsEdgeCxPlus = value;
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error occured in IsEdgeCxPlus():", ex);
                }
                RaisePropertyChanged(nameof(IsEdgeCxPlus));
            }
        }
        /// <summary>
        /// Only the field and PropertyChanged are touched here. Unlike the edge values, nothing is
        /// sent to the 3D view or the business object, and no validation runs.
        /// </summary>
        public int EdgeMaxLength
        {
            get
            {
                return _edgeMaxLength;
            }
            set
            {
                if (value != _edgeMaxLength)
                {
                    _edgeMaxLength = value;
                }
                RaisePropertyChanged(nameof(EdgeMaxLength));
            }
        }
        /// <summary>
        /// This mirrors EdgeCxMinus for the negative Y edge, including the conditional AppendZero
        /// and a validation on every set.
        /// </summary>
        public string EdgeCyMinus
        {
            get { return _edgeCyMinus; }
            set
            {
                if (value != _edgeCyMinus)
                {
                    value = AppendZero(value);
                    _edgeCyMinus = value;
                }
                CBP_Layout.Instance._valuesTo3D.EdgeCyMinus = value.GetDoubleValueOrPositiveInfinity();
                RaisePropertyChanged(nameof(EdgeCyMinus));
                try
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.IBaseplatecompositedecking || Globals.Default.SelectedDesignPreset == DesignPresets.IBaseplatecoldformedcompositedecking)
                    {
                        RectangularSlabLogic.Instance._rectangularSlabBusinessObject.EdgeCyMinus = value;
                    }

                    Task<BusinessObjects.Messages.ErrorMessage.RandomErrorMessage> edgeCyMinus = RectangularSlabValidations.ValidateEdgeCyMinusEmptyCheck(value);
                    _PropertyErrors[nameof(EdgeCyMinus)] = edgeCyMinus.Result.ErrorMessages;
                    ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(EdgeCyMinus)));
                    Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(edgeCyMinus.Result.Key, edgeCyMinus.Result.Value));

                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error occured in EdgeCyMinus():", ex);
                }
            }

        }
        /// <summary>
        /// This toggle has the same three cases as IsEdgeCxMinus, applied to EdgeCyMinus and the
        /// business object's IsEdgeCyMinus flag.
        /// </summary>
        public bool IsEdgeCyMinus
        {
            get { return _isEdgeCyMinus; }
            set
            {
                if (value != _isEdgeCyMinus)
                {
                    _isEdgeCyMinus = value;
                }
                try
                {
                    if (!value)
                    {
                        EdgeCyMinus = Constants.Const_Infinity_Symbol;
                        Task<BusinessObjects.Messages.ErrorMessage.RandomErrorMessage> edgeCyMinus = RectangularSlabValidations.ValidateEdgeCyMinusEmptyCheck(EdgeCyMinus);
                        _PropertyErrors[nameof(EdgeCyMinus)] = edgeCyMinus.Result.ErrorMessages;
                        ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(EdgeCyMinus)));
                        Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(edgeCyMinus.Result.Key, edgeCyMinus.Result.Value));

                    }
                    else if (_edgeCyMinus == Constants.Const_Infinity_Symbol)
                    {
                        EdgeCyMinus = SelectedHefHminCminSmin != null ? SelectedHefHminCminSmin.Cmin.ToString() : "0";
                    }
                    else
                    {
                        EdgeCyMinus = _edgeCyMinus;
                    }
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.IBaseplatecompositedecking || Globals.Default.SelectedDesignPreset == DesignPresets.IBaseplatecoldformedcompositedecking)
                    {
                        RectangularSlabLogic.Instance._rectangularSlabBusinessObject.IsEdgeCyMinus = value;
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error occured in IsEdgeCyMinus():", ex);
                }
                RaisePropertyChanged(nameof(IsEdgeCyMinus));
            }
        }
        /// <summary>
        /// This mirrors EdgeCxMinus for the positive Y edge. The business object copy and the empty
        /// check use the possibly zero-appended text.
        /// </summary>
        public string EdgeCyPlus
        {
            get { return _edgeCyPlus; }
            set
            {
                if (value != _edgeCyPlus)
                {
                    value = AppendZero(value);
                    _edgeCyPlus = value;
                }
                CBP_Layout.Instance._valuesTo3D.EdgeCyPlus = value.GetDoubleValueOrPositiveInfinity();
                RaisePropertyChanged(nameof(EdgeCyPlus));
                try
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.IBaseplatecompositedecking || Globals.Default.SelectedDesignPreset == DesignPresets.IBaseplatecoldformedcompositedecking)
                    {
                        RectangularSlabLogic.Instance._rectangularSlabBusinessObject.EdgeCyPlus = value;
                    }
                    Task<BusinessObjects.Messages.ErrorMessage.RandomErrorMessage> edgecyplus = RectangularSlabValidations.ValidateEdgeCyPlusEmptyCheck(value);
                    _PropertyErrors[nameof(EdgeCyPlus)] = edgecyplus.Result.ErrorMessages;
                    ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(EdgeCyPlus)));
                    Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(edgecyplus.Result.Key, edgecyplus.Result.Value));

                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error occured in EdgeCyPlus():", ex);
                }
            }
        }
    }
}
