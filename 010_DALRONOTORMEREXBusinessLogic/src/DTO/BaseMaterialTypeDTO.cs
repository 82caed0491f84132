/*
 * Holds one base material option for data binding: a name, an integer value, an image and its ID,
 * plus a strength range. Each setter stores its value and then raises PropertyChanged with the
 * property's name. The two strength properties do not simply return a stored value. Every read
 * recomputes the bound from Globals.Default, picking a fixed number by the current design unit
 * (and, for the minimum, by the design type), writes it into the backing field and then returns
 * it.
 */
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.CustomAttributes;
using System;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    public class BaseMaterialTypeDTO : INotifyPropertyChanged
    {
        #region members
        private string _name;
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                if (value != _name)
                {
                    _name = value;

                }
                // Raised after every assignment, even one with the same value, so listeners get
                // one event per set rather than one per change.
                RaisePropertyChanged("Name");
            }
        }

        private int _value;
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
        private double _strengthMinimum;
        [Quantity(QuantityAttribute.QuantityType.Stress, (int)Enumerations.Derivitive.Pressure)]
        public double StrengthMinimum
        {
            get
            {
                // Four outcomes: imperial and professional gives 3000.0, imperial otherwise
                // 2500.0, non-imperial and professional 20.68, non-imperial otherwise 17.24. For
                // example, with ToCurrentDesignUnit at IMPERIAL and DesignType at anything but
                // PROFESSIONAL, a read returns 2500.0. Any unit value other than IMPERIAL takes
                // the second branch.
                if (Globals.Default.ToCurrentDesignUnit == (int)Enumerations.DesignUnit.IMPERIAL)
                {
                    if (Globals.Default.DesignType == (int)Enumerations.DesignType.PROFESSIONAL)
                    {
                        _strengthMinimum = 3000.0; /* PSI */
                    }
                    else
                    {
                        _strengthMinimum = 2500.0; /* PSI */
                    }
                }
                else
                {
                    if (Globals.Default.DesignType == (int)Enumerations.DesignType.PROFESSIONAL)
                    {
                        _strengthMinimum = 20.68; /* mPa */
                    }
                    else
                    {
                        _strengthMinimum = 17.24; /* mPa */
                    }
                }
                return _strengthMinimum;
            }
            set
            {

                if (value != _strengthMinimum)
                {
                    {
                        if (Globals.Default.ToCurrentDesignUnit == (int)Enumerations.DesignUnit.IMPERIAL)
                        {
                            if (Globals.Default.DesignType == (int)Enumerations.DesignType.PROFESSIONAL)
                            {
                                _strengthMinimum = 3000.0; /* PSI */
                            }
                            else
                            {
                                _strengthMinimum = 2500.0; /* PSI */
                            }
                        }
                        else
                        {
                            if (Globals.Default.DesignType == (int)Enumerations.DesignType.PROFESSIONAL)
                            {
                                _strengthMinimum = 20.68; /* mPa */
                            }
                            else
                            {
                                _strengthMinimum = 17.24; /* mPa */
                            }
                        }
                    }

                }
                RaisePropertyChanged("StrengthMinimum");
            }
        }

        private double _strengthMaximum;
        [Quantity(QuantityAttribute.QuantityType.Stress, (int)Enumerations.Derivitive.Pressure)]
        public double StrengthMaximum
        {
            get
            {
                // Only the unit decides the maximum: IMPERIAL gives 10000.00 and any other unit
                // 68.95. The design type plays no part here.
                if (Globals.Default.ToCurrentDesignUnit == (int)Enumerations.DesignUnit.IMPERIAL)
                {
                    _strengthMaximum = 10000.00; /* PSI */
                }
                else
                {
                    _strengthMaximum = 68.95; /* mPa */
                }
                return _strengthMaximum;
            }
            set
            {

                if (value != _strengthMaximum)
                {
                    {
                        if (Globals.Default.ToCurrentDesignUnit == (int)Enumerations.DesignUnit.IMPERIAL)
                        {
                            _strengthMaximum = 10000.00; /* PSI */
                        }
                        else
                        {
                            _strengthMaximum = 68.95; /* mPa */
                        }
                    }

                }
                RaisePropertyChanged("StrengthMaximum");
            }
        }

        private int _imageID;

        public int ImageID
        {
            get
            {
                return _imageID;
            }
            set
            {
                // No equality check, so the event fires on every assignment.
                _imageID = value;
                RaisePropertyChanged("ImageID");
            }
        }

        private byte[] _image;

        public byte[] Image
        {
            get
            {
                return _image;
            }
            set
            {
                // For byte[], != compares references, so a new array holding identical bytes still
                // counts as different. The event is raised whether or not the field changed.
                if (value != _image)
                {
                    _image = value;

                }
                RaisePropertyChanged("Image");
            }
        }
        #endregion
        [field: NonSerializedAttribute()]
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        public BaseMaterialTypeDTO()
        {

        }
        /// <summary>
        /// Names arrive as literal strings. Renaming a property without changing its string leaves
        /// listeners keyed to the old name.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
