using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;

namespace DALRONO.TORMEREX.DataAccess.Helper
{
    /// <summary>
    /// All members are static and read the shared Globals settings, so results depend on the
    /// current design unit and design method at the time of the call.
    /// </summary>
    public static class Utility
    {
        #region Calculate minimum base material thickness

        /// <summary>
        /// Resolved once when the class is first used; the logger service must already be
        /// registered by then or type initialization fails.
        /// </summary>
        private static IApplicationLogger Logger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        /// <summary>
        /// Calculate minimum base material thickness
        /// </summary>
        /// <param name="drillBitId"></param>
        /// <param name="hef"></param>
        /// <param name="anchorDiameter"></param>
        /// <returns></returns>
        public static double Calc_Hmins_ADH(int drillBitId, double hef, double anchorDiameter)
        {
            double hMin = 0.0;
            double anchorDiameterThreshold;
            double adderValue;

            // The threshold and adder are in the current design unit: 12.7 mm equals 0.5 in, and
            // anchorDiameter and hef must be given in that same unit.
            if (Globals.Default.ToCurrentDesignUnit == (int)UnitSystem.Metric)
            {
                anchorDiameterThreshold = 12.7;
                adderValue = 30.0;
            }
            else
            {
                anchorDiameterThreshold = 0.5;
                adderValue = 1.25;
            }

            // The diameter is looked up before the hef check, so a database read happens even when
            // hef is 0 and the result is unused.
            double nominalDiameter = GetNominalDiameterForDrillBit(drillBitId);

            // Under the two ACI 19 methods the stored nominal diameter is used as is; otherwise,
            // in metric, it is converted from inches to millimetres.
            if (Globals.Default.CurrentDesignMethodValue != (int)Shared.Enums.DesignMethod.ACI_368_1_19
                && Globals.Default.CurrentDesignMethodValue != (int)Shared.Enums.DesignMethod.ACI_318_19_Chapter_17_Edition529
                && Globals.Default.ToCurrentDesignUnit == (int)UnitSystem.Metric)
            {
                // Example: a stored 0.625 becomes 15.875 mm.
                nominalDiameter *= 25.4;
            }

            // A zero embedment depth means no hMin is computed and 0 is returned.
            if (hef != 0)
            {
                // The comparison includes the threshold itself, so a 12.7 mm or 0.5 in anchor
                // takes the adder branch.
                if (anchorDiameter <= anchorDiameterThreshold)
                {
                    hMin = hef + adderValue;
                    // The 100 floor is applied in every unit, so under imperial units any hMin
                    // below 100 becomes 100.
                    if ((Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.ACI_368_1_19
                        || Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.ACI_318_19_Chapter_17_Edition529) && hMin < 100)
                    {
                        // Example, metric under an ACI 19 method: hef 50 gives 80, which is raised
                        // to 100.
                        hMin = 100;
                    }
                }
                else
                {
                    // Example, metric outside the ACI 19 methods: hef 100 with a stored 0.75 gives
                    // 100 + 2 × 19.05 = 138.1.
                    hMin = hef + (2 * nominalDiameter);
                }
            }

            return hMin;
        }

        /// <summary>
        /// Calculate minimum base material thickness - Masonry
        /// </summary>
        /// <param name="drillBitId"></param>
        /// <param name="hef"></param>
        /// <param name="anchorDiameter"></param>
        /// <returns></returns>
        public static double Calc_Hmins_ADH_Masonry(int drillBitId, double hef, double anchorDiameter)
        {
            double hMin = 0.0;
            double anchorDiameterThreshold;
            double adderValue;
            bool isACI368_1_19 =
                    Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.ACI_368_1_19 ||
                    Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.ACI_318_19_Chapter_17_Edition529;

            if (Globals.Default.ToCurrentDesignUnit == (int)UnitSystem.Metric)
            {
                anchorDiameterThreshold = 12.7;
                // 31.75 mm equals the imperial adder of 1.25 in.
                adderValue = 31.75;
            }
            else
            {
                anchorDiameterThreshold = 0.5;
                adderValue = 1.25;
            }

            if (hef != 0)
            {
                if (anchorDiameter <= anchorDiameterThreshold)
                {
                    hMin = hef + adderValue;
                    if (isACI368_1_19 && hMin < 100)
                    {
                        hMin = 100;
                    }
                }
                else
                {
                    // Read only in this branch, so small anchors never query the drill bit table
                    // here.
                    double nominalDiameter = GetNominalDiameterForDrillBit(drillBitId);

                    if (!isACI368_1_19 &&
                        Globals.Default.ToCurrentDesignUnit == (int)UnitSystem.Metric)
                    {
                        nominalDiameter *= 25.4;
                    }
                    hMin = hef + (2 * nominalDiameter);
                }
            }

            return hMin;
        }

