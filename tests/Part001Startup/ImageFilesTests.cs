using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DALRONO.TORMEREX.Shared;
using Xunit;

namespace Tormerex.Tests.Part001Startup
{
    /// <summary>
    /// The images the program opens by path beside itself (report equations, result tooltips) lie in the UI's output.
    /// </summary>
    public class ImageFilesTests
    {
        [Fact]
        public void EveryImagePathTheCodeNamesIsInTheProgramOutput()
        {
            var testOutput = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            var root = testOutput;
            while (!File.Exists(Path.Combine(root.FullName, "Tormerex.slnx")))
            {
                root = root.Parent;
            }
            string output = Path.Combine(root.FullName, "001_DALRONOTORMEREXUIPresentation", "bin", testOutput.Parent.Name, "net10.0-windows");

            // The paths as the code and views spell them; a tooltip's file is named by its enum value.
            var pattern = new Regex(@"Images[/\\]+[A-Za-z0-9_ ./\\-]+\.(png|jpg|gif|jpeg|bmp|ico)", RegexOptions.IgnoreCase);
            var paths = Directory.GetDirectories(root.FullName, "0*")
                .SelectMany(part => Directory.EnumerateFiles(part, "*.*", SearchOption.AllDirectories))
                .Where(f => (f.EndsWith(".cs") || f.EndsWith(".xaml")) && !f.Contains(Path.DirectorySeparatorChar + "obj" + Path.DirectorySeparatorChar))
                .SelectMany(f => pattern.Matches(File.ReadAllText(f)).Select(m => Regex.Replace(m.Value, @"[/\\]+", "/")))
                .Concat(Enum.GetNames(typeof(TensionTooltip)).Select(n => $"Images/Reports/CBP/Tension/{n}.PNG"))
                .Concat(Enum.GetNames(typeof(ShearTooltip)).Select(n => $"Images/Reports/CBP/Shear/{n}.PNG"))
                .Concat(Enum.GetNames(typeof(MasonryTensionTooltip)).Select(n => $"Images/Reports/Masonry/Tension/{n}.PNG"))
                .Concat(Enum.GetNames(typeof(MasonryShearTooltip)).Select(n => $"Images/Reports/Masonry/Shear/{n}.PNG"))
                .Distinct().ToList();

            // The program runs on Windows, whose file names ignore case.
            var shipped = Directory.EnumerateFiles(Path.Combine(output, "Images"), "*", SearchOption.AllDirectories)
                .Select(f => Path.GetRelativePath(output, f).Replace('\\', '/')).ToHashSet(StringComparer.OrdinalIgnoreCase);
            Assert.True(paths.Count > 150);
            Assert.Empty(paths.Where(p => !shipped.Contains(p)));
        }
    }
}
