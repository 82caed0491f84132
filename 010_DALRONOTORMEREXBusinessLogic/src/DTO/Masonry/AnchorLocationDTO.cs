/*
 * Holds one anchor's position and the values tied to it (shear flags, tension and the V, Vx, Vy,
 * Idx, Idy, Ip numbers), and tells bound listeners about each write through
 * INotifyPropertyChanged. Every property setter follows the same pattern: store the value if it
 * differs, then call RaisePropertyChanged with that property's name. The setter always raises the
 * event, even when the value is unchanged, so listeners also hear repeated writes of the same
 * number.
 */
using System;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry
{
    /// <summary>
    /// A plain data holder with no validation. Any double, including negative, zero or NaN, is
    /// accepted as given.
    /// </summary>
    public class AnchorLocationDTO : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields for the coordinate properties. They start at 0.0 until a setter runs.
        /// </summary>
        private double _pointX;
        private double _pointY;
        private double _pointZ;

        public double PointX
        {
            get
            {
                return _pointX;
            }
            set
            {
                if (value != _pointX)
                {
                    _pointX = value;
                }
                // Raised outside the if, so setting PointX to its current value still notifies
                // listeners. Moving this call inside the if would silence those repeated writes.
                RaisePropertyChanged("PointX");
            }
        }

        public double PointY
        {
            get
            {
                return _pointY;
            }
            set
            {
                if (value != _pointY)
                {
                    _pointY = value;
                }
                RaisePropertyChanged("PointY");
            }
        }

        public double PointZ
        {
            get
            {
                return _pointZ;
            }
            set
            {
                if (value != _pointZ)
                {
                    _pointZ = value;
                }
                RaisePropertyChanged("PointZ");
            }
        }

        private Boolean ac_ShearX;
        public Boolean AC_ShearX
        {
            get { return ac_ShearX; }
            set
            {
                if (value != ac_ShearX)
                {
                    ac_ShearX = value;
                }
                RaisePropertyChanged("AC_ShearX");
            }
        }

        private Boolean ac_ShearY;
        public Boolean AC_ShearY
        {
            get { return ac_ShearY; }
            set
            {
                if (value != ac_ShearY)
                {
                    ac_ShearY = value;
                }
                RaisePropertyChanged("AC_ShearY");
            }
        }

        private double _tension_N;
        /// <summary>
        /// The event name passed below must match this property name exactly, not the field name
        /// _tension_N, or bound views will not refresh.
        /// </summary>
        public double Tensions_N {
            get
            {
                return _tension_N;
            }
            set
            {
                if (value != _tension_N)
                {
                    _tension_N = value;
                }
                RaisePropertyChanged("Tensions_N");
            }
        }

        private double _v;
        public double V
        {
            get
            {
                return _v;
            }
            set
            {
                if (value != _v)
                {
                    _v = value;
                }
                RaisePropertyChanged("V");
            }
        }

        private double _vx;
        public double Vx
        {
            get
            {
                return _vx;
            }
            set
            {
                if (value != _vx)
                {
                    _vx = value;
                }
                RaisePropertyChanged("Vx");
            }
        }

        private double _vy;
        public double Vy
        {
            get
            {
                return _vy;
            }
            set
            {
                if (value != _vy)
                {
                    _vy = value;
                }
                RaisePropertyChanged("Vy");
            }
        }

        private double _idx;
        public double Idx
        {
            get
            {
                return _idx;
            }
            set
            {
                if (value != _idx)
                {
                    _idx = value;
                }
                RaisePropertyChanged("Idx");
            }
        }

        private double _idy;
        public double Idy
        {
            get
            {
                return _idy;
            }
            set
            {
                if (value != _idy)
                {
                    _idy = value;
                }
                RaisePropertyChanged("Idy");
            }
        }

        private double _ip;
        public double Ip
        {
            get
            {
                return _ip;
            }
            set
            {
                if (value != _ip)
                {
                    _ip = value;
                }
                RaisePropertyChanged("Ip");
            }
        }

        /// <summary>
        /// The field: target puts NonSerialized on the compiler-generated delegate field behind the
        /// event. This keeps subscribed handlers out of serialized data when the object is
        /// serialized.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Every setter calls this after its write. It passes the exact property name, so a bound
        /// view re-reads only that one property.
        /// </summary>
        void RaisePropertyChanged(String propertyName)
        {
            // With no subscribers the delegate is null and nothing is raised. The event is read
            // twice, so a handler removed on another thread between the check and the call could
            // cause a null reference.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