        /// <summary>
        /// Get Nominal diameter
        /// </summary>
        /// <param name="drillBitId"></param>
        /// <returns></returns>
        public static double GetNominalDiameterForDrillBit(int drillBitId)
        {
            double nominalDiameter = 0;
            try
            {
                nominalDiameter = CommonDBHelper.LoadDrillBitNominalDiameterOnDrillBitId(drillBitId);
            }
            catch (System.Exception ex)
            {
                // Logged asynchronously without awaiting, so the log entry may be written after
                // this method returns.
                Logger.ErrorAsync("Error While loading - GetNominalDiameterForDrillBit()", ex, null);
            }
            return nominalDiameter;
        }

        /// <summary>
        /// If APP is PDA then delete hilti products else no change
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public static DataSet ProductsWithoutHilti(DataSet ds)
        {
            // Removing HILTI from the list in PDA project
            if (Globals.Default.AppSettingsFolder == "PDA")
            {
                // Iterates backwards so that removing a row does not shift the indices of rows
                // still to be visited.
                for (int i = ds.Tables[0].Rows.Count - 1; i >= 0; i--)
                {
                    DataRow dr = ds.Tables[0].Rows[i];
                    // Compared as a string, so the value 3 matches whether the column is stored as
                    // a number or as text.
                    if (dr["AnchorBrandId"].ToString() == "3")
                    {
                        dr.Delete();
                    }
                }
                // Commits the deletions so the rows are really removed; without it they would stay
                // in the table with a Deleted state.
                ds.Tables[0].AcceptChanges();
            }
            return ds;
        }

        /// <summary>
        /// Change decimal sepeator to Period
        /// </summary>
        public static void ChangeDecimalSeperatorToPeriod()
        {
            // Works on a clone because CurrentCulture may be read-only; only the current thread is
            // changed, not other threads.
            CultureInfo customCulture = (System.Globalization.CultureInfo)System.Globalization.CultureInfo.CurrentCulture.Clone();
            customCulture.NumberFormat.NumberDecimalSeparator = ".";
            // The group separator is also set to a period, the same character as the decimal
            // separator.
            customCulture.NumberFormat.NumberGroupSeparator = ".";

            Thread.CurrentThread.CurrentCulture = customCulture;
            Thread.CurrentThread.CurrentUICulture = customCulture;
        }

        /// <summary>
        /// Returns the localized property of the provided <paramref name="item"/> filtered by the <paramref name="prefix"/> and <paramref name="culture"/>.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="item">The instance whose property needs to be loaded for the specified <paramref name="culture"/></param>
        /// <param name="culture">The culture for which the property needs to be loaded.</param>
        /// <param name="prefix">The prefix that would used to filter the properties</param>
        /// <returns>The localized property</returns>
        public static string GetLocalizedNameOnLang<T>(this T item, Cultures culture, string prefix)
        {
            var allProperties = typeof(T).GetProperties();

            var selectedProperty = allProperties.FirstOrDefault(p =>
                p.Name.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) &&
                p.Name.IndexOf(culture.ToString(), StringComparison.OrdinalIgnoreCase) >= 0);

            if (selectedProperty == null)
                return null;

            return selectedProperty.GetValue(item) as string;
        }

        /// <summary>
        /// Returns the localized property of the provided <paramref name="item"/> for the specified culture.
        /// If the item does not have a localized name for the provided culture, the English equivalent is returned.
        /// If both properties do not exist, then it would return <see cref="string.Empty"/>
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="item">The instance whose property needs to be loaded for the specified <paramref name="culture"/></param>
        /// <param name="culture">The culture for which the property needs to be loaded.</param>
        /// <returns>The localized property</returns>
        public static string GetLocalizedName<T>(this T item, Cultures culture)
        {
            var allProperties = typeof(T).GetProperties();
            var selectedProperty = allProperties.FirstOrDefault(p => p.Name.IndexOf(culture.ToString(), StringComparison.OrdinalIgnoreCase) >= 0);

            if (selectedProperty != null)
            {
                var name = selectedProperty.GetValue(item) as string;
                // An empty value is treated like a missing one and falls back to the English
                // property.
                if (!string.IsNullOrEmpty(name))
                {
                    return name;
                }
            }

            var engName =
                allProperties.FirstOrDefault(p => p.Name.IndexOf("English", StringComparison.OrdinalIgnoreCase) >= 0 || p.Name.IndexOf("EngName", StringComparison.OrdinalIgnoreCase) >= 0);

            if (engName != null)
                return engName.GetValue(item) as string ?? string.Empty;

            return string.Empty;
        }

        #endregion
    }
}
