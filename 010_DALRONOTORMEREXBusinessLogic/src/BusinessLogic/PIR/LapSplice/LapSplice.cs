/*
 * Runs the lap-splice length calculation for a post-installed bar spliced to a cast-in bar, and
 * gathers every input, intermediate factor and result into a PIRResultMessage. A lazily created
 * shared instance holds the working business object and a second one that is used only for the
 * dirty check. CalculateLapSplice reads the inputs, computes both bars' factors and lengths
 * through DevelopmentTension or DevelopmentCompression according to the load direction, and takes
 * the governing length from the two bar diameters. It then formats the results, stores the message
 * on the business object and broadcasts it, followed by a completion signal; nothing is broadcast
 * while a project is printing.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.Validations;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.LapSplice;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice
{
    /// <summary>
    /// Working state is the business object read by CalculateLapSplice, a second business object
    /// used only by IsDirty, and the pIRLstCalc field.
    /// </summary>
    public class LapSplice
    {
        /// <summary>
        /// Helper field to lock an object when calculation is running.
        /// </summary>
        private static readonly object _lockObject = new object();
        /// <summary>
        /// Resolved per instance when the object is created; used only to log caught exceptions,
        /// without awaiting them.
        /// </summary>
        private IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        /// <summary>
        /// Cache behind Instance; null until the first read and again after any assignment to
        /// Instance.
        /// </summary>
        private static LapSplice _lapSplice = null;

        public LapSpliceBusinessObject _lapspliceBusinessObject;
        /// <summary>
        /// Compared with the working object in IsDirty; nothing in this class writes to it after
        /// Instance sets it.
        /// </summary>
        public LapSpliceBusinessObject _lapspliceBusinessObjectCopy;
        /// <summary>
        /// Set only in the tension and compression branches; a call that takes neither branch keeps
        /// the value from the previous call.
        /// </summary>
        double pIRLstCalc;


        public LapSplice()
        {

        }

        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the object exists, and
        /// the inner test stops two threads that both saw null from resolving it twice.
        /// </summary>
        public static LapSplice Instance
        {
            get
            {
                if (_lapSplice == null)
                {
                    lock (_lockObject)
                    {
                        if (_lapSplice == null)
                        {
                            // The two business objects are attached only here, on first creation;
                            // a LapSplice obtained any other way has them null until they are
                            // assigned.
                            _lapSplice = ServiceLocator.GetRequiredService<LapSplice>();
                            _lapSplice._lapspliceBusinessObject = ServiceLocator.GetRequiredService<LapSpliceBusinessObject>();
                            _lapSplice._lapspliceBusinessObjectCopy = ServiceLocator.GetRequiredService<LapSpliceBusinessObject>();
                        }
                    }
                }
                return _lapSplice;

            }
            // The assigned value is ignored; any assignment just clears the cache, so the next
            // read resolves the object and its business objects again.
            set
            {
                _lapSplice = null;

            }
        }

        /// <summary>
        /// Delegates the comparison of the working object and its copy to Utilities, which decides
        /// what counts as dirty.
        /// </summary>
        public bool IsDirty()
        {
            return Utilities.IsBusinessObjectDirty(_lapspliceBusinessObject, _lapspliceBusinessObjectCopy);
        }




        /// <summary>
        /// Method to Calculate LapSplice
        /// </summary>
        public void CalculateLapSplice()
        {
            // Created before the try so the catch can still send it, flagged, when any step fails.
            PIRResultMessage pirResultMessage = new();
            try
            {
                // Cleared for the duration of the run and set back to true at the end of both the
                // success path and the failure path. If the business object is null, this line
                // throws and the outer catch handles it, which is why that catch checks for null.
                _lapspliceBusinessObject.CanCalculate = false;
                double calculatedDevelopmentLength = 0;
                bool calculateTraverseReinforcement = _lapspliceBusinessObject.CalculateTraverseReinforcement;
                double atr = _lapspliceBusinessObject.Atr;
                double str = _lapspliceBusinessObject.Str;
                double ntr = _lapspliceBusinessObject.Ntr;
                DesignClass2 selectedSpliceClass = _lapspliceBusinessObject.SelectedDesignClass2;
                bool rpiExcess = _lapspliceBusinessObject.RpiExcess;
                double rPIAsReq = _lapspliceBusinessObject.RPIAsReq;
                double rPIAsProv = _lapspliceBusinessObject.RPIAsProv;
                double pi_diameter = _lapspliceBusinessObject.SelectedPIRInsertSize.NominalDiameter;
                int pi_Yield = _lapspliceBusinessObject.PI_Yield;

                bool rciExcess = _lapspliceBusinessObject.RCIExcess;
                double rCIAsReq = _lapspliceBusinessObject.RCIAsReq;
                double rCIAsProv = _lapspliceBusinessObject.RCIAsProv;
                double ci_diameter = _lapspliceBusinessObject.SelectedCIPInsertSize.NominalDiameter;
                int ci_Yield = _lapspliceBusinessObject.CI_Yield;

                double pi_Area_Ratio = 0;
                double pi_devLengthWith = 0;
                double pi_devLengthWithout = 0;
                double ci_Area_Ratio = 0;
                double ci_devLengthWith = 0;
                double ci_devLengthWithout = 0;

                double pi_Psi_E = 0;
                double pi_Psi_S = 0;
                double ktr = 0;

                double ci_Psi_E = 0;
                double ci_Psi_S = 0;
                double ci_Psi_T = 0;

                double psiE = 0;
                double psiT = 0;

                double pi_Cb = 0;
                double varcPI = 0;

                double ci_Cb = 0;
                double varcCI = 0;

                double developmentLengthIntr = 0;


                try
                {
                    // A null anywhere in this chain throws, and the catch substitutes placeholder
                    // text instead of letting the failure end the calculation.
                    string specificationText = _lapspliceBusinessObject.SelectedPIRInsertSize.DisplayNominalDiameter + " " + _lapspliceBusinessObject.SelectedPIRInsertSize.ProductMaterial + " Reinforcing bar with " + _lapspliceBusinessObject.SelectedAnchor.AnchorFamilyName + " " + _lapspliceBusinessObject.SelectedAnchor.AnchorTypeName;
                    Globals.Default.SpecificationText = specificationText;
                }
                catch
                {
                    Globals.Default.SpecificationText = "Invalid Text";
                }

                // Only values 1 and 2 are handled; any other value skips both branches and leaves
                // the governing length and all factors at 0.
                if (_lapspliceBusinessObject.SelectedDesignClass1.Value == 1) // Straight Pull Scenarios
                {
                    // ktr and psiT are computed once and used for both bars; neither is set in the
                    // compression branch, so both are reported as 0 there.
                    ktr = ModificationFactors.Transverse_K(calculateTraverseReinforcement, atr, str, ntr);
                    psiT = ModificationFactors.Class_Factor(selectedSpliceClass);

                    bool rpiRebarCoating = _lapspliceBusinessObject.RPIRebarCoating;
                    double spacing = _lapspliceBusinessObject.PIBSpacing;
                    double edgeDistance = _lapspliceBusinessObject.PIBEdgeDistance;
                    // This location factor is passed in the Psi_T position of Development_Tension
                    // and later reported as PsiT for the post-installed bar; a null Value gives 0.
                    psiE = _lapspliceBusinessObject.SelectedRPILocationFactor.Value.GetValueOrDefault();
                    pi_Psi_S = ModificationFactors.Psi_S(pi_diameter);
                    pi_Psi_E = ModificationFactors.Psi_E(rpiRebarCoating, spacing, pi_diameter, edgeDistance);

                    pi_Area_Ratio = ModificationFactors.Area_Ratio(rpiExcess, rPIAsReq, rPIAsProv);
                    // Spacing and edge distance set cb inside the call; varcPI and pi_Cb come back
                    // for the report, while developmentLengthIntr is overwritten by the cast-in
                    // call below.
                    pi_devLengthWith = BusinessLogic.Common.DevelopmentTension.Development_Tension(_lapspliceBusinessObject.SelectedDrillBitType.Value, _lapspliceBusinessObject.SelectedAnchor.AnchorFamilyID, pi_diameter, pi_Yield, spacing, edgeDistance, ktr, psiE, pi_Psi_S, pi_Psi_E, pi_Area_Ratio, _lapspliceBusinessObject.LambdaA, _lapspliceBusinessObject.Strength, out varcPI, out developmentLengthIntr, out pi_Cb);
                    // The lap length multiplies the development length by the splice class factor,
                    // e.g. 30 × 1.3 = 39, and the same value is kept in pIRLstCalc for the report.
                    pIRLstCalc = pi_devLengthWithout = pi_devLengthWith * psiT;


                    double edgeDistance2 = _lapspliceBusinessObject.CIPBEdgeDistance;
                    double spacing2 = _lapspliceBusinessObject.CIPBSpacing;
                    bool rciRebarCoating = _lapspliceBusinessObject.RCIRebarCoating;
                    // As on the post-installed side, the location factor fills the Psi_T position.
                    ci_Psi_T = _lapspliceBusinessObject.SelectedRCILocationFactor.Value.GetValueOrDefault();
                    ci_Psi_S = ModificationFactors.Psi_S(ci_diameter);
                    ci_Psi_E = ModificationFactors.Psi_E(rciRebarCoating, spacing2, ci_diameter, edgeDistance2);
                    ci_Area_Ratio = ModificationFactors.Area_Ratio(rciExcess, rCIAsReq, rCIAsProv);

                    ci_devLengthWith = BusinessLogic.Common.DevelopmentTension.Development_Tension(_lapspliceBusinessObject.SelectedDrillBitType.Value, _lapspliceBusinessObject.SelectedAnchor.AnchorFamilyID, ci_diameter, ci_Yield, spacing2, edgeDistance2, ktr, ci_Psi_T, ci_Psi_S, ci_Psi_E, ci_Area_Ratio, _lapspliceBusinessObject.LambdaA, _lapspliceBusinessObject.Strength, out varcCI, out developmentLengthIntr, out ci_Cb);
                    ci_devLengthWithout = ci_devLengthWith * psiT;

                    Dictionary<string, List<string>> warningsAndErrors = new Dictionary<string, List<string>>();

                    // Only the tension branch runs this check; any entry under "Values" marks the
                    // result as having warnings but does not stop the calculation.
                    var validations = PIRValidations.ValidateDrillBitType(_lapspliceBusinessObject.SelectedDrillBitType.Value, _lapspliceBusinessObject.SelectedAnchor.AnchorFamilyID);
                    if (validations["Values"].Count > 0)
                    {
                        pirResultMessage.HasErrorsAndWarnings = true;
                    }

                    // The larger bar contributes its development length, the smaller bar
                    // contributes its lap length, and the governing value is the larger of the
                    // two. Example: post-installed diameter 1.0 and cast-in diameter 0.75, with
                    // lengths 30 and 24 and psiT 1.3, give max(30, 31.2) = 31.2. With equal
                    // diameters the two lap lengths are compared. If either diameter is NaN, no
                    // case matches and the length stays 0.
                    if (pi_diameter > ci_diameter)
                    {
                        calculatedDevelopmentLength = Math.Max(pi_devLengthWith, ci_devLengthWithout);
                    }
                    else if (pi_diameter < ci_diameter)
                    {
                        calculatedDevelopmentLength = Math.Max(pi_devLengthWithout, ci_devLengthWith);
                    }
                    else if (pi_diameter == ci_diameter)
                    {
                        calculatedDevelopmentLength = Math.Max(pi_devLengthWithout, ci_devLengthWithout);
                    }

                }
                else if (_lapspliceBusinessObject.SelectedDesignClass1.Value == 2) // Compression Scenarios
                {
                    // In compression the second length comes from Development_Compression_B, which
                    // ignores the area ratio, lambda and tie reinforcement, and no splice class
                    // factor is applied.
                    pi_Area_Ratio = ModificationFactors.Area_Ratio(rpiExcess, rPIAsReq, rPIAsProv);
                    // For drill type "3" with anchor family 22 or 24 this returns 0, but
                    // Development_Compression_B below does not, so the governing length can stay
                    // above 0 in that case.
                    pi_devLengthWith = DevelopmentCompression.Development_Compression(_lapspliceBusinessObject.SelectedDrillBitType.Value, _lapspliceBusinessObject.SelectedAnchor.AnchorFamilyID, pi_diameter, pi_Yield, pi_Area_Ratio, _lapspliceBusinessObject.LambdaA, _lapspliceBusinessObject.Strength, _lapspliceBusinessObject.TieReinforcement, out developmentLengthIntr);
                    pIRLstCalc = pi_devLengthWithout = DevelopmentCompression.Development_Compression_B(pi_diameter, pi_Yield, _lapspliceBusinessObject.Strength);

                    ci_Area_Ratio = ModificationFactors.Area_Ratio(rciExcess, rCIAsReq, rCIAsProv);

                    ci_devLengthWith = DevelopmentCompression.Development_Compression(_lapspliceBusinessObject.SelectedDrillBitType.Value, _lapspliceBusinessObject.SelectedAnchor.AnchorFamilyID, ci_diameter, ci_Yield, ci_Area_Ratio, _lapspliceBusinessObject.LambdaA, _lapspliceBusinessObject.Strength, _lapspliceBusinessObject.TieReinforcement, out developmentLengthIntr);
                    ci_devLengthWithout = DevelopmentCompression.Development_Compression_B(ci_diameter, ci_Yield, _lapspliceBusinessObject.Strength);


                    // Same diameter rule as the tension branch, with the Development_Compression_B
                    // values in place of the lap lengths.
                    if (pi_diameter > ci_diameter)
                    {
                        calculatedDevelopmentLength = Math.Max(pi_devLengthWith, ci_devLengthWithout);
                    }
                    else if (pi_diameter < ci_diameter)
                    {
                        calculatedDevelopmentLength = Math.Max(pi_devLengthWithout, ci_devLengthWith);
                    }
                    else if (pi_diameter == ci_diameter)
                    {
                        calculatedDevelopmentLength = Math.Max(pi_devLengthWithout, ci_devLengthWithout);
                    }

                }


                // The list goes to receivers inside the message, and its count is read only after
                // the send, so entries a receiver adds before that point flag the result; nothing
                // here fills it.
                List<string> warningsEx = new List<string>();
                WarningsAndErrorsMessage warningsAndErrorsMessage = new WarningsAndErrorsMessage();
                warningsAndErrorsMessage.WarningsAndErrors = warningsEx;
                // While a project is printing no messages are sent; the result is still stored on
                // the business object further down.
                if (!Globals.Default.PrintProject)
                {
                    Messenger.Default.Send(warningsAndErrorsMessage);
                }
                if (warningsEx.Count > 0)
                {
                    pirResultMessage.HasErrorsAndWarnings = true;
                }

                try
                {
                    // Each report step has its own try, so a formatting failure is logged and
                    // leaves that field unset rather than ending the calculation.
                    pirResultMessage.DevelopmentLength = string.Format(Constants.DecimalFormat, calculatedDevelopmentLength).ToString();
                }
                catch (Exception ex)
                {
                    _ = applicationLogger.ErrorAsync("Error in converting the development value into report", ex);
                }

                try
                {
                    // For drill type "3" with anchor family 22 or 24 the drilling length is fixed
                    // at "0.0", even where the compression path leaves a nonzero governing length;
                    // otherwise the end cover is added.
                    if (_lapspliceBusinessObject.SelectedDrillBitType.Value == "3")
                    {
                        if (_lapspliceBusinessObject.SelectedAnchor.AnchorFamilyID == 22 || _lapspliceBusinessObject.SelectedAnchor.AnchorFamilyID == 24)
                        {
                            pirResultMessage.DrillingLength = "0.0";
                        }
                        else
                            pirResultMessage.DrillingLength = string.Format(Constants.DecimalFormat, (calculatedDevelopmentLength + _lapspliceBusinessObject.BMEndCover)).ToString();
                    }
                    else
                        pirResultMessage.DrillingLength = string.Format(Constants.DecimalFormat, (calculatedDevelopmentLength + _lapspliceBusinessObject.BMEndCover)).ToString();
                }
                catch (Exception ex)
                {
                    _ = applicationLogger.ErrorAsync("Error in converting the development value into report", ex);
                }

                // These copy the post-installed inputs and factors into the message; in
                // compression the psi factors stay 0 because that branch never sets them.
                pirResultMessage.BaseMaterialStrength = _lapspliceBusinessObject.Strength;
                pirResultMessage.Lambda = _lapspliceBusinessObject.LambdaA;
                pirResultMessage.BarDiameter = pi_diameter;
                pirResultMessage.YieldStrength = pi_Yield;
                pirResultMessage.PsiE = pi_Psi_E;
                pirResultMessage.PsiS = pi_Psi_S;
                // psiE is the post-installed location factor that went into the Psi_T position, so
                // PsiT reports it.
                pirResultMessage.PsiT = psiE;
                pirResultMessage.AreaRatio = pi_Area_Ratio;


                pirResultMessage.BarDiameterCastIn = ci_diameter;
                pirResultMessage.YieldStrengthCastIn = ci_Yield;
                pirResultMessage.PsiECastIn = ci_Psi_E;
                pirResultMessage.PsiSCastIn = ci_Psi_S;
                pirResultMessage.PsiTCastIn = ci_Psi_T;
                pirResultMessage.AreaRatioCastIn = ci_Area_Ratio;


                pirResultMessage.PIRC1 = _lapspliceBusinessObject.PIBEdgeDistance;
                pirResultMessage.PIRSb = _lapspliceBusinessObject.PIBSpacing;
                pirResultMessage.PIRCb = pi_Cb;



                pirResultMessage.Atr = _lapspliceBusinessObject.Atr;
                pirResultMessage.Str = _lapspliceBusinessObject.Str;
                pirResultMessage.Ntr = _lapspliceBusinessObject.Ntr;
                // Rounds up to a whole number, formats it with one decimal and parses it back,
                // e.g. 2.3 → 3 → "3.0" → 3; in compression varcPI stays 0.
                pirResultMessage.PIRVarC = Convert.ToDouble(Math.Ceiling(varcPI).ToString("N1"));
                pirResultMessage.SpliceClassFactor = psiT;
                pirResultMessage.LdMin = string.Format(Constants.DecimalFormat, Constants.LdMinValue()).ToString();
                pirResultMessage.LstMin = string.Format(Constants.DecimalFormat, Constants.LstMinValue()).ToString();
                pirResultMessage.PIRLdCalc = string.Format(Constants.DecimalFormat, pi_devLengthWith).ToString();

                // Formatted without a check; the report variant below replaces infinity or NaN
                // with placeholder text.
                pirResultMessage.PIRLstCalc = string.Format(Constants.DecimalFormat, pIRLstCalc).ToString();

                try
                {
                    if (double.IsInfinity(this.pIRLstCalc) || double.IsNaN(this.pIRLstCalc))
                    {
                        pirResultMessage.PIRLstCalcForReport = "Invalid Text";
                    }
                    else
                    {
                        pirResultMessage.PIRLstCalcForReport = string.Format(Constants.DecimalFormat, this.pIRLstCalc).ToString();
                    }
                }
                catch (Exception ex)
                {
                    _ = applicationLogger.ErrorAsync("Error in CalculateLapSplice", ex);
                }

                pirResultMessage.CIRCb = ci_Cb;
                pirResultMessage.CIRC1 = _lapspliceBusinessObject.CIPBEdgeDistance;
                pirResultMessage.CIRSb = _lapspliceBusinessObject.CIPBSpacing;
                pirResultMessage.Ktr = ktr;
                // Same rounding as PIRVarC, applied to the cast-in confinement ratio.
                pirResultMessage.CIRVarC = Convert.ToDouble(Math.Ceiling(varcCI).ToString("N1"));
                pirResultMessage.CIRLdCalc = string.Format(Constants.DecimalFormat, ci_devLengthWith).ToString();
                try
                {
                    if (double.IsInfinity(ci_devLengthWithout) || double.IsNaN(ci_devLengthWithout))
                    {
                        pirResultMessage.CIRLstCalcForReport = "Invalid Text";
                    }
                    else
                    {
                        pirResultMessage.CIRLstCalcForReport = string.Format(Constants.DecimalFormat, ci_devLengthWithout).ToString();
                    }
                }
                catch (Exception ex)
                {
                    _ = applicationLogger.ErrorAsync("Error in CalculateLapSplice", ex);
                }
                // Kept as a number, whereas the post-installed lap length is stored as text.
                pirResultMessage.CIRLstCalc = ci_devLengthWithout;


                pirResultMessage.LdcMin = string.Format(Constants.DecimalFormat, Constants.LdcMinValue()).ToString();
                pirResultMessage.LscMin = string.Format(Constants.DecimalFormat, Constants.LdMinValue()).ToString();


                try
                {
                    // Placeholder text replaces both lengths when the governing value is infinite
                    // or NaN, for example after a zero lambdaA in either formula.
                    if (double.IsInfinity(calculatedDevelopmentLength) || double.IsNaN(calculatedDevelopmentLength))
                    {
                        pirResultMessage.Ld = "Invalid Text";
                        pirResultMessage.Ldrill = "Invalid Text";

                    }
                    else
                    {
                        // For this drill and anchor combination the end cover is left out of this
                        // result only; the entered value on the business object is kept.
                        var endCover = _lapspliceBusinessObject.BMEndCover;
                        if (_lapspliceBusinessObject.SelectedDrillBitType.Value == "3")
                        {
                            if (_lapspliceBusinessObject.SelectedAnchor.AnchorFamilyID == 22 || _lapspliceBusinessObject.SelectedAnchor.AnchorFamilyID == 24)
                            {
                                endCover = 0;
                            }
                        }

                        // The length is turned into text with N1 first, so the one-decimal,
                        // group-separated form comes from N1; a string argument is inserted as it
                        // is, without any numeric format specifier in Constants.DecimalFormat
                        // applying to it.
                        pirResultMessage.Ld = string.Format(Constants.DecimalFormat, calculatedDevelopmentLength.ToString("N1"));
                        pirResultMessage.Ldrill = string.Format(Constants.DecimalFormat, (calculatedDevelopmentLength + endCover).ToString("N1"));
                    }
                }
                catch (Exception ex)
                {
                    _ = applicationLogger.ErrorAsync("Error in converting the development value into report", ex);
                }

                // The rest copies selections and flags into the message for display and the
                // report; a null selection read here throws, and the outer catch then sends the
                // partly filled message.
                pirResultMessage.AnchorImage = _lapspliceBusinessObject.SelectedAnchor.Image;
                pirResultMessage.InsertImage = _lapspliceBusinessObject.SelectedPIRInsertMaterial.Image;
                pirResultMessage.DrillBitDiameter = _lapspliceBusinessObject.SelectedPIRInsertSize.DrillBitName;
                pirResultMessage.DrillMethod = _lapspliceBusinessObject.SelectedDrillBitType.Name;
                pirResultMessage.BaseMaterialType = _lapspliceBusinessObject.SelectedMaterial.Name;
                pirResultMessage.ConcreteState = _lapspliceBusinessObject.SelectedState.Name;
                pirResultMessage.ConcreteCompressiveStrength = _lapspliceBusinessObject.Strength;
                pirResultMessage.SelectedAnchorName = _lapspliceBusinessObject.SelectedAnchor.AnchorFamilyName;
                pirResultMessage.DisplayNominalDiameter = _lapspliceBusinessObject.SelectedPIRInsertSize.DisplayNominalDiameter;
                pirResultMessage.Material = _lapspliceBusinessObject.SelectedPIRInsertMaterial.ProductMaterial;

                pirResultMessage.HoleCondition = _lapspliceBusinessObject.SelectedHoleCondition.Name;
                pirResultMessage.ConcreteState = _lapspliceBusinessObject.SelectedState.Name;
                pirResultMessage.ConcreteCompressiveStrength = _lapspliceBusinessObject.Strength;
                // Only the design method is null-checked; when it is missing the field gets an
                // empty string.
                pirResultMessage.DesignMethod = _lapspliceBusinessObject.SelectedDesignMethod == null ? string.Empty : _lapspliceBusinessObject.SelectedDesignMethod.Name;
                pirResultMessage.PostInstalledConnectionType = _lapspliceBusinessObject.SelectedDesignPreset.ToString();
                pirResultMessage.AdditionalComments = _lapspliceBusinessObject.DesignNotes;

                pirResultMessage.PIRRebarSize = _lapspliceBusinessObject.SelectedPIRInsertSize.DisplayNominalDiameter.ToString();
                pirResultMessage.CIRRebarSize = _lapspliceBusinessObject.SelectedCIPInsertSize.DisplayNominalDiameter.ToString();
                pirResultMessage.PIRMaterialGrade = _lapspliceBusinessObject.SelectedPIRInsertMaterial.ProductMaterial;
                pirResultMessage.CIRMaterialGrade = _lapspliceBusinessObject.SelectedCIPInsertMaterial.ProductMaterial;
                pirResultMessage.PIRRebarCoating = _lapspliceBusinessObject.RPIRebarCoating ? "Yes" : "No";
                pirResultMessage.CIRRebarCoating = _lapspliceBusinessObject.RCIRebarCoating ? "Yes" : "No";
                pirResultMessage.PIRExcessReinforcement = _lapspliceBusinessObject.RpiExcess ? "Yes" : "No";
                pirResultMessage.CIRExcessReinforcement = _lapspliceBusinessObject.RCIExcess ? "Yes" : "No";
                pirResultMessage.PIRAsProvided = _lapspliceBusinessObject.RPIAsProv;
                pirResultMessage.CIRAsProvided = _lapspliceBusinessObject.RCIAsProv;
                pirResultMessage.PIRAsRequired = _lapspliceBusinessObject.RPIAsReq;
                pirResultMessage.CIRAsRequired = _lapspliceBusinessObject.RCIAsReq;
                pirResultMessage.LoadState = _lapspliceBusinessObject.SelectedLoadCondition.Name;   //Static or Seismic
                pirResultMessage.LoadDirection = _lapspliceBusinessObject.SelectedDesignClass1.EngName;
                pirResultMessage.LoadDirectionName = _lapspliceBusinessObject.SelectedDesignClass1.Name; //Tension or Compression
                pirResultMessage.SpliceClass = _lapspliceBusinessObject.SelectedDesignClass2.Name;
                pirResultMessage.CalculateTraverseReinforcement = _lapspliceBusinessObject.CalculateTraverseReinforcement;
                pirResultMessage.SelectedAnchor = _lapspliceBusinessObject.SelectedAnchor;
                // Intermediate values under fixed names as default ToString text; the _1 entries
                // are the development lengths and the _2 entries the lap lengths or
                // Development_Compression_B values.
                pirResultMessage.CalculationSummary = new System.Collections.ObjectModel.ObservableCollection<CalculationSummary>();
                pirResultMessage.CalculationSummary.Add(new CalculationSummary { Name = "PI_Psi_E", Value = pi_Psi_E.ToString() });
                pirResultMessage.CalculationSummary.Add(new CalculationSummary { Name = "PI_Area_Ratio", Value = pi_Area_Ratio.ToString() });
                pirResultMessage.CalculationSummary.Add(new CalculationSummary { Name = "PI_Psi_S", Value = pi_Psi_S.ToString() });
                pirResultMessage.CalculationSummary.Add(new CalculationSummary { Name = "CI_Psi_S", Value = ci_Psi_S.ToString() });
                pirResultMessage.CalculationSummary.Add(new CalculationSummary { Name = "CI_Psi_E", Value = ci_Psi_E.ToString() });
                pirResultMessage.CalculationSummary.Add(new CalculationSummary { Name = "CI_Area_Ratio", Value = ci_Area_Ratio.ToString() });
                pirResultMessage.CalculationSummary.Add(new CalculationSummary { Name = "Transverse_K_Factor", Value = ktr.ToString() });
                pirResultMessage.CalculationSummary.Add(new CalculationSummary { Name = "Design_Class_Factor", Value = psiT.ToString() });
                pirResultMessage.CalculationSummary.Add(new CalculationSummary { Name = "PI_Development_Length_1", Value = pi_devLengthWith.ToString() });
                pirResultMessage.CalculationSummary.Add(new CalculationSummary { Name = "PI_Development_Length_2", Value = pi_devLengthWithout.ToString() });
                pirResultMessage.CalculationSummary.Add(new CalculationSummary { Name = "CI_Development_Length_1", Value = ci_devLengthWith.ToString() });
                pirResultMessage.CalculationSummary.Add(new CalculationSummary { Name = "CI_Development_Length_2", Value = ci_devLengthWithout.ToString() });

                // Stored before the send, so the result is on the business object even while
                // printing, when nothing is sent.
                _lapspliceBusinessObject.PirResultMessage = pirResultMessage;
                if (!Globals.Default.PrintProject)
                {
                    Messenger.Default.Send(pirResultMessage);
                }
                // Reached only when every step above completed; on failure the catch restores the
                // flag instead.
                _lapspliceBusinessObject.CanCalculate = true;

            }
            catch (Exception ex)
            {
                // A failure at any point sends whatever the message holds so far, flagged with
                // errors, and the exception is logged rather than rethrown.
                pirResultMessage.HasErrorsAndWarnings = true;
                if (!Globals.Default.PrintProject)
                {
                    Messenger.Default.Send(pirResultMessage);
                }

                if (_lapspliceBusinessObject != null)
                {
                    _lapspliceBusinessObject.CanCalculate = true;
                }
                //Anything could be happened so avoid unhandled exception 
                _ = applicationLogger.ErrorAsync("Error in CalculateLapSplice", ex);// Logging != Silently ignore; don't handle, don't rethrow.
            }
            finally
            {
                // Sent after success and failure alike under the key "CalculationsCompleted",
                // unless a project is printing.
                if (!Globals.Default.PrintProject)
                {
                    Messenger.Default.Send(true, "CalculationsCompleted");
                }
            }
        }

        internal void TriggerPostWarningsForLapSplice(string propertyName, object property)
        {
        }
    }
}
