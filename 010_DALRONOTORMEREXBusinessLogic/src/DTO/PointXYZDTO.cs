/*
 * A mutable X, Y, Z triple of doubles, each public property forwarding to a private auto-property.
 * Unlike PointXYDTO it has no copy constructor.
 */
namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    public class PointXYZDTO
    {
        #region Parameter

        private double _x { get; set; }

        public double X
        {
            get => _x;
            set
            {
                _x = value;
            }
        }

        private double _y { get; set; }

        public double Y
        {
            get => _y;
            set
            {
                _y = value;
            }
        }

        private double _z { get; set; }

        public double Z
        {
            get => _z;
            set
            {
                _z = value;
            }
        }

        #endregion

        #region Construcotr

        /// <summary>
        /// Leaves all three coordinates at 0.
        /// </summary>
        public PointXYZDTO()
        {
        }
        /// <summary>
        /// Values are stored as given, with no checks.
        /// </summary>
        public PointXYZDTO(double valx, double valy, double valz)
        {
            X = valx;
            Y = valy;
            Z = valz;
        }

        #endregion
    }

}
