/*
 * Exercises the per-user JSON store against a real SQLite file in a throwaway folder. A static
 * initializer points XDG_DATA_HOME at a unique temporary directory once per process. Each
 * constructor then deletes any store file an earlier test left and rebuilds the ServiceLocator, so
 * every test starts from a known state. The tests cover three cases: a store created from nothing,
 * a hand-built store that has only the JsonData table, and a refused analytics insert followed by
 * a JSON save.
 */
using System;
using System.Data.SQLite;
using System.IO;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.DataAccess.Repository;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Tormerex.Tests.Part006
{
    /// <summary>
    /// The per-user JSON store as the program opens it: JsonDataDBHelper.InitializeJsonDB, then the repository resolved
    /// through the ServiceLocator. LocalApplicationData (XDG_DATA_HOME here) points at a
    /// temporary folder.
    /// </summary>
    public class JsonStoreTests
    {
        /// <summary>Set once for the process, so other parts' tests see one LocalApplicationData throughout.</summary>
        private static readonly string DataHome = CreateDataHome();

        /// <summary>
        /// This runs through the static field initializer, before the class first reads DataHome.
        /// On Linux, .NET resolves LocalApplicationData from XDG_DATA_HOME, so the store is created
        /// under this folder. The N-format GUID gives each run its own folder.
        /// </summary>
        private static string CreateDataHome()
        {
            string dataHome = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "tormerex-tests-" + Guid.NewGuid().ToString("N"))).FullName;
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);
            return dataHome;
        }

        /// <summary>
        /// The store file is expected at this location under the data folder, and the tests check
        /// for and delete this exact file.
        /// </summary>
        private readonly string _databasePath = Path.Combine(DataHome, "Example Company", "SDF", "JsonDataDB.db");

        public JsonStoreTests()
        {
            if (File.Exists(_databasePath))
            {
                // Pooled SQLite connections from an earlier test can keep the file open, so the
                // pools are cleared before the delete.
                SQLiteConnection.ClearAllPools();
                File.Delete(_databasePath);
            }
            ServiceLocator.Initialize(ServiceConfigurator.BuildServiceProvider(additionalServices: new ServiceCollection()));
        }

        [Fact]
        public void MissingStoreIsCreatedAndASavedDesignReadsBack()
        {
            Assert.False(File.Exists(_databasePath));
            JsonDataDBHelper.InitializeJsonDB();
            Assert.True(File.Exists(_databasePath));

            // LoadFile.Save writes designs through the class itself.
            var repository = new JsonDataRepository(false);
            // Adding and then updating the same name leaves one design whose JSON is the second
            // string. Reading it back as lower-case "slab a" still finds it.
            repository.AddJsonData("{\"DesignName\":\"Slab A\",\"XML\":\"first\"}", "Slab A", "User", "User");
            repository.UpdateDesign("Slab A", "{\"DesignName\":\"Slab A\",\"XML\":\"second\"}", "User", "User");

            var stored = ServiceLocator.GetRequiredService<IJsonDataRepository>().GetJsonData("slab a");
            Assert.Equal("{\"DesignName\":\"Slab A\",\"XML\":\"second\"}", stored.JsonDataString);
            Assert.Equal("User", stored.TemplateType);
            Assert.NotNull(stored.ModifiedOn);
        }

        [Fact]
        public void ExistingStoreKeepsItsRowsAndGainsTheMissingTable()
        {
            // The store is built by hand with only the JsonData table and one row. The using block
            // closes the connection before initialization opens the file.
            Directory.CreateDirectory(Path.GetDirectoryName(_databasePath));
            using (var connection = new SQLiteConnection($"Data Source={_databasePath};Version=3;"))
            {
                connection.Open();
                using var create = new SQLiteCommand("CREATE TABLE JsonData ([Id] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL, [JsonData] text NULL, [Type] text NULL, [CreatedOn] text NOT NULL, [ModifiedOn] text NULL, [ModifiedBy] text NULL, [TemplateType] nvarchar(20) NULL)", connection);
                create.ExecuteNonQuery();
                using var insert = new SQLiteCommand("INSERT INTO JsonData ([JsonData], [Type], [CreatedOn]) VALUES (@json, @type, @created)", connection);
                insert.Parameters.AddWithValue("@json", "{\"Culture\":1}");
                insert.Parameters.AddWithValue("@type", "LangSettings");
                insert.Parameters.AddWithValue("@created", "2024-01-02 03:04:05");
                insert.ExecuteNonQuery();
            }

            JsonDataDBHelper.InitializeJsonDB();

            var repository = ServiceLocator.GetRequiredService<IJsonDataRepository>();
            Assert.Equal("{\"Culture\":1}", repository.GetJsonData("LangSettings").JsonDataString);
            // The analytics calls work although the test created only JsonData. One row is
            // inserted, read back by file name and deleted by file id, and the table is then
            // empty.
            repository.InsertIntoDesignAnalyticsTable("user-1", "file-1", "Slab A", "03/14/2024 09:05:00 +00:00", "03/14/2024 09:05:00 +00:00", new byte[] { 1, 2 }, "fa-1", 0, "TORMEREX", true, 1, "English");
            Assert.Equal("Slab A", Assert.Single(repository.GetDesignAnalyticsData()).DesignFileName);
            Assert.True(repository.DeleteFromDesignAnalytics("file-1"));
            Assert.Empty(repository.GetDesignAnalyticsData());
        }

        [Fact]
        public void JsonStillSavesAfterAnAnalyticsRowWithoutProfileIdFails()
        {
            JsonDataDBHelper.InitializeJsonDB();
            var repository = ServiceLocator.GetRequiredService<IJsonDataRepository>();

            // Saving a design with no signed-in profile passes a null user id, which the table refuses.
            repository.InsertIntoDesignAnalyticsTable(null, "file-1", "Slab A", "03/14/2024 09:05:00 +00:00", "03/14/2024 09:05:00 +00:00", new byte[] { 1 }, "fa-1", 0, "TORMEREX", false, 1, "English");
            // The refused insert above does not stop the test. This save still writes the design,
            // and no analytics row remains.
            repository.AddOrUpdateJson("{\"DesignName\":\"Slab A\"}", "Slab A");

            Assert.Equal("{\"DesignName\":\"Slab A\"}", repository.GetJsonData("Slab A").JsonDataString);
            Assert.Empty(repository.GetDesignAnalyticsData());
        }
    }
}
