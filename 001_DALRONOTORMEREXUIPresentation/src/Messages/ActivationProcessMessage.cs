using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.UIPresentation.Messages
{
    /// <summary>
    /// The activation buttons to show after a switch of panel.
    /// </summary>
    public enum ButtonVisibility
    {
        Activate,
        AddBackButton,
        Delete_Activate
    }

    /// <summary>
    /// Asks the activation screen to show a panel, with its buttons.
    /// </summary>
    public class ActivationProcessMessage
    {
        public VisibilePanel panelVisibility { get; set; }

        public ButtonVisibility buttonVisibility { get; set; }
    }
}
