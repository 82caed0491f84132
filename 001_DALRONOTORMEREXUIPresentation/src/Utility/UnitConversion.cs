/*
 * Converts FEA lengths. A value is returned unchanged when the global design unit setting is 2;
 * otherwise it is converted from inches to millimetres and rounded.
 */
using System;
using System.Windows;

using UnitsNet;
using UnitsNet.Units;
using DALRONO.TORMEREX.DataAccess;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.BusinessLogic;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.CustomAttributes;

namespace DALRONO.TORMEREX.UIPresentation.Utility
{
    public class UnitConversion
    {
        #region FEA

        private double ConvertLengthFEA(double value)
        {
            if (Globals.Default.ToCurrentDesignUnit == 2) return value;
            // Math.Round drops the fraction, so 1.5 in becomes 38.1 mm and is returned as 38.
            return Math.Round(UnitsNet.UnitConverter.ConvertByName(value, QuantityAttribute.QuantityType.Length.ToString(), LengthUnit.Inch.ToString(), LengthUnit.Millimeter.ToString()));

        }

        #endregion
    }

}
