/*
 * Supplies the lookup list for DesignClass1 by overriding LookupsBase's GetLookups. Rows from the
 * load repository are mapped to items holding the numeric value, the English text and the name
 * localized to the current culture. The repository sits in a static field that each constructor
 * overwrites, and GetLookups resolves it lazily if it is still null.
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
    public class DesignClass1 : LookupsBase<DesignClass1>
    {
        /// <summary>
        /// Static, so every DesignClass1 instance and every GetLookups call share one repository
        /// reference.
        /// </summary>
        private static ILoadRepository _loadRepository;
        private static readonly IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
        public DesignClass1()
        {
            _loadRepository = ServiceLocator.GetRequiredService<ILoadRepository>();
        }
        /// <summary>
        /// Instance method: callers need an object, whose construction has already resolved the
        /// repository.
        /// </summary>
        public override ObservableCollection<DesignClass1> GetLookups()
        {
            try
            {
                if (_loadRepository == null)
                {
                    _loadRepository = ServiceLocator.GetRequiredService<ILoadRepository>();
                }
                List<DesignClass1View> searchResultsView = _loadRepository.GetDesignClass1();
                // Null and empty results both produce a new empty collection, never null.
                if (searchResultsView == null || searchResultsView.Count == 0)
                {
                    return new ObservableCollection<DesignClass1>();
                }
                else
                {
                    // EngName keeps the untranslated English text beside the localized Name, so
                    // code can match on a culture-independent label.
                    return new ObservableCollection<DesignClass1>(searchResultsView.Select((item) =>
                                  new DesignClass1()
                                  {
                                      Value = item.Value,
                                      EngName= item.English,
                                      Name= item.GetLocalizedName(Globals.Default.CurrentCulture),
                                  }));
                }
            }
            catch (Exception ex)
            {
                // The error is logged and an empty collection is returned, so a data failure shows
                // up as an empty list.
                applicationLogger.ErrorAsync("Error while getting DesignClass1 from sdf : ", ex);
                return [];
            }
        }
    }
}
