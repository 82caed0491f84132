namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common
{
    public partial class CommonCalculations
    {
        /// <summary>
        /// The coordinate a helper reads from an anchor location.
        /// </summary>
        public enum Points { X, Y, PointX, PointY }

        /// <summary>
        /// The load case an eccentricity is worked out for.
        /// </summary>
        public enum ShearTension { N, Pryout_Vx, Pryout_Vy }
    }
}
