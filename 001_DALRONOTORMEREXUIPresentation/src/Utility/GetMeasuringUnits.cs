/*
 * Builds a fixed table of unit names for each design quantity and looks them up by a key made of
 * the quantity type plus a suffix. Suffix 1 gives the imperial unit and suffix 2 the metric one,
 * for length, pressure, temperature, force, speed, torque and area. The constructor fills the
 * table once, and GetLengthMeasuringUnit reads it for any of these quantities, not only length.
 */
using System.Collections.Generic;
using UnitsNet.Units;
using static BusinessObjects.QuantityAttribute;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.UIPresentation.Utility
{
    public class GetMeasuringUnits
    {
        /// <summary>
        /// Keyed by quantity type name plus "1" or "2"; the values are UnitsNet enum names as
        /// strings.
        /// </summary>
        private readonly Dictionary<string, string> MeasuringUnits;
        private static readonly string ToUnit = Globals.Default.ToCurrentDesignUnit.ToString();
        private static readonly string FromUnit = Globals.Default.CurrentDesignUnit.ToString();

        public string GetLengthMeasuringUnit(string key)
        {
            string unit = string.Empty;
            // On a missing key TryGetValue sets unit to null, so an unknown key returns null
            // rather than the empty string.
            MeasuringUnits.TryGetValue(key, out unit);
            return unit;
        }

        public GetMeasuringUnits()
        {
            // For example, $"{QuantityType.Pressure}2" maps to the name of
            // PressureUnit.Megapascal; each key is distinct, so Add never throws here.
            var units = new Dictionary<string, string>();
            units.Add($"{QuantityType.Length}1", LengthUnit.Inch.ToString());
            units.Add($"{QuantityType.Length}2", LengthUnit.Millimeter.ToString());
            units.Add($"{QuantityType.Pressure}1", PressureUnit.PoundForcePerSquareInch.ToString());
            units.Add($"{QuantityType.Pressure}2", PressureUnit.Megapascal.ToString());
            units.Add($"{QuantityType.Temperature}1", TemperatureUnit.DegreeFahrenheit.ToString());
            units.Add($"{QuantityType.Temperature}2", TemperatureUnit.DegreeCelsius.ToString());
            units.Add($"{QuantityType.Force}1", ForceUnit.PoundForce.ToString());
            units.Add($"{QuantityType.Force}2", ForceUnit.Kilonewton.ToString());
            units.Add($"{QuantityType.Speed}1", SpeedUnit.MilePerHour.ToString());
            units.Add($"{QuantityType.Speed}2", SpeedUnit.MeterPerSecond.ToString());
            units.Add($"{QuantityType.Torque}1", TorqueUnit.PoundForceInch.ToString());
            units.Add($"{QuantityType.Torque}2", TorqueUnit.KilonewtonMeter.ToString());
            units.Add($"{QuantityType.Area}1", AreaUnit.SquareInch.ToString());
            units.Add($"{QuantityType.Area}2", AreaUnit.SquareMillimeter.ToString());
            MeasuringUnits = units;
        }
    }
}
