/*
 * Describes one anchor's position, shear flags and per-anchor force values as properties that
 * notify bound listeners through INotifyPropertyChanged. Every setter stores the value only when
 * it differs, but raises PropertyChanged for its property on every assignment, including one that
 * repeats the current value. Changes made straight to the backing fields raise no event.
 */
using System;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP
{
    public class AnchorLocationDTO:INotifyPropertyChanged
    {
        private double _pointX;
        private double _pointY;
        private double _pointZ;

        /// <summary>
        /// The attribute targets the event's generated backing field, so subscribed handlers are
        /// left out when the object is serialized.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public double PointX
        {
            get { return _pointX; }
            set
            {
                if (value != _pointX)
                {
                    _pointX = value;
                }
                // The literal must match the property name exactly; if a property is renamed
                // without its string, bound views stop receiving updates for it.
                RaisePropertyChanged("PointX");
            }
        }

        public double PointY
        {
            get { return _pointY; }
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
            get { return _pointZ; }
            set
            {
                if (value != _pointZ)
                {
                    _pointZ = value;
                }
                RaisePropertyChanged("PointZ");
            }
        }

        /// <summary>
        /// Does nothing when no handler is attached, so setters can run before any view subscribes.
        /// </summary>
        void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private bool ac_ShearX;
        /// <summary>
        /// Follows the same store-if-different, always-notify pattern as the coordinates.
        /// </summary>
        public bool AC_ShearX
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

        private bool ac_ShearY;
        public bool AC_ShearY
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
        /// The event names the property, Tensions_N, not the backing field, so listeners filter on
        /// "Tensions_N".
        /// </summary>
        public double Tensions_N
        {
            get { return _tension_N; }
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
            get { return _v; }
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
            get { return _vx; }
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
            get { return _vy; }
            set
            {
                if (value != _vy)
                {
                    _vy = value;
                }
                RaisePropertyChanged("Vy");
            }
        }

        /// <summary>
        /// Idx, Idy and Ip are plain doubles using the same notify-on-every-set pattern; no value
        /// is derived here.
        /// </summary>
        private double _idx;

        public double Idx
        {
            get { return _idx; }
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
            get { return _idy; }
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
            get { return _ip; }
            set
            {
                if (value != _ip)
                {
                    _ip = value;
                }
                RaisePropertyChanged("Ip");
            }
        }

    }
}
