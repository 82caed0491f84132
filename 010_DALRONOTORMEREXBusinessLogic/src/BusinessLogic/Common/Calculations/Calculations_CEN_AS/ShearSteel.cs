/*
 * Works out the steel shear capacity of each anchor and the governing demand/capacity ratio,
 * filling a Steel result. Calculate, run by the constructor, builds up to two candidate sets. The
 * standard set, for group 1, uses the product's k7, alpha V and gamma Ms. The new set, for group 2
 * and for group 1 with connection style 2, uses k6, steel area and strengths. The set with the
 * larger maximum per-anchor ratio governs. Its gamma is also written to
 * design.Anchor.Attributes.GammaVSteel, which ShearSteelLever reads, so ShearSteel must run first
 * on a design.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Core;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_CEN_AS
{
    [Serializable()]
    public class ShearSteel : INotifyPropertyChanged
    {
        private readonly Design design;
        private readonly Force force;
        public readonly BusinessObjects.CBP.Calculations.ShearResult.Steel result;

        #region Constructor

        /// <summary>
        /// Runs the calculation before returning. Validate runs in Calculate's finally block, so
        /// IsValid is set even when a step throws, and the exception still reaches the caller.
        /// </summary>
        public ShearSteel(Design design, Force force)
        {
            this.design = design;
            this.force = force;

            // Create new result
            result = new BusinessObjects.CBP.Calculations.ShearResult.Steel();

            // Do the calculation
            Calculate();
        }

        #endregion

        #region Methods

        public void Calculate()
        {
            try
            {
                double VarAlphaEQVS = 0;
                double VarAlphaGapV = 0;
                double VarTo = 0;
                bool bIsFilledHole = design.Actions.IsFilledHoles;

                // One zero entry per anchor, so DCRList has an entry for each anchor even when
                // neither set is computed, as for a group other than 1 or 2.
                var rkFactors = new List<double>();
                for (int l = 0; l < design.Anchor.Coordinates.Count; l++)
                {
                    rkFactors.Add(0);
                }
                //Step 15
                VarAlphaEQVS = GeneralRequirements.CENComputeAlphaEQVS(design.Anchor.Coordinates.Count);

                VarAlphaGapV = CENComputeAlphaGapShearSteel(bIsFilledHole);

                VarTo = design.Anchor.Attributes.DispRatioV;

                // Pre-filled because the loops below assign by index, and a List indexer throws
                // for positions that do not exist yet.
                var newvsBR = new List<double>();
                for (int l = 0; l < design.Anchor.Coordinates.Count; l++)
                {
                    newvsBR.Add(0);
                }

                var newvsBO = new List<double>();
                for (int l = 0; l < design.Anchor.Coordinates.Count; l++)
                {
                    newvsBO.Add(0);
                }

                // Only group 1 uses the standard set; group 2 sets its inputs to 0 and leaves the
                // flag false, so those zeros never reach a division.
                bool bShearStateSelectStandard = false;
                double VarK7 = 0;
                double VarAlphaV = 0;
                double VarGammaMsV = 0;

                //Designation as Anchor Bolt
                if (design.Anchor.Classification.AnchorGroupId == 1)
                {
                    bShearStateSelectStandard = true;
                    VarK7 = design.Anchor.Attributes.FactorK7;
                    VarAlphaV = GeneralRequirements.CENSelectVRKSteel(design.Actions.SeismicCategoryId, design);
                    VarGammaMsV = design.Anchor.Attributes.GammaMsV;
                }
                //Designation as mechanical anchor
                else if (design.Anchor.Classification.AnchorGroupId == 2)
                {
                    bShearStateSelectStandard = false;
                    VarK7 = 0;
                    VarAlphaV = 0;
                    VarGammaMsV = 0;
                }//end else if

                double VarK7BR = 0;
                double VarStrengthNominalBR = 0;
                double VarVRKSteelBR = 0;
                double VarArgammaVSteelBR = 0;
                double VarXXXMaxBR = 0;
                double VarXXXMaxFBR = 0;

                double VarK7BO = 0;
                double VarStrengthNominalBO = 0;
                double VarV0RKSteelBO = 0;
                double VarVRKSteelBO = 0;
                double VarArgammaVSteelBO = 0;
                double VarRBRDemandBR = 0;
                double VarRBRCapacityBO = 0;
                double VarMaxRXVBRBR = 0;

                // The design capacity is the seismic-reduced strength divided by gamma Ms, and
                // each anchor's ratio is its shear over that capacity, rounded to 6 places. The
                // largest ratio and that anchor's shear are kept. For a capacity of 20 and V = {5,
                // 12, 8}, the ratios are 0.25, 0.6 and 0.4, giving a maximum of 0.6 with demand
                // 12. The maximum starts at 0, so if no ratio is above 0 the demand stays 0.
                if (bShearStateSelectStandard == true)
                {

                    VarK7BR = GeneralRequirements.CENSelectK7(VarK7, design);
                    VarStrengthNominalBR = GeneralRequirements.CENCompute735(VarK7BR, VarAlphaV);
                    VarVRKSteelBR = GeneralRequirements.CENComputeSeismicV(VarStrengthNominalBR, VarAlphaEQVS, VarTo, design, VarAlphaGapV);
                    VarArgammaVSteelBR = VarVRKSteelBR / VarGammaMsV;

                    for (int i = 0; i < design.Anchor.Coordinates.Count; i++)
                    {
                        // force.V is indexed up to Coordinates.Count - 1, so it needs an entry for
                        // each anchor.
                        newvsBR[i] = Math.Round((force.V[i] / VarArgammaVSteelBR), 6, MidpointRounding.AwayFromZero);
                        if (newvsBR[i] > VarXXXMaxBR)
                        {
                            VarXXXMaxBR = newvsBR[i];
                            VarXXXMaxFBR = force.V[i];
                        }
                    }
                }//end if

                bool bShearStateSelectNew = false;
                double VarK7BONew = 0;
                double VarStrengthNominalBONew = 0;
                double VarVRKSteelBRNew = 0;
                double VarVRKSteelSCNew = 0;
                double VarFactorRKcSeismic2018New = 0;
                double VarVRKSteelBONew = 0;
                double VarArgammaVSteelBONew = 0;
                double VarXXXMaxBONew = 0;
                double VarXXXMaxFBONew = 0;
                double VarAlphaVSteelNew = 0;

                //Designation as Anchor Bolt
                if (design.Anchor.Classification.AnchorGroupId == 1)
                {
                    //Conditions in Conclusion MA
                    if (design.Anchor.Classification.ConnectionStyleId == 2)
                    {
                        bShearStateSelectNew = true;
                        // The negation of IsBrittle is passed to CENSelectK7, as in the group-2
                        // branch.
                        bool bbrittle = !(design.Anchor.Attributes.IsBrittle);

                        //v0RK_s
                        var AseV = design.Anchor.Attributes.EffectiveSteelArea;
                        // The ultimate and yield strengths are both scaled by 1000 here, as in
                        // the mechanical-anchor branch below.
                        var futa = design.Anchor.Attributes.MaterialUltimate / 1000;
                        var fya = design.Anchor.Attributes.MaterialYield / 1000;

                        VarK7BONew = GeneralRequirements.CENSelectK7(bbrittle);
                        // The last argument here is a fixed 1, where the group-2 branch passes the
                        // alpha V from CENSelectAlphaVSeis.
                        VarStrengthNominalBONew = GeneralRequirements.CENComputeV0RKSteel(GeneralRequirements.CENSelectK6(futa), AseV, futa, 1);
                        // In the new set, gamma Ms comes from the ultimate and yield strengths
                        // rather than from the anchor's GammaMsV attribute.
                        VarArgammaVSteelBONew = GeneralRequirements.CENComputeGammaMsV(futa, fya);
                    }
                }//end if
                 //Designation as Mechanical Anchor
                else if (design.Anchor.Classification.AnchorGroupId == 2)
                {
                    bShearStateSelectNew = true;

                    VarK7BONew = GeneralRequirements.CENSelectK7(!(design.Anchor.Attributes.IsBrittle));
                    var varK6BONew = GeneralRequirements.CENSelectK6(design.Anchor.Attributes.MaterialUltimate / 1000);
                    var VarAseVBONew = design.Anchor.Attributes.EffectiveSteelArea;
                    var futaBONew = design.Anchor.Attributes.MaterialUltimate / 1000;
                    var fyaBONew = design.Anchor.Attributes.MaterialYield / 1000;

                    VarAlphaVSteelNew = GeneralRequirements.CENSelectAlphaVSeis(design.Actions.SeismicCategoryId, design);
                    VarStrengthNominalBONew = GeneralRequirements.CENComputeV0RKSteel(varK6BONew, VarAseVBONew, futaBONew, VarAlphaVSteelNew);
                    VarArgammaVSteelBONew = GeneralRequirements.CENComputeGammaMsV(futaBONew, fyaBONew);
                }//end else if
                // The new set first passes k7 through CENSelectK7 again with the design. It then
                // combines it with V0 in CENCompute735 and applies the seismic reduction. Dividing
                // by gamma Ms gives one design capacity shared by every anchor, and the per-anchor
                // ratios follow as in the standard set.
                if (bShearStateSelectNew == true)
                {
                    VarVRKSteelBRNew = GeneralRequirements.CENSelectK7(VarK7BONew, design);
                    VarVRKSteelSCNew = GeneralRequirements.CENCompute735(VarVRKSteelBRNew, VarStrengthNominalBONew);
                    VarFactorRKcSeismic2018New = GeneralRequirements.CENComputeSeismicV(VarVRKSteelSCNew, VarAlphaEQVS, VarTo, design, VarAlphaGapV);
                    VarVRKSteelBONew = VarFactorRKcSeismic2018New / VarArgammaVSteelBONew;

                    for (int i = 0; i < design.Anchor.Coordinates.Count; i++)
                    {
                        newvsBO[i] = Math.Round((force.V[i] / VarVRKSteelBONew), 6, MidpointRounding.AwayFromZero);
                        if (newvsBO[i] > VarXXXMaxBONew)
                        {
                            VarXXXMaxBONew = newvsBO[i];
                            VarXXXMaxFBONew = force.V[i];
                        }
                    }
                }//end if

                // When both sets exist, the one with the larger maximum ratio governs and a tie
                // goes to the new set. For example, a new maximum of 0.8 against a standard 0.7
                // picks the new set and its per-anchor list.
                if (bShearStateSelectStandard && bShearStateSelectNew)
                {
                    if (VarXXXMaxBONew >= VarXXXMaxBR)
                    {
                        VarK7BO = VarVRKSteelBRNew;
                        VarArgammaVSteelBO = VarArgammaVSteelBONew;
                        VarVRKSteelBO = VarFactorRKcSeismic2018New;
                        VarStrengthNominalBO = VarVRKSteelSCNew;
                        VarV0RKSteelBO = VarStrengthNominalBONew;
                        VarRBRDemandBR = VarXXXMaxFBONew;
                        VarRBRCapacityBO = VarVRKSteelBONew;

                        VarMaxRXVBRBR = VarXXXMaxBONew;
                        rkFactors = newvsBO;
                    }
                    else if (VarXXXMaxBONew < VarXXXMaxBR)
                    {
                        VarK7BO = VarK7BR;
                        VarArgammaVSteelBO = VarGammaMsV;
                        VarVRKSteelBO = VarVRKSteelBR;
                        VarStrengthNominalBO = VarStrengthNominalBR;
                        VarV0RKSteelBO = VarAlphaV;
                        VarRBRDemandBR = VarXXXMaxFBR;
                        VarRBRCapacityBO = VarArgammaVSteelBR;

                        VarMaxRXVBRBR = VarXXXMaxBR;
                        rkFactors = newvsBR;
                    }
                }
                else if (bShearStateSelectStandard)
                {
                    VarK7BO = VarK7BR;
                    VarArgammaVSteelBO = VarGammaMsV;
                    VarVRKSteelBO = VarVRKSteelBR;
                    VarStrengthNominalBO = VarStrengthNominalBR;
                    VarV0RKSteelBO = VarAlphaV;
                    VarRBRDemandBR = VarXXXMaxFBR;
                    VarRBRCapacityBO = VarArgammaVSteelBR;

                    VarMaxRXVBRBR = VarXXXMaxBR;
                    rkFactors = newvsBR;
                }
                else if (bShearStateSelectNew)
                {
                    VarK7BO = VarVRKSteelBRNew;
                    VarArgammaVSteelBO = VarArgammaVSteelBONew;
                    VarVRKSteelBO = VarFactorRKcSeismic2018New;
                    VarStrengthNominalBO = VarVRKSteelSCNew;
                    VarV0RKSteelBO = VarStrengthNominalBONew;
                    VarRBRDemandBR = VarXXXMaxFBONew;
                    VarRBRCapacityBO = VarVRKSteelBONew;

                    VarMaxRXVBRBR = VarXXXMaxBONew;
                    rkFactors = newvsBO;
                }

                //Set values into result class object
                result.AlphaEQV = VarAlphaEQVS;
                result.AlphaGapV = VarAlphaGapV;

                //to
                result.DispRatioV = VarTo;
                result.K7V = VarK7BO;
                result.GammaVSteel = VarArgammaVSteelBO;
                // Written to the shared anchor attributes as well as to result; ShearSteelLever
                // later divides by this attribute.
                design.Anchor.Attributes.GammaVSteel = VarArgammaVSteelBO;

                // If no set was computed the gamma is 0, and this double division stores infinity.
                result.GammaVSteelInv = 1 / VarArgammaVSteelBO;
                result.VRKFSteel = VarVRKSteelBO;
                result.StrengthNominal = VarStrengthNominalBO;
                result.V0RKSteel = VarV0RKSteelBO;
                result.Demand = VarRBRDemandBR;
                result.Capacity = VarRBRCapacityBO;
                // DCR is the governing anchor's ratio, while DCRList keeps the ratio of every
                // anchor from the chosen set.
                result.DCR = VarMaxRXVBRBR;
                result.DCRList = rkFactors;
            }
            catch (Exception)
            {
                // Exceptions are passed on unchanged; the finally block still runs Validate before
                // they leave the method.
                throw;
            }
            finally
            {
                Validate();
            }
        }

        /// <summary>
        /// A DCR of exactly 1 still counts as valid; each call with a DCR above 1 appends the
        /// warning again, so repeated calls add it more than once.
        /// </summary>
        private void Validate()
        {
            if (result.DCR <= 1)
            {
                result.IsValid = true;
            }
            else
            {
                result.IsValid = false;
                result.Validations.Add("Warning: Shear Steel Capacity is Overutilized.");
            }
        }

        /// <summary>
        /// Gives 0.5 only for unfilled holes outside seismic category 1, and 1 otherwise, matching
        /// the pryout version.
        /// </summary>
        public double CENComputeAlphaGapShearSteel(bool bP_Fixture_Gap)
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
        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
