using DALRONO.TORMEREX.BusinessLogic.Models;

namespace DALRONO.TORMEREX.UIPresentation.Messages
{
    /// <summary>
    /// The anchor picked in the PIR anchor selector, sent wrapped beside the anchor itself.
    /// </summary>
    public class CustomMessage
    {
        public AnchorModel SelectedAnchor { get; set; }
    }
}
