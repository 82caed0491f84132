/*
 * Turns a finished masonry CMU wall calculation into bindable panel state: utilization percentages
 * and their text, tooltip texts and image paths, per-check flags, and an overall verdict in
 * DesignValid, where true means the design failed. The constructor subscribes two messenger
 * handlers. A completed-calculation message is run through the general validations. Next the
 * largest tension and shear utilizations and the interaction utilization are scaled to percentages
 * and checked against 100. The verdict goes out twice: as an "InvalidDesign" warning message, and
 * into the shared MasonryCMUWall instance's IsDesignValid, which SteelProfileExtendsBP reads back.
 * Every handler acts only while the CMU wall design preset is selected.
 */
using BusinessObjects.Messages.ErrorMessage;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.DataAccess.Helper;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.ViewModels;
using System;
using System.Linq;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.ResultSection.ViewModel
{
    public class Masonry_ResultContainerViewModel : PropertyChangedBase
    {
        /// <summary>
        /// Every handler logs caught exceptions through this; ErrorAsync is called without
        /// awaiting, so a handler returns without waiting for the write.
        /// </summary>
        private readonly IApplicationLogger logger;
        private string _finalTensionString;
        private string _finalShearString;
        private double _tensionUtilizationBar;
        private string _tensionUtilizationBarString;
        private double _shearUtilizationBar;
        private string _shearUtilizationBarString;
        private double _interactionUtilizationBar;
        private string _interactionUtilizationBarString;
        private string _interactionValue;
        private bool _CA1;
        private string _CA1Tooltip;
        /// <summary>
        /// CA2 starts true while the other check flags start false, so it shows as set until the
        /// first result copies the validation value over it.
        /// </summary>
        private bool _CA2 = true;
        private string _CA2Tooltip;
        private bool _CA3;
        private string _CA3Tooltip;
        private bool _CA4;
        private string _CA4Tooltip;
        private bool _SAMin;
        private string _SAMinTooltip;
        private bool _HA;
        private string _HATooltip;
        private bool _clearances;
        private bool _designValid;
        private string _designValidTooltip;
        private bool _isStandOffDistanceValid;
        private string _standOffDistanceTooltip;
        private string _tensionToolTip;
        private string _tensionToolTipImage;
        private bool _is3DRendered;
        private string _shearToolTip;
        private string _shearToolTipImage;
        private string _interactionToolTip;
        private string _interactionToolTipImage;
        private string _decessiveFailureMode;
        private string _failureDescription = "Tension Steel";
        private string _controllingInteraction;
        /// <summary>
        /// Must be true for SteelProfileExtendsBP's passing branch to restore a valid verdict; it
        /// starts true.
        /// </summary>
        private bool IsCalcution = true;


        /// <summary>
        /// The registrations made here make both handlers live as soon as the instance exists, and
        /// they use the logger, so it is stored first.
        /// </summary>
        public Masonry_ResultContainerViewModel(IApplicationLogger applicationLogger)
        {
            logger = applicationLogger;

            // Un-Register UnRegisterMessages
            Messenger.Default.Unregister("MasonryCalculationResultForResultComntainer", "CMUWallCalculationCompleted");
            // Clearing these names before registering means a new instance does not leave an
            // earlier instance's handlers bound under the same names, as long as the messenger
            // keys handlers by name.
            Messenger.Default.Unregister("OnRandomErrorMessagesReceivedInResultSection");

            //Register Messages
            Messenger.Default.Register<CMUWallBusinessObject>("MasonryCalculationResultForResultComntainer", OnMasonryResultReceived, "CMUWallCalculationCompleted");
            // Error messages from other parts of the application arrive here too; only the fixture
            // thickness key is acted on.
            Messenger.Default.Register<RandomErrorMessage>("OnRandomErrorMessagesReceivedInResultSection", OnRandomErrorMessagesReceived);

        }

        /// <summary>
        /// Mirrors the fixture thickness error into HA. A non-null value sets HA true and shows the
        /// message as its tooltip, and a null value clears HA and shows the valid text. Any other
        /// key, or any message arriving under another preset, changes nothing.
        /// </summary>
        private void OnRandomErrorMessagesReceived(RandomErrorMessage obj)
        {
            try
            {
                if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.Masonry_CMU_Wall_Design)
                {
                    if (obj.Key == "MasonryFixtureThicknessErrorMessage")
                    {
                        if (obj.Value != null)
                        {
                            HA = true;
                            HATooltip = obj.Value;
                        }
                        else
                        {
                            HA = false;
                            HATooltip = LocalizedText.ValidText;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the message sender is not
                // interrupted.
                logger.ErrorAsync("Error in function OnRandomErrorMessagesReceived : ", ex);
            }
        }
        /// <summary>
        /// Runs once per completed CMU wall calculation: it copies the validation flags, derives
        /// the three bars and tooltips, then decides the verdict and sends it. All steps share one
        /// try, so if one throws (a null obj, or a null Errors list) the properties set before it
        /// keep their new values, later ones keep their old values, and the failure is only logged.
        /// </summary>
        private void OnMasonryResultReceived(CMUWallBusinessObject obj)
        {
            if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.Masonry_CMU_Wall_Design)
            {
                var unit = Globals.Default.ToCurrentDesignUnit;
                try
                {
                    // Returns the check flags with their tooltips and an error message; the flags
                    // and tooltips are copied onto the bound properties below.
                    var gvm = GeneralValidations.CheckValuesValid(obj);
                    // These two label properties have no setters, so their notifications are
                    // raised by hand to make the view re-read the localized text.
                    RaisePropertyChanged(nameof(DecessiveFailureMode));
                    RaisePropertyChanged(nameof(ControllingInteraction));

                    //display tooltip data
                    TensionToolTip = LocalizedText.NoTensionDemandFound;
                    // The no-demand texts for tension and shear survive only when obj.Result is
                    // null, because non-null results replace them below; the interaction text is
                    // replaced on every run.
                    ShearToolTip = LocalizedText.NoShearDemandFound;
                    InteractionToolTip = LocalizedText.NoCombinedDemandFound;


                    SAMin = gvm.SAMin;
                    SAMinTooltip = gvm.SAMinTooltip;

                    CA1 = gvm.CA1;
                    CA1Tooltip = gvm.CA1Tooltip;

                    CA2 = gvm.CA2;
                    CA2Tooltip = gvm.CA2Tooltip;

                    CA3 = gvm.CA3;
                    CA3Tooltip = gvm.CA3Tooltip;

                    CA4 = gvm.CA4;
                    CA4Tooltip = gvm.CA4Tooltip;


                    // This is only a starting value: every verdict branch below assigns a new
                    // message before sending, so the validation message itself is not sent from
                    // here.
                    var errorMessage = gvm.errorMessage;
                    
                    // tension

                    double tension = obj.Result?.crResult?.Tension?.Utilizations?.Where(v => v != null)?.OrderByDescending(x => x.Utilization)?.FirstOrDefault()?.Utilization ?? default;

                    // tension is the largest utilization among the non-null tension entries, or 0
                    // when any link of the chain is null or the list is empty. A value above zero
                    // can only come from a non-null obj.Result, so reading TensionTooltip here
                    // cannot meet a null Result; zero falls back to the no-demand image.
                    if (tension > 0)
                        TensionToolTipImage = string.Format("/Images/Reports/Masonry/Tension/{0}.PNG", obj.Result.TensionTooltip);
                    else
                        TensionToolTipImage = "/Images/Reports/Masonry/Tension/NoNVI.PNG";
                    // Stored as a rounded percentage: utilizations 0.45 and 0.81237 give tension
                    // 0.81237, a bar of 81.24 and the string "81.24", formatted with the current
                    // culture.
                    TensionUtilizationBar = Math.Round(tension * 100, 2);
                    TensionUtilizationBarString = TensionUtilizationBar.ToString();
                    
                    if (obj.Result != null)
                    {
                        // The tooltip text comes from the same key that names the image file, and
                        // it is looked up even when tension is 0 and the no-demand image was
                        // chosen.
                        TensionToolTip = LocalizedTexts.GetLocalizaedMasonryTensionTooltip(obj.Result.TensionTooltip);
                    }

                    // shear
                    double shear = obj.Result?.crResult?.Shear?.Utilizations?.Where(v => v != null)?.OrderByDescending(x => x.Utilization)?.FirstOrDefault()?.Utilization ?? default;

                    // Same rule as tension: the largest non-null shear utilization, or 0 if there
                    // is none, with the image taken from ShearTooltip only when the value is above
                    // zero.
                    if (shear > 0)
                        ShearToolTipImage = string.Format("/Images/Reports/Masonry/Shear/{0}.PNG", obj.Result.ShearTooltip);
                    else
                        ShearToolTipImage = "/Images/Reports/Masonry/Shear/NoNVI.PNG";
                    // For example, a shear utilization of 0.3 gives a bar of 30 and the string
                    // "30".
                    ShearUtilizationBar = Math.Round(shear * 100,2);
                    ShearUtilizationBarString = ShearUtilizationBar.ToString();

                    if (obj.Result != null)
                    {
                        ShearToolTip = LocalizedTexts.GetLocalizaedMasonryShearTooltip(obj.Result.ShearTooltip);
                    }

                    // Interaction
                    double interaction = obj.Result?.crResult?.Interaction?.UtilizationData?.Utilization ?? default;

                    // Interaction has a single utilization rather than a list, so no maximum is
                    // taken; its image and its curved-approximation tooltip are fixed whatever the
                    // value.
                    InteractionToolTipImage = "/Images/Reports/Masonry/Interaction/Interaction.PNG";
                    // For example, an interaction utilization of 0.9567 gives a bar of 95.67.
                    InteractionUtilizationBar = Math.Round(interaction * 100, 2);
                    InteractionUtilizationBarString = InteractionUtilizationBar.ToString();
                    InteractionToolTip = LocalizedText.CurvedApproximiation;


                    // Check against results
                    double tensionApp = tension * 200 / 2, shearApp = shear * 200 / 2, interactionApp = interaction * 200 / 2;
                    // Each xApp value equals the unrounded percentage, since x * 200 / 2 is x *
                    // 100, while the bars above are rounded. The design fails when any percentage
                    // is above 100 (tension 1.05 gives 105), when all three are exactly 0 because
                    // no demand was found, or when the calculation cannot continue. Exactly 100
                    // passes.
                    if (tensionApp > 100 || shearApp > 100 || interactionApp > 100 || (tensionApp == 0 && shearApp == 0 && interactionApp == 0) || !obj.CanContinueCalculations)
                    {
                        DesignValid = true;
                        DesignValidTooltip = string.Format(LocalizedText.InvalidDesign);
                        // With no anchor force, the InvalidDesign entry is sent with a null value
                        // instead of the invalid text, while DesignValid and the shared flag still
                        // mark the design as failed.
                        if (!Shared.Globals.Default.IsNoAnchorForce)
                        {
                            errorMessage = new RandomErrorMessage("InvalidDesign", DesignValidTooltip);
                        }
                        else
                        {
                            errorMessage = new RandomErrorMessage("InvalidDesign", null);
                        }
                        // Every branch reports its verdict through a message under the
                        // InvalidDesign key; the passing branch sends it with a null value.
                        Utilities.SendWarningsAndErrorMessages(errorMessage);
                        if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.Masonry_CMU_Wall_Design)
                        {
                            // Requires MasonryCMUWall.Instance._CMUWallBusinessObject to be
                            // non-null; a null here throws, and the catch below logs it after
                            // DesignValid and the message were already updated.
                            MasonryCMUWall.Instance._CMUWallBusinessObject.IsDesignValid = false;
                        }
                    }
                    else if (obj.Errors.Count > 0 || !obj.CanContinueCalculations)
                    {
                        DesignValid = true;
                        DesignValidTooltip = string.Format(LocalizedText.InvalidDesign);
                        errorMessage = new RandomErrorMessage("InvalidDesign", DesignValidTooltip);
                        Utilities.SendWarningsAndErrorMessages(errorMessage);
                        if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.Masonry_CMU_Wall_Design)
                        {
                            MasonryCMUWall.Instance._CMUWallBusinessObject.IsDesignValid = false;
                        }
                    }
                    else
                    {
                        // Passing result: DesignValid goes false, the tooltip shows the valid
                        // text, and the InvalidDesign entry is sent with a null value.
                        DesignValid = false;
                        DesignValidTooltip = LocalizedText.ValidText;
                        errorMessage = new RandomErrorMessage("InvalidDesign", null);
                        Utilities.SendWarningsAndErrorMessages(errorMessage);
                        if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.Masonry_CMU_Wall_Design)
                        {
                            MasonryCMUWall.Instance._CMUWallBusinessObject.IsDesignValid = true;
                        }
                    }
                }

                catch (Exception ex)
                {
                    logger.ErrorAsync("Error in function OnMasonryResultRecieved", ex);
                }
            }
        }
        /// <summary>
        /// Reports whether the 3D view loaded by storing obj in Is3DRendered and sending an
        /// ErrorInLoading3D message. On failure the message carries the localized text in Value and
        /// as the single item of its list; on success the list is null and Value is not set.
        /// </summary>
        private void On3dRendered(bool obj)
        {
            try
            {
                if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.Masonry_CMU_Wall_Design)
                {
                    Is3DRendered = obj;
                    RandomErrorMessage error = new RandomErrorMessage();
                    error.Key = "ErrorInLoading3D";
                    error.ErrorMessages = new System.Collections.Generic.List<string>();
                    if (!obj)
                    {
                        error.Value = LocalizedText.ErrorInLoading3D;
                        error.ErrorMessages.Add(error.Value);
                    }
                    else
                    {
                        error.ErrorMessages = null;
                    }
                    Utilities.SendWarningsAndErrorMessages(error);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorAsync("Error in function On3dRendered : ", ex);
            }
        }
        /// <summary>
        /// Handles the check of whether the steel profile extends past the base plate. On failure
        /// it marks the design invalid under the "InvalidDesign" key.
        /// </summary>
        private void SteelProfileExtendsBP(bool obj)
        {
            try
            {
                if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.Masonry_CMU_Wall_Design)
                {
                    if (!obj)
                    {
                        DesignValid = true;
                        DesignValidTooltip = string.Format(LocalizedText.InvalidDesign);
                        Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("InvalidDesign", DesignValidTooltip));

                        // The null check lets a failure show before any calculation has created
                        // the shared object.
                        if (MasonryCMUWall.Instance._CMUWallBusinessObject != null)
                        {
                            MasonryCMUWall.Instance._CMUWallBusinessObject.IsDesignValid = false;
                        }
                    }
                    else
                    {
                        // A passing check restores the valid state only when the shared object
                        // exists and its IsDesignValid is already true. So it cannot overturn an
                        // invalid verdict set by OnMasonryResultReceived; in every other case
                        // nothing changes. Unlike the failure branch, this branch leaves
                        // DesignValidTooltip as it was.
                        if (IsCalcution && MasonryCMUWall.Instance._CMUWallBusinessObject != null && MasonryCMUWall.Instance._CMUWallBusinessObject.IsDesignValid)
                        {
                            DesignValid = false;
                            // Clears the "InvalidDesign" key set by the failure branch above.
                            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("InvalidDesign", null));
                            if (MasonryCMUWall.Instance._CMUWallBusinessObject != null)
                            {
                                MasonryCMUWall.Instance._CMUWallBusinessObject.IsDesignValid = true;
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                logger.ErrorAsync("Error in function SteelProfileExtendsBP : ", ex);
            }
        }

        public string FinalTensionString
        {
            get
            {
                return _finalTensionString;
            }

            set
            {
                _finalTensionString = value;
                RaisePropertyChanged(nameof(FinalTensionString));
            }
        }

        public string FinalShearString
        {
            get
            {
                return _finalShearString;
            }

            set
            {
                _finalShearString = value;
                RaisePropertyChanged(nameof(FinalShearString));
            }
        }

        /// <summary>
        /// The comparison only guards the assignment: PropertyChanged is raised on every set, even
        /// when the value is unchanged. The other bool and string properties below follow the same
        /// pattern.
        /// </summary>
        public double TensionUtilizationBar
        {
            get
            {
                return _tensionUtilizationBar;
            }

            set
            {
                if (value != _tensionUtilizationBar)
                {
                    _tensionUtilizationBar = value;
                }
                RaisePropertyChanged(nameof(TensionUtilizationBar));
            }
        }
        /// <summary>
        /// Holds the text of TensionUtilizationBar, which OnMasonryResultReceived sets right after
        /// setting the bar.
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
                RaisePropertyChanged(nameof(TensionUtilizationBarString));
            }
        }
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
                RaisePropertyChanged(nameof(ShearUtilizationBar));
            }
        }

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
                RaisePropertyChanged(nameof(ShearUtilizationBarString));
            }
        }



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
                RaisePropertyChanged(nameof(InteractionUtilizationBar));
            }
        }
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
                RaisePropertyChanged(nameof(InteractionUtilizationBarString));
            }
        }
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
                RaisePropertyChanged(nameof(InteractionValue));
            }
        }

        public bool CA1
        {
            get => _CA1;
            set
            {
                if (value != _CA1)
                {
                    _CA1 = value;
                }
                RaisePropertyChanged(nameof(CA1));
            }
        }

        public string CA1Tooltip
        {
            get => _CA1Tooltip;
            set
            {
                if (value != _CA1Tooltip)
                {
                    _CA1Tooltip = value;
                }
                RaisePropertyChanged(nameof(CA1Tooltip));
            }
        }

        public bool CA2

        {
            get => _CA2;
            set
            {
                if (value != _CA2)
                {
                    _CA2 = value;
                }
                RaisePropertyChanged(nameof(CA2));
            }
        }

        public string CA2Tooltip

        {
            get => _CA2Tooltip;
            set
            {
                if (value != _CA2Tooltip)
                {
                    _CA2Tooltip = value;
                }
                RaisePropertyChanged(nameof(CA2Tooltip));
            }
        }

        public bool CA3
        {
            get => _CA3;
            set
            {
                if (value != _CA3)
                {
                    _CA3 = value;
                }
                RaisePropertyChanged(nameof(CA3));
            }
        }

        public string CA3Tooltip
        {
            get => _CA3Tooltip;
            set
            {
                if (value != _CA3Tooltip)
                {
                    _CA3Tooltip = value;
                }
                RaisePropertyChanged(nameof(CA3Tooltip));
            }
        }

        public bool CA4
        {
            get => _CA4;
            set
            {
                if (value != _CA4)
                {
                    _CA4 = value;
                }
                RaisePropertyChanged(nameof(CA4));
            }
        }

        public string CA4Tooltip
        {
            get => _CA4Tooltip;
            set
            {
                if (value != _CA4Tooltip)
                {
                    _CA4Tooltip = value;
                }
                RaisePropertyChanged(nameof(CA4Tooltip));
            }
        }

        public bool SAMin
        {
            get => _SAMin;
            set
            {
                if (value != _SAMin)
                {
                    _SAMin = value;
                }
                RaisePropertyChanged(nameof(SAMin));
            }
        }

        public string SAMinTooltip
        {
            get => _SAMinTooltip;
            set
            {
                if (value != _SAMinTooltip)
                {
                    _SAMinTooltip = value;

                }
                RaisePropertyChanged(nameof(SAMinTooltip));
            }
        }

        public bool HA
        {
            get => _HA;
            set
            {
                if (value != _HA)
                {
                    _HA = value;
                }
                RaisePropertyChanged(nameof(HA));
            }
        }

        /// <summary>
        /// Unlike its neighbours, this setter assigns without comparing first, though like them it
        /// notifies on every set.
        /// </summary>
        public string HATooltip
        {
            get => _HATooltip;
            set
            {
                _HATooltip = value;
                RaisePropertyChanged(nameof(HATooltip));

            }
        }

        public bool Clearances
        {
            get => _clearances;
            set
            {
                if (value != _clearances)
                {
                    _clearances = value;
                }
                RaisePropertyChanged(nameof(Clearances));
            }
        }

        /// <summary>
        /// True shows the invalid-design state. It is set by OnMasonryResultReceived's verdict and
        /// by SteelProfileExtendsBP, and whichever runs last decides what the view shows.
        /// </summary>
        public bool DesignValid
        {
            get => _designValid;
            set
            {
                if (value != _designValid)
                {
                    _designValid = value;
                }
                RaisePropertyChanged(nameof(DesignValid));
            }
        }

        /// <summary>
        /// Holds the invalid-design text while DesignValid is true and the valid text after a
        /// passing result; SteelProfileExtendsBP's passing branch does not update it.
        /// </summary>
        public string DesignValidTooltip
        {
            get => _designValidTooltip;
            set
            {
                if (value != _designValidTooltip)
                {
                    _designValidTooltip = value;
                }
                RaisePropertyChanged(nameof(DesignValidTooltip));
            }
        }

        /// <summary>
        /// Starts as "Tension Steel" from its field, and no handler in this class assigns it.
        /// </summary>
        public string FailureDescription
        {
            get => _failureDescription;
            set
            {
                if (value != _failureDescription)
                {
                    _failureDescription = value;
                }
                RaisePropertyChanged(nameof(FailureDescription));
            }
        }

        public bool IsStandOffDistanceValid
        {
            get => _isStandOffDistanceValid;
            set
            {
                if (value != _isStandOffDistanceValid)
                {
                    _isStandOffDistanceValid = value;
                }
                RaisePropertyChanged(nameof(IsStandOffDistanceValid));
            }
        }

        public string StandOffDistanceTooltip
        {
            get => _standOffDistanceTooltip;
            set
            {
                if (value != _standOffDistanceTooltip)
                {
                    _standOffDistanceTooltip = value;
                }
                RaisePropertyChanged(nameof(StandOffDistanceTooltip));
            }
        }

        public string TensionToolTip
        {
            get => _tensionToolTip;
            set
            {
                if (value != _tensionToolTip)
                {
                    _tensionToolTip = value;
                }
                RaisePropertyChanged(nameof(TensionToolTip));
            }
        }
        public string TensionToolTipImage
        {
            get => _tensionToolTipImage;
            set
            {
                if (value != _tensionToolTipImage)
                {
                    _tensionToolTipImage = value;
                }
                RaisePropertyChanged(nameof(TensionToolTipImage));
            }
        }

        /// <summary>
        /// Takes the argument passed to On3dRendered, which also sends the matching load error
        /// message.
        /// </summary>
        public bool Is3DRendered
        {
            get => _is3DRendered;
            set
            {
                if (value != _is3DRendered)
                {
                    _is3DRendered = value;

                }
                RaisePropertyChanged(nameof(Is3DRendered));
            }
        }

        public string ShearToolTip
        {
            get => _shearToolTip;
            set
            {
                if (value != _shearToolTip)
                {
                    _shearToolTip = value;
                }
                RaisePropertyChanged(nameof(ShearToolTip));
            }
        }
        public string ShearToolTipImage
        {
            get => _shearToolTipImage;
            set
            {
                if (value != _shearToolTipImage)
                {
                    _shearToolTipImage = value;
                }
                RaisePropertyChanged(nameof(ShearToolTipImage));
            }
        }

        public string InteractionToolTip
        {
            get => _interactionToolTip;
            set
            {
                if (value != _interactionToolTip)
                {
                    _interactionToolTip = value;
                }
                RaisePropertyChanged(nameof(InteractionToolTip));
            }
        }
        public string InteractionToolTipImage
        {
            get => _interactionToolTipImage;
            set
            {
                if (value != _interactionToolTipImage)
                {
                    _interactionToolTipImage = value;
                }
                RaisePropertyChanged(nameof(InteractionToolTipImage));
            }
        }

        /// <summary>
        /// Both labels read LocalizedText on every get; because they have no setter,
        /// OnMasonryResultReceived raises their change notifications.
        /// </summary>
        public string DecessiveFailureMode => LocalizedText.DecessiveFailureMode;

        public string ControllingInteraction => LocalizedText.ControllingInteraction;
    }
}
