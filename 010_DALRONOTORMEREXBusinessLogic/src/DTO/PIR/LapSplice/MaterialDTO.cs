/*
 * Represents one base material option. It holds the name, integer value, English name and image id
 * grouped for combobox display, plus an image and the strength range for the chosen material. Each
 * setter raises PropertyChanged with its property name after storing, including when the new value
 * equals the old one. The two strength limits are tagged as pressure quantities.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using DALRONO.TORMEREX.Shared.CustomAttributes;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.PIR.LapSplice
{
    public class MaterialDTO : INotifyPropertyChanged
    {
        #region Properties

        #region Properties for Combobox

        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                this.RaisePropertyChanged("Name");
            }
        }

        /// <summary>
        /// Integer key, unlike DrillBitTypeDTO whose Value is a string and LocationFactorDTO whose
        /// Value is a nullable double.
        /// </summary>
        private int _value;
        public int Value
        {
            get { return _value; }
            set
            {
                _value = value;
                this.RaisePropertyChanged("Value");
            }
        }

        private string _engname;
        public string EngName
        {
            get { return _engname; }
            set
            {
                _engname = value;
                this.RaisePropertyChanged("EngName");
            }
        }

        private int _imageID;
        public int ImageID
        {
            get { return _imageID; }
            set
            {
                _imageID = value;
                this.RaisePropertyChanged("ImageID");
            }
        }
        #endregion

        #region More properties for the selected material view
        private byte[] _image;
        public byte[] Image
        {
            get { return this._image; }
            set
            {
                // Byte arrays compare by reference, so a new array with identical content still
                // replaces the field.
                if (value != _image)
                {
                    this._image = value;
                }
                this.RaisePropertyChanged("Image");
            }
        }

        private double _strengthMinimun;
        /// <summary>
        /// Strength limits are tagged as Pressure for unit conversion, like MaterialYield in
        /// InsertMaterialDTO.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Pressure)]
        public double StrengthMinimun
        {
            get { return this._strengthMinimun; }
            set
            {
                // No check keeps StrengthMinimun at or below StrengthMaximum. Either can be set to
                // any double, and the event is raised whether or not it changed.
                if (value != _strengthMinimun)
                {
                    this._strengthMinimun = value;
                }
                this.RaisePropertyChanged("StrengthMinimun");
            }
        }

        private double _strengthMaximum;
        [Quantity(QuantityAttribute.QuantityType.Pressure)]
        public double StrengthMaximum
        {
            get { return this._strengthMaximum; }
            set
            {
                if (value != _strengthMaximum)
                {
                    this._strengthMaximum = value;
                }
                this.RaisePropertyChanged("StrengthMaximum");
            }
        }
        #endregion


        #endregion

        #region [Constructors]

        public MaterialDTO()
        {
        }

        #endregion

        #region "INotifyPropertyChanged Implementation"

        /// <summary>
        /// The event's backing field is excluded from binary serialization, so handlers are not
        /// saved with the object.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Invokes nothing when no handler is attached.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
