/*
 * Works out the bond strength terms used by the pryout calculation, without any demand, capacity
 * or DCR. The constructor runs Calculate once. Calculate gets CNa and AreaRef, then either takes
 * AreaAct and PsiEC from the slab geometry or, in the torsional case, sets AreaAct to AreaRef and
 * PsiEC to 1. The remaining factors come from GeneralRequirements, and the values are copied into
 * `result`.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations;
using TensionResult = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.TensionResult;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using MoreLinq;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_ACI_CSA
{
    [Serializable]
    public class TensionBondToCalculatePryout : INotifyPropertyChanged
    {
        private readonly Design design;
        private readonly Force force;
        public double LambdaA { get; set; }
        public double CNa { get; set;}
        public double AreaRef { get; set; }
        public double AreaAct { get; set; }
        public TensionResult.BondPryout result;
        public double StrengthBasic { get; set; }
        public double PsiEC { get; set; }
        public double PsiED { get; set; }
        public double PsiG { get; set; }
        public double PsiCP { get; set; }
        
        public double StrengthNominal { get; set; }

        public TensionBondToCalculatePryout(Design design, Force force, bool torsional = false)
        {
            this.design = design;
            this.force = force;
            result = new TensionResult.BondPryout();
            Calculate(torsional);
        }
        #region compute

        private void Calculate(bool torsional = false)
        {
            try
            {
                CNa = GeneralRequirements.ComputeCNa(design);
                AreaRef = ComputeAreaRef();
                // In the non-torsional case, true is passed as the fourth argument of
                // ComputeAreaActSlab and ComputePsiECN, while TensionBond passes false there.
                if (!torsional)
                {
                    AreaAct = GeneralRequirements.ComputeAreaActSlab(design, force, CNa, true);
                    PsiEC = GeneralRequirements.ComputePsiECN(design, force, CNa, true, true);
                }
                else
                {
                    // Setting AreaAct equal to AreaRef makes the area ratio in StrengthNominal
                    // exactly 1. For example, with AreaRef 400, AreaAct is also 400.
                    AreaAct = AreaRef;
                    PsiEC = 1;
                }
                LambdaA = GeneralRequirements.ComputeLambdaA(design, true);
                StrengthBasic = GeneralRequirements.ComputeStrenthBasic(design, LambdaA);
                PsiED = GeneralRequirements.ComputePsiEd(design, CNa);
                PsiG = GeneralRequirements.ComputePsiG(design, force);
                PsiCP = GeneralRequirements.ComputePsiCp(design, CNa);
                StrengthNominal = ComputeStrengthNominal();

                // The strengths are stored unscaled, with no PhiBond or CSA branch as in
                // TensionBond.
                result.StrengthNominal = StrengthNominal;
                result.CNa = CNa;
                result.AreaRef = AreaRef;
                result.AreaAct = AreaAct;
                result.StrengthBasic = StrengthBasic;
                result.PsiEC = PsiEC;
                result.PsiED = PsiED;
                result.PsiCP = PsiCP;
                result.PsiG = PsiG;
                result.LambdaA = LambdaA;
            }
            catch (Exception) { throw; }
            finally { Validate(); }
        }
        /// <summary>
        /// This uses the same formula as TensionBond and depends on every term being computed
        /// first. In the torsional case it reduces to PsiED * PsiCP * PsiG * StrengthBasic.
        /// </summary>
        private double ComputeStrengthNominal()
        {
            return (this.AreaAct / this.AreaRef) * this.PsiEC * this.PsiED * this.PsiCP * this.PsiG * this.StrengthBasic;
        }
        /// <summary>
        /// This must follow CNa, because AreaAct in the torsional branch copies this value.
        /// </summary>
        private double ComputeAreaRef()
        {
            return Math.Pow((2 * CNa), 2);
        }

        #endregion

        #region Other methods
        private void Validate()
        {

        }
        #endregion

        #region INotifyPropertyChanged Implementation.

        [field: NonSerialized]  // XmlSerialization ignores delegates, but it complains about its presence.
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Unlike in TensionBond, this method is public, so callers outside the class can raise the
        /// event.
        /// </summary>
        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
