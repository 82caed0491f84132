/*
 * Loads the load-combination choices for a design method from the load repository and wraps each
 * in a bindable item with an integer value and a localized name. GetLoadCombinations is static and
 * uses a repository held in a static field that every constructor call reassigns, so the loader
 * and all instances share it. This loader never fills Image, so it stays null on the returned
 * items.
 */
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    [Serializable]
    public class LoadCombination : INotifyPropertyChanged
    {
        private static IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
        /// <summary>
        /// Resolved in the constructor and, when still null, in GetLoadCombinations; each item the
        /// loader builds reassigns it.
        /// </summary>
        static ILoadRepository _loadRepository;

        #region Properties

        private string _name;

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

        private int _value;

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

        private byte[] _image;

        [XmlIgnore]
        public byte[] Image
        {
            get { return _image; }
            set
            {

                // Arrays compare by reference here; PropertyChanged fires on every assignment
                // regardless of whether the field changed.
                if (value != _image)
                {
                    _image = value;
                }

                RaisePropertyChanged("Image");
            }
        }

        #endregion

        public LoadCombination()
        {
            _loadRepository = ServiceLocator.GetRequiredService<ILoadRepository>();
        }

        public static ObservableCollection<LoadCombination> GetLoadCombinations(int selectedDesignMethod)
        {
            try
            {
                // Covers the first call, made before any LoadCombination exists.
                if (_loadRepository == null)
                    _loadRepository = ServiceLocator.GetRequiredService<ILoadRepository>();

                //Get Load Combination Data
                List<LoadCombinationView> Items = _loadRepository.GetLoadCombinations(selectedDesignMethod);

                // Null or empty data is logged at information level and yields an empty
                // collection. Otherwise each row's Value is copied as is and its name is chosen
                // for Globals.Default.CurrentCulture; mapping errors arise inside the
                // ObservableCollection constructor and are still caught below.
                if (Items == null || Items.Count == 0)
                {
                    applicationLogger.InfoAsync("No data returned from LoadLoadCombinations.");
                    return new ObservableCollection<LoadCombination>();

                }
                else
                    return new ObservableCollection<LoadCombination>(Items.Select(item => new LoadCombination()
                    {
                        Value = item.Value,
                        Name = DataAccess.Helper.Utility.GetLocalizedName(item, Globals.Default.CurrentCulture)
                    }));
            }
            catch (Exception e)
            {
                // Any error is logged and converted to an empty collection, so callers do not see
                // the exception.
                applicationLogger.ErrorAsync("Error in method LoadLoadCombinations", e);
                return new ObservableCollection<LoadCombination>();
            }
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Keeps subscribers out of binary serialization, so a deserialized item starts with none.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
