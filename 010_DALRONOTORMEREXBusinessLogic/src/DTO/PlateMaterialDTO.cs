using System;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
     /// <summary>
    /// Represents a class for a PlateMaterial.
    /// </summary>
    public class PlateMaterialDTO : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets <see cref="Id"/> property.
        /// </summary>
        private double _id;

        /// <summary>
        /// Gets or sets <see cref="PlateMaterialId"/> property.
        /// </summary>
        private double _plateMaterialId;

        /// <summary>
        /// Gets or sets the <see cref="Name"/> property.
        /// </summary>
        private string _name;

        /// <summary>
        /// Gets or sets the <see cref="YieldStrength"/> property.
        /// </summary>
        private double _yieldStrength;

        /// <summary>
        /// Gets or sets the <see cref="ElasticModulus"/> property.
        /// </summary>
        private double _elasticModulus;

        /// <summary>
        /// Gets or sets the <see cref="SafetyFactor"/> property.
        /// </summary>
        private double _safetyFactor;

        /// <summary>
        /// Gets or sets the <see cref="PoissonsRatio"/> property.
        /// </summary>
        private double _poissonsRatio;

        /// <summary>
        /// Gets or sets the Id property.
        /// </summary>
        public double Id
        {
            // Ids are held as double, so equality in Equals is exact floating-point comparison.
            get => _id;
            set
            {
                // Notifies on every set, even with an unchanged value.
                _id = value;
                RaisePropertyChanged("Id");
            }
        }

        /// <summary>
        /// Gets or sets the PlateMaterialId property.
        /// </summary>
        public double PlateMaterialId
        {
            get => _plateMaterialId;
            set
            {
                _plateMaterialId = value;
                RaisePropertyChanged("PlateMaterialId");
            }
        }

        /// <summary>
        /// Gets or sets the Name property.
        /// </summary>
        public string Name
        {
            get => _name;
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        /// <summary>
        /// Gets or sets the YieldStrength property.
        /// </summary>
        public double YieldStrength
        {
            get => _yieldStrength;
            set
            {
                // Stored as given; no range is enforced on strengths, modulus, safety factor or
                // Poisson's ratio.
                _yieldStrength = value;
                RaisePropertyChanged("YieldStrength");
            }
        }

        /// <summary>
        /// Gets or sets the ElasticModulus property.
        /// </summary>
        public double ElasticModulus
        {
            get => _elasticModulus;
            set
            {
                _elasticModulus = value;
                RaisePropertyChanged("ElasticModulus");
            }
        }

        /// <summary>
        /// Gets or sets the SafetyFactor property.
        /// </summary>
        public double SafetyFactor
        {
            get => _safetyFactor;
            set
            {
                _safetyFactor = value;
                RaisePropertyChanged("SafetyFactor");
            }
        }

        /// <summary>
        /// Gets or sets the PoissonsRatio property.
        /// </summary>
        public double PoissonsRatio
        {
            get => _poissonsRatio;
            set
            {
                _poissonsRatio = value;
                RaisePropertyChanged("PoissonsRatio");
            }
        }

        /// <summary>
        /// Two materials are equal when PlateMaterialId and Name match; Id and the strength values
        /// are ignored, so materials that differ only in those compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Exact type match, so a subclass instance never equals a PlateMaterialDTO.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            var p = (PlateMaterialDTO) obj;
            // GetHashCode is not overridden alongside Equals, so hash-based collections may treat
            // equal materials as distinct.
            return (PlateMaterialId == p.PlateMaterialId) && (Name == p.Name);
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises only when a subscriber is attached.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
