/*
 * Holds one warning line for a report: an ID, a value string and a key. Each setter stores its
 * value and then raises PropertyChanged. Because the event starts as an empty delegate, raising it
 * always has at least one handler to call.
 */
using System;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    public class WarningsforReportDTO : INotifyPropertyChanged
    {
        #region members

        private int _id;
        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                // The ID is only assigned when it differs, but the event is raised in both cases.
                if (value != _id)
                {
                    _id = value;

                }
                RaisePropertyChanged("Id");
            }
        }

        private string _value;
        public string Value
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

        private string _key;
        public string Key
        {
            get
            {
                return _key;
            }
            set
            {
                if (value != _key)
                {
                    _key = value;

                }
                RaisePropertyChanged("Key");
            }
        }
        #endregion
        [field: NonSerializedAttribute()]
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        private void RaisePropertyChanged(string propertyName)
        {
            // Invoked without a null check, which relies on the empty delegate assigned above.
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public WarningsforReportDTO()
        {
        }
    }
}
