/*
 * Field validators that each return a RandomErrorMessage from a task started with
 * Task.Factory.StartNew, plus whole-design checks that append localized errors, their keys and
 * their format parameters to a design or CMU wall object. Most failing field checks set Value.
 * Callers such as DoMasonryPreCalculationChecks block on .Result and treat a non-null Value as a
 * failure that clears CanContinueCalculations. Many checks keep the shared Globals.ErrorList3D in
 * step by removing their tag first and re-adding it only on failure, and several then send the
 * stored ValidationPropertiesUI through Messenger. The masonry geometry checks read hole data,
 * plate data, meshes and regions kept in Globals, and the static washer and nut sizes that
 * SetAnchorDiameter writes; ValidateAnchorToAttachment and ValidateAnchorToLedger call it before
 * reading them.
 */
using AutoMapper;
using BusinessObjects.Messages.ErrorMessage;
using MoreLinq;
using Newtonsoft.Json;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.Validations;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.DataObjects;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.DataAccess.Helper;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using UnitsNet;
using DesignPresets = DALRONO.TORMEREX.Shared.DesignPresets;
using Design = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects.Design;
using Force = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects.Force;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using DesignMethod = DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod;
using PresentationProperties = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects.PresentationProperties;
using LoadDistributionReport = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects.LoadDistributionReport;
using EdgeEnum = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.EdgeEnum;
using Geometry = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.DataObjects.Geometry;
using HoleLocation = DALRONO.TORMEREX.BusinessLogic.Codes.HoleLocation;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations
{
    /// <summary>
    /// Holds no instance state, only the static fields below, so every caller in the process shares
    /// them. The field checks run on pool threads, so they may read and edit those statics and the
    /// Globals lists concurrently with each other.
    /// </summary>
    public static class CommonValidations
    {
        private const double LedgerPlateThicknessInches = 0.5;
        private const int AnchorToSteel = 1; // AnchorTo value of a steel member
        private const int AnchorToConcrete = 2; // AnchorTo value of a concrete pad
        /// <summary>
        /// Nut, washer and corner sizes plus the nominal diameter of the selected masonry anchor.
        /// Only SetAnchorDiameter writes them, and ValidateAnchorToAttachment and
        /// ValidateAnchorToLedger read them to size the anchor footprint. Being static, they carry
        /// the last written values into any later call that does not overwrite them.
        /// </summary>
        private static double NutHeight;
        private static double WasherOD;
        private static double WasherThickness;
        private static double WidthAcrossCorners;
        private static double AnchorDiameter;
        #region Private Methods
        /// <summary>
        /// Lock taken by DoValidationAndErrorChecks and DoMasonryPreCalculationChecks around their
        /// edits of the spacing and edge tags in ErrorList3D. The field validators edit that list
        /// without taking it.
        /// </summary>
        private static object syncObj = new object();
        #endregion

        #region Public Methods


        /// <summary>
        /// Rejects a name that is null, empty or all white space, or that holds any character
        /// Path.GetInvalidFileNameChars returns, which is the same test used for file names. Either
        /// failure fills Value and ErrorMessages and adds a single 0 parameter. A valid name leaves
        /// ErrorMessages null and Value unset. Example: "Slab:1" fails on the colon on Windows,
        /// while "Slab 1" passes.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateDesignName(string value)
        {
            return Task.Factory.StartNew<RandomErrorMessage>(() =>
            {
                RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
                randomErrorMessage.Key = "ValidateDesignNameErrorMessage";
                // White space alone counts as blank here, so "   " gets the blank-name message
                // rather than the invalid-character one.
                if (string.IsNullOrWhiteSpace(value))
                {
                    randomErrorMessage.ErrorMessages = [];
                    randomErrorMessage.Value = string.Format(LocalizedText.ValidateDesignNameErrorMessage, 0);
                    randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
                    randomErrorMessage.Errorparamters.Add(0);
                }
                else if (value.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                {
                    randomErrorMessage.ErrorMessages = [];
                    randomErrorMessage.Value = string.Format(LocalizedText.DesignNameValidErrorMessage, 0);
                    randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
                    randomErrorMessage.Errorparamters.Add(0);
                }
                else
                {
                    // For this check, success is marked by a null list rather than an empty one.
                    randomErrorMessage.ErrorMessages = null;
                }

                return randomErrorMessage;
            });
        }
        /// <summary>
        /// Checks a strength against the inclusive range carried by the chosen material type and
        /// reports both limits as parameters. A null material type skips the check and passes.
        /// Example: with limits 3 and 10, a strength of 2.9 fails, while 3 and 10 themselves pass
        /// because only strictly lower or higher values are rejected.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateStrength(double strength, BaseMaterialType baseMaterialType)
        {
            return Task.Factory.StartNew<RandomErrorMessage>(() =>
            {
                RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
                randomErrorMessage.Key = "ValidateStrengthMessageForRectangularSlab";

                if (baseMaterialType != null)
                {
                    if (strength < baseMaterialType.StrengthMinimum || strength > baseMaterialType.StrengthMaximum)
                    {
                        randomErrorMessage.ErrorMessages = [];
                        randomErrorMessage.Value = string.Format(LocalizedText.ValidateStrengthMessageForRectangularSlab, baseMaterialType.StrengthMinimum, baseMaterialType.StrengthMaximum);
                        randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
                        randomErrorMessage.Errorparamters.Add(baseMaterialType.StrengthMinimum);
                        randomErrorMessage.Errorparamters.Add(baseMaterialType.StrengthMaximum);
                    }
                    else
                    {
                        randomErrorMessage.ErrorMessages = null;
                    }
                }
                else
                {
                    randomErrorMessage.ErrorMessages = null;
                }

                return randomErrorMessage;
            });
        }
        /// <summary>
        /// Checks a base plate thickness in two steps. A value at or below zero fails with the
        /// plain message under any preset. For the SingleAnchor preset, a positive value must also
        /// lie within BPThicknessMinLimit..BPThicknessMaxLimit, inclusive. Setting
        /// isForBlankMessage to true suppresses both failures. Success returns an empty
        /// ErrorMessages list, not null.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateBasePlateThickness(double value, bool isForBlankMessage = false)
        {
            return Task.Factory.StartNew<RandomErrorMessage>(() =>
            {
                RandomErrorMessage randomErrorMessage = new RandomErrorMessage
                {
                    Key = "BasePlateThicknessErrorMessage"
                };
                // The BasePlateThickness tag is cleared up front so that, whichever branch runs,
                // the list ends up holding it only when this call failed.
                if (Shared.Globals.Default.ErrorList3D != null && Shared.Globals.Default.ErrorList3D.Contains("BasePlateThickness"))
                {
                    Shared.Globals.Default.ErrorList3D.Remove("BasePlateThickness");
                }
                // Example: 0 or -0.25 with isForBlankMessage false lands here under every preset.
                if (value <= 0 && !isForBlankMessage)
                {
                    randomErrorMessage.ErrorMessages = [];
                    randomErrorMessage.Value = LocalizedText.BasePlateThicknessErrorMessage;
                    randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
                    if (Shared.Globals.Default.ErrorList3D != null && !Shared.Globals.Default.ErrorList3D.Contains("BasePlateThickness"))
                    {
                        Shared.Globals.Default.ErrorList3D.Add("BasePlateThickness");
                    }
                }
                else
                {

                    // This is evaluated only after the non-positive case. So for SingleAnchor a
                    // thickness of 0 gets the plain message, not the range message, even when 0
                    // lies below the minimum limit.
                    if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.SingleAnchor &&
                        (value < Shared.Constants.BPThicknessMinLimit() || value > Shared.Constants.BPThicknessMaxLimit()) &&
                        !isForBlankMessage)
                    {
                        randomErrorMessage.ErrorMessages = [];
                        randomErrorMessage.Value = string.Format(LocalizedText.BPThicknessErrorMessage, Shared.Constants.BPThicknessMinLimit() + " " + LocalizedText.InchMeasurement, Shared.Constants.BPThicknessMaxLimit() + " " + LocalizedText.InchMeasurement);
                        randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
                        randomErrorMessage.Errorparamters.Add(Shared.Constants.BPThicknessMinLimit());
                        randomErrorMessage.Errorparamters.Add(Shared.Constants.BPThicknessMaxLimit());
                        if (Shared.Globals.Default.ErrorList3D != null && !Shared.Globals.Default.ErrorList3D.Contains("BasePlateThickness"))
                        {
                            Shared.Globals.Default.ErrorList3D.Add("BasePlateThickness");
                        }
                    }
                    else
                    {
                        if (Shared.Globals.Default.ErrorList3D != null && Shared.Globals.Default.ErrorList3D.Contains("BasePlateThickness"))
                        {
                            Shared.Globals.Default.ErrorList3D.Remove("BasePlateThickness");
                        }
                        randomErrorMessage.ErrorMessages = [];
                    }


                }
                // Both presets are notified after every run, pass or fail, with the presentation
                // properties DoValidationAndErrorChecks stored last. Nothing is sent for other
                // presets.
                if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.SingleAnchor ||
                    Shared.Globals.Default.SelectedDesignPreset == DesignPresets.CBPCastInPlace)
                {
                    Shared.Utility.Messenger.Default.Send((PresentationProperties)Shared.Globals.Default.ValidationPropertiesUI, "ValidationForUiComplete");
                }
                return randomErrorMessage;
            });
        }
        /// <summary>
        /// Variant of ValidateBasePlateThickness that tests the range first. For SingleAnchor only
        /// the min..max range applies, and its message key is set. For CBPCastInPlace only a
        /// thickness at or below zero fails. Under any other preset the key stays unset and the
        /// call passes, though the tag is still cleared. Example: SingleAnchor with 0 fails only if
        /// 0 is below BPThicknessMinLimit, while CBPCastInPlace with 0 gets the plain message.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateBasePlateThicknessLimit(double thickness, bool isForBlankMessage = false)
        {
            return Task.Factory.StartNew<RandomErrorMessage>(() =>
            {
                RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
                if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.SingleAnchor)
                {
                    randomErrorMessage.Key = "BPThicknessErrorMessage";
                }

                if (Shared.Globals.Default.ErrorList3D != null && Shared.Globals.Default.ErrorList3D.Contains("BasePlateThickness"))
                {
                    Shared.Globals.Default.ErrorList3D.Remove("BasePlateThickness");
                }
                if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.SingleAnchor &&
                    (thickness < Shared.Constants.BPThicknessMinLimit() || thickness > Shared.Constants.BPThicknessMaxLimit()) &&
                    !isForBlankMessage)
                {
                    randomErrorMessage.ErrorMessages = [];
                    randomErrorMessage.Value = string.Format(LocalizedText.BPThicknessErrorMessage, Shared.Constants.BPThicknessMinLimit() + " " + LocalizedText.InchMeasurement, Shared.Constants.BPThicknessMaxLimit() + " " + LocalizedText.InchMeasurement);
                    randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
                    randomErrorMessage.Errorparamters.Add(Shared.Constants.BPThicknessMinLimit());
                    randomErrorMessage.Errorparamters.Add(Shared.Constants.BPThicknessMaxLimit());
                    if (Shared.Globals.Default.ErrorList3D != null && !Shared.Globals.Default.ErrorList3D.Contains("BasePlateThickness"))
                    {
                        Shared.Globals.Default.ErrorList3D.Add("BasePlateThickness");
                    }
                }
                else
                {
                    // SingleAnchor values inside the range also reach this point, but the preset
                    // test here keeps them passing.
                    if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.CBPCastInPlace && thickness <= 0 && !isForBlankMessage)
                    {
                        randomErrorMessage.ErrorMessages = [];
                        randomErrorMessage.Value = LocalizedText.BasePlateThicknessErrorMessage;
                        randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
                        if (Shared.Globals.Default.ErrorList3D != null && !Shared.Globals.Default.ErrorList3D.Contains("BasePlateThickness"))
                        {
                            Shared.Globals.Default.ErrorList3D.Add("BasePlateThickness");
                        }
                    }
                    else
                    {
                        if (Shared.Globals.Default.ErrorList3D != null && Shared.Globals.Default.ErrorList3D.Contains("BasePlateThickness"))
                        {
                            Shared.Globals.Default.ErrorList3D.Remove("BasePlateThickness");
                        }
                        randomErrorMessage.ErrorMessages = [];
                    }
                }
                if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.SingleAnchor ||
                    Shared.Globals.Default.SelectedDesignPreset == DesignPresets.CBPCastInPlace)
                {
                    Shared.Utility.Messenger.Default.Send((PresentationProperties)Shared.Globals.Default.ValidationPropertiesUI, "ValidationForUiComplete");
                }
                return randomErrorMessage;
            });
        }
        /// <summary>
        /// Fails only for plate fixtures whose thickness lies outside 0.1..2 inches, or 2.54..50.8
        /// mm in metric; ToCurrentDesignUnit 1 selects inches. UnitsNet Length values are compared
        /// by physical length. On failure, the entered value and both limits in the display unit
        /// become the three parameters, and the FixtureThickness tag is added. Example: metric 60
        /// fails against 50.8, inch 0.05 fails against 0.1, and exactly 2 inches passes.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateMasonryFixtureThicknessRange(double thickness)
        {
            return Task.Factory.StartNew<RandomErrorMessage>(() =>
            {
                RandomErrorMessage randomErrorMessage = new RandomErrorMessage
                {
                    Key = "MasonryFixtureThicknessErrorMessage"
                };
                if (Shared.Globals.Default.ErrorList3D != null && Shared.Globals.Default.ErrorList3D.Contains("FixtureThickness"))
                {
                    Shared.Globals.Default.ErrorList3D.Remove("FixtureThickness");
                }

                var thicknessMeasurement = Shared.Globals.Default.ToCurrentDesignUnit == 1 ? Length.FromInches(thickness) : Length.FromMillimeters(thickness);
                var thicknessMaxMeasurement = Shared.Globals.Default.ToCurrentDesignUnit == 1 ? Length.FromInches(2) : Length.FromMillimeters(50.8);
                var thicknessMinMeasurement = Shared.Globals.Default.ToCurrentDesignUnit == 1 ? Length.FromInches(0.1) : Length.FromMillimeters(2.54);

                // Only values strictly outside the bounds fail. Both bounds themselves pass.
                if (thicknessMeasurement > thicknessMaxMeasurement || thicknessMeasurement < thicknessMinMeasurement)
                {
                    // The fixture type comes from the MasonryCMUWall singleton, not from an
                    // argument. Out-of-range values for non-plate fixtures fall through with
                    // ErrorMessages and Value untouched, so the result reports no error.
                    if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedFixtureType.Value == (int)FixtureTypes.Plate)
                    {
                        randomErrorMessage.ErrorMessages = [];
                        randomErrorMessage.Value = string.Format(LocalizedText.MasonryFixtureThicknessErrorMessage,
                        Shared.Globals.Default.ToCurrentDesignUnit == 1 ? thicknessMeasurement.Inches : thicknessMeasurement.Millimeters,
                        Shared.Globals.Default.ToCurrentDesignUnit == 1 ? thicknessMinMeasurement.Inches : thicknessMinMeasurement.Millimeters,
                        Shared.Globals.Default.ToCurrentDesignUnit == 1 ? thicknessMaxMeasurement.Inches : thicknessMaxMeasurement.Millimeters);
                        randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
                        randomErrorMessage.Errorparamters.Add(Shared.Globals.Default.ToCurrentDesignUnit == 1 ? thicknessMeasurement.Inches : thicknessMeasurement.Millimeters);
                        randomErrorMessage.Errorparamters.Add(Shared.Globals.Default.ToCurrentDesignUnit == 1 ? thicknessMinMeasurement.Inches : thicknessMinMeasurement.Millimeters);
                        randomErrorMessage.Errorparamters.Add(Shared.Globals.Default.ToCurrentDesignUnit == 1 ? thicknessMaxMeasurement.Inches : thicknessMaxMeasurement.Millimeters);
                        if (Shared.Globals.Default.ErrorList3D != null && !Shared.Globals.Default.ErrorList3D.Contains("FixtureThickness"))
                        {
                            Shared.Globals.Default.ErrorList3D.Add("FixtureThickness");
                        }
                    }
                }

                return randomErrorMessage;
            });
        }

        /// <summary>
        /// Fails when the short-term temperature is below the long-term one; equal values pass.
        /// Example: short 110 with long 150 fails, and both values with the temperature unit appear
        /// in the message; short 150 with long 110 passes. The TempServiceRange tag follows the
        /// outcome. For the MasonryCMUWall preset a ValidationForUiComplete message is then sent.
        /// The pass branch returns an empty list with Value unset.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateMasonryTempServiceRange(double ShortTerm, double LongTerm, bool isForBlankMessage = false)
        {
            return Task.Factory.StartNew<RandomErrorMessage>(() =>
            {
                RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
                if (Shared.Globals.Default.ErrorList3D != null && Shared.Globals.Default.ErrorList3D.Contains("TempServiceRange"))
                {
                    Shared.Globals.Default.ErrorList3D.Remove("TempServiceRange");
                }

                randomErrorMessage.Key = "MasonryTempServiceRangeErrorMessage";
                if (ShortTerm < LongTerm && !isForBlankMessage)
                {
                    randomErrorMessage.ErrorMessages = [];
                    randomErrorMessage.Value = string.Format(LocalizedText.MasonryTempServiceRangeErrorMessage, ShortTerm.ToString() + " " + LocalizedText.TempMeasurement, LongTerm.ToString() + " " + LocalizedText.TempMeasurement);
                    randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
                    randomErrorMessage.Errorparamters.Add(ShortTerm);
                    randomErrorMessage.Errorparamters.Add(LongTerm);
                    if (Shared.Globals.Default.ErrorList3D != null && !Shared.Globals.Default.ErrorList3D.Contains("TempServiceRange"))
                    {
                        Shared.Globals.Default.ErrorList3D.Add("TempServiceRange");
                    }
                }
                else
                {
                    randomErrorMessage.ErrorMessages = [];
                    if (Shared.Globals.Default.ErrorList3D != null && Shared.Globals.Default.ErrorList3D.Contains("TempServiceRange"))
                    {
                        Shared.Globals.Default.ErrorList3D.Remove("TempServiceRange");
                    }
                }
                if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.MasonryCMUWall)
                {
                    Shared.Utility.Messenger.Default.Send((PresentationProperties)Shared.Globals.Default.ValidationPropertiesUI, "ValidationForUiComplete");
                }

                return randomErrorMessage;
            });
        }

        /// <summary>
        /// Checks that the short- and long-term temperatures differ by the fixed step each unit
        /// system expects. The check applies only for the MasonryCMUWall preset, with both values
        /// non-zero, isForBlankMessage false and the wall object's IsShortTermValueChanged flag
        /// clear; otherwise it passes. The difference is computed before any of those conditions
        /// are tested.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateMasonryTempServiceLimitRange(double ShortTerm, double LongTerm, bool isForBlankMessage = false)
        {
            return Task.Factory.StartNew<RandomErrorMessage>(() =>
            {
                bool isTempDifferenceInvalid = false;
                // In imperial mode the two temperatures must differ by exactly 20 in either order.
                // In metric mode, short minus long must equal 6.7 within rounding error.
                if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                {
                    // This is exact floating-point equality. For example, 150 and 130 pass, while
                    // 150 and 130.5 fail.
                    if (Math.Abs(ShortTerm - LongTerm) != 20)
                    {
                        isTempDifferenceInvalid = true;
                    }
                }
                else if (Math.Abs(ShortTerm - LongTerm - 6.7) > 1e-6)
                {
                    // Example: short 65.6 and long 58.9 give a difference within 1e-6 of 6.7 and
                    // pass. Swapping them gives -13.4 and fails.
                    isTempDifferenceInvalid = true;
                }
                if (Shared.Globals.Default.ErrorList3D != null && Shared.Globals.Default.ErrorList3D.Contains("TempServiceRange"))
                {
                    Shared.Globals.Default.ErrorList3D.Remove("TempServiceRange");
                }
                RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
                randomErrorMessage.Key = "MasonryTempServiceRangeLimitErrorMessage";
                // IsShortTermValueChanged is read from the MasonryCMUWall singleton. While that
                // flag is set, this check passes whatever the arguments are.
                if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.MasonryCMUWall && ShortTerm != 0 && LongTerm != 0 && !isForBlankMessage && !MasonryCMUWall.Instance._CMUWallBusinessObject.IsShortTermValueChanged)
                {
                    if (isTempDifferenceInvalid)
                    {
                        randomErrorMessage.ErrorMessages = [];
                        randomErrorMessage.Value = string.Format(LocalizedText.MasonryTempServiceRangeLimitErrorMessage, ShortTerm.ToString() + " " + LocalizedText.TempMeasurement, LongTerm.ToString() + " " + LocalizedText.TempMeasurement);
                        randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
                        randomErrorMessage.Errorparamters.Add(ShortTerm);
                        randomErrorMessage.Errorparamters.Add(LongTerm);
                        if (Shared.Globals.Default.ErrorList3D != null && !Shared.Globals.Default.ErrorList3D.Contains("TempServiceRange"))
                        {
                            Shared.Globals.Default.ErrorList3D.Add("TempServiceRange");
                        }
                    }
                    else
                    {
                        randomErrorMessage.ErrorMessages = [];
                        if (Shared.Globals.Default.ErrorList3D != null && Shared.Globals.Default.ErrorList3D.Contains("TempServiceRange"))
                        {
                            Shared.Globals.Default.ErrorList3D.Remove("TempServiceRange");
                        }
                    }
                }
                else
                {
                    if (Shared.Globals.Default.ErrorList3D != null && Shared.Globals.Default.ErrorList3D.Contains("TempServiceRange"))
                    {
                        Shared.Globals.Default.ErrorList3D.Remove("TempServiceRange");
                    }
                    randomErrorMessage.ErrorMessages = [];
                }
                if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.MasonryCMUWall)
                {
                    Shared.Utility.Messenger.Default.Send((PresentationProperties)Shared.Globals.Default.ValidationPropertiesUI, "ValidationForUiComplete");
                }

                return randomErrorMessage;
            });
        }

        /// <summary>
        /// Accepts X eccentricity text with an optional leading minus. Inch mode allows up to 2
        /// integer digits and 3 decimals; metric mode allows up to 4 integer digits and 1 decimal.
        /// ErrorMessages is always a list here, empty on success, and Value stays unset, so failure
        /// shows only through ErrorMessages. Examples: "-12.375" passes in inches and "123" fails;
        /// "1234.5" passes in metric and "12.35" fails. ".5", "+5" and an empty string fail in both
        /// modes.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateMasonryEccentricityX(string ecc)
        {
            return Task.Factory.StartNew<RandomErrorMessage>(() =>
            {
                RandomErrorMessage randomErrorMessage = new RandomErrorMessage
                {
                    Key = "MasonryEccentricityXErrorMessage",
                    ErrorMessages = []
                };
                // A new Regex is built on each call. The unit is read when the task runs, not when
                // it is started.
                Regex regex;
                if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                {
                    regex = new Regex(@"^-?\d{1,2}(\.\d{1,3})?$");
                }
                else
                {
                    regex = new Regex(@"^-?\d{1,4}(\.\d{1,1})?$");
                }

                // A null string makes IsMatch throw, which faults the returned task instead of
                // producing a message.
                if (!regex.IsMatch(ecc))
                {
                    randomErrorMessage.ErrorMessages.Add(LocalizedText.MasonryEccentricityXErrorMessage);
                }

                return randomErrorMessage;
            });
        }

        /// <summary>
        /// Applies the same unit-dependent patterns and list-only failure reporting as
        /// ValidateMasonryEccentricityX, here to the Y value.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateMasonryEccentricityY(string ecc)
        {
            return Task.Factory.StartNew<RandomErrorMessage>(() =>
            {
                RandomErrorMessage randomErrorMessage = new RandomErrorMessage
                {
                    Key = "MasonryEccentricityXErrorMessage",
                    ErrorMessages = []
                };
                Regex regex;
                if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                {
                    regex = new Regex(@"^-?\d{1,2}(\.\d{1,3})?$");
                }
                else
                {
                    regex = new Regex(@"^-?\d{1,4}(\.\d{1,1})?$");
                }

                if (!regex.IsMatch(ecc))
                {
                    randomErrorMessage.ErrorMessages.Add(LocalizedText.MasonryEccentricityXErrorMessage);
                }

                return randomErrorMessage;
            });
        }

        /// <summary>
        /// Applies only to the SingleAnchor and CBPCastInPlace presets. It fails when the elastic
        /// modulus lies outside the inclusive EModulusMinLimit..EModulusMaxLimit range, and the
        /// message shows both limits with the PSI label. Other presets pass with ErrorMessages
        /// null.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateElasticityModulusLimit(double eModulus)
        {
            return Task.Factory.StartNew<RandomErrorMessage>(() =>
            {
                RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
                randomErrorMessage.Key = "EModulusErrorMessage";
                if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.SingleAnchor || Shared.Globals.Default.SelectedDesignPreset == DesignPresets.CBPCastInPlace)
                {
                    if (eModulus < Shared.Constants.EModulusMinLimit() || eModulus > Shared.Constants.EModulusMaxLimit())
                    {
                        randomErrorMessage.ErrorMessages = [];
                        randomErrorMessage.Value = string.Format(LocalizedText.EModulusErrorMessage, Shared.Constants.EModulusMinLimit() + " " + LocalizedText.PSI, Shared.Constants.EModulusMaxLimit() + " " + LocalizedText.PSI);
                        randomErrorMessage.Errorparamters.Add(Shared.Constants.EModulusMinLimit());
                        randomErrorMessage.Errorparamters.Add(Shared.Constants.EModulusMaxLimit());
                        randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
                    }
                    else
                    {
                        randomErrorMessage.ErrorMessages = null;
                    }
                }
                else
                {
                    randomErrorMessage.ErrorMessages = null;
                }

                return randomErrorMessage;
            });
        }
        /// <summary>
        /// Uses the same preset gate and inclusive range rule as the modulus check, applied to the
        /// safety factor. The limits are formatted without a unit.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateSafetyFactorLimit(double safetyfactor)
        {
            return Task.Factory.StartNew<RandomErrorMessage>(() =>
            {
                RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
                randomErrorMessage.Key = "SafetyFactorErrorMessage";
                if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.SingleAnchor ||
                    Shared.Globals.Default.SelectedDesignPreset == DesignPresets.CBPCastInPlace)
                {
                    if (safetyfactor < Shared.Constants.SafetyFactorMinLimit() || safetyfactor > Shared.Constants.SafetyFactorMaxLimit())
                    {
                        randomErrorMessage.ErrorMessages = [];
                        randomErrorMessage.Value = string.Format(LocalizedText.SafetyFactorErrorMessage, Shared.Constants.SafetyFactorMinLimit(), Shared.Constants.SafetyFactorMaxLimit());
                        randomErrorMessage.Errorparamters.Add(Shared.Constants.SafetyFactorMinLimit());
                        randomErrorMessage.Errorparamters.Add(Shared.Constants.SafetyFactorMaxLimit());
                        randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
                    }
                    else
                    {
                        randomErrorMessage.ErrorMessages = null;
                    }
                }
                else
                {
                    randomErrorMessage.ErrorMessages = null;
                }

                return randomErrorMessage;
            });
        }
        /// <summary>
        /// Besides the preset gate and the inclusive yield-strength range, a failure is reported
        /// only when the rectangular slab singleton's plate shape has an English name other than
        /// "None". With the "None" shape an out-of-range value passes.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateYieldStrengthLimit(double yieldStrength)
        {
            return Task.Factory.StartNew<RandomErrorMessage>(() =>
            {
                RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
                randomErrorMessage.Key = "YieldStrengthLimitErrorMessage";
                if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.SingleAnchor || Shared.Globals.Default.SelectedDesignPreset == DesignPresets.CBPCastInPlace)
                {
                    if (yieldStrength < Shared.Constants.YieldStrengthMinLimit() || yieldStrength > Shared.Constants.YieldStrengthMaxLimit())
                    {
                        if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.EngName != "None")
                        {
                            randomErrorMessage.ErrorMessages = [];
                            randomErrorMessage.Value = string.Format(LocalizedText.YieldStrengthLimitErrorMessage, Shared.Constants.YieldStrengthMinLimit() + " " + LocalizedText.PSI, Shared.Constants.YieldStrengthMaxLimit() + " " + LocalizedText.PSI);
                            randomErrorMessage.Errorparamters.Add(Shared.Constants.YieldStrengthMinLimit());
                            randomErrorMessage.Errorparamters.Add(Shared.Constants.YieldStrengthMaxLimit());
                            randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
                        }
                        else
                        {
                            randomErrorMessage.ErrorMessages = null;
                        }
                    }
                    else
                    {
                        randomErrorMessage.ErrorMessages = null;
                    }
                }
                else
                {
                    randomErrorMessage.ErrorMessages = null;
                }

                return randomErrorMessage;
            });
        }
        /// <summary>
        /// The allowed stress is yield strength times safety factor, and only the SingleAnchor
        /// preset can fail. Example: yield 36000 and factor 0.9 give 32400. A maximum stress of
        /// 33000 then fails with (33000, 32400) as parameters, while 32400 itself passes.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateMaxStressLimit(double maxstress, double yieldStrength, double safetyfactor)
        {
            return Task.Factory.StartNew<RandomErrorMessage>(() =>
            {
                RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
                randomErrorMessage.Key = "MaxStressLimitErrorMessage";
                double ypsi = yieldStrength * safetyfactor;

                if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.SingleAnchor && maxstress > ypsi)
                {
                    randomErrorMessage.ErrorMessages = [];
                    randomErrorMessage.Value = string.Format(LocalizedText.MaxStressLimitErrorMessage, maxstress.ToString() + " " + LocalizedText.PSI, ypsi.ToString() + " " + LocalizedText.PSI);
                    randomErrorMessage.Errorparamters.Add(maxstress);
                    randomErrorMessage.Errorparamters.Add(ypsi);
                    randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
                }
                else
                {
                    randomErrorMessage.ErrorMessages = null;
                }

                return randomErrorMessage;
            });
        }
        /// <summary>
        /// Uses the same preset gate and inclusive range rule as the modulus check, applied to
        /// Poisson's ratio, with unitless limits in the message.
        /// </summary>
        public static Task<RandomErrorMessage> ValidatePoissonsRatioLimit(double poissonsRatio)
        {
            return Task.Factory.StartNew<RandomErrorMessage>(() =>
            {
                RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
                randomErrorMessage.Key = "PoissonsRatioErrorMessage";
                if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.SingleAnchor || Shared.Globals.Default.SelectedDesignPreset == DesignPresets.CBPCastInPlace)
                {
                    if (poissonsRatio < Shared.Constants.PoissonsRatioMinLimit() || poissonsRatio > Shared.Constants.PoissonsRatioMaxLimit())
                    {
                        randomErrorMessage.ErrorMessages = [];
                        randomErrorMessage.Value = string.Format(LocalizedText.PoissonsRatioErrorMessage, Shared.Constants.PoissonsRatioMinLimit(), Shared.Constants.PoissonsRatioMaxLimit());
                        randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
                        randomErrorMessage.Errorparamters.Add(Shared.Constants.PoissonsRatioMinLimit());
                        randomErrorMessage.Errorparamters.Add(Shared.Constants.PoissonsRatioMaxLimit());
                    }
                    else
                    {
                        randomErrorMessage.ErrorMessages = null;
                    }
                }
                else
                {
                    randomErrorMessage.ErrorMessages = null;
                }

                return randomErrorMessage;
            });
        }
        /// <summary>
        /// Minimum-thickness rule that depends on anchorTo. For a concrete pad (2, the default) the
        /// thickness must reach hmin; for a steel member (1) it must reach the fixed value 3; any
        /// other anchorTo passes. Example: anchorTo 2, hmin 6 and thickness 5 fail with (5, 6);
        /// anchorTo 1 and thickness 2.5 fail with (2.5, 3); anchorTo 1 with thickness 4 passes even
        /// when hmin is 6.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateBaseMaterialThickness(double hmin, double baseMaterialThickness, int anchorTo = AnchorToConcrete)
        {
            return Task.Factory.StartNew<RandomErrorMessage>(() =>
            {
                RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
                randomErrorMessage.Key = "BaseMaterialThicknessErrorMessageCBP";
                if (Shared.Globals.Default.ErrorList3D != null && Shared.Globals.Default.ErrorList3D.Contains("BaseMaterialThickness"))
                {
                    Shared.Globals.Default.ErrorList3D.Remove("BaseMaterialThickness");
                }
                if (baseMaterialThickness < hmin && anchorTo == AnchorToConcrete)
                {
                    randomErrorMessage.ErrorMessages = [];
                    randomErrorMessage.Value = string.Format(LocalizedText.BaseMaterialThicknessErrorMessageCBP, baseMaterialThickness, hmin);
                    randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
                    randomErrorMessage.Errorparamters.Add(baseMaterialThickness);
                    randomErrorMessage.Errorparamters.Add(hmin);
                    if (Shared.Globals.Default.ErrorList3D != null && !Shared.Globals.Default.ErrorList3D.Contains("BaseMaterialThickness"))
                    {
                        Shared.Globals.Default.ErrorList3D.Add("BaseMaterialThickness");
                    }
                }
                else if (baseMaterialThickness < 3 && anchorTo == AnchorToSteel)//base element is steel and base material thickness is less than 3 
                {
                    randomErrorMessage.ErrorMessages = [];
                    randomErrorMessage.Value = string.Format(LocalizedText.BaseMaterialThicknessErrorMessageCBP, baseMaterialThickness, 3);
                    randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
                    randomErrorMessage.Errorparamters.Add(baseMaterialThickness);
                    randomErrorMessage.Errorparamters.Add(3);
                    if (Shared.Globals.Default.ErrorList3D != null && !Shared.Globals.Default.ErrorList3D.Contains("BaseMaterialThickness"))
                    {
                        Shared.Globals.Default.ErrorList3D.Add("BaseMaterialThickness");
                    }
                }
                else
                {
                    if (Shared.Globals.Default.ErrorList3D != null && Shared.Globals.Default.ErrorList3D.Contains("BaseMaterialThickness"))
                    {
                        Shared.Globals.Default.ErrorList3D.Remove("BaseMaterialThickness");
                    }
                    randomErrorMessage.ErrorMessages = null;
                }

                // There are two notification tokens. SingleAnchor and CBPCastInPlace are notified
                // on ValidationForUiComplete, and CBPEmbedment on BME_ValidationForUiComplete. The
                // message is sent on pass and on fail alike.
                if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.SingleAnchor ||
                   Shared.Globals.Default.SelectedDesignPreset == DesignPresets.CBPCastInPlace)
                {
                    Shared.Utility.Messenger.Default.Send((PresentationProperties)Shared.Globals.Default.ValidationPropertiesUI, "ValidationForUiComplete");
                }
                if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.CBPEmbedment)
                {
                    Shared.Utility.Messenger.Default.Send((PresentationProperties)Shared.Globals.Default.ValidationPropertiesUI, "BME_ValidationForUiComplete");

                }



                return randomErrorMessage;
            });
        }
        /// <summary>
        /// The X load-reversal value must lie within 0..100, inclusive, and the fixed bounds are
        /// the parameters. Example: 100 passes, while 100.5 and -1 fail. NaN compares false both
        /// ways and so passes.
        /// </summary>
        public static Task<RandomErrorMessage> LoadReversalX(double value)
        {
            return Task.Factory.StartNew<RandomErrorMessage>(() =>
            {
                RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
                randomErrorMessage.Key = "LoadReversalXErrorMessage";
                if (value < 0 || value > 100)
                {
                    randomErrorMessage.ErrorMessages = [];
                    randomErrorMessage.Value = string.Format(LocalizedText.LoadReversalXErrorMessage, 0, 100);
                    randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
                    randomErrorMessage.Errorparamters.Add(0);
                    randomErrorMessage.Errorparamters.Add(100);
                }
                else
                {
                    randomErrorMessage.ErrorMessages = null;
                }

                return randomErrorMessage;
            });
        }
        /// <summary>
        /// Y counterpart of LoadReversalX, with the same inclusive 0..100 range and its own message
        /// key.
        /// </summary>
        public static Task<RandomErrorMessage> LoadReversalY(double value)
        {
            return Task.Factory.StartNew<RandomErrorMessage>(() =>
            {
                RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
                randomErrorMessage.Key = "LoadReversalYErrorMessage";
                if (value < 0 || value > 100)
                {
                    randomErrorMessage.ErrorMessages = [];
                    randomErrorMessage.Value = string.Format(LocalizedText.LoadReversalYErrorMessage, 0, 100);
                    randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
                    randomErrorMessage.Errorparamters.Add(0);
                    randomErrorMessage.Errorparamters.Add(100);
                }
                else
                {
                    randomErrorMessage.ErrorMessages = null;
                }

                return randomErrorMessage;
            });
        }
        /// <summary>
        /// Pad thickness rule with the anchorTo roles the other way round from
        /// ValidateBaseMaterialThickness. With a concrete pad (2) the pad must be at least 3; with
        /// a steel member (1) it must be at least hmin; any other value passes. Example: anchorTo 2
        /// with pad 2.5 fails with (2.5, 3), and anchorTo 1 with hmin 6 and pad 5 fails with (5,
        /// 6). Only the CBPEmbedment preset is notified afterwards.
        /// </summary>
        public static Task<RandomErrorMessage> ValidatePadThickness(double padThickness, int AnchorTo, double hmin)
        {
            return Task.Factory.StartNew<RandomErrorMessage>(() =>
            {
                RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
                randomErrorMessage.Key = "PadThicknessErrorMessage";
                if (Shared.Globals.Default.ErrorList3D != null && Shared.Globals.Default.ErrorList3D.Contains("PadThickness"))
                {
                    Shared.Globals.Default.ErrorList3D.Remove("PadThickness");
                }
                if (padThickness < 3 && AnchorTo == AnchorToConcrete)
                {
                    randomErrorMessage.ErrorMessages = [];
                    randomErrorMessage.Value = string.Format(LocalizedText.PadThicknessErrorMessage, padThickness, 3);
                    randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
                    randomErrorMessage.Errorparamters.Add(padThickness);
                    randomErrorMessage.Errorparamters.Add(3);

                    if (Shared.Globals.Default.ErrorList3D != null && !Shared.Globals.Default.ErrorList3D.Contains("PadThickness"))
                    {
                        Shared.Globals.Default.ErrorList3D.Add("PadThickness");
                    }
                }
                else
                {

                    if (AnchorTo == AnchorToSteel && padThickness < hmin)
                    {
                        randomErrorMessage.ErrorMessages = [];
                        randomErrorMessage.Value = string.Format(LocalizedText.PadThicknessErrorMessage, padThickness, hmin);
                        randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
                        randomErrorMessage.Errorparamters.Add(padThickness);
                        randomErrorMessage.Errorparamters.Add(hmin);

                        if (Shared.Globals.Default.ErrorList3D != null && !Shared.Globals.Default.ErrorList3D.Contains("PadThickness"))
                        {
                            Shared.Globals.Default.ErrorList3D.Add("PadThickness");
                        }
                    }
                    else
                    {
                        if (Shared.Globals.Default.ErrorList3D != null && Shared.Globals.Default.ErrorList3D.Contains("PadThickness"))
                        {
                            Shared.Globals.Default.ErrorList3D.Remove("PadThickness");
                        }
                        randomErrorMessage.ErrorMessages = null;
                    }
                }

                if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.CBPEmbedment)
                {
                    Shared.Utility.Messenger.Default.Send((PresentationProperties)Shared.Globals.Default.ValidationPropertiesUI, "BME_ValidationForUiComplete");

                }
                return randomErrorMessage;
            });
        }
        /// <summary>
        /// Whole-design check for a design, its force input and a calculation result. It stores
        /// presentation properties globally, rebuilds the spacing and edge tags in ErrorList3D, and
        /// appends each failure's localized text, key and parameter list to design.Errors,
        /// Errorskeys and ErrorsParametersList. Most failures also set IsDesignValid false; the
        /// temperature-gap check and the no-anchor-force check only add messages. Any exception is
        /// logged and skips the remaining checks, keeping whatever was already appended.
        /// </summary>
        public static void DoValidationAndErrorChecks(Design design, Force force, CalculationResult result)
        {
            List<string> parametersList = new List<string>();

            try
            {

                // These values are captured before any check. The field validators send
                // Globals.ValidationPropertiesUI with their completion messages, so they carry
                // this design's spacing, edge and coordinate data from now on.
                PresentationProperties presentationProperties = new PresentationProperties
                {
                    MinSpacing = design.Anchor.Attributes.MinSpacing,
                    Coordinates = design.Anchor.Coordinates,
                    MinEdging = design.Anchor.Attributes.MinEdging,
                    Geometry_CminGlobal = design.Geometry.CminGlobal,
                    Geometry_SminGlobal = design.Geometry.SminGlobal
                };
                Shared.Globals.Default.ValidationPropertiesUI = presentationProperties;
                // The list is created here if it is missing, so the tag edits below always have a
                // list. The field validators instead skip their tag edits while it is null.
                if (Shared.Globals.Default.ErrorList3D == null)
                {
                    Shared.Globals.Default.ErrorList3D = [];
                }

                // Both tags are removed first so that the branches below rebuild them from this
                // design alone.
                lock (syncObj)
                {
                    if (Shared.Globals.Default.ErrorList3D != null && Shared.Globals.Default.ErrorList3D.Count > 0 && Shared.Globals.Default.ErrorList3D.Contains("Minimum-Anchor-Spacing"))
                    {
                        Shared.Globals.Default.ErrorList3D.Remove("Minimum-Anchor-Spacing");
                    }
                    if (Shared.Globals.Default.ErrorList3D != null && Shared.Globals.Default.ErrorList3D.Count > 0 && Shared.Globals.Default.ErrorList3D.Contains("Minimum-Edge-Distance"))
                    {
                        Shared.Globals.Default.ErrorList3D.Remove("Minimum-Edge-Distance");
                    }

                }

                double cMin = design.Geometry.CminGlobal;
                double sMin = design.Geometry.SminGlobal;
                double minEdging = design.Anchor.Attributes.MinEdging;
                double? minSpacing = design.Anchor.Attributes.MinSpacing;
                // The three branches are exclusive and are tested in order. With more than one
                // anchor, SminGlobal below MinEdging together with CminGlobal below MinSpacing
                // adds both messages and both tags. The spacing condition alone adds only the
                // spacing message. Otherwise, unless the preset is HookAnchorsSlab, the edge
                // condition alone adds the edge message. Example: 2 anchors, with sMin 2 against
                // MinEdging 3 and cMin 4 against MinSpacing 5, take the first branch. A single
                // anchor can reach only the third branch, and a null MinSpacing never triggers the
                // edge message.
                if (design.Anchor.Count > 1 && sMin < minEdging && cMin < minSpacing.GetValueOrDefault() && minSpacing.HasValue)
                {
                    design.Errors.Add(string.Format(LocalizedText.SpacingAndEdgeErrorMessageSmin1, sMin + " " + LocalizedText.ShortInchMeasurement, minEdging + " " + LocalizedText.ShortInchMeasurement));
                    design.Errorskeys.Add("SpacingAndEdgeErrorMessageSmin1");
                    // The stored parameters keep the untranslated token "ShortInchMeasurement"
                    // beside the number, while the message text above uses the localized unit.
                    parametersList.Add((sMin + " ShortInchMeasurement").ToString());
                    parametersList.Add(minEdging + " ShortInchMeasurement");
                    design.ErrorsParametersList["SpacingAndEdgeErrorMessageSmin1"] = parametersList;
                    // A fresh list after each dictionary assignment keeps the stored parameter
                    // lists from sharing items.
                    parametersList = [];
                    design.Errors.Add(string.Format(LocalizedText.SpacingAndEdgeErrorMessageCmin1, cMin + " " + LocalizedText.ShortInchMeasurement, minSpacing.ToString() + " " + LocalizedText.ShortInchMeasurement));
                    design.Errorskeys.Add("SpacingAndEdgeErrorMessageCmin1");
                    parametersList.Add((cMin + " ShortInchMeasurement").ToString());
                    parametersList.Add(minSpacing.ToString() + " ShortInchMeasurement");
                    design.ErrorsParametersList["SpacingAndEdgeErrorMessageCmin1"] = parametersList;
                    parametersList = [];
                    design.IsDesignValid = false;
                    lock (syncObj)
                    {
                        if (Shared.Globals.Default.ErrorList3D != null && !Shared.Globals.Default.ErrorList3D.Contains("Minimum-Anchor-Spacing"))
                        {
                            Shared.Globals.Default.ErrorList3D.Add("Minimum-Anchor-Spacing");
                        }
                        if (Shared.Globals.Default.ErrorList3D != null && !Shared.Globals.Default.ErrorList3D.Contains("Minimum-Edge-Distance"))
                        {
                            Shared.Globals.Default.ErrorList3D.Add("Minimum-Edge-Distance");
                        }
                    }
                }
                else if (design.Anchor.Count > 1 && design.Geometry.SminGlobal < design.Anchor.Attributes.MinEdging)
                {
                    design.Errors.Add(string.Format(LocalizedText.SpacingAndEdgeErrorMessageSmin1, sMin + " " + LocalizedText.ShortInchMeasurement, minEdging + " " + LocalizedText.ShortInchMeasurement));
                    design.Errorskeys.Add("SpacingAndEdgeErrorMessageSmin1");
                    parametersList.Add((sMin + " ShortInchMeasurement").ToString());
                    parametersList.Add(minEdging + " ShortInchMeasurement");
                    design.ErrorsParametersList["SpacingAndEdgeErrorMessageSmin1"] = parametersList;
                    parametersList = [];
                    design.IsDesignValid = false;
                    lock (syncObj)
                    {
                        if (Shared.Globals.Default.ErrorList3D != null && !Shared.Globals.Default.ErrorList3D.Contains("Minimum-Anchor-Spacing"))
                        {
                            Shared.Globals.Default.ErrorList3D.Add("Minimum-Anchor-Spacing");
                        }
                    }
                }
                else if (design.Details.PresetId != (int)DesignPresets.HookAnchorsSlab && cMin < minSpacing.GetValueOrDefault() && minSpacing.HasValue)
                {
                    design.Errors.Add(string.Format(LocalizedText.SpacingAndEdgeErrorMessageCmin1, cMin + " " + LocalizedText.ShortInchMeasurement, minSpacing + " " + LocalizedText.ShortInchMeasurement));
                    design.Errorskeys.Add("SpacingAndEdgeErrorMessageCmin1");
                    parametersList.Add((cMin + " ShortInchMeasurement").ToString());
                    parametersList.Add(minSpacing.ToString() + " ShortInchMeasurement");
                    design.ErrorsParametersList["SpacingAndEdgeErrorMessageCmin1"] = parametersList;
                    parametersList = [];
                    design.IsDesignValid = false;
                    lock (syncObj)
                    {
                        if (Shared.Globals.Default.ErrorList3D != null && !Shared.Globals.Default.ErrorList3D.Contains("Minimum-Edge-Distance"))
                        {
                            Shared.Globals.Default.ErrorList3D.Add("Minimum-Edge-Distance");
                        }
                    }
                }

                if (design.Anchor.Classification.AnchorGroupId == 2 && Convert.ToDouble(design.Enviroment.TempShort) < (Convert.ToDouble(design.Enviroment.TempLong) + Shared.Constants.LongTermShortTermTemperature()))
                {
                    design.Errors.Add(string.Format(LocalizedText.LongTermShortTermTemperatureComparisionErrorMessage, Shared.Constants.LongTermShortTermTemperature()));
                    design.Errorskeys.Add("LongTermShortTermTemperatureComparisionErrorMessage");
                    parametersList.Add((Shared.Constants.LongTermShortTermTemperature()).ToString());
                    design.ErrorsParametersList["LongTermShortTermTemperatureComparisionErrorMessage"] = parametersList;
                    parametersList = [];
                }
                double testStrengthErrorMessage;
                // The minimum member strength depends on the unit system and, in metric mode, on
                // the HookAnchorsSlab preset. The chosen number is compared directly with
                // design.Member.Strength. Example: metric mode outside HookAnchorsSlab with a
                // strength of 17 fails against 17.24.
                if (Shared.Globals.Default.ToCurrentDesignUnit == 2)
                {
                    if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.HookAnchorsSlab)
                    {
                        testStrengthErrorMessage = 20.68;
                    }
                    else
                    {
                        testStrengthErrorMessage = 17.24;
                    }
                }
                else
                {
                    testStrengthErrorMessage = 2500;
                }

                if (design.Member.Strength < testStrengthErrorMessage)
                {
                    design.IsDesignValid = false;
                    design.IsDesignValid = false;
                    design.Errors.Add(string.Format(LocalizedText.BaseMaterialStrengthLessThanTestStrengthErrorMessage, design.Member.Strength, testStrengthErrorMessage));
                    design.Errorskeys.Add("BaseMaterialStrengthLessThanTestStrengthErrorMessage");
                    parametersList.Add(design.Member.Strength.ToString());
                    parametersList.Add(testStrengthErrorMessage.ToString());
                    design.ErrorsParametersList["BaseMaterialStrengthLessThanTestStrengthErrorMessage".ToString()] = parametersList;
                    parametersList = [];
                }

                // The upper strength limits split on anchor group 3. Group 3 is compared with
                // BaseMaterialStrengthCheckForCIP and every other group with
                // BaseMaterialStrengthCheckForNotCIP. The branches are exclusive, so a design adds
                // at most one of these two messages.
                if (design.Member.Strength > Shared.Constants.BaseMaterialStrengthCheckForCIP() && design.Anchor.Classification.AnchorGroupId == 3)
                {
                    design.IsDesignValid = false;
                    design.Errors.Add(string.Format(LocalizedText.BaseMaterialStrenghtForCastInPlaceAnchorsErrorMessage, design.Member.Strength, Shared.Constants.BaseMaterialStrengthCheckForCIP()));
                    design.Errorskeys.Add("BaseMaterialStrenghtForCastInPlaceAnchorsErrorMessage");
                    parametersList.Add(design.Member.Strength.ToString());
                    parametersList.Add(Shared.Constants.BaseMaterialStrengthCheckForCIP().ToString());
                    design.ErrorsParametersList["BaseMaterialStrenghtForCastInPlaceAnchorsErrorMessage"] = parametersList;
                    parametersList = [];
                }
                else if (design.Member.Strength > Shared.Constants.BaseMaterialStrengthCheckForNotCIP() && design.Anchor.Classification.AnchorGroupId != 3)
                {
                    design.IsDesignValid = false;
                    // The message text takes its limit from
                    // BaseMaterialStrengthCheckForNotCIP_val, while the stored parameter uses
                    // BaseMaterialStrengthCheckForNotCIP.
                    design.Errors.Add(string.Format(LocalizedText.BaseMaterialStrenghtForNonCastInPlaceAnchorsErrorMessage, design.Member.Strength, Shared.Constants.BaseMaterialStrengthCheckForNotCIP_val()));
                    design.Errorskeys.Add("BaseMaterialStrenghtForNonCastInPlaceAnchorsErrorMessage");
                    parametersList.Add(design.Member.Strength.ToString());
                    parametersList.Add(Shared.Constants.BaseMaterialStrengthCheckForNotCIP().ToString());
                    design.ErrorsParametersList["BaseMaterialStrenghtForNonCastInPlaceAnchorsErrorMessage"] = parametersList;
                    parametersList = [];
                }

                //Validations for embedment
                if (design.Anchor.Classification.AnchorGroupId == 2 ||
                    design.Anchor.Classification.AnchorFamilyId == 20 ||
                    design.Anchor.Classification.AnchorFamilyId == 36 ||
                    design.Anchor.Classification.AnchorFamilyId == 37 ||
                    design.Anchor.Classification.AnchorFamilyId == 38 ||
                    design.Anchor.Classification.AnchorFamilyId == 72)
                {
                    // This applies to anchor group 2 and the listed anchor families only. A
                    // nominal embedment strictly above EmbedmentEffectiveMax invalidates the
                    // design and stores the nominal value as the only parameter; equal values
                    // pass.
                    if (design.Anchor.Attributes.EmbedmentNominal > design.Anchor.Attributes.EmbedmentEffectiveMax) //hef is larger than hmax
                    {
                        design.IsDesignValid = false;
                        design.Errors.Add(string.Format(LocalizedText.EmbedmentAboveMaximumLimitErrorMessage, design.Anchor.Attributes.EmbedmentNominal));
                        design.Errorskeys.Add("EmbedmentAboveMaximumLimitErrorMessage");
                        parametersList.Add(design.Anchor.Attributes.EmbedmentNominal.ToString());
                        design.ErrorsParametersList["EmbedmentAboveMaximumLimitErrorMessage"] = parametersList;
                        parametersList = [];
                    }
                }

                if (design.Anchor.Classification.AnchorFamilyId == 75)//For SWS validation we will check that if any of the interaction values Ni,Vi,Ti is infinitive or DCR is infinitive then we state it as Cracked state.
                {
                    // An infinite value in any of the three ratios is reported as the
                    // cracked-concrete error. It takes precedence, so an infinite ratio never also
                    // produces the over-utilized message.
                    if (double.IsInfinity(result.Tension.DCR) || double.IsInfinity(result.Shear.DCR) || double.IsInfinity(result.Interaction.Interact))
                    {
                        design.IsDesignValid = false;
                        design.Errors.Add(LocalizedText.CrackedConcreteStateError);
                        design.Errorskeys.Add("CrackedConcreteStateError");
                    }
                    else if ((result.Tension.DCR != double.NaN && result.Tension.DCR > 1) || (result.Shear.DCR != double.NaN && result.Shear.DCR > 1) ||
                        (result.Interaction.Interact != double.NaN && result.Interaction.Interact > 1))
                    {
                        design.IsDesignValid = false;
                        design.Errors.Add(LocalizedText.DesignOverUtilized);
                        design.Errorskeys.Add("DesignOverUtilized");
                    }
                }
                else if ((result.Tension.DCR != double.NaN && result.Tension.DCR > 1) ||
                    (result.Shear.DCR != double.NaN && result.Shear.DCR > 1) ||
                    (result.Interaction.Interact != double.NaN && result.Interaction.Interact > 1))
                {
                    // The ratios are compared strictly, so exactly 1 passes, and a NaN ratio fails
                    // the > 1 test and does not count. Example: tension 0.8, shear 1.05 and
                    // interaction 0.9 add one DesignOverUtilized entry.
                    design.IsDesignValid = false;
                    design.Errors.Add(LocalizedText.DesignOverUtilized);
                    design.Errorskeys.Add("DesignOverUtilized");
                }

                // Counts the load-distribution rows in which Nz, V, Vx and Vy are all exactly
                // zero.
                int index = 0;
                List<LoadDistributionReport> loadDistributionReport = null;
                if (force?.LoadDistributionReports != null)
                {
                    loadDistributionReport = force.LoadDistributionReports;
                    foreach (LoadDistributionReport anchor in loadDistributionReport)
                    {
                        if (anchor.Nz == 0 && anchor.V == 0 && anchor.Vx == 0 && anchor.Vy == 0)
                        {
                            index++;
                        }
                    }
                }

                // When every row is zero, and also for an empty list (0 == 0), the no-anchor-force
                // message is added and IsNoAnchorForce is set. A null force or a null report list
                // makes the comparison null == 0, which is false, so the flag is cleared. Example:
                // three rows where one has a non-zero Vx give index 2 against Count 3, and the
                // flag is cleared.
                if (loadDistributionReport?.Count == index)
                {
                    design.Errors.Add(LocalizedText.AnchorForceError);
                    design.Errorskeys.Add("AnchorForceError");
                    Shared.Globals.Default.IsNoAnchorForce = true;
                }
                else
                {
                    Shared.Globals.Default.IsNoAnchorForce = false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("Error in DoValidationAndErrorChecks()", LogType.Error, ex);
            }
        }
        /// <summary>
        /// Post-calculation check for a CMU wall. It repeats the hole-location test from the
        /// pre-calculation pass, then reports unresolved axial or shear forces, and otherwise
        /// compares rounded utilizations with 100%. The force messages require
        /// CanContinueCalculations to be true, as DoMasonryPreCalculationChecks or the test below
        /// left it. Exceptions are logged and stop the method.
        /// </summary>
        public static void DoMasonryValidationAndErrorChecks(CMUWallBusinessObject cMUWallBusinessObject)
        {
            List<string> parametersList = [];

            try
            {
                var mechanicalProperties = GetSelectedMasonryMechanicalProperties(cMUWallBusinessObject);

                bool valueHCheckForMechanicalAnchor = mechanicalProperties != null;
                bool valueHCheckForAdhesiveAnchor = HasAdhesiveMasonryAdditionalProperties(cMUWallBusinessObject);

                // An invalid hole-location selection or a missing SelectedHnom clears
                // CanContinueCalculations here, which also suppresses the unresolved-force
                // messages below.
                if (IsInvalidMasonryTopFixtureSelection(cMUWallBusinessObject, valueHCheckForAdhesiveAnchor, valueHCheckForMechanicalAnchor) ||
                    cMUWallBusinessObject.SelectedHnom == null)
                {
                    cMUWallBusinessObject.CanContinueCalculations = false;
                    cMUWallBusinessObject.Errors.Add(LocalizedText.HoleLocationWarning);
                    cMUWallBusinessObject.Errorskeys.Add("HoleLocationWarning");
                }
                // The resolution flags are compared with == false, so a null anywhere in the chain
                // counts as resolved. When both forces are unresolved, the combined message is
                // added; otherwise tension or shear alone gets its own message.
                if (cMUWallBusinessObject?.Result?.crResult?.Forces?.Axial?.IsResolved == false && cMUWallBusinessObject?.Result?.crResult?.Forces?.Shear?.IsResolved == false && cMUWallBusinessObject.CanContinueCalculations)
                {
                    cMUWallBusinessObject.Errors.Add(LocalizedText.ForceResErrorMessage);
                    cMUWallBusinessObject.Errorskeys.Add("ForceResErrorMessage");
                }
                else if (cMUWallBusinessObject?.Result?.crResult?.Forces?.Axial?.IsResolved == false && cMUWallBusinessObject.CanContinueCalculations)
                {
                    cMUWallBusinessObject.Errors.Add(LocalizedText.TensionResErrorMessage);
                    cMUWallBusinessObject.Errorskeys.Add("TensionResErrorMessage");
                }
                else if (cMUWallBusinessObject?.Result?.crResult?.Forces?.Shear?.IsResolved == false && cMUWallBusinessObject.CanContinueCalculations)
                {
                    cMUWallBusinessObject.Errors.Add(LocalizedText.ShearResErrorMessage);
                    cMUWallBusinessObject.Errorskeys.Add("ShearResErrorMessage");
                }
                else
                {
                    // Utilizations are compared as percentages rounded to two places.
                    var n = Math.Round(((cMUWallBusinessObject.Result?.crResult?.Tension?.ControllingUtilizationData?.Utilization ?? 0) * 100), 2);
                    var v = Math.Round(((cMUWallBusinessObject.Result?.crResult?.Shear?.ControllingUtilizationData?.Utilization ?? 0) * 100), 2);
                    var i = Math.Round(((cMUWallBusinessObject.Result?.crResult?.Interaction?.UtilizationData?.Utilization ?? 0) * 100), 2);

                    // Math.Round keeps infinity, so an infinite utilization reaches the
                    // cracked-concrete branch first. Example: a utilization of 1.00004 becomes
                    // 100.00 and passes, while 1.0051 becomes 100.51 and fails. Missing results
                    // count as 0.
                    if (double.IsInfinity(n) || double.IsInfinity(v) || double.IsInfinity(i))
                    {
                        cMUWallBusinessObject.IsDesignValid = false;
                        cMUWallBusinessObject.Errors.Add(LocalizedText.CrackedConcreteStateError);
                        cMUWallBusinessObject.Errorskeys.Add("CrackedConcreteStateError");
                    }
                    else if ((n != double.NaN && Math.Round(n, 2) > 100) || (v != double.NaN && Math.Round(v, 2) > 100) ||
                        (i != double.NaN && Math.Round(i, 2) > 100))
                    {
                        cMUWallBusinessObject.IsDesignValid = false;
                        cMUWallBusinessObject.Errors.Add(LocalizedText.DesignOverUtilized);
                        cMUWallBusinessObject.Errorskeys.Add("DesignOverUtilized");
                    }
                    else
                    {
                        // On a pass only the over-utilized text is removed from Errors; any
                        // matching key in Errorskeys is left alone. A RandomErrorMessage built
                        // from the DesignOverUtilized key alone is then passed to
                        // SendWarningsAndErrorMessages.
                        cMUWallBusinessObject.Errors.Remove(LocalizedText.DesignOverUtilized);
                        Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("DesignOverUtilized"));
                    }

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("Error in DoMasonryValidationAndErrorChecks()", LogType.Error, ex);
            }
        }
        /// <summary>
        /// Uses errorWarningValue for both Value and Key, and stores the given parameter list
        /// reference as it is.
        /// </summary>
        public static Warnings AddWarningValues(int count, string errorWarningValue, List<string> errorParameters)
        {
            Warnings warning = new Warnings()
            {
                Number = count,
                Value = errorWarningValue,
                Key = errorWarningValue,
                Errorparamters = errorParameters
            };
            return warning;
        }

        // Checks that the attachment profile lies within the plate.
        public static bool ValidateProfileToPlate()
        {
            //Checking if the fixture is not a plate.
            if (Shared.Globals.Default.ProfileMesh == null || Shared.Globals.Default.BasePlateMesh == null || MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedFixtureType?.Value != (int)FixtureTypes.Plate)
            {
                // Missing profile or plate meshes, or a fixture other than a plate, count as valid
                // because there is nothing to compare.
                return true; // Valid. No error to display.
            }

            // The first two arguments are null. What this call supplies is the two global meshes
            // and the selected fixture location.
            return Shared.Utilities.CheckAttachmentWithinPlate(null, null, Shared.Globals.Default.ProfileMesh, Shared.Globals.Default.BasePlateMesh, MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedFixtureLocation.Value);

        }

        //*Check if Element to Element Attachment overlaps the anchor.
        public static bool ValidateAnchorToAttachment(List<AnchorPoint> AnchorCoordinates, CMUWallBusinessObject _CMUWallBusinessObject)
        {
            // Anchors are taken from the argument list when it has items, else from the global
            // hole data. If neither has points, the list stays empty and the method returns true.
            List<AnchorPoint> anchorCoordinates = [];

            bool validateAnchorToAttachment = true;

            if (AnchorCoordinates != null && AnchorCoordinates.Count > 0)
            {
                anchorCoordinates = AnchorCoordinates;
            }
            else if (Shared.Globals.Default.PlateAndAnchorData?.holeData?.listAnchorPoints != null && Shared.Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Count > 0)
            {
                anchorCoordinates = Shared.Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints;
            }

            // Only plate fixtures with an attachment other than "None" are tested. Any other setup
            // returns true.
            if (_CMUWallBusinessObject.SelectedFixtureType.Value == (int)FixtureTypes.Plate && _CMUWallBusinessObject.SelectedAttachmentType.Name != "None")
            {
                // Refreshes the static nut and washer fields before they are read below. Without
                // this call the footprint would be sized from whatever an earlier call left.
                SetAnchorDiameter(_CMUWallBusinessObject);
                double anchorDiameter = AnchorDiameter * 1.0;
                int washerAvailable = 0;
                // Insert family 6 keeps the nominal AnchorDiameter. Otherwise a washer outside
                // diameter is used when the anchor is not family 60. Failing that, the width
                // across corners is used when nut data exists without a washer thickness, or when
                // the anchor is family 60 or 65. washerAvailable carries the anchor family id, or
                // 0 when the nominal diameter is kept. Example: family 12 with WasherOD 1.25 uses
                // 1.25.
                if (_CMUWallBusinessObject.SelectedInsertFamilyType?.InsertFamilyId != 6)
                {
                    if (_CMUWallBusinessObject.SelectedAnchor != null && _CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID != 60 && WasherOD > 0)
                    {
                        anchorDiameter = WasherOD * 1.0;
                        washerAvailable = _CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID;
                    }
                    else if ((WidthAcrossCorners > 0 && NutHeight > 0 && WasherThickness == 0) || (_CMUWallBusinessObject.SelectedAnchor != null && (_CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID == 60 || _CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID == 65)))
                    {
                        anchorDiameter = WidthAcrossCorners * 1.0;
                        washerAvailable = _CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID;
                    }
                }
                // Every anchor is tested even after a hit, and a single overlap is enough to make
                // the result false.
                foreach (var anchorPoint in anchorCoordinates)
                {
                    if (IsAnchorOverlappingAttachment(anchorPoint, anchorDiameter, washerAvailable, _CMUWallBusinessObject.SelectedFixtureType.Value, _CMUWallBusinessObject.SelectedAttachmentType.EngName, _CMUWallBusinessObject.SelectedFixtureLocation.Value, _CMUWallBusinessObject.FixtureThickness, _CMUWallBusinessObject.SelectedMasonryUnitSize.Width))
                    {
                        validateAnchorToAttachment = false;
                    }
                }
            }

            return validateAnchorToAttachment;

        }

        /// <summary>
        /// Projects the anchor into the fixture face plane: Right uses (X,Z), Top (X,Y) and Left
        /// (Y,Z). It then builds a masonry anchor region with half the given diameter as its radius
        /// and reports whether that region intersects the global ProfileRegion. Every guard, and
        /// any exception, answers false, so a failure reads as no overlap.
        /// </summary>
        public static bool IsAnchorOverlappingAttachment(AnchorPoint anchorPoint, double anchorDiameter, int anchorFamilyId, int SelectedFixtureType, string SelectedAttachmentType, int SelectedFixtureLocation, double BPThickness, double BlockW)
        {
            try
            {
                // Validating the input.
                if ((Point3D)anchorPoint == null)
                {
                    return false;
                }

                if (SelectedFixtureType != (int)FixtureTypes.Plate)// Only plate fixtures carry an attachment.
                {
                    return false;
                }

                if (Shared.Globals.Default.ProfileMesh == null)
                {
                    return false;
                }

                PointXY cent;
                switch (SelectedFixtureLocation)
                {
                    case (int)FixtureLocation.Right:
                        cent = new PointXY(anchorPoint.X, anchorPoint.Z);
                        break;
                    case (int)FixtureLocation.Top:
                        cent = new PointXY(anchorPoint.X, anchorPoint.Y);
                        break;
                    case (int)FixtureLocation.Left:
                        cent = new PointXY(anchorPoint.Y, anchorPoint.Z);
                        break;
                    default:
                        return false;
                }

                // Half the footprint diameter, in whatever unit the caller's diameter uses.
                double strokeRadiusMeters = anchorDiameter * 0.5;

                Plane ledgerPlane = Shared.Globals.Default.ProfileRegion.Plane;
                var attName = MasonryCMUWall.Instance._CMUWallBusinessObject?.SelectedAttachmentType?.EngName ?? "ATTACHMENT";

                // The attachment name comes from the MasonryCMUWall singleton, with "ATTACHMENT"
                // as the fallback, and not from the SelectedAttachmentType argument.
                // anchorFamilyId is the value ValidateAnchorToAttachment placed in
                // washerAvailable.
                var anchorRegion = Shared.Utilities.CreateMasonryAnchorRegion(cent, strokeRadiusMeters, BPThickness, anchorFamilyId, attName, SelectedFixtureLocation, BlockW);
                if (anchorRegion == null)
                {
                    return false;
                }
                return Shared.Utilities.DoRegionIntersect(Shared.Globals.Default.ProfileRegion, anchorRegion);
            }
            catch (Exception)
            {

                return false;
            }

        }

        /// <summary>
        /// Fills the static NutHeight, WidthAcrossCorners, WasherOD, WasherThickness and
        /// AnchorDiameter fields, and only for adhesive anchors. For any other group, or a null
        /// object, the fields keep their earlier values. Later sources override earlier ones in
        /// this order: anchor size, insert size, the first adhesive property row when its NutHeight
        /// is positive, and finally a positive insert nominal diameter. Any exception, such as a
        /// null SelectedAnchor, is swallowed after whatever assignments were already made.
        /// </summary>
        public static void SetAnchorDiameter(CMUWallBusinessObject cmuWallBusinessObject)
        {
            try
            {
                if (cmuWallBusinessObject != null)
                {
                    // Under ACI or ACISAD the stored sizes are used as they are. Under any other
                    // design method they are multiplied by 1 in inch mode or by 25.4 in metric
                    // mode. Example: metric mode, a non-ACI method and WasherOD 1.0 give 25.4.
                    var lengthConversionFactorMultiplier = Shared.Globals.Default.ToCurrentDesignUnit == 1 ? 1 : 25.4;
                    var seletcedDesignValue = Shared.Globals.Default.SelectedDesignMethod.Value;
                    if (cmuWallBusinessObject.SelectedAnchor.AnchorGroupId == (int)AnchorGroupId.AdhesiveAnchor)
                    {
                        if (cmuWallBusinessObject.SelectedAnchorSize != null)
                        {
                            NutHeight = seletcedDesignValue == (int)DesignMethod.ACI || seletcedDesignValue == (int)DesignMethod.ACISAD ? cmuWallBusinessObject.SelectedAnchorSize.NutHeight : lengthConversionFactorMultiplier * cmuWallBusinessObject.SelectedAnchorSize.NutHeight;
                            WidthAcrossCorners = seletcedDesignValue == (int)DesignMethod.ACI || seletcedDesignValue == (int)DesignMethod.ACISAD ? cmuWallBusinessObject.SelectedAnchorSize.WidthAcrossCorners : lengthConversionFactorMultiplier * cmuWallBusinessObject.SelectedAnchorSize.WidthAcrossCorners;
                            WasherOD = seletcedDesignValue == (int)DesignMethod.ACI || seletcedDesignValue == (int)DesignMethod.ACISAD ? cmuWallBusinessObject.SelectedAnchorSize.WasherOD : lengthConversionFactorMultiplier * cmuWallBusinessObject.SelectedAnchorSize.WasherOD;
                            WasherThickness = seletcedDesignValue == (int)DesignMethod.ACI || seletcedDesignValue == (int)DesignMethod.ACISAD ? cmuWallBusinessObject.SelectedAnchorSize.WasherThickness : lengthConversionFactorMultiplier * cmuWallBusinessObject.SelectedAnchorSize.WasherThickness;
                        }

                        if (cmuWallBusinessObject.SelectedInsertSize != null)
                        {
                            NutHeight = seletcedDesignValue == (int)DesignMethod.ACI || seletcedDesignValue == (int)DesignMethod.ACISAD ? cmuWallBusinessObject.SelectedInsertSize.NutHeight : lengthConversionFactorMultiplier * cmuWallBusinessObject.SelectedInsertSize.NutHeight;
                            WidthAcrossCorners = seletcedDesignValue == (int)DesignMethod.ACI || seletcedDesignValue == (int)DesignMethod.ACISAD ? cmuWallBusinessObject.SelectedInsertSize.WidthAcrossCorners : lengthConversionFactorMultiplier * cmuWallBusinessObject.SelectedInsertSize.WidthAcrossCorners;
                            WasherOD = seletcedDesignValue == (int)DesignMethod.ACI || seletcedDesignValue == (int)DesignMethod.ACISAD ? cmuWallBusinessObject.SelectedInsertSize.WasherOD : lengthConversionFactorMultiplier * cmuWallBusinessObject.SelectedInsertSize.WasherOD;
                            WasherThickness = seletcedDesignValue == (int)DesignMethod.ACI || seletcedDesignValue == (int)DesignMethod.ACISAD ? cmuWallBusinessObject.SelectedInsertSize.WasherThickness : lengthConversionFactorMultiplier * cmuWallBusinessObject.SelectedInsertSize.WasherThickness;
                        }
                        // Scaling for this row happens only when the method is neither ACI nor
                        // ACISAD and ToCurrentDesignUnit is exactly 2.
                        if (cmuWallBusinessObject.SelectedInsertSize != null && cmuWallBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors != null && cmuWallBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors.Count > 0 && cmuWallBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].NutHeight > 0)
                        {
                            NutHeight = seletcedDesignValue == (int)DesignMethod.ACI || seletcedDesignValue == (int)DesignMethod.ACISAD ? cmuWallBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].NutHeight : Shared.Globals.Default.ToCurrentDesignUnit != 2 ? cmuWallBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].NutHeight : (lengthConversionFactorMultiplier * cmuWallBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].NutHeight);
                            WidthAcrossCorners = seletcedDesignValue == (int)DesignMethod.ACI || seletcedDesignValue == (int)DesignMethod.ACISAD ? cmuWallBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].WidthAcrossCorners : Shared.Globals.Default.ToCurrentDesignUnit != 2 ? cmuWallBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].WidthAcrossCorners : (lengthConversionFactorMultiplier * cmuWallBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].WidthAcrossCorners);
                            WasherOD = seletcedDesignValue == (int)DesignMethod.ACI || seletcedDesignValue == (int)DesignMethod.ACISAD ? cmuWallBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].WasherOD : Shared.Globals.Default.ToCurrentDesignUnit != 2 ? cmuWallBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].WasherOD : (lengthConversionFactorMultiplier * cmuWallBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].WasherOD);
                            WasherThickness = seletcedDesignValue == (int)DesignMethod.ACI || seletcedDesignValue == (int)DesignMethod.ACISAD ? cmuWallBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].WasherThickness : Shared.Globals.Default.ToCurrentDesignUnit != 2 ? cmuWallBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].WasherThickness : (lengthConversionFactorMultiplier * cmuWallBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].WasherThickness);
                        }
                        // AnchorDiameter is never scaled. A zero or missing nominal diameter
                        // leaves the previous value in place.
                        if (cmuWallBusinessObject.SelectedInsertSize != null && cmuWallBusinessObject.SelectedInsertSize.NominalDiameter > 0)
                        {
                            AnchorDiameter = cmuWallBusinessObject.SelectedInsertSize.NominalDiameter;
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Returns false when the ledger mesh is null or when any anchor's footprint box meets the
        /// ledger face band. Returns true when there are no anchors or the fixture is not a ledger.
        /// Anchors come from the argument list or, failing that, from the global hole data.
        /// </summary>
        public static bool ValidateAnchorToLedger(List<AnchorPoint> anchorCoordinates, Mesh ledgerMesh, CMUWallBusinessObject _CMUWallBusinessObject)
        {
            if (ledgerMesh == null)
            {
                return false;
            }

            // This runs before the anchor lists are checked, so even an empty anchor list
            // refreshes the static sizes.
            SetAnchorDiameter(_CMUWallBusinessObject);
            List<AnchorPoint> masonryAnchors = [];

            if (anchorCoordinates != null && anchorCoordinates.Count > 0)
            {
                masonryAnchors = anchorCoordinates;
            }
            else if (Shared.Globals.Default.PlateAndAnchorData?.holeData?.listAnchorPoints != null)
            {
                masonryAnchors = Shared.Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints;
            }

            if (masonryAnchors == null || masonryAnchors.Count == 0)
            {
                return true;
            }

            if (_CMUWallBusinessObject.SelectedFixtureType.Value == (int)FixtureTypes.Ledger)
            {
                // The diameter choice mirrors ValidateAnchorToAttachment with a looser fallback.
                // Insert family 6 keeps AnchorDiameter, and a washer outside diameter wins for
                // anchors other than family 60. Otherwise the width across corners is used
                // whenever it and NutHeight are both positive.
                var anchorDiameter = AnchorDiameter;

                if (_CMUWallBusinessObject?.SelectedInsertFamilyType?.InsertFamilyId == 6)
                {
                    // Skip diameter override for insert family 6.
                }
                else if (_CMUWallBusinessObject?.SelectedAnchor != null && _CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID != 60 && WasherOD > 0)
                {
                    anchorDiameter = WasherOD;
                }
                else if (WidthAcrossCorners > 0 && NutHeight > 0)
                {
                    anchorDiameter = WidthAcrossCorners;
                }

                // A null orientation defaults to 1.
                var ledgerOrientationValue = _CMUWallBusinessObject?.SelectedLedgerOrientation?.Value ?? 1;
                foreach (var masonryAnchor in masonryAnchors)
                {
                    // Returns at the first intersecting anchor.
                    if (IsAnchorIntersectingLedger(masonryAnchor, ledgerMesh, _CMUWallBusinessObject.SelectedFixtureType.Value, anchorDiameter, ledgerOrientationValue))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Axis-aligned box test. The square around the anchor, with half the diameter as its
        /// half-width, must overlap the ledger's bounding box in X and Y, and must also overlap a
        /// thin Z band at one ledger face. Example in inches: a box of X 0..10, Y 0..4, Z 0..8 with
        /// orientation 1 gives a band of 7.5..8. An anchor at X 5, Y 2, Z 7.2 with diameter 0.75
        /// reaches 7.575 and intersects; at Z 7.0 it reaches only 7.375 and does not.
        /// </summary>
        public static bool IsAnchorIntersectingLedger(AnchorPoint anchor, Mesh ledgerMesh, int SelectedFixtureType, double anchorDiameter, int ledgerOrientationValue)
        {
            if ((Point3D)anchor == null || ledgerMesh == null)
            {
                return false;
            }

            if (SelectedFixtureType != (int)FixtureTypes.Ledger)
            {
                return false;
            }

            // A zero or negative diameter never intersects.
            if (anchorDiameter <= 0)
            {
                return false;
            }

            var bbMin = ledgerMesh.BoxMin;
            var bbMax = ledgerMesh.BoxMax;

            var anchorX = anchor.X;
            var anchorY = anchor.Y;
            var anchorZ = anchor.Z;
            var outerRadius = anchorDiameter / 2.0;
            var lengthConversionFactorMultiplier = Shared.Globals.Default.ToCurrentDesignUnit == 1 ? 1 : 25.4;
            // The band depth is 0.5 in inch mode and 12.7 in metric mode.
            var op = 0.5 * lengthConversionFactorMultiplier;

            // Compare the anchor against the ledger bounds in X and Y first.
            if (anchorX + outerRadius < bbMin.X || anchorX - outerRadius > bbMax.X)
            {
                return false;
            }

            if (anchorY + outerRadius < bbMin.Y || anchorY - outerRadius > bbMax.Y)
            {
                return false;
            }

            // Orientation 1 compares against the upper face of the ledger, any other against the lower face.
            bool ledgerIsAbove = ledgerOrientationValue == 1;
            var zLow = ledgerIsAbove ? bbMax.Z - op : bbMin.Z;
            var zHigh = ledgerIsAbove ? bbMax.Z : bbMin.Z + op;
            // The comparisons are strict, so an anchor edge that lands exactly on zLow or zHigh
            // still counts as intersecting.
            if (anchorZ + outerRadius < zLow || anchorZ - outerRadius > zHigh)
            {
                return false;
            }

            return true;
        }

        public static Task<RandomErrorMessage> ValidateShortTerm(string temperature, InsertSizeAdditionalPropertiesForAdhesiveAnchors addProp, string key)
        {
            return Task.Factory.StartNew<RandomErrorMessage>(() =>
            {
                RandomErrorMessage randomErrorMessage = new RandomErrorMessage { Key = key };
                char[] charsToTrim = ['°', 'F'];
                temperature = temperature?.TrimEnd(charsToTrim);
                randomErrorMessage.ErrorMessages = [];
                randomErrorMessage.Errorparamters = [];
                double maxShortLimit = 0;

                if (addProp != null)
                {
                    maxShortLimit = Math.Max(addProp.A_TempShort1, Math.Max(addProp.A_TempShort2, addProp.A_TempShort3));
                    if (!string.IsNullOrWhiteSpace(temperature) && maxShortLimit != 0 && Convert.ToDouble(temperature) > maxShortLimit)
                    {
                        randomErrorMessage.Value = string.Format(LocalizedText.ShortTermLimitErrorMessage, temperature, maxShortLimit.ToString());
                        randomErrorMessage.Errorparamters.Add(Convert.ToDouble(temperature));
                        randomErrorMessage.Errorparamters.Add(maxShortLimit);
                        randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
                    }
                    else
                    {
                        randomErrorMessage.ErrorMessages = null;
                    }
                }
                else
                {
                    randomErrorMessage.ErrorMessages = null;
                }

                return randomErrorMessage;
            });
        }

        /// <summary>
        /// Long-term counterpart of ValidateShortTerm, using the largest of A_TempLong1..3 and its
        /// own message. The same trimming, blank, zero-limit and null-row rules apply.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateLongTerm(string temperature, InsertSizeAdditionalPropertiesForAdhesiveAnchors addProp, string key)
        {
            return Task.Factory.StartNew<RandomErrorMessage>(() =>
            {
                RandomErrorMessage randomErrorMessage = new RandomErrorMessage { Key = key };
                char[] charsToTrim = ['°', 'F'];
                temperature = temperature?.TrimEnd(charsToTrim);
                randomErrorMessage.ErrorMessages = [];
                randomErrorMessage.Errorparamters = [];
                double maxLongLimit = 0;

                if (addProp != null)
                {
                    maxLongLimit = Math.Max(addProp.A_TempLong1, Math.Max(addProp.A_TempLong2, addProp.A_TempLong3));
                    if (!string.IsNullOrWhiteSpace(temperature) && maxLongLimit != 0 && Convert.ToDouble(temperature) > maxLongLimit)
                    {
                        randomErrorMessage.Value = string.Format(LocalizedText.LongTermLimitErrorMessage, temperature, maxLongLimit.ToString());
                        randomErrorMessage.Errorparamters.Add(Convert.ToDouble(temperature));
                        randomErrorMessage.Errorparamters.Add(maxLongLimit);
                        randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
                    }
                    else
                    {
                        randomErrorMessage.ErrorMessages = null;
                    }
                }
                else
                {
                    randomErrorMessage.ErrorMessages = null;
                }

                return randomErrorMessage;
            });
        }
        /// <summary>
        /// The grid size must lie within 0.25 and 6 times ScaleFactor, inclusive. Example:
        /// ScaleFactor 1 allows 0.25..6, while ScaleFactor 25.4 allows 6.35..152.4, so a size of 5
        /// fails with (6.35, 152.4). A ScaleFactor of 0 accepts only 0.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateGridSize(double size, double ScaleFactor)
        {
            return Task.Factory.StartNew<RandomErrorMessage>(() =>
            {
                RandomErrorMessage randomErrorMessage = new RandomErrorMessage
                {
                    Key = "ValidateGridSizeMessageFor2DEditor"
                };

                // Grid size limits scale with the view's scale factor.
                double maxGridSize = 6 * ScaleFactor;
                double minGridSize = 0.25 * ScaleFactor;

                if (size < minGridSize || size > maxGridSize)
                {
                    randomErrorMessage.ErrorMessages = [];
                    randomErrorMessage.Value = string.Format(LocalizedText.ValidateGridSizeMessageFor2DEditor, minGridSize, maxGridSize);
                    randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
                    randomErrorMessage.Errorparamters.Add(minGridSize);
                    randomErrorMessage.Errorparamters.Add(maxGridSize);
                }
                else
                {
                    randomErrorMessage.ErrorMessages = null;
                }
                return randomErrorMessage;
            });
        }
        /// <summary>
        /// Runs five geometry checks, each recorded in its own flag and tooltip. SAMin tests
        /// spacing against MinEdging, and CA1 to CA4 test the XM, XP, YM and YP edges against
        /// MinSpacing. Each check overwrites errorMessage, so on return it always describes the YP
        /// (CA4) edge, with null text when that edge passes. The earlier outcomes survive only in
        /// the flags and tooltips.
        /// </summary>
        public static EdgeSpacingValidationModel CheckValuesValid(Design design)
        {
            EdgeSpacingValidationModel edgeSpacingValidationModel = new EdgeSpacingValidationModel();
            if (!design.Geometry.ValidateSpacingD(design.Anchor.Attributes.MinEdging))
            {
                edgeSpacingValidationModel.SAMin = true;
                edgeSpacingValidationModel.SAMinTooltip = string.Format(LocalizedText.MinimumAnchorSpacingRequirementErrorMessage, design.Anchor.Attributes.MinEdging);
                edgeSpacingValidationModel.errorMessage = new RandomErrorMessage("SAMin", edgeSpacingValidationModel.SAMinTooltip);
            }
            else
            {
                edgeSpacingValidationModel.SAMin = false;
                edgeSpacingValidationModel.SAMinTooltip = LocalizedText.ValidText;
                edgeSpacingValidationModel.errorMessage = new RandomErrorMessage("SAMin", (string)null);
            }
            if (!design.Geometry.ValidateEdgeDistances(EdgeEnum.XM, design.Anchor.Attributes.MinSpacing))
            {
                edgeSpacingValidationModel.CA1 = true;
                edgeSpacingValidationModel.CA1Tooltip = string.Format(LocalizedText.MinimumEdgeSpacingRequirementErrorMessage, design.Anchor.Attributes.MinSpacing);
                edgeSpacingValidationModel.errorMessage = new RandomErrorMessage("CA1", edgeSpacingValidationModel.CA1Tooltip);
            }
            else
            {
                edgeSpacingValidationModel.CA1 = false;
                edgeSpacingValidationModel.CA1Tooltip = LocalizedText.ValidText;
                edgeSpacingValidationModel.errorMessage = new RandomErrorMessage("CA1", (string)null);
            }
            if (!design.Geometry.ValidateEdgeDistances(EdgeEnum.XP, design.Anchor.Attributes.MinSpacing))
            {
                edgeSpacingValidationModel.CA2 = true;
                edgeSpacingValidationModel.CA2Tooltip = string.Format(LocalizedText.MinimumEdgeSpacingRequirementErrorMessage, design.Anchor.Attributes.MinSpacing);
                edgeSpacingValidationModel.errorMessage = new RandomErrorMessage("CA2", edgeSpacingValidationModel.CA2Tooltip);
            }
            else
            {
                edgeSpacingValidationModel.CA2 = false;
                edgeSpacingValidationModel.CA2Tooltip = LocalizedText.ValidText;
                edgeSpacingValidationModel.errorMessage = new RandomErrorMessage("CA2", (string)null);
            }
            if (!design.Geometry.ValidateEdgeDistances(EdgeEnum.YM, design.Anchor.Attributes.MinSpacing))
            {
                edgeSpacingValidationModel.CA3 = true;
                edgeSpacingValidationModel.CA3Tooltip = string.Format(LocalizedText.MinimumEdgeSpacingRequirementErrorMessage, design.Anchor.Attributes.MinSpacing);
                edgeSpacingValidationModel.errorMessage = new RandomErrorMessage("CA3", edgeSpacingValidationModel.CA3Tooltip);
            }
            else
            {
                edgeSpacingValidationModel.CA3 = false;
                edgeSpacingValidationModel.CA3Tooltip = LocalizedText.ValidText;
                edgeSpacingValidationModel.errorMessage = new RandomErrorMessage("CA3", (string)null);
            }
            if (!design.Geometry.ValidateEdgeDistances(EdgeEnum.YP, design.Anchor.Attributes.MinSpacing))
            {
                edgeSpacingValidationModel.CA4 = true;
                edgeSpacingValidationModel.CA4Tooltip = string.Format(LocalizedText.MinimumEdgeSpacingRequirementErrorMessage, design.Anchor.Attributes.MinSpacing);
                edgeSpacingValidationModel.errorMessage = new RandomErrorMessage("CA4", edgeSpacingValidationModel.CA4Tooltip);
            }
            else
            {
                edgeSpacingValidationModel.CA4 = false;
                edgeSpacingValidationModel.CA4Tooltip = LocalizedText.ValidText;
                edgeSpacingValidationModel.errorMessage = new RandomErrorMessage("CA4", (string)null);
            }
            return edgeSpacingValidationModel;
        }

        /// <summary>
        /// Prefers the explicitly selected mechanical property row and falls back to the first row
        /// in the anchor size's list. Returns null when neither exists, and callers read null as
        /// "no mechanical properties".
        /// </summary>
        private static AnchorSizeAdditionalPropertiesForMechanicalAnchors GetSelectedMasonryMechanicalProperties(CMUWallBusinessObject cMUWallBusinessObject)
        {
            var selectedProperties = cMUWallBusinessObject?.SelectedAnchorSize?.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors;
            if (selectedProperties != null)
            {
                return selectedProperties;
            }

            var additionalProperties = cMUWallBusinessObject?.SelectedAnchorSize?.AnchorSizeAdditionalPropertiesForMechanicalAnchors;
            if (additionalProperties != null && additionalProperties.Count > 0)
            {
                return additionalProperties[0];
            }

            return null;
        }

        /// <summary>
        /// True when the selected insert size has at least one adhesive property row.
        /// </summary>
        private static bool HasAdhesiveMasonryAdditionalProperties(CMUWallBusinessObject cMUWallBusinessObject)
        {
            return cMUWallBusinessObject?.SelectedInsertSize?.InsertSizeAdditionalPropertiesForAdhesiveAnchors != null &&
                   cMUWallBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors.Count > 0;
        }

        /// <summary>
        /// Gets the minimum X edge distance, using the top-of-wall end distance when the hole location is the default one.
        /// </summary>
        public static double? GetMasonryEdgeCminX(CMUWallBusinessObject cMUWallBusinessObject)
        {
            // The hole location counts as default if either the mechanical row or the selected
            // adhesive row says so.
            var mechanicalProperties = GetSelectedMasonryMechanicalProperties(cMUWallBusinessObject);
            bool isHoleLocationDefault = (mechanicalProperties != null && mechanicalProperties.HoleLocationID == (int)HoleLocation.Default)
                || cMUWallBusinessObject?.SelectedInsertSize?.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors?.HoleLocationID == (int)HoleLocation.Default;
            double? cMinXForRows = cMUWallBusinessObject?.A_Cmin;

            // Example: a non-default hole location returns A_Cmin as it is. With a default
            // location, a mechanical EndMinTOW of 4 returns 4, an EndMinTOW of 0 falls back to
            // A_Cmin, and no mechanical row returns the adhesive EdgeMinTOWEnd, which may be null.
            if (!isHoleLocationDefault)
            {
                return cMinXForRows;
            }

            if (mechanicalProperties != null)
            {
                return mechanicalProperties.EndMinTOW > 0
                    ? mechanicalProperties.EndMinTOW
                    : cMinXForRows;
            }

            return cMUWallBusinessObject?.SelectedInsertSize?.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors?.EdgeMinTOWEnd;
        }

        private static bool IsInvalidMasonryTopFixtureSelection(CMUWallBusinessObject cMUWallBusinessObject, bool hasAdhesiveAdditionalProperties, bool hasMechanicalAdditionalProperties)
        {
            // Returns true when top-fixture anchor type is incompatible with the selected fixture setup.
            int anchorGroupId = cMUWallBusinessObject?.SelectedAnchor?.AnchorGroupId ?? 0;
            // Only the Top location can be invalid: an adhesive anchor needs an adhesive property
            // row, and a mechanical anchor needs a mechanical one. Example: Top with an adhesive
            // anchor and no rows returns true, while Right with the same selection returns false.
            if (cMUWallBusinessObject?.SelectedFixtureLocation?.Value == (int)FixtureLocation.Top)
            {
                bool hasInvalidAnchorGroup = anchorGroupId == (int)AnchorGroupId.AdhesiveAnchor && !hasAdhesiveAdditionalProperties;
                bool hasInvalidMechanicalAnchor = anchorGroupId == (int)AnchorGroupId.MechanicalAnchor && !hasMechanicalAdditionalProperties;

                return hasInvalidAnchorGroup || hasInvalidMechanicalAnchor;
            }

            return false;
        }

        // Pre-calculation validations for Masonry CMU Wall 
        public static void DoMasonryPreCalculationChecks(CMUWallBusinessObject cMUWallBusinessObject)
        {
            // Resets all three error collections on the wall object, so messages from an earlier
            // run never carry over. The method then keeps going after each failure, clearing
            // CanContinueCalculations and collecting every problem it finds. Several field
            // validators are awaited synchronously through .Result. Any exception, including one
            // rethrown from such a task, is logged and skips the remaining checks.
            List<string> parametersList = [];
            cMUWallBusinessObject.Errorskeys = [];
            cMUWallBusinessObject.ErrorsParametersList = [];
            cMUWallBusinessObject.Errors = [];
            bool isForceValid = false;

            // Unit factor used for display rounding and the fixture-edge proximity test: 1 in inch
            // mode, 25.4 when ToCurrentDesignUnit is 2.
            double conFactor = 1;

            if (Shared.Globals.Default.ToCurrentDesignUnit == 2)
            {
                conFactor = 25.4;
            }
            try
            {
                if (Shared.Globals.Default.ErrorList3D == null)
                {
                    Shared.Globals.Default.ErrorList3D = [];
                }

                // Starts as true. Every failed check below sets it to false, and nothing sets it
                // back.
                cMUWallBusinessObject.CanContinueCalculations = true;
                Geometry geometry = new Geometry();

                var mechanicalProperties = GetSelectedMasonryMechanicalProperties(cMUWallBusinessObject);

                bool valueHCheckForMechanicalAnchor = mechanicalProperties != null;
                bool valueHCheckForAdhesiveAnchor = HasAdhesiveMasonryAdditionalProperties(cMUWallBusinessObject);




                // The spacing and edge tags are cleared under the lock, and this method does not
                // add them back.
                lock (syncObj)
                {
                    if (Shared.Globals.Default.ErrorList3D != null && Shared.Globals.Default.ErrorList3D.Count > 0 && Shared.Globals.Default.ErrorList3D.Contains("Minimum-Anchor-Spacing"))
                    {
                        Shared.Globals.Default.ErrorList3D.Remove("Minimum-Anchor-Spacing");
                    }
                    if (Shared.Globals.Default.ErrorList3D != null && Shared.Globals.Default.ErrorList3D.Count > 0 && Shared.Globals.Default.ErrorList3D.Contains("Minimum-Edge-Distance"))
                    {
                        Shared.Globals.Default.ErrorList3D.Remove("Minimum-Edge-Distance");
                    }
                }

                // An invalid hole selection or a missing SelectedHnom skips every other check,
                // because they all sit in the else branch.
                if (IsInvalidMasonryTopFixtureSelection(
                    cMUWallBusinessObject,
                    valueHCheckForAdhesiveAnchor,
                    valueHCheckForMechanicalAnchor) ||
                    cMUWallBusinessObject.SelectedHnom == null)
                {
                    cMUWallBusinessObject.CanContinueCalculations = false;
                    cMUWallBusinessObject.Errors.Add(LocalizedText.HoleLocationWarning);
                    cMUWallBusinessObject.Errorskeys.Add("HoleLocationWarning");

                }
                else
                {
                    // Check that the wall thickness is at least Hmin.
                    var wallThicknessTask = ValidateWallThickness(cMUWallBusinessObject.Hmin, cMUWallBusinessObject.SelectedMasonryUnitSize?.Width ?? 0);
                    // ValidateWallThickness fails only at the Right location, so a thin unit
                    // passes here at other locations. The stored parameter keeps the untranslated
                    // token beside Hmin.
                    if (wallThicknessTask.Result.Value != null)
                    {
                        cMUWallBusinessObject.CanContinueCalculations = false;
                        cMUWallBusinessObject.Errors.Add(wallThicknessTask.Result.Value);
                        cMUWallBusinessObject.Errorskeys.Add("RodToMaterial3DComponentErrorMessage");
                        parametersList.Add((cMUWallBusinessObject.Hmin.ToString() + " ShortInchMeasurement").ToString());
                        cMUWallBusinessObject.ErrorsParametersList["RodToMaterial3DComponentErrorMessage"] = parametersList;
                    }

                    // Compares the required spacing A_Smin, or 0 when unset, with the smallest
                    // spacing computed from the wall's anchor coordinates. Only plate fixtures
                    // report a failure.
                    double minspacing = cMUWallBusinessObject.A_Smin ?? 0;
                    double sMin = geometry.ComputeMinimumSpacing(cMUWallBusinessObject.Coordinates);

                    var validateAnchorToAnchorSpeacing = ValidateEdgeSminValue(sMin, minspacing);
                    if (cMUWallBusinessObject.SelectedFixtureType?.Value == (int)FixtureTypes.Plate && validateAnchorToAnchorSpeacing.Result.Value != null)
                    {
                        cMUWallBusinessObject.CanContinueCalculations = false;
                        cMUWallBusinessObject.Errorskeys.Add("MasonrySAminErrorMessage");
                        cMUWallBusinessObject.Errors.Add(string.Format(LocalizedText.MasonrySAminErrorMessage, sMin, minspacing));
                        parametersList.Add(sMin.ToString());
                        parametersList.Add(minspacing.ToString());
                        cMUWallBusinessObject.ErrorsParametersList["MasonrySAminErrorMessage"] = parametersList;
                        parametersList = [];

                    }

                    int locationY = cMUWallBusinessObject.SelectedFixtureLocation?.Value ?? 0;
                    int masonryUnitFormValue = cMUWallBusinessObject.SelectedMasonryUnitForm?.Value ?? 0;
                    var hnom = cMUWallBusinessObject.SelectedHnom?.Value ?? 0.0;
                    // hefmin comes from the adhesive insert row only when there are no mechanical
                    // properties. For mechanical anchors it is 0, so the minimum-embedment check
                    // cannot fail for a non-negative hnom.
                    var hefmin = !valueHCheckForMechanicalAnchor ? (cMUWallBusinessObject.SelectedInsertSize?.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors?.HefMin ?? 0) : 0.0;
                    var validateEmbedmentMinimumValue = ValidateEmbedmentMinValue(hnom, hefmin);
                    if (validateEmbedmentMinimumValue.Result.Value != null)
                    {
                        cMUWallBusinessObject.CanContinueCalculations = false;
                        cMUWallBusinessObject.Errors.Add(validateEmbedmentMinimumValue.Result.Value);
                        cMUWallBusinessObject.Errorskeys.Add("ValidateEmbedmentMinValueErrorMessage");
                        parametersList.Add((hnom.ToString() + " ShortInchMeasurement").ToString());
                        parametersList.Add(hefmin + " ShortInchMeasurement");
                        cMUWallBusinessObject.ErrorsParametersList["ValidateEmbedmentMinValueErrorMessage"] = parametersList;
                    }

                    // The unit width is passed as the limit, and IsMasonryAnchorEmbedmentInvalid
                    // uses it only at the Right location. At Left with grouted units it computes
                    // its own limit, and at other locations the check passes.
                    var checkMasonryAnchorEmbedment = IsMasonryAnchorEmbedmentInvalid(
                        hnom,
                        cMUWallBusinessObject.SelectedMasonryUnitSize?.Width ?? 0,
                        locationY,
                        masonryUnitFormValue);
                    bool isInvalidEmbedment = checkMasonryAnchorEmbedment.isInvalid;
                    double hnomLim = checkMasonryAnchorEmbedment.hnomLim;
                    if (isInvalidEmbedment)
                    {
                        cMUWallBusinessObject.CanContinueCalculations = false;
                        cMUWallBusinessObject.Errorskeys.Add("MasonryAnchorEmbedmentErrorMessage");
                        cMUWallBusinessObject.Errors.Add(string.Format(LocalizedText.MasonryAnchorEmbedmentErrorMessage, hnom, hnomLim));
                    }

                    // The edge checks apply to every fixture type except ledgers. X edges are
                    // compared with the hole-location-aware minimum from GetMasonryEdgeCminX, and
                    // Y edges with A_Cmin.
                    if (cMUWallBusinessObject.SelectedFixtureType?.Value != (int)FixtureTypes.Ledger)
                    {
                        // Minimum edge distance for the Y edges
                        double? cMinX = cMUWallBusinessObject.A_Cmin;
                        // Minimum edge distance for the X edges, which may depend on the hole location
                        double? cMinXForRows = GetMasonryEdgeCminX(cMUWallBusinessObject);
                        // For a plate at the Left location with a non-zero X eccentricity, the
                        // eccentric X edge strings are parsed instead of the plain ones. Y edges
                        // work the same way at the Top location with a non-zero Y eccentricity. A
                        // string that does not parse, such as an empty one, skips its check rather
                        // than failing it.
                        var isEdgeXpValid = double.TryParse(cMUWallBusinessObject.SelectedFixtureType.Value == (int)FixtureTypes.Plate && cMUWallBusinessObject.SelectedFixtureLocation.Value == (int)FixtureLocation.Left && cMUWallBusinessObject.EccentricityX != 0 ? cMUWallBusinessObject.FixtureEdgeXPEccentricity : cMUWallBusinessObject.FixtureEdgeXP, out double edgeXp);
                        var isEdgeXmValid = double.TryParse(cMUWallBusinessObject.SelectedFixtureType.Value == (int)FixtureTypes.Plate && cMUWallBusinessObject.SelectedFixtureLocation.Value == (int)FixtureLocation.Left && cMUWallBusinessObject.EccentricityX != 0 ? cMUWallBusinessObject.FixtureEdgeXMEccentricity : cMUWallBusinessObject.FixtureEdgeXM, out double edgeXm);
                        var isEdgeYpValid = double.TryParse(cMUWallBusinessObject.SelectedFixtureType.Value == (int)FixtureTypes.Plate && cMUWallBusinessObject.SelectedFixtureLocation.Value == (int)FixtureLocation.Top && cMUWallBusinessObject.EccentricityY != 0 ? cMUWallBusinessObject.FixtureEdgeYPEccentricity : cMUWallBusinessObject.FixtureEdgeYP, out double edgeYp);
                        var isEdgeYmValid = double.TryParse(cMUWallBusinessObject.SelectedFixtureType.Value == (int)FixtureTypes.Plate && cMUWallBusinessObject.SelectedFixtureLocation.Value == (int)FixtureLocation.Top && cMUWallBusinessObject.EccentricityY != 0 ? cMUWallBusinessObject.FixtureEdgeYMEccentricity : cMUWallBusinessObject.FixtureEdgeYM, out double edgeYm);

                        // Parsed infinities also skip the check. A comparison with a null minimum
                        // is false, so a missing minimum never fails an edge. Example: a minimum
                        // of 4 with edgeXp "3.5" fails and stores both values and the unit label
                        // as four parameters.
                        var isEdgeXpInfinity = double.IsPositiveInfinity(edgeXp) || double.IsNegativeInfinity(edgeXp);
                        var isEdgeXmInfinity = double.IsPositiveInfinity(edgeXm) || double.IsNegativeInfinity(edgeXm);
                        var isEdgeYpInfinity = double.IsPositiveInfinity(edgeYp) || double.IsNegativeInfinity(edgeYp);
                        var isEdgeYmInfinity = double.IsPositiveInfinity(edgeYm) || double.IsNegativeInfinity(edgeYm);

                        // Validate edge CxP against the X edge minimum
                        if (isEdgeXpValid && !isEdgeXpInfinity && edgeXp < cMinXForRows)
                        {
                            cMUWallBusinessObject.CanContinueCalculations = false;
                            cMUWallBusinessObject.Errors.Add(string.Format(LocalizedText.EdgeCxPlusCminErrorMessage, edgeXp, LocalizedText.ShortInchMeasurement, cMinXForRows, LocalizedText.ShortInchMeasurement));
                            cMUWallBusinessObject.Errorskeys.Add("EdgeCxPlusCminErrorMessage");
                            parametersList.Add(edgeXp.ToString());
                            parametersList.Add(LocalizedText.ShortInchMeasurement);
                            parametersList.Add(cMinXForRows.ToString());
                            parametersList.Add(LocalizedText.ShortInchMeasurement);
                            cMUWallBusinessObject.ErrorsParametersList["EdgeCxPlusCminErrorMessage"] = parametersList;
                            parametersList = [];
                        }

                        // Validate edge CxM against the X edge minimum
                        if (isEdgeXmValid && !isEdgeXmInfinity && edgeXm < cMinXForRows)
                        {
                            cMUWallBusinessObject.CanContinueCalculations = false;
                            cMUWallBusinessObject.Errors.Add(string.Format(LocalizedText.EdgeCxMinusCminErrorMessage, edgeXm, LocalizedText.ShortInchMeasurement, cMinXForRows, LocalizedText.ShortInchMeasurement));
                            cMUWallBusinessObject.Errorskeys.Add("EdgeCxMinusCminErrorMessage");
                            parametersList.Add(edgeXm.ToString());
                            parametersList.Add(LocalizedText.ShortInchMeasurement);
                            parametersList.Add(cMinXForRows.ToString());
                            parametersList.Add(LocalizedText.ShortInchMeasurement);
                            cMUWallBusinessObject.ErrorsParametersList["EdgeCxMinusCminErrorMessage"] = parametersList;
                            parametersList = [];
                        }

                        // Validate edge CyM against the Y edge minimum
                        if (isEdgeYmValid && !isEdgeYmInfinity && edgeYm < cMinX)
                        {
                            cMUWallBusinessObject.CanContinueCalculations = false;
                            cMUWallBusinessObject.Errors.Add(string.Format(LocalizedText.EdgeCyMinusCminErrorMessage, edgeYm, LocalizedText.ShortInchMeasurement, cMinX, LocalizedText.ShortInchMeasurement));
                            cMUWallBusinessObject.Errorskeys.Add("EdgeCyMinusCminErrorMessage");
                            parametersList.Add(edgeYm.ToString());
                            parametersList.Add(LocalizedText.ShortInchMeasurement);
                            parametersList.Add(cMinX.ToString());
                            parametersList.Add(LocalizedText.ShortInchMeasurement);
                            cMUWallBusinessObject.ErrorsParametersList["EdgeCyMinusCminErrorMessage"] = parametersList;
                            parametersList = [];
                        }

                        // Validate edge CyP against the Y edge minimum
                        if (isEdgeYpValid && !isEdgeYpInfinity && edgeYp < cMinX)
                        {
                            cMUWallBusinessObject.CanContinueCalculations = false;
                            cMUWallBusinessObject.Errors.Add(string.Format(LocalizedText.EdgeCyPlusCminErrorMessage, edgeYp, LocalizedText.ShortInchMeasurement, cMinX, LocalizedText.ShortInchMeasurement));
                            cMUWallBusinessObject.Errorskeys.Add("EdgeCyPlusCminErrorMessage");
                            parametersList.Add(edgeYp.ToString());
                            parametersList.Add(LocalizedText.ShortInchMeasurement);
                            parametersList.Add(cMinX.ToString());
                            parametersList.Add(LocalizedText.ShortInchMeasurement);
                            cMUWallBusinessObject.ErrorsParametersList["EdgeCyPlusCminErrorMessage"] = parametersList;
                            parametersList = [];
                        }
                    }

                    // These temperature validators are used only to clear CanContinueCalculations;
                    // their messages are not added to Errors here.
                    if (MasonryValidations.ValidateMasonryTemperature(cMUWallBusinessObject.ShortTerm, "ShortTermTemperatureErrorMessage").Result.Value != null)
                    {
                        cMUWallBusinessObject.CanContinueCalculations = false;
                    }

                    if (MasonryValidations.ValidateMasonryTemperature(cMUWallBusinessObject.LongTerm, "LongTermTemperatureErrorMessage").Result.Value != null)
                    {
                        cMUWallBusinessObject.CanContinueCalculations = false;
                    }

                    if (ValidateMasonryTempServiceRange(Convert.ToDouble(cMUWallBusinessObject.ShortTerm), cMUWallBusinessObject.SelectedTemperatureRange.LongTermValue, false).Result.Value != null)
                    {
                        cMUWallBusinessObject.CanContinueCalculations = false;
                    }

                    // Runs only when the insert size exists and has adhesive rows, and the first
                    // row supplies the limits. Failures go out through
                    // SendWarningsAndErrorMessages with key, parameters and text, rather than into
                    // Errors.
                    if (cMUWallBusinessObject.SelectedInsertSize?.InsertSizeAdditionalPropertiesForAdhesiveAnchors.Count > 0)
                    {
                        var validateShortTerm = ValidateShortTerm(cMUWallBusinessObject.ShortTerm, cMUWallBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0], "ShortTermLimitErrorMessage");
                        if (validateShortTerm.Result.Value != null)
                        {
                            cMUWallBusinessObject.CanContinueCalculations = false;
                            Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validateShortTerm.Result.Key, validateShortTerm.Result.Errorparamters, validateShortTerm.Result.Value));
                        }
                        var validateLongTerm = ValidateLongTerm(cMUWallBusinessObject.LongTerm, cMUWallBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0], "LongTermLimitErrorMessage");
                        if (validateLongTerm.Result.Value != null)
                        {
                            cMUWallBusinessObject.CanContinueCalculations = false;
                            Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validateLongTerm.Result.Key, validateLongTerm.Result.Errorparamters, validateLongTerm.Result.Value));
                        }
                    }

                    // Eccentricities are formatted with the invariant culture so the decimal point
                    // matches the pattern. These patterns allow up to 4 decimals in both units. A
                    // very small value such as 0.00001 formats as "1E-05" and fails the pattern.
                    string ecc = cMUWallBusinessObject.EccentricityX.ToString(CultureInfo.InvariantCulture);
                    string fecc = cMUWallBusinessObject.EccentricityY.ToString(CultureInfo.InvariantCulture);
                    Regex regex = Shared.Globals.Default.ToCurrentDesignUnit == 1 ? new Regex(@"^-?\d{1,2}(\.\d{1,4})?$") : new Regex(@"^-?\d{1,4}(\.\d{1,4})?$");

                    if (!regex.IsMatch(ecc))
                    {
                        cMUWallBusinessObject.CanContinueCalculations = false;
                        cMUWallBusinessObject.Errors.Add(LocalizedText.MasonryEccentricityXErrorMessage);
                        cMUWallBusinessObject.Errorskeys.Add("MasonryEccentricityXErrorMessage");
                    }
                    if (!regex.IsMatch(fecc))
                    {
                        cMUWallBusinessObject.CanContinueCalculations = false;
                        cMUWallBusinessObject.Errors.Add(string.Format(LocalizedText.MasonryEccentricityYErrorMessage));
                        cMUWallBusinessObject.Errorskeys.Add("MasonryEccentricityYErrorMessage");
                    }

                    // The range check also adds the FixtureThickness tag, but its message is not
                    // added to Errors here.
                    if (cMUWallBusinessObject.SelectedFixtureType?.Value == (int)FixtureTypes.Plate && ValidateMasonryFixtureThicknessRange(cMUWallBusinessObject.FixtureThickness).Result.Value != null)
                    {
                        cMUWallBusinessObject.CanContinueCalculations = false;
                    }

                    // The global IsPlateExtendsConcrete flag decides this failure on its own;
                    // nothing in this method computes it.
                    if (cMUWallBusinessObject.SelectedFixtureType?.Value == (int)FixtureTypes.Plate && Shared.Globals.Default.IsPlateExtendsConcrete)
                    {
                        cMUWallBusinessObject.CanContinueCalculations = false;
                        cMUWallBusinessObject.Errors.Add(LocalizedText.FixtureExtendsToWallErrorMessage);
                        cMUWallBusinessObject.Errorskeys.Add("FixtureExtendsToWallErrorMessage");
                    }
                    // ValidateNoLoadsInfo reports a failure through Value only, leaving
                    // ErrorMessages empty, which is why Value is what is tested.
                    if (ValidateNoLoadsInfo(cMUWallBusinessObject).Result.Value != null)
                    {
                        cMUWallBusinessObject.CanContinueCalculations = false;
                        cMUWallBusinessObject.Errors.Add(LocalizedText.NoLoadsEnteredErrorMessage);
                        cMUWallBusinessObject.Errorskeys.Add("NoLoadsEnteredErrorMessage");
                    }
                    if (cMUWallBusinessObject.SelectedFixtureType?.Value != (int)FixtureTypes.Ledger)
                    {
                        // The moment checks apply to every fixture type except ledgers, and any
                        // failed moment clears CanContinueCalculations. isForceValid is raised
                        // only when the other moments are also zero, and only then are the
                        // no-anchor-force message and IsNoAnchorForce set.
                        var momentXValidation = RectangularSlabValidations.ValidateMomentX(cMUWallBusinessObject.LoadMx);
                        if (momentXValidation.Result.Value != null)
                        {
                            cMUWallBusinessObject.CanContinueCalculations = false;
                        }

                        // Example: an invalid Mx with Mz 0 adds the X message. An invalid Mx with
                        // Mz 5 clears CanContinueCalculations but adds no message.
                        if (momentXValidation.Result.Value != null && cMUWallBusinessObject.LoadMz == 0)
                        {
                            isForceValid = true;
                            cMUWallBusinessObject.Errors.Add(LocalizedText.ForceResErrorMessageNoBPMomentsX);
                            cMUWallBusinessObject.Errorskeys.Add("ForceResErrorMessageNoBPMomentsX");
                            parametersList.Add("0");
                            cMUWallBusinessObject.ErrorsParametersList["ForceResErrorMessageNoBPMomentsX"] = parametersList;
                        }
                        var momentYValidation = RectangularSlabValidations.ValidateMomentY(cMUWallBusinessObject.LoadMy);
                        if (momentYValidation.Result.Value != null)
                        {
                            cMUWallBusinessObject.CanContinueCalculations = false;
                        }

                        // The Y message needs both Mx and Mz to be zero.
                        if (momentYValidation.Result.Value != null && (cMUWallBusinessObject.LoadMx == 0 && cMUWallBusinessObject.LoadMz == 0))
                        {
                            isForceValid = true;
                            cMUWallBusinessObject.Errors.Add(LocalizedText.ForceResErrorMessageNoBPMomentsY);
                            cMUWallBusinessObject.Errorskeys.Add("ForceResErrorMessageNoBPMomentsY");
                            parametersList.Add("0");
                            cMUWallBusinessObject.ErrorsParametersList["ForceResErrorMessageNoBPMomentsY"] = parametersList;
                        }

                        if (RectangularSlabValidations.ValidateMomentZ(cMUWallBusinessObject.LoadMz).Result.Value != null)
                        {
                            cMUWallBusinessObject.CanContinueCalculations = false;
                        }

                        if ((momentXValidation.Result.Value != null || momentYValidation.Result.Value != null) && isForceValid)
                        {
                            cMUWallBusinessObject.Errors.Add(LocalizedText.AnchorForceError);
                            cMUWallBusinessObject.Errorskeys.Add("AnchorForceError");
                            Shared.Globals.Default.IsNoAnchorForce = true;
                        }
                        else
                        {
                            Shared.Globals.Default.IsNoAnchorForce = false;
                        }

                        // A load case with only a negative Fz, where every other component is
                        // exactly zero, is reported with the combined force message.
                        if (cMUWallBusinessObject.LoadFx == 0 && cMUWallBusinessObject.LoadFy == 0 && cMUWallBusinessObject.LoadFz < 0 && cMUWallBusinessObject.LoadMx == 0 && cMUWallBusinessObject.LoadMy == 0 && cMUWallBusinessObject.LoadMz == 0)
                        {
                            cMUWallBusinessObject.CanContinueCalculations = false;
                            cMUWallBusinessObject.Errors.Add(LocalizedText.ForceResErrorMessage);
                            cMUWallBusinessObject.Errorskeys.Add("ForceResErrorMessage");
                        }
                    }
                    // Empty-field checks for the four edge strings, skipped for ledgers. Their
                    // messages are not added to Errors here.
                    if (cMUWallBusinessObject.SelectedFixtureType.Value != (int)FixtureTypes.Ledger)
                    {
                        if (MasonryValidations.ValidateEdgeCxMinusEmptyCheck(cMUWallBusinessObject.FixtureEdgeXM).Result.Value != null)
                        {
                            cMUWallBusinessObject.CanContinueCalculations = false;
                        }
                        if (MasonryValidations.ValidateEdgeCxPlusEmptyCheck(cMUWallBusinessObject.FixtureEdgeXP).Result.Value != null)
                        {
                            cMUWallBusinessObject.CanContinueCalculations = false;
                        }
                        if (MasonryValidations.ValidateEdgeCyMinusEmptyCheck(cMUWallBusinessObject.FixtureEdgeYM).Result.Value != null)
                        {
                            cMUWallBusinessObject.CanContinueCalculations = false;
                        }
                        if (MasonryValidations.ValidateEdgeCyPlusEmptyCheck(cMUWallBusinessObject.FixtureEdgeYP).Result.Value != null)
                        {
                            cMUWallBusinessObject.CanContinueCalculations = false;
                        }
                    }
                    var isFixtrueOK = true;
                    var isAnchorFree = true;
                    List<Point3D> pointsWorldCoord = [];
                    // Projects the global anchor points into the fixture plane with the same
                    // mapping as IsAnchorOverlappingAttachment: Right to (X,Z), Top to (X,Y), Left
                    // to (Y,Z). With no hole data the source is null and Select throws, so the
                    // catch skips all remaining checks.
                    var anchorPointsList = (Shared.Globals.Default.PlateAndAnchorData?.holeData?.listAnchorPoints).Select(points => new PointXY
                    {
                        X = cMUWallBusinessObject.SelectedFixtureLocation.Value == (int)FixtureLocation.Right || cMUWallBusinessObject.SelectedFixtureLocation.Value == (int)FixtureLocation.Top ?
                        points.X : points.Y,
                        Y = cMUWallBusinessObject.SelectedFixtureLocation.Value == (int)FixtureLocation.Right || cMUWallBusinessObject.SelectedFixtureLocation.Value == (int)FixtureLocation.Left ?
                        points.Z : points.Y,
                    }).ToList();

                    // The plate-containment checks run only for the MasonryCMUWall preset with a
                    // plate fixture, at least one anchor and at least two plate coordinates.
                    if (cMUWallBusinessObject.SelectedDesignPreset == DesignPresets.MasonryCMUWall && cMUWallBusinessObject.SelectedFixtureType.Value == (int)FixtureTypes.Plate && Shared.Globals.Default.PlateAndAnchorData?.holeData?.listAnchorPoints.Count > 0
                    && Shared.Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes != null && Shared.Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes.Count > 1)
                    {
                        pointsWorldCoord = [];
                        // Duplicates are dropped by the two in-plane coordinates, so plate
                        // vertices that differ only on the out-of-plane axis collapse to one.
                        switch (cMUWallBusinessObject.SelectedFixtureLocation.Value)
                        {
                            case (int)FixtureLocation.Right:
                                pointsWorldCoord = MoreEnumerable.DistinctBy(Shared.Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes, p => new { p.X, p.Z }).ToList();
                                break;
                            case (int)FixtureLocation.Top:
                                pointsWorldCoord = MoreEnumerable.DistinctBy(Shared.Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes, p => new { p.X, p.Y }).ToList();
                                break;
                            case (int)FixtureLocation.Left:
                                pointsWorldCoord = MoreEnumerable.DistinctBy(Shared.Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes, p => new { p.Y, p.Z }).ToList();
                                break;
                        }
                        // Close the contour by repeating the first point
                        pointsWorldCoord.Add(pointsWorldCoord[0]);

                        // The diameter comes from the insert's nominal diameter, then the selected
                        // mechanical row's anchor diameter, and finally 0.
                        double anchorDiameter = cMUWallBusinessObject.SelectedInsertSize?.NominalDiameter ?? cMUWallBusinessObject.SelectedAnchorSize?.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors?.AnchorDiameter ?? 0;
                        // Stops at the first anchor that is not fully inside the plate.
                        for (int anchorCount = 0; anchorCount < anchorPointsList?.Count; anchorCount++)
                        {
                            if (!IsAnchorInsideBasePlate(anchorPointsList[anchorCount], cMUWallBusinessObject.SelectedFixtureLocation.Value, Shared.Globals.Default.BasePlateMesh, anchorDiameter, Plane.XY, cMUWallBusinessObject.FixtureThickness, cMUWallBusinessObject.SelectedMasonryUnitSize.Width, cMUWallBusinessObject.SelectedFixtureType.Value))
                            {
                                isFixtrueOK = false;
                                break;
                            }
                        }
                        if (!isFixtrueOK)
                        {
                            cMUWallBusinessObject.CanContinueCalculations = false;
                            cMUWallBusinessObject.Errors.Add(LocalizedText.AnchorOnFixrureOrWallErrorMessage);
                            cMUWallBusinessObject.Errorskeys.Add("AnchorOnFixrureOrWallErrorMessage");
                        }

                        // Check whether anchors are too close to the fixture edge
                        if (isFixtrueOK)
                        {
                            // The edge-proximity test runs only when every anchor is inside the
                            // plate and the fixture thickness is positive.
                            if (cMUWallBusinessObject.FixtureThickness > 0)
                            {
                                for (int anchorCount = 0; anchorCount < anchorPointsList?.Count; anchorCount++)
                                {
                                    if (Shared.Utilities.CheckAnchorsCloseToFixure(
                                            anchorPointsList[anchorCount],
                                            anchorDiameter,
                                            Plane.XY,
                                            conFactor,
                                            cMUWallBusinessObject.SelectedFixtureType.Value,
                                            cMUWallBusinessObject.SelectedFixtureLocation.Value,
                                            cMUWallBusinessObject.FixtureThickness,
                                            cMUWallBusinessObject.SelectedAnchor.AnchorFamilyID,
                                            cMUWallBusinessObject.SelectedMasonryUnitSize.Width))
                                    {
                                        isAnchorFree = false;
                                        break;
                                    }
                                }
                            }

                            if (!isAnchorFree)
                            {
                                cMUWallBusinessObject.CanContinueCalculations = false;

                                // Find the minimum distance from any anchor to the fixture boundary (display units: inches or mm)
                                double minEmbedmentLimit = double.MaxValue;
                                // Runs only when some anchor is too close. The smallest
                                // anchor-to-boundary distance is reported, against a required
                                // clearance of 1.2 times the diameter, both rounded to three
                                // decimals. Example: diameter 0.5 gives 0.6, so distances of 0.45
                                // and 0.9 report 0.45 against 0.6.
                                for (int anchorCount = 0; anchorCount < anchorPointsList?.Count; anchorCount++)
                                {
                                    var fixtureDist = Shared.Utilities.GetAnchorToFixtureBoundaryDistance(
                                        anchorPointsList[anchorCount],
                                        cMUWallBusinessObject.SelectedFixtureLocation.Value,
                                        cMUWallBusinessObject.SelectedMasonryUnitSize.Width);
                                    if (fixtureDist < minEmbedmentLimit)
                                    {
                                        minEmbedmentLimit = fixtureDist;
                                    }
                                }

                                // Round both values to three decimals for display
                                minEmbedmentLimit = Math.Round(minEmbedmentLimit, 3);
                                double requiredClearance = Math.Round(1.2 * anchorDiameter, 3);

                                cMUWallBusinessObject.Errorskeys.Add("AnchorTooCloseToFixtureEdgeErrorMessage");
                                cMUWallBusinessObject.Errors.Add(string.Format(
                                    LocalizedText.AnchorTooCloseToFixtureEdgeErrorMessage,
                                    minEmbedmentLimit, LocalizedText.ShortInchMeasurement, requiredClearance, LocalizedText.ShortInchMeasurement));
                                parametersList.Add(minEmbedmentLimit.ToString());
                                parametersList.Add(LocalizedText.ShortInchMeasurement);
                                parametersList.Add(requiredClearance.ToString());
                                parametersList.Add(LocalizedText.ShortInchMeasurement);

                                cMUWallBusinessObject.ErrorsParametersList["AnchorTooCloseToFixtureEdgeErrorMessage"] = parametersList;
                                parametersList = [];
                            }
                        }
                    }


                    // Head-joint checks apply only to grouted units (MasonryForm.Grount) with a
                    // None or Plate fixture and at least one anchor. Any distance returned by
                    // ValidateAnchorToHeadJointDistance counts as a violation.
                    if (cMUWallBusinessObject.SelectedDesignPreset == DesignPresets.MasonryCMUWall)
                    {
                        if (cMUWallBusinessObject.SelectedFixtureType.Value == (int)FixtureTypes.None || cMUWallBusinessObject.SelectedFixtureType.Value == (int)FixtureTypes.Plate)
                        {
                            if (Shared.Globals.Default.PlateAndAnchorData?.holeData?.listAnchorPoints.Count > 0)
                            {
                                if (cMUWallBusinessObject.SelectedMasonryUnitForm.Value == (int)MasonryForm.Grount)
                                {
                                    // This variable holds the nominal embedment, which is passed
                                    // as the hNom argument; the unit height goes in as
                                    // blockHeight.
                                    double blockHeightForHeadJointCheck = cMUWallBusinessObject.SelectedHnom?.Value ?? 0;
                                    double masonryUnitHeight = cMUWallBusinessObject.SelectedMasonryUnitSize.Height;
                                    // The required distance is built from the anchor group and the
                                    // mechanical row's EdgeMinGRHJ, and it is already in display
                                    // units.
                                    double minimumHeadJointDistance = GetMinimumAnchorToHeadJointDistance(
                                        cMUWallBusinessObject.SelectedAnchor.AnchorGroupId,
                                        cMUWallBusinessObject.SelectedAnchorSize?.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors?.EdgeMinGRHJ);
                                    double minimumHeadJointDistanceDisplay = 0;

                                    if (cMUWallBusinessObject.SelectedFixtureType.Value == (int)FixtureTypes.None)
                                    {
                                        // With no fixture, only a single anchor is checked.
                                        if (anchorPointsList.Count == 1 && cMUWallBusinessObject.JointCoordinates != null && cMUWallBusinessObject.JointCoordinates.Count > 0)
                                        {
                                            List<double> headJointDistances = [];
                                            headJointDistances.AddRange(ValidateAnchorToHeadJointDistance(
                                                anchorPointsList[0],
                                                cMUWallBusinessObject.JointCoordinates,
                                                cMUWallBusinessObject.SelectedFixtureLocation.Value,
                                                minimumHeadJointDistance,
                                                blockHeightForHeadJointCheck,
                                                masonryUnitHeight));

                                            if (headJointDistances.Count > 0)
                                            {
                                                // Display rounding uses three decimals in inches and
                                                // whole millimeters in metric. Example: distances
                                                // 1.2504 and 1.8 report 1.25 against a minimum of 2.
                                                double minimumHeadJointDistanceFoundDisplay = conFactor == 1
                                                    ? Math.Round(headJointDistances.Min(), 3)
                                                    : Math.Round(headJointDistances.Min(), 0);
                                                minimumHeadJointDistanceDisplay = conFactor == 1
                                                    ? Math.Round(minimumHeadJointDistance, 3)
                                                    : Math.Round(minimumHeadJointDistance, 0);

                                                cMUWallBusinessObject.CanContinueCalculations = false;
                                                cMUWallBusinessObject.Errors.Add(string.Format(
                                                    LocalizedText.AnchorToHeadJointDistanceErrorMessage,
                                                    Math.Round(minimumHeadJointDistanceFoundDisplay, 3),
                                                    minimumHeadJointDistanceDisplay));
                                                cMUWallBusinessObject.Errorskeys.Add("AnchorToHeadJointDistanceErrorMessage");
                                            }
                                        }
                                    }
                                    else if (cMUWallBusinessObject.SelectedFixtureType.Value == (int)FixtureTypes.Plate &&
                                             anchorPointsList.Count > 0 &&
                                             cMUWallBusinessObject.JointCoordinates != null &&
                                             cMUWallBusinessObject.JointCoordinates.Count > 0)
                                    {
                                        // Every projected anchor contributes, and the smallest
                                        // distance found is reported.
                                        List<double> headJointDistances = [];
                                        foreach (var anchorPoint in anchorPointsList)
                                        {
                                            headJointDistances.AddRange(ValidateAnchorToHeadJointDistance(
                                                anchorPoint,
                                                cMUWallBusinessObject.JointCoordinates,
                                                cMUWallBusinessObject.SelectedFixtureLocation.Value,
                                                minimumHeadJointDistance,
                                                blockHeightForHeadJointCheck,
                                                masonryUnitHeight));
                                        }

                                        if (headJointDistances.Count > 0)
                                        {
                                            double minimumHeadJointDistanceFoundDisplay = conFactor == 1
                                                ? Math.Round(headJointDistances.Min(), 3)
                                                : Math.Round(headJointDistances.Min(), 0);
                                            minimumHeadJointDistanceDisplay = conFactor == 1
                                                ? Math.Round(minimumHeadJointDistance, 3)
                                                : Math.Round(minimumHeadJointDistance, 0);

                                            cMUWallBusinessObject.CanContinueCalculations = false;
                                            cMUWallBusinessObject.Errors.Add(string.Format(
                                                LocalizedText.AnchorToHeadJointDistanceErrorMessage,
                                                minimumHeadJointDistanceFoundDisplay,
                                                minimumHeadJointDistanceDisplay));
                                            cMUWallBusinessObject.Errorskeys.Add("AnchorToHeadJointDistanceErrorMessage");
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (cMUWallBusinessObject.SelectedDesignPreset == DesignPresets.MasonryCMUWall)
                    {
                        if (cMUWallBusinessObject.PlateAndAnchorData?.plateData.listPlateCoordiantes != null)
                        {
                            // Only validate if the plate data contains any coordinates.
                            if (cMUWallBusinessObject.PlateAndAnchorData?.plateData.listPlateCoordiantes.Count > 0)
                            {
                                if (cMUWallBusinessObject.SelectedFixtureType.Value > 0)
                                {
                                    if (cMUWallBusinessObject.SelectedFixtureType.Value == (int)FixtureTypes.Plate)
                                    {
                                        // The slot direction is taken from the first anchor.
                                        if (cMUWallBusinessObject.PlateAndAnchorData.holeData.listAnchorPoints.Count > 0)
                                        {
                                            // The flag is true unless m_bIsSlottAlongX is set.
                                            // When it is set, any non-zero Fy or Mz blocks the
                                            // calculation with its own message.
                                            bool isAnchorSlotInAlongXAxis = true;
                                            if (cMUWallBusinessObject.PlateAndAnchorData.holeData.listAnchorPoints[0].m_bIsSlottAlongX)
                                            {
                                                isAnchorSlotInAlongXAxis = false;
                                            }

                                            // Shear load perpendicular to anchor slot direction is not allowed.
                                            if (cMUWallBusinessObject.LoadFy != 0 && !isAnchorSlotInAlongXAxis)
                                            {
                                                cMUWallBusinessObject.CanContinueCalculations = false;
                                                cMUWallBusinessObject.Errors.Add(LocalizedText.PerpendicularShearForceErrorMessage);
                                                cMUWallBusinessObject.Errorskeys.Add("PerpendicularShearForceErrorMessage");
                                            }

                                            // Torsion is not allowed with this slot direction.
                                            if (cMUWallBusinessObject.LoadMz != 0 && !isAnchorSlotInAlongXAxis)
                                            {
                                                cMUWallBusinessObject.CanContinueCalculations = false;
                                                cMUWallBusinessObject.Errors.Add(LocalizedText.TorsionLoadingErrorMessage);
                                                cMUWallBusinessObject.Errorskeys.Add("TorsionLoadingErrorMessage");
                                            }
                                        }
                                    }
                                }
                            }

                        }
                    }
                    // Applies to a single plate anchor in the MasonryCMUWall preset. A non-zero Fy
                    // requires the projected X to equal LocationX, and a non-zero Fx requires the
                    // projected Y to equal LocationY.
                    if (cMUWallBusinessObject.PlateAndAnchorData?.holeData.listAnchorPoints.Count == 1 && cMUWallBusinessObject.SelectedDesignPreset == DesignPresets.MasonryCMUWall && cMUWallBusinessObject.SelectedFixtureType.Value == (int)FixtureTypes.Plate)
                    {
                        // The X and Y positions are rounded to six decimals before
                        // comparison with the typed location. With a single anchor, shear must
                        // pass through the anchor's position.
                        double anchorPointsX = Math.Round(cMUWallBusinessObject.PlateAndAnchorData.holeData.listAnchorPoints[0].X, 6);
                        double anchorPointsY = Math.Round(cMUWallBusinessObject.PlateAndAnchorData.holeData.listAnchorPoints[0].Y, 6);
                        switch (cMUWallBusinessObject.SelectedFixtureLocation.Value)
                        {
                            case (int)FixtureLocation.Right:
                                anchorPointsX = Math.Round(cMUWallBusinessObject.PlateAndAnchorData.holeData.listAnchorPoints[0].X, 6);
                                anchorPointsY = Math.Round(cMUWallBusinessObject.PlateAndAnchorData.holeData.listAnchorPoints[0].Z, 6);
                                break;
                            case (int)FixtureLocation.Top:
                                anchorPointsX = Math.Round(cMUWallBusinessObject.PlateAndAnchorData.holeData.listAnchorPoints[0].X, 6);
                                anchorPointsY = Math.Round(cMUWallBusinessObject.PlateAndAnchorData.holeData.listAnchorPoints[0].Y, 6);
                                break;
                            case (int)FixtureLocation.Left:
                                anchorPointsX = Math.Round(cMUWallBusinessObject.PlateAndAnchorData.holeData.listAnchorPoints[0].Y, 6);
                                anchorPointsY = Math.Round(cMUWallBusinessObject.PlateAndAnchorData.holeData.listAnchorPoints[0].Z, 6);
                                break;
                        }

                        // The comparison is exact after rounding. Example: an X of 3.0000001
                        // rounds to 3 and matches a LocationX of 3, while 3.01 with Fy 2 fails.
                        if (anchorPointsX != cMUWallBusinessObject.LocationX && cMUWallBusinessObject.LoadFy != 0)
                        {
                            cMUWallBusinessObject.CanContinueCalculations = false;
                            cMUWallBusinessObject.Errors.Add(LocalizedText.AppliedShearLoadEccentricityXAxisErrorMessage);
                            cMUWallBusinessObject.Errorskeys.Add("AppliedShearLoadEccentricityXAxisErrorMessage");
                        }
                        if (anchorPointsY != cMUWallBusinessObject.LocationY && cMUWallBusinessObject.LoadFx != 0)
                        {
                            cMUWallBusinessObject.CanContinueCalculations = false;
                            cMUWallBusinessObject.Errors.Add(LocalizedText.AppliedShearLoadEccentricityYAxisErrorMessage);
                            cMUWallBusinessObject.Errorskeys.Add("AppliedShearLoadEccentricityYAxisErrorMessage");
                        }
                    }

                    // The attachment checks run for plates with an attachment other than "None".
                    // The two can fail independently and add separate messages.
                    if (cMUWallBusinessObject.SelectedAttachmentType.EngName != "None" && cMUWallBusinessObject.SelectedFixtureType.Value == (int)FixtureTypes.Plate)
                    {
                        if (!ValidateProfileToPlate())
                        {
                            cMUWallBusinessObject.CanContinueCalculations = false;
                            cMUWallBusinessObject.Errors.Add(LocalizedText.ProfileToAttachment3DComponentsErrorMessage);
                            cMUWallBusinessObject.Errorskeys.Add("ProfileToAttachment3DComponentsErrorMessage");
                        }

                        if (!ValidateAnchorToAttachment(Shared.Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints, cMUWallBusinessObject))
                        {
                            cMUWallBusinessObject.CanContinueCalculations = false;
                            cMUWallBusinessObject.Errors.Add(LocalizedText.AnchorToAttachment3DComponentsErrorMessage);
                            cMUWallBusinessObject.Errorskeys.Add("AnchorToAttachment3DComponentsErrorMessage");
                        }
                    }

                    // Ledger overlap is checked only when the global ledger mesh exists, so
                    // ValidateAnchorToLedger's false result for a null mesh never arises from this
                    // call.
                    if (cMUWallBusinessObject.SelectedFixtureType.Value == (int)FixtureTypes.Ledger && Shared.Globals.Default.LedgerMesh != null && !ValidateAnchorToLedger(Shared.Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints, Shared.Globals.Default.LedgerMesh, cMUWallBusinessObject))
                    {
                        cMUWallBusinessObject.CanContinueCalculations = false;
                        cMUWallBusinessObject.Errors.Add(LocalizedText.AnchorToLedger3DComponentsErrorMessage);
                        cMUWallBusinessObject.Errorskeys.Add("AnchorToLedger3DComponentsErrorMessage");
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("Error in DoMasonryPreCalculationChecks()", LogType.Error, ex);
            }
        }

        /// <summary>
        /// Fails only at the Right fixture location, read from the MasonryCMUWall singleton, and
        /// only when the wall width is below hmin. The message and its single parameter carry hmin.
        /// Example: hmin 6 with width 5.625 fails at Right, while the same values pass at Top.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateWallThickness(double hmin, double hwall)
        {
            return Task.Factory.StartNew(() =>
            {
                RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
                randomErrorMessage.Key = "WallThicknessErrorMessage";

                if (hwall < hmin && MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedFixtureLocation.Value == (int)FixtureLocation.Right)
                {
                    randomErrorMessage.ErrorMessages = [];
                    randomErrorMessage.Value = string.Format(LocalizedText.RodToMaterial3DComponentErrorMessage, hmin + " " + LocalizedText.InchMeasurement);
                    randomErrorMessage.Errorparamters.Add(hmin);
                    randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
                }
                else
                {
                    randomErrorMessage.ErrorMessages = null;
                }

                return randomErrorMessage;
            });
        }

        /// <summary>
        /// For non-ledger fixtures all six load components must be zero to fail; for ledgers
        /// LoadFxLedger and LoadFyLinear must both be zero. A null fixture type counts as
        /// non-ledger. A failure sets Value but leaves ErrorMessages as an empty list.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateNoLoadsInfo(CMUWallBusinessObject cMUWallBusinessObject)
        {
            return Task.Factory.StartNew<RandomErrorMessage>(() =>
            {
                RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
                randomErrorMessage.Key = "NoLoadsEnteredErrorMessage";
                if ((cMUWallBusinessObject.LoadFz == 0 && cMUWallBusinessObject.LoadFx == 0 && cMUWallBusinessObject.LoadFy == 0 && cMUWallBusinessObject.LoadMx == 0 && cMUWallBusinessObject.LoadMy == 0 && cMUWallBusinessObject.LoadMz == 0 && cMUWallBusinessObject.SelectedFixtureType?.Value != (int)FixtureTypes.Ledger)
                || (cMUWallBusinessObject.LoadFxLedger == 0 && cMUWallBusinessObject.LoadFyLinear == 0 && cMUWallBusinessObject.SelectedFixtureType?.Value == (int)FixtureTypes.Ledger))
                {
                    randomErrorMessage.ErrorMessages = [];
                    randomErrorMessage.Value = LocalizedText.NoLoadsEnteredErrorMessage;
                }
                else
                {
                    randomErrorMessage.ErrorMessages = null;
                }
                return randomErrorMessage;
            });
        }


        /// <summary>
        /// Fails when the nominal embedment is strictly below the minimum effective embedment.
        /// Example: hnom 2 with hefmin 2.5 fails with (2, 2.5), and equal values pass.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateEmbedmentMinValue(double hnom, double hefmin)
        {
            return Task.Factory.StartNew(() =>
            {
                RandomErrorMessage randomErrorMessage = new();
                randomErrorMessage.Key = "ValidateEmbedmentMinValueErrorMessage";
                if (hnom < hefmin)
                {
                    randomErrorMessage.ErrorMessages = [];
                    randomErrorMessage.Value = string.Format(LocalizedText.ValidateEmbedmentMinValueErrorMessage, hnom, hefmin);
                    randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
                    randomErrorMessage.Errorparamters.Add(hnom);
                    randomErrorMessage.Errorparamters.Add(hefmin);
                }
                else
                {
                    randomErrorMessage.ErrorMessages = null;
                }
                return randomErrorMessage;
            });
        }
        /// <summary>
        /// Fails when the actual smallest spacing is strictly below the required one. Example: 3.5
        /// against 4 fails with the single parameter 3.5.
        /// </summary>
        public static Task<RandomErrorMessage> ValidateEdgeSminValue(double sminact, double smin)
        {
            return Task.Factory.StartNew(() =>
            {
                RandomErrorMessage randomErrorMessage = new();
                randomErrorMessage.Key = "SAminErrorMessage";
                if (sminact < smin)
                {
                    randomErrorMessage.ErrorMessages = [];
                    // The second format argument is null, which string.Format renders as an empty
                    // string.
                    randomErrorMessage.Value = string.Format(LocalizedText.SAminErrorMessage, sminact, null);
                    randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
                    randomErrorMessage.Errorparamters.Add(sminact);
                }
                else
                {
                    randomErrorMessage.ErrorMessages = null;
                }
                return randomErrorMessage;
            });
        }

        /// <summary>
        /// Tests whether every vertex of the anchor mesh built at the projected point lies strictly
        /// inside the base plate's coordinate range in the fixture plane: X and Z for Right, X and
        /// Y for Top, Y and Z for Left. It returns true without testing when the fixture is None,
        /// the plate mesh is null or the thickness is not positive. It also returns true after a
        /// logged exception.
        /// </summary>
        public static bool IsAnchorInsideBasePlate(
            PointXY anchorPoint,
            int selectedFixtureLocation,
            Mesh BPMesh,
            double Diameter,
            Plane RotateBasePlane,
            double BPThickness,
            double BlockW,
            int fixtureType)
        {
            // Without a fixture there is no plate, so this check is skipped
            if (fixtureType == (int)FixtureTypes.None)
            {
                return true;
            }

            // Default to true so that validation does not incorrectly mark as invalid if no valid geometry is checked
            bool locationAx = true;
            bool locationAy = true;
            bool locationAz = true;
            try
            {
                if (BPMesh != null)
                {
                    // Top uses these X and Y ranges as computed here, while Right and Left
                    // recompute them from X,Z or Y,Z inside the loop.
                    var bPMeshMinX = BPMesh.Vertices.Min(v => v.X);
                    var bPMeshMaxX = BPMesh.Vertices.Max(v => v.X);
                    var bPMeshMinY = BPMesh.Vertices.Min(v => v.Y);
                    var bPMeshMaxY = BPMesh.Vertices.Max(v => v.Y);

                    if (BPThickness > 0)
                    {
                        bool flag1, flag2, flag3;
                        int anchorCount;
                        // The anchor mesh is built around the projected point with half the
                        // diameter as its radius, using the given plane, location, plate thickness
                        // and unit width.
                        Mesh anchorMesh = Shared.Utilities.CreateMasonryAnchorMesh(
                            anchorPoint,
                            Diameter * 0.5,
                            RotateBasePlane,
                            selectedFixtureLocation,
                            BPThickness,
                            BlockW
                           );

                        if (anchorMesh.Vertices != null && anchorMesh.Vertices.Count() > 0)
                        {
                            for (anchorCount = 0; anchorCount < anchorMesh.Vertices.Count(); anchorCount++)
                            {
                                if (BPMesh.Vertices != null && BPMesh.Vertices.Count() > 0)
                                {
                                    switch (selectedFixtureLocation)
                                    {
                                        case (int)FixtureLocation.Right:
                                            bPMeshMinX = BPMesh.Vertices.Min(v => v.X);
                                            bPMeshMaxX = BPMesh.Vertices.Max(v => v.X);
                                            bPMeshMinY = BPMesh.Vertices.Min(v => v.Z);
                                            bPMeshMaxY = BPMesh.Vertices.Max(v => v.Z);
                                            // The bounds are strict, so a vertex exactly on the
                                            // plate edge counts as outside. Example: with plate X
                                            // 0..8, a vertex at X 8 makes the result false.
                                            flag1 = anchorMesh.Vertices[anchorCount].X < bPMeshMaxX && anchorMesh.Vertices[anchorCount].X > bPMeshMinX;
                                            flag2 = anchorMesh.Vertices[anchorCount].Z < bPMeshMaxY && anchorMesh.Vertices[anchorCount].Z > bPMeshMinY;
                                            locationAx = flag1;
                                            locationAz = flag2;
                                            break;

                                        case (int)FixtureLocation.Top:
                                            flag1 = anchorMesh.Vertices[anchorCount].X < bPMeshMaxX && anchorMesh.Vertices[anchorCount].X > bPMeshMinX;
                                            flag2 = anchorMesh.Vertices[anchorCount].Y < bPMeshMaxY && anchorMesh.Vertices[anchorCount].Y > bPMeshMinY;
                                            locationAx = flag1;
                                            locationAz = flag2;
                                            break;

                                        case (int)FixtureLocation.Left:
                                            bPMeshMinX = BPMesh.Vertices.Min(v => v.Y);
                                            bPMeshMaxX = BPMesh.Vertices.Max(v => v.Y);
                                            bPMeshMinY = BPMesh.Vertices.Min(v => v.Z);
                                            bPMeshMaxY = BPMesh.Vertices.Max(v => v.Z);
                                            flag1 = anchorMesh.Vertices[anchorCount].Y < bPMeshMaxX && anchorMesh.Vertices[anchorCount].Y > bPMeshMinX;
                                            flag3 = anchorMesh.Vertices[anchorCount].Z < bPMeshMaxY && anchorMesh.Vertices[anchorCount].Z > bPMeshMinY;
                                            locationAx = flag1;
                                            locationAz = flag3;
                                            break;
                                    }

                                    // The first vertex outside ends the method. A location other
                                    // than the three cases leaves both flags true, so every vertex
                                    // passes.
                                    if (!locationAx || !locationAz)
                                    {
                                        return false;
                                    }
                                }
                            }

                            // This is reached only when no vertex failed, so the flags are true
                            // and so is the result.
                            locationAy = anchorMesh.Vertices != null && anchorMesh.Vertices.Count() == 1 && fixtureType == (int)FixtureTypes.None ? true : locationAx && locationAz;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("Masonry : Error in IsAnchorInsideBasePlate()", LogType.Error, ex);
            }

            return locationAy;
        }

        // Collects the distances from an anchor to the head joints that lie within the tolerance.
        public static List<double> ValidateAnchorToHeadJointDistance(
            PointXY anchorPoint,
            IList<JointCoordinates> jointsList,
            int location,
            double tolerance = 2d,
            double hNom = 0,
            double blockHeight = 0)
        {
            // The list can hold several entries per joint and is empty when no joint is near.
            // Callers treat any entry as a violation and report the smallest.
            List<double> headJointDistancesList = [];

            // Embedment deeper than the block height (used for the top location)
            bool check = hNom > 0 && hNom > blockHeight;
            // A null or empty joint list returns the empty list before any filtering.
            if (jointsList == null || jointsList.Count == 0)
            {
                return headJointDistancesList;
            }

            // At Top, joints are narrowed to the highest MaxY level, or to the two highest levels
            // when the embedment exceeds the block height. Example: MaxY levels 8, 16 and 24 with
            // hNom 10 and block height 7.625 keep the 24 and 16 groups; with hNom 5 only the 24
            // group is kept.
            if (location == (int)FixtureLocation.Top)
            {
                if (check)
                {
                    jointsList = jointsList
                        .GroupBy(j => j.MaxY)
                        .OrderByDescending(g => g.Key)
                        .Take(2)
                        .SelectMany(g => g)
                        .ToList();
                }
                else
                {
                    var MaxCoord = jointsList.Max(j => j.MaxY);
                    jointsList = jointsList.Where(j => j.MaxY == MaxCoord).ToList();
                }
            }

            // For the left location only the two outermost joint groups along X are considered.
            if (location == (int)FixtureLocation.Left)
            {
                // Example: LowX levels 0, 16 and 32 keep the 32 and 16 groups.
                jointsList = jointsList
                        .GroupBy(j => j.LowX)
                        .OrderByDescending(g => g.Key)
                        .Take(2)
                        .SelectMany(g => g)
                        .ToList();
            }

            if (location != (int)FixtureLocation.Left)
            {
                foreach (JointCoordinates joint in jointsList)
                {
                    // Calculate unsigned distances
                    double distToitemX = Math.Abs(anchorPoint.X - joint.LowX);

                    // At Top, the anchor's second coordinate is compared with the joint's Z range;
                    // at other locations it is compared with the joint's Y range.
                    double distToItemRise = Math.Abs(anchorPoint.Y - (location == (int)FixtureLocation.Top ? joint.MinZ : joint.MinY));
                    double distToItemRun = Math.Abs(anchorPoint.Y - (location == (int)FixtureLocation.Top ? joint.MaxZ : joint.MaxY));

                    // Example at Right with tolerance 2: anchor (10, 5) against a joint with LowX
                    // 11 and Y range 0..8 gives a distance of 1 inside the range, so 1 is added.
                    // The end distances, 5 and 3, exceed 2 and add nothing.
                    bool inRangeX = distToitemX <= tolerance;
                    bool betweenJointZ = anchorPoint.Y >= (location == (int)FixtureLocation.Top ? joint.MinZ : joint.MinY) && anchorPoint.Y <= (location == (int)FixtureLocation.Top ? joint.MaxZ : joint.MaxY);
                    if (inRangeX && betweenJointZ)
                    {
                        // At Top with an embedment deeper than the block, the excess hNom -
                        // blockHeight is recorded instead of the horizontal distance. For example,
                        // 10 - 7.625 gives 2.375.
                        if (location == (int)FixtureLocation.Top && check)
                        {
                            headJointDistancesList.Add(hNom - blockHeight);
                        }
                        else
                        {
                            headJointDistancesList.Add(distToitemX);
                        }
                    }
                    // End distances are added on their own, so one joint can contribute up to
                    // three entries.
                    if (inRangeX && distToItemRise <= tolerance)
                    {
                        headJointDistancesList.Add(distToItemRise);
                    }
                    if (inRangeX && distToItemRun <= tolerance)
                    {
                        headJointDistancesList.Add(distToItemRun);
                    }
                }
            }

            else
            {
                // Blocks whose height range holds the anchor and whose length is shorter than the embedment
                foreach (var joint in jointsList)
                {
                    // Example: hNom 6 with BlockLength 3.875 adds 2.125, and a length of 6 or more
                    // adds nothing. The tolerance plays no part at this location.
                    if (anchorPoint.Y >= joint.MinY && anchorPoint.Y <= joint.MaxY)
                    {
                        if (joint.BlockLength < hNom)
                        {
                            headJointDistancesList.Add(hNom - joint.BlockLength);
                        }
                    }
                }
            }

            return headJointDistancesList;
        }



        #region getPermissibleEdge
        /**
         * Gets the minimum anchor to head joint distance in the currently selected display unit.
         *
         * @param anchorGroupId selected anchor group, where mechanical anchors use EdgeMinGRHJ.
         * @param edgeMinGR selected mechanical anchor EdgeMinGRHJ value in inches, if available.
         * @return minimum anchor to head joint distance in the current display unit.
         */
        public static double GetMinimumAnchorToHeadJointDistance(int anchorGroupId, double? edgeMinGR)
        {
            // Example: a mechanical anchor with EdgeMinGRHJ 1.5 returns 1.5 in inch mode and 38.1
            // in metric. An adhesive anchor, or a mechanical one without the value, uses 2, which
            // is 50.8 in metric.
            double lEdgeMinGR = anchorGroupId == (int)AnchorGroupId.MechanicalAnchor && edgeMinGR.HasValue
                ? edgeMinGR.Value
                : 2d;
            double lengthConversionFactorMultiplier = Shared.Globals.Default.ToCurrentDesignUnit == 1 ? 1 : 25.4;
            return lEdgeMinGR * lengthConversionFactorMultiplier;
        }

        /**
         * Determines whether the configured anchor embedment is above the allowed limit.
         * hnom&hlim measured in display units (inches or millimeters).
         *
         * @param hnom configured nominal embedment depth in display units.
         * @param hlim embedment limit in display units.
         * @param location selected masonry fixture location.
         * @param unitForm selected masonry unit form type.
         * @return validation tuple containing invalid flag and applicable limit.
         */
        public static (bool isInvalid, double hnomLim) IsMasonryAnchorEmbedmentInvalid(double hnom, double hlim, int location, int unitForm)
        {
            bool isInvalid = false;
            double hnomLim = 0;
            double lengthConversionFactorMultiplier = Shared.Globals.Default.ToCurrentDesignUnit == 1 ? 1 : 25.4;

            // At Left with grouted units, the hlim argument is replaced by a limit built from
            // fixed dimensions. In inches that is 7.625 - 0.625 - 0.75 = 6.25, so hnom 6.5 is
            // invalid and 6.25 is not. Metric scales each term by 25.4, giving 158.75.
            if (location == (int)FixtureLocation.Left && unitForm == (int)MasonryForm.Grount)
            {
                const double standardGroutedBlockHeight = 7.625;
                double heightConversionFactorMultiplier = 1;
                double fEdgeToHeadJoint = 0.625 * heightConversionFactorMultiplier * lengthConversionFactorMultiplier;
                double fMinDistanceAnchorToHeadJoint = 0.75 * heightConversionFactorMultiplier * lengthConversionFactorMultiplier;
                hlim = standardGroutedBlockHeight * lengthConversionFactorMultiplier - fEdgeToHeadJoint - fMinDistanceAnchorToHeadJoint;
                isInvalid = hnom > hlim;
                hnomLim = hlim;
            }

            // At Right, the caller's limit is used as it is; DoMasonryPreCalculationChecks passes
            // the unit width. At any other location or unit form the result is (false, 0).
            if (location == (int)FixtureLocation.Right)
            {
                isInvalid = hnom > hlim;
                hnomLim = hlim;
            }

            return (isInvalid, hnomLim);
        }

        #endregion
        #endregion
    }
}
