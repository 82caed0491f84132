/*
 * Turns the design-method rows from the design repository into a bindable collection of
 * DesignMethod items whose names follow the current culture. The repository sits in a static field
 * that the constructor sets and LoadDesignMethods fills on first use if it is still null, so the
 * static method also works when no instance was created. Any exception is logged and yields an
 * empty collection rather than propagating.
 */
using DALRONO.TORMEREX.BusinessLogic.Models;
using System;
using System.Collections.Generic;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.BusinessObject;
using System.Linq;
using System.Collections.ObjectModel;
using BusinessObjects.BusinessObjects;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;

namespace DALRONO.TORMEREX.BusinessLogic
{
    [Serializable]
    public class GetDesignMethods    {
        static IDesignRepository _designRepository;
        private static IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

		public GetDesignMethods()
		{
			_designRepository = ServiceLocator.GetRequiredService<IDesignRepository>();
		}
		public static ObservableCollection<DesignMethod> LoadDesignMethods()
		{
			try
			{
				if (_designRepository == null)
				{
					_designRepository = ServiceLocator.GetRequiredService<IDesignRepository>();
				}

				List<DesignMethodView> sources = _designRepository.LoadDesignMethods();

				// A null or an empty result both give an empty collection, so callers never
				// receive null.
				if (sources == null || sources.Count == 0)
				{
					return new ObservableCollection<DesignMethod>();
				}

				return new ObservableCollection<DesignMethod>(sources.Select(item => new DesignMethod
				{
					Value = item.Value,
					Name = item.GetLocalizedName(Globals.Default.CurrentCulture)
				}));
			}
			catch (Exception ex)
			{
				applicationLogger.ErrorAsync(message: "Error in LoadDesignMethods", ex);
				return new ObservableCollection<DesignMethod>();
			}
		}
	}
}
