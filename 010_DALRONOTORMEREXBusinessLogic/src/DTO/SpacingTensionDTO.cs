/*
 * Holds one spacing option for binding, shaped like SpacingShearDTO: a name, an integer value and
 * image bytes. Each setter stores its value and then raises PropertyChanged with the property's
 * name on every assignment.
 */
using System;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    public class SpacingTensionDTO : INotifyPropertyChanged
    {

        #region members
        private string _name;
        private int _value;
        private byte[] _image;

        #endregion

        #region properties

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
                // Compares array references only. The event is raised after the check regardless
                // of its outcome.
                if (value != _image)
                {
                    _image = value;

                }
                RaisePropertyChanged("Image");
            }
        }

        #endregion

        #region constructor

        public SpacingTensionDTO()
        {
        }

        #endregion

        [field: NonSerializedAttribute()]
        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string propertyName)
        {
            // Keyed by literal name strings, which must track any property rename.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
