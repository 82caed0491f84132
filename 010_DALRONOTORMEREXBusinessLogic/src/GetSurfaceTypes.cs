/*
 * Reads surface-type rows from the load repository and projects each into a SurfaceType holding
 * its value and a name localized for the current culture, returned as an observable collection.
 * The static repository field is filled by the constructor and again lazily inside
 * LoadSurfaceTypes if still null, and it is shared by every instance. Errors are logged and turned
 * into an empty collection.
 */
using DALRONO.TORMEREX.BusinessLogic.Models;
using System;
using DALRONO.TORMEREX.BusinessObject;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Shared;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;

namespace DALRONO.TORMEREX.BusinessLogic
{
    [Serializable]
    public class GetSurfaceTypes
    {
        static ILoadRepository _loadRepository;

        private static IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        public GetSurfaceTypes()
        {
            _loadRepository = ServiceLocator.GetRequiredService<ILoadRepository>();
        }

		public ObservableCollection<SurfaceType> LoadSurfaceTypes()
		{
			try
			{
				if (_loadRepository == null)
				{
					_loadRepository = ServiceLocator.GetRequiredService<ILoadRepository>();
				}


				List<LoadSurfaceTypesView> sources = _loadRepository.LoadSurfaceTypes();

				// Null and empty results both map to an empty collection, so the caller never has
				// to check for null.
				if (sources == null || sources.Count == 0)
				{
					return new ObservableCollection<SurfaceType>();
				}

				return new ObservableCollection<SurfaceType>(sources.Select(item => new SurfaceType
				{
					Value = item.Value,
					Name = item.GetLocalizedName(Globals.Default.CurrentCulture)
				}));
			}
			catch (Exception ex)
			{
				applicationLogger.ErrorAsync(message: "Error while getting Surface Types from sdf", ex);
				return new ObservableCollection<SurfaceType>();
			}
		}
	}
}
