/*
 * Computes tension and shear displacement ratios, each capped at 1.0. Each method picks a tau
 * value, stores it in design.Anchor.Attributes.TauS, then works out an allowed displacement from
 * props. That allowed displacement is written to the anchor attributes before the design
 * displacement is divided by it. Both methods write the same TauS field, so the one called last
 * leaves its value there.
 */
using DALRONO.TORMEREX.Shared;
using System;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations
{
    public partial class CalculationSetup
    {
        /// <summary>
        /// Returns DisplacementN / DispDlsN, clamped only from above. For example, 0.3 against 0.6
        /// gives 0.5, while 0.9 against 0.6 gives 1.0.
        /// </summary>
        private double ComputeDispRatioN(dynamic props)
        {
            double tauS;

            // Only under design method 38 does the working life value choose between the standard
            // and the 100-year tau. Every other method uses the standard one.
            if (Globals.Default.CurrentDesignMethodValue == 38)
            {
                if (design.Actions.SelectedWorkingLifeValue == 1)
                {
                    tauS = CEN_Select_Tau(design.Actions.SeismicCategoryId, design.Member.StateId.ToString(), props); ;
                }
                else
                {
                    tauS = CEN_Select_Tau_100Year(design.Actions.SeismicCategoryId, design.Member.StateId.ToString(), props); ;
                }
            }
            else
            {
                tauS = CEN_Select_Tau(design.Actions.SeismicCategoryId, design.Member.StateId.ToString(), props); ;
            }
            design.Anchor.Attributes.TauS = tauS;

            double DLSNT1 = (double)props.DLSNT1;

            // For anchor family 49, DLSNT1 is scaled by tau (2.0 × 1.5 gives 3.0). Otherwise
            // DLSNT1 is used as is, and tau is only stored.
            if (design.Anchor.Classification.AnchorFamilyId == 49)
            {
                design.Anchor.Attributes.DispDlsN = DLSNT1 * tauS;
            }
            else
            {
                design.Anchor.Attributes.DispDlsN = (double)props.DLSNT1;
            }

            return Math.Min(1.0, design.Actions.DisplacementN / design.Anchor.Attributes.DispDlsN);
        }

        /// <summary>
        /// Mirrors ComputeDispRatioN for shear, using DLSV, DispDlsV and DisplacementV.
        /// </summary>
        private double ComputeDispRatioV(dynamic props)
        {
            double DLSV = (double)props.DLSV;
            double tauS;
            if (Globals.Default.CurrentDesignMethodValue == 38)
            {
                if (design.Actions.SelectedWorkingLifeValue == 1)
                {
                    tauS = CEN_Select_Tau(design.Actions.SeismicCategoryId, design.Member.StateId.ToString(), props); ;
                }
                else
                {
                    tauS = CEN_Select_Tau_100Year(design.Actions.SeismicCategoryId, design.Member.StateId.ToString(), props); ;
                }
            }
            else
            {
                tauS = CEN_Select_Tau(design.Actions.SeismicCategoryId, design.Member.StateId.ToString(), props); ;
            }

            design.Anchor.Attributes.TauS = tauS;

            if (design.Anchor.Classification.AnchorFamilyId == 49)
            {
                design.Anchor.Attributes.DispDlsV = DLSV * tauS;
            }
            else
            {
                design.Anchor.Attributes.DispDlsV = (double)props.DLSV;
            }
            return Math.Min(1.0, design.Actions.DisplacementV / design.Anchor.Attributes.DispDlsV);
        }
    }
}
