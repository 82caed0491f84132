/*
 * Provides the "anchor to" choices as name/value items for binding. GetAnchorToItems resolves the
 * installations repository on first need and keeps it in a static field. It maps each row to an
 * item whose name is localized for the current culture. Null, empty or failing loads all end in an
 * empty collection, and no "ALL" entry is added.
 */
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.Logging.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.IRepository;
using System.ComponentModel;
using DALRONO.TORMEREX.Shared;
using System.Xml.Serialization;
using DALRONO.TORMEREX.DataAccess.Helper;

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
	/// <summary>
	/// The anchor to class
	/// </summary>
	[Serializable]
	public class AnchorTo: INotifyPropertyChanged
    {
        private string _name;
        private int _value;

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        private static IInstallationsRepository _installationsRepository;

        //Value
        public int Value
        {
            get { return _value; }
            // The setter raises Value even when the new value equals the old one, so bound views
            // are notified on every assignment.
            set
            {
                if (value != _value)
                {
                    _value = value;

                }
                RaisePropertyChanged("Value");
            }
        }

        //Name
        public string Name
        {
            get { return _name; }
            set
            {
                if (value != _name)
                {
                    _name = value;

                }
                RaisePropertyChanged("Name");
            }
        }


        public static ObservableCollection<AnchorTo> GetAnchorToItems()
        {
            try
            {
                if (_installationsRepository == null)
                {
                    _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
                }
                List<AnchorToView> repositoryAnchorToTypes = _installationsRepository.GetAnchorToItems();
                if (repositoryAnchorToTypes == null || repositoryAnchorToTypes.Count == 0)
                {
                    return new ObservableCollection<AnchorTo>();
                }

                return new ObservableCollection<AnchorTo>(repositoryAnchorToTypes.Select(item => new AnchorTo
                {
                    Value = item.Value,
                    Name = DataAccess.Helper.Utility.GetLocalizedName(item, Globals.Default.CurrentCulture)
                }));
            }
            catch (Exception ex)
            {
                // Logs the exception and returns an empty collection, so callers never see the
                // error.
                applicationLogger.ErrorAsync("Error while getting Surface Types from sdf", ex);
                return new ObservableCollection<AnchorTo>();
            }
        }
        /// <summary>
        /// Resolved from the service locator during type initialization, before the catch block can
        /// use it; placing it after the method does not delay it.
        /// </summary>
        private static IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
