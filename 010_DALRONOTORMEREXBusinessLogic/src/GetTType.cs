/*
 * Loads TType entries from the load repository and maps each row's value and current-culture name
 * into an observable collection. With no constructor, the static repository field is resolved from
 * the service locator on the first call and reused afterwards. A null or empty result gives an
 * empty collection, and so does any exception, which is logged first.
 */
using BusinessObjects.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessObject;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;

namespace DALRONO.TORMEREX.BusinessLogic
{
    [Serializable]
    public static class GetTType
    {
        static ILoadRepository _loadRepository;

        private static IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

		public static ObservableCollection<TType> LoadTTypes()
		{
			try
			{
				if (_loadRepository == null)
				{
					_loadRepository = ServiceLocator.GetRequiredService<ILoadRepository>();
				}
				List<LoadTTypesView> sources = _loadRepository.LoadTTypes();

				if (sources == null || sources.Count == 0)
				{
					return new ObservableCollection<TType>();
				}

				// Only Name depends on Globals.Default.CurrentCulture, read at call time, so a
				// culture change shows only after another load.
				return new ObservableCollection<TType>(sources.Select(item => new TType
				{
					Value = item.Value,
					Name = item.GetLocalizedName(Globals.Default.CurrentCulture)
				}));
			}
			catch (Exception ex)
			{
				applicationLogger.ErrorAsync(message: "Error while getting Surface Types from sdf", ex);
				return new ObservableCollection<TType>();
			}
		}
	}
}
