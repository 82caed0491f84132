/*
 * Checks the steel shear capacity of an anchor loaded through a lever arm, starting from its
 * bending resistance, and fills a SteelLever result. Calculate, run by the constructor, takes M0
 * from ComputeElastic of the steel area and the ultimate strength, or from the product value for
 * other group-1 anchors. That M0 is reduced for tension by CENCompute738 and turned into a shear
 * resistance with the restraint factor and lever length by CENCompute737. The partial factor is
 * design.Anchor.Attributes.GammaVSteel, the value ShearSteel writes.
 */
using System;
using System.ComponentModel;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Core;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_CEN_AS
{
    [Serializable()]
    public class ShearSteelLever : INotifyPropertyChanged
    {
        private readonly Design design;
        private readonly Force force;
        public readonly BusinessObjects.CBP.Calculations.ShearResult.SteelLever result;
        // Logging
        IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        #region Constructor

        /// <summary>
        /// nED and nRD are only copied into the result; v_ED_Steel is the demand and tensionSteel
        /// reduces the bending resistance.
        /// </summary>
        public ShearSteelLever(Design design, Force force, double fAseV, double nED, double nRD, double v_ED_Steel, double tensionSteel)
        {
            this.design = design;
            this.force = force;

            // Create new result
            result = new BusinessObjects.CBP.Calculations.ShearResult.SteelLever();

            // Do the calculation
            Calculate(fAseV, nED, nRD, v_ED_Steel, tensionSteel);
        }

        #endregion

        #region Methods

        public void Calculate(double fAseV, double nED, double nRD, double v_ED_Steel, double tensionSteel)
        {
            try
            {
                double VarAlphaM = 0;
                double VarA3 = 0;
                double VarNlever = 0;
                double VarE1 = 0;
                double VarNED = 0;
                double VarNRD = 0;
                double VarM0RKs = 0;
                double VarMRKs = 0;
                double VarVRKs = 0;
                double VarGammaMsV = 0;
                double VarDCR = 0;

                // Seismic categories 9 and 10 add an error and its key to the design, but the
                // calculation still runs to the end.
                if (design.Actions.SeismicCategoryId == 9 || design.Actions.SeismicCategoryId == 10)
                {
                    design.Errors.Add(LocalizedText.SeismicNotPermittedStandoffErrorMessage);
                    design.Errorskeys.Add("SeismicNotPermittedStandoffErrorMessage");
                }

                double VarMua = 0;
                double VarfutaVS = 0;
                double VarAseVS = 0;
                // Group 1 with connection style 2 and group 2 compute M0 from the steel area.
                // Other group-1 anchors use the product's M0Rks, and any other group leaves M0 at
                // 0.
                if (design.Anchor.Classification.AnchorGroupId == 1 && design.Anchor.Classification.ConnectionStyleId == 2)// Designation as Anchor Bolt & Headbolt
                {
                    double VarfutaVSAnchor = design.Anchor.Attributes.MaterialUltimate;
                    VarfutaVS = VarfutaVSAnchor / 1000;
                    VarAseVS = design.Anchor.Attributes.EffectiveSteelArea;
                    VarMua = GeneralRequirements.ComputeElastic(VarAseVS);
                    VarM0RKs = GeneralRequirements.CENComputeM0RKSteel(VarMua, VarfutaVS);
                }
                else if (design.Anchor.Classification.AnchorGroupId == 1)
                {
                    // A product M0Rk,s is in kN·m (a design in US units is calculated as its metric twin);
                    // the computed ones above are in kN·mm.
                    VarM0RKs = design.Anchor.Attributes.M0Rks * 1000;
                }
                else if (design.Anchor.Classification.AnchorGroupId == 2) // Designation as mechanical anchors
                {
                    VarAseVS = design.Anchor.Attributes.EffectiveSteelArea;
                    VarfutaVS = design.Anchor.Attributes.MaterialUltimate / 1000;
                    VarMua = GeneralRequirements.ComputeElastic(VarAseVS);
                    VarM0RKs = GeneralRequirements.CENComputeM0RKSteel(VarMua, VarfutaVS);
                }//end else if

                VarAlphaM = design.Fixture.Restraint;
                //CEN603
                double varSpallingFac = GeneralRequirements.ComputeSpallingFactor(design);
                // Division binds before addition, so a height of 10 and a thickness of 20 give 10
                // + 10 = 20.
                VarE1 = design.Fixture.Height + design.Fixture.Thickness / 2;
                VarA3 = GeneralRequirements.CENCompute602(varSpallingFac, VarE1, design);
                // result.VarA3 receives this difference, while the length from CENCompute602 is
                // stored as LengthA.
                VarNlever = VarA3 - VarE1;
                VarNED = nED;
                VarNRD = nRD;

                //CEN604
                VarMRKs = GeneralRequirements.CENCompute738(VarM0RKs, tensionSteel);

                VarVRKs = GeneralRequirements.CENCompute737(VarAlphaM, VarMRKs, VarA3);

                // A gamma of 0 here makes the capacity infinite and the DCR 0 rather than
                // throwing.
                VarGammaMsV = design.Anchor.Attributes.GammaVSteel;
                double VarSteelDesignStrength = VarVRKs / VarGammaMsV;

                // For a demand of 6 and a capacity of 15, the DCR is 0.4.
                VarDCR = Math.Round(v_ED_Steel / VarSteelDesignStrength, 6, MidpointRounding.AwayFromZero);

                //Set values into result class object
                result.AlphaM = VarAlphaM;
                result.VarA3 = VarNlever;
                result.VarE1 = VarE1;
                result.LengthA = VarA3;
                result.NEDLever = VarNED;
                result.NRDLever = VarNRD;
                result.M0RKLever = VarM0RKs;
                result.MRKLever = VarMRKs;
                result.VRKLever = VarVRKs;

                result.GammaLever = VarGammaMsV;
                result.GammaLeverInv = 1 / VarGammaMsV;

                result.Capacity = VarSteelDesignStrength;
                result.Demand = v_ED_Steel;
                result.Elastic = VarMua;
                result.DCR = VarDCR;

                result.FutaV = VarfutaVS;
            }
            catch (Exception ex)
            {
                // Logged and then rethrown, whereas the pryout calculation only logs.
                applicationLogger.ErrorAsync("Error in CEN Calculate() in ShearSteelLever : ", ex);
                throw;
            }
        }

        /// <summary>
        /// Writes the verdict to the design itself rather than to result, and a DCR of exactly 1
        /// counts as valid.
        /// </summary>
        private void Validate()
        {
            if (result.DCR <= 1)
            {
                design.IsDesignValid = true;
            }
            else
            {
                design.IsDesignValid = false;
                design.Errors.Add("Warning: Shear Steel lever Capacity is Overutilized.");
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
