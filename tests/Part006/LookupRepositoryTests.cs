/*
 * Checks the lookup repositories, resolved through the ServiceLocator as the program resolves
 * them, against a per-run copy of Lookups.db. The static field copies the database into a fresh
 * temp folder once, points Globals.Default.SdfFilePath there and makes sure
 * CommonDBHelper.ConnString names that copy. Each constructor reads that field, so the copy exists
 * before any service is built, and then builds a new provider. Each test reads lists through one
 * repository interface. Two tests first write their own rows into the copy, so those writes land
 * only in the temp file.
 */
using System;
using System.IO;
using System.Linq;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Shared;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Tormerex.Tests.Part006
{
    /// <summary>
    /// The lookup repositories as the program resolves them (ServiceConfigurator, ServiceLocator), on a copy of the
    /// Lookups.db built from the shipped SQL, placed where Globals.Default.SdfFilePath points before CommonDBHelper
    /// first builds its connection string.
    /// </summary>
    public class LookupRepositoryTests
    {
        /// <summary>
        /// A static initializer runs once for the type, before the constructor first reads the
        /// field, so every test shares one database copy and sees rows that earlier tests inserted.
        /// </summary>
        private static readonly string SdfFolder = CopyLookupsDb();

        private static string CopyLookupsDb()
        {
            // A Guid in "N" format (32 hex digits, no dashes) gives each run its own folder, so
            // inserts never reach the shipped file or another run's copy.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "tormerex-sdf-" + Guid.NewGuid().ToString("N"))).FullName;
            // File.Copy without overwrite throws if the target exists; the freshly created folder
            // is empty, so the copy cannot collide.
            File.Copy(Path.Combine(AppContext.BaseDirectory, "SDF", "Lookups.db"), Path.Combine(folder, "Lookups.db"));
            // This has to be set before CommonDBHelper first builds its connection string, because
            // that string is built from this path.
            Globals.Default.SdfFilePath = folder;
            // CommonDBHelper takes its logger from the ServiceLocator when it first builds the connection string.
            ServiceLocator.Initialize(ServiceConfigurator.BuildServiceProvider(additionalServices: new ServiceCollection()));
            // A null ConnString makes the null-conditional yield null, and null != true, so a
            // missing string also takes the branch. A string pointing at another folder gives
            // false and is overwritten too.
            if (CommonDBHelper.ConnString?.Contains(folder) != true)
            {
                // Another test built the connection string first: point it at this copy as the static constructor does.
                CommonDBHelper.ConnString = $@"Data Source=""{Path.Combine(folder, "Lookups.db")}"";Version=3;";
            }
            return folder;
        }

        public LookupRepositoryTests()
        {
            // Reading SdfFolder forces the static initializer to run before the provider below is
            // built and any repository is resolved.
            Assert.NotNull(SdfFolder);
            // xUnit creates a new instance for each test, so each test resolves its repositories
            // from a freshly built provider.
            ServiceLocator.Initialize(ServiceConfigurator.BuildServiceProvider(additionalServices: new ServiceCollection()));
        }

        private static T Repository<T>() => ServiceLocator.GetRequiredService<T>();

        [Fact]
        public void StartScreenListsDesignMethodsTypesUnitsAndPresets()
        {
            var design = Repository<IDesignRepository>();

            // Single fails on zero or on several method rows with Value 40, so this also checks
            // that the value is unique.
            Assert.Equal("ACI 318-19", design.LoadDesignMethods().Single(m => m.Value == 40).Spec_English);
            // Sorting the values makes the check independent of the order in which the repository
            // returns rows.
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, design.LoadDesignTypes().Select(t => t.Value).OrderBy(v => v));
            DesignUnitsView metric = design.LoadDesignUnits().Single(u => u.Value == 2);
            Assert.Equal("Métrique", metric.GetLocalizedName(Cultures.French));
            Assert.Contains(design.LoadDesignPresets(), p => p.English == "Starter bars" && p.SelectedDesignType == 3);
            // The design summary finds the open design's preset by its enum name (DesignSummaryViewModel: First, or the start-up error).
            for (int v = 0; v <= 9; v++)
            {
                // For each DesignPresets value from 0 to 9, a preset whose EngName equals the enum
                // name, compared after ToUpper, must exist and carry that same number. First
                // throws when no name matches.
                Assert.Equal(v, design.LoadDesignPresets().First(t => t.EngName.ToUpper() == ((DesignPresets)v).ToString().ToUpper()).SelectedDesignPresetEnum);
            }
            // A preset opens from its template, which ships in Lookups.db.
            string template = Repository<IAnalyticsRepository>().GetJsonData("sampledatastarterbar").JsonDataString;
            // The template JSON holds its data as a string under "XML". The cast pulls that string
            // out so it can be searched for preset 0.
            Assert.Contains("\"SelectedDesignPreset\":0", (string)Newtonsoft.Json.Linq.JObject.Parse(template)["XML"]);
        }

        [Fact]
        public void AnAnchorIsFoundInTheTreeAndItsSizesMaterialsAndPropertiesFollow()
        {
            var anchors = Repository<IAnchorRepository>();

            var wedge = anchors.GetAnchorTreeData(1, Cultures.English).First(a => a.AnchorFamily == "PBM-W2 Wedge Anchor");
            // The wedge's family, group, type and material ids feed the size query. MaterialID is
            // nullable, so .Value throws if the tree row has no material.
            var sizes = anchors.GetAnchorsizesForSelectedAnchorCBP<GetAnchorsizesForSelectedAnchorCBPMechanicalView>(wedge.AnchorFamilyId, wedge.AnchorGroupId, wedge.AnchorTypeID, wedge.MaterialID.Value);
            Assert.Contains(sizes, s => s.AnchorDisplaySize == "3/8");
            var materials = anchors.GetAnchorMaterialsForSelectedAnchorCBP<GetAnchorMaterialsForSelectedAnchorCBPMechanicalView>(wedge.AnchorFamilyId, wedge.AnchorGroupId, wedge.AnchorTypeID, specificationID: 1);
            // Assert.Single both requires exactly one material row and returns it for the grade
            // check.
            Assert.Equal("SAE 1038, zinc plated", Assert.Single(materials).MaterialGradeEnglish);
            var properties = anchors.LoadAdditionalPropertiesForMechanicalAnchors<LoadAdditionalPropertiesForMechanicalAnchorsView>(wedge.AnchorFamilyId, wedge.AnchorGroupId, wedge.AnchorTypeID, wedge.MaterialID.Value, "3/8", 1);
            Assert.Equal(new[] { 10111, 10112 }, properties.Select(p => p.ACIMechanicalEmbedmentID).OrderBy(id => id));
        }

        /// <summary>
        /// The shipped SQL has no table for this view yet: the test lays one out from the entity (value columns default
        /// to 0) and adds its own rows.
        /// </summary>
        private static void AddMasonryCalculationRows(params (int Id, double Diameter, int HoleLocation, double HefMin, double HefMax)[] rows)
        {
            // ACIChemicalID and ACIChemicalId name one column: SQLite compares names without case.
            var properties = typeof(GetAdditionalPropertiesForMasonryAdhesiveAnchorsForCalculationsView).GetProperties().DistinctBy(p => p.Name.ToUpperInvariant());
            // Non-nullable value types become NUMERIC NOT NULL DEFAULT 0, so columns the insert
            // omits read back as 0 instead of null. Strings become TEXT, and nullable or other
            // types become NUMERIC.
            string columns = string.Join(", ", properties.Select(p => "[" + p.Name + "]" + (p.PropertyType.IsValueType && Nullable.GetUnderlyingType(p.PropertyType) == null ? " NUMERIC NOT NULL DEFAULT 0" : (p.PropertyType == typeof(string) ? " TEXT" : " NUMERIC"))));
            using var connection = new System.Data.SQLite.SQLiteConnection(CommonDBHelper.ConnString);
            connection.Open();
            // IF NOT EXISTS lets a later call reuse the table in the shared copy; rows from
            // earlier calls stay in it.
            using (var create = new System.Data.SQLite.SQLiteCommand("CREATE TABLE IF NOT EXISTS [vw_GetAdditionalPropertiesForMasonryAdhesiveAnchorsForCalculations] (" + columns + ")", connection))
            {
                create.ExecuteNonQuery();
            }
            foreach (var row in rows)
            {
                // Group 2, hole condition 9 and 'Threaded rod' are fixed. Only the id, diameter,
                // hole location and embedment range vary between rows.
                using var insert = new System.Data.SQLite.SQLiteCommand("INSERT INTO [vw_GetAdditionalPropertiesForMasonryAdhesiveAnchorsForCalculations] (ACIChemicalID, AnchorGroupId, NominalDiameter, HoleConditionID, HoleLocationID, ProductMaterialEnglish, HefMin, HefMax) VALUES (@id, 2, @diameter, 9, @location, 'Threaded rod', @hefMin, @hefMax)", connection);
                insert.Parameters.AddWithValue("@id", row.Id);
                insert.Parameters.AddWithValue("@diameter", row.Diameter);
                insert.Parameters.AddWithValue("@location", row.HoleLocation);
                insert.Parameters.AddWithValue("@hefMin", row.HefMin);
                insert.Parameters.AddWithValue("@hefMax", row.HefMax);
                insert.ExecuteNonQuery();
            }
        }

        [Fact]
        public void MasonryCalculationRowsFitTheEmbedmentAndLocationElseEveryRowOfTheSizeComes()
        {
            // Two rows share the 0.5 diameter but differ in location and range; the third has
            // diameter 0.625.
            AddMasonryCalculationRows((9001, 0.5, 1, 3.0, 6.0), (9002, 0.5, 2, 6.5, 10.0), (9003, 0.625, 1, 3.0, 10.0));
            var anchors = Repository<IAnchorRepository>();

            // Trace: hef 4.0 at diameter 0.5 and location 1 falls in 9001's 3.0–6.0. 9002 has
            // location 2 and 9003 has diameter 0.625, so only 9001 comes back.
            var fitting = anchors.GetAdditionalPropertiesForMasonryAdhesiveAnchorsForCalculations<GetAdditionalPropertiesForMasonryAdhesiveAnchorsForCalculationsView>(2, 4.0, 0.5, 9, "Threaded rod", 1, true);
            Assert.Equal(9001, Assert.Single(fitting).ACIChemicalID);
            // hef 8.0 exceeds 9001's maximum of 6.0, and 9002 has the wrong location, so no row
            // fits.
            Assert.Empty(anchors.GetAdditionalPropertiesForMasonryAdhesiveAnchorsForCalculations<GetAdditionalPropertiesForMasonryAdhesiveAnchorsForCalculationsView>(2, 8.0, 0.5, 9, "Threaded rod", 1, true));
            // The row variant with no fitting row returns every 0.5 row whatever its location, so
            // 9001 and 9002 come back, not 9003.
            var ofTheSize = anchors.GetAdditionalPropertiesForMasonryAdhesiveAnchorsForRowCalculations<GetAdditionalPropertiesForMasonryAdhesiveAnchorsForCalculationsView>(2, 8.0, 0.5, 9, "Threaded rod", 1, true);
            Assert.Equal(new int?[] { 9001, 9002 }, ofTheSize.Select(r => r.ACIChemicalID).OrderBy(id => id));
        }

        [Fact]
        public void TwoApprovalsFilterAsEitherUnderOrAndAsBothUnderAnd()
        {
            var library = Repository<IOpenLibraryRepository>();

            // Condition values as ApprovalCondition lists them: 1 OR, 2 AND.
            Assert.Equal(new[] { 201, 202 }, library.LoadApprovalsOnAnchorGroupandAnchorTypeID(2, 3, "201,202", 1).Select(a => a.ApprovalId).OrderBy(id => id));
            // Under AND, no shipped row for group 2 and type 3 lists both 201 and 202, so the list
            // is empty.
            Assert.Empty(library.LoadApprovalsOnAnchorGroupandAnchorTypeID(2, 3, "201,202", 2));
            // With 0 in place of the first id, AND returns a single row, the one with approval
            // 202.
            Assert.Equal(202, Assert.Single(library.LoadApprovalsOnAnchorGroupandAnchorTypeID(2, 3, "0,202", 2)).ApprovalId);

            // A style listed under both approvals (the test's own rows, under a group and type of their own) passes AND.
            using (var connection = new System.Data.SQLite.SQLiteConnection(CommonDBHelper.ConnString))
            {
                connection.Open();
                // Style 901 has a row for each of 911 and 912, while 902 has only 911. Group and
                // type 9 keep these rows apart from the shipped ones.
                using var insert = new System.Data.SQLite.SQLiteCommand("INSERT INTO [vw_LoadApprovalsOnAnchorGroupandAnchorTypeID] (Value, AnchorGroupId, AnchorTypeId, ApprovalId, Name) VALUES (901, 9, 9, 911, 'S1'), (901, 9, 9, 912, 'S1'), (902, 9, 9, 911, 'S2')", connection);
                insert.ExecuteNonQuery();
            }
            // Only 901 carries both approvals, so it is the one style that passes AND.
            Assert.Equal(901, Assert.Single(library.LoadApprovalsOnAnchorGroupandAnchorTypeID(9, 9, "911,912", 2)).Value);
        }

        [Fact]
        public void InstallationListsFollowTheDesignMethod()
        {
            var installations = Repository<IInstallationsRepository>();

            Assert.Equal(new[] { "Down (floor)", "Overhead", "Horizontal (wall)" }, installations.GetDirections().OrderBy(d => d.Value).Select(d => d.English));
            Assert.Equal(new[] { 1, 2 }, installations.GetHoleConditions(1).Select(h => h.Value).OrderBy(v => v));
            Assert.Equal("Espacement < 150 mm", installations.GetSpacingTension(1).Single(s => s.Value == 2).GetLocalizedName(Cultures.French));
            // Value is compared through Convert.ToString, so the check holds whatever numeric type
            // the view uses.
            Assert.Equal("Hollow drill bit", installations.GetDrillBitTypesForPIR().Single(d => Convert.ToString(d.Value) == "3").English);
            // The PIR screens set lambda_a by these names (OnMaterialLambdaValue: 1.0 and 0.75).
            Assert.Equal(new[] { "Normalweight", "Sand-Lightweight" }, installations.GetMaterialBaseTypes(40).Where(m => m.Value < 3).OrderBy(m => m.Value).Select(m => m.English));
        }

        [Fact]
        public void GeometryListsHoldThePlateShapes()
        {
            var geometry = Repository<IGeometryRepository>();

            // DisplayOrder gives the order the shapes are listed in: rectangular, circular, then
            // no plate.
            Assert.Equal(new[] { "Rectangular", "Circular", "No plate" }, geometry.GetPlateShapes().OrderBy(s => s.DisplayOrder).Select(s => s.EngName));
        }

        [Fact]
        public void LoadListsFollowTheDesignMethod()
        {
            var loads = Repository<ILoadRepository>();

            Assert.Equal(new[] { 1, 4 }, loads.GetLoadCombinations(1).Select(c => c.Value).OrderBy(v => v));
            Assert.Equal(new[] { 6, 7, 8 }, loads.GetSeismicConditionsV(2).Select(c => c.Value).OrderBy(v => v));
        }

        [Fact]
        public void LabelsComeInTheCurrentCultureAndFallBackToEnglish()
        {
            // The labels come back as a dictionary keyed by label name, here filled for French.
            var labels = Repository<ILocalizationRepository>().LoadAllLocalizedLabels(Cultures.French);
            Assert.Equal("Taux de travail", labels["Utilization"]);
            Assert.Equal("h/min", labels["HminLabel"]);

            // The culture is saved and restored in finally, so later tests see the earlier culture
            // even when an assertion fails.
            Cultures before = Globals.Default.CurrentCulture;
            try
            {
                Globals.Default.CurrentCulture = Cultures.French;
                // LocalizedText reads Globals.Default.CurrentCulture at access time, so switching
                // the culture changes the same property's text.
                Assert.Equal("Taux de travail", LocalizedTexts.LocalizedText.Utilization);
                Globals.Default.CurrentCulture = Cultures.German;
                Assert.Equal("Ausnutzung", LocalizedTexts.LocalizedText.Utilization);
            }
            finally
            {
                Globals.Default.CurrentCulture = before;
            }
        }
    }
}
