using Microsoft.Extensions.DependencyInjection;
using DALRONO.TORMEREX.Logging.Interfaces;
using System;
using System.IO;

namespace DALRONO.TORMEREX.UIPresentation.Utility
{
    /// <summary>
    /// Removes the contents of the DALRONO folder under LocalApplicationData while leaving the
    /// folder itself in place.
    /// </summary>
    public class ClearCache
    {
        private static IApplicationLogger applicationLogger = Core.ServiceLocator.GetRequiredService<IApplicationLogger>();

        /// <summary>
        /// Method to cleanup all downloaded/copied files and folders in DALRONO folder
        /// </summary>
        public static void ClearCacheFiles()
        {
            //To Clear contents of folder %LOCALAPPDATA%\DALRONO
            string fullpath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DALRONO");
            // The first file or folder that cannot be deleted, for example because it is locked,
            // stops the loop; the items after it stay and only the message is logged.
            try
            {
                DirectoryInfo dir = new DirectoryInfo(fullpath);
                if (dir.Exists)
                {
                    foreach (FileInfo file in dir.GetFiles())
                        file.Delete();

                    foreach (DirectoryInfo subDirectory in dir.GetDirectories())
                        subDirectory.Delete(true);
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync($"Error during clear Cache function: - menuItemClearCache_Click() - {ex.Message}");
            }

        }


    }
}
