/*
 * Holds a name, an integer value and an anchor family name and id for data binding, and raises
 * PropertyChanged after each property set so that bound views can refresh. Every setter stores the
 * new value only when it differs from the current one, but it raises the notification either way,
 * so assigning the same value still notifies listeners. All four setters share one private helper
 * that does the raising.
 */
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.AnchorTree
{
    public class Brand : INotifyPropertyChanged
    {
        #region Private Fields

        /// <summary>
        /// Backing fields, written only by the property setters, so each stored change is paired
        /// with a notification.
        /// </summary>
        private string _name;
        private int _value;
        private string _anchorFamilyName;
        private int _anchorFamilyId;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the name of the ListBox item.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                if (value != _name)
                {
                    _name = value;
                }
                // The notification is outside the if, so listeners hear about every assignment,
                // not only real changes.
                RaisePropertyChanged("Name");
            }
        }

        /// <summary>
        /// Gets the value of ListBox item.
        /// </summary>
        public int Value
        {
            get { return _value; }
            set
            {
                if (value != _value)
                {
                    _value = value;
                }
                RaisePropertyChanged("Value");
            }
        }

        /// <summary>
        /// Gets the name of the ListBox item.
        /// </summary>
        public string AnchorFamilyName
        {
            get { return _anchorFamilyName; }
            set
            {
                if (value != _anchorFamilyName)
                {
                    _anchorFamilyName = value;
                }
                RaisePropertyChanged("AnchorFamilyName");
            }
        }

        /// <summary>
        /// Gets the value of ListBox item.
        /// </summary>
        public int AnchorFamilyId
        {
            get { return _anchorFamilyId; }
            set
            {
                if (value != _anchorFamilyId)
                {
                    _anchorFamilyId = value;
                }
                RaisePropertyChanged("AnchorFamilyId");
            }
        }

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Raised by RaisePropertyChanged with the changed property's name. It stays null until a
        /// listener subscribes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Private Methods
        /// <summary>
        /// Fires PropertyChanged with the given name. The null check skips the call when nobody has
        /// subscribed, because invoking a null delegate would throw.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
