/*
 * Validation helpers check user-entered design values and report each failure as a
 * RandomErrorMessage. That message carries a lookup key, the formatted localized text in Value,
 * the numbers used in that text in Errorparamters, and an ErrorMessages list that is null or empty
 * when the value passes. Most single-value checks run as a task from Task.Factory.StartNew.
 * Several of them keep a marker string in the shared Globals.ErrorList3D: they remove it before
 * checking and add it back only on failure, and some then send a "ValidationForUiComplete" or
 * "BME_ValidationForUiComplete" message carrying Globals.ValidationPropertiesUI.
 * DoValidationAndErrorChecks runs synchronously, stores a fresh ValidationPropertiesUI, and
 * appends every failed rule to the design's error collections. CheckValuesValid builds an edge and
 * spacing model using the four Cx/Cy edge helpers.
 */
using BusinessObjects.Messages.ErrorMessage;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.Calculations;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.DataObjects;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.DataAccess.Helper;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Geometry = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.DataObjects.Geometry;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations
{
    /// <summary>
    /// Holds no instance state; everything shared between calls lives in Globals or in the two
    /// static fields at the end of the class.
    /// </summary>
    public static class GeneralValidations
    {
        // The checks read the shared settings instance under the name Globals.
        private static DALRONO.TORMEREX.Shared.Globals Globals => DALRONO.TORMEREX.Shared.Globals.Default;

        /// <summary>
        /// Validates the name of the design.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public static Task<RandomErrorMessage> ValidateDesignName(string value)
        {
            // The check runs inside the returned task, so callers must await it or read Result to
            // see the outcome.
            return Task.Factory.StartNew(() =>
            {
                // The key is set before any check, so the returned object carries it whether the
                // name passes or fails.
                var errormsg = new RandomErrorMessage { Key = "ValidateDesignNameErrorMessage" };
                // Null, empty and whitespace-only names are rejected before the character check,
                // so IndexOfAny is never called on null.
                if (string.IsNullOrWhiteSpace(value))
                {
                    // Errorparamters is not assigned here, so this relies on a new
                    // RandomErrorMessage already holding a list to add the 0 to.
                    errormsg.ErrorMessages = new List<string>();
                    errormsg.Value = string.Format(LocalizedText.ValidateDesignNameErrorMessage, 0);
                    errormsg.ErrorMessages.Add(errormsg.Value);
                    errormsg.Errorparamters.Add(0);
                }
                else if (value.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                {
                    // Reached when the name holds any character from Path.GetInvalidFileNameChars
                    // for the running platform; for example "Plate/1" fails because of the slash.
                    errormsg.ErrorMessages = new List<string>();
                    errormsg.Value = string.Format(LocalizedText.DesignNameValidErrorMessage, 0);
                    errormsg.ErrorMessages.Add(errormsg.Value);
                    errormsg.Errorparamters.Add(0);
                }
                else
                {
                    // A null ErrorMessages list is how this method signals a valid name.
                    errormsg.ErrorMessages = null;
                }

                return errormsg;
            });
        }

        /// <summary>
        /// Validates the supported base material strength.
        /// </summary>
        /// <param name="strength">The strength.</param>
        /// <param name="baseMaterialType">Type of the base material.</param>
        /// <returns></returns>
        public static Task<RandomErrorMessage> ValidateStrength(double strength, BaseMaterialType baseMaterialType)
        {
            // Both bounds are inclusive, so a strength exactly equal to StrengthMinimum or
            // StrengthMaximum passes. Too low and too high return the same key with no Value or
            // ErrorMessages set; a pass returns null rather than a message object.
            return Task.Factory.StartNew(() =>
            {

                // A missing material type gives a null result, the same as a pass, so callers
                // cannot tell the two apart from the result alone.
                if (baseMaterialType is null)
                    return null;
                else if (strength < baseMaterialType.StrengthMinimum)
                    return new RandomErrorMessage { Key = "ValidateStrengthMessageForRectangularSlab" };
                else if (strength > baseMaterialType.StrengthMaximum)
                    return new RandomErrorMessage { Key = "ValidateStrengthMessageForRectangularSlab" };
                else
                    return null;
            });
        }

        /// <summary>
        /// Validates the base plate thickness.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="isForBlankMessage">if set to <c>true</c> this is to create the error message without any text.</param>
        /// <returns></returns>
        public static Task<RandomErrorMessage> ValidateBasePlateThickness(double value, bool isForBlankMessage = false)
        {
            return Task.Factory.StartNew(() =>
            {
                // The key is fixed for both failure texts below, the non-positive message and the
                // preset range message.
                var errormsg = new RandomErrorMessage { Key = "BasePlateThicknessErrorMessage" };

                // The marker is cleared first so a failure from an earlier call does not linger;
                // each failing branch below adds it back, so the list ends with at most one
                // "BasePlateThickness" entry.
                if (Globals.ErrorList3D != null && Globals.ErrorList3D.Contains("BasePlateThickness"))
                {
                    Globals.ErrorList3D.Remove("BasePlateThickness");
                }

                // Zero and negative thicknesses fail first. With isForBlankMessage true both
                // failure branches are skipped, so blank mode always ends with an empty list and
                // the marker removed.
                if (value <= 0 && !isForBlankMessage)
                {
                    errormsg.ErrorMessages = new List<string>();
                    errormsg.Value = LocalizedText.BasePlateThicknessErrorMessage;
                    errormsg.ErrorMessages.Add(errormsg.Value);
                    if (Globals.ErrorList3D != null && !Globals.ErrorList3D.Contains("BasePlateThickness"))
                    {
                        Globals.ErrorList3D.Add("BasePlateThickness");
                    }
                }
                else
                {
                    // The range check applies only under the ConcreteBasePlateWelded preset, and
                    // both limits are inclusive because failure needs a value strictly below the
                    // minimum or above the maximum.
                    if (Globals.SelectedDesignPreset == DesignPresets.ConcreteBasePlateWelded && (value < Constants.BPThicknessMinLimit() || value > Constants.BPThicknessMaxLimit()) && !isForBlankMessage)
                    {
                        errormsg.ErrorMessages = new List<string>();
                        // The text shows each limit followed by the localized inch text, while
                        // Errorparamters keeps the bare numbers in min-then-max order.
                        errormsg.Value = string.Format(LocalizedText.BPThicknessErrorMessage, Constants.BPThicknessMinLimit().ToString() + " " + LocalizedText.InchMeasurement, Constants.BPThicknessMaxLimit().ToString() + " " + LocalizedText.InchMeasurement);
                        errormsg.ErrorMessages.Add(errormsg.Value);
                        errormsg.Errorparamters.Add(Constants.BPThicknessMinLimit());
                        errormsg.Errorparamters.Add(Constants.BPThicknessMaxLimit());
                        if (Globals.ErrorList3D != null && !Globals.ErrorList3D.Contains("BasePlateThickness"))
                        {
                            Globals.ErrorList3D.Add("BasePlateThickness");
                        }
                    }
                    else
                    {
                        // Repeats the removal so the passing path leaves ErrorList3D without this
                        // marker regardless of what happened above.
                        if (Globals.ErrorList3D != null && Globals.ErrorList3D.Contains("BasePlateThickness"))
                        {
                            Globals.ErrorList3D.Remove("BasePlateThickness");
                        }
                        // A pass here yields an empty list rather than null, unlike most of the
                        // other checks in this class.
                        errormsg.ErrorMessages = new List<string>();
                    }
                }
                if (Globals.SelectedDesignPreset == DesignPresets.ConcreteBasePlateWelded)
                {
                    // The notification comes after ErrorList3D has been updated, so receivers see
                    // the list as left by this check; it is sent from inside the task.
                    Shared.Utility.Messenger.Default.Send((PresentationProperties)Globals.ValidationPropertiesUI, "ValidationForUiComplete");
                }

                return errormsg;
            });
        }

        /// <summary>
        /// Runs only the preset range check from ValidateBasePlateThickness, without the
        /// non-positive test, and updates the same "BasePlateThickness" marker.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateBasePlateThicknessLimit(double thickness, bool isForBlankMessage = false)
        {
            return Task.Factory.StartNew(() =>
            {
                // Outside the ConcreteBasePlateWelded preset the result keeps this plain object
                // with no Key set.
                var errormsg = new RandomErrorMessage();

                // The key is set only for the welded preset, the one preset in which the range
                // check below can fail.
                if (Globals.SelectedDesignPreset is DesignPresets.ConcreteBasePlateWelded)
                {
                    errormsg = new RandomErrorMessage { Key = "BPThicknessErrorMessage" };
                }

                // Clearing the marker up front means any other preset always ends with the marker
                // removed and an empty list.
                if (Globals.ErrorList3D != null && Globals.ErrorList3D.Contains("BasePlateThickness"))
                {
                    Globals.ErrorList3D.Remove("BasePlateThickness");
                }
                // Failure needs the welded preset, a thickness strictly outside the two Constants
                // limits, and isForBlankMessage false.
                if (Globals.SelectedDesignPreset == DesignPresets.ConcreteBasePlateWelded
                    && (thickness < Constants.BPThicknessMinLimit() || thickness > Constants.BPThicknessMaxLimit())
                    && !isForBlankMessage)
                {
                    errormsg.ErrorMessages = new List<string>();
                    // Built the same way as the range text in ValidateBasePlateThickness, so both
                    // methods produce identical messages and parameters for the same value.
                    errormsg.Value = string.Format(LocalizedText.BPThicknessErrorMessage, Constants.BPThicknessMinLimit().ToString() + " " + LocalizedText.InchMeasurement, Constants.BPThicknessMaxLimit().ToString() + " " + LocalizedText.InchMeasurement);
                    errormsg.ErrorMessages.Add(errormsg.Value);
                    errormsg.Errorparamters.Add(Constants.BPThicknessMinLimit());
                    errormsg.Errorparamters.Add(Constants.BPThicknessMaxLimit());
                    if (Globals.ErrorList3D != null && !Globals.ErrorList3D.Contains("BasePlateThickness"))
                    {
                        Globals.ErrorList3D.Add("BasePlateThickness");
                    }
                }
                else
                {
                    if (Globals.ErrorList3D != null && Globals.ErrorList3D.Contains("BasePlateThickness"))
                    {
                        Globals.ErrorList3D.Remove("BasePlateThickness");
                    }
                    // As in ValidateBasePlateThickness, a pass gives an empty list, not null.
                    errormsg.ErrorMessages = new List<string>();
                }

                // Sends the UI message only for the welded preset, after ErrorList3D is settled.
                if (Globals.SelectedDesignPreset == DesignPresets.ConcreteBasePlateWelded)
                {
                    Shared.Utility.Messenger.Default.Send((PresentationProperties)Globals.ValidationPropertiesUI, "ValidationForUiComplete");
                }

                return errormsg;
            });
        }
        /// <summary>
        /// Checks the elasticity modulus only under the ConcreteBasePlateWelded preset; in any
        /// other preset it always passes with ErrorMessages null. This check does not touch
        /// ErrorList3D or send UI messages.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateElasticityModulusLimit(double eModulus)
        {
            return Task.Factory.StartNew(() =>
            {
                var errormsg = new RandomErrorMessage { Key = "EModulusErrorMessage" };
                // Both limits come from Constants and are inclusive; the value must fall strictly
                // outside to fail.
                if (Globals.SelectedDesignPreset == DesignPresets.ConcreteBasePlateWelded && (eModulus < Constants.EModulusMinLimit() || eModulus > Constants.EModulusMaxLimit()))
                {
                    errormsg.ErrorMessages = new List<string>();
                    // Each limit in the text is followed by the localized PSI text; Errorparamters
                    // gets the bare limits, minimum first.
                    errormsg.Value = string.Format(LocalizedText.EModulusErrorMessage, Constants.EModulusMinLimit().ToString() + " " + LocalizedText.PSI, Constants.EModulusMaxLimit().ToString() + " " + LocalizedText.PSI);
                    errormsg.Errorparamters.Add(Constants.EModulusMinLimit());
                    errormsg.Errorparamters.Add(Constants.EModulusMaxLimit());
                    errormsg.ErrorMessages.Add(errormsg.Value);
                }
                else
                {
                    errormsg.ErrorMessages = null;
                }

                return errormsg;
            });
        }

        /// <summary>
        /// Same pattern as the modulus check: welded preset only, inclusive Constants limits, null
        /// ErrorMessages on pass.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateSafetyFactorLimit(double safetyfactor)
        {
            return Task.Factory.StartNew(() =>
            {
                var errormsg = new RandomErrorMessage { Key = "SafetyFactorErrorMessage" };
                if (Globals.SelectedDesignPreset == DesignPresets.ConcreteBasePlateWelded && (safetyfactor < Constants.SafetyFactorMinLimit() || safetyfactor > Constants.SafetyFactorMaxLimit()))
                {
                    errormsg.ErrorMessages = new List<string>();
                    // The limits go into the text as bare numbers with no unit suffix, unlike the
                    // PSI-based checks.
                    errormsg.Value = string.Format(LocalizedText.SafetyFactorErrorMessage, Constants.SafetyFactorMinLimit(), Constants.SafetyFactorMaxLimit());
                    errormsg.Errorparamters.Add(Constants.SafetyFactorMinLimit());
                    errormsg.Errorparamters.Add(Constants.SafetyFactorMaxLimit());
                    errormsg.ErrorMessages.Add(errormsg.Value);
                }
                else
                {
                    errormsg.ErrorMessages = null;
                }

                return errormsg;
            });
        }

        /// <summary>
        /// Fails only when the preset is ConcreteBasePlateWelded, the yield strength lies outside
        /// the inclusive Constants limits, and the selected plate shape's EngName is not "None".
        /// </summary>
        public static Task<RandomErrorMessage> ValidateYieldStrengthLimit(double yieldStrength)
        {
            return Task.Factory.StartNew(() =>
            {
                var errormsg = new RandomErrorMessage { Key = "YieldStrengthLimitErrorMessage" };
                // Because && short-circuits, the masonry wall singleton and its plate shape are
                // read only when the first two conditions already fail the value.
                if (Globals.SelectedDesignPreset == DesignPresets.ConcreteBasePlateWelded && (yieldStrength < Constants.YieldStrengthMinLimit() || yieldStrength > Constants.YieldStrengthMaxLimit())
                    && Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedPlateShape.EngName != "None")
                {
                    errormsg.ErrorMessages = new List<string>();
                    errormsg.Value = string.Format(LocalizedText.YieldStrengthLimitErrorMessage, Constants.YieldStrengthMinLimit().ToString() + " " + LocalizedText.PSI, Constants.YieldStrengthMaxLimit().ToString() + " " + LocalizedText.PSI);
                    errormsg.Errorparamters.Add(Constants.YieldStrengthMinLimit());
                    errormsg.Errorparamters.Add(Constants.YieldStrengthMaxLimit());
                    errormsg.ErrorMessages.Add(errormsg.Value);
                }
                else
                {
                    errormsg.ErrorMessages = null;
                }

                return errormsg;
            });
        }

        /// <summary>
        /// The allowed stress is yieldStrength times safetyfactor, and failure needs maxstress
        /// strictly greater. For example, a yield of 36000 and a factor of 0.75 give 27000, so
        /// 30000 fails and 27000 passes.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateMaxStressLimit(double maxstress, double yieldStrength, double safetyfactor)
        {
            return Task.Factory.StartNew(() =>
            {
                var errormsg = new RandomErrorMessage { Key = "MaxStressLimitErrorMessage" };
                // The product is computed on every call but used only under the welded preset.
                var value = yieldStrength * safetyfactor;
                if (Globals.SelectedDesignPreset == DesignPresets.ConcreteBasePlateWelded && maxstress > value)
                {
                    errormsg.ErrorMessages = new List<string>();
                    // The text shows the actual stress and the allowed product, each followed by
                    // PSI; Errorparamters stores the same two numbers in that order.
                    errormsg.Value = string.Format(LocalizedText.MaxStressLimitErrorMessage, maxstress.ToString() + " " + LocalizedText.PSI, value.ToString() + " " + LocalizedText.PSI);
                    errormsg.Errorparamters.Add(maxstress);
                    errormsg.Errorparamters.Add(value);
                    errormsg.ErrorMessages.Add(errormsg.Value);
                }
                else
                {
                    errormsg.ErrorMessages = null;
                }

                return errormsg;
            });
        }

        /// <summary>
        /// Poisson's ratio is checked only under the welded preset, with inclusive Constants limits
        /// passed to the text without units.
        /// </summary>
        public static Task<RandomErrorMessage> ValidatePoissonsRatioLimit(double poissonsRatio)
        {
            return Task.Factory.StartNew(() =>
            {
                var errormsg = new RandomErrorMessage { Key = "PoissonsRatioErrorMessage" };
                if (Globals.SelectedDesignPreset == DesignPresets.ConcreteBasePlateWelded && (poissonsRatio < Constants.PoissonsRatioMinLimit() || poissonsRatio > Constants.PoissonsRatioMaxLimit()))
                {
                    errormsg.ErrorMessages = new List<string>();
                    errormsg.Value = string.Format(LocalizedText.PoissonsRatioErrorMessage, Constants.PoissonsRatioMinLimit(), Constants.PoissonsRatioMaxLimit());
                    // Here the message is added before the parameters; the order of these
                    // statements does not change the result.
                    errormsg.ErrorMessages.Add(errormsg.Value);
                    errormsg.Errorparamters.Add(Constants.PoissonsRatioMinLimit());
                    errormsg.Errorparamters.Add(Constants.PoissonsRatioMaxLimit());
                }
                else
                {
                    errormsg.ErrorMessages = null;
                }

                return errormsg;
            });
        }

        /// <summary>
        /// Validates the base material thickness.
        /// </summary>
        /// <param name="hmin">The minimum thickness.</param>
        /// <param name="baseMaterialThickness">The base material thickness.</param>
        /// <param name="anchorTo">The anchoring target.</param>
        /// <returns></returns>
        public static Task<RandomErrorMessage> ValidateBaseMaterialThickness(double hmin, double baseMaterialThickness, int anchorTo = 2)
        {
            // With the default anchorTo of 2 the thickness must be at least hmin; with anchorTo 1
            // it must be at least a fixed 3. Any other anchorTo value always passes.
            return Task.Factory.StartNew(() =>
            {
                // The key is the same for both failure cases; only the minimum placed in the text
                // and parameters differs.
                var errormsg = new RandomErrorMessage { Key = "BaseMaterialThicknessErrorMessageCBP" };
                // Clears the "BaseMaterialThickness" marker so that only a failure in this call
                // leaves it in ErrorList3D.
                if (Globals.ErrorList3D != null && Globals.ErrorList3D.Contains("BaseMaterialThickness"))
                {
                    Globals.ErrorList3D.Remove("BaseMaterialThickness");
                }
                // The comparison is strict, so equal values pass. For example, hmin 4 with a
                // thickness of 3.5 fails and produces the parameters [3.5, 4].
                if ((baseMaterialThickness < hmin) && anchorTo == 2)
                {
                    errormsg.ErrorMessages = new List<string>();
                    errormsg.Value = string.Format(LocalizedText.BaseMaterialThicknessErrorMessageCBP, baseMaterialThickness, hmin);
                    errormsg.ErrorMessages.Add(errormsg.Value);
                    errormsg.Errorparamters.Add(baseMaterialThickness);
                    errormsg.Errorparamters.Add(hmin);
                    if (Globals.ErrorList3D != null && !Globals.ErrorList3D.Contains("BaseMaterialThickness"))
                    {
                        Globals.ErrorList3D.Add("BaseMaterialThickness");
                    }
                }
                else if (baseMaterialThickness < 3 && anchorTo == 1)
                {
                    errormsg.ErrorMessages = new List<string>();
                    // Under anchorTo 1 the fixed minimum 3 is shown and stored, so a thickness of
                    // 2.5 yields the parameters [2.5, 3].
                    errormsg.Value = string.Format(LocalizedText.BaseMaterialThicknessErrorMessageCBP, baseMaterialThickness, 3);
                    errormsg.ErrorMessages.Add(errormsg.Value);
                    errormsg.Errorparamters.Add(baseMaterialThickness);
                    errormsg.Errorparamters.Add(3);
                    if (Globals.ErrorList3D != null && !Globals.ErrorList3D.Contains("BaseMaterialThickness"))
                    {
                        Globals.ErrorList3D.Add("BaseMaterialThickness");
                    }
                }
                else
                {
                    if (Globals.ErrorList3D != null && Globals.ErrorList3D.Contains("BaseMaterialThickness"))
                    {
                        Globals.ErrorList3D.Remove("BaseMaterialThickness");
                    }
                    // A pass clears the marker again and returns ErrorMessages null.
                    errormsg.ErrorMessages = null;
                }
                // The two preset tests are separate, so each preset gets its own message name, and
                // presets other than these two send nothing.
                if (Globals.SelectedDesignPreset == DesignPresets.ConcreteBasePlateWelded)
                {
                    Shared.Utility.Messenger.Default.Send((PresentationProperties)Globals.ValidationPropertiesUI, "ValidationForUiComplete");
                }

                if (Globals.SelectedDesignPreset == DesignPresets.MasonryBaseMaterial)
                {
                    Shared.Utility.Messenger.Default.Send((PresentationProperties)Globals.ValidationPropertiesUI, "BME_ValidationForUiComplete");
                }
                return errormsg;
            });
        }

        /// <summary>
        /// Accepts 0 through 100 inclusive: 100 passes while -1 and 100.5 fail. The bounds are
        /// written directly here, not read from Constants.
        /// </summary>
        public static Task<RandomErrorMessage> LoadReversalX(double value)
        {
            return Task.Factory.StartNew(() =>
            {
                var errormsg = new RandomErrorMessage { Key = "LoadReversalXErrorMessage" };
                if (value < 0 || value > 100)
                {
                    errormsg.ErrorMessages = new List<string>();
                    // The same literal bounds feed both the text and Errorparamters, so the two
                    // always agree.
                    errormsg.Value = string.Format(LocalizedText.LoadReversalXErrorMessage, 0, 100);
                    errormsg.ErrorMessages.Add(errormsg.Value);
                    errormsg.Errorparamters.Add(0);
                    errormsg.Errorparamters.Add(100);
                }
                else
                {
                    errormsg.ErrorMessages = null;
                }

                return errormsg;
            });
        }

        /// <summary>
        /// The same inclusive 0 to 100 rule as LoadReversalX, with its own key and text.
        /// </summary>
        public static Task<RandomErrorMessage> LoadReversalY(double value)
        {
            return Task.Factory.StartNew(() =>
            {
                var errormsg = new RandomErrorMessage { Key = "LoadReversalYErrorMessage" };
                if (value < 0 || value > 100)
                {
                    errormsg.ErrorMessages = new List<string>();
                    errormsg.Value = string.Format(LocalizedText.LoadReversalYErrorMessage, 0, 100);
                    errormsg.ErrorMessages.Add(errormsg.Value);

                    errormsg.Errorparamters.Add(0);
                    errormsg.Errorparamters.Add(100);
                }
                else
                {
                    errormsg.ErrorMessages = null;
                }

                return errormsg;
            });
        }

        /// <summary>
        /// The two AnchorTo cases are the reverse of ValidateBaseMaterialThickness: AnchorTo 2
        /// needs at least a fixed 3, AnchorTo 1 needs at least hmin, and any other value passes.
        /// AnchorTo has no default here.
        /// </summary>
        public static Task<RandomErrorMessage> ValidatePadThickness(double padThickness, int AnchorTo,double hmin)
        {
            return Task.Factory.StartNew(() =>
            {
                var errormsg = new RandomErrorMessage { Key = "PadThicknessErrorMessage" };

                // Manages its own "PadThickness" marker, separate from the base material marker.
                if (Globals.ErrorList3D!=null && Globals.ErrorList3D.Contains("PadThickness"))
                {
                    Globals.ErrorList3D.Remove("PadThickness");
                }

                // The check is strict, so a pad exactly 3 thick passes; 2.5 fails with the
                // parameters [2.5, 3].
                if (padThickness < 3 && AnchorTo == 2)
                {
                    errormsg.ErrorMessages = new List<string>();
                    errormsg.Value = string.Format(LocalizedText.PadThicknessErrorMessage, padThickness, 3);
                    errormsg.ErrorMessages.Add(errormsg.Value);
                    errormsg.Errorparamters.Add(padThickness);
                    errormsg.Errorparamters.Add(3);
                    if (Globals.ErrorList3D != null && !Globals.ErrorList3D.Contains("PadThickness"))
                    {
                        Globals.ErrorList3D.Add("PadThickness");
                    }
                }
                else if (AnchorTo == 1 && padThickness < hmin)
                {
                    errormsg.ErrorMessages = new List<string>();
                    errormsg.Value = string.Format(LocalizedText.PadThicknessErrorMessage, padThickness, hmin);
                    errormsg.ErrorMessages.Add(errormsg.Value);
                    errormsg.Errorparamters.Add(padThickness);
                    errormsg.Errorparamters.Add(hmin);
                    if (Globals.ErrorList3D != null && !Globals.ErrorList3D.Contains("PadThickness"))
                    {
                        Globals.ErrorList3D.Add("PadThickness");
                    }
                }
                else
                {
                    if (Globals.ErrorList3D != null && Globals.ErrorList3D.Contains("PadThickness"))
                    {
                        Globals.ErrorList3D.Remove("PadThickness");
                    }
                    errormsg.ErrorMessages = null;
                }

                // Only the masonry preset gets a notification here; the welded preset, which
                // ValidateBaseMaterialThickness notifies, gets none from this check.
                if(Globals.SelectedDesignPreset == DesignPresets.MasonryBaseMaterial)
                {
                    Shared.Utility.Messenger.Default.Send((PresentationProperties)Globals.ValidationPropertiesUI, "BME_ValidationForUiComplete");
                }
                return errormsg;
            });
        }
        /// <summary>
        /// Runs synchronously and appends each failed rule to design.Errors, design.Errorskeys and,
        /// for most rules, design.ErrorsParametersList in the order the checks appear. It only ever
        /// sets IsDesignValid to false, so any reset to true must happen before the call. Some
        /// rules add an error without clearing IsDesignValid.
        /// </summary>
        public static void DoValidationAndErrorChecks(Design design, Force force, CalculationResult result)
        {
            // After each use the list is stored in the design and replaced with a new one, so each
            // ErrorsParametersList entry keeps its own list.
            var parameterlist = new List<string>();
            try
            {
                // The snapshot of spacing and edge values is stored in Globals before any checks,
                // so the UI messages sent by the task-based validators carry the values of the
                // latest design.
                PresentationProperties uil = new PresentationProperties
                {
                    MinSpacing = design.Anchor.Attributes.MinSpacing,
                    Coordinates = design.Anchor.Coordinates,
                    MinEdging = design.Anchor.Attributes.MinEdging,
                    Geometry_CminGlobal = design.Geometry.CminGlobal,
                    Geometry_SminGlobal = design.Geometry.SminGlobal
                };

                Globals.ValidationPropertiesUI = uil;

                // Creating the list when it is missing lets the marker code below add entries on a
                // first run.
                if (Globals.ErrorList3D == null)
                {
                    Globals.ErrorList3D = new List<string>();
                }
                // The lock guards these removals and the later additions of the two spacing
                // markers, so they reflect only this run's outcome.
                lock (syncObj)
                {
                    if ((Globals.ErrorList3D != null && Globals.ErrorList3D.Count > 0) && Globals.ErrorList3D.Contains("Minimum-Anchor-Spacing"))
                    {
                        Globals.ErrorList3D.Remove("Minimum-Anchor-Spacing");
                    }
                    if ((Globals.ErrorList3D != null && Globals.ErrorList3D.Count > 0) && Globals.ErrorList3D.Contains("Minimum-Edge-Distance"))
                    {
                        Globals.ErrorList3D.Remove("Minimum-Edge-Distance");
                    }
                }

                double CminGlobal = design.Geometry.CminGlobal;
                double SminGlobal = design.Geometry.SminGlobal;
                double MinEdging = design.Anchor.Attributes.MinEdging;
                // MinSpacing is nullable, and comparisons with a null double? are false, so a null
                // MinSpacing never triggers either Cmin error.
                double? MinSpacing = design.Anchor.Attributes.MinSpacing;

                // With more than one anchor, SminGlobal is compared with MinEdging and CminGlobal
                // with MinSpacing; when both fail, both errors and both markers are added in this
                // branch.
                if (design.Anchor.Count > 1 && SminGlobal < MinEdging && CminGlobal < MinSpacing)
                {
                    // Each value in the text is followed by the localized short inch text, e.g.
                    // SminGlobal 1.5 becomes "1.5 " plus that text.
                    design.Errors.Add(string.Format(LocalizedText.SpacingAndEdgeErrorMessageSmin1, (SminGlobal.ToString() + " " + LocalizedText.ShortInchMeasurement), (MinEdging.ToString() + " " + LocalizedText.ShortInchMeasurement)));
                    design.Errorskeys.Add("SpacingAndEdgeErrorMessageSmin1");
                    // The stored parameters carry the literal token "ShortInchMeasurement" rather
                    // than the localized text, so whatever reads them can resolve the unit itself.
                    parameterlist.Add((SminGlobal.ToString() + " " + "ShortInchMeasurement").ToString());
                    parameterlist.Add(MinEdging.ToString() + " " + "ShortInchMeasurement");
                    // The entry is assigned by key rather than added, so a key already present
                    // from an earlier run is replaced instead of duplicated.
                    design.ErrorsParametersList["SpacingAndEdgeErrorMessageSmin1"] = parameterlist;
                    parameterlist = new List<string>();
                    design.Errors.Add(string.Format(LocalizedText.SpacingAndEdgeErrorMessageCmin1, (CminGlobal.ToString() + " " + LocalizedText.ShortInchMeasurement), (MinSpacing.ToString() + " " + LocalizedText.ShortInchMeasurement)));
                    design.Errorskeys.Add("SpacingAndEdgeErrorMessageCmin1");
                    parameterlist.Add((CminGlobal.ToString() + " " + "ShortInchMeasurement").ToString());
                    parameterlist.Add(MinSpacing.ToString() + " " + "ShortInchMeasurement");
                    design.ErrorsParametersList["SpacingAndEdgeErrorMessageCmin1"] = parameterlist;
                    parameterlist = new List<string>();
                    // Both spacing errors make the design invalid before the markers are added.
                    design.IsDesignValid = false;
                    lock (syncObj)
                    {
                        if (Globals.ErrorList3D != null && !Globals.ErrorList3D.Contains("Minimum-Anchor-Spacing"))
                        {
                            Globals.ErrorList3D.Add("Minimum-Anchor-Spacing");
                        }
                        if (Globals.ErrorList3D != null && !Globals.ErrorList3D.Contains("Minimum-Edge-Distance"))
                        {
                            Globals.ErrorList3D.Add("Minimum-Edge-Distance");
                        }
                    }
                }
                else if (design.Anchor.Count > 1 && (design.Geometry.SminGlobal < design.Anchor.Attributes.MinEdging))
                {
                    // Reached with more than one anchor when only the Smin condition fails; this
                    // branch adds only the Smin error and only the "Minimum-Anchor-Spacing"
                    // marker.
                    design.Errors.Add(string.Format(LocalizedText.SpacingAndEdgeErrorMessageSmin1, (SminGlobal.ToString() + " " + LocalizedText.ShortInchMeasurement), (MinEdging.ToString() + " " + LocalizedText.ShortInchMeasurement)));
                    design.Errorskeys.Add("SpacingAndEdgeErrorMessageSmin1");
                    parameterlist.Add((SminGlobal.ToString() + " " + "ShortInchMeasurement").ToString());
                    parameterlist.Add(MinEdging.ToString() + " " + "ShortInchMeasurement");
                    design.ErrorsParametersList["SpacingAndEdgeErrorMessageSmin1"] = parameterlist;
                    parameterlist = new List<string>();
                    design.IsDesignValid = false;
                    lock (syncObj)
                    {
                        if (Globals.ErrorList3D != null && !Globals.ErrorList3D.Contains("Minimum-Anchor-Spacing"))
                        {
                            Globals.ErrorList3D.Add("Minimum-Anchor-Spacing");
                        }
                    }
                }
                else
                {
                    // The else branch covers single-anchor designs and multi-anchor designs that
                    // passed the Smin check; here the Cmin check is skipped entirely when PresetId
                    // is 6.
                    if (design.Details.PresetId != 6)
                    {
                        if (CminGlobal < MinSpacing)
                        {
                            design.Errors.Add(string.Format(LocalizedText.SpacingAndEdgeErrorMessageCmin1, (CminGlobal.ToString() + " " + LocalizedText.ShortInchMeasurement), (MinSpacing.ToString() + " " + LocalizedText.ShortInchMeasurement)));
                            design.Errorskeys.Add("SpacingAndEdgeErrorMessageCmin1");
                            parameterlist.Add((CminGlobal.ToString() + " " + "ShortInchMeasurement").ToString());
                            parameterlist.Add(MinSpacing.ToString() + " " + "ShortInchMeasurement");
                            design.ErrorsParametersList["SpacingAndEdgeErrorMessageCmin1"] = parameterlist;
                            parameterlist = new List<string>();
                            design.IsDesignValid = false;
                            // The Cmin failure maps to the "Minimum-Edge-Distance" marker, the
                            // same pairing used in the first branch.
                            lock (syncObj)
                            {
                                if (Globals.ErrorList3D != null && !Globals.ErrorList3D.Contains("Minimum-Edge-Distance"))
                                {
                                    Globals.ErrorList3D.Add("Minimum-Edge-Distance");
                                }
                            }
                        }   
                    }
                }
                // For anchor group 2 the short-term temperature must be at least the long-term one
                // plus a Constants margin. With TempLong "110" and a margin of 20, a TempShort of
                // "125" fails because 125 < 130.
                if (design.Anchor.Classification.AnchorGroupId == 2)
                {
                    if (Convert.ToDouble(design.Enviroment.TempShort) < (Convert.ToDouble(design.Enviroment.TempLong) + Constants.LongTermShortTermTemperature()))
                    {
                        // This temperature error is recorded but leaves IsDesignValid unchanged.
                        design.Errors.Add(string.Format(LocalizedText.LongTermShortTermTemperatureComparisionErrorMessage, Constants.LongTermShortTermTemperature()));
                        design.Errorskeys.Add("LongTermShortTermTemperatureComparisionErrorMessage");
                        parameterlist.Add(Constants.LongTermShortTermTemperature().ToString());
                        design.ErrorsParametersList["LongTermShortTermTemperatureComparisionErrorMessage"] = parameterlist;
                        parameterlist = new List<string>();
                    }
                }
                // Unit system 2 uses the small thresholds; every other unit system uses 2500, or
                // 3000 for InsertPro1. InsertPro1 has a higher minimum than the other presets.
                if (Globals.ToCurrentDesignUnit == 2)
                {
                    double minStrength = Globals.SelectedDesignPreset == DesignPresets.InsertPro1 ? 20.68 : 17.24;
                    // The comparison is strict, so a strength equal to the threshold passes; e.g.
                    // 17.24 passes and 17.0 fails for a non-InsertPro1 preset in unit system 2.
                    if (design.Member.Strength < minStrength)
                    {
                        design.IsDesignValid = false;
                        design.IsDesignValid = false;
                        design.Errors.Add(string.Format(LocalizedText.BaseMaterialStrengthLessThanTestStrengthErrorMessage, design.Member.Strength, minStrength));
                        design.Errorskeys.Add("BaseMaterialStrengthLessThanTestStrengthErrorMessage");
                        parameterlist.Add(design.Member.Strength.ToString());
                        parameterlist.Add(minStrength.ToString());
                        design.ErrorsParametersList["BaseMaterialStrengthLessThanTestStrengthErrorMessage".ToString()] = parameterlist;
                        parameterlist = new List<string>();
                    }
                }
                else
                {
                    double minStrength = Globals.SelectedDesignPreset == DesignPresets.InsertPro1 ? 3000 : 2500;
                    // For example, outside unit system 2 a strength of 2400 fails for a
                    // non-InsertPro1 preset with the parameters [2400, 2500], while 2500 passes.
                    if (design.Member.Strength < minStrength)
                    {
                        design.IsDesignValid = false;
                        design.IsDesignValid = false;
                        design.Errors.Add(string.Format(LocalizedText.BaseMaterialStrengthLessThanTestStrengthErrorMessage, design.Member.Strength, minStrength));
                        design.Errorskeys.Add("BaseMaterialStrengthLessThanTestStrengthErrorMessage");
                        parameterlist.Add(design.Member.Strength.ToString());
                        parameterlist.Add(minStrength.ToString());
                        design.ErrorsParametersList["BaseMaterialStrengthLessThanTestStrengthErrorMessage".ToString()] = parameterlist;
                        parameterlist = new List<string>();
                    }
                }
                // Group 3 anchors have their own upper strength limit; the else branch rechecks
                // the group id because it is also entered by group 3 designs whose strength is
                // within that limit.
                if (design.Member.Strength > Constants.BaseMaterialStrengthCheckForCIP() && design.Anchor.Classification.AnchorGroupId == 3)
                {
                    design.IsDesignValid = false;
                    design.Errors.Add(string.Format(LocalizedText.BaseMaterialStrenghtForCastInPlaceAnchorsErrorMessage, design.Member.Strength, Constants.BaseMaterialStrengthCheckForCIP()));
                    design.Errorskeys.Add("BaseMaterialStrenghtForCastInPlaceAnchorsErrorMessage");
                    parameterlist.Add(design.Member.Strength.ToString());
                    parameterlist.Add(Constants.BaseMaterialStrengthCheckForCIP().ToString());
                    design.ErrorsParametersList["BaseMaterialStrenghtForCastInPlaceAnchorsErrorMessage"] = parameterlist;
                    parameterlist = new List<string>();
                }
                else
                {
                    if (design.Member.Strength > Constants.BaseMaterialStrengthCheckForNotCIP() && design.Anchor.Classification.AnchorGroupId != 3)
                    {
                        design.IsDesignValid = false;
                        // The message text takes its limit from
                        // BaseMaterialStrengthCheckForNotCIP_val(), while the comparison and the
                        // stored parameter use BaseMaterialStrengthCheckForNotCIP().
                        design.Errors.Add(string.Format(LocalizedText.BaseMaterialStrenghtForNonCastInPlaceAnchorsErrorMessage, design.Member.Strength, Constants.BaseMaterialStrengthCheckForNotCIP_val()));
                        design.Errorskeys.Add("BaseMaterialStrenghtForNonCastInPlaceAnchorsErrorMessage");
                        parameterlist.Add(design.Member.Strength.ToString());
                        parameterlist.Add(Constants.BaseMaterialStrengthCheckForNotCIP().ToString());
                        design.ErrorsParametersList["BaseMaterialStrenghtForNonCastInPlaceAnchorsErrorMessage"] = parameterlist;
                        parameterlist = new List<string>();
                    }
                }
                // The embedment limit applies to anchor group 2 and to the listed anchor families
                // whatever their group.
                if (design.Anchor.Classification.AnchorGroupId == 2 || design.Anchor.Classification.AnchorFamilyId == (int)AnchorFamilyEquivalenceID.HDB || design.Anchor.Classification.AnchorFamilyId == (int)AnchorFamilyEquivalenceID.HIT_HY_200 || design.Anchor.Classification.AnchorFamilyId == (int)AnchorFamilyEquivalenceID.HIT_HY_200_PLUS || design.Anchor.Classification.AnchorFamilyId == (int)AnchorFamilyEquivalenceID.HIT_HY_200_R || design.Anchor.Classification.AnchorFamilyId == (int)AnchorFamilyEquivalenceID.AT__HCR_ICOT)
                {
                    // Strictly greater fails, so a nominal embedment equal to
                    // EmbedmentEffectiveMax passes.
                    if (design.Anchor.Attributes.EmbedmentNominal > design.Anchor.Attributes.EmbedmentEffectiveMax)
                    {
                        design.IsDesignValid = false;
                        // Only the nominal embedment is formatted and stored, so this entry's
                        // parameter list has a single value.
                        design.Errors.Add(string.Format(LocalizedText.EmbedmentAboveMaximumLimitErrorMessage, design.Anchor.Attributes.EmbedmentNominal));
                        design.Errorskeys.Add("EmbedmentAboveMaximumLimitErrorMessage");
                        parameterlist.Add(design.Anchor.Attributes.EmbedmentNominal.ToString());
                        design.ErrorsParametersList["EmbedmentAboveMaximumLimitErrorMessage"] = parameterlist;
                        parameterlist = new List<string>();
                    }
                }
                // Any one of the three controlling utilizations above 1.0 fails the design;
                // exactly 1.0 passes. This error stores no parameter list.
                if (result.crResult.Tension.ControllingUtilizationData.Utilization > 1.0 || result.crResult.Shear.ControllingUtilizationData.Utilization > 1.0 || result.crResult.Interaction.UtilizationData.Utilization > 1.0)
                {
                    design.IsDesignValid = false;
                    design.Errors.Add(LocalizedText.DesignOverUtilized);
                    design.Errorskeys.Add("DesignOverUtilized");
                }
                // Counts the load reports whose Nz, V, Vx and Vy are all exactly zero.
                int LoadCount = 0;
                List<LoadDistributionReport> LoadDistributionReports = null;
                if (force?.LoadDistributionReports != null)
                {
                    LoadDistributionReports = force.LoadDistributionReports;
                    foreach (LoadDistributionReport item in LoadDistributionReports)
                    {
                        if (item.Nz == 0 && item.V == 0 && item.Vx == 0 && item.Vy == 0)
                        {
                            LoadCount++;
                        }
                    }
                }
                // If force or its report list is null, the left side is null and never equals the
                // count, so no error is added and the flag is cleared. An empty list gives 0 == 0,
                // so it is reported as having no anchor force.
                if (LoadDistributionReports?.Count == LoadCount)
                {
                    // This error is recorded without clearing IsDesignValid; it only sets the
                    // shared flag below.
                    design.Errors.Add(LocalizedText.AnchorForceError);
                    design.Errorskeys.Add("AnchorForceError");
                    Globals.IsNoAnchorForce = true;
                }
                else
                {
                    Globals.IsNoAnchorForce = false;
                }
            }
            catch (Exception e)
            {
                // Any exception is logged and marks the design invalid. The design then keeps the errors added before the
                // failing step, and IsNoAnchorForce may keep its value from an earlier run.
                Logging.Log.WriteLog("Error in DoValidationAndErrorChecks()", Logging.LogType.Fatal, e);
                // The null check lets the handler run even when a null design caused the
                // exception.
                if (design != null)
                {
                    design.IsDesignValid = false;
                }
            }
        }

        /// <summary>
        /// The caller supplies the key, so one method serves several fields. The temperature is
        /// checked against the highest of the three short-term limits; a highest limit of 0, a
        /// blank temperature or a null addProp all pass with ErrorMessages null.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateShortTerm(string temperature, InsertSizeAdditionalPropertiesForAdhesiveAnchors addProp, string key)
        {
            return Task.Factory.StartNew(() =>
            {
                var errormsg = new RandomErrorMessage { Key = key };
                char[] charsToTrim = { '°', 'F' };

                if (temperature != null)
                {
                    // TrimEnd removes any trailing run of '°' and 'F' characters, so "180°F" and
                    // "180FF" both become "180"; characters elsewhere in the string stay.
                    temperature = temperature.TrimEnd(charsToTrim);
                }
                errormsg.ErrorMessages = new List<string>();
                // Both lists are assigned here, so this method does not rely on the constructor's
                // Errorparamters list.
                errormsg.Errorparamters = new List<double>();
                double shortLimit = 0;
                if (addProp != null)
                {
                    shortLimit = Math.Max(addProp.A_TempShort1, Math.Max(addProp.A_TempShort2, addProp.A_TempShort3));
                    if (!string.IsNullOrWhiteSpace(temperature) && shortLimit != 0 && Convert.ToDouble(temperature) > shortLimit)
                    {
                        // The text receives the trimmed string as entered, while Errorparamters
                        // receives the parsed number.
                        errormsg.Value = string.Format(LocalizedText.ShortTermLimitErrorMessage, temperature, shortLimit.ToString());
                        errormsg.Errorparamters.Add(Convert.ToDouble(temperature));
                        errormsg.Errorparamters.Add(shortLimit);
                        errormsg.ErrorMessages.Add(errormsg.Value);
                    }
                    else
                    {
                        errormsg.ErrorMessages = null;
                    }
                }
                else
                {
                    errormsg.ErrorMessages = null;
                }

                return errormsg;
            }
            );
        }

        /// <summary>
        /// Mirrors ValidateShortTerm but takes the highest of the three long-term limits from
        /// addProp.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateLongTerm(string temperature, InsertSizeAdditionalPropertiesForAdhesiveAnchors addProp, string key)
        {
            return Task.Factory.StartNew(() =>
            {
                var errormsg = new RandomErrorMessage { Key = key };
                char[] charsToTrim = { '°', 'F' };

                if (temperature != null)
                {
                    temperature = temperature.TrimEnd(charsToTrim);
                }
                errormsg.ErrorMessages = new List<string>();
                errormsg.Errorparamters = new List<double>();
                double longLimit = 0;
                if (addProp != null)
                {
                    longLimit = Math.Max(addProp.A_TempLong1, Math.Max(addProp.A_TempLong2, addProp.A_TempLong3));
                    // Same pass rules as the short-term check: blank text, a zero limit or a value
                    // at or below the limit passes.
                    if (!string.IsNullOrWhiteSpace(temperature) && longLimit != 0 && Convert.ToDouble(temperature) > longLimit)
                    {
                        errormsg.Value = string.Format(LocalizedText.LongTermLimitErrorMessage, temperature, longLimit.ToString());
                        errormsg.Errorparamters.Add(Convert.ToDouble(temperature));
                        errormsg.Errorparamters.Add(longLimit);
                        errormsg.ErrorMessages.Add(errormsg.Value);

                    }
                    else
                    {
                        errormsg.ErrorMessages = null;
                    }
                }
                else
                {
                    errormsg.ErrorMessages = null;
                }
                return errormsg;

            }
            );
        }

        /// <summary>
        /// The allowed grid size scales with ScaleFactor, from 0.25 to 6 times it inclusive; with
        /// ScaleFactor 2 the range is 0.5 to 12, so 0.4 and 12.5 fail.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateGridSize(double size, double ScaleFactor)
        {
            return Task.Factory.StartNew(() =>
            {
                var errormsg = new RandomErrorMessage { Key = "ValidateGridSizeMessageFor2DEditor" };
                double minGridvalue = 0.25 * ScaleFactor;
                double maxGridValue = 6 * ScaleFactor;
                {
                    if (size < minGridvalue || size > maxGridValue)
                    {
                        errormsg.ErrorMessages = new List<string>();
                        // The scaled bounds go into both the text and Errorparamters, so both show
                        // the limits in the caller's scale.
                        errormsg.Value = string.Format(LocalizedText.ValidateGridSizeMessageFor2DEditor, minGridvalue, maxGridValue);
                        errormsg.ErrorMessages.Add(errormsg.Value);
                        errormsg.Errorparamters.Add(minGridvalue);
                        errormsg.Errorparamters.Add(maxGridValue);
                    }
                    else
                    {
                        errormsg.ErrorMessages = null;
                    }

                    return errormsg;
                }
            });
        }

        /// <summary>
        /// Builds one flag and tooltip per check, where true means the check failed.
        /// model.errorMessage is reassigned by every step, so the returned model ends holding the
        /// CA4 result.
        /// </summary>
        public static EdgeSpacingValidationModel CheckValuesValid(CMUWallBusinessObject design)
        {
            var model = new EdgeSpacingValidationModel();
            // The new Geometry is used only to compute the minimum spacing of design.Coordinates.
            Geometry geometry = new Geometry();
            // A missing A_Smin is treated as 0 before it is handed to the spacing check.
            double S_MIN_GLOBAL = design.A_Smin ?? 0;

            // Reading Result blocks the calling thread until the spacing check's task finishes.
            var ErrorResult_SAMIN = CommonValidations.ValidateEdgeSminValue(geometry.ComputeMinimumSpacing(design.Coordinates), S_MIN_GLOBAL).Result;
            // A non-null Value from the spacing check marks SAMin only when the fixture type value
            // is 2; a null fixture type makes the ?. comparison false, so SAMin stays valid.
            if ((ErrorResult_SAMIN.Value != null) && design.SelectedFixtureType?.Value == 2)
            {
                model.SAMin = true;
                // Each failing tooltip formats the same 0.35 value into its localized text.
                model.SAMinTooltip = string.Format(LocalizedText.MinimumAnchorSpacingRequirementErrorMessage, 0.35);
                model.errorMessage = new RandomErrorMessage("SAMin", model.SAMinTooltip);
            }
            else
            {
                model.SAMin = false;
                model.SAMinTooltip = LocalizedText.ValidText;
                model.errorMessage = new RandomErrorMessage("SAMin", null);
            }

            // Fixture type 3 skips the edge check and marks CA1 valid. Otherwise the eccentric
            // edge string is used when the fixture type is 2, the location is 3 and EccentricityX
            // is non-zero, else the plain FixtureEdgeXM string.
            if (design.SelectedFixtureType.Value == 3 || ValidateCxMEdgesIcons(design.SelectedFixtureType.Value == 2 && design.SelectedFixtureLocation.Value == 3 && design.EccentricityX != 0 ? design.FixtureEdgeXMEccentricity : design.FixtureEdgeXM, design.SelectedFixtureLocation.Value))
            {
                model.CA1 = false;
                model.CA1Tooltip = LocalizedText.ValidText;
                model.errorMessage = new RandomErrorMessage("CA1", null);
            }
            else
            {
                model.CA1 = true;
                model.CA1Tooltip = string.Format(LocalizedText.MinimumEdgeSpacingRequirementErrorMessage, 0.35);
                model.errorMessage = new RandomErrorMessage("CA1", model.CA1Tooltip);
            }

            // CA2 follows the CA1 rule with the plus-X edge strings.
            if (design.SelectedFixtureType.Value == 3 || ValidateCxPEdgesIcons(design.SelectedFixtureType.Value == 2 && design.SelectedFixtureLocation.Value == 3 && design.EccentricityX != 0 ? design.FixtureEdgeXPEccentricity : design.FixtureEdgeXP, design.SelectedFixtureLocation.Value))
            {
                model.CA2 = false;
                model.CA2Tooltip = LocalizedText.ValidText;
                model.errorMessage = new RandomErrorMessage("CA2", null);
            }
            else
            {
                model.CA2 = true;
                model.CA2Tooltip = string.Format(LocalizedText.MinimumEdgeSpacingRequirementErrorMessage, 0.35);
                model.errorMessage = new RandomErrorMessage("CA2", model.CA2Tooltip);
            }

            // CA3 switches to its eccentric Y string on fixture location 2, still keyed on
            // EccentricityX being non-zero.
            if (design.SelectedFixtureType.Value == 3 || ValidateCyMEdgesIcons(design.SelectedFixtureType.Value == 2 && design.SelectedFixtureLocation.Value == 2 && design.EccentricityX != 0 ? design.FixtureEdgeYMEccentricity : design.FixtureEdgeYM, design.SelectedFixtureLocation.Value))
            {
                model.CA3 = false;
                model.CA3Tooltip = LocalizedText.ValidText;
                model.errorMessage = new RandomErrorMessage("CA3", null);
            }
            else
            {
                model.CA3 = true;
                model.CA3Tooltip = string.Format(LocalizedText.MinimumEdgeSpacingRequirementErrorMessage, 0.35);
                model.errorMessage = new RandomErrorMessage("CA3", model.CA3Tooltip);
            }

            // CA4 follows the CA3 rule with the plus-Y edge strings.
            if (design.SelectedFixtureType.Value == 3 || ValidateCyPEdgesIcons(design.SelectedFixtureType.Value == 2 && design.SelectedFixtureLocation.Value == 2 && design.EccentricityX != 0 ? design.FixtureEdgeYPEccentricity : design.FixtureEdgeYP, design.SelectedFixtureLocation.Value))
            {
                model.CA4 = false;
                model.CA4Tooltip = LocalizedText.ValidText;
                model.errorMessage = new RandomErrorMessage("CA4", null);
            }
            else
            {
                model.CA4 = true;
                model.CA4Tooltip = string.Format(LocalizedText.MinimumEdgeSpacingRequirementErrorMessage, 0.35);
                model.errorMessage = new RandomErrorMessage("CA4", model.CA4Tooltip);
            }
            return model;
        }

        /// <summary>
        /// Returns false, meaning an edge error, for the exact strings "" and "0" and for parsed
        /// values above 150 in unit system 1 or above 3800 in any other unit system. Equal values
        /// pass, so "150" passes and "151" fails in unit system 1. "0.0" passes because only the
        /// exact text "0" is rejected.
        /// </summary>
        public static bool ValidateCxMEdgesIcons(string CxM, int FixtureLocationVal)
        {
            if (CxM == string.Empty || CxM == "0")
                return false;
            if (CxM != double.PositiveInfinity.ToString())
            {
                if (Convert.ToDouble(CxM) > (Globals.ToCurrentDesignUnit == 1 ? 150 : 3800))
                {
                    return false;
                }
            }
            return true;

        }

        /// <summary>
        /// Applies the same empty, zero, infinity and upper-limit rules as ValidateCxMEdgesIcons to
        /// the plus-X edge.
        /// </summary>
        public static bool ValidateCxPEdgesIcons(string CxP, int FixtureLocationVal)
        {
            if (CxP == string.Empty || CxP == "0")
                return false;
            if (CxP != double.PositiveInfinity.ToString())
            {
                if (Convert.ToDouble(CxP) > (Globals.ToCurrentDesignUnit == 1 ? 150 : 3800))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Applies the same rules to the minus-Y edge.
        /// </summary>
        public static bool ValidateCyMEdgesIcons(string CyM, int FixtureLocationVal)
        {
            if (CyM == string.Empty || CyM == "0")
                return false;
            if (CyM != double.PositiveInfinity.ToString())
            {
                if (Convert.ToDouble(CyM) > (Globals.ToCurrentDesignUnit == 1 ? 150 : 3800))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Applies the same rules to the plus-Y edge.
        /// </summary>
        public static bool ValidateCyPEdgesIcons(string CyP, int FixtureLocationVal)
        {
            if (CyP == string.Empty || CyP == "0")
                return false;
            if (CyP != double.PositiveInfinity.ToString())
            {
                if (Convert.ToDouble(CyP) > (Globals.ToCurrentDesignUnit == 1 ? 150 : 3800))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Created once when the class is first used and shared by all callers.
        /// </summary>
        private static DynamicUnitsConversions uc = new DynamicUnitsConversions();
        /// <summary>
        /// The lock object for the marker edits in DoValidationAndErrorChecks; one static instance
        /// serves every call.
        /// </summary>
        private static object syncObj = new object();
    }
}
