/*
 * Builds the connection string for a SQLite lookups database once, in the static constructor, then
 * reads from that database through short-lived `AppDbContext` instances. The path depends on how
 * the program runs: the data directory of a network (ClickOnce) deployment, a relative project
 * path when `Globals.Default.EnvironmentPath` is "Test", or `Globals.Default.SdfFilePath`
 * otherwise. The readers return image bytes and drill bit nominal diameters by ID. `LoadImage`
 * falls back to a placeholder PNG re-encoded as JPEG when no stored image exists, so callers get
 * bytes back when a database row is missing.
 */
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Model;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using System;
using System.Data.Entity;
using System.Data.SQLite;
using System.Deployment.Application;
using System.Drawing;
using System.Drawing.Imaging;
using Image = System.Drawing.Image;
using System.IO;
using System.Linq;

namespace DALRONO.TORMEREX.DataAccess.Helper
{
    public class CommonDBHelper
    {
        #region Static Properties

        private static readonly object LockObject = new object();

        protected static IApplicationLogger Logger;

        #endregion Static Properties

        #region Properties

        public static string ConnString { get; set; }
        #endregion

        /// <summary>
        /// Runs once, before the first use of any static member, so `ConnString` is fixed for the
        /// life of the process unless a caller assigns the public setter. If a step after the
        /// logger is resolved throws, the error is logged with the stack trace, and `ConnString`
        /// keeps whatever was set so far (possibly null).
        /// </summary>
        static CommonDBHelper()
        {
            try
            {

                Logger = ServiceLocator.GetRequiredService<IApplicationLogger>();
                string exePath = null;

                if (ApplicationDeployment.IsNetworkDeployed)
                {
                    exePath = ApplicationDeployment.CurrentDeployment.DataDirectory;
                    // Places the database in a "SQLite" subfolder of the deployment data
                    // directory. The whole path is wrapped in double quotes so that spaces in it
                    // survive parsing of the connection string.
                    ConnString = $@"Data Source=""{Path.Combine(exePath, "SQLite", "Lookups.db")}"";Version=3;";
                }
                else
                {
                    if (Globals.Default.EnvironmentPath == "Test")
                    {
                        // Resolved against the current working directory, four levels up, so the
                        // result depends on where the process was started from.
                        exePath = Path.GetFullPath("../../../../DALRONO.TORMEREX.UIPresentation/SDF/Lookups.db");
                        ConnString = $@"Data Source=""{exePath}"";Version=3;";
                    }
                    else
                    {
                        exePath = Path.Combine(Globals.Default.SdfFilePath, "Lookups.db");
                        ConnString = $@"Data Source=""{exePath}"";Version=3;";
                    }

                }

                Logger.InfoAsync("Is Application Network Deployed: " + ApplicationDeployment.IsNetworkDeployed.ToString());
                Logger.InfoAsync("SQLite Connection String: " + ConnString);

            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Unable to establish the SQLite Database Connection: " + ConnString + " " + ex.StackTrace);
            }
        }

        public static byte[] LoadImageOnImageId(int imageID)
        {
            // A new context per call, disposed on return, so no tracked state is carried between
            // calls.
            using (var Context = new AppDbContext(ConnString))
            {
                var entityRecords = Context.LoadImageViews.Where(i => i.ID == imageID).Select(i => i.Image);
                // Yields null when no row has this ID; `LoadImage` relies on that null to switch
                // to the placeholder.
                return entityRecords.FirstOrDefault();
            }
        }
        public static byte[] LoadPlaceholderImage()
        {
            byte[] result;
            // The PNG file is decoded and then saved as JPEG, so the returned bytes are JPEG
            // whatever the source format.
            Image img = Image.FromFile(Utilities.GetApplicationFolder() + "\\Images\\Placeholder.png");
            using (var ms = new MemoryStream())
            {
                img.Save(ms, ImageFormat.Jpeg);
                result = ms.ToArray();
            }
            return result;
        }
        public static byte[] LoadImage(int imageID)
        {
            byte[] result = null;
            // Stored bytes are returned as they are; only a missing row (null) leads to the
            // placeholder path below.
            byte[] imgArray = LoadImageOnImageId(imageID);
            if (imgArray != null)
            {
                return imgArray;
            }
            Image img = Image.FromFile(Utilities.GetApplicationFolder() + "\\\\Images\\\\Placeholder.png");
            using (var ms = new MemoryStream())
            {
                img.Save(ms, ImageFormat.Jpeg);
                result = ms.ToArray();
            }
            return result;
        }

        public static double LoadDrillBitNominalDiameterOnDrillBitId(int drillBitId)
        {
            using (var Context = new AppDbContext(ConnString))
            {
                var entityRecords = Context.LoadDrillBitNominalDiameterOnDrillBitIdViews.AsNoTracking().Where(d => d.ID == drillBitId).Select(d => d.NominalDiameter);
                // `NominalDiameter` is a double, so an unknown ID returns 0 rather than null;
                // callers cannot tell a missing bit from a zero diameter.
                return entityRecords.FirstOrDefault();
            }
        }
    }
}
