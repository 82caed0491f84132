/*
 * Decides whether steel failure governs a seismic tension design, using resistances the other
 * tension checks have already computed and passed in as a BO.Tension. The constructor stores
 * design and force, creates a BO.Seismic and calls Calculate. Calculate acts only for
 * SeismicCategoryId 10 with one of two below-SDC-D conditions and otherwise leaves result as
 * constructed. It reduces the smallest positive concrete-related resistance by 0.7 and GammaInst
 * and compares the steel resistance against it. It then sets SeismicDuctility on result or records
 * an error on the design, with no Validate step.
 */
using BO = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.TensionResult;
using Anchor = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Anchor;
using Force = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects.Force;
using Design = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects.Design;
using System;
using System.ComponentModel;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.TensionResult;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using System.Collections.Generic;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Shared;
using System.Linq;
using AnchorGroup = DALRONO.TORMEREX.BusinessLogic.Codes.AnchorGroup;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_CEN_AS
{
    [Serializable]
    public class TensionSesimic_CEN : INotifyPropertyChanged
    {
        private readonly Design design;
        private readonly Force force;
        public BO.Seismic result;
        public double Capacity { get; set; }
        public double DCR { get; set; }
        public double DCRMax { get; set; }
        readonly IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        /// <summary>
        /// tension must already hold the Steel, Breakout, Bond, Split and Pullout results, since
        /// Calculate reads all of them.
        /// </summary>
        public TensionSesimic_CEN(Design design, Force force, BO.Tension tension)
        {
            this.design = design;
            this.force = force;
            result = new BO.Seismic();
            Calculate(tension);
        }

        public void Calculate(BO.Tension tension)
        {
            try
            {
                double NRK_S = 0;//(NRK)s
                double NRK_C_2 = 0;//(NRK)c
                double NRK_C_2A = 0;//NRK_c
                double NRK_C_2B = 0;//NRK_cb
                double GammaInstUncr = 0; double GammaInstCr = 0;
                double GammaInst = 0;//Gammainst
                // All three flags start false; only the branches below set them.
                bool SteelFails = false;
                bool SeismicDuctility = false;
                bool PulloutIsZero = false;
                // Any other category or condition skips every assignment.
                if (design.Actions.SeismicCategoryId == 10)
                {
                    if(design.Actions.SeismicConditionNId==(int)SeismicCondition.Seismic_with_Cracking_Below_SDC_D || design.Actions.SeismicConditionNId == (int)SeismicCondition.Seismic_without_Cracking_Below_SDC_D)
                    {//EN1998-4-2018-CEN Specific
                        NRK_S = tension.Steel.NRKF;
                        // Stud and sheeted groups read different gamma pairs; any other group
                        // passes zeros to CENSelectGammaInst.
                        if (design.Anchor.Classification.AnchorGroupId == (int)AnchorGroup.StudGroup)
                        {
                            GammaInstUncr = design.Anchor.Attributes.GammaInstMcUncr;
                            GammaInstCr = design.Anchor.Attributes.GammaInstMcCr;
                        }
                        else if (design.Anchor.Classification.AnchorGroupId == (int)AnchorGroup.SheetedGroup)
                        {
                            GammaInstUncr = design.Anchor.Attributes.GammaInstNuncr;
                            GammaInstCr = design.Anchor.Attributes.GammaInstNcr;
                        }
                        GammaInst = GeneralRequirements.CENSelectGammaInst(GammaInstUncr, GammaInstCr, design.Member.State);

                        // Find the minimum NRKc where Eq. 7.1-7, Eq. 7.1-8, and Eq. 7.1 - 9 are achieved.
                        List<double> failures = new List<double>();
                        failures.Add(tension.Breakout.StrengthBasic);
                        failures.Add(tension.Bond.StrengthBasic);
                        failures.Add(tension.Split.N_RK_F_Split);
                        // The order matters: the group branch keeps only the first three entries,
                        // breakout, bond and split, and leaves pullout out.
                        failures.Add(tension.Pullout.StrengthBasic);

                        // CEN_EQ_8_2_8_0: Calculate NRK_c_2A
                        // Compute the characteristic tensile resistance NRKc for concrete cone failure, concrete pullout
                        // pull-through and combined IE Eq. 8.2-8
                        if (design.Anchor.Coordinates.Count == 1)
                        {
                            // Smallest positive of all four values, times 0.7, over GammaInst;
                            // {40, 30, 0, 50} with GammaInst 1.5 gives 0.7 times 30 over 1.5,
                            // which is 14. If none is positive, Min throws
                            // InvalidOperationException, which is logged and rethrown.
                            NRK_C_2 = ((0.7 * failures.Where(x => x > 0).Min()) / GammaInst);
                            // Steel governs when its resistance does not exceed the reduced
                            // concrete value; NRK_S 12 against 14 sets SteelFails.
                            if (NRK_S <= NRK_C_2)
                                SteelFails = true;
                            else
                                SteelFails = false;
                            // A single anchor always counts as meeting the pullout condition, so
                            // only SteelFails decides ductility.
                            PulloutIsZero = true;
                        }
                        else //For more than 1 anchor
                        {

                            //Calculate NRK_C_2a
                            if (failures.Take(3).Where(x => x > 0 && x != 0).Any() != true)
                                NRK_C_2A = 0;
                            else
                                NRK_C_2A = 0.7 * failures.Take(3).Where(x => x > 0 && x != 0).Min() / GammaInst;
                            // NRK_C_2A is 0 when none of the first three values is positive, and
                            // then only a non-positive NRK_S sets SteelFails.
                            if (NRK_S <= NRK_C_2A)
                                SteelFails = true;
                            else
                                SteelFails = false;

                            //Calculate NRK_C_2b
                            NRK_C_2B = 0.7 * tension.Pullout.StrengthBasic / GammaInst;
                            // NRK_C_2B comes from pullout alone; pullout 60 with GammaInst 1.5
                            // gives 28, and NRK_S 12 sets PulloutIsZero.
                            if (NRK_S <= NRK_C_2B)
                                PulloutIsZero = true;
                            else
                                PulloutIsZero = false;

                            // The governing concrete value is the smaller of the two, so 14 and 28
                            // give 14.
                            NRK_C_2 = Math.Min(NRK_C_2A, NRK_C_2B);
                        }
                        // Check Seismic Ductility
                        result.SeismicDuctility = SeismicDuctility;
                        result.NRKS = NRK_S;
                        result.NRKC = NRK_C_2;
                        result.NRKCA = NRK_C_2A;
                        result.NRKCB = NRK_C_2B;
                        // Ductility needs both flags true; otherwise the error text and its key
                        // are appended to the design lists, which grow again if Calculate is
                        // called a second time.
                        if (SteelFails && PulloutIsZero != false)
                        {
                            SeismicDuctility = true;//5.2.3(5)
                            result.SeismicDuctility = SeismicDuctility;
                        }
                        else
                        {
                            SeismicDuctility = false;
                            result.SeismicDuctility = SeismicDuctility;
                            design.Errors.Add(LocalizedText.SteelFailureDoesNotGovernErrorMessageforCENandAS);
                            design.Errorskeys.Add("SteelFailureDoesNotGovernErrorMessageforCENandAS");
                        }
                        //Seismic Design Steel Strength Equations END
                        //end 6.2.3.4.3 Case 1
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged without awaiting and rethrown; this method has no finally block.
                applicationLogger.ErrorAsync("Error Occoured in Calculate() in TensionSesimic_CEN: ", ex);
                throw;
            }
        }
        #region INotifyPropertyChanged Members
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
