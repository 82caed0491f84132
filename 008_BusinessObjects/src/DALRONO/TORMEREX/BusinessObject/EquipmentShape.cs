/*
 * Describes an equipment shape: a name, an integer value, an image, an alternate name string and
 * four integer dimensions. The named properties notify listeners on every set, but Radius, Height,
 * Length and Width are plain auto-properties that raise nothing. Each dimension carries a Quantity
 * attribute of kind Length with To left at -1, which unit handling can read by reflection.
 * XmlSerializer skips the image, while binary serialization still includes it because _image is an
 * ordinary field.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using BusinessObjects;

namespace DALRONO.TORMEREX.BusinessObject
{
    [Serializable]
    public class EquipmentShape : INotifyPropertyChanged
    {
        private string _name;

        private int _value;

        private byte[] _image;

        private string _engname;

        public string Name
        {
            get { return _name; }
            set
            {
                if (value != _name)
                {
                    _name = value;
                }
                RaisePropertyChanged("Name");
            }
        }

        public int Value
        {
            get 
            {
                return _value;
            } 
            set
            {
                if (value != _value)
                {
                    _value = value;
                }
                RaisePropertyChanged("Value");
            }
        }

        /// <summary>
        /// Binding to this property sees no update when it changes, because an auto-property never
        /// raises PropertyChanged.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public int Radius { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Length)]
        public int Height { get; set; }
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public int Length { get; set; }
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public int Width { get; set; }

        /// <summary>
        /// Only XML serialization ignores this; the Serializable attribute still carries the byte
        /// array in binary form.
        /// </summary>
        [XmlIgnore]
        public byte[] Image
        {
            get
            {
                return _image;
            }
            set
            {
                // Arrays are compared by reference, so a new array with the same bytes still
                // replaces the old one. The event fires either way.
                if(value != _image)
                {
                     _image = value;
                }
                RaisePropertyChanged("Image");
            }
        }

        public string EngName
        {
            get { return _engname; }
            set
            {
                if (value != _engname)
                {
                    _engname = value;
                }
                RaisePropertyChanged("EngName");
            }
        }
        [field: NonSerializedAttribute()]
        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
