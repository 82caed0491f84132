/*
 * Checks raw text input for a CMU masonry wall and returns RandomErrorMessage results. Two methods
 * range-check a temperature. Four methods check an edge distance against a minimum taken from the
 * MasonryCMUWall singleton's business object and a fixed maximum. Each method builds its message
 * inside Task.Factory.StartNew, so callers await it. A valid input is marked by setting
 * ErrorMessages to null. A failed one gets a list holding the message that is also stored in
 * Value.
 */
using BusinessObjects.Messages.ErrorMessage;
using System;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations;
using UnitsNet;
using System.Collections.Generic;
using static System.Collections.Specialized.BitVector32;
using System.Threading.Tasks;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.Validations
{
    /// <summary>
    /// The class is stateless. Any state it reads comes from Globals.Default, to pick imperial or
    /// metric, and from MasonryCMUWall.Instance, for the edge checks.
    /// </summary>
    public static class MasonryValidations
    {
        /// <summary>
        /// Parses a UnitsNet temperature string, which carries its own unit, and accepts the range
        /// -40°F to 320°F inclusive. Key is copied into the result unchanged.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateTemperature(string temperature, string key)
        {
            Temperature actTemp = new Temperature();
            // -40 is the same in Fahrenheit and Celsius. The upper bound is 160°C in metric mode,
            // since (320 - 32) × 5/9 = 160.
            Temperature minTemp = Temperature.FromDegreesFahrenheit(-40);
            Temperature maxTemp = Temperature.FromDegreesFahrenheit(320);
            // Parsing and the bounds are set up on the calling thread, and the task only captures
            // the results. If parsing fails, validTemp is false and that alone triggers the error
            // branch.
            bool validTemp = Temperature.TryParse(temperature, out actTemp);
            return Task.Factory.StartNew(() =>
            {
                RandomErrorMessage temperaturMessage = new RandomErrorMessage
                {
                    Key = key,
                    ErrorMessages = new List<string>(),
                    Errorparamters=new List<double>()
                };
                // An unparseable string and an out-of-range value produce the same message. When
                // the value is in range, ErrorMessages is set to null and Errorparamters stays an
                // empty list.
                if (!validTemp || actTemp < minTemp || actTemp > maxTemp)
                {
                    temperaturMessage.Value = string.Format(LocalizedText.TemperatureErrorMessage, minTemp, maxTemp);
                    // Errorparamters gets the bounds as plain numbers in the current design unit,
                    // minimum first and maximum second. The formatted Value uses the Temperature
                    // objects' own string form instead.
                    temperaturMessage.Errorparamters.Add(Globals.Default.ToCurrentDesignUnit == (int)Units.Imperial ? minTemp.DegreesFahrenheit : minTemp.DegreesCelsius);
                    temperaturMessage.Errorparamters.Add(Globals.Default.ToCurrentDesignUnit == (int)Units.Imperial ? maxTemp.DegreesFahrenheit : maxTemp.DegreesCelsius);
                    temperaturMessage.ErrorMessages.Add(temperaturMessage.Value);
                }
                else
                    temperaturMessage.ErrorMessages = null;

                return temperaturMessage;
            });
        }

        /// <summary>
        /// Unlike ValidateTemperature, this takes a bare number and reads it in the current design
        /// unit. The accepted range runs from -40 up to the equivalent of 999°F.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateMasonryTemperature(string temperature, string key)
        {
            // In metric mode this limit is 537.2°C, since (999 - 32) × 5/9 ≈ 537.22.
            Temperature inputLimit = Temperature.FromDegreesFahrenheit(999);

            // Parsing uses double.TryParse, so text with a unit suffix fails here and goes to the
            // error branch.
            bool validTemp = double.TryParse(temperature, out double val);

            // Temperature.Zero is only a placeholder. When parsing fails, validTemp already forces
            // the error.
            var actTemp = Temperature.Zero;
            if (validTemp)
                actTemp = Globals.Default.ToCurrentDesignUnit == (int)Units.Imperial ? Temperature.FromDegreesFahrenheit(val) : Temperature.FromDegreesCelsius(val);

            return Task.Factory.StartNew(() =>
            {
                RandomErrorMessage temperaturMessage = new RandomErrorMessage
                {
                    Key = key,
                    ErrorMessages = new List<string>(),
                    Errorparamters = new List<double>()
                };
                // The upper check compares UnitsNet quantities, which is independent of unit. For
                // example, a metric input of 600 means 600°C, which exceeds 537.2°C and fails.
                if (!validTemp || Convert.ToDecimal(actTemp) < -40M || actTemp > inputLimit)
                {
                    // The lower bound is passed as the literal -40 because it means the same in
                    // both scales. The upper bound is converted to the design unit so the message
                    // and parameters match what the user typed.
                    temperaturMessage.Value = string.Format(LocalizedText.TemperatureErrorMessage, -40, Globals.Default.ToCurrentDesignUnit == (int)Units.Imperial ? inputLimit.DegreesFahrenheit : inputLimit.DegreesCelsius);

                    temperaturMessage.Errorparamters.Add(-40);
                    temperaturMessage.Errorparamters.Add(Globals.Default.ToCurrentDesignUnit == (int)Units.Imperial ? inputLimit.DegreesFahrenheit : inputLimit.DegreesCelsius);
                    temperaturMessage.ErrorMessages.Add(temperaturMessage.Value);
                }
                else
                    temperaturMessage.ErrorMessages = null;

                return temperaturMessage;
            });
        }


        /// <summary>
        /// Checks the negative-X edge distance text. The result's Key names which check decided the
        /// outcome, and this method's ErrorMessages starts as an empty list. The singleton's state
        /// is read inside the task, so it reflects the values at the time the task runs.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateEdgeCxMinusEmptyCheck(string value)
        {
            return Task.Factory.StartNew(() =>
            {
                var isDouble = double.TryParse(value, out double number);
                // The maximum depends only on the unit system: 150 in imperial and 3800 in metric.
                var A_Cmax = Globals.Default.ToCurrentDesignUnit == (int)Units.Imperial ? 150 : 3800;
                // The X-direction minimum comes from CommonValidations. A null result becomes 0,
                // which makes the below-minimum case impossible.
                var A_Cmin = CommonValidations.GetMasonryEdgeCminX(MasonryCMUWall.Instance._CMUWallBusinessObject) ?? 0;
                // isCTrue is the below-minimum case. For example, with a minimum of 4, the value
                // "3" gives true, while "4" and "-1" give false.
                var isCTrue = isDouble && number >= 0 && number < A_Cmin;
                RandomErrorMessage errorMessage = new RandomErrorMessage()
                {
                    ErrorMessages = new List<string>()
                };

                // The key is chosen before the fixture-type test and is set even when no check
                // runs. In the valid case it still holds the max-limit key, but ErrorMessages is
                // null.
                errorMessage.Key = value == string.Empty ? "EdgeCxMinusErrorMessage" :
                    isCTrue ? "EdgeCxMinusCminErrorMessage" : "EdgeCxMinusMaxLimitErrorMessage";
                // For fixture type 3, no edge check is applied. This method then returns the empty
                // list set above, with Value unset.
                if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedFixtureType.Value != 3)
                {
                    // The order of the checks matters. An empty value is reported before any
                    // numeric test, and the minimum is tested before the maximum.
                    if (value == string.Empty)
                    {
                        errorMessage.Value = LocalizedText.EdgeCxMinusErrorMessage;
                        errorMessage.ErrorMessages.Add(errorMessage.Value);
                    }
                    else if (isCTrue)
                    {
                        // Both the entered number and the minimum are followed by the short inch
                        // abbreviation. For example, "3" against a minimum of 4 formats with the
                        // arguments 3, inch, 4, inch.
                        errorMessage.Value = string.Format(LocalizedText.EdgeCxMinusCminErrorMessage, number, LocalizedText.ShortInchMeasurement, A_Cmin, LocalizedText.ShortInchMeasurement);
                        errorMessage.ErrorMessages.Add(errorMessage.Value);
                    }
                    else if ((value == Constants.Const_Infinity_Symbol || !(number > A_Cmax) || value == double.PositiveInfinity.ToString()))
                    {
                        // This branch is reached when the text is the infinity symbol constant,
                        // when it is double.PositiveInfinity's string form, or when the number is
                        // at most A_Cmax. Infinity means no edge. For example, in imperial mode
                        // "100" passes, and "200" falls through to the max-limit message.
                        errorMessage.ErrorMessages = null;
                    }
                    else
                    {
                        // This branch is reached only for a finite number above A_Cmax that was
                        // not already caught by the minimum test.
                        errorMessage.Value = LocalizedText.EdgeCxMinusMaxLimitErrorMessage;
                        errorMessage.ErrorMessages.Add(errorMessage.Value);
                    }
                }

                return errorMessage;


            });
        }

        /// <summary>
        /// Same flow as the negative-X check, applied to the positive-X edge with its own keys and
        /// texts.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateEdgeCxPlusEmptyCheck(string value)
        {
            return Task.Factory.StartNew(() =>
            {
                var isDouble = double.TryParse(value, out double number);
                var A_Cmax = Globals.Default.ToCurrentDesignUnit == (int)Units.Imperial ? 150 : 3800;
                var A_Cmin = CommonValidations.GetMasonryEdgeCminX(MasonryCMUWall.Instance._CMUWallBusinessObject) ?? 0;
                var isCTrue = isDouble && number >= 0 && number < A_Cmin;
                // ErrorMessages is not preset here. Each failing branch creates its own list, and
                // fixture type 3 returns it as the constructor left it.
                RandomErrorMessage errorMessage = new RandomErrorMessage();

                errorMessage.Key = value == string.Empty ? "EdgeCxPlusErrorMessage" :
                        isCTrue ? "EdgeCxPlusCminErrorMessage" : "EdgeCxPlusMaxLimitErrorMessage";
                if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedFixtureType.Value != 3)
                {
                    if (value == string.Empty)
                    {
                        errorMessage.ErrorMessages = new List<string>();
                        errorMessage.Value = LocalizedText.EdgeCxPlusErrorMessage;
                        errorMessage.ErrorMessages.Add(errorMessage.Value);
                    }
                    else if (isCTrue)
                    {
                        errorMessage.ErrorMessages = new List<string>();
                        errorMessage.Value = string.Format(LocalizedText.EdgeCxPlusCminErrorMessage, number, LocalizedText.ShortInchMeasurement, A_Cmin, LocalizedText.ShortInchMeasurement);
                        errorMessage.ErrorMessages.Add(errorMessage.Value);
                    }
                    else if ((value == Constants.Const_Infinity_Symbol || !(number > A_Cmax) || value == double.PositiveInfinity.ToString()))
                    {
                        errorMessage.ErrorMessages = null;
                    }
                    else
                    {
                        errorMessage.ErrorMessages = new List<string>();
                        errorMessage.Value = LocalizedText.EdgeCxPlusMaxLimitErrorMessage;
                        errorMessage.ErrorMessages.Add(errorMessage.Value);
                    }
                }
                return errorMessage;
            });
        }

        /// <summary>
        /// Same flow for the negative-Y edge. The only difference is the source of the minimum.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateEdgeCyMinusEmptyCheck(string value)
        {
            return Task.Factory.StartNew(() =>
            {
                var isDouble = double.TryParse(value, out double number);
                var A_Cmax = Globals.Default.ToCurrentDesignUnit == (int)Units.Imperial ? 150 : 3800;
                // The Y-direction minimum is read directly from the business object's A_Cmin
                // rather than through CommonValidations. A null value becomes 0, so no value
                // counts as below the minimum.
                var A_Cmin = MasonryCMUWall.Instance._CMUWallBusinessObject.A_Cmin ?? 0;
                var isCTrue = isDouble && number >= 0 && number < A_Cmin;
                RandomErrorMessage errorMessage = new RandomErrorMessage();

                errorMessage.Key = value == string.Empty ? "EdgeCyMinusErrorMessage" :
                        isCTrue ? "EdgeCyMinusCminErrorMessage" : "EdgeCyMinusMaxLimitErrorMessage";

                if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedFixtureType.Value != 3)
                {
                    if (value == string.Empty)
                    {
                        errorMessage.ErrorMessages = new List<string>();
                        errorMessage.Value = LocalizedText.EdgeCyMinusErrorMessage;
                        errorMessage.ErrorMessages.Add(errorMessage.Value);
                    }
                    else if (isCTrue)
                    {
                        errorMessage.ErrorMessages = new List<string>();
                        errorMessage.Value = string.Format(LocalizedText.EdgeCyMinusCminErrorMessage, number, LocalizedText.ShortInchMeasurement, A_Cmin, LocalizedText.ShortInchMeasurement);
                        errorMessage.ErrorMessages.Add(errorMessage.Value);
                    }
                    else if ((value == Constants.Const_Infinity_Symbol || !(number > A_Cmax) || value == double.PositiveInfinity.ToString()))
                    {
                        errorMessage.ErrorMessages = null;
                    }
                    else
                    {
                        errorMessage.ErrorMessages = new List<string>();
                        errorMessage.Value = LocalizedText.EdgeCyMinusMaxLimitErrorMessage;
                        errorMessage.ErrorMessages.Add(errorMessage.Value);
                    }
                }

                return errorMessage;
            });
        }

        /// <summary>
        /// Positive-Y edge check. It uses the same A_Cmin source as negative Y and the same branch
        /// order as the other three checks.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateEdgeCyPlusEmptyCheck(string value)
        {
            return Task.Factory.StartNew(() =>
            {
                var isDouble = double.TryParse(value, out double number);
                var A_Cmax = Globals.Default.ToCurrentDesignUnit == (int)Units.Imperial ? 150 : 3800;
                var A_Cmin = MasonryCMUWall.Instance._CMUWallBusinessObject.A_Cmin ?? 0;
                var isCTrue = isDouble && number >= 0 && number < A_Cmin;
                RandomErrorMessage errorMessage = new RandomErrorMessage();

                errorMessage.Key = value == string.Empty ? "EdgeCyPlusErrorMessage" :
                        isCTrue ? "EdgeCyPlusCminErrorMessage" : "EdgeCyPlusMaxLimitErrorMessage";

                if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedFixtureType.Value != 3)
                {
                    if (value == string.Empty)
                    {

                        errorMessage.ErrorMessages = new List<string>();
                        errorMessage.Value = LocalizedText.EdgeCyPlusErrorMessage;
                        errorMessage.ErrorMessages.Add(errorMessage.Value);
                    }
                    else if (isCTrue)
                    {
                        errorMessage.ErrorMessages = new List<string>();
                        errorMessage.Value = string.Format(LocalizedText.EdgeCyPlusCminErrorMessage, number, LocalizedText.ShortInchMeasurement, A_Cmin, LocalizedText.ShortInchMeasurement);
                        errorMessage.ErrorMessages.Add(errorMessage.Value);
                    }
                    else if ((value == Constants.Const_Infinity_Symbol || !(number > A_Cmax) || value == double.PositiveInfinity.ToString()))
                    {
                        errorMessage.ErrorMessages = null;
                    }
                    else
                    {
                        errorMessage.ErrorMessages = new List<string>();
                        errorMessage.Value = LocalizedText.EdgeCyPlusMaxLimitErrorMessage;
                        errorMessage.ErrorMessages.Add(errorMessage.Value);
                    }
                }
                // The result always carries a Key. ErrorMessages is null only when the value
                // passed the maximum test and fixture type 3 did not skip the check.
                return errorMessage;
            });
        }

    }
}
