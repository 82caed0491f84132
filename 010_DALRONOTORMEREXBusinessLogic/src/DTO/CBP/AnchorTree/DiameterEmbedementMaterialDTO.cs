/*
 * Describes one diameter, embedment and material entry as a selectable, expandable node, and
 * announces every property change through INotifyPropertyChanged. Setting IsSelected also flips
 * IsGroupExpanded, so one assignment raises IsSelected first and then IsGroupExpanded.
 */
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.AnchorTree
{
    public class DiameterEmbedementMaterialDTO : INotifyPropertyChanged
    {
        private string _diameter;
        private double _embedement;
        private string _material;

        private bool _isGroupExpanded;

        private bool _isSelected;

        public string Diameter
        {
            get { return _diameter; }
            set
            {
                // The comparison only guards the store; the event below still fires when the value
                // is unchanged.
                if (value != _diameter)
                {
                    _diameter = value;

                }
                RaisePropertyChanged("Diameter");
            }
        }
        public double Embedement
        {
            get { return _embedement; }
            set
            {
                // Uses exact double equality, so 2.0 and 2.0000001 count as different values.
                if (value != _embedement)
                {
                    _embedement = value;

                }
                RaisePropertyChanged("Embedement");
            }
        }
        public string Material
        {
            get { return _material; }
            set
            {
                _material = value;
                RaisePropertyChanged("Material");
            }
        }
        public bool IsGroupExpanded
        {
            get { return _isGroupExpanded; }
            set
            {
                _isGroupExpanded = value;
                RaisePropertyChanged("IsGroupExpanded");
            }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                RaisePropertyChanged("IsSelected");
                // Toggles rather than copies. Setting true twice expands and then collapses, and
                // setting false on an expanded node collapses it.
                IsGroupExpanded = !IsGroupExpanded;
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
