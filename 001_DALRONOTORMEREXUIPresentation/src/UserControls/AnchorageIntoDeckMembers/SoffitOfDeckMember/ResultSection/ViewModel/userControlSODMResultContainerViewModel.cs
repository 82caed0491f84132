/*
 * Turns a finished SoffitOfDeckMember calculation into state the result panel can bind to:
 * utilization percentages, capacity-versus-demand strings, tooltip texts and image paths. It also
 * sets flags such as HA, SAMin and DesignValid, which are set to true when their check fails. The
 * constructor makes three Messenger registrations, and these are the only way results, keyed error
 * messages and 3D render outcomes reach this class; each handler acts only while the
 * SoffitOfDeckMember preset is selected. OnSODMResultReceived reads Is3DRendered, which
 * On3dRendered writes, so a render failure reported before a result makes that result count as
 * invalid. The validity outcome is written back to the shared SoffitOfDeckMember singleton and
 * broadcast as keyed warning messages through Shared.Utilities.
 */
namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember.ResultSection.ViewModel
{
    using System;
    using System.Collections.Generic;
    using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember;
    using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorageIntoDeckMembers;
    using DALRONO.TORMEREX.DataAccess.Helper;
    using DALRONO.TORMEREX.Logging.Interfaces;
    using DALRONO.TORMEREX.Shared;
    using DALRONO.TORMEREX.Shared.Utility;
    using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
    using DALRONO.TORMEREX.UIPresentation.ViewModels;
    using Microsoft.Extensions.DependencyInjection;
    using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;

    public class userControlSODMResultContainerViewModel : PropertyChangedBase
    {
        #region Variables

        /// <summary>
        /// Injected through the constructor and used only to record exceptions caught in the three
        /// message handlers, none of which rethrow.
        /// </summary>
        private readonly IApplicationLogger applicationLogger;
        #endregion

        #region Public Properties

        /// <summary>
        /// Holds the text "capacity op demand" for the tension mode with the largest DCR, built at
        /// the end of OnSODMResultReceived. Every setter in this class raises PropertyChanged on
        /// each assignment, even when the value is unchanged, so bindings refresh for every new
        /// result.
        /// </summary>
        private string _finalTensionString;

        public string FinalTensionString
        {
            get
            {
                return _finalTensionString;
            }
            set
            {
                _finalTensionString = value;
                this.RaisePropertyChanged(nameof(FinalTensionString));
            }
        }

        /// <summary>
        /// Shear counterpart of the tension text; it is left empty when no shear mode can be
        /// picked.
        /// </summary>
        private string _finalShearString;
        public string FinalShearString
        {
            get
            {
                return _finalShearString;
            }
            set
            {
                _finalShearString = value;
                this.RaisePropertyChanged(nameof(FinalShearString));
            }
        }

        /// <summary>
        /// Tension DCR as a percentage rounded to two decimals; for example, a DCR of 0.85674 is
        /// stored as 85.67.
        /// </summary>
        private double _tensionUtilizationBar;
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

        private double _shearUtilizationBar;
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

        private double _interactionUtilizationBar;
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

        private string _interactionValue;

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


        private bool _cA1;
        public bool CA1
        {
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
                RaisePropertyChanged(nameof(CA1));
            }
        }

        private string _cA1Tooltip;
        public string CA1Tooltip
        {
            get
            {
                return _cA1Tooltip;
            }
            set
            {
                if (value != _cA1Tooltip)
                {
                    _cA1Tooltip = value;
                }
                RaisePropertyChanged(nameof(CA1Tooltip));
            }
        }

        private bool _cA2 = true;
        public bool CA2
        {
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
                RaisePropertyChanged(nameof(CA2));
            }
        }

        private string _cA2Tooltip;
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
                RaisePropertyChanged(nameof(CA2Tooltip));
            }
        }

        private bool _cA3;
        public bool CA3
        {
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
                RaisePropertyChanged(nameof(CA3));
            }
        }

        private string _cA3Tooltip;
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
                RaisePropertyChanged(nameof(CA3Tooltip));
            }
        }

        private bool _cA4;
        public bool CA4
        {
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
                RaisePropertyChanged(nameof(CA4));
            }
        }

        private string _cA4Tooltip;
        public string CA4Tooltip
        {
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
                RaisePropertyChanged(nameof(CA4Tooltip));
            }
        }

        /// <summary>
        /// Set to true when the anchor spacing check in OnSODMResultReceived fails. It is left
        /// untouched when the geometry has no spacing list.
        /// </summary>
        private bool _sAMin;
        public bool SAMin
        {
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
                RaisePropertyChanged(nameof(SAMin));
            }
        }

        /// <summary>
        /// Carries the formatted minimum-spacing message while SAMin is true, and the localized
        /// valid text otherwise.
        /// </summary>
        private string _sAMinTooltip;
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
                RaisePropertyChanged(nameof(SAMinTooltip));
            }
        }

        /// <summary>
        /// Set to true while a base material thickness error message is active for this preset;
        /// only OnRandomErrorMessagesReceived writes it.
        /// </summary>
        private bool _hA;
        public bool HA
        {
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
                RaisePropertyChanged(nameof(HA));
            }
        }
        /// <summary>
        /// Takes the error text from the incoming message, or the localized valid text once that
        /// message arrives with a null Value.
        /// </summary>
        private string _hATooltip;
        public string HATooltip
        {
            get
            {
                return _hATooltip;
            }
            set
            {
                _hATooltip = value;
                RaisePropertyChanged(nameof(HATooltip));
            }
        }

        private bool _clearances;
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
                RaisePropertyChanged(nameof(Clearances));
            }
        }

        /// <summary>
        /// OnSODMResultReceived sets this to true in both branches that report InvalidDesign and to
        /// false only when the design passes, the same true-on-failure pattern as HA and SAMin.
        /// </summary>
        private bool _designValid;
        public bool DesignValid
        {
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
                RaisePropertyChanged(nameof(DesignValid));
            }
        }

        private string _designValidTooltip;
        public string DesignValidTooltip
        {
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
                RaisePropertyChanged(nameof(DesignValidTooltip));
            }
        }

        private string _tensionToolTip;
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
                RaisePropertyChanged(nameof(TensionToolTip));
            }
        }

        /// <summary>
        /// Image path built from the tension tooltip key, or the fixed NoNVI image when the tension
        /// DCR is exactly zero.
        /// </summary>
        private string _tensionToolTipImage;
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
                RaisePropertyChanged(nameof(TensionToolTipImage));
            }
        }

        private string _shearToolTip;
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
                RaisePropertyChanged(nameof(ShearToolTip));
            }
        }

        private string _shearToolTipImage;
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
                RaisePropertyChanged(nameof(ShearToolTipImage));
            }
        }

        private string _interactionToolTip;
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
                RaisePropertyChanged(nameof(InteractionToolTip));
            }
        }

        private string _interactionToolTipImage;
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
                RaisePropertyChanged(nameof(InteractionToolTipImage));
            }
        }

        private string _failureDescription = "Tension Steel";

        public string FailureDescription
        {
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
                RaisePropertyChanged(nameof(FailureDescription));
            }
        }

        private string _decessiveFailureMode;
        /// <summary>
        /// Has no setter and returns the localized text on every read, so raising PropertyChanged
        /// for it makes bindings fetch the current wording again.
        /// </summary>
        public string DecessiveFailureMode
        {
            get
            {
                return LocalizedText.DecessiveFailureMode;
            }
        }

        private string _controllingInteraction;
        public string ControllingInteraction
        {
            get
            {
                return LocalizedText.ControllingInteraction;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Makes the three subscriptions. Each Unregister call uses the same token and context as
        /// the Register call that follows it, so any earlier registration under that pair is
        /// removed before this instance registers its own handler.
        /// </summary>
        public userControlSODMResultContainerViewModel(IApplicationLogger logger)
        {
            applicationLogger = logger;
            Messenger.Default.Unregister("SODMCalculationResultForResultComntainer", "SODMCalculationCompleted");
            Messenger.Default.Unregister("OnRandomErrorMessagesReceivedInResultSection", MessengerRegistrationContext.Default);
            // Calculation results arrive here under the SODMCalculationCompleted context.
            Messenger.Default.Register<SoffitOfDeckMemberBusinessObject>("SODMCalculationResultForResultComntainer",
            OnSODMResultReceived,
           "SODMCalculationCompleted");
            // Keyed error messages from elsewhere in the application; only the base material
            // thickness key is acted on.
            Messenger.Default.Register<BusinessObjects.Messages.ErrorMessage.RandomErrorMessage>(
                "OnRandomErrorMessagesReceivedInResultSection",
                OnRandomErrorMessagesReceived,
                MessengerRegistrationContext.Default);

            Messenger.Default.Unregister("SODM3DRenderCompletedForResultComntainer", "3DRenderCompleted");
            // Render outcome flags; a false value makes later results count as invalid.
            Messenger.Default.Register<bool>("SODM3DRenderCompletedForResultComntainer", On3dRendered, "3DRenderCompleted");
        }

        #endregion

        #region Methods

        /// <summary>
        /// Acts only on the BaseMaterialThicknessErrorMessageSODM key while the preset is selected.
        /// A non-null Value sets HA to true and uses that text as the tooltip; a null Value sets HA
        /// to false and restores the valid text. Other keys and other presets leave HA as it was.
        /// </summary>
        private void OnRandomErrorMessagesReceived(BusinessObjects.Messages.ErrorMessage.RandomErrorMessage obj)
        {
            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.SoffitOfDeckMember && obj.Key == "BaseMaterialThicknessErrorMessageSODM")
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
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("userControlSODMResultContainerViewModel - Error in function OnRandomErrorMessagesReceived : ",ex);
            }

        }

        /// <summary>
        /// Runs in a fixed order: refresh the localized headings, reset the tooltips, check
        /// spacing, pick images, compute bars, set tooltip texts, judge validity, then build the
        /// capacity-versus-demand strings. Nothing runs unless the SoffitOfDeckMember preset is
        /// selected.
        /// </summary>
        private void OnSODMResultReceived(SoffitOfDeckMemberBusinessObject obj)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.SoffitOfDeckMember)
            {
                try
                {

                    // The two headings have no setter that could raise the event, so they are
                    // raised here to make bindings re-read them.
                    RaisePropertyChanged("DecessiveFailureMode");
                    RaisePropertyChanged("ControllingInteraction");

                    // Default no-demand texts. The Tooltips region below overwrites each one only
                    // when its bar is non-zero, so without this reset a zero-demand result would
                    // keep the previous result's text.
                    TensionToolTip = LocalizedText.NoTensionDemandFound;
                    ShearToolTip = LocalizedText.NoShearDemandFound;
                    InteractionToolTip = LocalizedText.NoCombinedDemandFound;

                    BusinessObjects.Messages.ErrorMessage.RandomErrorMessage randomErrorMessage;

                    #region Spacing

                    // Spacing is validated only when a spacing list exists. When it is null, no
                    // SAMin message is sent and SAMin and its tooltip keep the values from the
                    // previous result.
                    if (obj.design.Geometry.AnchorSpacingsD != null)
                    {
                        var spacingValid = obj.design.Geometry.ValidateSpacingD(obj.design.Anchor.Attributes.MinEdging);
                        if (!spacingValid)
                        {
                            SAMin = true;
                            // obj.A_Smin is inserted into the localized template, and the same
                            // text is then broadcast under the SAMin key.
                            SAMinTooltip = string.Format(LocalizedText.MinimumAnchorSpacingRequirementErrorMessage, obj.A_Smin);
                            randomErrorMessage = new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("SAMin", SAMinTooltip);
                            Shared.Utilities.SendWarningsAndErrorMessages(randomErrorMessage);
                        }
                        else
                        {
                            SAMin = false;
                            SAMinTooltip = LocalizedText.ValidText;
                            // On success the SAMin key is sent with a null Value, the same
                            // null-means-cleared convention that OnRandomErrorMessagesReceived
                            // applies to HA.
                            randomErrorMessage = new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("SAMin", null);

                            Shared.Utilities.SendWarningsAndErrorMessages(randomErrorMessage);
                        }
                    }



                    #endregion

                    #region DCRs

                    // The image choice tests the raw DCR, while the text tooltip below tests the
                    // rounded bar. For example, a DCR of 0.00004 gives a bar of 0 (0.004 rounds to
                    // 0.00), so the image is built from TensionTooltip while the text keeps the
                    // no-demand wording.
                    if (obj.result.Tension.DCR != 0)
                    {
                        // TensionTooltip becomes the file name: a key K gives
                        // /Images/Reports/CBP/Tension/K.PNG. The shear image below is built the
                        // same way from ShearTooltip.
                        TensionToolTipImage = String.Format("/Images/Reports/CBP/Tension/{0}.PNG", obj.result.Tension.TensionTooltip);
                    }
                    else
                    {
                        TensionToolTipImage = "/Images/Reports/CBP/Tension/NoNVI.PNG";
                    }

                    if (obj.result.Shear.DCR != 0)
                    {
                        ShearToolTipImage = String.Format("/Images/Reports/CBP/Shear/{0}.PNG", obj.result.Shear.ShearTooltip);
                    }
                    else
                    {
                        ShearToolTipImage = "/Images/Reports/CBP/Shear/NoNVI.PNG";
                    }

                    // The interaction image is the same for every result.
                    InteractionToolTipImage = "/Images/Reports/CBP/Interaction/Interaction.PNG";

                    #endregion

                    #region Utilization Bars

                    // DCR is a ratio, so multiplying by 100 gives a percentage. Math.Round with
                    // two digits uses its default round-half-to-even rule; for example, a DCR of
                    // 1.23456 gives 123.46.
                    TensionUtilizationBar = Math.Round((obj.result.Tension.DCR) * 100, 2);
                    ShearUtilizationBar = Math.Round((obj.result.Shear.DCR) * 100, 2);
                    InteractionUtilizationBar = Math.Round((obj.result.Interaction.Interact) * 100, 2);
                    
                    #endregion

                    #region Tooltips

                    // This tests the rounded bar, so any DCR below about 0.00005 counts as no
                    // demand and the reset text from the start of the method remains.
                    if (TensionUtilizationBar != 0)
                    {
                        TensionToolTip = LocalizedTexts.GetLocalizaedTensionTooltip(obj.result.Tension.TensionTooltip);
                    }

                    if (ShearUtilizationBar != 0)
                    {
                        
                            ShearToolTip = LocalizedTexts.GetLocalizaedShearTooltip(obj.result.Shear.ShearTooltip);
                        
                    }

                    // The interaction text depends only on the IsTrilinearInteraction flag, once
                    // the rounded interaction bar is non-zero.
                    if (InteractionUtilizationBar != 0)
                    {
                        if (obj.result.Interaction.IsTrilinearInteraction)
                        {
                            InteractionToolTip = LocalizedText.CurvedApproximiation;
                        }
                        else
                        {
                            InteractionToolTip = LocalizedText.TrilinearApproximiation;
                        }
                    }

                    #endregion

                    

                    #region Design Valid
                    // DCR * 200 / 2 equals DCR * 100, the same percentage as the bars but
                    // unrounded. A DCR of exactly 1.0 gives 100 and passes, while 1.004 gives
                    // 100.4 and fails the > 100 test.
                    var tensionSide = (obj.result.Tension.DCR * 200) / 2;
                    var shearSide = (obj.result.Shear.DCR * 200) / 2;
                    var interactionSide = (obj.result.Interaction.Interact * 200) / 2;

                    // The design is invalid if any ratio is above 100 percent, all three ratios
                    // are zero, the calculation cannot continue, or the last 3D render failed.
                    // Is3DRendered defaults to true until On3dRendered reports otherwise.
                    if (tensionSide > 100 || shearSide > 100 || interactionSide > 100 || (tensionSide == 0 && shearSide == 0 && interactionSide == 0)
                        || obj.design.CanContinueCalculations == false ||
                        Is3DRendered == false)
                    {
                        DesignValid = true;
                        DesignValidTooltip = String.Format(LocalizedText.InvalidDesign);
                        // When IsNoAnchorForce is set, the design is still flagged invalid here,
                        // but the InvalidDesign message is sent with a null Value instead of the
                        // invalid-design text.
                        if (!Globals.Default.IsNoAnchorForce)
                        {
                            randomErrorMessage =
                            new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("InvalidDesign",
                                DesignValidTooltip);
                        }
                        else
                        {
                            randomErrorMessage =
                            new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("InvalidDesign", null);
                        }

                        Shared.Utilities.SendWarningsAndErrorMessages(randomErrorMessage);

                        // The outcome is stored on the SoffitOfDeckMember singleton's business
                        // object rather than on obj, so code that reads the singleton sees the
                        // verdict.
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.SoffitOfDeckMember)
                        {
                            SoffitOfDeckMember.Instance
                               ._soffitOfDeckMemberBusinessObject.design.IsDesignValid = false;
                        }
                    }
                    else if (SoffitOfDeckMember.Instance
                            ._soffitOfDeckMemberBusinessObject.design.Errors.Count > 0)
                    {
                        // Reached when every ratio passes but the singleton's design, not obj,
                        // still lists errors. The full invalid-design message is sent here whether
                        // or not IsNoAnchorForce is set.
                        DesignValid = true;
                        DesignValidTooltip = String.Format(LocalizedText.InvalidDesign);
                        randomErrorMessage =
                            new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("InvalidDesign", DesignValidTooltip);

                        Shared.Utilities.SendWarningsAndErrorMessages(randomErrorMessage);

                        if (Globals.Default.SelectedDesignPreset == DesignPresets.SoffitOfDeckMember)
                        {
                            SoffitOfDeckMember.Instance
                               ._soffitOfDeckMemberBusinessObject.design.IsDesignValid = false;
                        }
                    }
                    else
                    {
                        // This is the only path that marks the design valid: DesignValid becomes
                        // false, InvalidDesign is sent with a null Value, and the singleton's
                        // IsDesignValid becomes true.
                        DesignValid = false;
                        DesignValidTooltip = LocalizedText.ValidText;
                        randomErrorMessage =
                           new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("InvalidDesign", null);

                        Shared.Utilities.SendWarningsAndErrorMessages(randomErrorMessage);
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.SoffitOfDeckMember)
                        {
                            SoffitOfDeckMember.Instance
                                ._soffitOfDeckMemberBusinessObject.design.IsDesignValid = true;
                        }
                    }



                    #endregion

                    #region Final Value

                    // The tension pair shown belongs to the mode whose DCR is strictly greater
                    // than both others, and ties fall through. For example, steel 0.5, breakout
                    // 0.5 and pullout 0.2 match neither of the first two tests, so the pullout
                    // pair is shown.
                    if (obj.result.Tension.Steel.DCR > obj.result.Tension.Breakout.DCR && obj.result.Tension.Steel.DCR > obj.result.Tension.Pullout.DCR)
                    {
                        if (obj.result.Tension.Steel.Capacity > obj.result.Tension.Steel.Demand)
                        {
                            // The operator comes from the unrounded values, while the printed
                            // numbers are rounded to whole units. A capacity of 1000.4 and a
                            // demand of 1000.2 therefore print as "1000 > 1000", and with
                            // half-to-even rounding 2.5 prints as 2.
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
                    else if (obj.result.Tension.Pullout.Capacity > obj.result.Tension.Pullout.Demand)
                    {
                        // Pullout is the fallback whenever neither steel nor breakout is strictly
                        // largest, including when all three DCRs are equal.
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

                    // Shear uses the same strict-maximum rule over the steel, steel-with-lever and
                    // breakout DCRs, with the same rounded-number and unrounded-operator
                    // formatting.
                    if (obj.result.Shear.Steel.DCR > obj.result.Shear.SteelLever.DCR && obj.result.Shear.Steel.DCR > obj.result.Shear.Breakout.DCR)
                    {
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
                    else if (obj.result.Shear.SteelLever.DCR > obj.result.Shear.Steel.DCR && obj.result.Shear.SteelLever.DCR > obj.result.Shear.Breakout.DCR)
                    {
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
                        // The text is emptied when there is no breakout result and neither steel
                        // mode was strictly largest.
                        FinalShearString = string.Empty;
                    }

                    #endregion
                }
                catch (Exception ex)
                {
                    // Any exception is logged and shown in a modal error box. Properties already
                    // assigned before the failure keep their new values, so the panel can show a
                    // partly updated result.
                    applicationLogger.ErrorAsync("Error in function OnSODMResultReceived",ex);
                    WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
                }
            }
        }

        /// <summary>
        /// Stores the render outcome for the next result's validity check and publishes an
        /// ErrorInLoading3D message. On failure the message carries the localized error both as its
        /// Value and as the single list entry; on success the list is nulled and Value is left
        /// unset. DesignValid is not recomputed here, so a change takes effect only when the next
        /// result arrives.
        /// </summary>
        private void On3dRendered(bool obj)
        {
            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.SoffitOfDeckMember)
                {
                    Is3DRendered = obj;
                    var randomErrorMessage = new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage();
                    randomErrorMessage.Key = "ErrorInLoading3D";
                    randomErrorMessage.ErrorMessages = new List<string>();
                    if (!obj)
                    {
                        randomErrorMessage.Value = LocalizedText.ErrorInLoading3D;
                        randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
                    }
                    else
                    {
                        randomErrorMessage.ErrorMessages = null;
                    }

                    Shared.Utilities.SendWarningsAndErrorMessages(randomErrorMessage);
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("userControlSODMResultContainerViewModel - Error in function On3dRendered : ",ex);
            }
           
        }

        /// <summary>
        /// Defaults to true so that results received before any render message are not marked
        /// invalid because of rendering.
        /// </summary>
        private bool _is3DRendered = true;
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
                RaisePropertyChanged(nameof(Is3DRendered));
            }
        }

        #endregion
    }
}
