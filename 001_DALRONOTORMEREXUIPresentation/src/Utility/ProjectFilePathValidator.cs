/*
 * Throws ArgumentException for a null or blank path and FileNotFoundException when the resolved
 * full path names no existing file; otherwise returns quietly.
 */
using System;
using System.IO;

namespace DALRONO.TORMEREX.UIPresentation.Utility
{
    internal static class ProjectFilePathValidator
    {
        internal static void Validate(string filePath)
        {
            if (string.IsNullOrWhiteSpace(filePath))
            {
                throw new ArgumentException("The project file path is empty.", nameof(filePath));
            }

            // Relative paths resolve against the current directory.
            var normalizedPath = Path.GetFullPath(filePath);
            if (!File.Exists(normalizedPath))
            {
                throw new FileNotFoundException("The project file could not be found.", normalizedPath);
            }
        }
    }
}
