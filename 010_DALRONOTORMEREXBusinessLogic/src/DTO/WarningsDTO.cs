/*
 * Holds one warning entry for binding: a number, a value string, a key and a list of error
 * parameter strings. Each setter stores its value and then raises PropertyChanged. The event
 * starts as an empty delegate, so raising needs no null check. The copy constructor assigns
 * through the setters and shares the source's list rather than duplicating it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    public class WarningsDTO : INotifyPropertyChanged
    {

        #region members
       

        /// <summary>
        /// May be null; nothing here creates a list.
        /// </summary>
        private List<string> _errorparamters;

        private int _number;
        public int Number
        {
            get
            {
                return _number;
            }
            set
            {
                if (value != _number)
                {
                    _number = value;
                }
                RaisePropertyChanged("Number");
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
        public WarningsDTO()
        {

        }

        public WarningsDTO(WarningsDTO source)
        {
            if (source == null)
            {
                // A null source throws before any property is touched.
                throw new ArgumentNullException("source");
            }

            // Shares the same List instance with the source, so adding to or clearing it through
            // either object changes both.
            Errorparamters = source.Errorparamters;
            Number = source.Number;
            Value = source.Value;
            Key = source.Key;
        }
        private void RaisePropertyChanged(string propertyName)
        {
            // Called directly because the event can never be null here.
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public List<string> Errorparamters
        {
            get
            {
                return _errorparamters;
            }
            set
            {
                // Reference comparison: a different list with the same strings still replaces the
                // field.
                if (value != _errorparamters)
                {
                    _errorparamters = value;

                }
                RaisePropertyChanged("Errorparamters");
            }
        }
    }
}
