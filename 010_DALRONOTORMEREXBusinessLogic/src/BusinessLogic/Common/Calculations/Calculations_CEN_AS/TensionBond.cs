/*
 * Runs one tension resistance check for an anchor design when the object is constructed. The
 * constructor stores the design and force, creates an empty BO.Bond and calls Calculate. Calculate
 * derives a basic strength and a chain of area and psi factors through GeneralRequirements
 * helpers. It reduces the nominal strength with the seismic helper and GammaN, then divides the
 * summed positive Nz demand by that capacity. Every intermediate value is copied onto result, and
 * Validate runs from a finally block to mark result valid or add an overutilization warning.
 */
using AutoMapper;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using System;
using System.ComponentModel;
using System.Linq;
using BO = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.TensionResult;
using Anchor = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Anchor;
using Design = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects.Design;
using Force = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects.Force;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_CEN_AS
{
    [Serializable]
    public class TensionBond : INotifyPropertyChanged
    {
        private readonly Design design;
        private readonly Force force;
        /// <summary>
        /// Holds all outputs of the check; Calculate fills it during construction, so callers read
        /// it only after the constructor returns.
        /// </summary>
        public BO.Bond result;

        public double LambdaA { get; set; }
        public double CNa { get; set; }
        public double AreaRef { get; set; }
        public double AreaAct { get; set; }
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


        /// <summary>
        /// A field initializer runs before the constructor body, so the logger is already resolved
        /// when the constructor calls Calculate.
        /// </summary>
        readonly IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
        public TensionBond(Design design, Force force)
        {
            this.design = design;
            this.force = force;
            result = new BO.Bond();
            // Calculate runs inside the constructor, so a failing check throws out of
            // construction; design and force must be assigned before it because Calculate reads
            // both.
            Calculate();
        }

        private void Calculate()
        {
            try
            {
                double AlphaEQN = 0;
                double AlphaSus = 0.0;
                double PsiSusS = 0.0;
                // These locals share names with the public properties above and hide them inside
                // this method, so assignments here go to the locals.
                double StrengthBasic = 0.0;

                double Scr;

                double AreaAct;
                double AreaRef, PsiED;

                double TauKCR, PsiG0, PsiG, PsiS;
                double PsiE, GammaN;

                double StrengthNominal;

                double embedment = design.Anchor.Attributes.EmbedmentEffective;

                // CEN_Calc_N_bond Sub

                double Cmin = design.Anchor.Attributes.DispRatioN;

                // One anchor gives AlphaEQN 1.0; any other count gives 0.85, e.g. four
                // coordinates, and so does an empty list.
                if (design.Anchor.Coordinates.Count == 1)
                    AlphaEQN = 1.0;
                else
                    AlphaEQN = 0.85;

                // EQ (20 - 23)
                double efPrime = design.Anchor.Attributes.EmbedmentEffective;

                Scr = design.Anchor.Attributes.TauS;
                // A zero TauS stops the check unless SelectedWorkingLifeValue is 2; with 2 the
                // calculation goes on with Scr at 0.
                if (Scr == 0 && design.Actions.SelectedWorkingLifeValue != 2)
                {
                    design.CanContinueCalculations = false;
                    design.Errors.Add(LocalizedText.AnchorNotApprovedErrorMessage);
                    design.Errorskeys.Add("AnchorNotApprovedErrorMessage");
                    // Returns before any result field is written; the finally block still runs
                    // Validate, so the outcome rests on the DCR the new BO.Bond starts with.
                    return;
                }
                AlphaSus = design.Actions.SustainedN;

                double PSISUSS0 = 0.6;
                PsiSusS = GeneralRequirements.CENComputePSISUS(AlphaSus, PSISUSS0);

                // Calculate sub Anchor Properties
                double TauRK = GeneralRequirements.CENComputeEQ715(design.Anchor.Attributes.DiameterNominal, PsiSusS, design.Anchor.Attributes.TauUC, embedment);
                // This first pass uses the unadjusted embedment and only feeds
                // CENComputeEffectivePrime; both values are replaced below.
                double CCRNP = GeneralRequirements.CENComputeEQ716(TauRK);
                // Recalculate

                double efPrime1 = GeneralRequirements.CENComputeEffectivePrime(design, force, CCRNP, TauRK);

                // Recalculate Anchor Properties
                TauRK = GeneralRequirements.CENComputeEQ715(design.Anchor.Attributes.DiameterNominal, PsiSusS, design.Anchor.Attributes.TauUC, efPrime1);
                // The second pass must follow CENComputeEffectivePrime, which needs the first-pass
                // CCRNP and TauRK; every later step uses these recomputed values.
                CCRNP = GeneralRequirements.CENComputeEQ716(TauRK);

                // The equation result is divided by 1000 before it is used as the basic strength.
                StrengthBasic = GeneralRequirements.CENComputeEQ714(PsiSusS, Scr, design.Anchor.Attributes.DiameterNominal, efPrime1) / 1000;

                //EQ(30)
                AreaAct = GeneralRequirements.ComputeAreaActSlab(design, force, CCRNP, false);

                AreaRef = GeneralRequirements.CENComputeAreaREF(TauRK);

                double DiameterNominal = design.Anchor.Attributes.DiameterNominal;

                double kcr = GeneralRequirements.CENSelectK3(design.Member.State);
                TauKCR = GeneralRequirements.CENComputeEQ719(kcr, DiameterNominal, efPrime1, design.Member.Strength);

                // Calculate Characteristic resistance for single anchors and multiple anchors in tension.

                // Eq. 6.2.8.1a
                PsiG0 = GeneralRequirements.CENComputeEQ718(design.Anchor.Coordinates.Count, Scr, TauKCR);
                PsiG = GeneralRequirements.CENComputeEQ717(PsiG0, design.Geometry.SminGlobal, TauRK);

                // Smallest of the four edge distances; edges 200, 150, 300 and 120 give 120, which
                // alone drives PsiS.
                double all = Math.Min(design.Member.EdgeXM, Math.Min(design.Member.EdgeXP, Math.Min(design.Member.EdgeYM, design.Member.EdgeYP)));

                PsiS = GeneralRequirements.CENComputeEQ720(all, CCRNP);

                // Uses the unadjusted embedment, not efPrime1.
                PsiED = GeneralRequirements.CENComputeEQ705(embedment, design);

                double PsiCX = GeneralRequirements.CENComputeEQ706(GeneralRequirements.ComputeEnPrime(design, force, Points.CPAX, ShearTension.Default), TauRK);
                double PsiCY = GeneralRequirements.CENComputeEQ706(GeneralRequirements.ComputeEnPrime(design, force, Points.CPAY, ShearTension.Default), TauRK);

                // Product of the X and Y factors, each built from ComputeEnPrime at CPAX or CPAY;
                // 0.9 and 0.8 give 0.72.
                PsiE = PsiCX * PsiCY;  //EQUATION has changed EQ 7.1-10

                double GammaMc_Uncr = design.Anchor.Attributes.GammaInstNuncr;
                double GammaMc_Cr = design.Anchor.Attributes.GammaInstNcr;

                double GammaInst = GeneralRequirements.CENSelectGammaInst(GammaMc_Uncr, GammaMc_Cr, design.Member.State);

                // Always evaluated for the "Permanent" case.
                double GammaC = GeneralRequirements.CENSelectGammaC("Permanent");// works with only iteraction

                GammaN = GammaInst * GammaC;

                //CEN_EQ_7_1_3_r3 End

                //STRENGTH CALC BLOCK

                StrengthNominal = GeneralRequirements.CENComputeEQ713(StrengthBasic, AreaAct, AreaRef, PsiG, PsiS, PsiED, PsiE);

                double Vseismic = GeneralRequirements.CENComputeSeismic(design, StrengthNominal, AlphaEQN, Cmin);

                double Capacity = Vseismic / GammaN;

                // Assigns the Demand property, since no local has that name; only positive Nz
                // entries count, so {5, -2, 3} gives 8, and an empty or all non-positive list
                // gives 0.
                Demand = force.Nz.Where(x => x > 0).Sum();

                // Rounded to six decimals with midpoints away from zero, so 12 over 15 gives 0.8;
                // a zero Capacity gives Infinity, or NaN when Demand is also 0, rather than an
                // exception.
                double DCR = Math.Round(Demand / Capacity, 6, MidpointRounding.AwayFromZero);

                //CEN_Calc_N_bond sub End  
                result.EmbedmentEffectivePrime = efPrime1;
                // result.TauRK receives Scr, the anchor's TauS, and result.SCRNP below receives
                // the computed TauRK; PSIG and PsiG, and PSIEC and PsiEC, each get the same value.
                result.TauRK = Scr;
                result.PSIG = PsiG;
                result.PSIEC = PsiE;
                result.AlphaEQN = AlphaEQN;
                result.AlphaSus = AlphaSus;
                result.PSISUS0 = PSISUSS0;
                result.PSISUS = PsiSusS;
                result.StrengthBasic = StrengthBasic;
                result.SCRNP = TauRK;
                result.CCRNP = CCRNP;
                result.AreaAct = AreaAct;
                result.AreaRef = AreaRef;
                result.K3 = kcr;
                result.TauRKC = TauKCR;
                result.PSIG0 = PsiG0;
                result.PsiG = PsiG;
                result.PSIS = PsiS;
                result.PSIRE = PsiED;
                result.PsiEC = PsiE;
                result.GammaN = GammaN;
                // Floating-point division, so a zero factor yields Infinity rather than throwing.
                result.GammaNInv = 1 / GammaN;
                result.GammaInstNInv = 1 / GammaInst;
                result.GammaCNInv = 1 / GammaC;
                result.StrengthNominal = StrengthNominal;
                result.Capacity = Capacity;
                result.Demand = Demand;
                result.DCR = DCR;

            }
            catch (Exception ex)
            {
                // The log call is not awaited; the exception is rethrown with its stack trace, and
                // the finally block runs Validate before it leaves the method.
                applicationLogger.ErrorAsync("Error Occoured in CEN_Calc_N_Bond(): ", ex);
                throw;
            }
            finally
            {
                Validate();
            }
        }


        private void Validate()
        {
            // A DCR of exactly 1 passes; NaN fails the comparison and is marked invalid.
            if (result.DCR <= 1)
            {
                result.IsValid = true;
            }
            else
            {
                result.IsValid = false;
                result.Validations.Add("Warning: Tension Bond Capacity is Overutilized.");
            }
        }

        #region INotifyPropertyChanged Members
        /// <summary>
        /// Keeps subscribers out of the serialized state of this [Serializable] class.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        public void RaisePropertyChanged(string propertyName)
        {
            // The null-conditional call makes raising with no subscribers a no-op.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
