/*
 * Wraps design preset records from the design repository as bindable objects, each property setter
 * storing its value and raising PropertyChanged without comparing it to the old one.
 * LoadDesignPresets fetches the presets through a static repository, resolving it via
 * ServiceLocator if no constructor has run yet. It maps each entity into a DesignPreset with a
 * culture-localized Name and its Value converted to text. Failures are logged and reach callers as
 * an empty collection.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.BusinessLogic.Models.CBP
{
    /// <summary>
    /// Class DesignPreset to manipulate the DesignPreset entity
    /// </summary>
    public class DesignPreset : INotifyPropertyChanged
    {
        #region PRIVATE FIELDS

        /// <summary>
        /// Static and overwritten by each constructor call, so all instances and LoadDesignPresets
        /// share whichever repository was resolved last.
        /// </summary>
        private static IDesignRepository _designRepository;
        private string _name;
        private string _engname;
        private string _value;
        private int _selecteddesigntype;
        private int _selecteddesignpresetenum;
        #endregion PRIVATE FIELDS

        #region PUBLIC PROPERTIES

        public string Name
        {
            get { return _name; }
            set
            {
                // No equality check here, so assigning the same name again still raises
                // PropertyChanged; the other setters follow the same pattern.
                _name = value;
                RaisePropertyChanged("Name");
            }
        }
        public string EngName
        {
            get { return _engname; }
            set
            {
                _engname = value;
                RaisePropertyChanged("EngName");
            }
        }
        public string Value
        {
            get { return _value; }
            set
            {
                _value = value;
                RaisePropertyChanged("Value");
            }
        }
        public int SelectedDesignType
        {
            get { return _selecteddesigntype; }
            set
            {
                _selecteddesigntype = value;
                RaisePropertyChanged("SelectedDesignType");
            }
        }
        public int SelectedDesignPresetEnum
        {
            get { return _selecteddesignpresetenum; }
            set
            {
                _selecteddesignpresetenum = value;
                RaisePropertyChanged("SelectedDesignPresetEnum");
            }
        }

        #endregion PUBLIC PROPERTIES

        #region Constructors
        public DesignPreset()
        {
            _designRepository = ServiceLocator.GetRequiredService<IDesignRepository>();
        }
        #endregion Constructors

        #region PUBLIC METHODS

        /// <summary>
        /// The empty initial handler means RaisePropertyChanged can invoke the event without a null
        /// check; the attribute targets the event's backing field.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        public static ObservableCollection<DesignPreset> LoadDesignPresets()
        {
            try
            {
                if (_designRepository == null)
                {
                    _designRepository = ServiceLocator.GetRequiredService<IDesignRepository>();
                }
                // The result is used directly by Select below with no null check, so a null result
                // throws and ends in the catch block's empty collection.
                var designPresets = _designRepository.LoadDesignPresets();
                // Value is stored as text through Convert.ToString whatever its type on the
                // entity, and Name is localized for Globals.Default.CurrentCulture while EngName
                // is copied unchanged.
                return new ObservableCollection<DesignPreset>(designPresets.Select(item => new DesignPreset()
                {
                    Value = Convert.ToString(item.Value),
                    Name = DataAccess.Helper.Utility.GetLocalizedName(item, Globals.Default.CurrentCulture),
                    EngName = item.EngName,
                    SelectedDesignPresetEnum = item.SelectedDesignPresetEnum,
                    SelectedDesignType = item.SelectedDesignType
                }));
            }
            catch (Exception ex)
            {
                // Logs the exception and returns a new empty collection instead of rethrowing, so
                // callers cannot tell a failure from a lack of presets.
                Log.WriteLog($"Error while getting DesignPreset from sdf", LogType.ERROR, ex);
                return new ObservableCollection<DesignPreset>();
            }
        }
        #endregion PUBLIC METHODS

        #region PRIVATE METHODS

        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion PRIVATE METHODS
    }
}
