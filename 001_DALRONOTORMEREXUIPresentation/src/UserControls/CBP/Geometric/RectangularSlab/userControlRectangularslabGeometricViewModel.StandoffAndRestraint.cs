/*
 * Holds the standoff, grout, restraint and +Cy edge properties of the rectangular slab geometry
 * view model, where each setter stores its value, pushes it into shared singletons and
 * revalidates. Values are copied into CBP_Layout.Instance._valuesTo3D for the 3D model, and into
 * the RectangularSlab singleton's business object when Globals.Default.SelectedDesignPreset is one
 * of the two preset values checked throughout. Validation results go into _PropertyErrors, raise
 * ErrorsChanged for binding, and are forwarded through Utilities.SendWarningsAndErrorMessages;
 * grout strength and standoff distance also send a messenger flag that turns a heat map off or on.
 * SelectedStandoffType drives the rest by resetting StandoffDistance, GroutStrength and the enable
 * and visibility flags, whose own setters then run. Standoff validation consults
 * GetStandOffPermission and GetClamingRequired, which read the selected anchor's group and
 * additional properties.
 */
#region Using directives
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View;
using DevExpress.Mvvm;
using System;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using static DALRONO.TORMEREX.Shared.Constants;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP.Interfaces.RectangularSlab;
using DevExpress.Xpf.Core.Native;
using BusinessObjects;
#endregion

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.Geometric.RectangularSlab
{
    using RectangularSlab = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab;

    public partial class userControlRectangularslabGeometricViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo, IuserControlRectangularslabGeometricViewModel
    {
        #region Properties

        /// <summary>
        /// Checkbox state for the +Cy edge: unchecking forces EdgeCyPlus to the infinity symbol and
        /// checks it; checking restores the displayed value from the _edgeCyPlus backing field, or
        /// shows Cmin when that field holds infinity.
        /// </summary>
        public bool IsEdgeCyPlus
        {
            get
            {
                return _isEdgeCyPlus;
            }
            set
            {
                // The field only changes on a new value, but everything below, including
                // EdgeCyPlus updates, validation and PropertyChanged, runs on every assignment,
                // even a repeated one.
                if (value != _isEdgeCyPlus)
                {
                    _isEdgeCyPlus = value;
                }
                try
                {
                    // Unchecked case: once EdgeCyPlus holds the infinity symbol, the user has no
                    // box to type into, so the empty check runs here to keep the error state
                    // current.
                    if (!value)
                    {
                        // Code added for EH-1197
                        EdgeCyPlus = Const_Infinity_Symbol;

                        // Code End

                        /* validate EdgeCyPlus on EdgeCyPlus checkbox to be empty in a non-editing mode
                          then by setting the value to Infinity then there wont be an option to enter valid value
					      so neeed to call validateedgecyplus logic.
					    */
                        var eCyPlusValidation = RectangularSlabValidations.ValidateEdgeCyPlusEmptyCheck(EdgeCyPlus);
                        // The message list replaces any earlier entry under this key, and the
                        // ErrorsChanged raise that follows tells bound controls to read the errors
                        // for EdgeCyPlus again.
                        _PropertyErrors["EdgeCyPlus"] = eCyPlusValidation.Result.ErrorMessages;
                        ErrorsChanged(this, new DataErrorsChangedEventArgs("EdgeCyPlus"));
                        // The same result is passed to the shared warning and error list, as key
                        // and value, so the message panel matches the field's error state.
                        Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(eCyPlusValidation.Result.Key, eCyPlusValidation.Result.Value));
                    }
                    else if (_edgeCyPlus == Const_Infinity_Symbol)
                    {
                        // New functionality Originally specified as an improvement item
                        // In cases where EdgeCyPlus on the binning screen is checked with a value of infinity , then the Calcultaitons of Cmin will be used to calculate the Strength. 
                        // A new label EdgeCyPlus on the Calcs screen would be displayed showing Cmin value.
                        // The EDgeCyPlus label on the Binning screen would continue to show the value of Infinity.  
                        // Finally please note, when this idea is being applied, it should only be in the case where the Strength design method is being used. 
                        // It should not be applied to the other methods.
                        // This will set the label that shows the value of edgecyPlus on UI to the value of Cmin
                        EdgeCyPlus = SelectedHefHminCminSmin != null ? SelectedHefHminCminSmin.Cmin.ToString() : "0";
                        // End new functionality
                    }
                    else
                    {
                        // make sure that EdgeCyPlus set to edgeCyPlus, since EdgeCyPlus Visibility made hidden
                        EdgeCyPlus = _edgeCyPlus;
                    }
                    /** IS-1134 & IS-1707-External Code Review Comments
                     *  Both braces and statement has been added 
                     */
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.Idea_StatiCa ||
                        Globals.Default.SelectedDesignPreset == DesignPresets.Idea_StatiCa_Simplified)
                    {
                        // Only the two checked presets update the business object flag; under any
                        // other preset it keeps its earlier value.
                        RectangularSlab.Instance._rectangularSlabBusinessObject.IsEdgeCyPlus = value;
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and swallowed so that the PropertyChanged raise below
                    // still runs and the checkbox stays in sync.
                    Logger.ErrorAsync("Error occured in IsEdgeCyPlus():", ex);
                }
                RaisePropertyChanged(nameof(IsEdgeCyPlus));
            }
        }

        /// <summary>
        /// Prefixes "0" when the text starts with a decimal point, for example ".5" gives "0.5",
        /// while "1.5", "5" and "-.5" come back unchanged.
        /// </summary>
        private string AppendZero(string value)
        {
            var stringToReturn = value;
            const int zeroPosition = 0;

            // IndexOf finds the first point, and only a point at position 0 counts; a null value
            // would throw here.
            if (value.Contains(".") && value.IndexOf(".") == zeroPosition)
            {
                stringToReturn = "0" + value;
            }
            return stringToReturn;

        }

        /// <summary>
        /// Item list for the standoff type selector; when replaced during a language change, the
        /// current choice is carried over to the new list by its numeric Value.
        /// </summary>
        public ObservableCollection<StandoffType> StandoffTypes

        {
            get { return _standoffTypes; }
            set
            {
                if (value != _standoffTypes)
                {
                    _standoffTypes = value;
                }
                try
                {
                    if (isLangChange)
                    {
                        // Matching is by Value, not by reference, because the new list holds new
                        // items. For example, a previous selection with Value 2 picks the new item
                        // with Value 2; with no previous selection Value 1 is looked up, and if
                        // nothing matches the selection becomes null.
                        SelectedStandoffType = _standoffTypes.FirstOrDefault(a => a.Value == (SelectedStandoffType == null ? 1 : SelectedStandoffType.Value));
                        // Unlike the selection setter, this write to the business object is not
                        // limited to the two presets.
                        RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedStandoffType = SelectedStandoffType;
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error occured in StandoffTypes property:", ex);
                }
                RaisePropertyChanged(nameof(StandoffTypes));
            }
        }
        /// <summary>
        /// Selected standoff type; outside a language change it resets the standoff distance, grout
        /// strength, restraint and bending-check controls to defaults for that type.
        /// </summary>
        public StandoffType SelectedStandoffType

        {
            get { return _selectedStandoffType; }
            set
            {
                if (value != _selectedStandoffType)
                {
                    _selectedStandoffType = value;
                }
                /** IS-1134 & IS-1707-External Code Review Comments
                 *  Both braces and statement has been added 
                 */
                if (Globals.Default.SelectedDesignPreset == DesignPresets.Idea_StatiCa ||
                    Globals.Default.SelectedDesignPreset == DesignPresets.Idea_StatiCa_Simplified)
                {
                    // Keeps the business object's standoff type in step for the two presets only.
                    RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedStandoffType = value;
                }
                // During a language change the same type is only reselected from the translated
                // list, so the resets are skipped and the user's entered distance and grout values
                // stay.
                if (!isLangChange)
                {
                    // Set the selectedStandOff type for visualisation model
                    CBP_Layout.Instance._valuesTo3D.SelectedStandoffType = value;

                    try
                    {
                        // Types 1 and 3 take no standoff: distance 0 and both the distance and
                        // restraint inputs disabled; any other type gets a default distance and
                        // enabled inputs.
                        if (value.Value == 1 || value.Value == 3)
                        // Not Applicable Or Recollared Non-Shrink Grout
                        {
                            // StandoffDistance is set while IsStandoffDistanceEnable still has its
                            // old value, so its validation sees the old flag; setting the flag
                            // next starts its own background revalidation with the new one.
                            StandoffDistance = 0;
                            IsStandoffDistanceEnable = false;
                            IsDegofRestraintEnable = false;
                        }
                        else
                        {
                            // The default distance follows the unit flag: 1 when
                            // ToCurrentDesignUnit is 1, otherwise 25.4.
                            StandoffDistance = Globals.Default.ToCurrentDesignUnit == 1 ? 1 : 25.4;
                            IsStandoffDistanceEnable = true;
                            IsDegofRestraintEnable = true;
                        }

                        // Design methods 3 and 38 take precedence over units: grout strength
                        // becomes 20 and the bending check is collapsed; otherwise the unit flag
                        // chooses 2500 or 17.23.
                        if (Globals.Default.CurrentDesignMethodValue == 3 || 
                            Globals.Default.CurrentDesignMethodValue == 38)
                        {
                            // GroutStrength is assigned before IsGroutStrenghtVisible is updated
                            // below, so its validation runs with the visibility left by the
                            // previous standoff type.
                            GroutStrength = 20;
                            IsBendingCheckVisible = "Collapsed";
                        }
                        else if (Globals.Default.ToCurrentDesignUnit == 1)
                        {
                            GroutStrength = 2500;
                        }
                        else
                        {
                            GroutStrength = 17.23;
                        }

                        // Only type 2 shows the grout strength and enables the bending check,
                        // which starts unchecked; any other type hides, disables and unchecks
                        // both.
                        if (value.Value == 2) // Neither
                        {
                            IsGroutStrenghtVisible = true;
                            IsBendingCheckEnabled = true;
                            IsBendingCheck = false;
                            
                            // IsBendingCheckVisible is a string bound as a visibility value, so it
                            // takes "Visible" or "Collapsed"; methods 3 and 38 keep it collapsed
                            // even for type 2.
                            IsBendingCheckVisible = Globals.Default.CurrentDesignMethodValue == 3 ||
                                Globals.Default.CurrentDesignMethodValue == 38
                                ? "Collapsed" : "Visible";
                        }
                        else
                        {
                            IsBendingCheckVisible = "Collapsed";
                            IsBendingCheck = false;
                            IsGroutStrenghtVisible = false;
                            IsBendingCheckEnabled = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions from the resets, including a null value reaching value.Value,
                        // are logged and the setter still raises PropertyChanged below.
                        Logger.ErrorAsync("Error occured in SelectedStandoffType():", ex);
                    }
                }

                RaisePropertyChanged(nameof(SelectedStandoffType));
            }
        }
        /// <summary>
        /// Grout strength input: each set, with no equality check, updates the 3D model, the
        /// business object for the two presets, the error state and the grout heat-map flag.
        /// </summary>
        public double GroutStrength
        {
            get
            {
                return _groutStrength;
            }
            set
            {
                _groutStrength = value;
                // Set the grout strength for visualisation model
                CBP_Layout.Instance._valuesTo3D.GroutStrength = value;
                /** IS-1134 & IS-1707-External Code Review Comments
                 *  Both braces and statement has been added 
                 */
                if (Globals.Default.SelectedDesignPreset == DesignPresets.Idea_StatiCa || 
                    Globals.Default.SelectedDesignPreset == DesignPresets.Idea_StatiCa_Simplified)
                {
                        // For the two presets the business object is marked as able to calculate
                        // before it receives the new strength.
                        RectangularSlab.Instance._rectangularSlabBusinessObject.CanCalculate = true;
                        RectangularSlab.Instance._rectangularSlabBusinessObject.GroutStrength = value;
                }
                // PropertyChanged is raised before validation, so the displayed value updates even
                // if validation throws.
                RaisePropertyChanged("GroutStrength");
                try
                {
                    // The second argument tells the validator whether the grout field is hidden,
                    // which is the inverse of IsGroutStrenghtVisible.
                    var groutStrength = RectangularSlabValidations.ValidateGroutStrength(GroutStrength, !IsGroutStrenghtVisible);
                    _PropertyErrors["GroutStrength"] = groutStrength.Result.ErrorMessages;
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("GroutStrength"));
                    var Error_message = new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(groutStrength.Result.Key, groutStrength.Result.Errorparamters, groutStrength.Result.Value);
                    Utilities.SendWarningsAndErrorMessages(Error_message);
                    // A non-null message Value sends true on "HeatMapDisableGS", otherwise false,
                    // so each validation sets the heat-map flag one way or the other rather than
                    // leaving it stale.
                    if(Error_message.Value!=null)//for heat map disable
                    {
                        DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Send(true, "HeatMapDisableGS");
                    }
                    else
                    {
                        DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Send(false, "HeatMapDisableGS");
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error occured in GroutStrength():", ex);
                }
            }
        }
        public bool IsGroutStrenghtVisible
        {
            get
            {
                return _isGroutStrengthVisible;
            }
            set
            {
                _isGroutStrengthVisible = value;
                RaisePropertyChanged("IsGroutStrenghtVisible");
            }
        }

        public bool IsStandoffTypeEnable
        {
            get
            {
                return _isStandoffTypeEnable;
            }
            set
            {
                if (value != _isStandoffTypeEnable)
                {
                    _isStandoffTypeEnable = value;
                }
                RaisePropertyChanged(nameof(IsStandoffTypeEnable));
            }
        }

        /// <summary>
        /// Standoff distance input: updates the 3D model, the business object for the two presets,
        /// and validates against the selected anchor's standoff and clamping flags.
        /// </summary>
        public double StandoffDistance
        {
            get
            {
                return _standoffDistance;
            }
            set
            {
                if (value != _standoffDistance)
                {
                    _standoffDistance = value;
                }
                // Set the standoff distance for visualisation model
                CBP_Layout.Instance._valuesTo3D.StandoffDistance = value;
                try
                {
                    // Stays empty unless one of the two presets is active, where
                    // "STAND_OFF_CONDITION" is passed so the validator applies that dependent
                    // condition.
                    var dependentValue = string.Empty;
                    // Data related to standoff data permission to the user iin validating
                    /** IS-1134 & IS-1707-External Code Review Comments
                     *  Both braces and statement has been added 
                     */
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.Idea_StatiCa ||
                        Globals.Default.SelectedDesignPreset == DesignPresets.Idea_StatiCa_Simplified)
                    {
                        RectangularSlab.Instance._rectangularSlabBusinessObject.StandoffDistance = value;
                        dependentValue = "STAND_OFF_CONDITION";
                    }
                    /*IS - 1425 - In Strength design method -Stand Off condition Edit Box 
                     * is set to Accept Only Zero Value always. And Also other alert when TypeFive Anchors. */
                    var standOffPermission = GetStandOffPermission();
                    
                    /*For Type5 anchors, Stand Off setting should work properly with ClampingAllowned 
                    properties for Mechanical Anchors - IS-1425 */
                    var isClampingRequired = GetClamingRequired();
                    // End IS-1425
                    var sDTask = RectangularSlabValidations.ValidateBasePlateStandoffDistance(StandoffDistance, !IsStandoffDistanceEnable, dependentValue, standOffPermission,isClampingRequired);
                    // Errors are stored and announced under "StandoffDistance", the same key used
                    // by the background revalidation in IsStandoffDistanceEnable.
                    _PropertyErrors["StandoffDistance"] = sDTask.Result.ErrorMessages;
                    ErrorsChanged(this, new DataErrorsChangedEventArgs("StandoffDistance"));
                    var Error_message = new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(sDTask.Result.Key, sDTask.Result.Errorparamters, sDTask.Result.Value);
                    Utilities.SendWarningsAndErrorMessages(Error_message);
                    // Uses its own "HeatMapDisableSD" key, so the standoff and grout results each
                    // control a separate heat-map flag.
                    if (Error_message.Value != null)//for heat map disable
                    {
                        DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Send(true, "HeatMapDisableSD");
                    }
                    else
                    {
                        DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Send(false, "HeatMapDisableSD");
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error occured in StandoffDistance():", ex);
                }
                // Unlike GroutStrength, PropertyChanged is raised only after validation and
                // messaging have run.
                RaisePropertyChanged("StandoffDistance");
            }
        }

        //IS-1425 -- Helper method for ClampingAllowed for Mechanical Anchors
        public bool GetClamingRequired()
        {
            // Starts false and is set only when a consulted IsClampingRequired flag is true, so
            // the result is true if any flag checked for the selected anchor's group (1, 2 or 3)
            // is true. No selected anchor, or another group id, returns false.
            var isRequired = false;
            try
            {
                /*ClampingAllowed under Anchor PROPERTIES-Additional Properties for mechanical anchors has been worked on the
                 * Group Object for Localisation.- IS-1425*/
                //ClampingAllowed for Mechanical Anchors
                if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor?.AnchorGroupId == 1)
                {
                    // Group 1 checks two sources in turn: the selected mechanical property object,
                    // then the first entry of the size's mechanical property list; either one
                    // being true gives true.
                    if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize != null && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors != null && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.IsClampingRequired)
                    {
                        isRequired = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.IsClampingRequired;
                    }
                    if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize != null && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors != null && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors.Count > 0 && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].IsClampingRequired)
                    {
                        isRequired = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].IsClampingRequired;
                    }
                }
                //ClampingAllowed for Type5 Anchors.
                if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor?.AnchorGroupId == 2
                    && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize != null && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors != null && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors.Count > 0 && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].IsClampingRequired
                    )
                {
                    // Group 2 reads only the first adhesive property entry of the selected insert
                    // size, and only when the list is present and non-empty.
                    isRequired = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].IsClampingRequired;
                }

                //ClampingAlloweded for Cast in Anchors
                if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor?.AnchorGroupId == 3)
                {
                    // Group 3 prefers the insert size's cast-in-place bolt entry; the anchor
                    // size's cast-in-place anchor entry is only used when the first test fails,
                    // which includes a false flag as well as a missing list.
                    if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize != null && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts != null && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts.Count > 0 && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].IsClampingRequired
                        )
                    {
                        isRequired = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].IsClampingRequired;
                    }
                    else if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize != null && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors != null && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors.Count > 0 && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].IsClampingRequired
                        )
                    {
                        isRequired = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].IsClampingRequired;
                    }
                }
            }
            catch (Exception ex)
            {
                // On an exception the value collected so far is returned, which is false unless a
                // flag had already been found true.
                Logger.ErrorAsync("CBP - Error in function GetClamingRequired(): ", ex);

            }

            return isRequired;
        }

        //IS-1425 -- Helper method for StandOffCondition for different Anchor Types
        public bool GetStandOffPermission()
        {
            // Same lookup as GetClamingRequired, but over IsStandoffPermitted: false by default
            // and true if any consulted flag for group 1, 2 or 3 is true.
            var standOffPermission = false;
            try
            {
                // MECHANICAL ANCHORS
                if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor?.AnchorGroupId == 1)
                {
                    // Group 1: either the selected mechanical property object or the first list
                    // entry may grant permission; a later false never clears an earlier true.
                    if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize != null && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors != null && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.IsStandoffPermitted)
                    {
                        standOffPermission = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.IsStandoffPermitted;
                    }
                    if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize != null && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors != null && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors.Count > 0 && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].IsStandoffPermitted)
                    {
                        standOffPermission = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].IsStandoffPermitted;
                    }
                }

                //TYPE 5 ANCHORS
                if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor?.AnchorGroupId == 2
                                    && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize != null && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors != null && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors.Count > 0 && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].IsStandoffPermitted
                    )
                {
                    // Group 2 takes permission only from the first adhesive property entry of the
                    // selected insert size.
                    standOffPermission = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].IsStandoffPermitted;
                }

                //CAST IN ANCHORS
                if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor?.AnchorGroupId == 3)
                {
                    // Group 3 checks the insert size's bolt entry first and falls back to the
                    // anchor size's cast-in-place entry.
                    if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize != null && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts != null && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts.Count > 0 && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].IsStandoffPermitted
                        )
                    {
                        standOffPermission = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].IsStandoffPermitted;
                    }
                    else if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize != null && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors != null && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors.Count > 0 && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].IsStandoffPermitted
                        )
                    {
                        standOffPermission = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].IsStandoffPermitted;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("CBP - Error in function GetStandOffPermission(): ", ex);

            }

            // An exception is logged and the permission found so far is returned.
            return standOffPermission;
        }

        /// <summary>
        /// Enables the standoff distance box and revalidates the distance on a background task,
        /// zeroing the stored distance when disabled.
        /// </summary>
        public bool IsStandoffDistanceEnable
        {
            get
            {
                return _isStandoffDistanceEnable;
            }
            set
            {
                if (value != _isStandoffDistanceEnable)
                {
                    _isStandoffDistanceEnable = value;
                }
                // PropertyChanged is raised on the caller's thread at once; the validation below
                // runs later on a thread-pool task, and ErrorsChanged and the messages are raised
                // from that task.
                RaisePropertyChanged(nameof(IsStandoffDistanceEnable));
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        var dependentValue = string.Empty;
                        //Data related to standoff data permission to the user iin validating
                        var standOffPermission = GetStandOffPermission();
                        // Both flags are read from the business object when the task runs, so they
                        // reflect the anchor selection at that moment.
                        var isClampingRequired = GetClamingRequired();
                        /** IS-1134 & IS-1707-External Code Review Comments
                         *  Both braces and statement has been added 
                         */
                        if (value)
                        {
                            if (Globals.Default.SelectedDesignPreset == DesignPresets.Idea_StatiCa ||
                                Globals.Default.SelectedDesignPreset == DesignPresets.Idea_StatiCa_Simplified)
                            {
                                RectangularSlab.Instance._rectangularSlabBusinessObject.StandoffDistance = StandoffDistance;
                                dependentValue = "STAND_OFF_CONDITION";
                            }                         
                            // StandoffDistance and IsStandoffDistanceEnable are read when the task
                            // runs, so a value set between scheduling and running is the one
                            // validated.
                            var sDTask = RectangularSlabValidations.ValidateBasePlateStandoffDistance(StandoffDistance, !IsStandoffDistanceEnable, dependentValue,standOffPermission,isClampingRequired);
                            _PropertyErrors["StandoffDistance"] = sDTask.Result.ErrorMessages;
                            ErrorsChanged(this, new DataErrorsChangedEventArgs("StandoffDistance"));
                           Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(sDTask.Result.Key, sDTask.Result.Errorparamters, sDTask.Result.Value));
                        }
                        else
                        {
                            // Writing the backing field directly skips the StandoffDistance
                            // setter, so the 3D model, business object, heat-map flag and
                            // PropertyChanged for the distance are not updated here.
                            _standoffDistance = 0; // while unchecing the standoff disatnce edit box text reset to zero.
                            // The reset value 0 is validated with the field marked as disabled.
                            var sDTask = RectangularSlabValidations.ValidateBasePlateStandoffDistance(_standoffDistance, !IsStandoffDistanceEnable, dependentValue, standOffPermission,isClampingRequired);
                            _PropertyErrors["StandoffDistance"] = sDTask.Result.ErrorMessages;
                            ErrorsChanged(this, new DataErrorsChangedEventArgs("StandoffDistance"));
                            Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(sDTask.Result.Key, sDTask.Result.Errorparamters, sDTask.Result.Value));
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorAsync(" Error occured in IsStandoffDistanceEnable():", ex);
                    }
                });
            }
        }

        /// <summary>
        /// Degree of restraint: the 3D model gets the value at once, and the business object gets
        /// it on a background task for the two presets; no validation is run.
        /// </summary>
        public int DegofRestraint
        {
            get
            {
                return _degofRestraint;
            }
            set
            {
                if (value != _degofRestraint)
                {
                    _degofRestraint = value;
                }
                // Set the degOfRestraint type for visualisation model
                CBP_Layout.Instance._valuesTo3D.DegofRestraint = value;

                // The task may finish after PropertyChanged below has been raised, so the business
                // object can briefly lag the displayed value.
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        /** IS-1134 & IS-1707-External Code Review Comments
                         *  Both braces and statement has been added 
                         */
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.Idea_StatiCa ||
                                Globals.Default.SelectedDesignPreset == DesignPresets.Idea_StatiCa_Simplified)
                        {
                            RectangularSlab.Instance._rectangularSlabBusinessObject.DegofRestraint = value;
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorAsync(" Error occured in DegofRestraint():", ex);
                    }
                });
                RaisePropertyChanged(nameof(DegofRestraint));
            }
        }
        public bool IsDegofRestraintEnable
        {
            get
            {
                return _isDegofRestraintEnable;
            }
            set
            {
                if (value != _isDegofRestraintEnable)
                {
                    _isDegofRestraintEnable = value;
                }
                RaisePropertyChanged(nameof(IsDegofRestraintEnable));
            }
        }
        /// <summary>
        /// Item list for the profile type selector; during a language change the current choice is
        /// carried over by Value, as with StandoffTypes.
        /// </summary>
        public ObservableCollection<ProfileType> ProfileTypes

        {
            get { return _profileTypes; }
            set
            {
                if ((_profileTypes != value))
                {
                    _profileTypes = value;
                }
                try
                {
					//code review comments - && condition added to ignore error if ProfileTypes in BO is null or it doesnt have any values.
                    if (isLangChange && _profileTypes != null) 
                    {
                        // The null check skips reselection when no list was supplied; with no
                        // previous selection Value 1 is looked up. Unlike StandoffTypes, the
                        // result is not written to the business object here.
                        SelectedProfileType = _profileTypes.FirstOrDefault(a => a.Value == (SelectedProfileType == null ? 1 : SelectedProfileType.Value));
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error occured in ProfileTypes property:", ex);
                }
                RaisePropertyChanged(nameof(ProfileTypes));
            }
        }

        #endregion Properties
    }
}
