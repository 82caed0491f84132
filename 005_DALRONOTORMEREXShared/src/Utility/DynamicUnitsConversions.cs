using System;
using UnitsNet;
using BO = BusinessObjects;
using Q = BusinessObjects.QuantityAttribute.QuantityType;

namespace DALRONO.TORMEREX.Shared.Utility
{
    /// <summary>
    /// Converts values between the unit system held in TempCurrentDesignUnit and the one in
    /// ToCurrentDesignUnit. Unit names come from GetMeasuringUnitsShared, keyed by quantity name
    /// plus unit code.
    /// </summary>
    [Serializable]
    public class DynamicUnitsConversions
    {
        private readonly GetMeasuringUnitsShared gmus = new GetMeasuringUnitsShared();
        private object theValue;
        private BO.QuantityAttribute.QuantityType quantityType;
        private string toUnitValue = string.Empty;
        private string fromUnitValue = string.Empty;
        private const double V = 0.0;

        /// <summary>
        /// The UnitsNet quantity that gives a quantity name its units (GetMeasuringUnitsShared) and its
        /// conversion: the program's own names that the panels pass stand for one of them; any other
        /// name is a UnitsNet quantity itself.
        /// </summary>
        private static string QuantityName(Q quantityType) => quantityType switch
        {
            Q.PlateDepth or Q.Dimension or Q.Inch or Q.Thickness or Q.MetricMarginThickness or Q.LengthForce or Q.Distance_Anchor_Diameter => nameof(Q.Length),
            Q.Strength => nameof(Q.Pressure),
            Q.Moment => nameof(Q.Torque),
            Q.SectionalArea => nameof(Q.Area),
            Q.Force_SmallPounds => nameof(Q.Force),
            Q.ForceOn1Meters => nameof(Q.ForcePerLength),
            _ => quantityType.ToString(),
        };

        #region Public Methods

        /// <summary>
        /// Performs conversion of the value passed from CurrentDesignUnit to ToCurrentDesignUnit to support the end user's desired unit system.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="quantityType">Type of the quantity.</param>
        /// <returns></returns>
        public double ConversionValidation(double value, BO.QuantityAttribute.QuantityType quantityType = BO.QuantityAttribute.QuantityType.Length)
        {
            double conValue = 0;

            // Converts only after a main unit switch to a different system. The result is rounded
            // to 2 decimals, e.g. 1 in gives 25.4 mm.
            if (Globals.Default.ToCurrentDesignUnit != Globals.Default.TempCurrentDesignUnit && Globals.Default.MainUnitSwitched)
            {
                fromUnitValue = gmus.GetLengthMeasuringUnit(QuantityName(quantityType) + Globals.Default.TempCurrentDesignUnit.ToString());
                toUnitValue = gmus.GetLengthMeasuringUnit(QuantityName(quantityType) + Globals.Default.ToCurrentDesignUnit.ToString());
                conValue = Math.Round(UnitsNet.UnitConverter.ConvertByName(Convert.ToDouble(value), QuantityName(quantityType), fromUnitValue, toUnitValue), 2);
            }
            else
            {
                conValue = value;
            }

            return conValue;
        }

        /// <summary>
        /// Converts the report.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="quantityType">Type of the quantity.</param>
        /// <returns></returns>
        public double ConversionReport(double value, BO.QuantityAttribute.QuantityType quantityType = BO.QuantityAttribute.QuantityType.Length)
        {
            double conValue = 0;
            // Unlike ConversionValidation, this does not depend on MainUnitSwitched; any
            // difference between the two unit codes triggers a rounded conversion.
            if (Globals.Default.ToCurrentDesignUnit == Globals.Default.TempCurrentDesignUnit)
            {
                conValue = value;
            }
            else
            {

                fromUnitValue = gmus.GetLengthMeasuringUnit(QuantityName(quantityType) + Globals.Default.TempCurrentDesignUnit.ToString());
                toUnitValue = gmus.GetLengthMeasuringUnit(QuantityName(quantityType) + Globals.Default.ToCurrentDesignUnit.ToString());
                conValue = Math.Round(UnitsNet.UnitConverter.ConvertByName(Convert.ToDouble(value), QuantityName(quantityType), fromUnitValue, toUnitValue), 2);
            }

            return conValue;

        }

