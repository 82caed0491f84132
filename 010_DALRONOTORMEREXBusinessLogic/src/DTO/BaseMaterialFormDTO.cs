/*
 * Describes one base material form: name, integer value, ID, image bytes and four flute lengths,
 * all raising PropertyChanged when set. The first four setters skip writing an equal value but
 * notify anyway, while the flute setters write and notify unconditionally. The event starts with
 * an empty handler, so RaisePropertyChanged always has something to invoke.
 */
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.CustomAttributes;
using System;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    public class BaseMaterialFormDTO : INotifyPropertyChanged
    {
        private string _name;

        public string Name
        {
            get => _name;
            set
            {
                // Strings compare by content here, so an equal string is not rewritten, yet the
                // event still fires.
                if (value != _name)
                {
                    _name = value;
                }
                RaisePropertyChanged("Name");
            }
        }

        private int _value;

        public int Value
        {
            get => _value;
            set
            {
                if (value != _value)
                {
                    _value = value;
                }
                RaisePropertyChanged("Value");
            }
        }

        private int _id;

        public int ID
        {
            get => _id;
            set
            {
                if (value != _id)
                {
                    _id = value;
                }
                RaisePropertyChanged("ID");
            }
        }

        private byte[] _image;

        public byte[] Image
        {
            get => _image;
            set
            {
                // Arrays compare by reference, so an array with the same bytes in a different
                // instance still replaces the field.
                if (value != _image)
                {
                    _image = value;
                }
                RaisePropertyChanged("Image");
            }
        }

        public BaseMaterialFormDTO() : base()
        {
        }
        /// <summary>
        /// NonSerialized applies to the event's backing field so subscribers stay out of serialized
        /// data.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Flute values have no guard: each set writes and notifies, and all four start at 0 on a
        /// new instance.
        /// </summary>
        private double _fluteWidthUpper;
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double FluteWidthUpper { get => _fluteWidthUpper;
            set
            {
                _fluteWidthUpper = value;
                RaisePropertyChanged("FluteWidthUpper");
            }
        }

        private double _fluteWidthLower;
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double FluteWidthLower
        {
            get => _fluteWidthLower;
            set
            {
                _fluteWidthLower = value;
                RaisePropertyChanged("FluteWidthLower");
            }
        }

        private double _fluteDepth;
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double FluteDepth
        {
            get => _fluteDepth;
            set
            {
                _fluteDepth = value;
                RaisePropertyChanged("FluteDepth");
            }
        }

        private double _fluteSpan;
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double FluteSpan
        {
            get => _fluteSpan;
            set
            {
                _fluteSpan = value;
                RaisePropertyChanged("FluteSpan");
            }
        }
    }
}
