/*
 * Represents an anchor type node with brands and connection styles for binding, and also offers a
 * static lookup of base material types. GetTypes asks the installations repository for the
 * material base types of the globally selected design method. It maps each one to a
 * BaseMaterialType with a localized name and an optional image. The repository sits in a static
 * field that both the constructor and GetTypes fill through the service locator, so all instances
 * share it.
 */
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Shared;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using DALRONO.TORMEREX.Core;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.AnchorTree
{
    public class TypeDTO : INotifyPropertyChanged
    {
        #region Fields
        static IInstallationsRepository _installationLoadService;
        private string _name;
        private int _value;
        private List<BrandDTO> _anchorBrand;
        private ObservableCollection<StyleDTO> _anchorConnectionStyles;
        private bool _isGroupExpanded;
        private bool _isSelected;
        /// <summary>
        /// Shared by all instances. Whichever constructor ran last, or the lazy path in GetTypes,
        /// set it.
        /// </summary>
        private static IInstallationsRepository _installationsRepository;
        #endregion Fields

        #region Public Properties

        /// <summary>
        /// Gets or sets the Name.
        /// </summary>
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
                RaisePropertyChanged("Name");
            }
        }

        /// <summary>
        /// Gets or sets Value.
        /// </summary>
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

        /// <summary>
        /// Gets or sets the AnchorBrand.
        /// </summary>
        public List<BrandDTO> AnchorBrand
        {
            get
            {
                return _anchorBrand;
            }
            set
            {
                // Compares by reference, so passing the same list raises AnchorBrand without any
                // change. Edits made inside the list raise nothing, since List<T> does not notify.
                if (value != _anchorBrand)
                {
                    _anchorBrand = value;
                }
                RaisePropertyChanged("AnchorBrand");
            }
        }

        /// <summary>
        /// Gets or sets the AnchorConnectionstyles.
        /// </summary>
        public ObservableCollection<StyleDTO> AnchorConnectionstyles
        {
            get
            {
                return _anchorConnectionStyles;
            }

            set
            {
                // No PropertyChanged is raised, so listeners do not see the collection being
                // replaced after binding. Changes within the collection are reported by the
                // collection itself.
                _anchorConnectionStyles = value;
            }
        }

        /// <summary>
        /// Gets or sets the IsGroupExpanded.
        /// </summary>
        public bool IsGroupExpanded
        {
            get
            {
                return _isGroupExpanded;
            }

            set
            {
                _isGroupExpanded = value;
                RaisePropertyChanged("IsGroupExpanded");
            }
        }

        /// <summary>
        /// Gets or sets the IsSelected.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }

            set
            {
                _isSelected = value;
                RaisePropertyChanged("IsSelected");
                // Flips the expansion on each assignment, so IsSelected = true on an already
                // expanded node collapses it.
                IsGroupExpanded = !IsGroupExpanded;
            }
        }
        #endregion Public Properties

        public TypeDTO()
        {
            // Resolves the repository on every construction and overwrites the shared static
            // field.
            _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
        }

        /// <summary>
        /// Fetching the anchor type
        /// </summary>
        /// <returns>Anchor type </returns>
        public static ObservableCollection<BaseMaterialType> GetTypes()
        {
            // Lazy resolution lets GetTypes run before any TypeDTO has been constructed.
            if (_installationsRepository == null)
            {
                _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
            }
            // The query depends on Globals.Default.SelectedDesignMethod, so the design method must
            // be chosen before this is called.
            List<MaterialSlectionDto> materialTypes = _installationsRepository.GetMaterialBaseTypes(Globals.Default.SelectedDesignMethod.Value);
            // A null or empty result yields a new empty collection, never null, so callers can
            // bind to it or enumerate it directly.
            if (materialTypes == null || materialTypes.Count == 0)
            {
                return new ObservableCollection<BaseMaterialType>();
            }
            // Maps each item one to one. An entry with Value 3 and ImageID 12 gets its localized
            // name for the current culture and the bytes loaded for image 12. A null or zero
            // ImageID leaves Image null.
            return new ObservableCollection<BaseMaterialType>(materialTypes.Select(item => new BaseMaterialType
            {
                Value = item.Value,
                Name = DataAccess.Helper.Utility.GetLocalizedName(item, Globals.Default.CurrentCulture),
                Image = item.ImageID > 0 ? CommonDBHelper.LoadImageOnImageId(item.ImageID.Value) : null
            }));
        }
        #region Event
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called when [property changed].
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
