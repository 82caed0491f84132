using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DALRONO.TORMEREX.BusinessLogic.Models.CBP
{
    /// <summary>
    /// This is Model for AnchorMaterial complete hierarchy. 
    /// AnchorFamily->AnchorGroups->AnchorType->AnchorMaterial
    /// </summary>

    [Serializable]
    public class AnchorMaterial:INotifyPropertyChanged
    {
        #region declarations
        private int _anchorTypeID;
        private string _anchorTypeName;
        private string _anchorTypeEnglishName; 
        private int _anchorFamilyID;
        private string _anchorFamilyName;
        private int _materialID;
        private string _materialType;
        private string _materialClassName;
        private string _materialGrade; 
        private int _specificationID;
        #endregion declarations
        #region public properties.

        /// <summary>
        /// Gets or Sets AnchorType ID.
        /// </summary>
        public int AnchorTypeId
        {
            get => _anchorTypeID;
            set
            {
                // This check is redundant with the one in RaisePropertyChanged, which already
                // skips unchanged values.
                if (value != _anchorTypeID)
                {
                    RaisePropertyChanged(value, ref _anchorTypeID);
                }
            }
        }

        /// <summary>
        /// Gets or Sets AnchorType Name.
        /// </summary>
        public string AnchorTypeName
        {

            get => _anchorTypeName;
            set
            {
                if (value != _anchorTypeName)
                {
                    RaisePropertyChanged(value, ref _anchorTypeName);
                }
            }
        }

        public string AnchorTypeEnglishName
        {
            get => _anchorTypeEnglishName;
            set
            {
                if (value != _anchorTypeEnglishName)
                {
                    RaisePropertyChanged(value, ref _anchorTypeEnglishName);
                }
            }
        }

        /// <summary>
        /// Gets or Sets AnchorFamily ID.
        /// </summary>
        public int AnchorFamilyID
        {
            get => _anchorFamilyID;
            set
            {
                // Equality is checked inside RaisePropertyChanged, so repeated identical values
                // raise no event.
                RaisePropertyChanged(value, ref _anchorFamilyID);
            }
        }

        /// <summary>
        /// Gets or Sets AnchorFamilyName.
        /// </summary>
        public string AnchorFamilyName
        {
            get => _anchorFamilyName;
            set
            {
                RaisePropertyChanged(value, ref _anchorFamilyName);
            }
        }

        /// <summary>
        /// Gets or Sets Material ID.
        /// </summary>
        public int MaterialID
        {
            get => _materialID;
            set
            {
                RaisePropertyChanged(value, ref _materialID);
            }
        }

        /// <summary>
        /// Gets or Sets Material Type.
        /// </summary>
        public string MaterialType
        {
            get => _materialType;
            set
            {
                RaisePropertyChanged(value, ref _materialType);
            }
        }

        /// <summary>
        /// Gets or Sets Material Class Name.
        /// </summary>
        public string MaterialClassName
        {
            get => _materialClassName;
            set
            {
                RaisePropertyChanged(value, ref _materialClassName);
            }
        }

        /// <summary>
        /// Gets or Sets Material Class.
        /// </summary>
        public string MaterialGrade
        {
            get => _materialGrade;
            set
            {

                RaisePropertyChanged(value, ref  _materialGrade);
            }
        }

        /// <summary>
        /// Gets or Sets Specification ID.
        /// </summary>
        public int SpecificationID
        {
            get => _specificationID;
            set
            {
                RaisePropertyChanged(value, ref _specificationID);
            }
        }
        #endregion public properties.

        #region PropertyChanged & InotifyPropertyChanged.

        /// <summary>
        /// No default handler, and binary deserialization leaves it null, so it must be invoked
        /// with a null check.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This method raises custom PropertyChanged event.
        /// </summary>
        private void RaisePropertyChanged<T>(T value, ref T field, [CallerMemberName] string propertyName = "")
        {
            /*
             * The RaisePropertyChanged method raises the PropertyChanged event for a specific property.
             * It also uses the caller’s member name as the default value for the propertyName parameter, 
             * mitigating the need to hard code the property name as a string.
            */
            if (!object.Equals(value, field))
            {
                // The field is assigned before the event fires so handlers read the new value.
                field = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion PropertyChanged & InotifyPropertyChanged.
    }
}
