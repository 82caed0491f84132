using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using Newtonsoft.Json;
using Xunit;

namespace Tormerex.Tests.Part001Visual
{
    /// <summary>
    /// The heat map and optimise-thickness commands: the FEA input of a CBP design, serialised as
    /// the commands serialise it, goes through FEASolver.ComputeFEA to FEASolverApp, and the answer
    /// is parsed into the FEAOutputModel that the heat map draws. The view model that fills the
    /// input (FEALayoutViewModel.FEAInputResolver) holds WPF fields and cannot be built without the
    /// desktop runtime, so the input is filled here field by field as the resolver fills it.
    /// </summary>
    [Collection("Globals")]
    public class FEAHeatMapRoundTripTests
    {
        // An imperial design: a 12 x 10 in plate, 3/4 in thick (E 29000 ksi, Fy 36 ksi, safety
        // factor 0.9), four 5/8 in anchors pulling 1500, 1500, 1000 and 1000 lbf.
        private static readonly double[][] PlateOutline = { new[] { 0.0, 0.0 }, new[] { 12.0, 0.0 }, new[] { 12.0, 10.0 }, new[] { 0.0, 10.0 }, new[] { 0.0, 0.0 } };
        private static readonly double[][] Anchors = { new[] { 2.0, 2.0 }, new[] { 10.0, 2.0 }, new[] { 10.0, 8.0 }, new[] { 2.0, 8.0 } };
        private static readonly double[] AnchorForces = { 1500, 1500, 1000, 1000 };
        private const double PlateThickness = 0.75;

        public FEAHeatMapRoundTripTests()
        {
            Part005.GlobalsCollection.StartServices();
            Globals.Default.ToCurrentDesignUnit = (int)UnitSystem.Imperial;
        }

        private static FEAInputModel InputOfDesign()
        {
            var input = new FEAInputModel();
            // The closing point of the plate outline is not sent.
            foreach (double[] point in PlateOutline.Take(PlateOutline.Length - 1))
            {
                input.Geometry.AnchorPlate.Outline.Add(new List<double> { UnitConversions.ConvertFEAInputLengths(point[0]), UnitConversions.ConvertFEAInputLengths(point[1]) });
            }
            input.Geometry.AnchorPlate.Thickness = UnitConversions.ConvertFEAInputLengths(PlateThickness);
            input.Geometry.AnchorPlate.YoungModulus = UnitConversions.ConvertFEAInputPressures(29000000);
            input.Geometry.AnchorPlate.PoissonsRatio = 0.3;
            input.Geometry.AnchorPlate.YieldStrength = UnitConversions.ConvertFEAInputPressures(36000) * 0.9;
            input.Geometry.AnchorPlate.PressureZone = new List<PressureZone> { new PressureZone { A = 0, B = 0, C = 0 } };
            input.Geometry.Member.YoungModulus = 30000;
            for (int i = 0; i < Anchors.Length; i++)
            {
                var anchor = new PointList { Force = UnitConversions.ConvertFEAInputForces(AnchorForces[i]) };
                anchor.Point.AddRange(new[] { UnitConversions.ConvertFEAInputLengths(Anchors[i][0]), UnitConversions.ConvertFEAInputLengths(Anchors[i][1]) });
                input.Geometry.Anchors.Points.Add(anchor);
            }
            input.Geometry.Anchors.Diameter = UnitConversions.ConvertFEAInputLengths(0.625);
            input.Id = 0;
            return input;
        }

        private static FEAOutputModel Solve(bool isCalcOnly)
        {
            string json = JsonConvert.SerializeObject(InputOfDesign());
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            string before = config.AppSettings.Settings["FEAEnabled"]?.Value;
            try
            {
                config.AppSettings.Settings.Remove("FEAEnabled");
                config.AppSettings.Settings.Add("FEAEnabled", "true");
                config.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection("appSettings");
                return JsonConvert.DeserializeObject<FEAOutputModel>(FEASolver.ComputeFEA(json, isCalcOnly));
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
        public void HeatMapRunAnswersAMeshWithAStressAtEveryVertex()
        {
            FEAOutputModel result = Solve(true);

            // The heat map opens only for a result with no error and an empty message list.
            Assert.False(result.Error);
            Assert.NotNull(result.MessageList);
            Assert.Empty(result.MessageList);
            Assert.NotEmpty(result.VertexList);
            Assert.NotEmpty(result.TriangleList);
            Assert.All(result.TriangleList, triangle => Assert.All(triangle.Take(3), index => Assert.InRange(index, 0, result.VertexList.Count - 1)));
            // The heat map colours each vertex by the first load case's stress with its ID.
            DesignLoad loadCase = result.LoadCaseResultList[0];
            Assert.All(result.VertexList, vertex => Assert.Contains(loadCase.StressList, stress => stress.Vertex_ID == vertex.ID));
            Assert.True(loadCase.StressList.Max(stress => stress.VonMisesStress) > 0);
            // Every anchor of the design reached the solver: the tension it reports is theirs, in N.
            Assert.Equal(UnitConversions.ConvertFEAInputForces(AnchorForces.Sum()), loadCase.CompressiveForce, 2);
        }

        [Fact]
        public void OptimiseThicknessRunAnswersAThinnerPlateInTheDesignUnit()
        {
            FEAOutputModel result = Solve(false);

            Assert.False(result.Error);
            double thickness = UnitConversions.ConvertFEAOutputLengths(result.MinAnchorPlateThickness);
            Assert.InRange(thickness, 0.001, PlateThickness);
        }
    }
}
