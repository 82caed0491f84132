/*
 * Describes one equipment shape option: display names, an integer value, image bytes and four
 * integer dimensions. Name, EngName, Value and Image raise PropertyChanged when set, so bound
 * views can refresh. The dimension auto-properties raise nothing.
 */
using BusinessObjects;
using System.ComponentModel;
using System;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.BaseMountedEquipment
{
    public class EquipmentShapeDTO : INotifyPropertyChanged
    {
        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                if (value != _name)
                {
                    _name = value;
                }
                // The notification sits outside the if, so it fires on every set, even when the
                // value is unchanged.
                RaisePropertyChanged("Name");
            }
        }
        private string _engname;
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

        private int _value;
        public int Value
        {
            get { return _value; }
            set
            {
                if (value != _value)
                {
                    _value = value;
                }
                RaisePropertyChanged("Value");
            }
        }
        private byte[] _image;
        public byte[] Image
        {
            get { return _image; }
            set
            {
                // Arrays compare by reference, so a new array with identical bytes still counts as
                // a change.
                if (value != _image)
                {
                    _image = value;
                }
                RaisePropertyChanged("Image");
            }
        }
        /// <summary>
        /// These auto-properties are tagged as length quantities, and assigning them sends no
        /// change notification.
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
        /// The attribute targets the event's backing field, so subscribed handlers are skipped by
        /// serializers that honor NonSerialized.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string propertyName)
        {
            // With no subscribers, the null-conditional call does nothing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
