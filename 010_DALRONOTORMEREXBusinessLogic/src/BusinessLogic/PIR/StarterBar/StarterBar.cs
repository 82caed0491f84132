/*
 * Computes the development length of a post-installed starter bar and publishes the result. It
 * uses the same shared-instance pattern as the other PIR calculations: a lazily created instance
 * holds a working business object and a comparison copy, and IsDirty checks one against the other.
 * CalculateStarterBars takes modification factors and an area ratio from the PI_ inputs, then
 * chooses a tension or compression development routine from the selected design class. It runs
 * thickness and drill bit validations and fills a PIRResultMessage with the results and the
 * selections. That message is stored on the business object and, unless a project is printing,
 * sent over the messenger, followed in every case by a completion signal.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.Validations;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.StarterBars;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar
{
    /// <summary>
    /// Calculations need the business objects that only Instance attaches; an object built with the
    /// public constructor has both fields null.
    /// </summary>
    public class StarterBar
    {
        /// <summary>
        /// Working business object: every input is read from it, and PirResultMessage and
        /// CanCalculate are written back to it.
        /// </summary>
        public StarterBarBusinessObject _starterBarBusinessObject;
        /// <summary>
        /// Comparison copy handed to IsDirty together with the working object.
        /// </summary>
        public StarterBarBusinessObject _starterBarBusinessObjectCopy;

        /// <summary>
        /// Lock object for the one-time creation of the shared instance.
        /// </summary>
        private static readonly object _lockObject = new object();
        private static StarterBar _starterBar = null;
        private IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        public StarterBar()
        {
        }
        /// <summary>
        /// Double-checked lazy creation: the outer null test skips the lock once the instance
        /// exists, and the inner test stops a second thread from replacing an instance that another
        /// thread created while it waited for the lock.
        /// </summary>
        public static StarterBar Instance
        {
            get
            {
                if (_starterBar == null)
                {
                    lock (_lockObject)
                    {
                        if (_starterBar == null)
                        {
                            _starterBar = ServiceLocator.GetRequiredService<StarterBar>();
                            _starterBar._starterBarBusinessObject = ServiceLocator.GetRequiredService<StarterBarBusinessObject>();
                            _starterBar._starterBarBusinessObjectCopy = ServiceLocator.GetRequiredService<StarterBarBusinessObject>();
                        }
                    }
                }
                return _starterBar;
            }
            // The assigned value is ignored; any assignment clears the shared instance, and the
            // next get builds a new one with newly resolved business objects.
            set
            {
                _starterBar = null;
            }
        }

        public bool IsDirty()
        {
            // The working object goes first and the copy second into the shared dirty check; the
            // result is whatever that utility reports for the pair.
            return Shared.Utilities.IsBusinessObjectDirty(_starterBarBusinessObject, _starterBarBusinessObjectCopy);
        }
        /// <summary>
        /// Runs one calculation from the current inputs. A null among the Selected properties used
        /// below throws into the outer catch, which flags the message, sends it and logs the error.
        /// </summary>
        public void CalculateStarterBars()
        {

            PIRResultMessage pirResultMessage = new PIRResultMessage();
            try
            {
                // Cleared inside the try, so a null business object lands in the catch; the null
                // test there then skips resetting the flag.
                _starterBarBusinessObject.CanCalculate = false;

                double _psiS;
                double _psiE;
                double _alpha;
                double Ld = 0;
                double varC = 0;
                double shortestDistToEdge = 0;
                double Cb = 0;
                double C1 = 0;
                double Sb = 0;
                double rebarCoating = 0;
                double rebarSpacing = 0;

                // A null selected size or anchor throws inside this inner try, which sets "Invalid
                // Text" and lets the calculation continue.
                try
                {
                    string Result = _starterBarBusinessObject.SelectedInsertSize.DisplayNominalDiameter + " " + _starterBarBusinessObject.SelectedInsertSize.ProductMaterial + " Reinforcing bar with " + _starterBarBusinessObject.SelectedAnchor.AnchorFamilyName + " " + _starterBarBusinessObject.SelectedAnchor.AnchorTypeName;
                    Globals.Default.SpecificationText = Result;
                }
                catch (Exception ex)
                {
                    Globals.Default.SpecificationText = "Invalid Text";
                }
                // Unlike the wall calculation, the factors here use the PI_ diameter, coating,
                // spacing and edge distance, not the selected insert size.
                _psiS = ModificationFactors.Psi_S(_starterBarBusinessObject.PI_Diameter);
                _psiE = ModificationFactors.Psi_E(_starterBarBusinessObject.PI_Coated, _starterBarBusinessObject.PI_Spacing, _starterBarBusinessObject.PI_Diameter, _starterBarBusinessObject.PI_Edge_Distance);
                // The area ratio comes from the excess reinforcement setting and the required and
                // provided areas, and is passed to whichever development routine runs below.
                _alpha = ModificationFactors.Area_Ratio(_starterBarBusinessObject.PI_Excess_Reinforcement, _starterBarBusinessObject.PI_Area_Required, _starterBarBusinessObject.PI_Area_Provided);

                // Design class value 1 uses the tension routine and value 2 the compression
                // routine. Any other value leaves Ld, varC, Cb and shortestDistToEdge at 0, and
                // the 0 lengths are validated and reported as they are.
                if (_starterBarBusinessObject.SelectedDesignClass1.Value == 1)
                {
                    Ld = DevelopmentTension.Development_Tension(_starterBarBusinessObject.SelectedDrillBitType.Value, _starterBarBusinessObject.SelectedAnchor.AnchorFamilyID,
                    _starterBarBusinessObject.PI_Diameter, _starterBarBusinessObject.PI_Yield,
                     _starterBarBusinessObject.PI_Spacing, _starterBarBusinessObject.PI_Edge_Distance,
                    _starterBarBusinessObject.Transverse_K_Factor, _starterBarBusinessObject.PI_Psi_T, _psiS,
                    _psiE, _alpha, _starterBarBusinessObject.LambdaA,
                    _starterBarBusinessObject.Base_Material_Strength, out varC, out shortestDistToEdge, out Cb);
                }
                else if (_starterBarBusinessObject.SelectedDesignClass1.Value == 2)
                {
                    // The compression routine fills only shortestDistToEdge, so varC and Cb stay 0
                    // for this branch and are reported as 0.
                    Ld = DevelopmentCompression.Development_Compression(_starterBarBusinessObject.SelectedDrillBitType.Value, _starterBarBusinessObject.SelectedAnchor.AnchorFamilyID, _starterBarBusinessObject.PI_Diameter, _starterBarBusinessObject.PI_Yield, _alpha, _starterBarBusinessObject.LambdaA, _starterBarBusinessObject.Base_Material_Strength, _starterBarBusinessObject.TieReinforcement, out shortestDistToEdge);
                }

                List<List<string>> keys;
                keys = new List<List<string>>();
                // Blocks on the validation task. The code expects index 0 to hold warning texts,
                // index 1 keys and index 2 the parameters for the first key; a shorter result
                // makes the indexing throw into the outer catch.
                keys.AddRange(PIRValidations.PostValidateThickness(Ld, _starterBarBusinessObject.Thickness, _starterBarBusinessObject.EndCover).Result);
                WarningsAndErrorsMessage warningErrorMessage;
                warningErrorMessage = new WarningsAndErrorsMessage();
                warningErrorMessage.WarningsAndErrors = keys[0];
                warningErrorMessage.WarningsAndErrorsKeys = keys[1];
                warningErrorMessage.WarningsAndErrorsParametersList = new Dictionary<string, List<string>>();
                if (keys[1].Count > 0)
                {
                    // Only the first key receives a parameter list.
                    warningErrorMessage.WarningsAndErrorsParametersList[keys[1][0]] = keys[2];
                }
                // Printing a project suppresses every messenger send; the stored PirResultMessage
                // is what printing sees.
                if (!Globals.Default.PrintProject)
                {
                    Messenger.Default.Send(warningErrorMessage);
                }

                #region HasErrorsAndWarnings check- to render Yellow border
                // Any warning text from the thickness check sets the yellow border flag.
                if (keys.Count > 0 && keys[0].Count > 0)
                {
                    pirResultMessage.HasErrorsAndWarnings = true;
                }
                #endregion
                #region pass to reports
                // A formatting failure is only logged; development length and drilling length get
                // the same formatted Ld.
                try
                {
                    pirResultMessage.DevelopmentLength = string.Format(Shared.Constants.DecimalFormat, Ld).ToString();
                    pirResultMessage.DrillingLength = string.Format(Shared.Constants.DecimalFormat, Ld).ToString();
                }
                catch (Exception ex)
                {
                    applicationLogger.ErrorAsync("Error in converting the development value into report", ex);
                }
                pirResultMessage.BaseMaterialStrength = _starterBarBusinessObject.Base_Material_Strength;
                pirResultMessage.Lambda = _starterBarBusinessObject.LambdaA;
                pirResultMessage.BarDiameter = _starterBarBusinessObject.PI_Diameter;
                pirResultMessage.YieldStrength = _starterBarBusinessObject.PI_Yield;
                pirResultMessage.PsiE = _psiE;
                pirResultMessage.PsiS = _psiS;
                pirResultMessage.PsiT = _starterBarBusinessObject.PI_Psi_T;
                // Rounds to three places; for example, 0.83333 is reported as 0.833.
                pirResultMessage.AreaRatio = Math.Round(_alpha, 3);
                pirResultMessage.C1 = _starterBarBusinessObject.PI_Edge_Distance;
                pirResultMessage.Sb = _starterBarBusinessObject.PI_Spacing;
                pirResultMessage.Ktr = _starterBarBusinessObject.Transverse_K_Factor;
                // Rounds varC to three decimals through text; for example, 2.34567 becomes "2.346"
                // and then 2.346. Unlike the wall calculation, this does not round up.
                pirResultMessage.VarC = Convert.ToDouble(varC.ToString("N3"));
                pirResultMessage.AsProvided = _starterBarBusinessObject.PI_Area_Provided;
                pirResultMessage.AsRequired = _starterBarBusinessObject.PI_Area_Required;
                pirResultMessage.LdMin = string.Format(Shared.Constants.DecimalFormat, Shared.Constants.LdMinValue()).ToString();
                pirResultMessage.LdcMin = string.Format(Shared.Constants.DecimalFormat, Shared.Constants.LdcMinValue()).ToString();
                try
                {
                    // A NaN or infinite distance becomes "Invalid Text" in the report field.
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
                    applicationLogger.ErrorAsync("Error in CalulateSB", ex);
                }
                // This field is formatted without the NaN or infinity test above, so for those
                // values it can differ from LdCalcForReport.
                pirResultMessage.LdCalc = string.Format(Shared.Constants.DecimalFormat, shortestDistToEdge).ToString();
                pirResultMessage.Cb = Cb;
                Dictionary<string, List<string>> keysAndValuesDDB;
                keysAndValuesDDB = new Dictionary<string, List<string>>();
                // The returned dictionary must contain a "Values" entry, or the lookup throws into
                // the outer catch; any value in it sets the yellow border flag.
                keysAndValuesDDB = PIRValidations.ValidateDrillBitType(_starterBarBusinessObject.SelectedDrillBitType.Value, _starterBarBusinessObject.SelectedAnchor.AnchorFamilyID);
                if (keysAndValuesDDB["Values"].Count > 0)
                {
                    pirResultMessage.HasErrorsAndWarnings = true;
                }
                try
                {
                    // Ld and Ldrill always match: both are "Invalid Text" for NaN or infinity, and
                    // otherwise both hold the formatted Ld.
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
                    applicationLogger.ErrorAsync("Error in CalulateSB", ex);
                }

                pirResultMessage.ExcessReinforcement = _starterBarBusinessObject.PI_Excess_Reinforcement;
                pirResultMessage.TieReinforcement = _starterBarBusinessObject.TieReinforcement;
                pirResultMessage.MaterialTemperature = _starterBarBusinessObject.MaterialTemperature;
                pirResultMessage.AdhesiveTemp = _starterBarBusinessObject.AdhesiveTemp;
                pirResultMessage.PIRRebarSize = _starterBarBusinessObject.SelectedInsertSize.DisplayNominalDiameter.ToString();
                pirResultMessage.AnchorImage = _starterBarBusinessObject.SelectedAnchor.Image;
                pirResultMessage.InsertImage = _starterBarBusinessObject.SelectedInsertMaterial.Image;
                pirResultMessage.DrillMethod = _starterBarBusinessObject.SelectedDrillBitType.Name;
                pirResultMessage.DrillBitDiameter = _starterBarBusinessObject.SelectedInsertSize.DrillBitName;
                pirResultMessage.SelectedAnchorName = _starterBarBusinessObject.SelectedAnchor.AnchorFamilyName;
                pirResultMessage.DisplayNominalDiameter = _starterBarBusinessObject.SelectedInsertSize.DisplayNominalDiameter;
                pirResultMessage.Material = _starterBarBusinessObject.SelectedInsertMaterial.ProductMaterial;
                pirResultMessage.HoleCondition = _starterBarBusinessObject.SelectedHoleCondition.Name;
                pirResultMessage.BaseMaterialType = _starterBarBusinessObject.SelectedMaterial.Name;
                pirResultMessage.ConcreteState = _starterBarBusinessObject.SelectedState.Name;
                pirResultMessage.ConcreteCompressiveStrength = _starterBarBusinessObject.Base_Material_Strength;
                pirResultMessage.RebarSize = _starterBarBusinessObject.SelectedInsertSize.DisplayNominalDiameter;
                // An == true test on the coating value, so null and false both give "No";
                // PIRRebarCoating below uses the same test.
                pirResultMessage.RebarCoating = _starterBarBusinessObject.PI_Coated == true ? "Yes" : "No";
                pirResultMessage.BaseMaterialType = _starterBarBusinessObject.SelectedMaterial.Name;
                pirResultMessage.ConcreteState = _starterBarBusinessObject.SelectedState.Name;
                pirResultMessage.PostInstalledConnectionType = _starterBarBusinessObject.SelectedDesignPreset.ToString();
                pirResultMessage.PIRRebarCoating = _starterBarBusinessObject.PI_Coated == true ? "Yes" : "No";
                pirResultMessage.LoadState = _starterBarBusinessObject.SelectedLoadCondition.Name;
                pirResultMessage.LoadDirection = _starterBarBusinessObject.SelectedDesignClass1.EngName;
                pirResultMessage.LoadDirectionName = _starterBarBusinessObject.SelectedDesignClass1.Name;
                pirResultMessage.PIRC1 = _starterBarBusinessObject.PI_Edge_Distance;
                pirResultMessage.PIRSb = _starterBarBusinessObject.PI_Spacing;
                // C1, Sb, rebarCoating and rebarSpacing are never set after being
                // initialised to 0, so these fields always go out as 0.
                pirResultMessage.PIRCb = C1;
                pirResultMessage.PIRVarC = Sb;
                pirResultMessage.LdMin = string.Format(Shared.Constants.DecimalFormat, Shared.Constants.LdMinValue()).ToString();
                // LstMin is formatted from the same minimum as LdMin.
                pirResultMessage.LstMin = string.Format(Shared.Constants.DecimalFormat, Shared.Constants.LdMinValue()).ToString();
                pirResultMessage.LdcMin = string.Format(Shared.Constants.DecimalFormat, Shared.Constants.LdcMinValue()).ToString();
                pirResultMessage.PIRLdCalc = string.Format(Shared.Constants.DecimalFormat, rebarCoating).ToString();
                pirResultMessage.PIRLstCalc = string.Format(Shared.Constants.DecimalFormat, rebarSpacing).ToString();
                pirResultMessage.Edge_Distance = _starterBarBusinessObject.PI_Edge_Distance;
                pirResultMessage.Spacing = _starterBarBusinessObject.PI_Spacing;
                pirResultMessage.SelectedAnchor = _starterBarBusinessObject.SelectedAnchor;

                pirResultMessage.CalculationSummary = new ObservableCollection<CalculationSummary>(); 
                // Summary values use the default double ToString, so they keep full precision,
                // unlike the DecimalFormat fields.
                pirResultMessage.CalculationSummary.Add(new CalculationSummary() { Name = "PI_Area_Ratio", Value = _alpha.ToString()}); 
                pirResultMessage.CalculationSummary.Add(new CalculationSummary() { Name = "PI_Psi_E", Value = _psiE.ToString() });
                pirResultMessage.CalculationSummary.Add(new CalculationSummary() { Name = "PI_Psi_S", Value = _psiS.ToString() });

                // Only the design method has a null guard here; a null method gives an empty name.
                pirResultMessage.DesignMethod = _starterBarBusinessObject.SelectedDesignMethod == null ? String.Empty : _starterBarBusinessObject.SelectedDesignMethod.Name;
                // Stored before sending, so the print path, which skips the messenger, can still
                // read the result from the business object.
                _starterBarBusinessObject.PirResultMessage = pirResultMessage;

                //To Draw Anchor    
                if (!Globals.Default.PrintProject)
                {
                    Messenger.Default.Send(pirResultMessage);
                }
                #endregion
                // Reached only when every step succeeds; after an exception, the catch resets the
                // flag.
                _starterBarBusinessObject.CanCalculate = true;

            }
            catch (Exception ex)
            {
                // The partly filled message is flagged and still sent, so that the view reflects
                // the failure.
                pirResultMessage.HasErrorsAndWarnings = true;
                if (!Globals.Default.PrintProject)
                {
                    Messenger.Default.Send(pirResultMessage);
                }
                if (_starterBarBusinessObject != null) { _starterBarBusinessObject.CanCalculate = true; }
                applicationLogger.ErrorAsync("Error in CalulateSB", ex);
            }
            finally
            {
                if (!Globals.Default.PrintProject)
                {
                    // The "CalculationsCompleted" token with true follows both success and failure
                    // unless a project is printing.
                    Messenger.Default.Send(true, "CalculationsCompleted");
                }
            }
        }
        internal void TriggerPostWarningsForStarterBars(string propertyName, object property)
        {

        }
    }
}
