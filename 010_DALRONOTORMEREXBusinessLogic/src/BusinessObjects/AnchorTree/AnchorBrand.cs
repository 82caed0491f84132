/*
 * Holds one brand node of an anchor selection tree: a display Name, an integer Value, the name and
 * id of an anchor family, and lists of AnchorFamily and AnchorSize children. Each setter stores
 * the value and then raises PropertyChanged with the property's name, so a bound view refreshes
 * after any assignment. The event is raised even when the assigned value equals the stored one, so
 * listeners can see repeated notifications for the same value. The lists are held by reference:
 * adding to or removing from them raises nothing, and only replacing a whole list is reported.
 */
using System.Collections.Generic;
using System.ComponentModel;


namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree
{
    public class AnchorBrand : INotifyPropertyChanged
    {
        #region Field

        private string _name;
        private int _value;
        private string _anchorFamilyName;
        /// <summary>
        /// The family name and id are stored apart from the AnchorFamilies list, and nothing in
        /// this class keeps the two in step.
        /// </summary>
        private int _anchorFamilyId;
        private List<AnchorFamily> _anchorFamilies;
        private List<AnchorSize> _anchorSize;

        #endregion

        #region Properties
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                if (value != _name)
                {
                    _name = value;
                }
                RaisePropertyChanged("Name");
            }
        }
        public int Value
        {
            get
            {
                return _value;
            }
            set
            {
                if (value != _value)
                {
                    _value = value;
                }
                RaisePropertyChanged("Value");
            }
        }
        public string AnchorFamilyName
        {
            get
            {
                return _anchorFamilyName;
            }
            set
            {
                if (value != _anchorFamilyName)
                {
                    _anchorFamilyName = value;
                }
                RaisePropertyChanged("AnchorFamilyName");
            }
        }
        public int AnchorFamilyId
        {
            get
            {
                return _anchorFamilyId;
            }
            set
            {
                if (value != _anchorFamilyId)
                {
                    _anchorFamilyId = value;
                }
                RaisePropertyChanged("AnchorFamilyId");
            }
        }
        public List<AnchorFamily> AnchorFamilies
        {
            get
            {
                return _anchorFamilies;
            }
            set
            {
                if (value != _anchorFamilies)
                {
                    _anchorFamilies = value;
                }
                RaisePropertyChanged("AnchorFamilies");
            }
        }
        public List<AnchorSize> AnchorSize
        {
            get
            {
                return _anchorSize;
            }
            set
            {
                if (value != _anchorSize)
                {
                    _anchorSize = value;
                }
                RaisePropertyChanged("AnchorSize");
            }
        }

        #endregion

        #region Events
        /// <summary>
        /// The attribute targets the event's backing delegate field, so serializing a brand leaves
        /// out its subscribers.
        /// </summary>
        [field: System.NonSerialized()]
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Methods
        /// <summary>
        /// The null-conditional call makes raising with no subscribers a no-op. The name passed
        /// must match the property name exactly, or listeners filtering by name will not react.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
