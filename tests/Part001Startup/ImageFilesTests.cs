using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text.RegularExpressions;
using DALRONO.TORMEREX.Shared;
using Xunit;

namespace Tormerex.Tests.Part001Startup
{
    /// <summary>
    /// The images the program opens by path beside itself (report equations, result tooltips) lie in the UI's output;
    /// the files under Resources/ that XAML and code load by pack URI are in its resources.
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

        [Fact]
        public void EveryResourcesPathTheCodeNamesIsInTheProgramResources()
        {
            var root = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(root.FullName, "Tormerex.slnx")))
            {
                root = root.Parent;
            }

            // The paths as the code and views spell them, and the names the 3D toolbars' loaders put under Resources/
            // (BitmapImageCache.OptimizeImageForUI under Resources/ToolBar_ArrowIcons/); a XAML page ships compiled.
            var pattern = new Regex(@"Resources[/\\]+[A-Za-z0-9_ %./\\-]+\.(png|jpg|gif|jpeg|bmp|ico|svg|xaml)");
            var loaders = new Regex(@"(OptimizeImageForUI(?:WithGenericPath)?|GetUriFromResource)\(""([^""]+)""");
            var paths = Directory.EnumerateFiles(Path.Combine(root.FullName, "001_DALRONOTORMEREXUIPresentation", "src"), "*.*", SearchOption.AllDirectories)
                .Where(f => f.EndsWith(".cs") || f.EndsWith(".xaml")).Select(File.ReadAllText)
                .SelectMany(text => pattern.Matches(text).Select(m => m.Value).Concat(loaders.Matches(text)
                    .Select(m => (m.Groups[1].Value == "OptimizeImageForUI" ? "Resources/ToolBar_ArrowIcons/" : "Resources/") + m.Groups[2].Value)))
                .Select(p => Regex.Replace(Uri.UnescapeDataString(p), @"[/\\]+", "/").Replace(".xaml", ".baml"))
                .Distinct().ToList();

            // WPF names its resources in lower case, escaped; the program runs on Windows, whose file names ignore case.
            var shipped = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            using (var reader = new ResourceReader(typeof(DALRONO.TORMEREX.UIPresentation.ExtensionMethods).Assembly.GetManifestResourceStream("BraterioDesignAssist.g.resources")))
            {
                for (var entry = reader.GetEnumerator(); entry.MoveNext();)
                {
                    shipped.Add(Uri.UnescapeDataString((string)entry.Key));
                }
            }
            Assert.True(paths.Count > 30);
            Assert.Empty(paths.Where(p => !shipped.Contains(p)));
        }
    }
}
