/*
 * Computes the concrete breakout strength of an anchor group in tension, and its
 * demand-to-capacity ratio, all during construction. The constructor stores the design and force,
 * creates the result object, and runs one of two Calculate overloads. The boolean overload runs
 * when the housekeeping-pad flag is set and AnchorTo equals 2; the parameterless one runs
 * otherwise. Each overload fills the public properties in order (lambda, embedment, projected
 * areas, basic strength, modification factors, nominal strength), then applies resistance and
 * seismic factors to get Capacity and DCR. Intermediate values are copied into result; any
 * exception is logged and rethrown, so construction fails with it.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using System;
using System.ComponentModel;
using System.Windows;
using DALRONO.TORMEREX.Shared;
using System.Data;
using System.Linq;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations;
using TensionResult = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.TensionResult;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_ACI_CSA
{
    /// <summary>
    /// TensionBreakout class containing calculations for Tension(Breakout)
    /// </summary>
    [Serializable]
    public class TensionBreakout : INotifyPropertyChanged
    {
        /// <summary>
        /// private fields
        /// </summary>
        private readonly Design design;
        /// <summary>
        /// Supplies the per-anchor axial values Nz that are summed for Demand and passed to the
        /// area and eccentricity helpers.
        /// </summary>
        private readonly Force force;

        /// <summary>
        /// public members
        /// </summary>
        public TensionResult.Breakout result;
        /// <summary>
        /// First value returned by ComputePhiConcreteN; it enters Capacity and the reported
        /// strengths only when the design uses CSA.
        /// </summary>
        private double RCSA;


        /// <summary>
        /// properties
        /// </summary>
        public double LambdaA { get; set; }

        public double EffectiveEmbedmentPrime { get; set; }

        public double AreaAct { get; set; }

        public double AreaRef { get; set; }

        public double StrengthBasic { get; set; }

        public double PsiECN { get; set; }

        public double PsiEDN { get; set; }

        public double PsiCN { get; set; }

        public double PsiCPN { get; set; }

        public double StrengthNominal { get; set; }

        public double PhiConcrete { get; set; }

        public double PhiSeismic { get; set; }

        public double Demand { get; set; }

        public double Capacity { get; set; }

        public double DCR { get; set; }

        /// <summary>
        /// Resolved by the field initializer, which runs before the constructor body, so it is
        /// available to the catch blocks of the Calculate call made there.
        /// </summary>
        private IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="design"></param>
        /// <param name="force"></param>
        public TensionBreakout(Design design, Force force)
        {
            this.design = design;
            this.force = force;
            result = new TensionResult.Breakout();
            // Only a set pad flag combined with AnchorTo equal to 2 picks the slab-condition
            // overload; every other combination uses the general calculation.
            if (design.Member.IsHouseKeepingPadChecked != null && design.Member.IsHouseKeepingPadChecked)
            {
                if (design.Member.AnchorTo != null && design.Member.AnchorTo.Value == 2)
                {
                    Calculate(true);
                }
                else Calculate();
            }
            else
            {
                Calculate();
            }
        }

        #region methods
        /// <summary>
        /// Slab-condition variant: it takes the effective embedment as stored, always uses the slab
        /// area with the condition flag forwarded, and fixes PsiEDN and PsiCPN at 1.
        /// </summary>
        public void Calculate(bool BMEAnchorToSlabCondition)
        {
            try
            {
                // (5.2.3.2a)
                LambdaA = GeneralRequirements.ComputeLambdaA(design, false);

                EffectiveEmbedmentPrime = design.Anchor.Attributes.EmbedmentEffective; //No need to calculate EffectiveEmbedmentPrime seperate BME anchor to slab condition.

                // The projection distance is 1.5 times the embedment, e.g. an embedment of 100
                // gives 150.
                AreaAct = GeneralRequirements.ComputeAreaActSlab(design, force, 1.5 * EffectiveEmbedmentPrime, false, BMEAnchorToSlabCondition);

                AreaRef = GeneralRequirements.ComputeAreaRef(EffectiveEmbedmentPrime);

                // Kept only for the report; the same selection is repeated as the first argument
                // of ComputeStrengthBasic.
                double k1 = design.Anchor.SelectKc(design.Member.StateId);

                StrengthBasic = GeneralRequirements.ComputeStrengthBasic(design.Anchor.SelectKc(design.Member.StateId), LambdaA, EffectiveEmbedmentPrime,
                    design.Member.Strength, design.Anchor.Classification.AnchorGroupId, Globals.Default.ToCurrentDesignUnit);

                PsiECN = GeneralRequirements.ComputePsiECN(design, force, EffectiveEmbedmentPrime, false, false);

                PsiEDN = 1.0;

                PsiCN = GeneralRequirements.ComputePsiCN(design);

                // Default factor value set to 1
                PsiCPN = 1.0;    // for Post Installed Anchor

                // The area ratio is capped at the anchor count, e.g. 4 anchors, AreaRef 900 and
                // AreaAct 4000 give min(4000, 3600) / 900 = 4. With no coordinates the ratio, and
                // therefore the strength, is 0.
                StrengthNominal = (Math.Min(AreaAct, (design.Anchor.Coordinates.Count) * AreaRef) / AreaRef) * PsiECN * PsiEDN * PsiCN * PsiCPN * StrengthBasic;    // (5.2.3a)

                #region Tension Breakout Final Calcs

                (RCSA, PhiConcrete) = GeneralRequirements.ComputePhiConcreteN(design, Failuremode.N_Breakout);

                // PhiSeismic = 1  - Seismic Design Category be(if it's non seismic one) A and B
                // PhiSeismic = 0.75  - Seismic Design Category be(if it's not) C, D, E and F
                PhiSeismic = design.Actions.PhiSeismic;

                // Demand calculation code

                Demand = force.Nz.Where(x => x > 0).Sum();


                // Result Object Properties
                result.LambdaA = LambdaA;
                result.EffectiveEmbedmentPrime = EffectiveEmbedmentPrime;
                result.AreaRef = AreaRef;
                result.AreaAct = AreaAct;
                result.K1 = k1;
                result.PsiECN = PsiECN;
                result.PsiEDN = PsiEDN;
                result.PsiCN = PsiCN;
                result.PsiCPN = PsiCPN;

                // Capacity calculation code
                if (design.Details.IsCSA())
                {
                    Capacity = RCSA * PhiConcrete * PhiSeismic * StrengthNominal;
                    result.StrengthNominal = RCSA * StrengthNominal * PhiConcrete;
                    result.StrengthBasic = RCSA * StrengthBasic * PhiConcrete;
                }
                else
                {
                    Capacity = PhiConcrete * PhiSeismic * StrengthNominal;
                    result.StrengthNominal = StrengthNominal;
                    result.StrengthBasic = StrengthBasic;
                }

                // DCR calculation code
                DCR = Demand / Capacity;

                result.PhiConcrete = PhiConcrete;
                result.PhiSeismic = PhiSeismic;
                result.Capacity = Capacity;
                result.Demand = Demand;
                result.DCR = DCR;
                result.RCSA = RCSA;

                #endregion
            }
            catch (Exception ex)
            {
                #region Logging
                // `throw;` keeps the original stack trace, so the caller, including the
                // constructor, still sees the failure after it is logged.
                applicationLogger.ErrorAsync("Error Occoured in DCR_Tension_Breakout(): " + ex.Message, ex);
                #endregion

                throw;
            }
           
        }

        /// <summary>
        /// General variant: the embedment is adjusted by ComputeEffectiveEmbedmentPrime, the area
        /// depends on the design preset, and the edge and splitting factors are computed rather
        /// than fixed.
        /// </summary>
        public void Calculate()
        {
            try
            {
                // (5.2.3.2a)
                LambdaA = GeneralRequirements.ComputeLambdaA(design, false);

                EffectiveEmbedmentPrime = GeneralRequirements.ComputeEffectiveEmbedmentPrime(design.Anchor.Attributes.EmbedmentEffective, design, force, false);


                // Decided by the global preset rather than by the design passed in, so the same
                // design can give different areas under different presets.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.MetalDecking)
                {
                    AreaAct = GeneralRequirements.ComputeAreaActDeck(design);
                }
                else
                {
                    AreaAct = GeneralRequirements.ComputeAreaActSlab(design, force, 1.5 * EffectiveEmbedmentPrime, false);
                }


                AreaRef = GeneralRequirements.ComputeAreaRef(EffectiveEmbedmentPrime);

                double k1 = design.Anchor.SelectKc(design.Member.StateId);

                StrengthBasic = GeneralRequirements.ComputeStrengthBasic(design.Anchor.SelectKc(design.Member.StateId), LambdaA, EffectiveEmbedmentPrime,
                    design.Member.Strength, design.Anchor.Classification.AnchorGroupId, Globals.Default.ToCurrentDesignUnit);

                PsiECN = GeneralRequirements.ComputePsiECN(design, force, EffectiveEmbedmentPrime, false, false);

                // Incorrect Nominal Strength of Pry-out value issue
                if (design.Anchor.Classification.AnchorFamilyId == 15)
                {
                    PsiEDN = 1;
                }
                else
                {
                    PsiEDN = GeneralRequirements.ComputePsiEd(design, 1.5 * EffectiveEmbedmentPrime);
                }

                PsiCN = GeneralRequirements.ComputePsiCN(design);

                // Unlike the slab-condition variant, this factor comes from the design and the
                // adjusted embedment instead of a fixed 1.
                PsiCPN = GeneralRequirements.ComputePsiCPN(design, EffectiveEmbedmentPrime);    // for Post Installed Anchor

                // Same capped area ratio as the other variant, but built from the adjusted
                // embedment and the computed PsiEDN and PsiCPN.
                StrengthNominal = (Math.Min(AreaAct, (design.Anchor.Coordinates.Count) * AreaRef) / AreaRef) * PsiECN * PsiEDN * PsiCN * PsiCPN * StrengthBasic;    // (5.2.3a)

                #region Tension Breakout Final Calcs

                (RCSA, PhiConcrete) = GeneralRequirements.ComputePhiConcreteN(design, Failuremode.N_Breakout);

                // PhiSeismic = 1  - Seismic Design Category be(if it's non seismic one) A and B
                // PhiSeismic = 0.75  - Seismic Design Category be(if it's not) C, D, E and F
                PhiSeismic = design.Actions.PhiSeismic;

                // Demand calculation code

                Demand = force.Nz.Where(x => x > 0).Sum();

           
                // Result Object Properties
                result.LambdaA = LambdaA;
                result.EffectiveEmbedmentPrime = EffectiveEmbedmentPrime;
                result.AreaRef = AreaRef;
                result.AreaAct = AreaAct;
                result.K1 = k1;
                result.PsiECN = PsiECN;
                result.PsiEDN = PsiEDN;
                result.PsiCN = PsiCN;
                result.PsiCPN = PsiCPN;

                // Capacity calculation code
                if (design.Details.IsCSA())
                {
                    Capacity = RCSA * PhiConcrete * PhiSeismic * StrengthNominal;
                    result.StrengthNominal = RCSA * StrengthNominal * PhiConcrete;
                    result.StrengthBasic = RCSA * StrengthBasic * PhiConcrete;
                }
                else
                {
                    Capacity = PhiConcrete * PhiSeismic * StrengthNominal;
                    result.StrengthNominal = StrengthNominal;
                    result.StrengthBasic = StrengthBasic;
                }

                // DCR calculation code
                DCR = Demand / Capacity;

                result.PhiConcrete = PhiConcrete;
                result.PhiSeismic = PhiSeismic;
                result.Capacity = Capacity;
                result.Demand = Demand;
                result.DCR = DCR;
                result.RCSA = RCSA;

                #endregion
            }
            catch (Exception ex)
            {
                #region Logging
                applicationLogger.ErrorAsync("Error Occoured in DCR_Tension_Breakout(): " + ex.Message, ex);
                #endregion

                throw;
            }
        }


        #endregion

        #region event handler
        /// <summary>
        /// event handler
        /// </summary>
        /// <param name="propertyName"></param>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The event's backing field is NonSerialized, so attached handlers are not carried along
        /// when this object is serialized. This helper invokes the handlers only if any are
        /// attached.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
