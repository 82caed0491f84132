/*
 * Holds boolean results, each with a matching tooltip text, for a set of named checks (CA1 to CA4,
 * SAMin, HA, DesignValid), plus a Clearances flag that has no tooltip. These values are shown
 * through data binding. Each setter stores its value and raises PropertyChanged with a hard-coded
 * property name, even when the value is unchanged. The class only stores values and computes none
 * of them.
 */
using BusinessObjects.Messages.ErrorMessage;
using System.ComponentModel;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    /// <summary>
    /// Holds pass flags and tooltip texts for the edge and spacing checks; it implements
    /// INotifyPropertyChanged, so bindings see its events.
    /// </summary>
    public class EdgeSpacingValidationModel : INotifyPropertyChanged
    {
        public EdgeSpacingValidationModel()
        {

        }

        /// <summary>
        /// The empty delegate keeps the event field non-null, so RaisePropertyChanged can invoke it
        /// without a null check.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        /// <summary>
        /// Plain auto-property, so changing it raises no PropertyChanged event.
        /// </summary>
        public RandomErrorMessage errorMessage { get; set; }

        private bool _cA1;
        public bool CA1
        {
            get { return _cA1; }
            set
            {
                // Every assignment notifies, even with an unchanged value, so bindings refresh
                // each time a flag is set.
                _cA1 = value;

                // The name is a string literal; renaming the property without changing this text
                // stops bindings from seeing its updates.
                RaisePropertyChanged("CA1");
            }
        }

        private string _cA1Tooltip;
        public string CA1Tooltip
        {
            get { return _cA1Tooltip; }
            set
            {
                _cA1Tooltip = value;

                RaisePropertyChanged("CA1Tooltip");
            }
        }

        /// <summary>
        /// CA2 starts as true, while the other flags start as false.
        /// </summary>
        private bool _cA2 = true;
        public bool CA2
        {
            get { return _cA2; }
            set
            {
                _cA2 = value;

                RaisePropertyChanged("CA2");
            }
        }

        private string _cA2Tooltip;
        public string CA2Tooltip
        {
            get { return _cA2Tooltip; }
            set
            {
                _cA2Tooltip = value;

                RaisePropertyChanged("CA2Tooltip");
            }
        }

        private bool _cA3;
        public bool CA3
        {
            get { return _cA3; }
            set
            {
                _cA3 = value;

                RaisePropertyChanged("CA3");
            }
        }

        private string _cA3Tooltip;
        public string CA3Tooltip
        {
            get { return _cA3Tooltip; }
            set
            {
                _cA3Tooltip = value;

                RaisePropertyChanged("CA3Tooltip");
            }
        }

        private bool _cA4;
        public bool CA4
        {
            get { return _cA4; }
            set
            {
                _cA4 = value;

                RaisePropertyChanged("CA4");
            }
        }

        private string _cA4Tooltip;
        public string CA4Tooltip
        {
            get { return _cA4Tooltip; }
            set
            {
                _cA4Tooltip = value;

                RaisePropertyChanged("CA4Tooltip");
            }
        }

        private bool _sAMin;
        public bool SAMin
        {
            get { return _sAMin; }
            set
            {
                _sAMin = value;

                RaisePropertyChanged("SAMin");
            }
        }

        private string _sAMinTooltip;
        public string SAMinTooltip
        {
            get { return _sAMinTooltip; }
            set
            {
                _sAMinTooltip = value;

                RaisePropertyChanged("SAMinTooltip");
            }
        }

        private bool _hA;
        public bool HA
        {
            get { return _hA; }
            set
            {
                _hA = value;

                RaisePropertyChanged("HA");
            }
        }

        private string _hATooltip;
        public string HATooltip
        {
            get { return _hATooltip; }
            set
            {
                _hATooltip = value;

                RaisePropertyChanged("HATooltip");
            }
        }
        /// <summary>
        /// Unlike the other checks, Clearances has no tooltip property.
        /// </summary>
        private bool _clearances;
        public bool Clearances
        {
            get { return _clearances; }
            set
            {
                _clearances = value;

                RaisePropertyChanged("Clearances");
            }
        }

        private bool _designValid;
        public bool DesignValid
        {
            get { return _designValid; }
            set
            {
                _designValid = value;

                RaisePropertyChanged("DesignValid");
            }
        }

        private string _designValidTooltip;
        public string DesignValidTooltip
        {
            get { return _designValidTooltip; }
            set
            {
                _designValidTooltip = value;

                RaisePropertyChanged("DesignValidTooltip");
            }
        }

        /// <summary>
        /// Invokes the event directly and relies on the delegate initializer above; without that
        /// initializer, a model with no subscribers would throw NullReferenceException here.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            
            PropertyChanged(this, new PropertyChangedEventArgs (propertyName));
        }
    }
}
