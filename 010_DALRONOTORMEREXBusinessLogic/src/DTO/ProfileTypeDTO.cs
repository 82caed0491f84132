/*
 * Holds a profile type for data binding: a name, a value, an image, a description and two further
 * name strings. Each setter stores its value and then raises PropertyChanged. The copy constructor
 * goes through those setters. At that point no handler can be attached yet, so the events it
 * raises go nowhere.
 */
using System;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    public class ProfileTypeDTO : INotifyPropertyChanged
    {

        #region members
        private string _name;
        private int _value;
        private byte[] _image;
        private string _description;
        private string _engname;
        private string _feaprofile;

        #endregion

        #region construcotr

        public ProfileTypeDTO()
        {
        }

        /// <summary>
        /// Image is copied by reference, so both objects hold the same byte array and a change to
        /// its bytes shows in both. A null source throws ArgumentNullException.
        /// </summary>
        public ProfileTypeDTO(ProfileTypeDTO source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            Name = source.Name;
            Value = source.Value;
            Image = source.Image;
            Description = source.Description;
            EngName = source.EngName;
            FEAProfileName = source.FEAProfileName;
        }

        #endregion

        #region Properites

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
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
                _value = value;
                RaisePropertyChanged("Value");
            }
        }
        public byte[] Image
        {
            get
            {
                return _image;
            }
            set
            {
                // Compares array references only, and raises the event even when the same array is
                // assigned again.
                if (value != _image)
                {
                    _image = value;

                }
                RaisePropertyChanged("Image");
            }
        }
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                // For strings, != compares contents, but the event is raised after the check
                // either way.
                if (value != _description)
                {
                    _description = value;

                }
                RaisePropertyChanged("Description");
            }
        }
        public string EngName
        {
            get
            {
                return _engname;
            }
            set
            {
                _engname = value;
                RaisePropertyChanged("EngName");
            }
        }
        /// <summary>
        /// Backed by _feaprofile; the raised name is the property name, not the field name.
        /// </summary>
        public string FEAProfileName
        {
            get
            {
                return _feaprofile;
            }
            set
            {
                _feaprofile = value;
                RaisePropertyChanged("FEAProfileName");
            }
        }

        #endregion

        [field: NonSerializedAttribute()]
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Null-conditional, so raising with no subscribers does nothing.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
