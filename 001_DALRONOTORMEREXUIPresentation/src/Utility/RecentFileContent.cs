/*
 * Describes one entry of a recent-files list: its path, design preset and design type. It also
 * gives display strings that are recomputed on every read. Two entries are equal when their paths
 * and design types match ignoring case and their presets are equal.
 */
using System;
using System.IO;
using DALRONO.TORMEREX.DataAccess.Helper;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;

namespace DALRONO.TORMEREX.UIPresentation.Utility
{
    public class RecentFileContent : IEquatable<RecentFileContent>
    {
        public string FilePath { get; set; }

        public DesignPresets Presets { get; set; }
        public String DesignType { get; set; }

        public String DisplayPath
        {
           
            get
            {
                // FilePath must not be null, or path.Length throws; names over 30 characters keep
                // the first 30 plus "...", so a 34-character name shows as 33 characters.
                var path = Path.GetFileNameWithoutExtension(FilePath);
                if (path.Length > 30)
                {
                    path = path.Substring(0, 30) + "...";
                }

                return path;
            }
        }

        public string DisplayPathPresets
        {
            get
            {
                string result;
                // Switches on the enum member name to insert spaces; any name not listed falls
                // back to "Starter Bars".
                switch (Presets.ToString())
                { 
                    case "StarterBars":
                        result= "Starter Bars";
                        break;

                    case "LapSplice":
                        result = "Lap Splice";
                        break;

                    case "ShearDowels":
                        result = "Shear Dowels";
                        break;

                    case "SpecialMomentFrame":
                        result = "Special Moment Frame";
                        break;

                    case "SpecialStructuralWall":
                        result = "Special Structural Wall";
                        break;

                    case "RectangularSlab":
                        result = "Rectangular Slab";
                        break;

                    case "SoffitOfDeckMember":
                        result = "Soffit Of Deck Member";
                        break;

                    case "TopOfDeckMember":
                        result = "Top Of Deck Member";
                        break;

                    case "BaseMounted":
                        result = "Base Mounted";
                        break;

                    case "CMUWall":
                        result = "CMU Wall";
                        break;

                    default:
                        result = "Starter Bars";
                        break;

                }
                return result;

            }
        }
        /// <summary>
        /// The same icon is shown for every entry.
        /// </summary>
        public string DisplayImagePath => "/Images/braterio-icon_fav.png";
 
        /// <summary>
        /// other, its FilePath and its DesignType are dereferenced directly, so all must be
        /// non-null; the preset comparison is exact.
        /// </summary>
        public bool Equals(RecentFileContent other)
        {
            if (other.FilePath.Equals(this.FilePath, StringComparison.OrdinalIgnoreCase)
                && other.Presets.Equals(this.Presets)
                && other.DesignType.Equals(this.DesignType, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return false;
        }

    }

}
