/*
 * Works out a tension bond check for one Design and Force as soon as the object is built. The
 * constructor picks one of two Calculate overloads. Each overload gets CNa, the reference and
 * actual areas, the Psi factors and StrengthBasic from GeneralRequirements, combines them into
 * StrengthNominal, and scales that by PhiBond and PhiSeismic to get Capacity. Positive Nz values
 * are summed into Demand, which sets DCR, and a separate sustained-load check fills
 * bondSustainedResult. The values end up both in the public properties and in `result`, and
 * Validate runs in a finally block to set `result.IsValid`.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations;
using TensionResult = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.TensionResult;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_ACI_CSA
{
    [Serializable]
    public class TensionBond : INotifyPropertyChanged
    {
        private readonly Design design;
        private readonly Force force;
        public double LambdaA { get; set; }
        public double CNa { get; set; }
        public double AreaRef { get; set; }
        public double AreaAct { get; set; }
        public TensionResult.Bond result;
        public TensionResult.BondSustained bondSustainedResult;
        public double StrengthBasic { get; set; }
        public double PsiEC { get; set; }
        public double PsiED { get; set; }
        public double PsiG { get; set; }
        public double PsiCP { get; set; }
        public double StrengthNominal { get; set; }
        public double PhiBond { get; set; }
        public double PhiSeismic { get; set; }
        public double Demand { get; set; }
        public double Capacity { get; set; }
        public double DCR { get; set; }

        public TensionBond(Design design, Force force)
        {
            this.design = design;
            this.force = force;

            result = new TensionResult.Bond();
            bondSustainedResult = new TensionResult.BondSustained();
            // The flagged overload runs only when the housekeeping pad is checked and AnchorTo
            // holds the value 2. Every other combination, including a null AnchorTo, uses the
            // parameterless overload.
            if (design.Member.IsHouseKeepingPadChecked != null && design.Member.IsHouseKeepingPadChecked)
            {
                if (design.Member.AnchorTo != null && design.Member.AnchorTo.Value == 2)
                {
                    Calculate(true);
                }
                else
                {
                    Calculate();
                }
            }
            else
            {
                Calculate();
            }
        }

        #region compute
        /// <summary>
        /// This differs from the parameterless overload in three ways. The flag is passed on to
        /// ComputeAreaActSlab, PsiED and PsiCP are fixed at 1, and the sustained demand is built
        /// from the sum of positive Nz instead of the largest one.
        /// </summary>
        private void Calculate(bool BMEAnchorToSlabCondition)
        {
            try
            {
                CNa = GeneralRequirements.ComputeCNa(design);
                AreaRef = ComputeAreaRef();
                AreaAct = GeneralRequirements.ComputeAreaActSlab(design, force, CNa, false, BMEAnchorToSlabCondition);
                LambdaA = GeneralRequirements.ComputeLambdaA(design, true);
                StrengthBasic = GeneralRequirements.ComputeStrenthBasic(design, LambdaA);
                PsiEC = GeneralRequirements.ComputePsiECN(design, force, CNa, false, true);
                PsiED = 1;
                PsiCP = 1;
                PsiG = GeneralRequirements.ComputePsiG(design, force);
                StrengthNominal = ComputeStrengthNominal();
                PhiBond = design.Anchor.Attributes.PhiBond;
                PhiSeismic = design.Actions.PhiSeismic;
                // Capacity is the nominal strength reduced by both phi factors, for example 0.65 *
                // 0.75 * 20 = 9.75.
                Capacity = PhiBond * PhiSeismic * StrengthNominal;
                // Only positive Nz values count as tension. For {5, -3, 2} Demand is 7, and with
                // no positive values it is 0.
                Demand = force.Nz.Where(T => T > 0).Sum(X => X);
                DCR = Demand / Capacity;
                if (design.Actions.SustainedN > 0)
                {
                    bondSustainedResult.Demand = Demand * design.Actions.SustainedN;
                    // Sustained capacity uses StrengthBasic, not StrengthNominal, so the area
                    // ratio and Psi factors play no part here.
                    bondSustainedResult.Capacity = 0.55 * StrengthBasic * PhiBond * PhiSeismic;
                    bondSustainedResult.DCR = bondSustainedResult.Demand / bondSustainedResult.Capacity;
                    if (bondSustainedResult.DCR > 1)
                    {
                        new global::BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("SustainedLoadErrorMessageForCBP", LocalizedText.SustainedLoadErrorMessageForCBP);
                        // The message is added only when the Validations list exists.
                        bondSustainedResult.Validations?.Add(LocalizedText.SustainedLoadErrorMessageForCBP);
                    }
                }
                else
                {
                    bondSustainedResult.Demand = 0;
                    bondSustainedResult.Capacity = 0;
                    bondSustainedResult.DCR = 0;
                }
                // For CSA the stored strengths already include PhiBond, so StrengthNominal 20 with
                // PhiBond 0.65 is stored as 13. Capacity and DCR above use the unscaled value in
                // both cases.
                if (design.Details.IsCSA())
                {
                    result.StrengthNominal = StrengthNominal * PhiBond;
                    result.StrengthBasic = StrengthBasic * PhiBond;
                }
                else
                {
                    result.StrengthNominal = StrengthNominal;
                    result.StrengthBasic = StrengthBasic;
                }

                result.CNa = CNa;
                result.AreaRef = AreaRef;
                result.AreaAct = AreaAct;

                result.PsiEC = PsiEC;
                result.PsiED = PsiED;
                result.PsiCP = PsiCP;
                result.PsiG = PsiG;

                result.PhiBond = PhiBond;
                result.PhiSeismic = PhiSeismic;

                result.Capacity = Capacity;
                result.Demand = Demand;
                result.DCR = DCR;
                // RCSA is always stored as 1 by this class.
                result.RCSA = 1;
                result.LambdaA = LambdaA;
                result.AlphaSeismic_N = design.Anchor.Attributes.AlphaSeismicN;
            }
            catch (Exception) { throw; }
            finally { Validate(); }
        }
        private void Calculate()
        {
            try
            {
                CNa = GeneralRequirements.ComputeCNa(design);
                AreaRef = ComputeAreaRef();
                AreaAct = GeneralRequirements.ComputeAreaActSlab(design, force, CNa, false);
                LambdaA = GeneralRequirements.ComputeLambdaA(design, true);
                StrengthBasic = GeneralRequirements.ComputeStrenthBasic(design, LambdaA);
                PsiEC = GeneralRequirements.ComputePsiECN(design, force, CNa, false, true);
                PsiED = GeneralRequirements.ComputePsiEd(design, CNa);
                PsiCP = GeneralRequirements.ComputePsiCp(design, CNa);
                PsiG = GeneralRequirements.ComputePsiG(design, force);
                StrengthNominal = ComputeStrengthNominal();
                PhiBond = design.Anchor.Attributes.PhiBond;
                PhiSeismic = design.Actions.PhiSeismic;
                Capacity = PhiBond * PhiSeismic * StrengthNominal;
                Demand = force.Nz.Where(T => T > 0).Sum(X => X);
                DCR = Demand / Capacity;
                // Here the largest positive Nz is used, so for {5, -3, 2} the sustained demand is
                // 5 * SustainedN.
                if (design.Actions.SustainedN > 0)
                {
                    // When no force is positive the largest tension is taken as 0, so the
                    // sustained demand is 0.
                    bondSustainedResult.Demand = force.Nz.Where(T => T > 0).DefaultIfEmpty().Max() * design.Actions.SustainedN;
                    bondSustainedResult.Capacity = 0.55 * StrengthBasic * PhiBond * PhiSeismic;
                    bondSustainedResult.DCR = bondSustainedResult.Demand / bondSustainedResult.Capacity;
                    if (bondSustainedResult.DCR > 1)
                    {
                        new global::BusinessObjects.Messages.ErrorMessage.RandomErrorMessage("SustainedLoadErrorMessageForCBP", LocalizedText.SustainedLoadErrorMessageForCBP);
                        bondSustainedResult.Validations?.Add(LocalizedText.SustainedLoadErrorMessageForCBP);
                    }
                }
                else
                {
                    bondSustainedResult.Demand = 0;
                    bondSustainedResult.Capacity = 0;
                    bondSustainedResult.DCR = 0;
                }
                if (design.Details.IsCSA())
                {
                    result.StrengthNominal = StrengthNominal * PhiBond;
                    result.StrengthBasic = StrengthBasic * PhiBond;
                }
                else
                {
                    result.StrengthNominal = StrengthNominal;
                    result.StrengthBasic = StrengthBasic;
                }
                result.CNa = CNa;
                result.AreaRef = AreaRef;
                result.AreaAct = AreaAct;
                result.PsiEC = PsiEC;
                result.PsiED = PsiED;
                result.PsiCP = PsiCP;
                result.PsiG = PsiG;
                result.PhiBond = PhiBond;
                result.PhiSeismic = PhiSeismic;
                result.Capacity = Capacity;
                result.Demand = Demand;
                result.DCR = DCR;
                result.RCSA = 1;
                result.LambdaA = LambdaA;
                result.AlphaSeismic_N = design.Anchor.Attributes.AlphaSeismicN;
            }
            catch (Exception) { throw; }
            finally { Validate(); }
        }
        /// <summary>
        /// This needs AreaAct, AreaRef, every Psi factor and StrengthBasic to be set first, which
        /// is why it is called after them in Calculate. For example, AreaAct 300, AreaRef 400, all
        /// factors 1 and StrengthBasic 20 give 15.
        /// </summary>
        private double ComputeStrengthNominal()
        {
            return (this.AreaAct / this.AreaRef) * this.PsiEC * this.PsiED * this.PsiCP * this.PsiG * this.StrengthBasic;
        }
        /// <summary>
        /// This must run after CNa is set. A CNa of 10 gives (2 * 10)² = 400.
        /// </summary>
        private double ComputeAreaRef()
        {
            return Math.Pow((2 * CNa), 2);
        }

        #endregion

        #region Other methods
        /// <summary>
        /// Because this runs in the finally block, it also runs when a step throws, and then it
        /// judges whatever DCR holds at that point. A NaN DCR fails the &lt;= 1 test, so it gets
        /// the warning.
        /// </summary>
        private void Validate()
        {
            if (DCR <= 1)
            {
                result.IsValid = true;
            }
            else
            {
                result.IsValid = false;
                result.Validations.Add("Warning: Tension Bond Capacity is Overutilized.");
            }
        }
        #endregion

        #region INotifyPropertyChanged Implementation.

        [field: NonSerialized]  // XmlSerialization ignores delegates, but it complains about its presence.
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The event is raised only when at least one handler is attached.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
