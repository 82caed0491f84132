/*
 * Holds one named numeric layout input together with two flags: whether its edge is enabled and
 * whether a callback is required.
 */
namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.ViewModel
{
    public class BaseMounterEquipment_LayoutInput
    {
        public string _BME_LayoutInputName { get; set; }

        public double _BME_LayoutInputValue { get; set; }

        public bool IsEdgeEnable { get; set; }

        public bool IsCallBackRequired { get; set; }
    }
}
