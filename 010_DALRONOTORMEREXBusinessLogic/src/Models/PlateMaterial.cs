/*
 * Loads plate materials for the selected design method and a given design unit from the geometry
 * repository, and exposes each as a bindable item with its mechanical properties.
 * GetPlateMaterials copies id, material id, localized name, yield strength, elastic modulus,
 * Poisson's ratio and safety factor from every row. It converts none of them, so their units are
 * whatever the repository returns for designUnit. Two materials count as equal when their
 * PlateMaterialId and Name match, whatever their other values. Every setter raises PropertyChanged
 * unconditionally. Any failure during loading yields an empty collection.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared; 
 

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    [Serializable]
    public class PlateMaterial : System.ComponentModel.INotifyPropertyChanged
    {
        #region Properties

        /// <summary>
        /// Shared by all instances. The constructor overwrites it each time a material is created,
        /// including once per row during loading.
        /// </summary>
        private static IGeometryRepository _geometryRepository;
        /// <summary>
        /// Held as a double and filled from the repository row's Id. Equals ignores it.
        /// </summary>
        private double _id;
        private double _plateMaterialId;
        private string _name;
        private double _yieldStrength;
        private double _elasticModulus;
        private double _safetyFactor;
        private double _poissonsRatio;
        /// <summary>
        /// Every setter in this class assigns and notifies without comparing, so setting an equal
        /// value still raises PropertyChanged.
        /// </summary>
        public double Id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChanged("Id");
            }
        }
        public double PlateMaterialId
        {
            get { return _plateMaterialId; }
            set
            {
                _plateMaterialId = value;
                RaisePropertyChanged("PlateMaterialId");
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        public double YieldStrength
        {
            get { return _yieldStrength; }
            set
            {
                _yieldStrength = value;
                RaisePropertyChanged("YieldStrength");
            }
        }

        public double ElasticModulus
        {
            get { return _elasticModulus; }
            set
            {
                _elasticModulus = value;
                RaisePropertyChanged("ElasticModulus");
            }
        }

        public double SafetyFactor
        {
            get { return _safetyFactor; }
            set
            {
                _safetyFactor = value;
                RaisePropertyChanged("SafetyFactor");
            }
        }

        public double PoissonsRatio
        {
            get { return _poissonsRatio; }
            set
            {
                _poissonsRatio = value;
                RaisePropertyChanged("PoissonsRatio");

            }
        }

        #endregion Properties

        #region Constructor

        public PlateMaterial()
        {
            _geometryRepository = ServiceLocator.GetRequiredService<IGeometryRepository>();
        }

        #endregion Constructor

        #region Private Members

        private static IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        #endregion Private Members

        #region static/public functions

        /// <summary>
        /// designUnit is passed straight to the repository together with
        /// Globals.Default.SelectedDesignMethod.Value. That setting is read inside the try, so a
        /// failure there also ends in an empty collection.
        /// </summary>
        public static ObservableCollection<PlateMaterial>
            GetPlateMaterials(int designUnit)
        {
            try
            {
                if (_geometryRepository == null)
                {
                    _geometryRepository = ServiceLocator.GetRequiredService<IGeometryRepository>();
                }

                var plateMaterialTypes = _geometryRepository.GetPlateMaterials(Globals.Default.SelectedDesignMethod.Value, designUnit);

                // Only null is treated as no data here. An empty list flows through Select and
                // also yields an empty collection, but without the informational log that the
                // other loaders write.
                if (plateMaterialTypes == null)
                {
                    return new ObservableCollection<PlateMaterial>();
                }

                return
                    new ObservableCollection<PlateMaterial>(
                        plateMaterialTypes.Select(item => new PlateMaterial()
                        {
                            Id = item.Id,
                            PlateMaterialId = item.PlateMaterialId,
                            Name = DataAccess.Helper.Utility.GetLocalizedName(item, Globals.Default.CurrentCulture),
                            YieldStrength = item.YieldStrength,
                            ElasticModulus=item.ElasticModulus,
                            PoissonsRatio=item.PoissonsRatio,
                            SafetyFactor = item.SafetyFactor        
                        }));
            }
            catch (Exception exception)
            {
                // Logged and swallowed, so callers cannot distinguish a failure from an empty
                // material table.
                applicationLogger.ErrorAsync("Error while getting PlateMaterials", exception);
                return new ObservableCollection<PlateMaterial>();
            }
        }

        #endregion static/public functions


        #region Equals

        /// <summary>
        /// Example: two materials with PlateMaterialId 3 and Name "A" compare equal even if their
        /// Id values are 10 and 11. An instance of a derived type never equals a plain
        /// PlateMaterial, because the runtime types must match.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            PlateMaterial p = (PlateMaterial)obj;
            // Name is compared with string equality, so the match is case-sensitive and two null
            // names are equal.
            return ((PlateMaterialId == p.PlateMaterialId) && (Name == p.Name));
        }
        #endregion Equals

        #region Property Changed

        /// <summary>
        /// Only the backing field is excluded from serialization, so handlers attached before
        /// serializing are not carried over.
        /// </summary>
        [field: NonSerializedAttribute]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this,
                new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        #endregion Property Changed
    }
}
