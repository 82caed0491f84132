using System;
using System.IO;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Utility;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.Shared;
using Microsoft.Extensions.DependencyInjection;

namespace Tormerex.Tests.Part010
{
    /// <summary>
    /// Services built as App builds them (its collection, the business-logic registrations, the
    /// conventions), AutoMapper initialised as at start-up, and a copy of the shipped Lookups.db
    /// where Globals points before the first connection string is built.
    /// </summary>
    internal static class ProgramFixture
    {
        private static readonly object Gate = new object();
        private static bool started;

        public static void Start()
        {
            lock (Gate)
            {
                if (started) return;
                string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "tormerex-sdf-" + Guid.NewGuid().ToString("N"))).FullName;
                File.Copy(Path.Combine(AppContext.BaseDirectory, "SDF", "Lookups.db"), Path.Combine(folder, "Lookups.db"));
                Globals.Default.SdfFilePath = folder;
                // MainWindow points this at the user's documents; saved designs go there.
                Globals.Default.AppSettingsFolderPath = folder;
                var services = new ServiceCollection();
                services.ConfigureBusinessLogicServices();
                ServiceLocator.Initialize(ServiceConfigurator.BuildServiceProvider(additionalServices: services));
                if (CommonDBHelper.ConnString?.Contains(folder) != true)
                {
                    CommonDBHelper.ConnString = $@"Data Source=""{Path.Combine(folder, "Lookups.db")}"";Version=3;";
                }
                AutoMapperConfiguration.Initialize();
                started = true;
            }
        }

        /// <summary>Opens a start template of Lookups.db as the start screen does, in US customary units.</summary>
        public static void OpenTemplate(string name, int designUnit = 1)
        {
            Start();
            Globals.Default.ToCurrentDesignUnit = Globals.Default.CurrentDesignUnit = designUnit;
            StartupProjectMessageHelper.Instance.FileOpen(name, new DesignUnit { Value = designUnit }, true);
        }
    }
}
