using System;
using System.Runtime.InteropServices;

namespace DALRONO.TORMEREX.UIPresentation.Utility
{
    /// <summary>
    /// The description of this computer that the application entry check sends with the user.
    /// </summary>
    public static class SystemInfo
    {
        public static string BuildSystemInformation()
        {
            return $"OS: {RuntimeInformation.OSDescription}; Architecture: {RuntimeInformation.OSArchitecture}; " +
                   $"Runtime: {RuntimeInformation.FrameworkDescription}; Processors: {Environment.ProcessorCount}; " +
                   $"Culture: {System.Globalization.CultureInfo.CurrentCulture.Name}";
        }
    }
}
