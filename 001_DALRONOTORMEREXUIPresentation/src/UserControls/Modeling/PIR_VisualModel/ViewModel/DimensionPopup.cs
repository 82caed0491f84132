using System.Windows.Controls.Primitives;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Modeling.PIR_VisualModel.ViewModel
{
    /// <summary>
    /// The popup in which a dimension of the visual models is edited: it opens at the mouse and
    /// stays open until the edit is applied or cancelled.
    /// </summary>
    public class DimensionPopup : Popup
    {
        public DimensionPopup()
        {
            Placement = PlacementMode.MousePoint;
            StaysOpen = true;
        }
    }
}
