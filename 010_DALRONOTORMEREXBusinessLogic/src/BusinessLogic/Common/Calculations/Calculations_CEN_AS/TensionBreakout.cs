/*
 * Runs a tension resistance check for an anchor design during construction. The constructor stores
 * design and force, creates a BO.Breakout and calls Calculate. Calculate takes the critical edge
 * distance and spacing from the anchor attributes or from multiples of the embedment, depending on
 * AnchorGroupId. It adjusts both after deriving an effective embedment, then builds the nominal
 * strength from a basic strength, an area ratio and psi factors. The seismic helper and a rounded
 * GammaN turn that into a capacity for the summed Nz demand, every intermediate goes onto result,
 * and Validate, run from finally, sets IsValid or adds a warning.
 */
using AutoMapper;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using System;
using System.ComponentModel;
using System.Linq;
using BO = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.TensionResult;
using Anchor = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Anchor;
using Design = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects.Design;
using Force = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects.Force;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_CEN_AS
{
    [Serializable]
    public class TensionBreakout : INotifyPropertyChanged
    {
        private readonly Design design;
        private readonly Force force;
        public BO.Breakout result;
        /// <summary>
        /// Resolved in a field initializer, so it exists before the constructor calls Calculate.
        /// </summary>
        readonly IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
        public TensionBreakout(Design design, Force force)
        {
            this.design = design;
            this.force = force;
            result = new BO.Breakout();
            Calculate();
        }

        public void Calculate()
        {
            try
            {
                double EffectiveEmbedment = 0;
                double EffectiveEmbedmentPrime = 0;
                double kc = 0;

                double CCRNBreakout = 0;
                double SCRNBreakout = 0;

                double StrengthBasic = 0; double StrengthNominal;
                //CEN_Calc_N_Breakout Properties

                double AreaActA;
                double AreaRef;
                double PsiS;
                double PsiED;

                double PsiNECx, PsiNECy, PsiNEC;

                double PsiNM;

                double AlphaEQN;
                // Cmin carries DispRatioN to the seismic helper. Demand then sums every Nz entry,
                // negatives included, so {5, -2, 3} gives 6. AlphaEQN is 1.0 for a single anchor
                // with SeismicCategoryId 1, 0.85 for a single anchor in any other category and
                // 0.75 for any group.
                double Cmin = design.Anchor.Attributes.DispRatioN;

                //Demand Assignment

                double Demand = force.Nz.Sum();

                //CEN_Calc_N_Breakout Sub
                if (design.Anchor.Coordinates.Count == 1 && design.Actions.SeismicCategoryId == 1)
                    AlphaEQN = 1.0;
                else if (design.Anchor.Coordinates.Count == 1 && design.Actions.SeismicCategoryId != 1)
                    AlphaEQN = 0.85;
                else
                    AlphaEQN = 0.75;

                // These stay 0 unless AnchorGroupId is 1 or 2; any other id also leaves the
                // embedment and both critical distances at 0, and the calculation continues with
                // those zeros.
                double GammaInstMc_Uncr = 0;
                double GammaInstMc_Cr = 0;
                // Group 1 takes critical distances and gammas directly from the anchor attributes.
                if (design.Anchor.Classification.AnchorGroupId == 1)
                {
                    EffectiveEmbedment = design.Anchor.Attributes.EmbedmentEffective;
                    CCRNBreakout = design.Anchor.Attributes.CcrN;
                    SCRNBreakout = design.Anchor.Attributes.ScrN;

                    GammaInstMc_Uncr = design.Anchor.Attributes.GammaInstMcUncr;
                    GammaInstMc_Cr = design.Anchor.Attributes.GammaInstMcCr;
                }
                else if (design.Anchor.Classification.AnchorGroupId == 2)
                {
                    EffectiveEmbedment = design.Anchor.Attributes.EmbedmentEffective;
                    // Group 2 derives the distances from the embedment, so 100 gives 150 and 300,
                    // and uses the GammaInstN pair instead of GammaInstMc.
                    CCRNBreakout = 1.5 * EffectiveEmbedment;
                    SCRNBreakout = 3 * EffectiveEmbedment;

                    GammaInstMc_Uncr = design.Anchor.Attributes.GammaInstNuncr;
                    GammaInstMc_Cr = design.Anchor.Attributes.GammaInstNcr;
                }

                // EQ (23)
                double efPrime = GeneralRequirements.CENComputeEffectivePrime(design, force, CCRNBreakout, SCRNBreakout);
                // efPrime is computed from the distances before adjustment, so it must come before
                // they are recomputed.
                EffectiveEmbedmentPrime = efPrime;

                // CCR is rescaled from both embedments, and SCR is then rebuilt from the new CCR,
                // so the two steps must keep this order.
                CCRNBreakout = GeneralRequirements.CENComputeEQ710A(CCRNBreakout, EffectiveEmbedment, efPrime);

                //EQ(25)
                SCRNBreakout = GeneralRequirements.CENComputeEQ710B(CCRNBreakout);
                //recalculating

                //EQ(26)
                kc = design.Anchor.SelectKc(design.Member.StateId);
                // SelectKc is called again with the same StateId instead of reusing kc; the
                // result, using efPrime, is divided by 1000.
                StrengthBasic = GeneralRequirements.CENComputeEQ702(design.Anchor.SelectKc(design.Member.StateId), design.Member.Strength, efPrime) / 1000;

                //EQ(30)
                AreaActA = GeneralRequirements.ComputeAreaActSlab(design, force, CCRNBreakout, false);

                double min;
                // Smallest of the four edge distances, shared by PsiS and PsiNM.
                min = Math.Min(design.Member.EdgeXM, Math.Min(design.Member.EdgeXP, Math.Min(design.Member.EdgeYM, design.Member.EdgeYP)));

                AreaRef = GeneralRequirements.CENComputeEQ703(SCRNBreakout);   //Eq. 7.1-3 GP

                PsiS = GeneralRequirements.CENComputeEQ704(min, CCRNBreakout);//EQ35

                // PsiED and PsiNM use the unadjusted EffectiveEmbedment, while StrengthBasic uses
                // efPrime.
                PsiED = GeneralRequirements.CENComputeEQ705(EffectiveEmbedment, design);

                PsiNECx = GeneralRequirements.CENComputeEQ706(GeneralRequirements.ComputeEnPrime(design, force, Points.CPAX, ShearTension.Default), SCRNBreakout);
                PsiNECy = GeneralRequirements.CENComputeEQ706(GeneralRequirements.ComputeEnPrime(design, force, Points.CPAY, ShearTension.Default), SCRNBreakout);

                // Product of the X and Y factors, each from ComputeEnPrime at CPAX or CPAY against
                // the adjusted SCR.
                PsiNEC = PsiNECx * PsiNECy;

                PsiNM = GeneralRequirements.CENComputeEQ707(min, EffectiveEmbedment);//EQ36

                double Seismic = GeneralRequirements.CENComputeEQ701(StrengthBasic, AreaActA, AreaRef, PsiS, PsiED, PsiNEC, PsiNM);

                StrengthNominal = Seismic;

                double Vseismic = GeneralRequirements.CENComputeSeismic(design, StrengthNominal, AlphaEQN, Cmin);
                // Passes the member state as the StateId number in text form.
                double GammaMc = GeneralRequirements.CENSelectGammaInst(GammaInstMc_Uncr, GammaInstMc_Cr, design.Member.StateId.ToString());// works with only iteraction
                double GammaC = GeneralRequirements.CENSelectGammaC("Permanent");// works with only iteraction

                double GammaInst = GammaMc;
                double GammaC_N = GammaC;

                // Rounded to two decimals before dividing; GammaC 1.5 and GammaInst 1.2 give 1.8,
                // so Vseismic 90 yields a capacity of 50. GammaNBreakoutInv uses this rounded
                // value, but the two separate gamma inverses do not.
                double GammaN = Math.Round(GammaC_N * GammaInst, 2);
                double Capacity = Vseismic / GammaN;
                // Six-decimal ratio with midpoints away from zero, so demand 40 over capacity 50
                // gives 0.8; a zero capacity gives Infinity or NaN, not an exception.
                double DCR = Math.Round(Demand / Capacity, 6, MidpointRounding.AwayFromZero);
                //CEN_EQ_7_1_7_GP_End

                //CEN_Calc_N_Breakout Sub End

                result.EffectiveEmbedmentPrime = EffectiveEmbedmentPrime;
                result.CCRNBreakout = CCRNBreakout;
                result.SCRNBreakout = SCRNBreakout;
                result.K1 = kc;
                result.StrengthBasic = StrengthBasic;
                result.AreaAct = AreaActA;
                result.AreaRef = AreaRef;
                result.PsiNS = PsiS;
                result.PsiNRE = PsiED;
                result.PsiNECx = PsiNECx;
                result.PsiNECy = PsiNECy;
                result.PsiNEC = PsiNEC;
                result.PsiNM = PsiNM;
                result.StrengthNominal = StrengthNominal;
                result.AlphaEQN = AlphaEQN;
                // Stores the raw DispRatioN that was used as Cmin.
                result.DispRatioBreakout = design.Anchor.Attributes.DispRatioN;
                result.GammaN = GammaN;
                result.GammaNBreakoutInv = 1 / GammaN;
                result.GammaInstNBreakoutInv = 1 / GammaInst;
                result.GammaCNBreakoutInv = 1 / GammaC_N;
                result.Capacity = Capacity;
                result.Demand = Demand;
                result.DCR = DCR;

            }

            catch (Exception ex)
            {
                // Logged without awaiting and rethrown; finally runs Validate before the exception
                // leaves.
                applicationLogger.ErrorAsync("Error Occoured in CEN_Calc_N_Breakout(): ", ex);
                throw;
            }
            finally
            {
                Validate();
            }
        }

        private void Validate()
        {
            // A DCR of exactly 1 passes; NaN fails the comparison and gets the warning.
            if (result.DCR <= 1)
            {
                result.IsValid = true;
            }
            else
            {
                result.IsValid = false;
                result.Validations.Add("Warning: Tension Breakout Capacity is Overutilized.");
            }
        }
        #region INotifyPropertyChanged Members
        /// <summary>
        /// Keeps subscribers out of serialized state.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
