using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    /// <summary>
    /// Persistent base class for setting Lookup properties
    /// </summary>
    [Serializable]
    public abstract class LookupsBase<T> : INotifyPropertyChanged
    {
        /// <summary>
        /// The value is nullable so an item can exist without a database key.
        /// </summary>
        private int? _value;
        private string _name;
        /// <summary>
        /// The English name is kept beside the localized Name so callers can match on a
        /// culture-independent text.
        /// </summary>
        private string _engName;

        /// <summary>
        /// This abstract method will call the database and populate the container list of T
        /// </summary>
        /// <returns>ObservableCollection of T</returns>
        public abstract ObservableCollection<T> GetLookups();

        /// <summary>
        /// This item's 'Value' property
        /// </summary>
        /// <PropertyLink name="_value"/>
        public int? Value
        {
            get { return _value; }
            set
            {
                _value = value;
                RaisePropertyChanged("Value");
            }
        }

        /// <summary>
        /// This item's 'Name' property
        /// </summary>
        /// <PropertyLink name="_name"/>
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        /// <summary>
        /// This item's 'EngName' property
        /// </summary>
        /// <PropertyLink name="_engName"/>
        public string EngName
        {
            get { return _engName; }
            set
            {
                _engName = value;
                RaisePropertyChanged("EngName");
            }
        }


        #region PropertyChanged
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
