/*
 * Turns CBP calculation results into display state for a result panel: utilization percentages,
 * capacity-versus-demand strings, tooltip texts and image paths, edge and standoff warning flags,
 * and one overall invalid-design flag, all exposed through change-notifying properties. The
 * constructor subscribes four handlers on the shared messenger, and each handler acts only when
 * the global design preset is CBP or CBPCircular. OnCBPResultReceived does most of the work,
 * reading the result object, the global settings and the shared RectangularSlab.Instance business
 * object, and writing back that object's design.IsDesignValid. Two fields link the handlers:
 * Is3DRendered, set by On3dRendered, feeds the next result's validity check, and IsCalcution, set
 * by each result, decides whether SteelProfileExtendsBP may clear the invalid flag. Warnings leave
 * through Utilities.SendWarningsAndErrorMessages as key/value messages, where a null value clears
 * the key.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.DataAccess.Helper;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.ViewModels;
using System;
using BusinessObjects.Messages.ErrorMessage;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.ResultSection.ViewModel
{
    /// <summary>
    /// Several boolean flags here are true when a problem is present, not when things are fine: CA1
    /// to CA4, SAMin, HA, IsStandOffDistanceValid and DesignValid each turn on a warning.
    /// </summary>
    public class CBP_ResultContainerViewModel : PropertyChangedBase
    {
        #region Variables

        /// <summary>
        /// Used only inside the catch blocks, so a failing handler logs its error instead of
        /// throwing into the messenger.
        /// </summary>
        private readonly IApplicationLogger logger;

        //Steel Strength In Tension
        private string _finalTensionString;

        //Steel Strength In Shear
        private string _finalShearString;

        //Tension Utilization Status Bar
        private double _tensionUtilizationBar;
        /// <summary>
        /// Holds the same rounded percentage as _tensionUtilizationBar, already converted to text
        /// with the current culture.
        /// </summary>
        private string _tensionUtilizationBarString;

        //Shear Utilization Bar
        private double _shearUtilizationBar;
        /// <summary>
        /// Rounded shear percentage as text, filled together with _shearUtilizationBar.
        /// </summary>
        private string _shearUtilizationBarString;

        //Interaction Utilization Bar
        private double _interactionUtilizationBar;
        /// <summary>
        /// Rounded interaction percentage as text, filled together with _interactionUtilizationBar.
        /// </summary>
        private string _interactionUtilizationBarString;
        private string _interactionValue;

        //Error Messages
        private bool _cA1;
        /// <summary>
        /// Tooltip for CA1, copied from the edge validation result each time a calculation result
        /// arrives.
        /// </summary>
        private string _cA1Tooltip;

        /// <summary>
        /// Starts as true, so the CA2 warning is raised before the first result arrives and
        /// replaces it.
        /// </summary>
        private bool _cA2 = true;
        /// <summary>
        /// Tooltip for CA2, replaced from the edge validation result on each result.
        /// </summary>
        private string _cA2Tooltip;

        /// <summary>
        /// CA3 warning flag, replaced from the edge validation result on each result.
        /// </summary>
        private bool _cA3;
        private string _cA3Tooltip;

        /// <summary>
        /// CA4 warning flag; its tooltip field is not filled by the result handler.
        /// </summary>
        private bool _cA4;
        private string _cA4Tooltip;

        /// <summary>
        /// Minimum-spacing warning flag, true when the edge validation reports a problem.
        /// </summary>
        private bool _sAMin;
        private string _sAMinTooltip;

        /// <summary>
        /// Set by the base material thickness message: true while an error text is present.
        /// </summary>
        private bool _hA;
        private string _hATooltip;
        private bool _clearances;

        /// <summary>
        /// True means the invalid-design warning is shown; results, 3D render state and profile
        /// extension messages all write it.
        /// </summary>
        private bool _designValid;
        private string _designValidTooltip;

        /// <summary>
        /// Starts true and is replaced by design.CanContinueCalculations on each result;
        /// SteelProfileExtendsBP clears the invalid flag only while it is true.
        /// </summary>
        private bool IsCalcution = true;

        /// <summary>
        /// True when the standoff distance fell outside its allowed range on the last result that
        /// needed clamping.
        /// </summary>
        private bool _isStandOffDistanceValid;
        /// <summary>
        /// Either the formatted range message or LocalizedText.ValidText, set together with the
        /// flag above.
        /// </summary>
        private string _standOffDistanceTooltip;

        //Text Values
        private string _failureDescription = "Tension Steel";

        private string _tensionToolTip;
        private string _tensionToolTipImage;
        /// <summary>
        /// Starts false, so a result that arrives before the first render message is counted as
        /// invalid.
        /// </summary>
        private bool _is3DRendered = false;
        private string _shearToolTip;
        private string _shearToolTipImage;
        private string _interactionToolTip;
        private string _interactionToolTipImage;

        //Non Configurable
        private string _decessiveFailureMode;

        private string _controllingInteraction;

        #endregion Variables

        #region Constructor

        /// <summary>
        /// Each handler is removed under the same token and context strings it is then registered
        /// with, so the token/context pairs here must match those used by the senders elsewhere.
        /// </summary>
        public CBP_ResultContainerViewModel(IApplicationLogger applicationLogger)
        {
            // Store the logger before any subscription so the handlers can log as soon as they are
            // called.
            logger = applicationLogger;

            // Remove earlier subscriptions for the result and error-message tokens before adding
            // them again below.
            Messenger.Default.Unregister("CBPCalculationResultForResultComntainer", "CBPCalculationCompleted");
            Messenger.Default.Unregister("OnRandomErrorMessagesReceivedInResultSection", MessengerRegistrationContext.Default);
            // Calculation results arrive as the whole RectangularSlabBusinessObject, not only its
            // result part.
            Messenger.Default.Register<RectangularSlabBusinessObject>("CBPCalculationResultForResultComntainer", OnCBPResultReceived, "CBPCalculationCompleted");
            Messenger.Default.Register<RandomErrorMessage>("OnRandomErrorMessagesReceivedInResultSection", OnRandomErrorMessagesReceived, MessengerRegistrationContext.Default);
            // Same remove-then-add pairing for the 3D render completion message.
            Messenger.Default.Unregister("3DRenderCompletedForResultComntainer", "3DRenderCompleted");
            Messenger.Default.Register<bool>("3DRenderCompletedForResultComntainer", On3dRendered, "3DRenderCompleted");
            // Same remove-then-add pairing for the message that reports whether the steel profile
            // stays on the base plate.
            Messenger.Default.Unregister("SteelProfileExtendsBPForResultComntainer", "SteelProfileExtendsBP");
            Messenger.Default.Register<bool>("SteelProfileExtendsBPForResultComntainer", SteelProfileExtendsBP, "SteelProfileExtendsBP");
        }

        #endregion Constructor

        #region UI bindings for common handling

        /// <summary>
        /// Only the key "BaseMaterialThicknessErrorMessageCBP" is handled; every other key is
        /// ignored. A non-null Value is an error text that raises HA and becomes its tooltip; a
        /// null Value clears HA and puts back the valid text.
        /// </summary>
        private void OnRandomErrorMessagesReceived(RandomErrorMessage obj)
        {
            try
            {
                // Messages that arrive while another design preset is selected leave HA untouched.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.CBPCircular)
                {
                    // The key must match exactly, including case, since this is plain string
                    // equality.
                    if (obj.Key == "BaseMaterialThicknessErrorMessageCBP")
                    {
                        // Null is the "no error" signal; an empty string still counts as an error
                        // and sets HA.
                        if (obj.Value != null)
                        {
                            HA = true;
                            HATooltip = obj.Value;
                        }
                        else
                        {
                            // Clearing uses the localized valid text, so the tooltip is not left
                            // empty.
                            HA = false;
                            HATooltip = LocalizedText.ValidText;
                        }
                    }
                }
            }
            catch (Exception ComCopn)
            {
                // Any exception is logged and swallowed, so HA may keep the value it had before
                // the failure.
                logger.ErrorAsync("Error in function OnRandomErrorMessagesReceived : ", ComCopn);
            }
        }

        #endregion UI bindings for common handling

        #region CBP Handling

        /*****CBP Strength Design Result Changed******/

        /// <summary>
        /// The Cbp Strength Result
        /// </summary>
        /// <param name="obj">The Cbp Strength Result.</param>
        private void OnCBPResultReceived(RectangularSlabBusinessObject obj)
        {
            // Starts true and is not reassigned below, so only clampingRequired decides whether
            // the standoff check runs.
            bool isValidProfileOffset = true;

            if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.CBPCircular)
            {
                // The factor scales nut and washer sizes and the fixed standoff limits; 25.4 is
                // millimetres per inch.
                double unitMultiplier = 1; //mm value is already calculated
                // ToCurrentDesignUnit 1 keeps the factor at 1; any other value uses 25.4, so case
                // 2 below gives 0.75 × 25.4 = 19.05 and 6 × 25.4 = 152.4.
                if (Globals.Default.ToCurrentDesignUnit == 1) //mm
                {
                    unitMultiplier = 1;
                }
                else //inch
                {
                    unitMultiplier = 25.4;
                }

                // Everything below runs inside one try, so an exception stops the remaining steps
                // and leaves the properties already set with their new values.
                try
                {
                    // Edge and spacing checks come from obj.design, the design that arrived with
                    // this result.
                    var edgeValidationResults = TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations.CommonValidations.CheckValuesValid(obj.design);

                    // Raising The Non Configurable Items
                    RaisePropertyChanged("DecessiveFailureMode");
                    // The two fixed labels are refreshed each time; their getters return localized
                    // text, not stored values.
                    RaisePropertyChanged("ControllingInteraction");

                    // Start from the no-demand texts; each is replaced below only when its rounded
                    // utilization is not zero.
                    TensionToolTip = LocalizedText.NoTensionDemandFound;
                    ShearToolTip = LocalizedText.NoShearDemandFound;
                    InteractionToolTip = LocalizedText.NoCombinedDemandFound;

                    // Load The MinEdgeProps Icon
                    SAMin = edgeValidationResults.SAMin;
                    // The edge flags are copied before the validity check below, which reads SAMin
                    // and CA1 to CA4 through these properties.
                    SAMinTooltip = edgeValidationResults.SAMinTooltip;

                    // Load The CA1 Icon
                    CA1 = edgeValidationResults.CA1;
                    CA1Tooltip = edgeValidationResults.CA1Tooltip;

                    // Load The CA2 Icon
                    CA2 = edgeValidationResults.CA2;
                    CA2Tooltip = edgeValidationResults.CA2Tooltip;

                    CA3 = edgeValidationResults.CA3;
                    CA3Tooltip = edgeValidationResults.CA3Tooltip;

                    CA4 = edgeValidationResults.CA4;
                    var errorMessage = edgeValidationResults.errorMessage;

                    #region ToolTip Images For NVIs

                    // A zero DCR selects the NoNVI image; otherwise the file name is the tooltip
                    // key from the tension result, so that key must match an image in the folder.
                    if (obj.result.Tension.DCR != 0)
                    {
                        TensionToolTipImage = $"/Images/Reports/CBP/Tension/{obj.result.Tension.TensionTooltip}.PNG";
                    }
                    else
                    {
                        TensionToolTipImage = $"/Images/Reports/CBP/Tension/NoNVI.PNG";
                    }

                    // Same choice for shear: a zero DCR selects NoNVI, anything else selects the
                    // image named after the shear tooltip key.
                    if (obj.result.Shear.DCR != 0)
                    {
                        ShearToolTipImage = $"/Images/Reports/CBP/Shear/{obj.result.Shear.ShearTooltip}.PNG";
                    }
                    else
                    {
                        ShearToolTipImage = $"/Images/Reports/CBP/Shear/NoNVI.PNG";
                    }

                    // The interaction image does not depend on the result.
                    InteractionToolTipImage = $"/Images/Reports/CBP/Interaction/Interaction.PNG";

                    #endregion ToolTip Images For NVIs

                    // Utilization %

                    TensionUtilizationBar = (Math.Round((obj.result.Tension.DCR * 100), 2));
                    // The bar value is DCR × 100 rounded to 2 decimals, e.g. DCR 0.87345 gives
                    // 87.35 (or 87.34, depending on how the double is stored), and the text is
                    // that same number through ToString.
                    TensionUtilizationBarString = (Math.Round((obj.result.Tension.DCR * 100), 2).ToString());

                    // Shear percentage, rounded the same way as tension.
                    ShearUtilizationBar = (Math.Round((obj.result.Shear.DCR * 100), 2));
                    ShearUtilizationBarString = (Math.Round((obj.result.Shear.DCR * 100), 2).ToString());

                    // Interaction uses Interaction.Interact instead of a DCR, with the same × 100
                    // and 2-decimal rounding.
                    InteractionUtilizationBar = (Math.Round((obj.result.Interaction.Interact * 100), 2));
                    InteractionUtilizationBarString = (Math.Round((obj.result.Interaction.Interact * 100), 2).ToString());

                    // The test uses the rounded value, so a DCR of 0.00004 gives 0.004, rounds to
                    // 0 and keeps the no-demand tooltip even though the image above used the NVI
                    // file.
                    if (TensionUtilizationBar != 0)
                    {
                        TensionToolTip = LocalizedTexts.GetLocalizaedTensionTooltip(obj.result.Tension.TensionTooltip);
                    }

                    // The shear tooltip is looked up by the shear tooltip key only when the
                    // rounded shear percentage is not zero.
                    if (ShearUtilizationBar != 0)
                    {
                        ShearToolTip = LocalizedTexts.GetLocalizaedShearTooltip(obj.result.Shear.ShearTooltip);
                    }

                    // With a zero rounded interaction the no-combined-demand text set earlier
                    // stays.
                    if (InteractionUtilizationBar != 0)
                    {
                        // The IsTrilinearInteraction flag picks one of the two localized
                        // approximation texts.
                        if (obj.result.Interaction.IsTrilinearInteraction == true)
                        {
                            InteractionToolTip = LocalizedText.CurvedApproximiation;
                        }
                        else
                        {
                            InteractionToolTip = LocalizedText.TrilinearApproximiation;
                        }
                    }

                    // Validations
                    bool clampingRequired = false;

                    // clampingRequired is read from a different property set per AnchorGroupId: 1
                    // uses the mechanical anchor size properties, 2 the first adhesive insert
                    // entry, 3 the first cast-in bolt entry or else the first cast-in anchor
                    // entry. Any null or empty list along the way leaves it false.
                    if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor != null
                          && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId == 1
                          && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize
                            != null
                          && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors
                            != null
                          && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.IsStandoffPermitted)
                    {
                        // The condition already required IsStandoffPermitted to be true, so this
                        // assigns true.
                        clampingRequired = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.IsStandoffPermitted;
                    }

                    // Group 2 reads only element 0 of the adhesive list, after checking that the
                    // list is not empty.
                    if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor != null
                          && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId == 2
                          && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize
                            != null
                          && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors
                            != null
                          && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors.Count > 0
                          && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].IsStandoffPermitted)
                    {
                        clampingRequired = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].IsStandoffPermitted;
                    }

                    // For group 3 the insert-size bolt list is tried first; the anchor-size list
                    // is used only when the bolt entry is missing or does not permit standoff.
                    if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor != null
                          && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId == 3)
                    {
                        if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize
                            != null
                          && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts
                            != null
                          && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts.Count > 0
                          && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].IsStandoffPermitted)
                        {
                            // Assigns true, because the condition above required it.
                            clampingRequired = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].IsStandoffPermitted;
                        }
                        else if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize
                            != null
                          && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors
                            != null
                          && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors.Count > 0
                          && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].IsStandoffPermitted)
                        {
                            // Assigns true as well; group 3 can set the flag from only one of the
                            // two sources.
                            clampingRequired = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].IsStandoffPermitted;
                        }
                    }

                    var standoffDistance = obj.StandoffDistance;

                    // Runs only when the selected anchor permits standoff; otherwise the standoff
                    // flag and tooltip keep their values from the previous result.
                    if (isValidProfileOffset && clampingRequired)
                    {
                        // Reading .Value throws if no design method is selected, which the catch
                        // below logs, skipping the rest of the handler.
                        int standardCode_designMethod = Globals.Default.SelectedDesignMethod.Value;

                        // Sizes start at 0 and are overwritten step by step below; each later
                        // source whose NutHeight is above 0 replaces the earlier one, so the last
                        // matching source wins.
                        double nutHeight = 0;
                        double washerThickness = 0;

                        if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize != null)
                        {
                            // Design methods 3 and 38 take the stored sizes as they are; any other
                            // method multiplies by the unit factor, e.g. a 0.5 nut height in inch
                            // units becomes 12.7.
                            nutHeight = standardCode_designMethod == 3 || standardCode_designMethod == 38 ? RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.NutHeight : unitMultiplier * RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.NutHeight;
                            washerThickness = standardCode_designMethod == 3 || standardCode_designMethod == 38 ? RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.WasherThickness : unitMultiplier * RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.WasherThickness;
                        }

                        // A first mechanical entry with a positive nut height replaces the sizes
                        // read from the anchor size itself.
                        if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize != null
                        && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors != null
                        && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors.Count > 0
                        && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].NutHeight > 0)
                        {
                            nutHeight = standardCode_designMethod == 3 || standardCode_designMethod == 38 ? RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].NutHeight : unitMultiplier * RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].NutHeight;
                            washerThickness = standardCode_designMethod == 3 || standardCode_designMethod == 38 ? RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].WasherThickness : unitMultiplier * RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].WasherThickness;
                        }

                        // SelectedAnchor is not null here, because clampingRequired can only be
                        // true when it was checked.
                        if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId == 2
                            && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize != null
                            && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors != null
                            && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors.Count > 0
                            && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].NutHeight > 0)
                        {
                            // Adhesive sizes also skip the factor when ToCurrentDesignUnit is not
                            // 2, so they are scaled only for unit 2 together with a method other
                            // than 3 or 38.
                            nutHeight = standardCode_designMethod == 3 || standardCode_designMethod == 38 || Globals.Default.ToCurrentDesignUnit != 2 ? RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].NutHeight : unitMultiplier * RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].NutHeight;
                            washerThickness = standardCode_designMethod == 3 || standardCode_designMethod == 38 || Globals.Default.ToCurrentDesignUnit != 2 ? RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].WasherThickness : unitMultiplier * RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].WasherThickness;
                        }

                        // Group 3 runs three overrides in order: the insert size itself, then its
                        // first cast-in bolt entry, then the first cast-in anchor entry of the
                        // anchor size.
                        if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId == 3)
                        {
                            if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize != null)
                            {
                                // The insert size's own values are taken even when they are 0,
                                // replacing any earlier non-zero sizes.
                                nutHeight = standardCode_designMethod == 3 || standardCode_designMethod == 38 ? RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.NutHeight : unitMultiplier * RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.NutHeight;
                                washerThickness = standardCode_designMethod == 3 || standardCode_designMethod == 38 ? RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.WasherThickness : unitMultiplier * RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.WasherThickness;
                            }

                            // A bolt entry is used only when its nut height is positive.
                            if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize != null
                              && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts != null
                              && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts.Count > 0
                               && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].NutHeight > 0)
                            {
                                // Same scaling rule as the adhesive case: no factor for methods 3
                                // and 38 or when the unit is not 2.
                                nutHeight = standardCode_designMethod == 3 || standardCode_designMethod == 38 || Globals.Default.ToCurrentDesignUnit != 2 ? RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].NutHeight : unitMultiplier * RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].NutHeight;
                                washerThickness = standardCode_designMethod == 3 || standardCode_designMethod == 38 || Globals.Default.ToCurrentDesignUnit != 2 ? RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].WasherThickness : unitMultiplier * RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].WasherThickness;
                            }

                            // The anchor-size cast-in entry comes last, so when its nut height is
                            // positive it overrides the bolt values.
                            if (
                                RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize != null
                              && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors != null
                              && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors.Count > 0
                              && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].NutHeight > 0)
                            {
                                // Scaled with the same three-way rule as the bolt values above.
                                nutHeight = standardCode_designMethod == 3 || standardCode_designMethod == 38 || Globals.Default.ToCurrentDesignUnit != 2 ? RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].NutHeight : unitMultiplier * RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].NutHeight;
                                washerThickness = standardCode_designMethod == 3 || standardCode_designMethod == 38 || Globals.Default.ToCurrentDesignUnit != 2 ? RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].WasherThickness : unitMultiplier * RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].WasherThickness;
                            }
                        }

                        // The outer preset check already guarantees this, so the block is entered
                        // whenever this point is reached.
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.CBPCircular)
                        {
                            double minStandoffDistance;
                            double maxStandoffDistance;

                            // The standoff type picks the rule; types other than 5, 4 and 2 change
                            // nothing. Throws when no standoff type is selected, and the catch
                            // logs it.
                            switch (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedStandoffType.Value)
                            {
                                case 5:
                                    // Type 5 needs room for two nuts and two washers, e.g. nut 8
                                    // and washer 3 give 2 × 8 + 2 × 3 = 22, rounded to 3 decimals.
                                    minStandoffDistance = Math.Round(((2 * nutHeight) + (2 * washerThickness)), 3);
                                    // A distance below the minimum or above
                                    // Constants.StandOffValue() raises the flag; the tooltip
                                    // quotes only the minimum.
                                    if (!(obj.StandoffDistance >= minStandoffDistance && obj.StandoffDistance <= Constants.StandOffValue()))
                                    {
                                        // True here means the range check failed; the same text is
                                        // sent out under the key "IsStandOffDistanceValid".
                                        IsStandOffDistanceValid = true;
                                        StandOffDistanceTooltip = (string.Format(LocalizedText.StandoffConditionWithClamping, minStandoffDistance));
                                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("IsStandOffDistanceValid", StandOffDistanceTooltip));
                                    }
                                    else
                                    {
                                        // Inside the range the flag clears, and a null value is
                                        // sent to clear the same key.
                                        IsStandOffDistanceValid = false;
                                        StandOffDistanceTooltip = (LocalizedText.ValidText);
                                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("IsStandOffDistanceValid", null));
                                    }

                                    break;

                                case 4:
                                    // Type 4 uses one nut plus one washer as the lower bound,
                                    // despite the variable's name; the upper bound is again
                                    // Constants.StandOffValue().
                                    maxStandoffDistance = Math.Round(((nutHeight) + (washerThickness)), 3);
                                    // E.g. nut 8 and washer 3 give 11, so a standoff of 10 raises
                                    // the flag and the message quotes 11.
                                    if (!(obj.StandoffDistance >= maxStandoffDistance && obj.StandoffDistance <= Constants.StandOffValue()))
                                    {
                                        IsStandOffDistanceValid = true;
                                        StandOffDistanceTooltip = (string.Format(LocalizedText.StandoffConditionWithClamping, maxStandoffDistance));
                                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("IsStandOffDistanceValid", StandOffDistanceTooltip));
                                    }
                                    else
                                    {
                                        // Within range: clear the flag and the key.
                                        IsStandOffDistanceValid = false;
                                        StandOffDistanceTooltip = (LocalizedText.ValidText);
                                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("IsStandOffDistanceValid", null));
                                    }

                                    break;

                                case 2:
                                    // Type 2 starts from nut plus washer but never goes below 0.75
                                    // × factor, e.g. in inches 10 + 4 = 14 ≤ 19.05, so the minimum
                                    // becomes 19.05.
                                    var tempMinStandoffDistance = Math.Round(((nutHeight) + (washerThickness)), 3);
                                    minStandoffDistance = tempMinStandoffDistance <= (0.75 * unitMultiplier) ? (0.75 * unitMultiplier) : tempMinStandoffDistance;
                                    // The upper bound for type 2 is 6 × factor, i.e. 6 in
                                    // millimetre units or 152.4 with the inch factor.
                                    maxStandoffDistance = (6 * unitMultiplier);
                                    // The upper limit is checked first so that a too-large value
                                    // gets its own maximum-limit message, e.g. 160 against 152.4.
                                    if (obj.StandoffDistance > (6 * unitMultiplier))
                                    {
                                        IsStandOffDistanceValid = true;
                                        StandOffDistanceTooltip = (string.Format(LocalizedText.StandoffDistanceMaximumLimitErrorMessage, maxStandoffDistance));
                                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("IsStandOffDistanceValid", StandOffDistanceTooltip));
                                    }
                                    else if (!(obj.StandoffDistance >= minStandoffDistance && obj.StandoffDistance <= maxStandoffDistance))
                                    {
                                        IsStandOffDistanceValid = true;
                                        StandOffDistanceTooltip = (string.Format(LocalizedText.StandoffConditionWithClamping, minStandoffDistance));
                                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("IsStandOffDistanceValid", StandOffDistanceTooltip));
                                    }
                                    else
                                    {
                                        // Inside [minimum, maximum]: clear the flag and the key.
                                        IsStandOffDistanceValid = false;
                                        StandOffDistanceTooltip = (LocalizedText.ValidText);
                                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("IsStandOffDistanceValid", null));
                                    }

                                    break;

                                default:
                                    break;
                            }
                        }
                    }

                    // Common Validations

                    var ProfileOffsetForProfileExtend = Globals.Default.ProfileOffsetForProfileExtend;

                    // The two offsets and two meshes come from global state filled elsewhere and
                    // are passed together to the plate check.
                    var BasePlateOffsetForProfileExtend = Globals.Default.BasePlateOffsetForProfileExtend;

                    var ProfileMesh = Globals.Default.ProfileMesh;

                    var BasePlateMesh = Globals.Default.BasePlateMesh;

                    // Stays false when the profile type's English name is "None", so no profile
                    // means no extension check.
                    bool IsProfileIsExtendingBase = false;
                    if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedProfileType.EngName != "None")
                    {
                        // CheckProfileOnPlate returning false counts as the profile extending past
                        // the base plate.
                        if (!Utilities.CheckProfileOnPlate(ProfileOffsetForProfileExtend, BasePlateOffsetForProfileExtend, ProfileMesh, BasePlateMesh))
                        {
                            IsProfileIsExtendingBase = true;
                        }
                    }

                    // DCR × 200 / 2 equals DCR × 100 but is not rounded, so a DCR of 1.00001 gives
                    // 100.001 and fails here while the bar above shows 100.
                    double tensionUtilizationBar = obj.result.Tension.DCR * 200 / 2;
                    double shearUtilizationBar = obj.result.Shear.DCR * 200 / 2;
                    double interactionUtilizationBar = obj.result.Interaction.Interact * 200 / 2;
                    // Saved for SteelProfileExtendsBP, which clears the invalid flag only while
                    // calculations could continue.
                    IsCalcution = obj.design.CanContinueCalculations;
                    // Despite its name, true means at least one failure: a percentage over 100,
                    // all three at exactly 0, calculations unable to continue, any edge flag, no
                    // successful 3D render yet, or the profile extending past the plate.
                    var isDesignValid = (tensionUtilizationBar > 100) || (shearUtilizationBar > 100) || (interactionUtilizationBar > 100) ||
                        (tensionUtilizationBar == 0 && shearUtilizationBar == 0 && interactionUtilizationBar == 0) ||
                        (!obj.design.CanContinueCalculations) ||
                        (SAMin || CA1 || CA2 || CA3 || CA4) || !Is3DRendered || IsProfileIsExtendingBase;

                    // Anchor status 4 is treated as no anchor force and changes how the branches
                    // below report.
                    bool noAnchorForce = (Globals.Default.SelectedAnchorStatus == 4);


                    // Clears the flag first; the failure branch below can still set it back to
                    // true.
                    if (noAnchorForce)
                    {
                        this.DesignValid = false;
                    }

                    // Three outcomes in order: listed failures win, then any errors on the shared
                    // design, and only otherwise is the design marked valid.
                    if (isDesignValid)
                    {
                        this.DesignValid = true;
                        this.DesignValidTooltip = (string.Format(LocalizedText.InvalidDesign));

                        // The message is suppressed both for anchor status 4 and for the global
                        // IsNoAnchorForce setting, but the flag and tooltip are still set.
                        if (!noAnchorForce && !Globals.Default.IsNoAnchorForce)
                        {
                            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("InvalidDesign", DesignValidTooltip));

                        }
                        // Always true at this point because of the outer preset check, so the
                        // shared design is marked invalid.
                        if (
                               Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.CBPCircular)
                        {
                            // Writes back to the shared business object, which
                            // SteelProfileExtendsBP reads later.
                            RectangularSlab.Instance._rectangularSlabBusinessObject.design.IsDesignValid = false;
                        }
                    }
                    else if (RectangularSlab.Instance._rectangularSlabBusinessObject.design.Errors.Count > 0)
                    {
                        // With errors on the shared design, anchor status 4 flips the outcome to
                        // valid instead of invalid.
                        if (!noAnchorForce)
                        {
                            this.DesignValid = true;
                            this.DesignValidTooltip = (string.Format(LocalizedText.InvalidDesign));

                            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("InvalidDesign", DesignValidTooltip));
                            /* Let user know anchor is mot meeting design requirements */
                            if (
                                   Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.CBPCircular)
                            {
                                RectangularSlab.Instance._rectangularSlabBusinessObject.design.IsDesignValid = false;
                            }
                        }
                        else
                        {
                            // No message is sent in this path, so an earlier "InvalidDesign"
                            // message from another handler is not cleared here.
                            this.DesignValid = false;
                            this.DesignValidTooltip = (LocalizedText.ValidText);
                            // Marks the shared design valid even though its error list is not
                            // empty.
                            RectangularSlab.Instance._rectangularSlabBusinessObject.design.IsDesignValid = true;
                        }
                    }
                    else
                    {
                        // No failure and no errors: clear the flag and tooltip.
                        this.DesignValid = false;
                        this.DesignValidTooltip = (LocalizedText.ValidText);
                        // The clearing message is skipped for anchor status 4, though the flag
                        // above is cleared anyway.
                        if (!noAnchorForce)
                            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("InvalidDesign", null));
                        if (
                               Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.CBPCircular)
                        {
                            // Marks the shared design valid so the profile-extension handler can
                            // keep it clear.
                            RectangularSlab.Instance._rectangularSlabBusinessObject.design.IsDesignValid = true;
                        }
                    }

                    //Updating Tension Strength Design Results
                    if (obj.result.Tension.Steel.DCR > obj.result.Tension.Breakout.DCR && obj.result.Tension.Steel.DCR > obj.result.Tension.Pullout.DCR)
                    {
                        // Capacity and demand are compared unrounded and then shown with
                        // Math.Round, which rounds halves to even, so 2.5 shows as 2 and the sign
                        // can look wrong for close values such as 980.4 > 980.2 shown as "980 >
                        // 980".
                        if (obj.result.Tension.Steel.Capacity > obj.result.Tension.Steel.Demand)
                        {
                            FinalTensionString = Math.Round(obj.result.Tension.Steel.Capacity) + " > " + Math.Round(obj.result.Tension.Steel.Demand);
                        }
                        else if (obj.result.Tension.Steel.Capacity < obj.result.Tension.Steel.Demand)
                        {
                            FinalTensionString = Math.Round(obj.result.Tension.Steel.Capacity) + " < " + Math.Round(obj.result.Tension.Steel.Demand);
                        }
                        else
                        {
                            FinalTensionString = Math.Round(obj.result.Tension.Steel.Capacity) + " = " + Math.Round(obj.result.Tension.Steel.Demand);
                        }
                    }
                    else if (obj.result.Tension.Breakout.DCR > obj.result.Tension.Steel.DCR && obj.result.Tension.Breakout.DCR > obj.result.Tension.Pullout.DCR)
                    {
                        if (obj.result.Tension.Breakout.Capacity > obj.result.Tension.Breakout.Demand)
                        {
                            FinalTensionString = Math.Round(obj.result.Tension.Breakout.Capacity) + " > " + Math.Round(obj.result.Tension.Breakout.Demand);
                        }
                        else if (obj.result.Tension.Breakout.Capacity < obj.result.Tension.Breakout.Demand)
                        {
                            FinalTensionString = Math.Round(obj.result.Tension.Breakout.Capacity) + " < " + Math.Round(obj.result.Tension.Breakout.Demand);
                        }
                        else
                        {
                            FinalTensionString = Math.Round(obj.result.Tension.Breakout.Capacity) + " = " + Math.Round(obj.result.Tension.Breakout.Demand);
                        }
                    }
                    else
                    {
                        // Reached when neither steel nor breakout is strictly largest, which
                        // includes ties and all-zero DCRs.
                        if (obj.result.Tension.Pullout.Capacity > obj.result.Tension.Pullout.Demand)
                        {
                            FinalTensionString = Math.Round(obj.result.Tension.Pullout.Capacity) + " > " + Math.Round(obj.result.Tension.Pullout.Demand);
                        }
                        else if (obj.result.Tension.Pullout.Capacity < obj.result.Tension.Pullout.Demand)
                        {
                            FinalTensionString = Math.Round(obj.result.Tension.Pullout.Capacity) + " < " + Math.Round(obj.result.Tension.Pullout.Demand);
                        }
                        else
                        {
                            FinalTensionString = Math.Round(obj.result.Tension.Pullout.Capacity) + " = " + Math.Round(obj.result.Tension.Pullout.Demand);
                        }
                    }

                    //Updating Shear Strength Design Results
                    if (obj.result.Shear.Steel.DCR > obj.result.Shear.SteelLever.DCR
                        && obj.result.Shear.Steel.DCR > obj.result.Shear.Breakout.DCR)
                    {
                        // Same three-way comparison and display rounding as for tension.
                        if (obj.result.Shear.Steel.Capacity > obj.result.Shear.Steel.Demand)
                        {
                            FinalShearString = Math.Round(obj.result.Shear.Steel.Capacity) + " > " + Math.Round(obj.result.Shear.Steel.Demand);
                        }
                        else if (obj.result.Shear.Steel.Capacity < obj.result.Shear.Steel.Demand)
                        {
                            FinalShearString = Math.Round(obj.result.Shear.Steel.Capacity) + " < " + Math.Round(obj.result.Shear.Steel.Demand);
                        }
                        else
                        {
                            FinalShearString = Math.Round(obj.result.Shear.Steel.Capacity) + " = " + Math.Round(obj.result.Shear.Steel.Demand);
                        }
                    }
                    else if (obj.result.Shear.SteelLever.DCR > obj.result.Shear.Steel.DCR
                        && obj.result.Shear.SteelLever.DCR > obj.result.Shear.Breakout.DCR)
                    {
                        // In this branch the demand compared and shown comes from Shear.Steel, not
                        // from SteelLever.
                        if (obj.result.Shear.SteelLever.Capacity > obj.result.Shear.Steel.Demand)
                        {
                            FinalShearString = Math.Round(obj.result.Shear.SteelLever.Capacity) + " > " + Math.Round(obj.result.Shear.Steel.Demand);
                        }
                        else if (obj.result.Shear.SteelLever.Capacity < obj.result.Shear.Steel.Demand)
                        {
                            FinalShearString = Math.Round(obj.result.Shear.SteelLever.Capacity) + " < " + Math.Round(obj.result.Shear.Steel.Demand);
                        }
                        else
                        {
                            FinalShearString = Math.Round(obj.result.Shear.SteelLever.Capacity) + " = " + Math.Round(obj.result.Shear.Steel.Demand);
                        }
                    }
                    else if (obj.result.Shear.Breakout != null)
                    {
                        if (obj.result.Shear.Breakout.Capacity > obj.result.Shear.Breakout.Demand)
                        {
                            FinalShearString = Math.Round(obj.result.Shear.Breakout.Capacity) + " > " + Math.Round(obj.result.Shear.Breakout.Demand);
                        }
                        else if (obj.result.Shear.Breakout.Capacity < obj.result.Shear.Breakout.Demand)
                        {
                            FinalShearString = Math.Round(obj.result.Shear.Breakout.Capacity) + " < " + Math.Round(obj.result.Shear.Breakout.Demand);
                        }
                        else
                        {
                            FinalShearString = Math.Round(obj.result.Shear.Breakout.Capacity) + " = " + Math.Round(obj.result.Shear.Breakout.Demand);
                        }
                    }
                    else
                    {
                        // An empty string leaves the bound text empty instead of keeping the
                        // previous result.
                        this.FinalShearString = string.Empty;
                    }
                }
                catch (Exception CBOR)
                {
                    // Logs and swallows the error, so a later message or result is needed to bring
                    // the panel up to date.
                    logger.ErrorAsync("Error in function OnCBPResultRecieved", CBOR);
                }
            }
        }

        /// <summary>
        /// A false value means the 3D view failed to load. It stores the state that the next
        /// result's validity check reads and sends the "ErrorInLoading3D" message, with the error
        /// text when loading failed and a null list when it succeeded. It does not re-evaluate the
        /// current design.
        /// </summary>
        private void On3dRendered(bool obj)
        {
            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.CBPCircular)
                {
                    Is3DRendered = obj;
                    // A new message object is built for each call, not shared between calls.
                    RandomErrorMessage ermsg = new RandomErrorMessage();
                    ermsg.Key = "ErrorInLoading3D";
                    ermsg.ErrorMessages = new System.Collections.Generic.List<string>();
                    // On failure the localized text is both the value and the single entry of the
                    // message list.
                    if (!obj)
                    {
                        ermsg.Value = LocalizedText.ErrorInLoading3D;
                        ermsg.ErrorMessages.Add(ermsg.Value);
                    }
                    else
                    {
                        // Success sends a null list under the same key to clear the error.
                        ermsg.ErrorMessages = null;
                    }

                    Utilities.SendWarningsAndErrorMessages(ermsg);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorAsync("Error in function On3dRendered : ", ex);
            }
        }

        /// <summary>
        /// A false value means the steel profile extends beyond the base plate and marks the design
        /// invalid at once. A true value clears the flag only if the last result allowed
        /// calculations to continue and the shared design is already marked valid, so it does not
        /// override failures found by OnCBPResultReceived.
        /// </summary>
        private void SteelProfileExtendsBP(bool obj)
        {
            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP || Globals.Default.SelectedDesignPreset == DesignPresets.CBPCircular)
                {
                    // Unlike the result handler, this path sends "InvalidDesign" whatever the
                    // anchor status.
                    if (!obj)
                    {
                        this.DesignValid = true;
                        this.DesignValidTooltip = (string.Format(LocalizedText.InvalidDesign));
                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("InvalidDesign", DesignValidTooltip));
                        // The shared design may be null before any calculation, hence the check
                        // before writing to it.
                        if (RectangularSlab.Instance._rectangularSlabBusinessObject.design != null)
                        {
                            RectangularSlab.Instance._rectangularSlabBusinessObject.design.IsDesignValid = false;
                        }
                    }
                    else
                    {
                        // IsCalcution comes from the last result, so a design that could not
                        // continue keeps its invalid flag.
                        if (IsCalcution)
                        {
                            if (RectangularSlab.Instance._rectangularSlabBusinessObject.design != null)
                            {
                                // Only a design already marked valid gets its flag and message
                                // cleared; one marked invalid by the result handler stays invalid.
                                if (RectangularSlab.Instance._rectangularSlabBusinessObject.design.IsDesignValid)
                                {
                                    this.DesignValid = false;
                                    Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("InvalidDesign", null));
                                    // Already true by the check above, so this assignment changes
                                    // nothing.
                                    RectangularSlab.Instance._rectangularSlabBusinessObject.design.IsDesignValid = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed like the other handlers.
                logger.ErrorAsync("Error in function SteelProfileExtendsBP : ", ex);
            }
        }

        #endregion CBP Handling

        #region Properties

        /*****CBP Strength Status Bar*****/

        #region Final Strength Results

        public String FinalTensionString
        {
            // Text such as "1250 > 980" with rounded capacity first and demand second.
            get
            {
                return _finalTensionString;
            }
            set
            {
                // Unlike most setters here there is no equality check, but those raise the
                // notification in every case too.
                _finalTensionString = value;
                RaisePropertyChanged("FinalTensionString");
            }
        }

        public String FinalShearString
        {
            // Text built the same way from the governing shear mode, or empty when the breakout
            // result is missing.
            get
            {
                return _finalShearString;
            }
            set
            {
                _finalShearString = value;
                RaisePropertyChanged("FinalShearString");
            }
        }

        #endregion Final Strength Results

        /// <summary>
        /// Rounded percentage from the last result; also compared with 0 to choose the tension
        /// tooltip.
        /// </summary>
        public double TensionUtilizationBar
        {
            get
            {
                return _tensionUtilizationBar;
            }
            set
            {
                // The check only skips assigning an equal value; the notification below is raised
                // on every set, equal or not.
                if (value != _tensionUtilizationBar)
                {
                    _tensionUtilizationBar = value;
                }
                RaisePropertyChanged("TensionUtilizationBar");
            }
        }

        /// <summary>
        /// Text copy of the tension percentage, notified on every set.
        /// </summary>
        public string TensionUtilizationBarString
        {
            get
            {
                return _tensionUtilizationBarString;
            }
            set
            {
                if (value != _tensionUtilizationBarString)
                {
                    _tensionUtilizationBarString = value;
                }
                RaisePropertyChanged("TensionUtilizationBarString");
            }
        }

        /// <summary>
        /// Rounded shear percentage; 0 keeps the no-shear-demand tooltip.
        /// </summary>
        public double ShearUtilizationBar
        {
            get
            {
                return _shearUtilizationBar;
            }
            set
            {
                if (value != _shearUtilizationBar)
                {
                    _shearUtilizationBar = value;
                }
                RaisePropertyChanged("ShearUtilizationBar");
            }
        }

        /// <summary>
        /// Text copy of the shear percentage.
        /// </summary>
        public string ShearUtilizationBarString
        {
            get
            {
                return _shearUtilizationBarString;
            }
            set
            {
                if (value != _shearUtilizationBarString)
                {
                    _shearUtilizationBarString = value;
                }
                RaisePropertyChanged("ShearUtilizationBarString");
            }
        }

        /// <summary>
        /// Rounded interaction percentage; 0 keeps the no-combined-demand tooltip.
        /// </summary>
        public double InteractionUtilizationBar
        {
            get
            {
                return _interactionUtilizationBar;
            }
            set
            {
                if (value != _interactionUtilizationBar)
                {
                    _interactionUtilizationBar = value;
                }
                RaisePropertyChanged("InteractionUtilizationBar");
            }
        }

        /// <summary>
        /// Text copy of the interaction percentage.
        /// </summary>
        public string InteractionUtilizationBarString
        {
            get
            {
                return _interactionUtilizationBarString;
            }
            set
            {
                if (value != _interactionUtilizationBarString)
                {
                    _interactionUtilizationBarString = value;
                }
                RaisePropertyChanged("InteractionUtilizationBarString");
            }
        }

        /// <summary>
        /// Stored and notified like the others; the handlers above do not assign it.
        /// </summary>
        public string InteractionValue
        {
            get
            {
                return _interactionValue;
            }
            set
            {
                if (value != _interactionValue)
                {
                    _interactionValue = value;
                }
                RaisePropertyChanged("InteractionValue");
            }
        }

        /*****CBP Strength Design Error Messages*****/

        /*****1st[c1] value less than requirement*****/

        public bool CA1
        {
            // True raises the CA1 warning; copied from the edge validation result.
            get
            {
                return _cA1;
            }
            set
            {
                if (value != _cA1)
                {
                    _cA1 = value;
                }
                RaisePropertyChanged("CA1");
            }
        }

        /*****1st[s1] value less than requirement tooltip*****/
        public string CA1Tooltip
        {
            get
            {
                return _cA1Tooltip;
            }
            // Notified on every set, like the flag it describes.
            set
            {
                if (value != _cA1Tooltip)
                {
                    _cA1Tooltip = value;
                }
                RaisePropertyChanged("CA1Tooltip");
            }
        }

        /*****2nd[c2] value less than requirement*****/
        public bool CA2
        {
            // Starts true from its field until the first result is copied in.
            get
            {
                return _cA2;
            }
            set
            {
                if (value != _cA2)
                {
                    _cA2 = value;
                }
                RaisePropertyChanged("CA2");
            }
        }

        /*****2nd [s2] value less than requirement tooltip*****/
        public string CA2Tooltip
        {
            get
            {
                return _cA2Tooltip;
            }
            set
            {
                if (value != _cA2Tooltip)
                {
                    _cA2Tooltip = value;
                }
                RaisePropertyChanged("CA2Tooltip");
            }
        }

        /*****3rd[c3] value less than requirement*****/
        public bool CA3
        {
            // CA3 warning flag from the edge validation result.
            get
            {
                return _cA3;
            }
            set
            {
                if (value != _cA3)
                {
                    _cA3 = value;
                }
                RaisePropertyChanged("CA3");
            }
        }

        /*****3rd[s3] value less than requirement tooltip*****/
        public string CA3Tooltip
        {
            get
            {
                return _cA3Tooltip;
            }
            set
            {
                if (value != _cA3Tooltip)
                {
                    _cA3Tooltip = value;
                }
                RaisePropertyChanged("CA3Tooltip");
            }
        }

        /*****4rth[c4] value less than requirement*****/
        public bool CA4
        {
            // CA4 flag from the edge validation; it counts toward the invalid-design check like
            // the other edge flags.
            get
            {
                return _cA4;
            }
            set
            {
                if (value != _cA4)
                {
                    _cA4 = value;
                }
                RaisePropertyChanged("CA4");
            }
        }

        /*****4rth[s4] value less than requirement tooltip*****/
        public string CA4Tooltip
        {
            // Not filled by the result handler, so it keeps whatever a caller last set.
            get
            {
                return _cA4Tooltip;
            }
            set
            {
                if (value != _cA4Tooltip)
                {
                    _cA4Tooltip = value;
                }
                RaisePropertyChanged("CA4Tooltip");
            }
        }

        /*****Minimum Edge Distance less than requirement*****/
        public bool SAMin
        {
            // Minimum-spacing flag; true makes the design count as invalid.
            get
            {
                return _sAMin;
            }
            set
            {
                if (value != _sAMin)
                {
                    _sAMin = value;
                }
                RaisePropertyChanged("SAMin");
            }
        }

        /*****Minimum Edge Distance less than requirement tooltip*****/
        public string SAMinTooltip
        {
            get
            {
                return _sAMinTooltip;
            }
            set
            {
                if (value != _sAMinTooltip)
                {
                    _sAMinTooltip = value;
                }
                RaisePropertyChanged("SAMinTooltip");
            }
        }

        /// <summary>
        /// The HA
        /// </summary>
        public bool HA
        {
            // Driven only by the base material thickness message, not by calculation results.
            get
            {
                return _hA;
            }
            set
            {
                if (value != _hA)
                {
                    _hA = value;
                }
                RaisePropertyChanged("HA");
            }
        }

        /// <summary>
        /// The HA Tooltip
        /// </summary>
        public string HATooltip
        {
            // Holds either the error text from that message or the localized valid text.
            get
            {
                return _hATooltip;
            }
            set
            {
                // Assigned and notified without any equality check.
                _hATooltip = value;
                RaisePropertyChanged("HATooltip");
            }
        }

        /*****Clearances Missing*****/
        public bool Clearances
        {
            get
            {
                return _clearances;
            }
            set
            {
                if (value != _clearances)
                {
                    _clearances = value;
                }
                RaisePropertyChanged("Clearances");
            }
        }

        /*****Design Validity*****/
        public bool DesignValid
        {
            // True shows the invalid-design warning; written by the result handler and by
            // SteelProfileExtendsBP.
            get
            {
                return _designValid;
            }
            set
            {
                if (value != _designValid)
                {
                    _designValid = value;
                }
                RaisePropertyChanged("DesignValid");
            }
        }

        /// <summary>
        /// The DesignValid Tooltip
        /// </summary>
        public string DesignValidTooltip
        {
            // Either LocalizedText.InvalidDesign or LocalizedText.ValidText, set alongside
            // DesignValid.
            get
            {
                return _designValidTooltip;
            }
            set
            {
                if (value != _designValidTooltip)
                {
                    _designValidTooltip = value;
                }
                RaisePropertyChanged("DesignValidTooltip");
            }
        }

        #region Text Properties

        /*****Selection Rational Text*****/
        public string FailureDescription
        {
            // Starts as "Tension Steel" from its field and is not changed by the handlers above.
            get
            {
                return _failureDescription;
            }
            set
            {
                if (value != _failureDescription)
                {
                    _failureDescription = value;
                }
                RaisePropertyChanged("FailureDescription");
            }
        }

        #endregion Text Properties

        /*****Standoff Condition 6d*****/

        public bool IsStandOffDistanceValid
        {
            // True when the last standoff check failed; it keeps its value while no clamping is
            // required.
            get
            {
                return _isStandOffDistanceValid;
            }
            set
            {
                if (value != _isStandOffDistanceValid)
                {
                    _isStandOffDistanceValid = value;
                }
                RaisePropertyChanged("IsStandOffDistanceValid");
            }
        }

        /// <summary>
        /// Range message with the limit that was broken, or the valid text.
        /// </summary>
        public string StandOffDistanceTooltip
        {
            get
            {
                return _standOffDistanceTooltip;
            }
            set
            {
                if (value != _standOffDistanceTooltip)
                {
                    _standOffDistanceTooltip = value;
                }
                RaisePropertyChanged("StandOffDistanceTooltip");
            }
        }

        /// <summary>
        /// Localized tension tooltip, or the no-tension-demand text when the rounded percentage is
        /// 0.
        /// </summary>
        public string TensionToolTip
        {
            get
            {
                return _tensionToolTip;
            }

            set
            {
                if (value != _tensionToolTip)
                {
                    _tensionToolTip = value;
                }
                RaisePropertyChanged("TensionToolTip");
            }
        }

        /// <summary>
        /// Relative image path built from the tension tooltip key, or the NoNVI image for a zero
        /// DCR.
        /// </summary>
        public string TensionToolTipImage
        {
            get
            {
                return _tensionToolTipImage;
            }

            set
            {
                if (value != _tensionToolTipImage)
                {
                    _tensionToolTipImage = value;
                }
                RaisePropertyChanged("TensionToolTipImage");
            }
        }

        /// <summary>
        /// Set only by On3dRendered; false counts as a failure in the next result's validity check.
        /// </summary>
        public bool Is3DRendered
        {
            get
            {
                return _is3DRendered;
            }

            set
            {
                if (value != _is3DRendered)
                {
                    _is3DRendered = value;
                }
                RaisePropertyChanged("Is3DRendered");
            }
        }

        /// <summary>
        /// Localized shear tooltip, or the no-shear-demand text.
        /// </summary>
        public string ShearToolTip
        {
            get
            {
                return _shearToolTip;
            }

            set
            {
                if (value != _shearToolTip)
                {
                    _shearToolTip = value;
                }
                RaisePropertyChanged("ShearToolTip");
            }
        }

        /// <summary>
        /// Image path from the shear tooltip key, or the NoNVI image for a zero DCR.
        /// </summary>
        public string ShearToolTipImage
        {
            get
            {
                return _shearToolTipImage;
            }

            set
            {
                if (value != _shearToolTipImage)
                {
                    _shearToolTipImage = value;
                }
                RaisePropertyChanged("ShearToolTipImage");
            }
        }

        /// <summary>
        /// One of the two approximation texts, or the no-combined-demand text when the rounded
        /// interaction is 0.
        /// </summary>
        public string InteractionToolTip
        {
            get
            {
                return _interactionToolTip;
            }

            set
            {
                if (value != _interactionToolTip)
                {
                    _interactionToolTip = value;
                }
                RaisePropertyChanged("InteractionToolTip");
            }
        }

        /// <summary>
        /// Set to the same interaction image on every result.
        /// </summary>
        public string InteractionToolTipImage
        {
            get
            {
                return _interactionToolTipImage;
            }

            set
            {
                if (value != _interactionToolTipImage)
                {
                    _interactionToolTipImage = value;
                }
                RaisePropertyChanged("InteractionToolTipImage");
            }
        }

        /// <summary>
        /// The DecessiveFailureMode
        /// </summary>
        public string DecessiveFailureMode
        {
            get
            {
                // Read-only; the value comes from the localized texts, and the result handler
                // raises its change notification so bindings read it again.
                return LocalizedText.DecessiveFailureMode;
            }
        }

        /// <summary>
        /// The ControllingInteraction
        /// </summary>
        public string ControllingInteraction
        {
            get
            {
                // Read-only localized label, refreshed in the same way by the result handler.
                return LocalizedText.ControllingInteraction;
            }
        }

        #endregion Properties
    }
}
