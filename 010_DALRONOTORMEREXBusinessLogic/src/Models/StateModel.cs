/*
 * Bindable state entry holding a display name, a numeric id, an English name and a state code,
 * with no loading logic of its own. Each setter stores a changed value and raises PropertyChanged
 * for its property even when the value is unchanged.
 */
using System;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    public class StateModel : INotifyPropertyChanged
    {
        #region Properties

        private string _name;
        private int _stateID;
        private string _engName;
        private string _stateCode;
        public string Name
        {
            get => _name;

            set
            {
                if (value != _name)
                {
                    _name = value;
                }
                RaisePropertyChanged("Name");
            }
        }
        public int StateID
        {
            get => _stateID;

            set
            {
                if (value != _stateID)
                {
                    _stateID = value;
                }
                RaisePropertyChanged("StateID");
            }
        }
        public string EngName
        {
            get => _engName;

            set
            {
                if (value != _engName)
                {
                    _engName = value;
                }
                RaisePropertyChanged("EngName");
            }
        }

        public string StateCode
        {
            get => _stateCode;

            set
            {
                if (value != _stateCode)
                {
                    _stateCode = value;
                }
                RaisePropertyChanged("StateCode");
            }
        }
        
        #endregion Properties

        #region Property Changed

        /// <summary>
        /// Every setter calls this with a literal property name, so renaming a property means
        /// updating that string too.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            // Invokes without a null check, which depends on the event starting with the empty
            // delegate declared below.
            PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <inheritdoc />
        [field: NonSerializedAttribute]
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        #endregion Property Changed
    }
}
