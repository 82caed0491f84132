/*
 * Supplies the load-condition lookup list for the design method currently selected in
 * Globals.Default, through the GetLookups override of LookupsBase. Each repository row becomes a
 * LoadCondition with its value, a name localized for the current culture, and the English text in
 * EngName.
 */
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    [Serializable]
    public class LoadCondition : LookupsBase<LoadCondition>
    {

        private static IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
        /// <summary>
        /// Static and shared; reassigned by every constructor call, including each item created
        /// inside GetLookups.
        /// </summary>
        static ILoadRepository _loadRepository;
        public LoadCondition()
        {
            _loadRepository = ServiceLocator.GetRequiredService<ILoadRepository>();
        }
        public override ObservableCollection<LoadCondition> GetLookups()
        {
            try
            {
                if (_loadRepository == null)
                    _loadRepository = ServiceLocator.GetRequiredService<ILoadRepository>();

                // The design method comes from global state rather than a parameter, so the result
                // depends on what is selected when GetLookups runs.
                var items = _loadRepository.GetLoadConditions(Globals.Default.SelectedDesignMethod.Value);

                if (items == null || items.Count == 0)
                {
                    applicationLogger.InfoAsync("No data returned from GetLoadConditions.");
                    return new ObservableCollection<LoadCondition>();

                }
                else
                    return new ObservableCollection<LoadCondition>(items.Select(item => new LoadCondition()
                    {
                        Value = item.Value,
                        Name = DataAccess.Helper.Utility.GetLocalizedName(item, Globals.Default.CurrentCulture),
                        EngName = item.English,
                    }));
            }
            catch (Exception e)
            {
                // Any failure, including one raised while reading the design method, is logged and
                // yields an empty collection.
                applicationLogger.ErrorAsync("Error in method GetLoadConditions", e);
                return new ObservableCollection<LoadCondition>();
            }
        }
    }
}
