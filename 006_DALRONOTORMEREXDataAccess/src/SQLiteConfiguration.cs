/*
 * Registers the System.Data.SQLite ADO.NET factory and its Entity Framework provider services
 * under the invariant name System.Data.SQLite.EF6, so contexts using that provider can resolve
 * both through this configuration.
 */
using System.Data.Entity;
using System.Data.SQLite.EF6;

namespace DALRONO.TORMEREX.DataAccess
{
    public class SQLiteConfiguration : DbConfiguration
    {
        public SQLiteConfiguration()
        {
            // Register the ADO.NET provider
            SetProviderFactory("System.Data.SQLite.EF6", System.Data.SQLite.SQLiteFactory.Instance);

            // Register the Entity Framework provider
            SetProviderServices("System.Data.SQLite.EF6", (System.Data.Entity.Core.Common.DbProviderServices)System.Data.SQLite.EF6.SQLiteProviderFactory.Instance.GetService(typeof(System.Data.Entity.Core.Common.DbProviderServices)));
        }
    }
}
