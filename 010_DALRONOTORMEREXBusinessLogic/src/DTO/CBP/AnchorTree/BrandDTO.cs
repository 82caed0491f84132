/*
 * Carries a name, an integer value and an anchor family name and id, and announces each assignment
 * through PropertyChanged so a bound view can refresh.
 */
using System.ComponentModel;
using System.Data.SqlClient;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.AnchorTree
{
    public class BrandDTO : INotifyPropertyChanged
    {
        private string _name;
        public string Name
        {
            get { return _name; }
            // The event fires on every assignment, even when the new value equals the stored one
            // and the field is left as it was. The other three setters follow the same pattern.
            set
            {
                if (value != _name)
                {
                    _name = value;
                }
                RaisePropertyChanged("Name");
            }
        }
        private int _value;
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

        private string _anchorFamilyName;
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
        private int _anchorFamilyId;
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
        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string propertyName)
        {
            // With no subscribers the null-conditional call does nothing, so assigning before any
            // binding is attached does not throw.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
