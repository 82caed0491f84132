/*
 * Supplies the lookup list for DesignClass2 by overriding LookupsBase's GetLookups. It reads rows
 * from the load repository's DesignClass2 query and maps each one to an item with its value, the
 * name localized to the current culture and the English text. The repository is a static field,
 * replaced on each construction and resolved lazily in GetLookups when still null.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    [Serializable()]
    public class DesignClass2 : LookupsBase<DesignClass2>
    {
        /// <summary>
        /// Shared static reference, overwritten by every constructor call, including those for the
        /// items built in GetLookups.
        /// </summary>
        private static ILoadRepository _loadRepository;
        private static readonly IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
        public DesignClass2()
        {
            _loadRepository = ServiceLocator.GetRequiredService<ILoadRepository>();
        }
        /// <summary>
        /// Instance method: callers need an object, whose construction has already resolved the
        /// repository.
        /// </summary>
        public override ObservableCollection<DesignClass2> GetLookups()
        {
            try
            {
                if (_loadRepository == null)
                {
                    _loadRepository = ServiceLocator.GetRequiredService<ILoadRepository>();
                }
                List<DesignClass2View> searchResultsView = _loadRepository.GetDesignClass2();
                // A null or empty result gives a new empty collection, so callers never receive
                // null.
                if (searchResultsView == null || searchResultsView.Count == 0)
                {
                    return new ObservableCollection<DesignClass2>();
                }
                else
                {
                    // Name follows Globals.Default.CurrentCulture at load time, so a later culture
                    // switch needs another GetLookups call.
                    return new ObservableCollection<DesignClass2>(searchResultsView.Select((item) =>
                                  new DesignClass2()
                                  {
                                      Value = item.Value,
                                      Name = item.GetLocalizedName(Globals.Default.CurrentCulture),
                                      EngName = item.English,
                                  }));
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, and an empty collection is returned
                // instead.
                applicationLogger.ErrorAsync("Error while getting DesignClass2 from sdf : ", ex);
                return [];
            }
        }
    }


}
