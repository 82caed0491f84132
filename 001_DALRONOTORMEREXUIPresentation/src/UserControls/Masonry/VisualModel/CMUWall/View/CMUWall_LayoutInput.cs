/*
 * Holds one named numeric input with two flags; it has no behaviour, so the flags mean whatever
 * the code that reads them makes of them.
 */
namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    public class CMUWall_LayoutInput
    {
        public string _CMUWall_LayoutInputName { get; set; }
        public double _CMUWall_LayoutInputValue { get; set; }
        public bool isEdgeEnable { get; set; }
        public bool isCallBackRequired { get; set; }
    }
}
