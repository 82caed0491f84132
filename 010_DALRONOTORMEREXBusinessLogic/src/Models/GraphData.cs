/*
 * Holds one row of design-check results for display: the proof name, demand, capacity,
 * utilization, status and critical text. Every setter stores the value and raises PropertyChanged
 * with a hard-coded name, even when the value is unchanged.
 */
using System;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    /// <summary>
    /// Represents data for a graph, containing information about design proofs, demand, capacity, utilization, status, and critical conditions.
    /// </summary>
    [Serializable]
    public class GraphData : INotifyPropertyChanged
    {
        private string _designProof;
        private double _demand;
        private double _capacity;
        /// <summary>
        /// Stored as given; nothing here derives it from demand and capacity.
        /// </summary>
        private double _utilization;
        private string _status;
        private string _critical;

        public string DesignProof
        {
            get { return _designProof; }
            set 
            {
                _designProof = value;
                // The literal must match the property name, or bindings will not update.
                RaisePropertyChanged("DesignProof");
            }
        }

        public double Demand
        {
            get { return _demand; }
            set
            {
                _demand = value;

                RaisePropertyChanged("Demand");
            }
        }

        public double Capacity
        {
            get { return _capacity; }
            set
            {
                _capacity = value;

                RaisePropertyChanged("Capacity");
            }
        }

        public double Utilization
        {
            get { return _utilization; }
            set
            {
                _utilization = value;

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
        /// <summary>
        /// Null until something subscribes; the null-conditional invoke in RaisePropertyChanged
        /// covers that case.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

    }
}
