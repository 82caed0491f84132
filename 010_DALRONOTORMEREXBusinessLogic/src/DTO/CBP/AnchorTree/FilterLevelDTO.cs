/*
 * Pairs a display name with an integer level and reports changes to Value, but not to Name,
 * through INotifyPropertyChanged.
 */
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.AnchorTree
{
    public class FilterLevelDTO : INotifyPropertyChanged
    {
        private string _name;
        private int _value;
        public string Name
        {
            get { return _name; }
            // Assigning Name fires no event; only Value notifies listeners.
            set { _name = value; }
        }
        public int Value
        {
            get { return _value; }
            set
            {
                _value = value;
                // Fires unconditionally, so reassigning the current number still notifies bound
                // listeners.
                RaisePropertyChanged("Value");
            }
        }
        ///// <summary>
        ///// Occurs when a property value changes.
        ///// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        ///// <summary>
        ///// Called when [property changed].
        ///// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
