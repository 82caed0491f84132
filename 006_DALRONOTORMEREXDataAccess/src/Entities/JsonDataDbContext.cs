/*
 * SQLite-backed Entity Framework context for JSON data and design analytics view rows.
 */
using System.Data.Entity;
using System.Data.SQLite;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
public partial class JsonDataDbContext : DbContext
{
    /// <summary>
    /// True hands ownership of the new connection to the context, which disposes it.
    /// </summary>
    public JsonDataDbContext(string connectionString)
            : base(new SQLiteConnection(connectionString), true)
    {

    }

    public DbSet<JsonData> JsonDatas { get; set; }
    public DbSet<GetDesignAnalyticsDataView> GetDesignAnalyticsDataViews { get; set; }
}
}
