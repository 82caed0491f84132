/*
 * Validates the input fields of a base-mounted equipment form in two groups: project details such
 * as wind, seismic and building sizes, and the equipment's own size, weight and centroid. Each
 * method starts a small lambda with Task.Factory.StartNew and returns a Task<RandomErrorMessage>
 * whose Key names the field that was checked. On failure, Value and a one-item ErrorMessages list
 * both hold the matching LocalizedText string. On success, ErrorMessages is null, except in the
 * anchor check, and Value is not assigned. The checks do not depend on each other and can run in
 * any order; only the centroid check also writes shared state,
 * Globals.Default.IsCentroidInsideEquipment.
 */
using DALRONO.TORMEREX.Shared;
using System.Collections.Generic;
using System.Threading.Tasks;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using BusinessObjects.Messages.ErrorMessage;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.Validations
{
  /// <summary>
  /// A static class with no fields: every call builds its own RandomErrorMessage, so several checks
  /// can be awaited together without sharing result objects.
  /// </summary>
  public static class BaseMountedValidations
  {
    #region ProjectDetailsValidations

    #region ValidateWindAndSeisimic

    /// <summary>
    /// Validate Wind And Seisimic
    /// </summary>
    /// <param name="IsWind"></param>
    /// <param name="IsSeisimic"></param>
    /// <returns></returns>
    public static Task<RandomErrorMessage> ValidateWindAndSeisimic(bool IsWind, bool IsSeisimic)
    {
      // The comparison runs in a task started on the current TaskScheduler, so callers must await
      // it or read Result. An exception thrown in the lambda comes out through the task, not at
      // the call site.
      return Task.Factory.StartNew(() =>
      {
        RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
        // Key is set before the branch, so passing and failing results both carry it and can be
        // matched to their field.
        randomErrorMessage.Key = "WindAndSeisimicErrorMessage";

        // Fails only when both flags are false. For example, (false, true) and (true, false) pass,
        // while (false, false) gets the message.
        if (!IsWind && !IsSeisimic)
        {
          // A new list is created on each failure, and the same localized text goes into both
          // Value and the single list entry.
          randomErrorMessage.ErrorMessages = new List<string>();
          randomErrorMessage.Value = LocalizedText.WindAndSeisimicErrorMessage;
          randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
        }
        else
        {
          // Null, not an empty list, marks success, so callers must check for null before reading
          // ErrorMessages.
          randomErrorMessage.ErrorMessages = null;
        }
        return randomErrorMessage;
      });
    }
    #endregion ValidateWindAndSeisimic
    #region ValidateWindVolecity

    /// <summary>
    /// Validate Wind Volecity
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static Task<RandomErrorMessage> ValidateWindVolecity(double value)
    {
      return Task.Factory.StartNew(() =>
      {
        RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
        randomErrorMessage.Key = "WindVolecityErrorMessage";

        // Rejects zero and negatives and sets no upper bound. Because NaN compares false with
        // everything, a NaN speed skips this branch and passes.
        if (value <= 0)
        {
          randomErrorMessage.ErrorMessages = new List<string>();
          randomErrorMessage.Value = LocalizedText.WindVolecityErrorMessage;
          randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
        }
        else
        {
          randomErrorMessage.ErrorMessages = null;
        }
        return randomErrorMessage;
      });
    }
    #endregion ValidateWindVolecity
    #region ValidateKdValue

    /// <summary>
    /// Validate Kd Value
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static Task<RandomErrorMessage> ValidateKdValue(double value)
    {
      return Task.Factory.StartNew(() =>
      {
        RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
        randomErrorMessage.Key = "KdValueErrorMessage";

        // Accepts the half-open range (0, 1]: 1 and 0.5 pass, while 0 and 1.01 fail. The range
        // test picks the passing branch, so NaN falls to else and fails, unlike the one-bound
        // checks.
        if (value <= 1 && value > 0)
        {
          randomErrorMessage.ErrorMessages = null;
        }
        else
        {
          randomErrorMessage.ErrorMessages = new List<string>();
          randomErrorMessage.Value = LocalizedText.KdValueErrorMessage;
          randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
        }
        return randomErrorMessage;
      });
    }
    #endregion ValidateKdValue
    #region ValidateKztValue

    /// <summary>
    /// Validate Kzt Value
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static Task<RandomErrorMessage> ValidateKztValue(double value)
    {
      return Task.Factory.StartNew(() =>
      {
        RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
        randomErrorMessage.Key = "KztValueErrorMessage";

        // Requires a strictly positive value: 0.0001 passes, 0 and -1 fail.
        if (value <= 0)
        {

          randomErrorMessage.ErrorMessages = new List<string>();
          randomErrorMessage.Value = LocalizedText.KztValueErrorMessage;
          randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
        }
        else
        {
          randomErrorMessage.ErrorMessages = null;
        }
        return randomErrorMessage;
      });
    }
    #endregion ValidateKztValue
    #region ValidateGustEffectValue

    /// <summary>
    /// Validate Gust Effect Value
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static Task<RandomErrorMessage> ValidateGustEffectValue(double value)
    {
      return Task.Factory.StartNew(() =>
      {
        RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
        randomErrorMessage.Key = "GustEffectValueErrorMessage";

        // Same strictly positive rule as the Kzt check: 0 fails and any positive value passes,
        // with no ceiling.
        if (value <= 0)
        {
          randomErrorMessage.ErrorMessages = new List<string>();
          randomErrorMessage.Value = LocalizedText.GustEffectValueErrorMessage;
          randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
        }
        else
        {
          randomErrorMessage.ErrorMessages = null;
        }
        return randomErrorMessage;
      });
    }
    #endregion ValidateGustEffectValue
    #region ValidateSpectralAccelerationValue

    /// <summary>
    /// Validate Spectral Acceleration Value
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static Task<RandomErrorMessage> ValidateSpectralAccelerationValue(double value)
    {
      return Task.Factory.StartNew(() =>
      {
        RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
        randomErrorMessage.Key = "SpectralAccelerationValueErrorMessage";

        // Rejects zero and negatives only. Any positive acceleration passes, and NaN also passes
        // because the comparison is false.
        if (value <= 0)
        {
          randomErrorMessage.ErrorMessages = new List<string>();
          randomErrorMessage.Value = LocalizedText.SpectralAccelerationValueErrorMessage;
          randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
        }
        else
        {
          randomErrorMessage.ErrorMessages = null;
        }
        return randomErrorMessage;
      });
    }
    #endregion ValidateSpectralAccelerationValue
    #region ValidateResponseFactorValue

    /// <summary>
    /// Validate Response Factor Value
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static Task<RandomErrorMessage> ValidateResponseFactorValue(double value)
    {
      return Task.Factory.StartNew(() =>
      {
        RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
        randomErrorMessage.Key = "ResponseFactorValueErrorMessage";

        // Inclusive range [1, 12]: 1 and 12 pass, while 0.99 and 12.5 fail. NaN fails the range
        // test and gets the message.
        if (value >= 1 && value <= 12)
        {
          randomErrorMessage.ErrorMessages = null;
        }
        else
        {
          randomErrorMessage.ErrorMessages = new List<string>();
          randomErrorMessage.Value = LocalizedText.ResponseFactorValueErrorMessage;
          randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
        }
        return randomErrorMessage;
      });
    }
    #endregion ValidateResponseFactorValue
    #region ValidateImportanceFactorValue

    /// <summary>
    /// Validate Importance Factor Value
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static Task<RandomErrorMessage> ValidateImportanceFactorValue(double value)
    {
      return Task.Factory.StartNew(() =>
      {
        RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
        randomErrorMessage.Key = "ImportanceFactorValueErrorMessage";

        // Inclusive range [1, 1.50]: 1.5 passes and 1.51 fails, and NaN fails as well.
        if (value >= 1 && value <= 1.50)
        {
          randomErrorMessage.ErrorMessages = null;
        }
        else
        {
          randomErrorMessage.ErrorMessages = new List<string>();
          randomErrorMessage.Value = LocalizedText.ImportanceFactorValueErrorMessage;
          randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
        }
        return randomErrorMessage;
      });
    }
    #endregion ValidateImportanceFactorValue
    #region ValidateAmplicationFactorValue

    /// <summary>
    /// Validate Amplication Factor Value
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static Task<RandomErrorMessage> ValidateAmplicationFactorValue(double value)
    {
      return Task.Factory.StartNew(() =>
      {
        RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
        randomErrorMessage.Key = "AmplicationFactorValueErrorMessage";

        // Inclusive range [1, 2.50]: 2.5 passes and 2.51 or 0.9 fail.
        if (value >= 1 && value <= 2.50)
        {
          randomErrorMessage.ErrorMessages = null;
        }
        else
        {
          randomErrorMessage.ErrorMessages = new List<string>();
          randomErrorMessage.Value = LocalizedText.AmplicationFactorValueErrorMessage;
          randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
        }
        return randomErrorMessage;
      });
    }
    #endregion ValidateAmplicationFactorValue
    #region ValidateOverStrengthValue

    /// <summary>
    /// Validate Over Strength Value
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static Task<RandomErrorMessage> ValidateOverStrengthValue(double value)
    {
      return Task.Factory.StartNew(() =>
      {
        RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
        randomErrorMessage.Key = "OverStrengthValueErrorMessage";

        // Fails only below 1, so 1 itself passes and there is no upper bound. For example, 0.99
        // fails and 3 passes.
        if (value < 1)
        {
          randomErrorMessage.ErrorMessages = new List<string>();
          randomErrorMessage.Value = LocalizedText.OverStrengthValueErrorMessage;
          randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
        }
        else
        {
          randomErrorMessage.ErrorMessages = null;
        }
        return randomErrorMessage;
      });
    }
    #endregion ValidateOverStrengthValue
    #region ValidateAngleIncrementValue

    /// <summary>
    /// Validate Angle Increment Value
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static Task<RandomErrorMessage> ValidateAngleIncrementValue(double value)
    {
      return Task.Factory.StartNew(() =>
      {
        RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
        randomErrorMessage.Key = "AngleIncrementValueErrorMessage";

        // Accepts (0, 90]: 90 passes, while 0, -5 and 91 fail. The passing case is the range test,
        // so NaN fails.
        if (value > 0 && value <= 90)
        {
          randomErrorMessage.ErrorMessages = null;
        }
        else
        {
          randomErrorMessage.ErrorMessages = new List<string>();
          randomErrorMessage.Value = LocalizedText.AngleIncrementValueErrorMessage;
          randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
        }

        return randomErrorMessage;
      });
    }
    #endregion ValidateAngleIncrementValue
    #region ValidateBuildingLengthValue

    /// <summary>
    /// Validate Building Length Value
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static Task<RandomErrorMessage> ValidateBuildingLengthValue(double value)
    {
      return Task.Factory.StartNew(() =>
      {
        RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
        randomErrorMessage.Key = "BuildingLengthValueErrorMessage";

        // Rejects a building length of zero or less. Any positive length passes.
        if (value <= 0)
        {
          randomErrorMessage.ErrorMessages = new List<string>();
          randomErrorMessage.Value = LocalizedText.BuildingLengthValueErrorMessage;
          randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
        }
        else
        {
          randomErrorMessage.ErrorMessages = null;
        }
        return randomErrorMessage;
      });
    }
    #endregion ValidateBuildingLengthValue
    #region ValidateBuildingWidthValue

    /// <summary>
    /// Validate Building Width Value
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static Task<RandomErrorMessage> ValidateBuildingWidthValue(double value)
    {
      return Task.Factory.StartNew(() =>
      {
        RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
        randomErrorMessage.Key = "BuildingWidthValueErrorMessage";

        // Same rule as length: zero or negative width fails, anything above zero passes.
        if (value <= 0)
        {
          randomErrorMessage.ErrorMessages = new List<string>();
          randomErrorMessage.Value = LocalizedText.BuildingWidthValueErrorMessage;
          randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
        }
        else
        {
          randomErrorMessage.ErrorMessages = null;
        }
        return randomErrorMessage;
      });
    }
    #endregion ValidateBuildingWidthValue
    #region ValidateMeanRoofValue


    /// <summary>
    /// Validate Mean Roof Value
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static Task<RandomErrorMessage> ValidateMeanRoofValue(double value)
    {
      return Task.Factory.StartNew(() =>
      {
        RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
        // Key and message use the MeanRoofHeight name, not the method name, so callers matching on
        // Key must use this string.
        randomErrorMessage.Key = "MeanRoofHeightValueErrorMessage";

        // Uses < 0, so a height of exactly zero is accepted, unlike the building length and width
        // checks, which reject zero.
        if (value < 0)
        {
          randomErrorMessage.ErrorMessages = new List<string>();
          randomErrorMessage.Value = LocalizedText.MeanRoofHeightValueErrorMessage;
          randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
        }
        else
        {
          randomErrorMessage.ErrorMessages = null;
        }
        return randomErrorMessage;
      });
    }
    #endregion ValidateMeanRoofValue
    #endregion ProjectDetailsValidations

    #region Equipment

    #region ValidateEquipmentElevationValue

    /// <summary>
    /// Validate Equipment Elevation Value Elevation
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static Task<RandomErrorMessage> ValidateEquipmentElevationValue(double value)
    {
      return Task.Factory.StartNew(() =>
      {
        RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
        randomErrorMessage.Key = "EquipmentElevationValueErrorMessage";

        // Zero elevation is allowed; only negative values produce the message.
        if (value < 0)
        {
          randomErrorMessage.ErrorMessages = new List<string>();
          randomErrorMessage.Value = LocalizedText.EquipmentElevationValueErrorMessage;
          randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
        }
        else
        {
          randomErrorMessage.ErrorMessages = null;
        }
        return randomErrorMessage;
      });
    }
    #endregion ValidateEquipmentElevationValue
    #region ValidateEquipmentWeightValue

    /// <summary>
    /// Validate Equipment Weight Value
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static Task<RandomErrorMessage> ValidateEquipmentWeightValue(double value)
    {
      return Task.Factory.StartNew(() =>
      {
        RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
        randomErrorMessage.Key = "EquipmentWeightValueErrorMessage";

        // Weight must be strictly positive: 0 fails and 0.1 passes.
        if (value <= 0)
        {
          randomErrorMessage.ErrorMessages = new List<string>();
          randomErrorMessage.Value = LocalizedText.EquipmentWeightValueErrorMessage;
          randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
        }
        else
        {
          randomErrorMessage.ErrorMessages = null;
        }
        return randomErrorMessage;
      });
    }
    #endregion ValidateEquipmentWeightValue
    #region ValidateEquipmentHeightValue
    /// <summary>
    /// Checks that the equipment height is strictly positive and reports failure under
    /// EquipmentHeightValueErrorMessage. It follows the same null-on-success pattern as the other
    /// numeric checks.
    /// </summary>
    public static Task<RandomErrorMessage> ValidateEquipmentHeightValue(double value)
    {
      return Task.Factory.StartNew(() =>
      {
        RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
        randomErrorMessage.Key = "EquipmentHeightValueErrorMessage";

        // Zero or negative height fails; there is no upper limit.
        if (value <= 0)
        {
          randomErrorMessage.ErrorMessages = new List<string>();
          randomErrorMessage.Value = LocalizedText.EquipmentHeightValueErrorMessage;
          randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
        }
        else
        {
          randomErrorMessage.ErrorMessages = null;
        }
        return randomErrorMessage;
      });
    }
    #endregion ValidateEquipmentHeightValue
    #region ValidateEquipmentLengthValue

    /// <summary>
    /// Validate Equipment Length Value
    /// </summary>
    /// <param name="value"></param>
    /// <param name="isEnabled"></param>
    /// <returns></returns>
    public static Task<RandomErrorMessage> ValidateEquipmentLengthValue(double value, bool isEnabled)
    {
      return Task.Factory.StartNew(() =>
      {
        RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
        randomErrorMessage.Key = "EquipmentLengthValueErrorMessage";

        // The value is judged only when isEnabled is true. With isEnabled false, any value, even
        // -5, returns ErrorMessages as null, so a disabled dimension never blocks the form.
        if ((value <= 0) && isEnabled)
        {
          randomErrorMessage.ErrorMessages = new List<string>();
          randomErrorMessage.Value = LocalizedText.EquipmentLengthValueErrorMessage;
          randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
        }
        else
        {
          randomErrorMessage.ErrorMessages = null;
        }
        return randomErrorMessage;
      });
    }
    #endregion ValidateEquipmentLengthValue
    #region ValidateEquipmentWidthValue

    /// <summary>
    /// Validate Equipment Width Value
    /// </summary>
    /// <param name="value"></param>
    /// <param name="isEnabled"></param>
    /// <returns></returns>
    public static Task<RandomErrorMessage> ValidateEquipmentWidthValue(double value, bool isEnabled)
    {
      return Task.Factory.StartNew(() =>
      {
        RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
        randomErrorMessage.Key = "EquipmentWidthValueErrorMessage";

        // Same enable gate as length: (0, true) fails, while (0, false) and (2, true) pass.
        if ((value <= 0) && isEnabled)
        {
          randomErrorMessage.ErrorMessages = new List<string>();
          randomErrorMessage.Value = LocalizedText.EquipmentWidthValueErrorMessage;
          randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
        }
        else
        {
          randomErrorMessage.ErrorMessages = null;
        }
        return randomErrorMessage;
      });
    }
    #endregion ValidateEquipmentWidthValue
    #region ValidateEquipmentDiameterValue

    /// <summary>
    /// Validate Equipment Diameter Value
    /// </summary>
    /// <param name="value"></param>
    /// <param name="isEnabled"></param>
    /// <returns></returns>
    public static Task<RandomErrorMessage> ValidateEquipmentDiameterValue(double value, bool isEnabled)
    {
      return Task.Factory.StartNew(() =>
      {
        RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
        randomErrorMessage.Key = "EquipmentDiameterValueErrorMessage";

        // Diameter follows the same gate. A non-positive value fails only while the field is
        // enabled.
        if ((value <= 0) && isEnabled)
        {
          randomErrorMessage.ErrorMessages = new List<string>();
          randomErrorMessage.Value = LocalizedText.EquipmentDiameterValueErrorMessage;
          randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
        }
        else
        {
          randomErrorMessage.ErrorMessages = null;
        }
        return randomErrorMessage;
      });
    }
    #endregion ValidateEquipmentDiameterValue
    #region ValidateAnchorToEquipment3DComponents

    /// <summary>
    /// Checks a single flag and no number: false fails and true passes.
    /// </summary>
    public static Task<RandomErrorMessage> ValidateAnchorToEquipment3DComponents(bool value)
    {
      return Task.Factory.StartNew(() =>
      {
        RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
        randomErrorMessage.Key = "AnchorToEquipment3DComponentsErrorMessage";

        if (!value)
        {
          randomErrorMessage.ErrorMessages = new List<string>();
          randomErrorMessage.Value = LocalizedText.AnchorToEquipment3DComponentsErrorMessage;
          randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
        }
        else
        {
          // Success here gives an empty ErrorMessages list, not null, so a caller that treats null
          // as success must also treat an empty list as success for this key.
          randomErrorMessage.ErrorMessages = new List<string>();
        }
        return randomErrorMessage;
      });
    }
    #endregion ValidateAnchorToEquipment3DComponents
    #region ValidateEquipmentCGz
    /// <summary>
    /// Validate Equipment CGz
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static Task<RandomErrorMessage> ValidateEquipmentCGz(double value)
    {
      return Task.Factory.StartNew(() =>
      {
        RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
        randomErrorMessage.Key = "EquipmentCGzErrorMessage";
        // Uses < 0, so a CGz of zero passes and only negative heights fail.
        if (value < 0)
        {
          randomErrorMessage.ErrorMessages = new List<string>();
          randomErrorMessage.Value = LocalizedText.EquipmentCGzErrorMessage;
          randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
        }
        else
        {
          randomErrorMessage.ErrorMessages = null;
        }

        return randomErrorMessage;
      });
    }
    #endregion ValidateEquipmentCGz
    #region ValidateCentroidCGxDiameterValue


    /// <summary>
    /// Validate Centroid CGx Diameter Value
    /// </summary>
    /// <param name="isCentroidXInside"></param>
    /// <param name="isCentroidYInsidebool"></param>
    /// <param name="isEnabled"></param>
    /// <returns></returns>
    public static Task<RandomErrorMessage> ValidateCentroidCGxDiameterValue(bool isCentroidXInside, bool isCentroidYInsidebool, bool isEnabled)
    {
      return Task.Factory.StartNew(() =>
      {
        RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
        randomErrorMessage.Key = "EquipmentCGxDiameterValueErrorMessage";

        // Fails if either centroid flag is false. For example, (true, false, true) fails and
        // (true, true, false) passes.
        if (!isCentroidXInside || !isCentroidYInsidebool)
        {
          randomErrorMessage.ErrorMessages = new List<string>();
          randomErrorMessage.Value = LocalizedText.EquipmentCGxDiameterValueErrorMessage;
          randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
          // Besides returning the message, this writes the outcome to the process-wide
          // Globals.Default.IsCentroidInsideEquipment flag from inside the task. Other code
          // reading that flag sees the result of whichever call wrote it last.
          Globals.Default.IsCentroidInsideEquipment = false;
        }
        else
        {
          // A passing check clears the message and sets the shared flag back to true, undoing a
          // false left by an earlier failing call.
          randomErrorMessage.ErrorMessages = null;
          Globals.Default.IsCentroidInsideEquipment = true;
        }
        return randomErrorMessage;
      });
    }

    #endregion ValidateCentroidCGxDiameterValue

    #endregion Equipment
  }
}
