namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Anchor material data transfer object.
    /// </summary>
    public class AnchorMaterialDTO : INotifyPropertyChanged
    {
        /// <summary>
        /// _anchorTypeID
        /// </summary>
        private int _anchorTypeID;
        /// <summary>
        /// _anchorTypeName
        /// </summary>
        private string _anchorTypeName;
        /// <summary>
        /// _anchorTypeEnglishName
        /// </summary>
        private string _anchorTypeEnglishName;
        /// <summary>
        /// _anchorFamilyID
        /// </summary>
        private int _anchorFamilyID;
        /// <summary>
        /// _anchorFamilyName
        /// </summary>
        private string _anchorFamilyName;
        /// <summary>
        /// _materialID
        /// </summary>
        private int _materialID;
        /// <summary>
        /// _materialType
        /// </summary>
        private string _materialType;
        /// <summary>
        /// _materialClassName
        /// </summary>
        private string _materialClassName;
        /// <summary>
        /// _materialGrade
        /// </summary>
        private string _materialGrade;
        /// <summary>
        /// _specificationID
        /// </summary>
        private int _specificationID;

        /// <summary>
        /// Anchor type id.
        /// </summary>
        /// <value>
        /// The anchor type id.
        /// </value>
        public int AnchorTypeId
        {
            // Every property in this class reads straight from its backing field. Only the setters
            // do any work.
            get { return _anchorTypeID; }
            set
            {
                // The caller's member name, here AnchorTypeId, becomes the PropertyChanged name.
                // Renaming the property renames the notification, so bindings that use the old
                // name stop updating.
                this.RaisePropertyChanged(value, ref this._anchorTypeID);
            }
        }

        /// <summary>
        /// Anchor type name.
        /// </summary>
        /// <value>
        /// The anchor type name.
        /// </value>
        public string AnchorTypeName
        {
            get { return _anchorTypeName; }
            set
            {
                this.RaisePropertyChanged(value, ref this._anchorTypeName);
            }
        }

        /// <summary>
        /// Anchor type english name.
        /// </summary>
        /// <value>
        /// The anchor type english name.
        /// </value>
        public string AnchorTypeEnglishName
        {
            // AnchorTypeEnglishName is kept separately from AnchorTypeName. Changing one never
            // touches or notifies the other.
            get { return _anchorTypeEnglishName; }
            set
            {
                this.RaisePropertyChanged(value, ref this._anchorTypeEnglishName);
            }
        }

        /// <summary>
        /// Anchor family id.
        /// </summary>
        /// <value>
        /// The anchor family id.
        /// </value>
        public int AnchorFamilyID
        {
            get { return _anchorFamilyID; }
            set
            {
                this.RaisePropertyChanged(value, ref this._anchorFamilyID);
            }
        }

        /// <summary>
        /// Anchor family name.
        /// </summary>
        /// <value>
        /// The anchor family name.
        /// </value>
        public string AnchorFamilyName
        {
            get { return _anchorFamilyName; }
            set
            {
                this.RaisePropertyChanged(value, ref this._anchorFamilyName);
            }
        }

        /// <summary>
        /// The material id.
        /// </summary>
        /// <value>
        /// The material id.
        /// </value>
        public int MaterialID
        {
            get { return _materialID; }
            set
            {
                this.RaisePropertyChanged(value, ref this._materialID);
            }
        }

        /// <summary>
        /// The material type.
        /// </summary>
        /// <value>
        /// The material type.
        /// </value>
        public string MaterialType
        {
            get { return _materialType; }
            set
            {
                this.RaisePropertyChanged(value, ref this._materialType);
            }
        }

        /// <summary>
        /// Material class name.
        /// </summary>
        /// <value>
        /// The material class name.
        /// </value>
        public string MaterialClassName
        {
            get { return _materialClassName; }
            set
            {
                this.RaisePropertyChanged(value, ref this._materialClassName);
            }
        }

        /// <summary>
        /// Material grade.
        /// </summary>
        /// <value>
        /// The material grade.
        /// </value>
        public string MaterialGrade
        {
            get { return _materialGrade; }
            set
            {
                this.RaisePropertyChanged(value, ref this._materialGrade);
            }
        }
            
        /// <summary>
        /// Identifies Specification Associated with Material.
        /// </summary>
        /// <value>
        /// Identifier for Specification.
        /// </value>
        public int SpecificationID
        {
            // SpecificationID is a plain int with no validation here. Zero is just as valid as any
            // other value, and it is what an unset instance holds.
            get { return _specificationID; }
            set
            {
                this.RaisePropertyChanged(value, ref this._specificationID);
            }
        }

        /// <summary>
        /// Event to handle property change and refresh the binding.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the property changed.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value">The value.</param>
        /// <param name="field">The field.</param>
        /// <param name="propertyName">Name of the property.</param>
        private void RaisePropertyChanged<T>(T value, ref T field, [System.Runtime.CompilerServices.CallerMemberName]string propertyName = "")
        {
            // object.Equals copes with null on either side, so a string can be set to null or from
            // null without throwing. Ints are boxed and compared by value, so setting the same
            // number again raises no event.
            if (!object.Equals(value, field))
            {
                // The field is written before the event fires, so a handler that reads the
                // property back sees the new value.
                field = value;
                // The null-conditional invoke reads the delegate once. If nobody has subscribed,
                // the value is stored and nothing else happens.
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
