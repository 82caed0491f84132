using devDept.Eyeshot.Entities;

namespace DALRONO.TORMEREX.UIPresentation.UserControls._2DModelling.Base_Plate_Layout.View
{
    /// <summary>
    /// The region of the beam profile drawn on the plate layout.
    /// </summary>
    public class BeameRegion : Region
    {
    }

    /// <summary>
    /// The axis the beam profile is moved along in the plate layout.
    /// </summary>
    public enum eBeamProfTranlsateDir
    {
        X_Dir,
        Y_Dir,
    }
}
