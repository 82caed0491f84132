/*
 * Holds one row of a design check for data binding: proof name, demand, capacity, utilization,
 * status and critical text. Each property raises PropertyChanged through one private helper. Each
 * value is set on its own, and nothing in this class derives utilization from demand and capacity.
 */
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    public class GraphDataDTO : INotifyPropertyChanged
    {
        /// <summary>
        /// The backing fields start at null or zero until they are set.
        /// </summary>
        private string _designProof;
        private double _demand;
        private double _capacity;
        private double _utilization;
        private string _status;
        private string _critical;

        public string DesignProof
        {
            get { return _designProof; }
            set
            {
                _designProof = value;
                RaisePropertyChanged("DesignProof");
            }
        }

        public double Demand
        {
            get { return _demand; }
            set
            {
                // The comparison only skips the store. PropertyChanged fires on every set, even
                // when the value is unchanged, and Capacity and Utilization behave the same way.
                if (value != _demand)
                {
                    _demand = value;
                }
                RaisePropertyChanged("Demand");
            }
        }

        public double Capacity
        {
            get { return _capacity; }
            set
            {
                if (value != _capacity)
                {
                    _capacity = value;
                }
                RaisePropertyChanged("Capacity");
            }
        }

        public double Utilization
        {
            get { return _utilization; }
            set
            {
                if (value != _utilization)
                {
                    _utilization = value;
                }
                RaisePropertyChanged("Utilization");
            }
        }

        public string Status
        {
            get { return _status; }
            set
            {
                _status = value;
                RaisePropertyChanged("Status");
            }
        }

        public string Critical
        {
            get { return _critical; }
            set
            {
                _critical = value;
                RaisePropertyChanged("Critical");
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// The ?. operator reads the handler once, so nothing happens when there are no
        /// subscribers. The name strings passed in must match the property names exactly, or bound
        /// views will not refresh.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
