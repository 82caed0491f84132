using System;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    /// <summary>
    /// Represents a class for a PatternType.
    /// </summary>
    public class PatternTypeDTO : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets <see cref="Name"/> property.
        /// </summary>
        private string _name;
        /// <summary>
        /// Get/Set <see cref="EngName"/> property.
        /// </summary>
        private string _engname;
        /// <summary>
        /// Gets or sets <see cref="Value"/> property.
        /// </summary>
        private int _value;
        /// <summary>
        /// Gets or sets <see cref="OriginalPatternType"/> property.
        /// </summary>
        private string _originalPatternType;
        /// <summary>
        /// Gets or sets <see cref="Image"/> property.
        /// </summary>
        private byte[] _image;
        /// <summary>
        /// Gets or sets <see cref="AnchorCount"/> property.
        /// </summary>
        private int _anchorCount;

        /// <summary>
        /// Gets or sets the Name property.
        /// </summary>
        public string Name
        {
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
        /// Gets or sets the OriginalPatternType property.
        /// </summary>
        public string OriginalPatternType
        {
            get
            {
                // A null field reads back as "None", so callers never see null here.
                if (_originalPatternType != null)
                    return _originalPatternType;
                return "None";
            }
            set
            {
                // Null is stored as "None", matching the getter; an empty string is kept as is.
                if (value != null)
                {
                    _originalPatternType = value;
                }
                else
                {
                    _originalPatternType = "None";
                }

                // Raised on every set, including when the value has not changed.
                RaisePropertyChanged("OriginalPatternType");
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
        /// Gets or sets the AnchorCount property.
        /// </summary>
        public int AnchorCount
        {
            get => _anchorCount;
            set
            {
                // The check only avoids a redundant store; the event is raised either way.
                if (value != _anchorCount)
                {
                    _anchorCount = value;
                }
                RaisePropertyChanged("AnchorCount");
            }
        }


        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Shared raise helper; PropertyChanged is checked for null before the call.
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
