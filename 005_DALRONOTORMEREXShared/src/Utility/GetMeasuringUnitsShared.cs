/*
 * Maps a key made of a UnitsNet quantity name plus a unit-system number to a UnitsNet unit name.
 * System 1 gives imperial units such as Inch or PoundForce, and system 2 gives metric ones such as
 * Millimeter or Kilonewton.
 */
using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.Shared.Utility
{
    [Serializable]
    public class GetMeasuringUnitsShared
    {
        #region Fields

        /// <summary>
        /// Both strings are captured once at type initialization, so later changes to
        /// Globals.Default do not update them.
        /// </summary>
        private static readonly string ToUnit = Globals.Default.ToCurrentDesignUnit.ToString();
        private static readonly string FromUnit = Globals.Default.CurrentDesignUnit.ToString();

        /// <summary>
        /// dictionary object follows a key/value pair to store units class with a key
        /// </summary>
        private readonly Dictionary<string, string> MeasuringUnits = new Dictionary<string, string>
        {
            { "Length" + 1, "Inch" },
            { "Length" + 2, "Millimeter" },
            { "Pressure" + 1, "PoundForcePerSquareInch" },
            { "Pressure" + 2, "Megapascal" },
            { "Temperature" + 1, "DegreeFahrenheit" },
            { "Temperature" + 2, "DegreeCelsius" },
            { "Force" + 1, "PoundForce" },
            { "Force" + 2, "Kilonewton" },
            { "Speed" + 1, "MilePerHour" },
            { "Speed" + 2, "MeterPerSecond" },
            { "Torque" + 1, "PoundForceInch" },
            { "Torque" + 2, "KilonewtonMeter" },
            { "Area" + 1, "SquareInch" },
            { "Area" + 2, "SquareMillimeter" },
            { "Mass" + 1, "Pound" },
            { "Mass" + 2, "Kilogram" },
            { "ForcePerLength" + 1, "PoundForcePerFoot" },
            { "ForcePerLength" + 2, "KilonewtonPerMeter" },
        };

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the length measuring unit.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        public string GetLengthMeasuringUnit(string key)
        {
            // For example, "Length" + 2 forms "Length2", which returns "Millimeter".
            string value = string.Empty;
            // On a missing key such as "Length3", TryGetValue overwrites value with null, so the
            // caller gets null rather than an empty string.
            MeasuringUnits.TryGetValue(key, out value);
            return value;
        }

        #endregion Public Methods
    }
}
