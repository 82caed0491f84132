using DALRONO.TORMEREX.BusinessLogic.Models;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.Interfaces.RectangularSlab
{
    /// <summary>
    /// Geometric inputs for a rectangular slab: the base material form and the base plate strength.
    /// </summary>
    public interface IuserControlRectangularslabGeometricViewModel
    {
        BaseMaterialForm SelectedType { get; set; }
        double Strength { get; set; }
    }
}
