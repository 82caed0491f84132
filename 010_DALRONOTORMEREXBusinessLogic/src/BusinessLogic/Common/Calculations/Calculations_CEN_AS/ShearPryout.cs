/*
 * Works out the concrete pry-out capacity of an anchor layout under shear, compares it with the
 * shear demand, and fills a Pryout result with every intermediate factor. The constructor stores
 * the design and force and runs Calculate at once. Calculate first runs CENComputeVPryoutBR. For
 * anchor group 2 it also runs CENComputeVPryoutBO and copies whichever tension resistance is
 * smaller into the *_Pryout fields. That resistance passes through the GeneralRequirements R
 * factor, k8, seismic and partial-factor steps to a design capacity, and the demand divided by
 * that capacity gives the DCR. Each calculating method logs any exception and returns, so result
 * may be left partly filled.
 */
using System;
using System.ComponentModel;
using System.Linq;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_CEN_AS
{
    #region ShearPryout

    [Serializable()]
    public class ShearPryout : INotifyPropertyChanged
    {
        /// <summary>
        /// Both inputs are read throughout; the helper methods take design as a parameter but still
        /// read this force field for torsion checks, areas, eccentricities and Distance_Z.
        /// </summary>
        private readonly Design design;
        private readonly Force force;
        /// <summary>
        /// Created once in the constructor and changed in place. The BR* fields come from
        /// CENComputeVPryoutBR and the BO* fields from CENComputeVPryoutBO. The *_Pryout fields
        /// hold the set Calculate picks, and the rest hold the final capacity, demand and DCR.
        /// </summary>
        public readonly BusinessObjects.CBP.Calculations.ShearResult.Pryout result;

        // Logging
        IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        #region Constructor

        /// <summary>
        /// Runs the full calculation before returning, so callers only read result; calling
        /// Calculate again recomputes and overwrites the same fields.
        /// </summary>
        public ShearPryout(Design design, Force force)
        {
            this.design = design;
            this.force = force;

            // Create new result
            result = new BusinessObjects.CBP.Calculations.ShearResult.Pryout();

            // Do the calculation
            Calculate();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Steps 7 to 18 in order. N_RK_Pryout becomes a nominal strength through the R factor and
        /// k8 (EQ739). CENComputeSeismicV reduces it by alpha EQ, alpha gap and the displacement
        /// ratio. It is then divided by the installation factor times the Permanent gamma C. The
        /// helpers must run before the copying below, which reads their result fields.
        /// </summary>
        public void Calculate()
        {
            try
            {
                // VarA3 is set only for anchor groups 1 and 2; for any other group it stays 0, the
                // combined partial factor becomes 0 and the double divisions below give infinity
                // or NaN instead of an exception.
                double VarA3 = 0;
                double VarDispRatioP = 0;

                //Step 7
                CENComputeVPryoutBR(design);
                // The same shear displacement ratio feeds the seismic step and is stored as
                // result.DispRatio.
                VarDispRatioP = design.Anchor.Attributes.DispRatioV;

                // Group 1 uses the BR set alone; CENComputeVPryoutBO is not run for it.
                if (design.Anchor.Classification.AnchorGroupId == 1)// Designation as Anchor Bolt
                {
                    //Conclusion AB - VEQ,pry is for cracked concrete
                    //hsEffPrime
                    //CEN 310
                    result.EmbedmentEffectivePrime = result.EffectiveEmbedmentBR;
                    //CEN 311
                    result.K1_Pryout = result.K1BR;
                    //CEN 306
                    result.Area_ACT_Pryout = result.AreaACTBR;
                    //CEN 308
                    result.Area_REF_Pryout = result.AreaREFBR;
                    //CEN 313
                    result.PSI_N_S_Pryout = result.PSINSPryoutBR;
                    //CEN 314
                    result.PSI_N_RE_Pryout = result.PSINREPryoutBR;
                    //CEN 316
                    result.PSI_N_ECx_Pryout = result.PSINECxPryoutBR;
                    //CEN 317
                    result.PSI_N_ECy_Pryout = result.PSINECyPryoutBR;
                    //CEN 315
                    result.PSI_N_EC_Pryout = result.PSINECPryoutBR;
                    //CEN 321
                    result.PSI_N_M_Pryout = result.PSINMPryoutBR;
                    //CEN 297
                    result.N_RK_0_Pryout = result.NRK0PryoutBR;
                    //CEN 322
                    result.N_RK_Pryout = result.NRKPryoutBR;

                    // Both groups take the installation factor from GammaInstVconc; it multiplies
                    // gamma C in step 15.
                    VarA3 = design.Anchor.Attributes.GammaInstVconc;
                }
                else if (design.Anchor.Classification.AnchorGroupId == 2)//Designation as Mechanical Anchor
                {
                    //Conclusion MA - VEQ,pry is for the governing crack type of concrete
                    //Conclusion MA - In case of uncracked concrete at this step calculate EQ 8.137

                    VarA3 = design.Anchor.Attributes.GammaInstVconc;

                    // Must follow CENComputeVPryoutBR, because the comparison below needs
                    // NRKPryoutBR and NRKBO from both runs.
                    CENComputeVPryoutBO(design);

                    // The smaller resistance governs. For example, NRKPryoutBR 40 against NRKBO 55
                    // copies the BR set, while 60 against 55 copies the BO set, and equal values
                    // also take the BO set. The effective embedment copied is the BR one in both
                    // branches.
                    if (result.NRKPryoutBR < result.NRKBO)
                    {
                        //hsEffPrime
                        //CEN 310
                        result.EmbedmentEffectivePrime = result.EffectiveEmbedmentBR;
                        //CEN 311
                        result.K1_Pryout = result.K1BR;
                        //CEN 306
                        result.Area_ACT_Pryout = result.AreaACTBR;
                        //CEN 308
                        result.Area_REF_Pryout = result.AreaREFBR;
                        //CEN 313
                        result.PSI_N_S_Pryout = result.PSINSPryoutBR;
                        //CEN 314
                        result.PSI_N_RE_Pryout = result.PSINREPryoutBR;
                        //CEN 316
                        result.PSI_N_ECx_Pryout = result.PSINECxPryoutBR;
                        //CEN 317
                        result.PSI_N_ECy_Pryout = result.PSINECyPryoutBR;
                        //CEN 315
                        result.PSI_N_EC_Pryout = result.PSINECPryoutBR;
                        //CEN 321
                        result.PSI_N_M_Pryout = result.PSINMPryoutBR;
                        //CEN 297
                        result.N_RK_0_Pryout = result.NRK0PryoutBR;
                        //CEN 322
                        result.N_RK_Pryout = result.NRKPryoutBR;
                    }
                    else
                    {
                        //hsEffPrime
                        //CEN 310
                        result.EmbedmentEffectivePrime = result.EffectiveEmbedmentBR;

                        //CEN 762
                        result.Tau_RK_Pryout = result.TauRKBO;
                        //CEN 713
                        result.Alpha_Sus_Pryout = result.AlphaSusBO;
                        //CEN 712
                        result.PSI_SUS_0_pryout = result.PSISUS0BO;
                        //CEN 711
                        result.PSI_SUS_Pryout = result.PSISUSBO;
                        //CEN 701
                        result.N_RK_0_Pryout = result.NRK0BO;
                        //CEN 703
                        result.S_CR_NP_Pryout = result.SCRNPBO;
                        //CEN 702
                        result.C_CR_NP_Pryout = result.CCRNPBO;
                        //CEN 730
                        result.Area_ACT_Pryout = result.AreaACTBO;
                        //CEN 731
                        result.Area_REF_Pryout = result.AreaREFBO;

                        result.K3BO = result.K3BO;


                        //CEN 764
                        result.Tau_RK_C_Pryout = result.TauRKCBO;
                        //CEN 749 - CEN 701
                        result.PSI_G_0_Pryout = result.PSIG0BO;
                        //CEN 750
                        result.PSI_G_Pryout = result.PSIGBO;
                        //CEN 711
                        result.PSI_S_Pryout = result.PSISBO;
                        //CEN 753
                        result.PSI_RE_Pryout = result.PSIREBO;
                        //CEN 735
                        result.PSI_EC_Pryout = result.PSIECBO;
                        //CEN 748
                        result.N_RK_Pryout = result.NRKBO;

                    }

                }

                //Step 8
                double VarRFactor = GeneralRequirements.CENComputeRFactor(design);

                //Step 9
                double VarK8 = GeneralRequirements.CENSelectK8(design.Anchor.Attributes.EmbedmentEffective);

                //Step 10
                double VarStrengthNominal = GeneralRequirements.CENComputeEQ739(VarRFactor, VarK8, result.N_RK_Pryout);

                //Step 11
                double VarAlphaGap = CENComputeAlphaGapShearPryout(design.Actions.IsFilledHoles);

                //Step 12
                double VarAlphaEQ;
                // The seismic category only matters for a single anchor: category 1 gives 1, any
                // other gives 0.85, and a layout of two or more anchors takes 0.75 whatever the
                // category.
                if (design.Anchor.Coordinates.Count == 1 && design.Actions.SeismicCategoryId == 1)
                {
                    VarAlphaEQ = 1;
                }
                else if (design.Anchor.Coordinates.Count == 1 && design.Actions.SeismicCategoryId != 1) //(.85)Seismic single anchor
                {
                    VarAlphaEQ = 0.85;
                }
                else// (.75)Seismic or non seismic multiple anchors
                {
                    VarAlphaEQ = 0.75;
                }

                //Step 13
                double VarCapacity = GeneralRequirements.CENComputeSeismicV(VarStrengthNominal, VarAlphaEQ, VarDispRatioP, design, VarAlphaGap);

                //Step 14
                double VarEmbedMatGamma = GeneralRequirements.CENSelectGammaC("Permanent");

                //Step 15
                double VarEmbedDesignMatGamma = VarA3 * VarEmbedMatGamma;

                //Step 16
                double VarDesignCapacity = VarCapacity / VarEmbedDesignMatGamma;

                //Step 17
                double VarDemand = 0;
                // When ChkTorsion holds, demand is the unrounded sum of all anchor shears;
                // otherwise it is the largest single anchor shear. For V = {1.234, 2.567}, torsion
                // gives 3.801, while without torsion the result is 2.57 for UnitId 2 and 3 for any
                // other unit.
                if (GeneralRequirements.ChkTorsion(design, force))
                {
                    VarDemand = force.V.Sum();
                }
                else
                {
                    // Rounds to two decimals for UnitId 2 and to a whole number otherwise. Max on
                    // an empty V throws InvalidOperationException, which is caught and logged
                    // below, leaving the final result fields unset.
                    VarDemand = design.Details.UnitId == 2 ? Math.Round(force.V.Max(), 2) : Math.Round(force.V.Max(), 0);
                }

                //Step 18
                double VarDCR = Math.Round(VarDemand / VarDesignCapacity, 6, MidpointRounding.AwayFromZero);

                //Set values into result class object
                result.RFactor = VarRFactor;
                result.K8Pryout = VarK8;
                result.StrenghtNominal = VarStrengthNominal;
                result.AlphaEQ = VarAlphaEQ;
                result.AlphaGap = VarAlphaGap;

                result.DispRatio = VarDispRatioP;

                result.VRKF = VarCapacity;
                result.GammaInst = VarA3;
                result.GammaC = VarEmbedMatGamma;
                result.Gamma = VarEmbedDesignMatGamma;

                // The reciprocals use plain double division, so a zero factor stores infinity
                // instead of throwing.
                result.GammaInstInv = 1 / VarA3;
                result.GammaCInv = 1 / VarEmbedMatGamma;
                result.GammaInv = 1 / VarEmbedDesignMatGamma;

                result.Capacity = VarDesignCapacity;
                result.Demand = VarDemand;
                result.DCR = VarDCR;
            }
            catch (Exception ex)
            {

                //Log error
                applicationLogger.ErrorAsync("Error in CEN Calculate() in ShearPryout : ", ex);
            }
        }

        /// <summary>
        /// Computes the BO resistance set used for anchor group 2. Psi_sus comes from
        /// design.Actions.SustainedN with a fixed 0.6. Scr and ccr are first found from the nominal
        /// effective embedment only to derive the effective embedment prime, then recomputed from
        /// that prime value. N0 from EQ714 is combined with the areas and the group, edge, re and
        /// eccentricity factors in EQ713, and every value is written to the BO fields of result.
        /// </summary>
        public void CENComputeVPryoutBO(Design design)
        {
            try
            {
                double VarTauRK = 0;
                double VarAreaACT = 0;
                double VarPSIG0 = 0;
                double VarPSIG = 0;
                double VarPSIEC = 0;


                double VarEmbedmentEffective = design.Anchor.Attributes.EmbedmentEffective;

                double VarAlphaSusedNewLocal = design.Actions.SustainedN;
                // Fixed here rather than read from the anchor, and stored as PSISUS0BO.
                double VarP_sus0 = 0.6;//CEN287
                double VarPSISUSNew = GeneralRequirements.CENComputePSISUS(VarAlphaSusedNewLocal, VarP_sus0);

                //If tau_co is known from ETA then skip computation in eq 8.45 and select tau_rk=tau_co
                //See if its known and from ETA
                //Assume EQ8.45
                double VarScrNP = GeneralRequirements.CENComputeEQ715(design.Anchor.Attributes.DiameterNominal, VarPSISUSNew, design.Anchor.Attributes.TauUC, VarEmbedmentEffective);
                double VarCcrNP = GeneralRequirements.CENComputeEQ716(VarScrNP);

                //CEN291
                double VarEffectiveEmbedmentPrime = GeneralRequirements.CENComputeEffectivePrime(design, force, VarCcrNP, VarScrNP);
                //hs1 is fixture thickness + grout thickness
                //hs = hs1 (or) hsEff only in LSe

                //Step back to calculate scr.np and ccr.np based on hsefficient updated for Pryout
                VarScrNP = GeneralRequirements.CENComputeEQ715(design.Anchor.Attributes.DiameterNominal, VarPSISUSNew, design.Anchor.Attributes.TauUC, VarEffectiveEmbedmentPrime);
                // Second pass: areas, edge and eccentricity factors below all use these recomputed
                // values, not the first pair.
                VarCcrNP = GeneralRequirements.CENComputeEQ716(VarScrNP);

                //CEN292 - TauRKuncrackedInETAGreport to be input in ETA editor
                VarTauRK = design.Anchor.Attributes.TauS;

                //CEN300
                double VarEQ714 = GeneralRequirements.CENComputeEQ714(VarPSISUSNew, VarTauRK, design.Anchor.Attributes.DiameterNominal, VarEffectiveEmbedmentPrime);
                // The EQ714 value is divided by 1000 before use, as the BR method does with EQ702;
                // NRK0BO holds the scaled value.
                double VarNRKO = VarEQ714 / 1000;

                //CEN285
                double VarAreaREFN = GeneralRequirements.CENComputeAreaREF(VarScrNP);

                // k3 is chosen from the member state and feeds EQ719, whose value is stored as
                // TauRKCBO.
                double VarK3NonSeismic = GeneralRequirements.CENSelectK3(design.Member.State);

                //CEN297
                double VarVb = GeneralRequirements.CENComputeEQ719(VarK3NonSeismic, design.Anchor.Attributes.DiameterNominal, VarEffectiveEmbedmentPrime, design.Member.Strength);

                // With torsion, the actual area is set equal to the reference area and the
                // eccentricity and group factors take the neutral value 1. Without torsion, each
                // is computed from the layout.
                if (!GeneralRequirements.ChkTorsion(design, force))
                {
                    //CEN281
                    VarAreaACT = GeneralRequirements.AreaAnc(design, force, VarCcrNP, true);
                    //CEN294
                    double VarEnPrime = GeneralRequirements.ComputeEnPrime(design, force, 0, DALRONO.TORMEREX.Shared.ShearTension.TorsionX);
                    // The x and y eccentricities each give a factor from EQ706 against scr, and
                    // their product is used; for example 0.9 and 0.8 give 0.72.
                    double VarEnPrime2 = GeneralRequirements.ComputeEnPrime(design, force, 0, DALRONO.TORMEREX.Shared.ShearTension.TorsionY);

                    double VarPSIECx = GeneralRequirements.CENComputeEQ706(VarEnPrime, VarScrNP);
                    double VarPSIECy = GeneralRequirements.CENComputeEQ706(VarEnPrime2, VarScrNP);
                    VarPSIEC = VarPSIECx * VarPSIECy;

                    //CEN293
                    VarPSIG0 = GeneralRequirements.CENComputeEQ718(design.Anchor.Coordinates.Count, VarTauRK, VarVb);

                    VarPSIG = GeneralRequirements.CENComputeEQ717(VarPSIG0, design.Geometry.SminGlobal, VarScrNP);
                }
                else
                {
                    //CEN281
                    VarAreaACT = VarAreaREFN;
                    //CEN294
                    VarPSIEC = 1;
                    VarPSIG0 = 1;

                    //CEN293
                    VarPSIG = 1;
                }


                //CEN296
                double VarPSIS = GeneralRequirements.CENComputeEQ720(Math.Min(design.Member.EdgeXM, Math.Min(design.Member.EdgeXP, Math.Min(design.Member.EdgeYM, design.Member.EdgeYP))), VarCcrNP);

                //CEN298
                double VarPSIRE = GeneralRequirements.CENComputeEQ705(VarEmbedmentEffective, design);

                //CEN312
                double VarPSIN = GeneralRequirements.CENComputeEQ713(VarNRKO, VarAreaACT, VarAreaREFN, VarPSIG, VarPSIS, VarPSIRE, VarPSIEC);

                //Set values into result class object
                result.EffectiveEmbedmentPrime = VarEffectiveEmbedmentPrime;
                result.TauRKBO = VarTauRK;
                result.AlphaSusBO = VarAlphaSusedNewLocal;
                result.PSISUS0BO = VarP_sus0;
                result.PSISUSBO = VarPSISUSNew;
                result.NRK0BO = VarNRKO;
                result.SCRNPBO = VarScrNP;
                result.CCRNPBO = VarCcrNP;
                result.AreaACTBO = VarAreaACT;
                result.AreaREFBO = VarAreaREFN;
                result.K3BO = VarK3NonSeismic;
                result.TauRKCBO = VarVb;
                result.PSIG0BO = VarPSIG0;
                result.PSIGBO = VarPSIG;
                result.PSISBO = VarPSIS;
                result.PSIREBO = VarPSIRE;
                result.PSIECBO = VarPSIEC;
                result.NRKBO = VarPSIN;
            }
            catch (Exception ex)
            {

                //Log error
                applicationLogger.ErrorAsync("Error in CEN CENComputeVPryoutBO() in ShearPryout : ", ex);
            }
        }

        /// <summary>
        /// Computes the BR resistance set used by both groups. Starting ccr and scr come from the
        /// anchor for group 1, from 1.5 and 3 times the effective embedment for group 2, and stay 0
        /// for any other group. After the effective embedment prime is found, ccr is rescaled by
        /// EQ710A and scr rebuilt from it by EQ710B. These drive N0 (EQ702 with k1, divided by
        /// 1000), the area, the edge, re, eccentricity and M factors, and the final EQ701
        /// resistance.
        /// </summary>
        public void CENComputeVPryoutBR(Design design)
        {
            try
            {
                double VarCcrN = 0;
                double VarScrN = 0;
                double VarReEffective = 0;

                if (design.Anchor.Classification.AnchorGroupId == 1)// Designation as Anchor Bolt
                {
                    VarReEffective = design.Anchor.Attributes.EmbedmentEffective;
                    VarCcrN = design.Anchor.Attributes.CcrN;//CEN286
                    VarScrN = design.Anchor.Attributes.ScrN;//CEN286
                }
                else if (design.Anchor.Classification.AnchorGroupId == 2)//Designation as Mechanical Anchor
                {
                    VarReEffective = design.Anchor.Attributes.EmbedmentEffective;
                    // For an effective embedment of 100 this gives ccr = 150 and scr = 300.
                    VarCcrN = 1.5 * VarReEffective;
                    VarScrN = 3 * VarReEffective;
                }


                double VarEffectiveEmbedmentPrime = GeneralRequirements.CENComputeEffectivePrime(design, force, VarCcrN, VarScrN);

                //CEN311
                double VarCcrN1 = GeneralRequirements.CENComputeEQ710A(VarCcrN, VarReEffective, VarEffectiveEmbedmentPrime);
                // The starting values are overwritten so every later step, and CCRNPryoutBR, uses
                // the values adjusted for the prime embedment.
                VarCcrN = VarCcrN1;
                //CEN312
                double VarScrN1 = GeneralRequirements.CENComputeEQ710B(VarCcrN1);
                VarScrN = VarScrN1;

                //CEN310
                double VarK1 = design.Anchor.SelectKc(design.Member.StateId);
                // k1 is chosen from the member state id through the anchor's SelectKc.
                double VarNRKo = GeneralRequirements.CENComputeEQ702(VarK1, design.Member.Strength, VarEffectiveEmbedmentPrime) / 1000;

                // This value is stored as AreaREFBR and goes to EQ701 after the actual area.
                double VarPSI_S_N = GeneralRequirements.CENComputeEQ703(VarScrN);

                //CEN306
                //Area needs centers
                double VarAreaACT;
                double VarPSIN_EC_X;
                double VarPSIN_EC_Y;
                double VarPSIN_EC;
                // With torsion, the actual area takes the same value as the reference area and the
                // eccentricity factors are 1. Without torsion, the area comes from AreaAnc with
                // ccr and the factors from the x and y eccentricities against scr.
                if (!GeneralRequirements.ChkTorsion(design, force))
                {
                    VarAreaACT = GeneralRequirements.AreaAnc(design, force, VarCcrN, true);


                    //CEN321
                    double VarEXPrime = GeneralRequirements.ComputeEnPrime(design, force, 0, DALRONO.TORMEREX.Shared.ShearTension.TorsionX);
                    double VarEYPrime = GeneralRequirements.ComputeEnPrime(design, force, 0, DALRONO.TORMEREX.Shared.ShearTension.TorsionY);
                    VarPSIN_EC_X = GeneralRequirements.CENComputeEQ706(VarEXPrime, VarScrN);
                    VarPSIN_EC_Y = GeneralRequirements.CENComputeEQ706(VarEYPrime, VarScrN);
                    VarPSIN_EC = VarPSIN_EC_X * VarPSIN_EC_Y;
                }
                else
                {
                    VarAreaACT = VarPSI_S_N;
                    VarPSIN_EC_X = 1;
                    VarPSIN_EC_Y = 1;
                    VarPSIN_EC = 1;
                }

                //CEN305
                double VarPSIN_S_e = GeneralRequirements.CENComputeEQ704(Math.Min(design.Member.EdgeXM, Math.Min(design.Member.EdgeXP, Math.Min(design.Member.EdgeYM, design.Member.EdgeYP))), VarCcrN);

                //CEN307
                double VarPSIN_RE = GeneralRequirements.CENComputeEQ705(VarReEffective, design);

                //CEN309
                double VarPSIN_M = GeneralRequirements.CENComputeEQ707(Math.Min(design.Member.EdgeXM, Math.Min(design.Member.EdgeXP, Math.Min(design.Member.EdgeYM, design.Member.EdgeYP))), design.Anchor.Attributes.EmbedmentEffective, force.Distance_Z);

                //CEN313
                double VarPSIN = GeneralRequirements.CENComputeEQ701(VarNRKo, VarAreaACT, VarPSI_S_N, VarPSIN_S_e, VarPSIN_RE, VarPSIN_EC, VarPSIN_M);

                //Set values into result class object
                result.CCRNPryoutBR = VarCcrN;
                result.SCRNPPryoutBR = VarScrN;
                result.EffectiveEmbedmentBR = VarEffectiveEmbedmentPrime;
                result.K1BR = VarK1;
                result.AreaACTBR = VarAreaACT;
                result.AreaREFBR = VarPSI_S_N;
                result.PSINSPryoutBR = VarPSIN_S_e;
                result.PSINREPryoutBR = VarPSIN_RE;
                result.PSINECxPryoutBR = VarPSIN_EC_X;
                result.PSINECyPryoutBR = VarPSIN_EC_Y;
                result.PSINECPryoutBR = VarPSIN_EC;
                result.PSINMPryoutBR = VarPSIN_M;
                result.NRK0PryoutBR = VarNRKo;
                // NRKPryoutBR is what Calculate compares with NRKBO and, when it governs, copies
                // into N_RK_Pryout.
                result.NRKPryoutBR = VarPSIN;
            }
            catch (Exception ex)
            {

                //Log error
                applicationLogger.ErrorAsync("Error in CEN CENComputeVPryoutBR() in ShearPryout : ", ex);
            }
        }

        /// <summary>
        /// Filled holes give 1; unfilled holes give 1 for seismic category 1 and 0.5 for any other
        /// category. Calculate passes design.Actions.IsFilledHoles as the argument.
        /// </summary>
        public double CENComputeAlphaGapShearPryout(bool bP_Fixture_Gap)
        {
            if ((!bP_Fixture_Gap) && (design.Actions.SeismicCategoryId == 1))
            {
                return 1;
            }
            else if ((!bP_Fixture_Gap) && (design.Actions.SeismicCategoryId != 1))
            {
                return 0.5;
            }
            else
            {
                return 1;
            }
        }

        #endregion

        #region INotifyPropertyChanged Members

        [field: NonSerializedAttribute()]
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Uses a null-conditional call, so it does nothing when no handler is attached.
        /// </summary>
        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }

    #endregion
}
