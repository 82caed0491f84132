/*
 * Holds a named integer option and reports changes to Value, but not to Name, through
 * INotifyPropertyChanged.
 */
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.AnchorTree
{
    public class ContextMenuOptionDTO : INotifyPropertyChanged
    {
        private string _name;
        private int _value;
        public string Name
        {
            get { return _name; }
            // Name raises no PropertyChanged, so a binding reads it once and does not see later
            // assignments.
            set { _name = value; }
        }
        public int Value
        {
            get { return _value; }
            set
            {
                _value = value;
                // Raised on every assignment, even when the new value equals the old one.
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
