/*
 * Runs FEASolver.ComputeFEA on one fixed anchor-plate JSON with the FEAEnabled app setting forced
 * to a chosen value, then checks either the returned JSON or the empty result. ComputeWith writes
 * the setting into the executable's configuration file and refreshes the appSettings section so
 * ConfigurationManager rereads it. It then calls the solver and, in finally, puts back the earlier
 * value or leaves the key absent if there was none. The configuration file and the started
 * services are shared, which is why the class joins the Globals collection.
 */
using System.Configuration;
using DALRONO.TORMEREX.Shared;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tormerex.Tests.Part005
{
    [Collection("Globals")]
    public class FEASolverTests
    {
        // A plate with two anchors. The JSON text carries a quoted string with a space: it reaches
        // the solver only if its quotes are handed on intact, otherwise the text breaks apart there.
        private const string PlateInput =
            "{ \"Id\": 0, \"Name\": \"Plate 1\", \"Geometry\": { \"AnchorPlate\": { \"Thickness\": 20.0, \"Outline\": [ [0.0, 0.0], [300.0, 0.0], [300.0, 200.0], [0.0, 200.0] ], " +
            "\"YoungModulus\": 210000.0, \"PoissonsRatio\": 0.3, \"YieldStrength\": 235.0, \"PressureZone\": [ { \"A\": 0.0, \"B\": 0.0, \"C\": 0.0 } ] }, " +
            "\"Member\": { \"YoungModulus\": 30000.0 }, \"Anchors\": { \"Points\": [ { \"Force\": 12000.0, \"Point\": [50.0, 50.0] }, { \"Force\": 8000.0, \"Point\": [250.0, 150.0] } ], \"Diameter\": 12.0 }, " +
            "\"Profile\": { \"ProfileOutline\": [], \"ProfileInline\": [] }, \"Stiffeners\": [] } }";

        public FEASolverTests()
        {
            GlobalsCollection.StartServices();
        }

        private static string ComputeWith(string feaEnabled, bool isCalcOnly)
        {
            // Opens the configuration of the running test host, the same file
            // ConfigurationManager.AppSettings reads from.
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Null when no FEAEnabled key exists; finally relies on that to decide between
            // restoring a value and leaving the key out.
            string before = config.AppSettings.Settings["FEAEnabled"]?.Value;
            try
            {
                // Removed first so the key ends up holding only the new value.
                config.AppSettings.Settings.Remove("FEAEnabled");
                config.AppSettings.Settings.Add("FEAEnabled", feaEnabled);
                config.Save(ConfigurationSaveMode.Modified);
                // Without the refresh, the cached appSettings section would keep serving the old
                // value to the solver.
                ConfigurationManager.RefreshSection("appSettings");
                return FEASolver.ComputeFEA(PlateInput, isCalcOnly);
            }
            finally
            {
                config.AppSettings.Settings.Remove("FEAEnabled");
                if (before != null)
                {
                    config.AppSettings.Settings.Add("FEAEnabled", before);
                }
                config.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection("appSettings");
            }
        }

        [Fact]
        public void EnabledStartsTheSolverBesideItAndReturnsItsJsonForTheWholeInput()
        {
            JObject result = JObject.Parse(ComputeWith("true", true));

            Assert.False((bool)result["Error"]);
            // The first load case must report 20000 = 12000 + 8000, the sum of the two anchor
            // forces in the input.
            JToken loadCase = result["LoadCaseResultList"][0];
            // Both anchors of the input reached the solver: the JSON text arrived whole.
            Assert.Equal(20000.0, (double)loadCase["CompressiveForce"]);
            Assert.True((double)loadCase["MaxStressValue"] > 0);
            // A calculation-only run reports 0 for the minimum thickness; only the thickness run
            // below fills it.
            Assert.Equal(0.0, (double)result["MinAnchorPlateThickness"]);
        }

        [Fact]
        public void ThicknessRunAsksTheSolverForTheMinimumPlateThickness()
        {
            // With isCalcOnly false the solver searches for a thickness, which must be above zero
            // and at most the 20.0 plate thickness given in the input.
            JObject result = JObject.Parse(ComputeWith("true", false));

            Assert.InRange((double)result["MinAnchorPlateThickness"], 0.001, 20.0);
        }

        [Theory]
        [InlineData("false")]
        [InlineData("True")]
        public void AnythingButExactlyTrueReturnsEmptyWithoutSolving(string setting)
        {
            // The comparison is case-sensitive: "True" counts as disabled just as "false" does,
            // and the solver returns an empty string without computing.
            Assert.Equal(string.Empty, ComputeWith(setting, true));
        }
    }
}
