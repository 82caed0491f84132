using DALRONO.TORMEREX.Shared;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using static BusinessObjects.QuantityAttribute;

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    [Serializable]
    public class LoadWizardModel : INotifyPropertyChanged
    {
        #region Properties
        private string _loadType;
        private bool _isSelected;
        private bool _isReadonly;
        private double _nuz;
        private double _nux;
        private double _nuy;
        private double _vux;
        private double _vuy;
        private double _muz;
        private double _mux;
        private double _muy;
        private string _loadDefinition;
        private double _n;
        private double _v;
        private double _i;



        public LoadWizardModel()
        {
        }
        public string LoadType
        {
            get
            {
                return _loadType;
            }
            // String != compares text, so assigning an equal string skips the store, but the
            // notification still fires.
            set
            {
                if (value != _loadType)
                {
                    _loadType = value;
                }
                RaisePropertyChanged("LoadType");
            }
        }
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            // IsSelected and IsReadonly are plain flags; nothing in this class reads them.
            set
            {
                if (value != _isSelected)
                {
                    _isSelected = value;
                }
                RaisePropertyChanged("IsSelected");
            }
        }
        public bool IsReadonly
        {
            get
            {
                return _isReadonly;
            }
            set
            {
                if (value != _isReadonly)
                {
                    _isReadonly = value;
                }
                RaisePropertyChanged("IsReadonly");
            }
        }
        public double Nuz
        {
            get
            {
                return _nuz;
            }
            set
            {
                if (value != _nuz)
                {
                    _nuz = value;
                }
                RaisePropertyChanged("Nuz");
            }
        }
        public double Nux
        {
            get
            {
                return _nux;

            }
            set
            {

                if (value != _nux)
                {
                    Vux = value;
                  
                }
            }
        }
        public double Nuy
        {
            get
            {
                return _nuy;
            }
            set
            {
                if (value != _nuy)
                {
                    Vuy = value;
                }
            }
        }
        public double Vux
        {
            get
            {
                return _vux;
            }
            set
            {
                if (value != _vux)
                {
                    _vux = value;
                }
                RaisePropertyChanged("Vux");
            }
        }
        public double Vuy
        {
            get
            {
                return _vuy;
            }
            set
            {
                if (value != _vuy)
                {
                    _vuy = value;
                }
                RaisePropertyChanged("Vuy");
            }
        }
        public double Muz
        {
            get
            {
                return _muz;
            }
            set
            {
                if (value != _muz)
                {
                    _muz = value;
                }
                RaisePropertyChanged("Muz");
            }
        }
        public double Mux
        {
            get
            {
                return _mux;
            }
            set
            {
                if (value != _mux)
                {
                    _mux = value;
                }
                RaisePropertyChanged("Mux");
            }
        }
        public double Muy
        {
            get
            {
                return _muy;
            }
            set
            {
                if (value != _muy)
                {
                    _muy = value;
                }
                RaisePropertyChanged("Muy");
            }
        }
        public string LoadDefinition
        {
            get
            {

                return _loadDefinition;
            }
            set
            {
                // Same rule as LoadType: equal text is not stored again, and the notification is
                // raised on every set.
                if (value != _loadDefinition)
                {
                    _loadDefinition = value;
                }
                RaisePropertyChanged("LoadDefinition");
            }
        }
        public double N
        {
            get
            {
                return _n;
            }
            set
            {
                // The comparison happens before rounding: with 2.5 stored, assigning 2.501 passes
                // the check, rounds to 2.5 and stores an equal value; Math.Round defaults to
                // to-even rounding at exact midpoints.
                if (value != _n)
                {
                    // Rounding here is unconditional, unlike the component-loads model, where it
                    // depends on IsFromLoadWizard.
                    value = Math.Round(value, 2);
                    _n = value;
                }
                RaisePropertyChanged("N");
            }
        }
        public double V
        {
            get
            {
                return _v;
            }
            set
            {
                // Same rounding as N: 10.456 is stored as 10.46.
                if (value != _v)
                {
                    value = Math.Round(value, 2);
                    _v = value;
                }
                RaisePropertyChanged("V");
            }
        }
        public double I
        {
            get
            {
                return _i;
            }
            set
            {
                // Same two-decimal rounding; an unchanged value still raises the notification.
                if (value != _i)
                {
                    value = Math.Round(value, 2);
                    _i = value;
                }
                RaisePropertyChanged("I");
            }
        }

        #endregion

        #region PropertyChanged

        /// <summary>
        /// Keeps event subscribers out of binary serialization of this [Serializable] row.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        #region RaisePropertyChanged
        /// <summary>
        /// Checks for subscribers first, so a set with none attached only stores the value.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #endregion

    }
}
