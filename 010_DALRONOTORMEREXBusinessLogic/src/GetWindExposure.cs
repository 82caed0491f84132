/*
 * Supplies wind-exposure classes as an observable collection of WindExposure items built from the
 * load repository's rows. The repository is kept in a static field, set by the constructor or
 * resolved lazily by the static GetWindExposures on its first call. Exceptions are logged and
 * produce an empty collection.
 */
using BusinessObjects.BusinessObjects;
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
    public class GetWindExposure
    {
        static ILoadRepository _loadRepository;

        private static IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();


		public GetWindExposure()
		{
			_loadRepository = ServiceLocator.GetRequiredService<ILoadRepository>();
		}


		public static ObservableCollection<WindExposure> GetWindExposures()
		{
			try
			{
				if (_loadRepository == null)
				{
					_loadRepository = ServiceLocator.GetRequiredService<ILoadRepository>();
				}

				List<ExposureClassesView> sources = _loadRepository.LoadWindExposures();
				// Only null is special-cased; an empty list still passes through the projection
				// and yields an empty collection. Names are copied as stored, with no localization
				// to the current culture.
				if (sources == null)
				{
					return new ObservableCollection<WindExposure>();
				}

				return new ObservableCollection<WindExposure>(sources.Select(item => new WindExposure
				{
					Value = item.Value,
					Name = item.Name,
				}));
			}
			catch (Exception ex)
			{
				applicationLogger.ErrorAsync(message: "Error in method GetWindExposures", ex);
				return new ObservableCollection<WindExposure>();
			}
		}
	}
}
