/*
 * Loads the DesignClass2 lookup list from the load repository and turns each returned item into a
 * new DesignClass2DTO carrying its value and a name localized for the current culture. The
 * repository is held in one static field shared by every instance. Each constructor call resolves
 * it again from the service locator, and GetLookups resolves it only if it is still null. Any
 * exception in the lookup is swallowed and yields an empty collection, as does a null or empty
 * repository result.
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
    #region DesignClass2DTO
    public class DesignClass2DTO : LookupsBase<DesignClass2DTO>
    {

        #region [Private/Static/Const]
        /// <summary>
        /// Static, so the instance constructed last decides which repository every DesignClass2DTO
        /// uses.
        /// </summary>
        private static ILoadRepository _loadRepository;
        #endregion
        #region [Constructors]

        public DesignClass2DTO()
        {
            _loadRepository = ServiceLocator.GetRequiredService<ILoadRepository>();
        }
        #endregion
        #region [Methods]
        public override ObservableCollection<DesignClass2DTO> GetLookups()
        {
            try
            {
                if (_loadRepository == null)
                {
                    _loadRepository = ServiceLocator.GetRequiredService<ILoadRepository>();
                }

                var stopWatch = Stopwatch.StartNew();
                stopWatch.Start();

                    var lstResult = _loadRepository.GetDesignClass2();
                    stopWatch.Stop();
                    // A null or empty result gives an empty collection rather than null, so
                    // callers of GetLookups always receive a collection.
                    if (lstResult == null || lstResult.Count == 0) return new ObservableCollection<DesignClass2DTO>();

                    return new ObservableCollection<DesignClass2DTO>(from item in lstResult
                                                                    select new DesignClass2DTO
                                                                    {
                                                                        Value = item.Value,
                                                                        Name = DataAccess.Helper.Utility.GetLocalizedName(item, Globals.Default.CurrentCulture),
                                                                        EngName = EngName
                                                                    });
            }
            catch (Exception ex)
            {
                return new ObservableCollection<DesignClass2DTO>();
            }
        }

        #endregion
    }

    #endregion
}
