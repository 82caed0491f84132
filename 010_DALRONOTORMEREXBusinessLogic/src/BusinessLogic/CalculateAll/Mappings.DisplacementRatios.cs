/*
 * Computes capped displacement ratios for an anchor design: one for tension (N) and one for shear
 * (V). Each method first selects a tau factor through CEN_Select_Tau or CEN_Select_Tau_100Year,
 * using the current design method and the selected working life. It stores that factor on
 * design.Anchor.Attributes.TauS. It then derives an allowable displacement from props, writes it
 * back to the anchor attributes, and returns the action displacement divided by that limit, capped
 * at 1.0.
 */
using System;
using System.Linq;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects.Product;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CalculateAll
{
    public partial class Mappings
    {
        public double ComputeDispRatioN(dynamic props, Design design)
        {
            // CEN_Select_Tau_100Year is used only when the design method value is 38 and the
            // working life value is not 1. Every other case uses CEN_Select_Tau.
            if (Globals.Default.CurrentDesignMethodValue == 38)
            {
                if (design.Actions.SelectedWorkingLifeValue == 1)
                {
                    design.Anchor.Attributes.TauS = CEN_Select_Tau(design.Actions.SeismicCategoryId,
                        design.Member.StateId.ToString(), props, design);
                }
                else
                {
                    design.Anchor.Attributes.TauS = CEN_Select_Tau_100Year(design.Actions.SeismicCategoryId,
                        design.Member.StateId.ToString(), props, design);
                }
            }
            else
            {
                design.Anchor.Attributes.TauS = CEN_Select_Tau(design.Actions.SeismicCategoryId,
                    design.Member.StateId.ToString(), props, design);
            }

            double FaktorKtauBemessung = design.Anchor.Attributes.TauS;
            double dnG2 = props.DLSNT1;
            // Only anchor family 49 scales the limit by the tau factor. Other families take DLSNT1
            // unchanged. For example, DLSNT1 = 2.0 and TauS = 0.8 give DispDlsN = 1.6 for family
            // 49, but 2.0 otherwise.
            if (design.Anchor.Classification.AnchorFamilyId is 49)
                design.Anchor.Attributes.DispDlsN = dnG2 * FaktorKtauBemessung;
            else
                design.Anchor.Attributes.DispDlsN = props.DLSNT1;

            // With a limit of 1.6, a displacement of 0.8 yields 0.5. A displacement of 2.0 yields
            // 1.0, not 1.25.
            return Math.Min(1.0, design.Actions.DisplacementN / design.Anchor.Attributes.DispDlsN);
        }

        /// <summary>
        /// Mirrors ComputeDispRatioN but uses DLSV and DisplacementV. It recomputes TauS and
        /// overwrites the value the tension method stored.
        /// </summary>
        private double ComputeDispRatioV(dynamic props, Design design)
        {
            double dvG1 = props.DLSV;

            double FaktorKtauBemessung;
            if (Globals.Default.CurrentDesignMethodValue == 38)
            {
                if (design.Actions.SelectedWorkingLifeValue == 1)
                {
                    design.Anchor.Attributes.TauS = CEN_Select_Tau(design.Actions.SeismicCategoryId,
                        design.Member.StateId.ToString(), props, design);
                    FaktorKtauBemessung = design.Anchor.Attributes.TauS;
                }
                else
                {
                    design.Anchor.Attributes.TauS = CEN_Select_Tau_100Year(design.Actions.SeismicCategoryId,
                        design.Member.StateId.ToString(), props, design);
                    FaktorKtauBemessung = design.Anchor.Attributes.TauS;
                }
            }
            else
            {
                design.Anchor.Attributes.TauS = CEN_Select_Tau(design.Actions.SeismicCategoryId,
                    design.Member.StateId.ToString(), props, design);
                FaktorKtauBemessung = design.Anchor.Attributes.TauS;
            }

            if (design.Anchor.Classification.AnchorFamilyId is 49)
                design.Anchor.Attributes.DispDlsV = dvG1 * FaktorKtauBemessung;
            else
                design.Anchor.Attributes.DispDlsV = props.DLSV;

            // The same cap at 1.0 applies, so any displacement above DispDlsV reports exactly 1.0.
            return Math.Min(1.0, design.Actions.DisplacementV / design.Anchor.Attributes.DispDlsV);
        }
    }
}
