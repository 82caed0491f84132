/*
 * Holds a temperature range for binding: short-term and long-term names with their values, an
 * overall name and an ID. Each setter stores its value and then raises PropertyChanged with the
 * property's name. Constructing an instance also fetches an IInstallationsRepository from
 * ServiceLocator into a static field. So creating one depends on the locator being able to supply
 * that service.
 */
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Shared.CustomAttributes;
using System;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    public class TemperatureRangeDTO : INotifyPropertyChanged
    {

        #region members
        private string _shortTermName;
        private double _shortTermValue;
        private string _longTermName;
        private double _longTermValue;
        private string _name;
        private int _id;
        /// <summary>
        /// Static, so every instance shares one field, and each construction overwrites it with
        /// whatever the locator returns at that moment.
        /// </summary>
        private static IInstallationsRepository _installationsRepository;

        #endregion

        #region properties

        public string ShortTermName
        {
            get
            {
                return _shortTermName;
            }
            set
            {
                _shortTermName = value;
                RaisePropertyChanged("ShortTermName");
            }
        }
        /// <summary>
        /// Marked as a Temperature quantity with -1 as the second argument, like LongTermValue.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Temperature, -1)]
        public double ShortTermValue
        {
            get
            {
                return _shortTermValue;
            }
            set
            {
                _shortTermValue = value;
                RaisePropertyChanged("ShortTermValue");
            }
        }

        public string LongTermName
        {
            get
            {
                return _longTermName;
            }
            set
            {
                _longTermName = value;
                RaisePropertyChanged("LongTermName");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Temperature, -1)]
        public double LongTermValue
        {
            get
            {
                return _longTermValue;
            }
            set
            {
                _longTermValue = value;
                RaisePropertyChanged("LongTermValue");
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                // != compares string contents, but the event fires after the check regardless.
                if (value != _name)
                {
                    _name = value;

                }
                RaisePropertyChanged("Name");
            }
        }

        public int ID
        {
            get
            {
                return _id;
            }
            set
            {
                // Only assigns on a difference, yet the event is raised for an unchanged ID too.
                if (value != _id)
                {
                    _id = value;

                }
                RaisePropertyChanged("ID");
            }
        }
        #endregion

        #region constructor

        public TemperatureRangeDTO()
        {
            // Runs on every construction, including a parameterless one made by a deserializer.
            _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
        }

        #endregion

        [field: NonSerializedAttribute()]
        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
