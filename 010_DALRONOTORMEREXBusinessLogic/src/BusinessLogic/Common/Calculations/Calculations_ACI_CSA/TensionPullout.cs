/*
 * Computes the pullout check for tension on one anchor design. The constructor takes the force's
 * MaxN as the demand and runs Calculate at once. Calculate gets the pullout phi and RCSA, picks a
 * basic-strength formula from the anchor group and insert family, scales it by PSI_CP and the
 * seismic phi, and sets capacity and DCR on the shared Pullout result. For CSA, phi and RCSA go
 * into the basic strength itself, so they are not applied again at capacity. For ACI they stay at
 * 1 there, and the pullout phi is applied at capacity instead.
 */
using System;
using System.ComponentModel;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;

using Result = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.TensionResult;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_ACI_CSA
{
    [Serializable]
    public class TensionPullout : INotifyPropertyChanged
    {
        readonly Design Design;
        public Result.Pullout result;

        double RCSA;

        #region Constructor
        /// <summary>
        /// Builds the result with the demand set, then calculates, so the object already holds a
        /// full pullout result once the constructor returns.
        /// </summary>
        public TensionPullout(Design design, Force force)
        {
            Design = design;

            result = new Result.Pullout
            {
                Demand = force.MaxN,
            };

            Calculate();

        }

        #endregion

        public void Calculate()
        {
            (result.RCSA, result.PhiPullout) = GeneralRequirements.ComputePhiConcreteN(Design, Failuremode.N_Pullout);

            // For CSA, phi and RCSA are passed into the basic-strength formulas; for ACI the
            // defaults of 1 leave the basic strength free of them.
            if (Design.Details.IsCSA())
            {
                ComputeStrengthBasicNormalized(result.PhiPullout, result.RCSA);
            }
            else
            {
                ComputeStrengthBasicNormalized();
            }            

            // A basic normalized strength of zero or less marks the mode as not reported and
            // returns before PSI_CP, capacity, DCR and validation are set.
            if (result.StrengthBasicNorm <= 0)
            {
                result.IsReported = false;
                return;
            }

            result.PSI_CP = Calc_PSI_CP();

            result.StrengthNominal = ComputeStrengthNominal(result.StrengthBasicNorm, result.PSI_CP);

            result.PhiSeismic = Design.Actions.PhiSeismic;

            // ACI applies the pullout phi here, and CSA does not because its phi is already in the
            // basic strength. With a nominal of 10, phi 0.7 and seismic phi 0.75, ACI gives
            // 10*0.7*0.75 = 5.25 and CSA gives 10*0.75 = 7.5.
            result.Capacity = Design.Details.IsACI() ? result.StrengthNominal * result.PhiPullout * result.PhiSeismic : result.StrengthNominal * result.PhiSeismic;

            result.DCR = result.Demand / result.Capacity;

            Validate();

        }

        #region Helper

        /// <summary>
        /// Anchor group 1 uses the mechanical formula. Cast-in bolts use the hook or bolt formula
        /// by insert family. Any other combination sets no strength here.
        /// </summary>
        void ComputeStrengthBasicNormalized(double phic = 1, double rcsa = 1)
        {          

            if (Design.Anchor.Classification.AnchorGroupId == 1) // Mechanical Anchor
            {
                ComputeStrengthBasicMech(phic, rcsa);
            }
            else if (Design.Anchor.Classification.IsCastInPlaceBolts()) // Cast-In Place Anchor
            {
                if (Design.Anchor.Classification.InsertFamilyId == 7) //Hooked Bolt
                {
                    ComputeStrengthBasicHook(phic, rcsa);
                }
                else if (Design.Anchor.Classification.InsertFamilyId == 1 // J-Bolt
                    || Design.Anchor.Classification.InsertFamilyId == 2 // L-Bolt
                    || Design.Anchor.Classification.InsertFamilyId == 3 // U-Bolt
                    || Design.Anchor.Classification.InsertFamilyId == 9) // Plain
                {
                    ComputeStrengthBasicBolt(phic, rcsa);
                }
            }           




        }

        /// <summary>
        /// The seismic values take precedence over the concrete state; only non-seismic designs
        /// choose between the uncracked and cracked values.
        /// </summary>
        void ComputeStrengthBasicMech(double phic, double rcsa)
        {
            if (Design.Actions.IsSeismic)
            {
                result.StrengthBasic = Design.Anchor.Attributes.StrengthPulloutEQ;
                result.nExp = Design.Anchor.Attributes.NormalizationExponetEQ;
            }
            else if(Design.Member.StateId == (int)ConcreteState.Uncracked)
            {
                result.StrengthBasic = Design.Anchor.Attributes.StrengthPulloutUC;
                result.nExp = Design.Anchor.Attributes.NormalizationExponetUC;
            }
            else
            {
                result.StrengthBasic = Design.Anchor.Attributes.StrengthPulloutCR;
                result.nExp = Design.Anchor.Attributes.NormalizationExponetCR;
            }

            // The tested pullout strength is scaled by the ratio of member strength to tested
            // strength, raised to the chosen exponent. With a basic strength of 5, phic and rcsa
            // of 1, member strength 4000, tested strength 2500 and an exponent of 0.5, the result
            // is 5*1.6^0.5 ≈ 6.32.
            result.StrengthBasicNorm = (result.StrengthBasic * phic * rcsa ) * Math.Pow(Design.Member.Strength / Design.Anchor.Attributes.StrengthTested, result.nExp);
            
        }
        void ComputeStrengthBasicHook(double phic, double rcsa)
        {
            var unitScalar = 1.0;

            // Metric designs divide the result by 1000, and other unit systems leave it unscaled.
            if (Design.Details.UnitId == (int)UnitType.Metric)
            {
                unitScalar = 1000;
            }

            result.StrengthBasic = (0.90 * (Design.Member.Strength * Design.Anchor.Attributes.DistanceEh * Design.Anchor.Attributes.DiameterNominal)) * phic * rcsa / unitScalar;
            // The hook and bolt formulas do no normalization, so the normalized strength equals
            // the basic strength.
            result.StrengthBasicNorm = result.StrengthBasic;
        }
        void ComputeStrengthBasicBolt(double phic, double rcsa)
        {
            var unitScalar = 1.0;
            
            if (Design.Details.UnitId == (int)UnitType.Metric)
            {
                unitScalar = 1000;                
            }

            // For example, a bearing area of 0.5, a member strength of 4000 and phic and rcsa of 1
            // give 8*0.5*4000 = 16000 in non-metric units.
            result.StrengthBasic = (8 * Design.Anchor.Attributes.AreaBearing * Design.Member.Strength) * phic * rcsa / unitScalar;
            result.StrengthBasicNorm = result.StrengthBasic;
        }

        double ComputeStrengthNominal(double basicStrength, double modificationFactor)
        {
            return basicStrength * modificationFactor;
        }

        /// <summary>
        /// The mechanical case is matched by either the group ID or the group name, and uses the
        /// anchor's own PsiCP. Other anchors get 1.4 in uncracked concrete, matched by state ID or
        /// name, and 1.0 otherwise.
        /// </summary>
        double Calc_PSI_CP()
        {
            if (Design.Anchor.Classification.AnchorGroupId == 1 || Design.Anchor.Classification.Group == "Mechanical")
            {
                return Design.Anchor.Attributes.PsiCP;
            }
            else if (Design.Member.StateId == (int)ConcreteState.Uncracked || Design.Member.State == "Uncracked")
            {
                return 1.4;
            }
            else
            {
                return 1.0;
            }
        }
        #endregion

        #region Validation
        /// <summary>
        /// A DCR of exactly 1 still counts as valid; only values above 1 add the overutilization
        /// warning.
        /// </summary>
        void Validate()
        {
            if (result.DCR <= 1)
            {
                result.IsValid = true;
                return;
            }
            result.IsValid = false;
            result.Validations.Add("Warning: Tension Pullout Capacity is Overutilized.");
        }

        #endregion

        /// <summary>
        /// The attribute applies to the event's backing field, so subscribed handlers are left out
        /// when the object is serialized.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        
    }
}
