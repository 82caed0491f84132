/*
 * Holds a name, an integer value and two cover lengths; each setter stores its value and raises
 * PropertyChanged unconditionally, even for an unchanged value. The event has no initializer, so
 * it stays null until someone subscribes, and the null-conditional invoke then raises nothing.
 */
using DALRONO.TORMEREX.Shared.CustomAttributes;
using System;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    public class BaseConditionDTO : INotifyPropertyChanged
    {
        private string _name;

        public string Name
        {
            get => _name;
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        private int _value;

        public int Value
        {
            get => _value;
            set
            {
                _value = value;
                RaisePropertyChanged("Value");
            }
        }
        /// <summary>
        /// Both cover values start at 0 on a new instance and carry the Length quantity attribute.
        /// </summary>
        private double _coverBase;
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double CoverBase
        {
            get => _coverBase;
            set
            {
                _coverBase = value;
                RaisePropertyChanged("CoverBase");
            }
        }

        private double _coverEdge;
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double CoverEdge
        {
            get => _coverEdge;
            set
            {
                _coverEdge = value;
                RaisePropertyChanged("CoverEdge");
            }
        }

        public BaseConditionDTO() : base()
        {
        }
        /// <summary>
        /// NonSerialized targets the event's backing field, keeping subscribers out of serialized
        /// data.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
