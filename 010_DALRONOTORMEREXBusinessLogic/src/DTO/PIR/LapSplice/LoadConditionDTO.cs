/*
 * Loads the load conditions for the globally selected design method from the load repository. Each
 * one becomes a new LoadConditionDTO with its value, a name localized for the current culture and
 * its English name. The repository lives in a static field shared by all instances; each
 * constructor resolves it again from the service locator, and GetLookups resolves it only when it
 * is still null. Every failure inside the lookup, including a null selected design method, ends in
 * the catch and returns an empty collection.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using AutoMapper;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.PIR.LapSplice
{
    #region LoadConditionDTO
    public class LoadConditionDTO : LookupsBase<LoadConditionDTO>
    {

        #region [Private/Static/Const]
        private static ILoadRepository _loadRepository;
        #endregion
        #region [Constructors]

        public LoadConditionDTO()
        {
            _loadRepository = ServiceLocator.GetRequiredService<ILoadRepository>();
        }
        #endregion
        #region [Methods]
        public override ObservableCollection<LoadConditionDTO> GetLookups()
        {
            try
            {
                if (_loadRepository == null)
                {
                    _loadRepository = ServiceLocator.GetRequiredService<ILoadRepository>();
                }

                var stopWatch = Stopwatch.StartNew();
                stopWatch.Start();

                    // Reads the selection at call time, so the list reflects whichever design
                    // method is selected when GetLookups runs and must be fetched again after the
                    // selection changes.
                    var lstResult = _loadRepository.GetLoadConditions(Globals.Default.SelectedDesignMethod.Value);
                    stopWatch.Stop();
                    if (lstResult == null || lstResult.Count == 0) return new ObservableCollection<LoadConditionDTO>();

                    return new ObservableCollection<LoadConditionDTO>(from item in lstResult
                                                                    select new LoadConditionDTO
                                                                    {
                                                                        Value = item.Value,
                                                                        Name = DataAccess.Helper.Utility.GetLocalizedName(item, Globals.Default.CurrentCulture),
                                                                        EngName = item.English
                                                                    });
            }
            catch (Exception ex)
            {
                return new ObservableCollection<LoadConditionDTO>();
            }
        }

        

        #endregion
    }

    #endregion
}
