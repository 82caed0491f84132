/*
 * Checks concrete pryout under shear for an anchor design. The constructor runs Calculate once.
 * Calculate calls ComputeNominalPryout, which builds a tension breakout result (and, for anchor
 * group 2, a bond result) and keeps the weaker one. Calculate then scales that nominal value by
 * the Kcp factor and a phi factor to get the capacity. It picks a shear demand and writes demand,
 * capacity and their ratio into result. The breakout and bond results stay in public fields so
 * callers can read the intermediate values.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.ShearResult;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.TensionResult;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Logging;
using System;
using System.ComponentModel;
using System.Linq;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_ACI_CSA
{
    [Serializable]
    public class ShearPryout : INotifyPropertyChanged
    {
        #region FIELDS
        private readonly Design design;
        private readonly Force force;
        public Pryout result;
        private const double RCSA = 1.0;
        private double StrengthBasic;
        private double StrengthNominal;
        public BreakoutPryout breakoutResult;
        public BondPryout bondResult;
        #endregion

        #region EVENTS
        [field: NonSerialized] public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region CONSTRUCTORS
        public ShearPryout(Design design, Force force)
        {
            this.design = design;
            this.force = force;
            result = new Pryout();
            breakoutResult = new BreakoutPryout();
            bondResult = new BondPryout();
            Calculate();
        }
        #endregion

        #region METHODS
        public void Calculate()
        {
            bool Torsion = GeneralRequirements.ComputeTorsion(design, force);
            // Kcp is 1 when the effective embedment is below a threshold and 2 otherwise. The
            // threshold depends on the current design unit setting: 65 for setting 2, else 2.5.
            // For example, embedment 3.0 against the 2.5 threshold gives Kcp 2.
            var Kcpcr_MinimumEmbedmentToUseTwoVaules = ((DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit == 2) ? 65 : 2.5);
            var Kcp = (design.Anchor.Attributes.EmbedmentEffective < Kcpcr_MinimumEmbedmentToUseTwoVaules ? 1 : 2);
            // This must run before the CSA/else branch below, because it sets the StrengthNominal
            // and StrengthBasic fields that the branch reads.
            var NominalPryout = ComputeNominalPryout(Kcp, Torsion);
            // Item1 of the pair is the RCSA value used for this calculation, and Item2 is the
            // concrete phi.
            var rcsaAndPhi = GeneralRequirements.ComputePhiConcreteV(design, Failuremode.V_Pryout);
            var PhiConcrete = rcsaAndPhi.Item2;
            var RCSA = rcsaAndPhi.Item1;
            result.Kcp = Kcp;
            // Under CSA the reported strengths are stored already multiplied by phi and the RCSA
            // value. Otherwise they are stored unfactored.
            if (design.Details.IsCSA())
            {
                this.result.StrenghtNominal = this.StrengthNominal * PhiConcrete * RCSA;
                this.result.StrengthBasic = this.StrengthBasic * PhiConcrete * RCSA;
            }
            else
            {
                this.result.StrenghtNominal = this.StrengthNominal;
                this.result.NominalPryout = NominalPryout;
                this.result.StrengthBasic = this.StrengthBasic;
            }
            var Capacity = PhiConcrete * NominalPryout;
            // With torsion the single largest anchor shear governs; otherwise the sum over all
            // anchors does. A zero capacity gives an infinite or NaN ratio, since double division
            // does not throw.
            var Demand = Torsion ? force.MaxV : force.V.Sum();
            var DCR = Demand / Capacity;
            result.NominalPryout = NominalPryout;
            result.PhiConcrete = PhiConcrete;
            result.Capacity = Capacity;
            result.Demand = Demand;
            result.DCR = DCR;
            result.RCSA = RCSA;
        }
        /// <summary>
        /// Always builds a fresh breakout result. For anchor group 2 it also builds a bond result
        /// and uses the smaller nominal strength, with ties going to breakout. For example, bond
        /// 10, breakout 12 and K_CP 2 give 20, and StrengthNominal and StrengthBasic come from
        /// bond. For other groups, bondResult keeps the empty object made in the constructor.
        /// </summary>
        private double ComputeNominalPryout(double K_CP, bool torsional = false)
        {
            this.breakoutResult = new TensionBreakoutToCalculatePryout(design, force, torsional).result;
            double StrengthNominalBreakout = breakoutResult.StrengthNominal;
            double NominalPryout;
            if (design.Anchor.Classification.AnchorGroupId == 2)
            {
                this.bondResult = new TensionBondToCalculatePryout(design, force, torsional).result;
                double StrengthNominalBond = bondResult.StrengthNominal;
                NominalPryout = K_CP * Math.Min(StrengthNominalBond, StrengthNominalBreakout);
                if (StrengthNominalBond < StrengthNominalBreakout)
                {
                    StrengthNominal = StrengthNominalBond;
                    StrengthBasic = bondResult.StrengthBasic;
                }
                else
                {
                    StrengthNominal = StrengthNominalBreakout;
                    StrengthBasic = breakoutResult.StrengthBasic;
                }
            }
            else
            {
                NominalPryout = K_CP * StrengthNominalBreakout;
                StrengthNominal = StrengthNominalBreakout;
                StrengthBasic = breakoutResult.StrengthBasic;
            }
            return NominalPryout;
        }
        private void RaisePropertyChanged(String propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        #endregion
    }
}
