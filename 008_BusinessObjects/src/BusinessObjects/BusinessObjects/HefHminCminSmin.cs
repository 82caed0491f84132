/*
 * Groups Hef, Hmin, Cmin and Smin as doubles and DrillBitId as an int in one plain holder. Each
 * property reads and writes its own private field with no checks, so a new instance starts with
 * zeros and any value, including a negative one or NaN, is kept as given.
 */
namespace BusinessObjects.BusinessObjects
{
    public class HefHminCminSmin
    {
        /// <summary>
        /// The fields are independent, and nothing ties Hmin, Cmin or Smin to Hef or to each other.
        /// </summary>
        private double _hef;
        private double _hmin;
        private double _cmin;
        private double _smin;
        private int _drillBitId;
        /// <summary>
        /// Hef
        /// </summary>
        public double Hef
        {
            get
            {
                return _hef;
            }
            set
            {
                _hef = value;
            }
        }
        /// <summary>
        /// Hmin
        /// </summary>
        public double Hmin
        {
            get
            {
                return _hmin;
            }
            set
            {
                _hmin = value;
            }
        }
        /// <summary>
        /// Cmin
        /// </summary>
        public double Cmin
        {
            get
            {
                return _cmin;
            }
            set
            {
                _cmin = value;
            }
        }
        /// <summary>
        /// Smin
        /// </summary>
        public double Smin
        {
            get
            {
                return _smin;
            }
            set
            {
                _smin = value;
            }
        }
        /// <summary>
        /// DrillBitId
        /// </summary>
        public int DrillBitId
        {
            get
            {
                return _drillBitId;
            }

            set
            {
                _drillBitId = value;
            }
        }
    }
}
