using System.IO;

namespace DALRONO.TORMEREX.UIPresentation.Properties
{
    /// <summary>
    /// The load wizards' Excel import templates, one per set of load columns: combination 6 (D, L, S, W, E),
    /// combination 7 (D, LXC, C, C7, S, W, E) and the rest (0). Row 1 names the columns by their load symbols, the
    /// same in every language, and each further row is one load component (Nuz, Vux, Vuy, Muz, Mux, Muy).
    /// </summary>
    internal static class Resources
    {
        internal static byte[] LoadComponents_0_ImportTemplate_English => Template(0);
        internal static byte[] LoadComponents_0_ImportTemplate_French => Template(0);
        internal static byte[] LoadComponents_0_ImportTemplate_Spanish => Template(0);
        internal static byte[] LoadComponents_0_ImportTemplate_German => Template(0);
        internal static byte[] LoadComponents_6_ImportTemplate_English => Template(6);
        internal static byte[] LoadComponents_6_ImportTemplate_French => Template(6);
        internal static byte[] LoadComponents_6_ImportTemplate_Spanish => Template(6);
        internal static byte[] LoadComponents_6_ImportTemplate_German => Template(6);
        internal static byte[] LoadComponents_7_ImportTemplate_English => Template(7);
        internal static byte[] LoadComponents_7_ImportTemplate_French => Template(7);
        internal static byte[] LoadComponents_7_ImportTemplate_Spanish => Template(7);
        internal static byte[] LoadComponents_7_ImportTemplate_German => Template(7);

        private static byte[] Template(int combination)
        {
            using (Stream stream = typeof(Resources).Assembly.GetManifestResourceStream($"LoadComponents_{combination}_ImportTemplate.xlsx"))
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }
    }
}
