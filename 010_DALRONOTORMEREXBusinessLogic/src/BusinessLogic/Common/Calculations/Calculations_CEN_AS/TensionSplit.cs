/*
 * Assesses concrete splitting under tension for one anchor design and stores every intermediate
 * factor in a Split result. The constructor keeps the design and force and runs Calculate at once,
 * so the result is filled when construction returns. Calculate first calls CEN_Check_Splitting,
 * which runs CEN_Valid_B1 and CEN_Valid_B2, and computes splitting only when both fail.
 * CEN_Valid_B1 can write CcrSP and ScrSP back into the shared design attributes, and Calculate
 * reads those attributes afterwards, so the check must come first. The basic resistance from
 * CEN_Select_N0_RK_SP is scaled by area and psi factors, adjusted for seismic action, divided by
 * the partial factor and compared with the summed tension.
 */
using System;
using System.ComponentModel;
using System.Linq;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.TensionResult;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Core;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_CEN_AS
{
    public class TensionSplit : INotifyPropertyChanged
    {
        private readonly Design design;
        private readonly Force force;
        /// <summary>
        /// Created once by the constructor; each Calculate call overwrites its fields rather than
        /// creating a new Split.
        /// </summary>
        public Split result;
        private IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        /// <summary>
        /// Calculate runs inside the constructor, so any exception it rethrows makes construction
        /// fail.
        /// </summary>
        public TensionSplit(Design design, Force force, Tension tension)
        {
            this.design = design;
            this.force = force;
            this.result = new Split();
            Calculate(tension);
        }

        public void Calculate(Tension tension)
        {
            try
            {
                double eccN, nrkB, cCrSp, nRkSp, area1, area0, psiS, psiRe, psiH, psiEc, scrSp, gammaSplit, gammaInstSplit, alphaEQNSplit;
                double value1, value7, value8, value17, value24, value25, value26, value38, value39;
                // Every working value starts at zero, so when the splitting branch is skipped the
                // result fields below are still written, all as zeros, DCR included.
                eccN = 0;
                nrkB = 0;
                cCrSp = 0;
                nRkSp = 0;
                area1 = 0;
                area0 = 0;
                psiS = 0;
                psiRe = 0;
                psiH = 0;
                psiEc = 0;
                scrSp = 0;
                gammaSplit = 0;
                gammaInstSplit = 0;
                alphaEQNSplit = 0;
                value1 = 0;
                value7 = 0;
                value8 = 0;
                value17 = 0;
                value24 = 0;
                value25 = 0;
                value26 = 0;
                value38 = 0;
                value39 = 0;

                // Entered only when neither the edge-distance and thickness condition (B1) nor the
                // reinforcement condition (B2) holds.
                if (this.CEN_Check_Splitting())
                {
                    // A single anchor keeps the full seismic factor of 1; any other anchor count
                    // uses 0.85.
                    if (design.Anchor.Count == 1)
                    {
                        alphaEQNSplit = 1;
                    }
                    else
                    {
                        alphaEQNSplit = 0.85;
                    }

                    // Setting Characteristic Resistance in General Requirements for Prerequisites
                    nrkB = CEN_Select_N0_RK_SP(tension);

                    // Group 1 uses effective embedment and the Msp installation factors, group 2
                    // uses nominal embedment and the N factors, and any other group leaves these
                    // values at zero. CcrSP and ScrSP are read after CEN_Check_Splitting has run,
                    // so for group 2 they hold the values CEN_Valid_B1 has just written.
                    if (design.Anchor.Classification.AnchorGroupId == 1)
                    {
                        value1 = design.Anchor.Attributes.EmbedmentEffective;
                        cCrSp = design.Anchor.Attributes.CcrSP;
                        scrSp = design.Anchor.Attributes.ScrSP;
                        value17 = design.Anchor.Attributes.GammaInstMspUncr;
                        gammaInstSplit = design.Anchor.Attributes.GammaInstMspCr;

                    }
                    else if (design.Anchor.Classification.AnchorGroupId == 2)
                    {
                        value1 = design.Anchor.Attributes.EmbedmentNominal;
                        cCrSp = design.Anchor.Attributes.CcrSP;
                        scrSp = design.Anchor.Attributes.ScrSP;
                        value17 = design.Anchor.Attributes.GammaInstNuncr;
                        gammaInstSplit = design.Anchor.Attributes.GammaInstNcr;
                    }

                    area1 = GeneralRequirements.AreaAnc(design, force, cCrSp, false);
                    area0 = GeneralRequirements.CENComputeEQ703(scrSp);
                    // psiS takes the smallest of the four edge distances, so only the closest edge
                    // affects it.
                    psiS = GeneralRequirements.CENComputeEQ704(Math.Min(design.Member.EdgeXM, Math.Min(design.Member.EdgeXP, Math.Min(design.Member.EdgeYM, design.Member.EdgeYP))), cCrSp);

                    psiRe = GeneralRequirements.CENComputeEQ705(value1, design);

                    // Separate eccentricity factors are computed for the Tension and Tension_M
                    // cases and then multiplied together into psiEc.
                    value7 = GeneralRequirements.CENComputeEQ706(GeneralRequirements.ComputeEnPrime(design, force, DALRONO.TORMEREX.Shared.Points.AnchorFactored, DALRONO.TORMEREX.Shared.ShearTension.Tension), scrSp);
                    value8 = GeneralRequirements.CENComputeEQ706(GeneralRequirements.ComputeEnPrime(design, force, DALRONO.TORMEREX.Shared.Points.AnchorFactored, DALRONO.TORMEREX.Shared.ShearTension.Tension_M), scrSp);
                    psiEc = value7 * value8;

                    psiH = GeneralRequirements.CENComputeEQ724(design.Member.Thickness, design.Anchor.Attributes.MinThickness, Math.Min(design.Member.EdgeXM, Math.Min(design.Member.EdgeXP, Math.Min(design.Member.EdgeYM, design.Member.EdgeYP))), value1);
                    // Setting Characteristic Resistance with all concrete modified factors applied in General Requirements
                    nRkSp = GeneralRequirements.CENComputEQ723(nrkB, area1, area0, psiS, psiRe, psiEc, psiH);

                    value24 = GeneralRequirements.CENComputeSeismic(design, nRkSp, alphaEQNSplit, design.Anchor.Attributes.DispRatioN);

                    // StateId 2 selects the installation factor read from the Uncr or Nuncr
                    // attribute; every other state uses the cracked value.
                    value25 = design.Member.StateId == 2 ? value17 : gammaInstSplit;
                    value26 = GeneralRequirements.CENSelectGammaC("Permanent");

                    // The overall partial factor is the installation factor times the concrete
                    // factor for the permanent situation. For example, 1.2 × 1.5 gives 1.8, so a
                    // seismic-adjusted resistance of 36 gives a design resistance of 20.
                    gammaSplit = value25 * value26;

                    value38 = value24 / gammaSplit;

                    // The ratio uses the total tension over all anchors and is rounded to six
                    // decimals, with midpoints rounded away from zero. For example, an Nz sum of
                    // 12 against 20 gives 0.6.
                    value39 = Math.Round(force.Nz.Sum() / value38, 6, MidpointRounding.AwayFromZero);
                }
                // These fields are written whether or not the branch ran; when it was skipped they
                // carry the initial zeros.
                result.C_CR_SP_Split = cCrSp;
                result.S_CR_SP_Split = scrSp;
                result.Alpha_EQ_N_Split = alphaEQNSplit;
                result.N_RK_0_Split = nrkB;
                result.Area_ACT_Split = area1;
                result.Area_REF_Split = area0;
                result.PSI_S_Split = psiS;
                result.PSI_RE_Split = psiRe;
                result.PSI_H_Split = psiH;
                result.Ecc_N_Split = eccN;
                result.PSI_EC_Split = psiEc;
                result.Gamma_Split = gammaSplit;
                result.Gamma_Split_Inv = 1 / gammaSplit;
                result.Gamma_Inst_Split_Inv = 1 / value25;
                result.Gamma_C_Split_Inv = 1 / value26;
                result.N_RK_Split = nRkSp;
                result.N_RK_F_Split = value24;
                result.N_RD_Split = value38;
                result.N_ED_Split = force.Nz.Sum();
                result.DCR = value39;
            }
            catch (Exception ex)
            {
                // The error is logged and rethrown, so a partly filled result is never returned.
                applicationLogger.ErrorAsync("Error Occoured in Calculate() in TensionSplit: ", ex);
                throw;
            }
        }

        /// <summary>
        /// Returns true, meaning splitting must be assessed, only when CEN_Valid_B1 and
        /// CEN_Valid_B2 both return false.
        /// </summary>
        public bool CEN_Check_Splitting()
        {
            bool valid_B1 = CEN_Valid_B1();
            bool valid_B2 = CEN_Valid_B2();

            if (valid_B1 || valid_B2)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Tests the edge-distance and thickness condition. For group 2 it also writes the resolved
        /// CcrSP and ScrSP into the design attributes, which Calculate reads later. An exception is
        /// logged and gives false.
        /// </summary>
        public bool CEN_Valid_B1()
        {
            try
            {
                double cCrSp = 0;
                double value2;
                bool value3 = false;

                if (design.Anchor.Classification.AnchorGroupId == 1)
                {
                    cCrSp = design.Anchor.Attributes.CcrSP;
                }
                else if (design.Anchor.Classification.AnchorGroupId == 2)
                {
                    // Family 53 keeps the stored CcrSP; every other group 2 anchor derives it from
                    // the ratio of thickness to nominal embedment.
                    if (design.Anchor.Classification.AnchorFamilyId == 53)
                    {
                        cCrSp = design.Anchor.Attributes.CcrSP;
                    }
                    else
                    {
                        // The ratio falls into three ranges: 2 or more gives hnom, between 1.3 and
                        // 2 the value falls linearly, and 1.3 or less gives 2.4 hnom. For example,
                        // thickness 300 with hnom 200 gives a ratio of 1.5, so cCrSp = 2 × 200 ×
                        // 1.0 = 400. The ranges meet, giving hnom at 2 and 2.4 hnom at 1.3.
                        value2 = design.Member.Thickness / design.Anchor.Attributes.EmbedmentNominal;
                        if (value2 >= 2.0)
                        {
                            cCrSp = design.Anchor.Attributes.EmbedmentNominal;
                        }
                        else if (value2 < 2.0 && value2 > 1.3)
                        {
                            cCrSp = 2 * design.Anchor.Attributes.EmbedmentNominal * (2.5 - value2);
                        }
                        else if (value2 <= 1.3)
                        {
                            cCrSp = 2.4 * design.Anchor.Attributes.EmbedmentNominal;
                        }
                    }
                    design.Anchor.Attributes.CcrSP = cCrSp;

                    // For every group 2 anchor, family 53 included, ScrSP is overwritten with
                    // twice CcrSP.
                    design.Anchor.Attributes.ScrSP = 2 * cCrSp;
                }

                //  The failure mode of splitting of concrete will be assessed if the requirements given in EN 1992-4:2018(E), clause 7.4.3.3(1) and (2) are both violated.


                if (design.Anchor.Count > 1)
                {
                    // A group needs its closest edge at 1.2 times cCrSp and a single anchor at 1.0
                    // times, and both need the member at least MinThickness thick. With cCrSp 400,
                    // the closest edge must be 480 for a group and 400 for one anchor.
                    if ((Math.Min(design.Member.EdgeXM, Math.Min(design.Member.EdgeXP, Math.Min(design.Member.EdgeYM, design.Member.EdgeYP))) >= 1.2 * cCrSp)  && 
                        design.Member.Thickness >= design.Anchor.Attributes.MinThickness)
                    {
                        value3 = true;
                    }
                    else
                    {
                        value3 = false;
                    }
                }
                else
                {
                    if (Math.Min(design.Member.EdgeXM, Math.Min(design.Member.EdgeXP, Math.Min(design.Member.EdgeYM, design.Member.EdgeYP))) >= 1.0 * cCrSp
                        && design.Member.Thickness >= design.Anchor.Attributes.MinThickness)
                    {
                        value3 = true;
                    }
                    else
                    {
                        value3 = false;
                    }
                }

                return value3;
            }
            catch (Exception ex)
            {
                // After logging, control falls through to return false, so splitting is then
                // assessed unless B2 holds.
                applicationLogger.ErrorAsync("Error Occoured in CEN_Valid_B1() in TensionSplit: ", ex);
            }
            return false;
        }

        public bool CEN_Valid_B2()
        {
            // B2 holds only when supplemental reinforcement is present and StateId is 1.
            if (design.Member.IsReinforcedSupplemental && design.Member.StateId == 1)
                return true;

            return false;
        }

        /// <summary>
        /// Picks the basic splitting resistance from the tension results: group 2 takes the lower
        /// of bond and breakout, and group 1 the lower of pullout and breakout. Any other group, or
        /// an exception, returns 0.
        /// </summary>
        public double CEN_Select_N0_RK_SP(Tension tension)
        {
            try
            {
                if (design.Anchor.Classification.AnchorGroupId == 2) // E1			
                {
                    return Math.Min(tension.Bond.StrengthBasic, tension.Breakout.StrengthBasic);
                }
                else if (design.Anchor.Classification.AnchorGroupId == 1) // Mechanical
                {
                    // A zero pullout strength is treated as absent, so breakout alone is used
                    // instead of Math.Min returning 0.
                    if (tension.Pullout.StrengthBasic == 0)
                    {
                        return tension.Breakout.StrengthBasic;
                    }
                    return Math.Min(tension.Pullout.StrengthBasic, tension.Breakout.StrengthBasic);
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error Occoured in CEN_Select_N0_RK_SP() in TensionSplit: ", ex);
            }
            return 0;
        }

        #region Notify
        /// <summary>
        /// Keeps the event's subscribers out of serialized field data.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(string propertyName)
        {
            // The null-conditional invoke does nothing when no handler is attached.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion Notify
    }
}
