/*
 * Groups an X and Y translation, a rotation angle and an array of Point3D beam-profile points.
 */
namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    public struct stBeamProfileTransDataDTO
    {
        public double dXTranslation;
        public double dYTranslation;
        public double dRotnAngle;
        public devDept.Geometry.Point3D[] beamProfilePoints;
    }
}
