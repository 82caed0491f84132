/*
 * Runs the built FEA solver as a separate dotnet process on one fixed anchor-plate JSON and checks
 * the JSON it prints. RunSolver finds the solver assembly by starting from the test output folder.
 * It passes the plate and an option word as command-line arguments and parses standard output, and
 * each test then reads fields from that document. The Calc option is checked for a consistent mesh
 * and stresses, and the Thickness option for a minimum plate thickness.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.Json;
using Xunit;

namespace Tormerex.Tests.Part007
{
    public class FEASolverAppTests
    {
        /// <summary>
        /// A 300 by 200 plate, 20 thick, with two anchor points carrying 12000 and 8000; the Calc
        /// test expects their sum, 20000, as the compressive force.
        /// </summary>
        private const string PlateInput =
            "{\"Id\":0,\"Geometry\":{\"AnchorPlate\":{\"Thickness\":20.0,\"Outline\":[[0.0,0.0],[300.0,0.0],[300.0,200.0],[0.0,200.0]]," +
            "\"YoungModulus\":210000.0,\"PoissonsRatio\":0.3,\"YieldStrength\":235.0,\"PressureZone\":[{\"A\":0.0,\"B\":0.0,\"C\":0.0}]}," +
            "\"Member\":{\"YoungModulus\":30000.0},\"Anchors\":{\"Points\":[{\"Force\":12000.0,\"Point\":[50.0,50.0]},{\"Force\":8000.0,\"Point\":[250.0,150.0]}],\"Diameter\":12.0}," +
            "\"Profile\":{\"ProfileOutline\":[],\"ProfileInline\":[]},\"Stiffeners\":[]}}";

        /// <summary>
        /// Starts the built FEASolverApp with the arguments written as 005 FEASolver.ComputeFEA writes them.
        /// </summary>
        private static JsonElement RunSolver(string option)
        {
            var testOutput = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            // The name of the folder above the output folder is taken as the build configuration,
            // so .../bin/Debug/net10.0 gives Debug and the solver is looked up in the matching
            // Debug build.
            string configuration = testOutput.Parent.Name;
            var root = testOutput;
            // Walks up from the output folder until it reaches the folder holding the solution
            // file; the solver path is built from that root.
            while (!File.Exists(Path.Combine(root.FullName, "Tormerex.slnx")))
            {
                root = root.Parent;
            }
            string solver = Path.Combine(root.FullName, "007_FEASolverApp", "bin", configuration, "net10.0", "FEASolverApp.dll");

            var start = new ProcessStartInfo("dotnet")
            {
                Arguments = "\"" + solver + "\" \"" + PlateInput + "\" \"" + option + "\"",
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (var process = Process.Start(start))
            {
                // Standard output is read to the end before waiting, so the child cannot block on
                // a full output pipe while the test waits for it to exit.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                // A nonzero exit fails the test before any parsing is tried.
                Assert.Equal(0, process.ExitCode);
                return JsonDocument.Parse(output).RootElement;
            }
        }

        [Fact]
        public void CalcAnswersPlateMeshAndStressesWithoutThickness()
        {
            JsonElement result = RunSolver("Calc");

            Assert.False(result.GetProperty("Error").GetBoolean());
            // IDs are read as doubles so they compare directly with the Vertex_ID values below.
            var vertexIds = result.GetProperty("VertexList").EnumerateArray().Select(v => v.GetProperty("ID").GetDouble()).ToList();
            Assert.NotEmpty(vertexIds);
            // Triangle entries are positions in VertexList, not IDs, so each must lie between 0
            // and the vertex count minus one.
            Assert.All(result.GetProperty("TriangleList").EnumerateArray(),
                triangle => Assert.All(triangle.EnumerateArray(), index => Assert.InRange(index.GetInt32(), 0, vertexIds.Count - 1)));
            JsonElement loadCase = result.GetProperty("LoadCaseResultList")[0];
            // There is one stress per vertex, in the same order as VertexList.
            Assert.Equal(vertexIds, loadCase.GetProperty("StressList").EnumerateArray().Select(s => s.GetProperty("Vertex_ID").GetDouble()));
            Assert.True(loadCase.GetProperty("MaxStressValue").GetDouble() > 0);
            Assert.Equal(20000.0, loadCase.GetProperty("CompressiveForce").GetDouble());
            // Calc leaves the thickness result at 0; only the Thickness option fills it in.
            Assert.Equal(0.0, result.GetProperty("MinAnchorPlateThickness").GetDouble());
        }

        [Fact]
        public void ThicknessAnswersMinimumAnchorPlateThickness()
        {
            JsonElement result = RunSolver("Thickness");

            Assert.False(result.GetProperty("Error").GetBoolean());
            Assert.Empty(result.GetProperty("MessageList").EnumerateArray());
            // The minimum must be positive and no more than the plate's given thickness of 20.
            Assert.InRange(result.GetProperty("MinAnchorPlateThickness").GetDouble(), 0.001, 20.0);
        }
    }
}
