/*
 * Computes the development length of a post-installed reinforcing bar for the special structural
 * wall case and publishes the result. A lazily created shared instance holds a working business
 * object and a comparison copy, and IsDirty checks one against the other.
 * CalculateSpecialStructuralWall reads the working object's inputs and gets modification factors
 * and a tension development length from the shared calculation helpers. It then runs the
 * post-validations and fills a PIRResultMessage, which is stored on the business object and,
 * unless a project is being printed, also sent over the messenger. The CanCalculate flag on the
 * business object is cleared while a run is in progress and set again when it succeeds or fails.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.Validations;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.SpecialStructuralWalls;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall
{
    /// <summary>
    /// Only Instance attaches the two business objects; an object built with the public constructor
    /// has both fields null until something assigns them.
    /// </summary>
    public class SpecialStructuralWall
    {
        /// <summary>
        /// Working business object holding the current inputs; the calculation reads every value
        /// from it and writes PirResultMessage and CanCalculate back to it.
        /// </summary>
        public SpecialStructuralWallBusinessObject _specialStructuralWallBusinessObject;
        /// <summary>
        /// Comparison copy passed to IsDirty alongside the working object.
        /// </summary>
        public SpecialStructuralWallBusinessObject _specialStructuralWallBusinessObjectCopy;
        /// <summary>
        /// Guards creation of the shared instance so that concurrent first reads build it only
        /// once.
        /// </summary>
        private static readonly object _lockObject = new object();
        private static SpecialStructuralWall _specialStructuralWall = null;
        private IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        public SpecialStructuralWall()
        {
        }
        /// <summary>
        /// Double-checked lazy creation: the unlocked null test avoids taking the lock on every
        /// read, and the second test inside the lock stops two threads that both saw null from each
        /// building an instance. The working object and the copy come from two separate service
        /// locator calls.
        /// </summary>
        public static SpecialStructuralWall Instance
        {
            get
            {
                if (_specialStructuralWall == null)
                {
                    lock (_lockObject)
                    {
                        if (_specialStructuralWall == null)
                        {
                            _specialStructuralWall = ServiceLocator.GetRequiredService<SpecialStructuralWall>();
                            _specialStructuralWall._specialStructuralWallBusinessObject = ServiceLocator.GetRequiredService<SpecialStructuralWallBusinessObject>();
                            _specialStructuralWall._specialStructuralWallBusinessObjectCopy = ServiceLocator.GetRequiredService<SpecialStructuralWallBusinessObject>();
                        }
                    }
                }
                return _specialStructuralWall;
            }
            // The assigned value is ignored; any assignment, even a non-null one, clears the
            // shared instance so that the next get builds a new one with newly resolved business
            // objects.
            set
            {
                _specialStructuralWall = null;
            }
        }
        public bool IsDirty()
        {
            // Passes the working object first and the copy second to the shared dirty check, so
            // the answer depends entirely on how that utility compares the two.
            return Shared.Utilities.IsBusinessObjectDirty(_specialStructuralWallBusinessObject, _specialStructuralWallBusinessObjectCopy);
        }
        /// <summary>
        /// Runs one full calculation from the current inputs. The selected size, anchor, drill bit
        /// type, location factor and other Selected properties must be set; a null among them ends
        /// up in the outer catch, which flags and sends the partly filled message.
        /// </summary>
        public void CalculateSpecialStructuralWall()
        {
            // This assignment sits outside the try, so a null business object throws straight out
            // of the method, with no failure message, no log entry and no completion signal.
            _specialStructuralWallBusinessObject.CanCalculate = false;
            PIRResultMessage pirResultMessage = new PIRResultMessage();
            try
            {
                _specialStructuralWallBusinessObject.CanCalculate = false;
                double _psiS;
                double _psiE;
                double _alpha;
                double Ld = 0;
                double varC = 0;
                double shortestDistToEdge = 0;
                double Cb = 0;

                // A null SelectedInsertSize or SelectedAnchor throws inside this inner try, so the
                // text becomes "Invalid Text" and the calculation carries on. Null string
                // properties alone don't throw, because string concatenation treats null as empty.
                try
                {
                    string Result = _specialStructuralWallBusinessObject.SelectedInsertSize.DisplayNominalDiameter + " " + _specialStructuralWallBusinessObject.SelectedInsertSize.ProductMaterial + " Reinforcing bar with " + _specialStructuralWallBusinessObject.SelectedAnchor.AnchorFamilyName + " " + _specialStructuralWallBusinessObject.SelectedAnchor.AnchorTypeName;
                    Globals.Default.SpecificationText = Result;
                }
                catch (Exception ex)
                {
                    Globals.Default.SpecificationText = "Invalid Text";
                }
                _psiS = ModificationFactors.Psi_S(_specialStructuralWallBusinessObject.SelectedInsertSize.NominalDiameter);
                _psiE = ModificationFactors.Psi_E(_specialStructuralWallBusinessObject.RPIRebarCoatingYE, _specialStructuralWallBusinessObject.PIBSpacingYE, _specialStructuralWallBusinessObject.SelectedInsertSize.NominalDiameter, _specialStructuralWallBusinessObject.PIBEdgeDistanceYE);
                // The area ratio is fixed at 1 for this wall, so Math.Round(1, 3) later reports it
                // as 1.
                _alpha = 1;
                // Besides returning Ld, this fills varC, shortestDistToEdge and Cb, which are used
                // only in the report fields below. GetValueOrDefault turns a null location factor
                // value into 0, but LocationFactorYE itself must not be null.
                Ld = DevelopmentTension.Development_Tension(_specialStructuralWallBusinessObject.SelectedDrillBitType.Value, _specialStructuralWallBusinessObject.SelectedAnchor.AnchorFamilyID,
                _specialStructuralWallBusinessObject.SelectedInsertSize.NominalDiameter, _specialStructuralWallBusinessObject.PI_Yield,
                 _specialStructuralWallBusinessObject.PIBSpacingYE, _specialStructuralWallBusinessObject.PIBEdgeDistanceYE,
                _specialStructuralWallBusinessObject.Transverse_K_Factor, _specialStructuralWallBusinessObject.LocationFactorYE.Value.GetValueOrDefault(), _psiS,
                _psiE, _alpha, _specialStructuralWallBusinessObject.LambdaA,
                _specialStructuralWallBusinessObject.Strength, out varC, out shortestDistToEdge, out Cb);

                //to yield 1.25   
                if (_specialStructuralWallBusinessObject.YieldExpected == true)
                {
                    // With yield expected, the length is scaled by 1.25; for example, Ld 20
                    // becomes 25. Because this test comes first, the drill bit branch below runs
                    // only when YieldExpected is false or null.
                    Ld = Ld * 1.25;
                }
                else if (_specialStructuralWallBusinessObject.SelectedDrillBitType.Value == "3")
                {
                    if (_specialStructuralWallBusinessObject.SelectedAnchor.AnchorFamilyID == 22 || _specialStructuralWallBusinessObject.SelectedAnchor.AnchorFamilyID == 24)
                    {
                        // This is reached only when yield isn't expected, the drill bit type value
                        // is "3" and the anchor family ID is 22 or 24; Ld becomes 0, and that zero
                        // flows into the thickness check and every reported length.
                        Ld = Ld * 0;
                    }
                }

                List<List<string>> keys;
                keys = new List<List<string>>();
                // Blocks on the validation task with .Result. The code expects at least two lists:
                // index 0 holds warning texts, index 1 holds keys and index 2 holds the parameters
                // for the first key. With fewer lists the indexing throws, and the outer catch
                // handles it.
                keys.AddRange(PIRValidations.PostValidateThickness(Ld, _specialStructuralWallBusinessObject.BMThickness, _specialStructuralWallBusinessObject.BMEndCover).Result);
                WarningsAndErrorsMessage warningErrorMessage;
                warningErrorMessage = new WarningsAndErrorsMessage();
                warningErrorMessage.WarningsAndErrors = keys[0];
                warningErrorMessage.WarningsAndErrorsKeys = keys[1];
                warningErrorMessage.WarningsAndErrorsParametersList = new Dictionary<string, List<string>>();
                // Only the first key gets a parameter list, and index 2 must exist whenever index
                // 1 is non-empty.
                if (keys[1].Count > 0)
                {
                    warningErrorMessage.WarningsAndErrorsParametersList[keys[1][0]] = keys[2];
                }
                // While a project prints, nothing is sent; the result is only stored on the
                // business object further down.
                if (!Globals.Default.PrintProject)
                {
                    Messenger.Default.Send(warningErrorMessage);
                }

                #region HasErrorsAndWarnings check- to render Yellow border
                // Any warning text from the thickness check marks the result so that it is drawn
                // with the yellow border.
                if (keys.Count > 0 && keys[0].Count > 0)
                {
                    pirResultMessage.HasErrorsAndWarnings = true;
                }
                Dictionary<string, List<string>> keysAndValuesDDB;
                keysAndValuesDDB = new Dictionary<string, List<string>>();
                // The returned dictionary must contain a "Values" entry, or the lookup throws into
                // the outer catch; any value in it also sets the yellow border flag.
                keysAndValuesDDB = PIRValidations.ValidateDrillBitType(_specialStructuralWallBusinessObject.SelectedDrillBitType.Value, _specialStructuralWallBusinessObject.SelectedAnchor.AnchorFamilyID);
                if (keysAndValuesDDB["Values"].Count > 0)
                {
                    pirResultMessage.HasErrorsAndWarnings = true;
                }
                #endregion
                #region pass to reports
                // A formatting failure here is only logged, and the rest of the message is still
                // filled. Development length and drilling length are reported as the same value.
                try
                {
                    pirResultMessage.DevelopmentLength = string.Format(Shared.Constants.DecimalFormat, Ld).ToString();
                    pirResultMessage.DrillingLength = string.Format(Shared.Constants.DecimalFormat, Ld).ToString();
                }
                catch (Exception ex)
                {
                    applicationLogger.ErrorAsync("Error in converting the development value into report", ex);
                }

                pirResultMessage.BaseMaterialStrength = _specialStructuralWallBusinessObject.Strength;
                pirResultMessage.Lambda = _specialStructuralWallBusinessObject.LambdaA;
                pirResultMessage.BarDiameter = _specialStructuralWallBusinessObject.SelectedInsertSize.NominalDiameter;
                pirResultMessage.YieldStrength = _specialStructuralWallBusinessObject.PI_Yield;
                pirResultMessage.PsiE = _psiE;
                pirResultMessage.PsiS = _psiS;
                pirResultMessage.PsiT = _specialStructuralWallBusinessObject.LocationFactorYE.Value.GetValueOrDefault();
                pirResultMessage.AreaRatio = Math.Round(_alpha, 3);
                pirResultMessage.Cb = Cb;
                // Rounds varC up to a whole number and back to a double; for example, 2.31 becomes
                // 3, then "3.0", then 3.0.
                pirResultMessage.VarC = Convert.ToDouble(Math.Ceiling(varC).ToString("N1"));
                pirResultMessage.C1 = _specialStructuralWallBusinessObject.PIBEdgeDistanceYE;
                pirResultMessage.Sb = _specialStructuralWallBusinessObject.PIBSpacingYE;
                pirResultMessage.Ktr = _specialStructuralWallBusinessObject.Transverse_K_Factor;
                pirResultMessage.YieldExpected = _specialStructuralWallBusinessObject.YieldExpected;
                // The constant 1.25 is reported whether or not it was applied; YieldExpected, set
                // just above, tells report readers whether Ld includes it.
                pirResultMessage.IncreasingFactorDuetoYielding = 1.25;
                pirResultMessage.LdMin = string.Format(Shared.Constants.DecimalFormat, Shared.Constants.LdMinValue()).ToString();
                // LdCalc is formatted without the NaN or infinity test used for LdCalcForReport
                // below, so the two fields can differ for those values.
                pirResultMessage.LdCalc = string.Format(Shared.Constants.DecimalFormat, shortestDistToEdge).ToString();
                pirResultMessage.LoadDirection = _specialStructuralWallBusinessObject.SelectedDesignClass1.EngName;
                pirResultMessage.LoadDirectionName = _specialStructuralWallBusinessObject.SelectedDesignClass1.Name;
                try
                {
                    // A NaN or infinite distance from the tension routine is shown as "Invalid
                    // Text" instead of a number.
                    if (double.IsInfinity(shortestDistToEdge) || double.IsNaN(shortestDistToEdge))
                    {
                        pirResultMessage.LdCalcForReport = "Invalid Text";
                    }
                    else
                    {
                        pirResultMessage.LdCalcForReport = string.Format(Shared.Constants.DecimalFormat, shortestDistToEdge).ToString();
                    }
                }
                catch (Exception ex)
                {
                    applicationLogger.ErrorAsync("Error in CalulateSSW", ex);
                }
                try
                {
                    // Ld and Ldrill always carry the same text: either both are "Invalid Text" or
                    // both are the formatted Ld.
                    if (double.IsInfinity(Ld) || double.IsNaN(Ld))
                    {
                        pirResultMessage.Ld = "Invalid Text";
                        pirResultMessage.Ldrill = "Invalid Text";
                    }
                    else
                    {
                        pirResultMessage.Ld = string.Format(Shared.Constants.DecimalFormat, Ld).ToString();
                        pirResultMessage.Ldrill = string.Format(Shared.Constants.DecimalFormat, Ld).ToString();
                    }
                }
                catch (Exception ex)
                {
                    applicationLogger.ErrorAsync("Error in CalulateSSW", ex);
                }

                pirResultMessage.AnchorImage = _specialStructuralWallBusinessObject.SelectedAnchor.Image;
                pirResultMessage.InsertImage = _specialStructuralWallBusinessObject.SelectedInsertMaterial.Image;
                pirResultMessage.DrillBitDiameter = _specialStructuralWallBusinessObject.SelectedInsertSize.DrillBitName;
                pirResultMessage.DrillMethod = _specialStructuralWallBusinessObject.SelectedDrillBitType.Name;
                pirResultMessage.BaseMaterialType = _specialStructuralWallBusinessObject.SelectedMaterial.Name;
                pirResultMessage.ConcreteState = _specialStructuralWallBusinessObject.SelectedState.Name;
                pirResultMessage.ConcreteCompressiveStrength = _specialStructuralWallBusinessObject.Strength;
                pirResultMessage.RebarSize = _specialStructuralWallBusinessObject.SelectedInsertSize.DisplayNominalDiameter;
                pirResultMessage.LoadState = _specialStructuralWallBusinessObject.SelectedLoadCondition.Name;
                pirResultMessage.SelectedAnchorName = _specialStructuralWallBusinessObject.SelectedAnchor.AnchorFamilyName;
                pirResultMessage.DisplayNominalDiameter = _specialStructuralWallBusinessObject.SelectedInsertSize.DisplayNominalDiameter;
                pirResultMessage.Material = _specialStructuralWallBusinessObject.SelectedInsertMaterial.ProductMaterial;
                pirResultMessage.HoleCondition = _specialStructuralWallBusinessObject.SelectedHoleCondition.Name;
                pirResultMessage.ConcreteState = _specialStructuralWallBusinessObject.SelectedState.Name;
                pirResultMessage.ConcreteCompressiveStrength = _specialStructuralWallBusinessObject.Strength;

                // SelectedDesignMethod is the only Selected property checked for null here; a null
                // design method gives an empty name.
                pirResultMessage.DesignMethod = _specialStructuralWallBusinessObject.SelectedDesignMethod == null ? String.Empty : _specialStructuralWallBusinessObject.SelectedDesignMethod.Name;

                pirResultMessage.PostInstalledConnectionType = _specialStructuralWallBusinessObject.SelectedDesignPreset.ToString();
                pirResultMessage.AdditionalComments = _specialStructuralWallBusinessObject.DesignNotes;
                // Both false and null give "No".
                pirResultMessage.RebarCoating = _specialStructuralWallBusinessObject.RPIRebarCoatingYE == true ? "Yes" : "No";

                pirResultMessage.SelectedAnchor = _specialStructuralWallBusinessObject.SelectedAnchor; 
                pirResultMessage.CalculationSummary = new ObservableCollection<CalculationSummary>();
                // These summary values use the default double ToString, not DecimalFormat, so they
                // show full precision.
                pirResultMessage.CalculationSummary.Add(new CalculationSummary() { Name = "PI_Area_Ratio", Value = _alpha.ToString() });
                pirResultMessage.CalculationSummary.Add(new CalculationSummary() { Name = "PI_Psi_E", Value = _psiE.ToString() });
                pirResultMessage.CalculationSummary.Add(new CalculationSummary() { Name = "PI_Psi_S", Value = _psiS.ToString() });                
                // Stored before sending, so the print path, which skips the messenger, still finds
                // the result on the business object.
                _specialStructuralWallBusinessObject.PirResultMessage = pirResultMessage;

                //To Draw Anchor      
                if (!Globals.Default.PrintProject)
                {
                    Messenger.Default.Send(pirResultMessage);
                }
                #endregion
                // Reached only when every step above succeeds; on an exception, the catch resets
                // the flag instead.
                _specialStructuralWallBusinessObject.CanCalculate = true;

            }
            catch (Exception ex)
            {
                // The message holds whatever was filled before the failure; it is flagged and sent
                // so that the view can still show the error state.
                pirResultMessage.HasErrorsAndWarnings = true;
                if (!Globals.Default.PrintProject)
                {
                    Messenger.Default.Send(pirResultMessage);
                }
                if (_specialStructuralWallBusinessObject != null) { _specialStructuralWallBusinessObject.CanCalculate = true; }
                applicationLogger.ErrorAsync("Error in CalulateSSW", ex);
            }
            finally
            {
                if (!Globals.Default.PrintProject)
                {
                    // Signals completion with the "CalculationsCompleted" token after both success
                    // and failure, except while a project is being printed.
                    Messenger.Default.Send(true, "CalculationsCompleted");
                }
            }
        }
        internal void TriggerPostWarningsForSpecialStructuralWall(string propertyName, object property)
        {

        }
    }
}