        /// <summary>
        /// Converts the load.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="quantityType">Type of the quantity.</param>
        /// <returns></returns>
        public double ConversionLoad(double value, BO.QuantityAttribute.QuantityType quantityType = BO.QuantityAttribute.QuantityType.Length)
        {
            double conValue = 0;
            // Converts when the design unit differs from the target; otherwise the input is kept.
            if (Globals.Default.ToCurrentDesignUnit != Globals.Default.TempCurrentDesignUnit && Globals.Default.CurrentDesignUnit != Globals.Default.ToCurrentDesignUnit)
            {
                fromUnitValue = gmus.GetLengthMeasuringUnit(QuantityName(quantityType) + Globals.Default.TempCurrentDesignUnit.ToString());
                toUnitValue = gmus.GetLengthMeasuringUnit(QuantityName(quantityType) + Globals.Default.ToCurrentDesignUnit.ToString());
                conValue = UnitsNet.UnitConverter.ConvertByName(Convert.ToDouble(value), QuantityName(quantityType), fromUnitValue, toUnitValue);
            }
            else if (Globals.Default.CurrentDesignUnit == Globals.Default.ToCurrentDesignUnit)
            {
                conValue = value;
            }
            else
            {
                conValue = value;
            }

            return conValue;
        }

        /// <summary>
        /// Performs conversion of the value passed for 3D tool tip from ToCurrentDesignUnit to CurrentDesignUnit.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="quantityType">Type of the quantity.</param>
        /// <returns></returns>
        public string Conversion3DReverse(string value, BO.QuantityAttribute.QuantityType quantityType = BO.QuantityAttribute.QuantityType.Length)
        {
            var conValue = value;

            // The "∞*" marker is passed through unchanged. Conversion runs in the reverse
            // direction, from the To unit back to the Temp unit.
            if (value != "∞*" && Globals.Default.ToCurrentDesignUnit != Globals.Default.TempCurrentDesignUnit && Globals.Default.CurrentDesignUnit != Globals.Default.ToCurrentDesignUnit)
            {
                fromUnitValue = gmus.GetLengthMeasuringUnit(QuantityName(quantityType) + Globals.Default.TempCurrentDesignUnit.ToString());
                toUnitValue = gmus.GetLengthMeasuringUnit(QuantityName(quantityType) + Globals.Default.ToCurrentDesignUnit.ToString());
                conValue = UnitsNet.UnitConverter.ConvertByName(Convert.ToDouble(value), QuantityName(quantityType), toUnitValue, fromUnitValue).ToString();
            }

            return conValue;
        }

        /// <summary>
        /// Perform conversion of the value passed for 3D tool tip from CurrentDesignUnit to ToCurrentDesignUnit.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="quantityType">Type of the quantity.</param>
        /// <returns></returns>
        public string Conversion3D(string value, BO.QuantityAttribute.QuantityType quantityType = BO.QuantityAttribute.QuantityType.Length)
        {
            var conValue = value;
            if (value != "∞*" && value != "∞")
            {
                if (value != Double.PositiveInfinity.ToString())
                {
                    if (Globals.Default.ToCurrentDesignUnit != Globals.Default.TempCurrentDesignUnit && Globals.Default.MainUnitSwitched
                    )
                    {
                        fromUnitValue = gmus.GetLengthMeasuringUnit(QuantityName(quantityType) + Globals.Default.TempCurrentDesignUnit.ToString());
                        toUnitValue = gmus.GetLengthMeasuringUnit(QuantityName(quantityType) + Globals.Default.ToCurrentDesignUnit.ToString());
                        // The result is not rounded, and ToString uses the current culture, so the
                        // decimal separator follows the user's locale.
                        conValue = UnitsNet.UnitConverter.ConvertByName(Convert.ToDouble(value), QuantityName(quantityType), fromUnitValue, toUnitValue).ToString();
                    }
                }
            }

            return conValue;
        }

        /// <summary>
        /// Converts load wizard's value from CurrentDesignUnit to ToCurrentDesignUnit for var send's from Load wizard to 3D view
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="quantityType">Type of the quantity.</param>
        /// <returns></returns>
        public string Conversion_Loadwizard(string value, BO.QuantityAttribute.QuantityType quantityType = BO.QuantityAttribute.QuantityType.Length)
        {
            var conValue = value;
            if (value != "∞*" && value != "∞")
            {
                if (value != Double.PositiveInfinity.ToString())
                {
                    // Unlike Conversion3D, this runs whenever the units differ, even if
                    // MainUnitSwitched is false.
                    if (Globals.Default.ToCurrentDesignUnit != Globals.Default.TempCurrentDesignUnit)
                    {
                        fromUnitValue = gmus.GetLengthMeasuringUnit(QuantityName(quantityType) + Globals.Default.TempCurrentDesignUnit.ToString());
                        toUnitValue = gmus.GetLengthMeasuringUnit(QuantityName(quantityType) + Globals.Default.ToCurrentDesignUnit.ToString());
                        conValue = UnitsNet.UnitConverter.ConvertByName(Convert.ToDouble(value), QuantityName(quantityType), fromUnitValue, toUnitValue).ToString();
                    }
                }
            }

            return conValue;
        }

        #endregion Public Methods
    }
}
