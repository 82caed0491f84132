/*
 * Loads the design-class lookup rows from the load repository and turns each row into a
 * DesignClass1DTO carrying its value, its English name and a name localized for
 * Globals.Default.CurrentCulture at load time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Diagnostics;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.PIR.LapSplice
{
    public class DesignClass1DTO : Models.LookupsBase<DesignClass1DTO>
    {
        #region Constructor

        /// <summary>
        /// Static, so every instance shares one repository. Each constructor call resolves it
        /// again, and that includes the call made for every item built inside GetLookups.
        /// </summary>
        private static ILoadRepository _loadRepository;

        public DesignClass1DTO()
        {
            _loadRepository = ServiceLocator.GetRequiredService<ILoadRepository>();
        }
        #endregion

        #region Methods

        public override ObservableCollection<DesignClass1DTO> GetLookups()
        {
            try
            {
                if (_loadRepository == null)
                    _loadRepository = ServiceLocator.GetRequiredService<ILoadRepository>();

                Stopwatch stopWatch = Stopwatch.StartNew();
                stopWatch.Start();
                List<DesignClass1View> listItems = _loadRepository.GetDesignClass1();
                stopWatch.Stop();
                // A null or empty result and any exception both yield an empty collection, so
                // callers cannot tell a failed load from a lookup that has no rows.
                if (listItems == null || listItems.Count == 0)
                    return new ObservableCollection<DesignClass1DTO>();
                return new ObservableCollection<DesignClass1DTO>(listItems.Select(item => new DesignClass1DTO
                {
                    Value = item.Value,
                    EngName = item.English,
                    Name = DataAccess.Helper.Utility.GetLocalizedName(item, Globals.Default.CurrentCulture)
                }));
            }
            catch (Exception)
            {
                return new ObservableCollection<DesignClass1DTO>();
            }
        }

        #endregion
    }
}
