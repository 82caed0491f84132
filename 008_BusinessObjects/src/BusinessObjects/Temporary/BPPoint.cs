/*
 * Holds a plate point as X and Y doubles and notifies listeners whenever either is assigned.
 * Unlike AncLoc, the class is not marked Serializable, and its setters store the value without
 * first comparing it.
 */
using System.ComponentModel;

namespace BusinessObjects.Temporary
{
    public class BPPoint : INotifyPropertyChanged
    {
        private double _pointx;
        private double _pointy;

        public double PointX
        {
            get
            {
                return _pointx;
            }

            set
            {
                // The value is stored and announced on every set, so assigning the current value
                // still raises PropertyChanged.
                _pointx = value;
                RaisePropertyChanged("PointX");
            }
        }
        public double PointY
        {
            get
            {
                return _pointy;
            }

            set
            {
                _pointy = value;
                RaisePropertyChanged("PointY");
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
