/*
 * Carries one named hole condition with its text value, plus an image and image ID for display. It
 * raises PropertyChanged after each set so that bound views refresh. Nothing is validated; any
 * string, ID or array is stored as given.
 */
using System;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    public class HoleConditionDTO : INotifyPropertyChanged
    {
        public HoleConditionDTO()
        {

        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        private string _value;
        public string Value
        {
            get { return _value; }
            set
            {
                _value = value;
                RaisePropertyChanged("Value");
            }
        }

        private int _imageID;
        public int ImageID
        {
            get { return _imageID; }
            set
            {
                _imageID = value;
                RaisePropertyChanged("ImageID");
            }
        }

        private byte[] _image;
        public byte[] Image
        {
            get { return _image; }
            set
            {
                // The != test compares array references, not their contents. The event still fires
                // on every set, even when the same array is assigned again.
                if (value != _image)
                {
                    _image = value;
                }
                RaisePropertyChanged("Image");
            }
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// The field: target puts NonSerialized on the event's backing delegate, so subscribers are
        /// skipped when the object is serialized field by field.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
