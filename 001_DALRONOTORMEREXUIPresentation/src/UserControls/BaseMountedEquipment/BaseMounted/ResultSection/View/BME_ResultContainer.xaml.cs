/*
 * Shows the results of a base-mounted design calculation. The view resolves its view model from
 * the service locator and uses it as its DataContext. The view model listens on the messenger for
 * three kinds of message: calculation results, keyed error messages and 3D render completion. A
 * result message runs CommonValidations over the design, copies its check flags and tooltips,
 * turns the ratios into percentage bars and tooltip images, decides whether the design is invalid,
 * and builds capacity-versus-demand text for tension and shear. That decision also reads
 * Is3DRendered, which the render message sets, so the two handlers share state and the order of
 * their messages matters.
 */
using DALRONO.TORMEREX.Core;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted.ResultSection.View
{
    using DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted.ResultSection.ViewModel;

    public partial class BME_ResultContainer
    {
        /// <summary>
        /// Runs InitializeComponent before setting DataContext, so the XAML elements exist when the
        /// bindings first resolve against the view model.
        /// </summary>
        public BME_ResultContainer()
        {
            InitializeComponent();
            // The view model is resolved from the service locator rather than created with new, so
            // its IApplicationLogger constructor argument comes from that container's
            // registrations.
            var vm = Core.ServiceLocator.GetRequiredService<BME_ResultContainerViewModel>();
            DataContext = vm;
        }
    }
}

namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted.ResultSection.ViewModel
{
    using DALRONO.TORMEREX.Logging.Interfaces;
    using DALRONO.TORMEREX.Shared;
    using DALRONO.TORMEREX.Shared.Utility;
    using DALRONO.TORMEREX.UIPresentation.ViewModels;
    using BusinessObjects;
    using BusinessObjects.Messages.ErrorMessage;
    using BusinessLogic.BusinessObjects;
    using BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;
    using BusinessLogic.BusinessLogic.GeneralValidations;
    using BusinessLogic.Models;
    using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
    using System;
    using System.CodeDom.Compiler;
    using System.Windows;

    /// <summary>
    /// BME_ResultContainerViewModel
    /// </summary>

    public class BME_ResultContainerViewModel : PropertyChangedBase
    {
        /// <summary>
        /// Used only inside the catch blocks of the three message handlers, which log errors
        /// instead of letting them reach the messenger.
        /// </summary>
        IApplicationLogger applicationLogger;

        private string _finalTensionString;

        /// <summary>
        /// Holds text such as "1250 &gt; 1001", built by OnCBPResultReceived from whichever tension
        /// mode has the strictly largest ratio.
        /// </summary>
        public string FinalTensionString
        {
            get => _finalTensionString;
            set
            {
                _finalTensionString = value;
                RaisePropertyChanged(nameof(FinalTensionString));
            }
        }
        private string _finalShearString;

        /// <summary>
        /// Holds the same kind of capacity-versus-demand text for shear, or an empty string when
        /// the shear Breakout result is null.
        /// </summary>
        public string FinalShearString
        {
            get => _finalShearString;
            set
            {
                _finalShearString = value;
                RaisePropertyChanged(nameof(FinalShearString));
            }
        }



        private double _tensionUtilizationBar;

        /// <summary>
        /// A percentage rounded to two decimals (a DCR of 0.45678 becomes 45.68). Every setter in
        /// this class raises PropertyChanged on each assignment, even when the value is unchanged,
        /// so bindings refresh each time a result arrives.
        /// </summary>
        public double TensionUtilizationBar
        {
            get => _tensionUtilizationBar;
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
            get => _shearUtilizationBar;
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

        /// <summary>
        /// Built from Interaction.Interact instead of a DCR, but scaled and rounded the same way as
        /// the tension and shear bars.
        /// </summary>
        public double InteractionUtilizationBar
        {
            get => _interactionUtilizationBar;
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

        /// <summary>
        /// Never assigned by the handlers shown here, so its value comes only from outside callers.
        /// </summary>
        public string InteractionValue
        {
            get => _interactionValue;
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

        /// <summary>
        /// CA1 through CA4 and SAMin are copied from CommonValidations output on each result. If
        /// any of them is true, the design is marked invalid.
        /// </summary>
        public bool CA1
        {
            get => _cA1;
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
            get => _cA1Tooltip;
            set
            {
                if (value != _cA1Tooltip)
                {
                    _cA1Tooltip = value;
                }
                RaisePropertyChanged(nameof(CA1Tooltip));
            }
        }
        /// <summary>
        /// Starts true while the other check flags start false, so CA2 reads as set until the first
        /// result overwrites it.
        /// </summary>
        private bool _cA2 = true;

        public bool CA2
        {
            get => _cA2;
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
            get => _cA2Tooltip;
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
            get => _cA3;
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
            get => _cA3Tooltip;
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
            get => _cA4;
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
            get => _cA4Tooltip;
            set
            {
                if (value != _cA4Tooltip)
                {
                    _cA4Tooltip = value;
                }
                RaisePropertyChanged(nameof(CA4Tooltip));
            }
        }

        private bool _sAMin;

        public bool SAMin
        {
            get => _sAMin;
            set
            {
                if (value != _sAMin)
                {
                    _sAMin = value;
                }
                RaisePropertyChanged(nameof(SAMin));
            }
        }

        private string _sAMinTooltip;

        public string SAMinTooltip
        {
            get => _sAMinTooltip;
            set
            {
                

                if (value != _sAMinTooltip)
                {
                    _sAMinTooltip = value;
                }
                RaisePropertyChanged(nameof(SAMinTooltip));
            }
        }


        private bool _hA;

        /// <summary>
        /// Set only by OnRandomErrorMessagesReceived, from the base-material-thickness message, and
        /// not by the result handler.
        /// </summary>
        public bool HA
        {
            get => _hA;
            set
            {
                if (value != _hA)
                {
                    _hA = value;
                }
                RaisePropertyChanged(nameof(HA));
            }
        }

        private string _hATooltip;
        /// <summary>
        /// Holds the received message text when HA is true, and the localized valid text when that
        /// message arrives with a null Value.
        /// </summary>
        public string HATooltip
        {
            get => _hATooltip;
            set
            {
                _hATooltip = value;
                RaisePropertyChanged(nameof(HATooltip));
            }
        }

        private bool _clearances;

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
        /// Set to true together with the InvalidDesign tooltip and to false together with
        /// ValidText, so true here marks the failing state.
        /// </summary>
        private bool _designValid;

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
        private string _designValidTooltip;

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
        /// Starts as "Tension Steel". None of the handlers shown change it.
        /// </summary>
        private string _failureDescription = "Tension Steel";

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

        private bool _is3DRendered;
        /// <summary>
        /// Starts false, so any result that arrives before a render message reports success is
        /// judged invalid by the validity check.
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

        /// <summary>
        /// Each of the three registrations is preceded by an Unregister call for the same token;
        /// the two results tokens also pass their second argument. The tokens must match the names
        /// the senders use, or no message reaches these handlers.
        /// </summary>
        public BME_ResultContainerViewModel(IApplicationLogger logger)
        {
            applicationLogger = logger;
            Messenger.Default.Unregister("CBPCalculationResultForResultComntainer", "CBPCalculationCompleted");
            Messenger.Default.Unregister("OnRandomErrorMessagesReceivedInResultSection");
            Messenger.Default.Register<BaseMountedBusinessObject>("CBPCalculationResultForResultComntainer", OnCBPResultReceived, "CBPCalculationCompleted");
            Messenger.Default.Register<RandomErrorMessage>("OnRandomErrorMessagesReceivedInResultSection", OnRandomErrorMessagesReceived);
            Messenger.Default.Unregister("BME3DRenderCompletedForResultComntainer", "3DRenderCompleted");
            Messenger.Default.Register<bool>("BME3DRenderCompletedForResultComntainer", On3dRendered, "3DRenderCompleted");
        }
        /// <summary>
        /// Has no setter and returns the current localized label on every read. The result handler
        /// raises PropertyChanged for it so that bound labels read the text again.
        /// </summary>
        public string DecessiveFailureMode
        {
            get
            {
                return LocalizedText.DecessiveFailureMode;
            }
        }

        private string _decessiveFailureMode;

        /// <summary>
        /// Works the same way as DecessiveFailureMode: a read-only localized label that is
        /// refreshed on each result.
        /// </summary>
        public string ControllingInteraction
        {
            get
            {
                return LocalizedText.ControllingInteraction;
            }
        
        }

        private string _controllingInteraction;
        /// <summary>
        /// OnRandomErrorMessagesReceived
        /// </summary>
        /// <param name="obj"></param>
        private void OnRandomErrorMessagesReceived(RandomErrorMessage obj)
        {
            // Any exception is logged, and the HA state stays as it was before the message.
            try
            {

                // Messages are ignored unless the selected preset is BaseMounted, and among those
                // only the BaseMaterialThicknessErrorMessageCBP key is handled.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMounted)
                {
                    if (obj.Key == "BaseMaterialThicknessErrorMessageCBP")
                    {
                        // A non-null Value raises the HA flag with that text as tooltip. A null
                        // Value clears the flag and shows ValidText.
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
            catch (Exception exception)
            {
                applicationLogger.ErrorAsync("Error in function OnRandomErrorMessagesReceived : ", exception);
            }
        }

        private void OnCBPResultReceived(BaseMountedBusinessObject obj)
        {
            // The preset check comes before the try block, so for other presets the result is
            // dropped without logging.
            if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMounted)
            {
                try
                {
                    // Supplies the SAMin and CA flags, their tooltips and an error message. That
                    // error message is replaced in each of the three validity branches below
                    // before it is sent.
                    var output = CommonValidations.CheckValuesValid(obj.design);
                    // Raised again on every result so that the two localized header labels read
                    // their current text.
                    RaisePropertyChanged(nameof(DecessiveFailureMode));
                    RaisePropertyChanged(nameof(ControllingInteraction));
                    // The three tooltips are first reset to the "no demand found" texts. They are
                    // replaced below only when the matching bar is nonzero, so a zero ratio keeps
                    // the reset text.
                    TensionToolTip = LocalizedText.NoTensionDemandFound;
                    ShearToolTip = LocalizedText.NoShearDemandFound;
                    InteractionToolTip = LocalizedText.NoCombinedDemandFound;


                    SAMin = output.SAMin;
                    SAMinTooltip = output.SAMinTooltip;
                    CA1 = output.CA1;
                    CA1Tooltip = output.CA1Tooltip;
                    CA2 = output.CA2;
                    CA2Tooltip = output.CA2Tooltip;
                    CA3 = output.CA3;
                    CA3Tooltip = output.CA3Tooltip;
                    CA4 = output.CA4;
                    CA4Tooltip = output.CA4Tooltip;


                    var randomErrorMessage = output.errorMessage;


                    // The image file name comes from the result's TensionTooltip string. A zero
                    // DCR uses the fixed NoNVI image, for example when there is no tension demand.
                    if (obj.result.Tension.DCR != 0)
                    {
                        TensionToolTipImage = $"/Images/Reports/CBP/Tension/{obj.result.Tension.TensionTooltip}.PNG";
                    }
                    else
                    {
                        TensionToolTipImage = "/Images/Reports/CBP/Tension/NoNVI.PNG";
                    }

                    if (obj.result.Shear.DCR != 0)
                    {
                        ShearToolTipImage = $"/Images/Reports/CBP/Shear/{obj.result.Shear.ShearTooltip}.PNG";
                    }
                    else
                    {
                        ShearToolTipImage = "/Images/Reports/CBP/Shear/NoNVI.PNG";
                    }

                    // The interaction image is always the same file, whatever the interaction
                    // result.
                    InteractionToolTipImage = "/Images/Reports/CBP/Interaction/Interaction.PNG";
                    // Rounded to two decimals after scaling by 100. A DCR of 0.00004 gives 0.004,
                    // which rounds to 0, so the tooltip keeps the reset text even though the image
                    // check above saw a nonzero DCR.
                    TensionUtilizationBar = Math.Round(obj.result.Tension.DCR * 100, 2);
                    ShearUtilizationBar = Math.Round(obj.result.Shear.DCR * 100, 2);
                    InteractionUtilizationBar = Math.Round(obj.result.Interaction.Interact * 100, 2);


                    if (TensionUtilizationBar != 0)
                        TensionToolTip = DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.GetLocalizaedTensionTooltip(obj.result.Tension.TensionTooltip);

                    if (ShearUtilizationBar != 0)
                        ShearToolTip = DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.GetLocalizaedShearTooltip(obj.result.Shear.ShearTooltip);

                    // The interaction tooltip is chosen by IsTrilinearInteraction only when the
                    // rounded interaction bar is nonzero.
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

                    // Multiplying by 200 and dividing by 2 gives the unrounded ratio times 100. A
                    // DCR of 1.02 becomes 102, which exceeds 100 and marks the design invalid,
                    // while exactly 1.0 gives 100 and passes.
                    var tension = (obj.result.Tension.DCR * 200) / 2;
                    var shear = (obj.result.Shear.DCR * 200) / 2;
                    var interaction = (obj.result.Interaction.Interact * 200) / 2;
                    // The design is invalid if any ratio exceeds 100, if all three ratios are
                    // zero, if CanContinueCalculations is false, if SAMin or any CA flag is true,
                    // or if Is3DRendered is false. The unrounded values are used here, not the
                    // rounded bars.
                    if (
                        tension > 100 ||
                        shear > 100 ||
                        interaction > 100 ||
                        (tension == 0 && shear == 0 && interaction == 0) ||
                        (tension == 0 && shear == 0 && interaction == 0) ||
                        (obj.design.CanContinueCalculations == false ||
                        SAMin == true ||
                        CA1 == true ||
                        CA2 == true ||
                        CA3 == true ||
                        CA4 == true ||
                        this.Is3DRendered == false)
                        )
                    {
                        DesignValid = true;
                        DesignValidTooltip = string.Format(LocalizedText.InvalidDesign);
                        // When Globals.Default.IsNoAnchorForce is set, the InvalidDesign message
                        // is sent with a null value instead of the tooltip text.
                        if (!Globals.Default.IsNoAnchorForce)
                        {
                            randomErrorMessage = new RandomErrorMessage("InvalidDesign", DesignValidTooltip);
                        }
                        else
                        {
                            randomErrorMessage = new RandomErrorMessage("InvalidDesign", null);
                        }
                        // The message goes out under the key "InvalidDesign". All three validity
                        // branches send this key, with the invalid text or with null.
                        Utilities.SendWarningsAndErrorMessages(randomErrorMessage);
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMounted)
                        {
                            // The handler already returns early for other presets, so this inner
                            // check always holds here.
                            BaseMounted.Instance._baseMountedBusinessObject.design.IsDesignValid = false;
                        }
                    }
                    else if (BaseMounted.Instance._baseMountedBusinessObject.design.Errors.Count > 0)
                    {
                        // Reached only when every check above passes but the design held by the
                        // BaseMounted singleton has errors. The errors are read from that shared
                        // instance, not from the received obj.
                        DesignValid = true;
                        DesignValidTooltip = string.Format(LocalizedText.InvalidDesign);
                        randomErrorMessage = new RandomErrorMessage("InvalidDesign", DesignValidTooltip);
                        Utilities.SendWarningsAndErrorMessages(randomErrorMessage);
                        // IsDesignValid is only changed here for the PP and PISL presets (the
                        // base-mounted module's names).
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.PP || Globals.Default.SelectedDesignPreset == DesignPresets.PISL)
                        {
                            BaseMounted.Instance._baseMountedBusinessObject.design.IsDesignValid = false;
                        }
                    }
                    else
                    {
                        // On the passing path the same "InvalidDesign" key is sent with a null
                        // value. IsDesignValid on the shared singleton is set to true.
                        DesignValid = false;
                        DesignValidTooltip = LocalizedText.ValidText;
                        randomErrorMessage = new RandomErrorMessage("InvalidDesign", null);
                        Utilities.SendWarningsAndErrorMessages(randomErrorMessage);
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMounted)
                        {
                            BaseMounted.Instance._baseMountedBusinessObject.design.IsDesignValid = true;
                        }
                    }


                    //--------------Final Tension

                    if (obj.result.Tension.Steel.DCR > obj.result.Tension.Breakout.DCR && obj.result.Tension.Steel.DCR > obj.result.Tension.Pullout.DCR)
                    {
                        // Steel governs only when its DCR is strictly greater than both Breakout
                        // and Pullout. For example, Steel 0.8, Breakout 0.5 and Pullout 0.3 picks
                        // steel, and capacity 1250.4 with demand 1000.6 gives "1250 > 1001".
                        if (obj.result.Tension.Steel.Capacity > obj.result.Tension.Steel.Demand)
                            FinalTensionString = Math.Round(obj.result.Tension.Steel.Capacity).ToString() + " > " + Math.Round(obj.result.Tension.Steel.Demand).ToString();
                        else if (obj.result.Tension.Steel.Capacity < obj.result.Tension.Steel.Demand)
                            FinalTensionString = Math.Round(obj.result.Tension.Steel.Capacity).ToString() + " < " + Math.Round(obj.result.Tension.Steel.Demand).ToString();
                        else
                            FinalTensionString = Math.Round(obj.result.Tension.Steel.Capacity).ToString() + " = " + Math.Round(obj.result.Tension.Steel.Demand).ToString();

                    }

                    else if (obj.result.Tension.Breakout.DCR > obj.result.Tension.Steel.DCR && obj.result.Tension.Breakout.DCR > obj.result.Tension.Pullout.DCR)
                    {
                        // Breakout governs only when its DCR is strictly greater than both Steel
                        // and Pullout, and its text is built the same way as the steel text.
                        if (obj.result.Tension.Breakout.Capacity > obj.result.Tension.Breakout.Demand)
                            FinalTensionString = Math.Round(obj.result.Tension.Breakout.Capacity).ToString() + " > " + Math.Round(obj.result.Tension.Breakout.Demand).ToString();
                        else if (obj.result.Tension.Breakout.Capacity < obj.result.Tension.Breakout.Demand)
                            FinalTensionString = Math.Round(obj.result.Tension.Breakout.Capacity).ToString() + " < " + Math.Round(obj.result.Tension.Breakout.Demand).ToString();
                        else
                            FinalTensionString = Math.Round(obj.result.Tension.Breakout.Capacity).ToString() + " = " + Math.Round(obj.result.Tension.Breakout.Demand).ToString();

                    }
                    else
                    {
                        // Pullout is used whenever neither of the others is strictly largest,
                        // including ties. For example, Steel 0.6 and Breakout 0.6 with Pullout 0.2
                        // fall through to this branch and show the pullout values.
                        if (obj.result.Tension.Pullout.Capacity > obj.result.Tension.Pullout.Demand)
                            FinalTensionString = Math.Round(obj.result.Tension.Pullout.Capacity).ToString() + " > " + Math.Round(obj.result.Tension.Pullout.Demand).ToString();
                        else if (obj.result.Tension.Pullout.Capacity < obj.result.Tension.Pullout.Demand)
                            FinalTensionString = Math.Round(obj.result.Tension.Pullout.Capacity).ToString() + " < " + Math.Round(obj.result.Tension.Pullout.Demand).ToString();
                        else
                            FinalTensionString = Math.Round(obj.result.Tension.Pullout.Capacity).ToString() + " = " + Math.Round(obj.result.Tension.Pullout.Demand).ToString();
                    }
                    //--------------Final Sheer

                    if (obj.result.Shear.Steel.DCR > obj.result.Shear.SteelLever.DCR && obj.result.Shear.Steel.DCR > obj.result.Shear.Breakout.DCR)
                    {
                        // The shear selection follows the tension pattern, comparing Steel,
                        // SteelLever and Breakout ratios with strict greater-than.
                        if (obj.result.Shear.Steel.Capacity > obj.result.Shear.Steel.Demand)
                            FinalShearString = Math.Round(obj.result.Shear.Steel.Capacity).ToString() + " > " + Math.Round(obj.result.Shear.Steel.Demand).ToString();
                        else if (obj.result.Shear.Steel.Capacity < obj.result.Shear.Steel.Demand)
                            FinalShearString = Math.Round(obj.result.Shear.Steel.Capacity).ToString() + " < " + Math.Round(obj.result.Shear.Steel.Demand).ToString();
                        else
                            FinalShearString = Math.Round(obj.result.Shear.Steel.Capacity).ToString() + " = " + Math.Round(obj.result.Shear.Steel.Demand).ToString();
                    }

                    else if (obj.result.Shear.SteelLever.DCR > obj.result.Shear.Steel.DCR && obj.result.Shear.SteelLever.DCR > obj.result.Shear.Breakout.DCR)
                    {
                        // SteelLever is picked only when its DCR is strictly greater than both
                        // Shear.Steel and Shear.Breakout.
                        if (obj.result.Shear.SteelLever.Capacity > obj.result.Shear.Steel.Demand)
                            FinalShearString = Math.Round(obj.result.Shear.SteelLever.Capacity).ToString() + " > " + Math.Round(obj.result.Shear.Steel.Demand).ToString();
                        else if (obj.result.Shear.SteelLever.Capacity < obj.result.Shear.Steel.Demand)
                            FinalShearString = Math.Round(obj.result.Shear.SteelLever.Capacity).ToString() + " < " + Math.Round(obj.result.Shear.Steel.Demand).ToString();
                        else
                            FinalShearString = Math.Round(obj.result.Shear.SteelLever.Capacity).ToString() + " = " + Math.Round(obj.result.Shear.Steel.Demand).ToString();
                    }
                    else if (obj.result.Shear.Breakout != null)
                    {
                        // Reached when neither Steel nor SteelLever is strictly largest and a
                        // Breakout result exists.
                        if (obj.result.Shear.Breakout.Capacity > obj.result.Shear.Breakout.Demand)
                            FinalShearString = Math.Round(obj.result.Shear.Breakout.Capacity).ToString() + " > " + Math.Round(obj.result.Shear.Breakout.Demand).ToString();
                        else if (obj.result.Shear.Breakout.Capacity < obj.result.Shear.Breakout.Demand)
                            FinalShearString = Math.Round(obj.result.Shear.Breakout.Capacity).ToString() + " < " + Math.Round(obj.result.Shear.Breakout.Demand).ToString();
                        else
                            FinalShearString = Math.Round(obj.result.Shear.Breakout.Capacity).ToString() + " = " + Math.Round(obj.result.Shear.Breakout.Demand).ToString();
                    }
                    else
                    {
                        // Leaves the shear text empty when there is no Breakout result and neither
                        // steel mode was selected above.
                        FinalShearString = string.Empty;
                    }


                }
                catch (Exception exception)
                {
                    // The error is logged without rethrowing. Properties assigned before the
                    // failing step keep their new values, so the view can show a mix of old and
                    // new results.
                    applicationLogger.ErrorAsync("Error in function OnCBPResultRecieved", exception);
                }
            }
        }

        private void On3dRendered(bool obj)
        {
            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMounted)
                {
                    // Stores the render outcome that the validity check in OnCBPResultReceived
                    // reads. This handler does not run that check itself, so the new value only
                    // takes effect on the next result message.
                    Is3DRendered = obj;
                    // The message is keyed "ErrorInLoading3D". On failure, the localized error
                    // text goes into both Value and ErrorMessages. On success, Value is never
                    // assigned and ErrorMessages is set to null.
                    var randomErrorMessageCBPResult = new RandomErrorMessage();
                    randomErrorMessageCBPResult.Key = "ErrorInLoading3D";
                    randomErrorMessageCBPResult.ErrorMessages = new System.Collections.Generic.List<string>();
                    if (!obj)
                    {
                        randomErrorMessageCBPResult.Value = LocalizedText.ErrorInLoading3D;
                        randomErrorMessageCBPResult.ErrorMessages.Add(randomErrorMessageCBPResult.Value);
                    }
                    else
                    {
                        randomErrorMessageCBPResult.ErrorMessages = null;
                    }


                    // Sent on both success and failure, so whatever handles these messages
                    // receives the success case too.
                    Utilities.SendWarningsAndErrorMessages(randomErrorMessageCBPResult);
                }

            }
            catch (Exception exception)
            {
                applicationLogger.ErrorAsync("Error in function On3dRendered : ", exception);
            }
        }

        private string _tensionToolTip;

        /// <summary>
        /// Reset to the "no tension demand" text on each result, then replaced by the localized
        /// tooltip for the result's TensionTooltip key when the tension bar is nonzero.
        /// </summary>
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
        private string _tensionToolTipImage;

        /// <summary>
        /// A pack-relative image path under /Images/Reports/CBP/Tension/, built from the result's
        /// tooltip key, or the NoNVI image when the tension DCR is zero.
        /// </summary>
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

        private string _shearToolTip;

        /// <summary>
        /// Reset and replaced like TensionToolTip, using the shear tooltip key and the shear bar.
        /// </summary>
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


        private string _shearToolTipImage;

        /// <summary>
        /// Built like TensionToolTipImage, but under the Shear image folder.
        /// </summary>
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

        private string _interactionToolTip;

        /// <summary>
        /// Reset to the "no combined demand" text, then set to one of the two approximation texts
        /// when the interaction bar is nonzero.
        /// </summary>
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


        private string _interactionToolTipImage;

        /// <summary>
        /// Always the fixed Interaction.PNG path once a result for the BaseMounted preset has been
        /// handled.
        /// </summary>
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

    }
}
