/*
 * Loads the sample workbook for a design preset through `LoadTestData` and publishes the resulting
 * DataSet to `Globals.Default.TestData`. Any exception is logged and swallowed, so the global
 * keeps its previous value.
 */
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using System;
using System.Linq;

namespace DALRONO.TORMEREX.DataAccess.Helper
{
    public static class LoadInitialData
    {
        /// <summary>
        /// Resolved when the type is first used.
        /// </summary>
        static IApplicationLogger Logger = ServiceLocator.GetRequiredService<IApplicationLogger>();
        public static void LoadTestDataFromExcel(DesignPresets presets)
        {
            try
            {
                LoadTestData.LoadDataFromExcel(presets);
                Globals.Default.TestData = LoadTestData.TestData;
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while loading test data from Excel - LoadTestDataFromExcel()", ex);
            }
        }
    }
}
