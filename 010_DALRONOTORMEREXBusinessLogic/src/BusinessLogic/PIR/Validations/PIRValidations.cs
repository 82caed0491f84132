using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Material = DALRONO.TORMEREX.BusinessLogic.Models.Material;

/// <summary>
/// Namespace containing business logic validations for PIR.
/// </summary>
namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.Validations
{
    /// <summary>
    /// Static class for PIR validations.
    /// </summary>
    public static class PIRValidations
    {
        /// <summary>
        /// Resolved lazily from the service locator on the first ValidateStrength call and then
        /// kept for every later call, since the field is static and shared by all callers.
        /// </summary>
        private static IInstallationsRepository _installationsRepository;

        /// <summary>
        /// Validates LambdaA based on the selected material.
        /// </summary>
        /// <param name="selectedMaterial">The selected material.</param>
        /// <param name="lambdaA">The LambdaA value.</param>
        /// <returns>Dictionary containing validation results.</returns>
        public static Dictionary<string, List<string>> ValidateLambdaA(Material selectedMaterial, double lambdaA)
        {
            #region Variable Definition

            // For material 2, the valid range is open at the low end and closed at the high end,
            // (0, 1]. So 0 is rejected and 1 is accepted.
            double min = 0;
            double max = 1;

            // Initializes lists to store validation errors and parameters
            List<string> validationErrorMessages = new List<string>();
            List<string> validationKeys = new List<string>();
            List<string> validationParameters = new List<string>();
            Dictionary<string, List<string>> errorDetails = new Dictionary<string, List<string>>();

            #endregion

            // Checks if the selected material has value 1 and lambdaA is not 1
            if (Convert.ToInt32(selectedMaterial.Value) == 1 && lambdaA != 1)
            {
                // Adds error message and parameters for this condition
                validationErrorMessages.Add(string.Format(LocalizedText.PIRStarterBarLambdaAErrorMessage1, lambdaA));
                validationKeys.Add("PIRStarterBarLambdaAErrorMessage1");
                validationParameters.Add(lambdaA.ToString());
            }
            // Checks if the selected material has value 2 and lambdaA is outside the range
            else if (Convert.ToInt32(selectedMaterial.Value) == 2 && (lambdaA <= min || lambdaA > max))
            {
                // Adds error message and parameters for this condition
                validationErrorMessages.Add(string.Format(LocalizedText.PIRStarterBarLambdaAErrorMessage2, lambdaA, min, max));
                validationKeys.Add("PIRStarterBarLambdaAErrorMessage2");
                validationParameters.Add(lambdaA.ToString());
                validationParameters.Add(min.ToString());
                validationParameters.Add(max.ToString());
            }
            else
            {
                // If no error, sets validationErrorMessages to null
                validationErrorMessages = null;
            }

            // Populates the errorDetails dictionary with validation results
            errorDetails["Values"] = validationErrorMessages;
            // Every dictionary result uses the same three keys, "Values", "Keys" and "Parameters".
            // Callers read them by these names.
            errorDetails["Keys"] = validationKeys;
            errorDetails["Parameters"] = validationParameters;

            // Returns the errorDetails dictionary
            return errorDetails;
        }


        /// <summary>
        /// Validates LambdaA based on the selected material.
        /// </summary>
        /// <param name="selectedMaterial">The selected material.</param>
        /// <param name="lambdaA">The LambdaA value.</param>
        /// <returns>List of validation error messages.</returns>
        public static List<string> ValidateLambdaASynchronous(Material selectedMaterial, double lambdaA)
        {
            #region Variable Definition

            double min = 0;
            double max = 1;

            List<string> validationErrorMessages = new List<string>();
            List<string> validationKeys = new List<string>();
            List<List<string>> errorDetails = new List<List<string>> { };

            #endregion

            // Same rule as ValidateLambdaA, but only the message list is returned, and it is null
            // when the value passes.
            if (Convert.ToInt32(selectedMaterial.Value) == 1 && lambdaA != 1)
            {
                validationErrorMessages.Add(string.Format(LocalizedText.PIRStarterBarLambdaAErrorMessage1, lambdaA));
                validationKeys.Add("PIRStarterBarLambdaAErrorMessage1");
            }
            else if (Convert.ToInt32(selectedMaterial.Value) == 2 && (lambdaA <= min || lambdaA > max))
            {
                validationErrorMessages.Add(string.Format(LocalizedText.PIRStarterBarLambdaAErrorMessage2, lambdaA, min, max));
                validationKeys.Add("PIRStarterBarLambdaAErrorMessage2");
            }
            else
            {
                validationErrorMessages = null;
            }

            errorDetails.Add(validationKeys);
            errorDetails.Add(validationErrorMessages);

            // Unlike the dictionary variant, no keys or parameters reach the caller from this
            // method.
            return validationErrorMessages;
        }

        /// <summary>
        /// Validates the design name.
        /// </summary>
        /// <param name="DesignName">The design name.</param>
        /// <returns>Dictionary containing validation results.</returns>
        public static Dictionary<string, List<string>> ValidateDesignName(string DesignName)
        {
            List<string> validationErrorMessages = new List<string>();
            List<string> validationKeys = new List<string>();
            Dictionary<string, List<string>> errorDetails = new Dictionary<string, List<string>> { };

            // Null, empty and whitespace-only names are all rejected. The character check below
            // runs only on a non-blank name.
            if (string.IsNullOrWhiteSpace(DesignName))
            {
                validationErrorMessages.Add(string.Format(LocalizedText.DesignNameErrorMessage));
                validationKeys.Add("DesignNameErrorMessage");
            }
            else if (DesignName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                validationErrorMessages.Add(string.Format(LocalizedText.DesignNameValidErrorMessage));
                validationKeys.Add("DesignNameValidErrorMessage");
            }
            errorDetails["Values"] = validationErrorMessages;
            errorDetails["Keys"] = validationKeys;
            errorDetails["Parameters"] = new List<string>();
            return errorDetails;
        }

        /// <summary>
        /// Validates the strength.
        /// </summary>
        /// <param name="base_Material_Strength">Base material strength.</param>
        /// <param name="load_Condition">Load condition.</param>
        /// <returns>List of validation error messages.</returns>
        public static List<string> ValidateStrengthASynchronous(int base_Material_Strength, int load_Condition)
        {
            List<string> validationErrorMessages = new List<string>();
            List<string> validationKeys = new List<string>();
            List<List<string>> errorDetails = new List<List<string>> { };

            int fci = base_Material_Strength;

            // The bounds are inclusive: values equal to Base_Material_Strength_Min or
            // Base_Material_Strength_Max pass.
            if (fci < Constants.Base_Material_Strength_Min() || fci > Constants.Base_Material_Strength_Max())
            {
                validationErrorMessages.Add(string.Format(LocalizedText.PIRStarterBarValidateStrengthErrorMessage1, fci, Constants.GetPSIUnit(), Constants.Base_Material_Strength_Min(), Constants.Base_Material_Strength_Max()));
                validationKeys.Add("PIRStarterBarValidateStrengthErrorMessage1");
            }
            // This check is independent of the range check above, so one call can return both
            // messages. Load condition 2 requires the strength to be no higher than the minimum.
            if (load_Condition == 2 && fci > Constants.Base_Material_Strength_Min())
            {
                validationErrorMessages.Add(string.Format(LocalizedText.PIRStarterBarValidateStrengthErrorMessage2, (fci + LocalizedText.PSI), (Constants.Base_Material_Strength_Min() + LocalizedText.PSI)));
                validationKeys.Add("PIRStarterBarValidateStrengthErrorMessage2");
            }
            errorDetails.Add(validationKeys);
            errorDetails.Add(validationErrorMessages);
            return validationErrorMessages;
        }

        /// <summary>
        /// Validates the strength.
        /// </summary>
        /// <param name="base_Material_Strength">Base material strength.</param>
        /// <param name="load_Condition">Load condition.</param>
        /// <param name="anchorFamilyID">Anchor family ID.</param>
        /// <returns>Dictionary containing validation results.</returns>
        public static Dictionary<string, List<string>> ValidateStrength(double base_Material_Strength, int load_Condition, int anchorFamilyID)
        {
            if (_installationsRepository == null)
            {
                _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
            }
            double fci_Min = 2500;
            double fci_Max = 10000;

            #region minimun nand maximum base material strength

            // Get minimum and maximum strength
            List<GetMinMaxStrengthView> getMinMaxStrengthViews = _installationsRepository.GetMinMaxStrength(load_Condition, anchorFamilyID);

            // If the repository returns no rows, the defaults of 2500 and 10000 stay in force.
            // When there are rows, only the first row's bounds are used.
            if (getMinMaxStrengthViews.Count > 0)
            {
                // The bounds are truncated to whole numbers by Convert.ToInt32, so fractional
                // limits stored in the repository lose their decimals here.
                fci_Min = Convert.ToInt32(getMinMaxStrengthViews.FirstOrDefault()?.StrengthMin);
                fci_Max = Convert.ToInt32(getMinMaxStrengthViews.FirstOrDefault()?.StrengthMax);
            }

            // The bounds, the defaults as the repository's, are in psi. When the design unit is 2
            // they are turned into MPa to two decimals (2500 psi gives 17.24, 10000 psi 68.95).
            if (Globals.Default.ToCurrentDesignUnit == 2)
            {
                fci_Min = Math.Round(UnitsNet.Pressure.FromPoundsForcePerSquareInch(fci_Min).Megapascals, 2);
                fci_Max = Math.Round(UnitsNet.Pressure.FromPoundsForcePerSquareInch(fci_Max).Megapascals, 2);
            }
            #endregion
            #region variable instantiations
            List<string> validationErrorMessages = new List<string>();
            List<string> validationKeys = new List<string>();
            List<string> validationParameters = new List<string>();
            Dictionary<string, List<string>> errorDetails = new Dictionary<string, List<string>> { };
            #endregion

            double fci = base_Material_Strength;

            // For load conditions 2, 4, 6 and 8, a value above the maximum gets its own message
            // (ErrorMessage2) with a different parameter order. A value below the minimum falls
            // through to the general range message. All other load conditions only use the range
            // message.
            switch (load_Condition)
            {
                case 2:
                case 4:
                case 6:
                case 8:
                    if (fci > fci_Max)
                    {
                        // The arguments here are value, maximum, unit, while the range message
                        // below uses value, unit, minimum, maximum. The resource strings must keep
                        // their placeholders in these orders.
                        validationErrorMessages.Add(string.Format(LocalizedText.PIRStarterBarValidateStrengthErrorMessage2, fci, fci_Max, Constants.GetPSIUnit()));
                        validationKeys.Add("PIRStarterBarValidateStrengthErrorMessage2");
                        validationParameters.Add(fci.ToString());
                        validationParameters.Add(fci_Max.ToString());
                        validationParameters.Add(Constants.GetPSIUnit());
                    }
                    else if (fci < fci_Min || fci > fci_Max)
                    {
                        validationErrorMessages.Add(string.Format(LocalizedText.PIRStarterBarValidateStrengthErrorMessage1, fci, Constants.GetPSIUnit(), fci_Min, fci_Max));
                        validationKeys.Add("PIRStarterBarValidateStrengthErrorMessage1");
                        validationParameters.Add(fci.ToString());
                        validationParameters.Add(Constants.GetPSIUnit());
                        validationParameters.Add(fci_Min.ToString());
                        validationParameters.Add(fci_Max.ToString());
                    }
                    break;
                default:
                    if (fci < fci_Min || fci > fci_Max)
                    {
                        validationErrorMessages.Add(string.Format(LocalizedText.PIRStarterBarValidateStrengthErrorMessage1, fci, Constants.GetPSIUnit(), fci_Min, fci_Max));
                        validationKeys.Add("PIRStarterBarValidateStrengthErrorMessage1");
                        validationParameters.Add(fci.ToString());
                        validationParameters.Add(Constants.GetPSIUnit());
                        validationParameters.Add(fci_Min.ToString());
                        validationParameters.Add(fci_Max.ToString());
                    }
                    break;
            }

            errorDetails["Values"] = validationErrorMessages;
            errorDetails["Keys"] = validationKeys;
            errorDetails["Parameters"] = validationParameters;
            return errorDetails;
        }

        /// <summary>
        /// Validates the material temperature.
        /// </summary>
        /// <param name="materialTemperature">Temperature of the material.</param>
        /// <returns>Dictionary containing validation results.</returns>
        public static Dictionary<string, List<string>> ValidateMaterialTemperature(double materialTemperature)
        {
            List<string> validationErrorMessages = new List<string>();
            List<string> validationKeys = new List<string>();
            List<string> validationParameters = new List<string>();
            Dictionary<string, List<string>> errorDetails = new Dictionary<string, List<string>> { };

            double temperature = materialTemperature;

            // The bounds are inclusive. The value and both limits are sent as text with the
            // Fahrenheit label already appended.
            if (temperature < Constants.Base_Material_Temperature_Min() || temperature > Constants.Base_Material_Temperature_Max())
            {
                validationErrorMessages.Add(string.Format(LocalizedText.PIRStarterBarValidateMaterialTemperatureErrorMessage1, (temperature + " " + LocalizedText.Farenheit), (Constants.Base_Material_Temperature_Min() + " " + LocalizedText.Farenheit), (Constants.Base_Material_Temperature_Max() + LocalizedText.Farenheit)));
                validationKeys.Add("PIRStarterBarValidateMaterialTemperatureErrorMessage1");
                validationParameters.Add(temperature + " " + LocalizedText.Farenheit);
                validationParameters.Add(Constants.Base_Material_Temperature_Min() + " " + LocalizedText.Farenheit);
                validationParameters.Add(Constants.Base_Material_Temperature_Max() + LocalizedText.Farenheit);
            }
            else
            {
                validationErrorMessages = null;
            }
            errorDetails["Values"] = validationErrorMessages;
            errorDetails["Keys"] = validationKeys;
            errorDetails["Parameters"] = validationParameters;
            return errorDetails;
        }

        /// <summary>
        /// Validates the adhesive temperature.
        /// </summary>
        /// <param name="adhesiveTemp">Temperature of the adhesive.</param>
        /// <returns>Dictionary containing validation results.</returns>
        public static Dictionary<string, List<string>> ValidateAdhesiveTemperature(int adhesiveTemp)
        {
            List<string> validationErrorMessages = new List<string>();
            List<string> validationKeys = new List<string>();
            List<string> validationParameters = new List<string>();
            Dictionary<string, List<string>> errorDetails = new Dictionary<string, List<string>> { };

            // The integer temperature is widened to double so that it compares against the
            // constants the same way the material temperature does.
            double temperature = adhesiveTemp;
            if (temperature < Constants.Adhesive_Temperature_Min() || temperature > Constants.Adhesive_Temperature_Max())
            {
                validationErrorMessages.Add(string.Format(LocalizedText.PIRStarterBarValidateAdhesiveTemperatureError1, (temperature + " " + LocalizedText.Farenheit), (Constants.Adhesive_Temperature_Min() + " " + LocalizedText.Farenheit), (Constants.Adhesive_Temperature_Max() + " " + LocalizedText.Farenheit)));
                validationKeys.Add("PIRStarterBarValidateAdhesiveTemperatureError1");
                validationParameters.Add(temperature + " " + LocalizedText.Farenheit);
                validationParameters.Add(Constants.Adhesive_Temperature_Min() + " " + LocalizedText.Farenheit);
                validationParameters.Add(Constants.Adhesive_Temperature_Max() + " " + LocalizedText.Farenheit);
            }
            else
            {
                validationErrorMessages = null;
            }

            errorDetails["Values"] = validationErrorMessages;
            errorDetails["Keys"] = validationKeys;
            errorDetails["Parameters"] = validationParameters;
            return errorDetails;
        }

        /// <summary>
        /// Validates the end cover.
        /// </summary>
        /// <param name="endCover">End cover value.</param>
        /// <param name="PI_Ccmin">PI Ccmin inches.</param>
        /// <param name="CI_Ccmin">CI Ccmin Inches.</param>
        /// <returns>Dictionary containing validation results.</returns>
        public static Dictionary<string, List<string>> ValidateEndCover(double endCover, double PI_Ccmin, double CI_Ccmin)
        {
            // Create an instance of DynamicUnitsConversions class to handle unit conversions
            DynamicUnitsConversions conversion = new DynamicUnitsConversions();

            // Initialize lists to hold validation error messages, validation keys, and validation parameters
            List<string> validationErrorMessages = new List<string>();
            List<string> validationKeys = new List<string>();
            List<string> validationParameters = new List<string>();
            Dictionary<string, List<string>> errorDetails = new Dictionary<string, List<string>>();

            // Calculate edge distance based on PI_Ccmin and CI_Ccmin using the conversion method
            double edgeDistance = Math.Max(conversion.ConversionValidation(PI_Ccmin, global::BusinessObjects.QuantityAttribute.QuantityType.Inch), conversion.ConversionValidation(CI_Ccmin, global::BusinessObjects.QuantityAttribute.QuantityType.Inch));

            double ec = endCover;
            // Check if the provided endCover is less than the calculated edge distance
            if (ec < edgeDistance)
            {
                // If endCover is less than the edge distance, add a validation error message
                validationErrorMessages.Add(string.Format(LocalizedText.PIRStarterBarValidateEndCoverErrorMessage1, ec + " " + LocalizedText.InchMeasurement, edgeDistance + " " + LocalizedText.InchMeasurement));
                validationKeys.Add("PIRStarterBarValidateEndCoverErrorMessage1");
                validationParameters.Add(ec + " " + LocalizedText.InchMeasurement);
                validationParameters.Add(edgeDistance + " " + LocalizedText.InchMeasurement);
            }
            else
            {
                // If endCover meets the criteria, set validationErrorMessages to null
                validationErrorMessages = null;
            }

            // Store the validation results in the errorDetails dictionary
            errorDetails["Values"] = validationErrorMessages;
            errorDetails["Keys"] = validationKeys;
            errorDetails["Parameters"] = validationParameters;
            return errorDetails;
        }


        /// <summary>
        /// Validates the required and provided values.
        /// </summary>
        /// <param name="Required">Required value.</param>
        /// <param name="Provided">Provided value.</param>
        /// <returns>Dictionary containing validation results.</returns>
        public static Dictionary<string, List<string>> ValidateReqnProv(double Required, double Provided)
        {
            // Initialize lists to hold validation error messages, validation keys, and validation parameters
            List<string> validationErrorMessages = new List<string>();
            List<string> validationKeys = new List<string>();
            List<string> validationParameters = new List<string>();
            Dictionary<string, List<string>> errorDetails = new Dictionary<string, List<string>>();

            // Check if the Required value is greater than the Provided value
            if (Required > Provided)
            {
                // If Required is greater than Provided, add a validation error message
                validationErrorMessages.Add(string.Format(LocalizedText.ExcessReinErrorMessage, Required, Provided));
                validationKeys.Add("ExcessReinErrorMessage");
                validationParameters.Add(Required.ToString());
                validationParameters.Add(Provided.ToString());
            }
            else
            {
                // If Required meets the criteria, set validationErrorMessages to null
                validationErrorMessages = null;
            }

            // Store the validation results in the errorDetails dictionary
            errorDetails["Values"] = validationErrorMessages;
            errorDetails["Keys"] = validationKeys;
            errorDetails["Parameters"] = validationParameters;
            return errorDetails;
        }

        /// <summary>
        /// Validates the edge distance.
        /// </summary>
        /// <param name="pI_Spacing">PI spacing.</param>
        /// <param name="pI_Edge_Distance">PI edge distance.</param>
        /// <param name="PI_Ccmin">PI Ccmin.</param>
        /// <param name="CI_Ccmin">CI Ccmin.</param>
        /// <param name="PI_Diameter_Hole">PI diameter hole.</param>
        /// <returns>Dictionary containing validation results.</returns>
        public static Dictionary<string, List<string>> ValidateEdgeDistance(double pI_Spacing, double pI_Edge_Distance, double PI_Ccmin, double CI_Ccmin, double PI_Diameter_Hole)
        {
            // Create an instance of DynamicUnitsConversions class to handle unit conversions
            DynamicUnitsConversions conversion = new DynamicUnitsConversions();

            List<string> validationErrorMessages = new List<string>();
            List<string> validationKeys = new List<string>();
            List<string> validationParameters = new List<string>();
            Dictionary<string, List<string>> errorDetails = new Dictionary<string, List<string>> { };

            // Convert the PI Spacing using the conversion utility
            double spacing = conversion.ConversionValidation(pI_Spacing, global::BusinessObjects.QuantityAttribute.QuantityType.Inch);
            // Get the PI Edge Distance
            double edgeDistance = pI_Edge_Distance;
            // Calculate the critical distance based on hole diameter and maximum of PI Ccmin or CI Ccmin
            double criticalDistance = conversion.ConversionValidation(PI_Diameter_Hole, global::BusinessObjects.QuantityAttribute.QuantityType.Inch) / 2 + Math.Max(PI_Ccmin, conversion.ConversionValidation(CI_Ccmin, global::BusinessObjects.QuantityAttribute.QuantityType.Inch));
            // Calculate half of the spacing
            double halfSpacing = spacing / 2;
            // Determine the minimum distance between critical distance and half spacing
            double minimumDistance = Math.Min(criticalDistance, halfSpacing);

            // Perform validation and handle the error case
            if (edgeDistance < minimumDistance)
            {
                validationErrorMessages.Add(string.Format(LocalizedText.PIRStarterBarValidateEdgeDistanceErrorMessage1, edgeDistance + " " + LocalizedText.InchMeasurement, minimumDistance + " " + LocalizedText.InchMeasurement));
                validationKeys.Add("PIRStarterBarValidateEdgeDistanceErrorMessage1");
                validationParameters.Add(edgeDistance + " " + LocalizedText.InchMeasurement);
                validationParameters.Add(minimumDistance + " " + LocalizedText.InchMeasurement);
            }
            else
            {
                validationErrorMessages = null;
            }
            errorDetails["Values"] = validationErrorMessages;
            errorDetails["Keys"] = validationKeys;
            errorDetails["Parameters"] = validationParameters;
            return errorDetails;
        }

        /// <summary>
        /// Validates the spacing between bars.
        /// </summary>
        /// <param name="pI_Spacing">PI spacing.</param>
        /// <param name="PI_Ccmin">PI Ccmin.</param>
        /// <param name="PI_Diameter_Hole">PI diameter hole.</param>
        /// <returns>Dictionary containing validation results.</returns>
        public static Dictionary<string, List<string>> ValidateSpacing(double pI_Spacing, double PI_Ccmin, double PI_Diameter_Hole)
        {
            // Create an instance of the DynamicUnitsConversions class for unit conversion
            DynamicUnitsConversions dynamicUnitsConversions = new DynamicUnitsConversions();

            List<string> validationErrorMessages = new List<string>();
            List<string> validationKeys = new List<string>();
            List<string> validationParameters = new List<string>();
            Dictionary<string, List<string>> errorDetails = new Dictionary<string, List<string>> { };

            // Calculate the minimum spacing from the converted hole diameter and Ccmin
            double minSpacing = dynamicUnitsConversions.ConversionValidation(PI_Diameter_Hole, global::BusinessObjects.QuantityAttribute.QuantityType.Inch) + dynamicUnitsConversions.ConversionValidation(PI_Ccmin, global::BusinessObjects.QuantityAttribute.QuantityType.Inch);
            double spacing = pI_Spacing;
            // Check if the spacing is less than the minimum spacing
            if (spacing < minSpacing)
            {
                validationErrorMessages.Add(string.Format(LocalizedText.PIRStarterBarValidateSpacingErrorMessage1, spacing, minSpacing));
                validationKeys.Add("PIRStarterBarValidateSpacingErrorMessage1");
                validationParameters.Add(spacing.ToString());
                validationParameters.Add(minSpacing.ToString());
            }
            // Here "Values" stays an empty list rather than null when the spacing passes.
            errorDetails["Values"] = validationErrorMessages;
            errorDetails["Keys"] = validationKeys;
            errorDetails["Parameters"] = validationParameters;
            return errorDetails;
        }

        /// <summary>
        /// Validates the drill bit type after validations.
        /// </summary>
        /// <param name="Drilling_Length">Drilling length.</param>
        /// <param name="selectedDrillBitType">Selected drill bit type.</param>
        /// <param name="Drill_Length_Max">Maximum drill length.</param>
        /// <returns>Dictionary containing validation results.</returns>
        public static Dictionary<string, List<string>> PostValidateDrillBitType(double Drilling_Length, int selectedDrillBitType, int Drill_Length_Max)
        {
            List<string> validationErrorMessages = new List<string>();
            List<string> validationKeys = new List<string>();
            List<string> validationParameters = new List<string>();
            Dictionary<string, List<string>> errorDetails = new Dictionary<string, List<string>> { };

            // A drilling length equal to the maximum passes. The maximum is an int, so the limit
            // is a whole number.
            if (Drilling_Length > Drill_Length_Max)
            {
                validationErrorMessages.Add(string.Format(LocalizedText.PIRStarterBarPostValidateDrillBitTypeErrorMessage1, Drilling_Length + " " + LocalizedText.InchMeasurement, Drill_Length_Max + " " + LocalizedText.InchMeasurement));
                validationKeys.Add("PIRStarterBarPostValidateDrillBitTypeErrorMessage1");
                validationParameters.Add(Drilling_Length + " " + LocalizedText.InchMeasurement);
                validationParameters.Add(Drill_Length_Max + " " + LocalizedText.InchMeasurement);
            }

            errorDetails["Values"] = validationErrorMessages;
            errorDetails["Keys"] = validationKeys;
            errorDetails["Parameters"] = validationParameters;
            return errorDetails;
        }

        /// <summary>
        /// Validates the drill bit type.
        /// </summary>
        /// <param name="value">Value to be validated.</param>
        /// <param name="AnchorID">Anchor ID.</param>
        /// <returns>Dictionary containing validation results.</returns>
        public static Dictionary<string, List<string>> ValidateDrillBitType(string value, int AnchorID)
        {
            List<string> validationErrorMessages = new List<string>();
            List<string> validationKeys = new List<string>();
            List<string> validationParameters = new List<string>();
            Dictionary<string, List<string>> errorDetails = new Dictionary<string, List<string>> { };
            // The value is compared as a string, so "3" matches but forms such as "3.0" or " 3" do
            // not.
            if (value == Convert.ToString(3))
            {
                // Drill bit type 3 is rejected only for anchors 22 and 24. Every other anchor
                // accepts it.
                if (AnchorID == 22 || AnchorID == 24)
                {
                    validationErrorMessages.Add(string.Format(LocalizedText.DrillBitTypeValidation));
                    validationKeys.Add("DrillBitTypeValidation");
                    validationParameters.Add(value + " " + LocalizedText.InchMeasurement);
                }
            }

            errorDetails["Values"] = validationErrorMessages;
            errorDetails["Keys"] = validationKeys;
            errorDetails["Parameters"] = validationParameters;
            return errorDetails;
        }

        /// <summary>
        /// Validates the thickness asynchronously after post validations.
        /// </summary>
        /// <param name="Development_Length_Final">Final development length.</param>
        /// <param name="thickness">Thickness value.</param>
        /// <param name="endCover">End cover value.</param>
        /// <returns>List of lists containing validation results.</returns>
        public static Task<List<List<string>>> PostValidateThickness(double Development_Length_Final, double thickness, double endCover) => Task.Factory.StartNew(delegate
        {
            return PostValidateThicknessSynchronous(Development_Length_Final, thickness, endCover);
        });

        /// <summary>
        /// Validates the thickness synchronously after post validations.
        /// </summary>
        /// <param name="Development_Length_Final">Final development length.</param>
        /// <param name="thickness">Thickness value.</param>
        /// <param name="endCover">End cover value.</param>
        /// <returns>List of lists containing validation results.</returns>
        private static List<List<string>> PostValidateThicknessSynchronous(double Development_Length_Final, double thickness, double endCover)
        {
            List<string> validationErrorMessages = new List<string>();
            List<string> validationKeys = new List<string>();
            List<string> validationParameters = new List<string>();
            List<List<string>> errorDetails = new List<List<string>> { };

            // Get thickness and end cover values
            double h = thickness;
            // The required depth is the development length plus the end cover. For example, 12 + 2
            // = 14 exceeds a thickness of 12 and is reported, while 10 + 2 = 12 passes.
            double finalLength = Development_Length_Final + endCover;

            // Check if final length exceeds thickness, add error message accordingly
            if (finalLength > h)
            {
                validationErrorMessages.Add(string.Format(LocalizedText.PIRStarterBarPostValidateThicknessErrorMessage1, h + " " + LocalizedText.InchMeasurement, finalLength + " " + LocalizedText.InchMeasurement));
                validationKeys.Add("PIRStarterBarPostValidateThicknessErrorMessage1");
                // The parameters carry the literal text " InchMeasurement", not the localized unit
                // used in the message above.
                validationParameters.Add(h + " InchMeasurement");
                validationParameters.Add((Development_Length_Final + endCover) + " InchMeasurement");
            }

            // Add error messages and keys to the error details list
            errorDetails.Add(validationErrorMessages);
            errorDetails.Add(validationKeys);
            errorDetails.Add(validationParameters);

            // Return the error details list
            return errorDetails;
        }

        /// <summary>
        /// Validates the value of 'Atr'.
        /// </summary>
        /// <param name="atrvalue">The value of 'Atr'.</param>
        /// <returns>A dictionary containing validation results.</returns>
        public static Dictionary<string, List<string>> ValidateAtr(double atrvalue)
        {
            List<string> validationErrorMessages = new List<string>();
            List<string> validationKeys = new List<string>();
            List<string> validationParameters = new List<string>();
            Dictionary<string, List<string>> errorDetails = new Dictionary<string, List<string>> { };

            // Check if 'atrvalue' is less than the minimum required value
            if (atrvalue < Constants.AtrStrNtr_Min())
            {
                // If invalid, add corresponding error message, key, and parameter
                validationErrorMessages.Add(string.Format(LocalizedText.PIRLapSpliceValidateAtrErrorMessage1, Constants.AtrStrNtr_Min() + " " + LocalizedText.InchSquareMesurement));
                validationKeys.Add("PIRLapSpliceValidateAtrErrorMessage1");
                validationParameters.Add(Constants.AtrStrNtr_Min() + " " + LocalizedText.InchSquareMesurement);
            }
            else
            {
                // If valid, set 'validationErrorMessages' to null
                validationErrorMessages = null;
            }

            errorDetails["Values"] = validationErrorMessages;
            errorDetails["Keys"] = validationKeys;
            errorDetails["Parameters"] = validationParameters;
            return errorDetails;
        }


        /// <summary>
        /// Validates the 'Str' value.
        /// </summary>
        /// <param name="strvalue">The 'Str' value to validate.</param>
        /// <returns>A dictionary containing validation results.</returns>
        public static Dictionary<string, List<string>> ValidateStr(double strvalue)
        {
            List<string> validationErrorMessages = new List<string>();
            List<string> validationKeys = new List<string>();
            List<string> validationParameters = new List<string>();
            Dictionary<string, List<string>> errorDetails = new Dictionary<string, List<string>> { };

            // Check if strvalue is less than or equal to AtrStrNtr_Min constant
            if (strvalue <= Constants.AtrStrNtr_Min())
            {
                validationErrorMessages.Add(string.Format(LocalizedText.PIRLapSpliceValidateStrErrorMessage1, Constants.AtrStrNtr_Min() + " " + LocalizedText.InchMeasurement));
                validationKeys.Add("PIRLapSpliceValidateStrErrorMessage1");
                validationParameters.Add(Constants.AtrStrNtr_Min() + " " + LocalizedText.InchMeasurement);
            }
            else
            {
                validationErrorMessages = null;
            }

            errorDetails["Values"] = validationErrorMessages;
            errorDetails["Keys"] = validationKeys;
            errorDetails["Parameters"] = validationParameters;
            return errorDetails;
        }

        /// <summary>
        /// Validates the 'Ntr' value.
        /// </summary>
        /// <param name="ntrvalue">The value of 'Ntr' to validate.</param>
        /// <returns>A dictionary containing validation results.</returns>
        public static Dictionary<string, List<string>> ValidateNtr(double ntrvalue)
        {
            List<string> validationErrorMessages = new List<string>();
            List<string> validationKeys = new List<string>();
            List<string> validationParameters = new List<string>();
            Dictionary<string, List<string>> errorDetails = new Dictionary<string, List<string>> { };

            // Check if ntrvalue is less than or equal to the minimum allowed value
            if (ntrvalue <= Constants.AtrStrNtr_Min())
            {
                // The message is formatted with the minimum only. The parameter list, however,
                // carries the entered value first and the minimum second, so the message and
                // parameters do not line up by position.
                validationErrorMessages.Add(string.Format(LocalizedText.PIRLapSpliceValidateNtrErrorMessage1, Constants.AtrStrNtr_Min() + " "));
                validationKeys.Add("PIRLapSpliceValidateNtrErrorMessage1");
                validationParameters.Add(ntrvalue + " ");
                validationParameters.Add(Constants.AtrStrNtr_Min() + " ");
            }
            else
            {
                validationErrorMessages = null;
            }

            errorDetails["Values"] = validationErrorMessages;
            errorDetails["Keys"] = validationKeys;
            errorDetails["Parameters"] = validationParameters;
            return errorDetails;
        }
    }
}
