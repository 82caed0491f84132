using DALRONO.TORMEREX.Shared.CustomAttributes;
using System;
using System.ComponentModel;


namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    /// <summary>
    /// Represents a class for a PlateShape.
    /// </summary>
    public class PlateShapeDTO : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets <see cref="Name"/> property.
        /// </summary>
        private string _name;
        /// <summary>
        /// Gets or sets <see cref="EngName"/> property.
        /// </summary>
        private string _engname;
        /// <summary>
        /// Gets or sets <see cref="Value"/> property.
        /// </summary>
        private int _value;
        /// <summary>
        /// Gets or sets <see cref="Image"/> property.
        /// </summary>
        private byte[] _image;
        /// <summary>
        /// Gets or sets <see cref="OriginalPlateShape"/> property.
        /// </summary>
        private string _originalPlateShape;
        /// <summary>
        /// Gets or sets the <see cref="DefaultSize"/> property.
        /// </summary>
        private double _defaultSize;
        /// <summary>
        /// Gets or sets the <see cref="Length"/> property.
        /// </summary>
        private double _length;
        /// <summary>
        /// Gets or sets the <see cref="Width"/> property.
        /// </summary>
        private double _width;
        /// <summary>
        /// Gets or sets the <see cref="Radius"/> property.
        /// </summary>
        private double _radius;

        /// <summary>
        /// Gets or sets the Name property.
        /// </summary>
        public string Name
        {
            // Notifies on every set regardless of whether the value changed.
            get => _name;
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        /// <summary>
        /// Gets or sets the EngName property.
        /// </summary>
        public string EngName
        {
            get => _engname;
            set
            {
                _engname = value;
                RaisePropertyChanged("EngName");
            }
        }

        /// <summary>
        /// Gets or sets the Value property.
        /// </summary>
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
        /// Gets or sets the Image property.
        /// </summary>
        public byte[] Image
        {
            get => _image;
            set
            {
                if (value != _image)
                {
                    _image = value;
                }
                RaisePropertyChanged("Image");
            }
        }

        /// <summary>
        /// Gets or sets the OriginalPlateShape property.
        /// </summary>
        public string OriginalPlateShape
        {
            get
            {
                // The getter reports "None" for a null field, so a bound view never sees null.
                if (_originalPlateShape != null)
                    return _originalPlateShape;
                return "None";
            }
            set
            {
                // Null is normalised to "None"; any other value, including an empty string, is
                // stored unchanged.
                if (value != null)
                {
                    _originalPlateShape = value;
                }
                else
                {
                    _originalPlateShape = "None";
                }

                // Raised after every assignment, changed or not.
                RaisePropertyChanged("OriginalPlateShape");
            }
        }

        /// <summary>
        /// Gets or sets the DefaultSize property.
        /// </summary>
        [Quantity(Shared.CustomAttributes.QuantityAttribute.QuantityType.Length, -1)]
        public double DefaultSize
        {
            get => _defaultSize;
            set
            {
                // The comparison only skips a redundant store; the event is still raised.
                if (value != _defaultSize)
                {
                    _defaultSize = value;
                }
                RaisePropertyChanged("DefaultSize");
            }
        }

        /// <summary>
        /// Gets or sets the Length property.
        /// </summary>
        [Quantity(Shared.CustomAttributes.QuantityAttribute.QuantityType.Length, -1)]
        public double Length
        {
            get => _length;
            set
            {
                // No check that length, width or radius are positive or agree with the shape.
                _length = value;
                RaisePropertyChanged("Length");
            }
        }

        /// <summary>
        /// Gets or sets the Width property.
        /// </summary>
        [Quantity(Shared.CustomAttributes.QuantityAttribute.QuantityType.Length, -1)]
        public double Width
        {
            get => _width;
            set
            {
                _width = value;
                RaisePropertyChanged("Width");
            }
        }

        /// <summary>
        /// Gets or sets the Radius property.
        /// </summary>
        [Quantity(Shared.CustomAttributes.QuantityAttribute.QuantityType.Length, -1)]
        public double Radius
        {
            get => _radius;
            set
            {
                _radius = value;
                RaisePropertyChanged("Radius");
            }
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Shared raise helper; only raises when a subscriber is attached.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
