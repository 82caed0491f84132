/*
 * Carries one profile member record for data binding: a name, a value, a family ID, an image,
 * separate imperial and metric member names, and two parallel sets of section dimensions, one
 * plain-named and one with an M suffix. Every setter stores its value and then raises
 * PropertyChanged with the property's name. Only the Image setter checks equality first, and it
 * still raises in both cases. No property reads or converts another, so the two dimension sets
 * stay independent of each other. Each dimension carries a Quantity Length attribute with -1 as
 * its second argument.
 */
using DALRONO.TORMEREX.Shared.CustomAttributes;
using System;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    public class ProfileMemberDTO : INotifyPropertyChanged
    {

        #region members
        private string _name;
        private int _value;
        private byte[] _image;
        private int _profileFamilyID;
        private string _memberNameImperial;
        private string _memberNameMetric;
        private double _height;
        private double _width;
        private double _thicknessWeb;
        private double _thicknessFlange;
        private double _k;
        private double _k1;
        /// <summary>
        /// These three are nullable and start as null, so an unset diameter or wall reads as null.
        /// Their M counterparts below are plain doubles and read 0 when unset.
        /// </summary>
        private double? _diameterOutside;
        private double? _diameterInside;
        private double? _thicknessWall;
        /// <summary>
        /// The M-suffixed fields mirror the plain ones one for one, with _yM pairing with _y.
        /// </summary>
        private double _heightM;
        private double _widthM;
        private double _thicknessWebM;
        private double _thicknessFlangeM;
        private double _kM;
        private double _k1M;
        private double _diameterOutsideM;
        private double _diameterInsideM;
        private double _thicknessWallM;
        private double _y;
        private double _yM;
        #endregion

        #region properties

        /// <summary>
        /// Like every setter in this class, this raises PropertyChanged on each assignment,
        /// including an unchanged value.
        /// </summary>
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
                // A reference comparison: a different array with the same bytes still replaces the
                // field. The event is raised whether it does or not.
                if (value != _image)
                {
                    _image = value;

                }
                RaisePropertyChanged("Image");
            }
        }

        public int ProfileFamilyID
        {
            get
            {
                return _profileFamilyID;
            }
            set
            {
                // Stored as given; nothing here checks it against any family.
                _profileFamilyID = value;
                RaisePropertyChanged("ProfileFamilyID");
            }
        }

        /// <summary>
        /// The imperial and metric names are separate fields, and setting one leaves the other
        /// untouched.
        /// </summary>
        public string MemberNameImperial
        {
            get
            {
                return _memberNameImperial;
            }
            set
            {
                _memberNameImperial = value;
                RaisePropertyChanged("MemberNameImperial");
            }
        }

        public string MemberNameMetric
        {
            get
            {
                return _memberNameMetric;
            }
            set
            {
                _memberNameMetric = value;
                RaisePropertyChanged("MemberNameMetric");
            }
        }

        /// <summary>
        /// The same Quantity(Length, -1) attribute is applied to every dimension property in this
        /// class.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double Height
        {
            get
            {
                return _height;
            }
            set
            {
                _height = value;
                RaisePropertyChanged("Height");
            }
        }

        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double Width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
                RaisePropertyChanged("Width");
            }
        }

        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double ThicknessWeb
        {
            get
            {
                return _thicknessWeb;
            }
            set
            {
                _thicknessWeb = value;
                RaisePropertyChanged("ThicknessWeb");
            }
        }

        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double ThicknessFlange
        {
            get
            {
                return _thicknessFlange;
            }
            set
            {
                _thicknessFlange = value;
                RaisePropertyChanged("ThicknessFlange");
            }
        }

        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double K
        {
            get
            {
                return _k;
            }
            set
            {
                _k = value;
                RaisePropertyChanged("K");
            }
        }

        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double K1
        {
            get
            {
                return _k1;
            }
            set
            {
                _k1 = value;
                RaisePropertyChanged("K1");
            }
        }
        /// <summary>
        /// Being double?, it accepts null, which raises the event like any other value; a reader
        /// then gets null, not 0.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double? DiameterOutside
        {
            get
            {
                return _diameterOutside;
            }
            set
            {
                _diameterOutside = value;
                RaisePropertyChanged("DiameterOutside");
            }
        }

        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double? DiameterInside
        {
            get
            {
                return _diameterInside;
            }
            set
            {
                _diameterInside = value;
                RaisePropertyChanged("DiameterInside");
            }
        }

        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double? ThicknessWall
        {
            get
            {
                return _thicknessWall;
            }
            set
            {
                _thicknessWall = value;
                RaisePropertyChanged("ThicknessWall");
            }
        }

        /// <summary>
        /// HeightM is independent of Height: setting one never updates the other, so both must be
        /// assigned to keep them in step.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double HeightM
        {
            get
            {
                return _heightM;
            }
            set
            {
                _heightM = value;
                RaisePropertyChanged("HeightM");
            }
        }

        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double WidthM
        {
            get
            {
                return _widthM;
            }
            set
            {
                _widthM = value;
                RaisePropertyChanged("WidthM");
            }
        }

        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double ThicknessWebM
        {
            get
            {
                return _thicknessWebM;
            }
            set
            {
                _thicknessWebM = value;
                RaisePropertyChanged("ThicknessWebM");
            }
        }

        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double ThicknessFlangeM
        {
            get
            {
                return _thicknessFlangeM;
            }
            set
            {
                _thicknessFlangeM = value;
                RaisePropertyChanged("ThicknessFlangeM");
            }
        }

        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double KM
        {
            get
            {
                return _kM;
            }
            set
            {
                _kM = value;
                RaisePropertyChanged("KM");
            }
        }

        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double K1M
        {
            get
            {
                return _k1M;
            }
            set
            {
                _k1M = value;
                RaisePropertyChanged("K1M");
            }
        }

        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DiameterOutsideM
        {
            get
            {
                return _diameterOutsideM;
            }
            set
            {
                _diameterOutsideM = value;
                RaisePropertyChanged("DiameterOutsideM");
            }
        }

        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DiameterInsideM
        {
            get
            {
                return _diameterInsideM;
            }
            set
            {
                _diameterInsideM = value;
                RaisePropertyChanged("DiameterInsideM");
            }
        }

        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double ThicknessWallM
        {
            get
            {
                return _thicknessWallM;
            }
            set
            {
                _thicknessWallM = value;
                RaisePropertyChanged("ThicknessWallM");
            }
        }

        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double Y
        {
            get
            {
                return _y;
            }
            set
            {
                _y = value;
                RaisePropertyChanged("Y");
            }
        }

        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double yM
        {
            get
            {
                return _yM;
            }
            set
            {
                _yM = value;
                RaisePropertyChanged("yM");
            }
        }

        #endregion

        #region constructor

        /// <summary>
        /// Numbers start at 0, strings and the image at null, and the three nullable dimensions at
        /// null.
        /// </summary>
        public ProfileMemberDTO()
        {

        }

        [field: NonSerializedAttribute()]
        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string propertyName)
        {
            // The ?. makes raising with no subscribers a no-op. Names are literal strings, so a
            // renamed property needs its string updated too.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
