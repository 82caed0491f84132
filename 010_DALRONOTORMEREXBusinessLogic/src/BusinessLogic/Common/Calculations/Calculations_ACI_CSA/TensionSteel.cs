/*
 * Computes the steel tension capacity for an anchor, with up to two candidate calculations. A
 * "mech" path uses the anchor's steel strength and area attributes. An "hsbc" path uses effective
 * area, material yield and ultimate strength, and threads per inch. The anchor group, whether it
 * is a cast-in bolt, and a bolted connection style decide which paths are enabled. Each enabled
 * path gets its nominal strength from the Common helpers and its phi from
 * GeneralRequirements.ComputePhiSteel. When both run, the smaller phi-scaled capacity governs. The
 * results go to the Steel result, and Validate runs from a finally block. The constructor runs
 * Calculate, so the object holds its result once built.
 */
using System;
using System.ComponentModel;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;

using Result = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.TensionResult;
using Group = DALRONO.TORMEREX.BusinessLogic.Codes.Group;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_ACI_CSA
{
    [Serializable]
    public class TensionSteel : INotifyPropertyChanged
    {
        readonly Design design;
        readonly Force force;
        public Result.Steel result;
        
        #region Constructor
        /// <summary>
        /// Construction calculates at once and fills result from the force's MaxN.
        /// </summary>
        public TensionSteel(Design design, Force force)
        {
            this.design = design;
            this.force = force;
            this.result = new Result.Steel();
           
            Calculate();

        }

        #endregion

        public void Calculate()
        {
            try
            {
                var steelSteelStrengthNominal_mech = 0.0;
                var phi_Steel_mech = 0.0;
                var phi_Steel_FinalValue_mech = 0.0;

                var steelSteelStrengthNominal_hsbc = 0.0;
                var phi_Steel_hsbc = 0.0;
                var phi_Steel_FinalValue_hsbc = 0.0;

                var finalSteelStrengthNominal = 0.0;
                var finalPhiSteel = 0.0;
                var finalCapacity = 0.0;

                //Mech
                var nominalSteelStrength_mech = 0.0;
                var effectiveArea_mech = 0.0;
                var yieldStrength_mech = 0.0;
                var ultimateStrength_mech = 0.0;
                var diameter_mech = 0.0;
                var ComputeTensileforMechanical = false;

                //HSBC
                var ComputeTensileforHSBC = false;
                var rcsa = 0.0;
                var nominalSteelStrength_hsbc = 0.0;
                var effectiveArea_hsbc = 0.0;
                var yieldStrength_hsbc = 0.0;
                var ultimateStrength_hsbc = 0.0;
                var diameter_hsbc = 0.0;
                var threadsperinch = 0.0;

                // Mechanical anchors always use the mech path and add the hsbc path only for
                // bolted connections. Non-mechanical anchors use only hsbc. Cast-in headed anchors
                // use hsbc only when they are cast-in bolts, and otherwise follow the mechanical
                // rules. Any other group enables neither path, so every final value stays 0.
                if (design.Anchor.Classification.AnchorGroupId == (int)Group.Mechanical)
                {
                    // yieldStrength_mech is never set to anything but 0 in any branch, so the mech
                    // helpers always get 0 for yield.
                    nominalSteelStrength_mech = design.Anchor.Attributes.StrengthSteelN;
                    effectiveArea_mech = design.Anchor.Attributes.AreaSteelN;
                    ultimateStrength_mech = design.Anchor.Attributes.StrengthUltimateN;
                    diameter_mech = design.Anchor.Attributes.AnchorDiameter;

                    ComputeTensileforMechanical = true;

                    if (design.Anchor.Classification.ConnectionStyleId == (int)Inserttype.BoltedConnection)
                    {
                        //Added new for HSBC
                        ComputeTensileforHSBC = true;
                        // The hsbc nominal is always passed in as 0, so Calc_Nominal_Steel works
                        // from the area, strengths, diameter and thread count given alongside it.
                        nominalSteelStrength_hsbc = 0.0;
                        effectiveArea_hsbc = design.Anchor.Attributes.EffectiveSteelArea;
                        yieldStrength_hsbc = design.Anchor.Attributes.MaterialYield;
                        ultimateStrength_hsbc = design.Anchor.Attributes.MaterialUltimate;
                        threadsperinch = design.Anchor.Attributes.ThreadsPerInch;
                        diameter_hsbc = design.Anchor.Attributes.DiameterNominal;
                    }

                }
                else if (design.Anchor.Classification.AnchorGroupId == (int)Group.NonMechanical)
                {
                    nominalSteelStrength_mech = 0.0;
                    effectiveArea_mech = 0.0;
                    yieldStrength_mech = 0.0;
                    ultimateStrength_mech = 0.0;
                    // The diameter is still read here, but with the mech flag false it is not
                    // used.
                    diameter_mech = design.Anchor.Attributes.AnchorDiameter;

                    ComputeTensileforMechanical = false;

                    nominalSteelStrength_hsbc = 0.0;
                    effectiveArea_hsbc = design.Anchor.Attributes.EffectiveSteelArea;
                    yieldStrength_hsbc = design.Anchor.Attributes.MaterialYield;
                    ultimateStrength_hsbc = design.Anchor.Attributes.MaterialUltimate;                   
                    threadsperinch = design.Anchor.Attributes.ThreadsPerInch;
                    diameter_hsbc = design.Anchor.Attributes.DiameterNominal;
                    ComputeTensileforHSBC = true;
                }
                else if (design.Anchor.Classification.AnchorGroupId == (int)Group.CastInPlaceHeadedAnchor)
                {
                    if (design.Anchor.Classification.IsCastInPlaceBolts())
                    {
                        nominalSteelStrength_mech = 0.0;
                        effectiveArea_mech = 0.0;
                        yieldStrength_mech = 0.0;
                        ultimateStrength_mech = 0.0;
                        diameter_mech = design.Anchor.Attributes.DiameterNominal;
                        ComputeTensileforMechanical = false;

                        //Added new for HSBC
                        ComputeTensileforHSBC = true;
                        nominalSteelStrength_hsbc = 0.0;
                        effectiveArea_hsbc = design.Anchor.Attributes.EffectiveSteelArea;
                        yieldStrength_hsbc = design.Anchor.Attributes.MaterialYield;
                        ultimateStrength_hsbc = design.Anchor.Attributes.MaterialUltimate;
                        threadsperinch = design.Anchor.Attributes.ThreadsPerInch;
                        diameter_hsbc = design.Anchor.Attributes.DiameterNominal;
                    }
                    else
                    {
                        nominalSteelStrength_mech = design.Anchor.Attributes.StrengthSteelN;
                        effectiveArea_mech = design.Anchor.Attributes.AreaSteelN;
                        ultimateStrength_mech = design.Anchor.Attributes.StrengthUltimateN;
                        diameter_mech = design.Anchor.Attributes.AnchorDiameter;
                        ComputeTensileforMechanical = true;

                        if (design.Anchor.Classification.ConnectionStyleId == (int)Inserttype.BoltedConnection)
                        {
                            //Added new for HSBC
                            ComputeTensileforHSBC = true;
                            nominalSteelStrength_hsbc = 0.0;
                            effectiveArea_hsbc = design.Anchor.Attributes.EffectiveSteelArea;
                            yieldStrength_hsbc = design.Anchor.Attributes.MaterialYield;
                            ultimateStrength_hsbc = design.Anchor.Attributes.MaterialUltimate;
                            threadsperinch = design.Anchor.Attributes.ThreadsPerInch;
                            diameter_hsbc = design.Anchor.Attributes.DiameterNominal;
                        }
                    }
                }





                //Calculate for Mechanical Anchor.
                if (ComputeTensileforMechanical == true)
                {
                    // The mech path passes 0 threads per inch to the area and nominal helpers,
                    // while the hsbc path passes the anchor's thread count.
                    effectiveArea_mech = Common.Calc_Effective_Area(effectiveArea_mech, diameter_mech, 0);

                    ultimateStrength_mech = Common.Calc_Ultimate_Strength(ultimateStrength_mech, yieldStrength_mech);

                    steelSteelStrengthNominal_mech = Common.Calc_Nominal_Steel(nominalSteelStrength_mech, effectiveArea_mech, yieldStrength_mech, ultimateStrength_mech, diameter_mech, 0);

                    // rcsa is an out value. When both paths run, the hsbc call below overwrites
                    // it, so result.RCSA reflects the last ComputePhiSteel call made.
                    phi_Steel_mech = GeneralRequirements.ComputePhiSteel(design, Load.TEN, out rcsa);
                    phi_Steel_FinalValue_mech = steelSteelStrengthNominal_mech * phi_Steel_mech;
                }


                //Calculate for HSBC Anchor.
                if (ComputeTensileforHSBC == true)
                {
                    effectiveArea_hsbc = Common.Calc_Effective_Area(effectiveArea_hsbc, diameter_hsbc, threadsperinch);

                    ultimateStrength_hsbc = Common.Calc_Ultimate_Strength(ultimateStrength_hsbc, yieldStrength_hsbc);

                    steelSteelStrengthNominal_hsbc = Common.Calc_Nominal_Steel(nominalSteelStrength_hsbc, effectiveArea_hsbc, yieldStrength_hsbc, ultimateStrength_hsbc, diameter_hsbc, threadsperinch);

                    // The ductility flag is set from IsBrittle only while the bolt phi is
                    // computed, then restored, so later readers see the value it had before.
                    var previousIsDuctileAnchor = design.Anchor.Classification.IsDuctileAnchor;
                    // A brittle flag that is anything other than true is treated as ductile for
                    // the phi lookup.
                    design.Anchor.Classification.IsDuctileAnchor = (design.Anchor.Attributes.IsBrittle == true) ? false : true;

                    phi_Steel_hsbc = GeneralRequirements.ComputePhiSteel(design, Load.TEN, out rcsa);
                    design.Anchor.Classification.IsDuctileAnchor = previousIsDuctileAnchor;
                    phi_Steel_FinalValue_hsbc = steelSteelStrengthNominal_hsbc * phi_Steel_hsbc;


                }

                // When both paths run, the lower phi-scaled capacity governs, and a tie picks
                // hsbc. For example, a mech value of 12 and an hsbc value of 10 select hsbc's
                // nominal, phi and 10.
                if (ComputeTensileforMechanical && ComputeTensileforHSBC)
                {

                    if (phi_Steel_FinalValue_mech >= phi_Steel_FinalValue_hsbc)
                    {
                        finalSteelStrengthNominal = steelSteelStrengthNominal_hsbc;
                        finalPhiSteel = phi_Steel_hsbc;
                        finalCapacity = phi_Steel_FinalValue_hsbc;
                    }
                    else if (phi_Steel_FinalValue_mech < phi_Steel_FinalValue_hsbc)
                    {
                        finalSteelStrengthNominal = steelSteelStrengthNominal_mech;
                        finalPhiSteel = phi_Steel_mech;
                        finalCapacity = phi_Steel_FinalValue_mech;
                    }
                }
                else if (ComputeTensileforMechanical)
                {
                    finalSteelStrengthNominal = steelSteelStrengthNominal_mech;
                    finalPhiSteel = phi_Steel_mech;
                    finalCapacity = phi_Steel_FinalValue_mech;
                }
                else if (ComputeTensileforHSBC)
                {
                    finalSteelStrengthNominal = steelSteelStrengthNominal_hsbc;
                    finalPhiSteel = phi_Steel_hsbc;
                    finalCapacity = phi_Steel_FinalValue_hsbc;
                }

                // With neither path enabled, capacity is 0, so the DCR is a division by zero in
                // double arithmetic. It gives infinity, or NaN when the demand is also 0.
                result.RCSA = rcsa;
                result.Demand = force.MaxN;
                result.Capacity = finalCapacity;
                result.DCR = result.Demand / finalCapacity;
                result.PhiSteel = finalPhiSteel;
                result.StrengthNominal = finalSteelStrengthNominal;
            }
            catch (Exception)
            {

                // The exception is rethrown unchanged, and the finally block still runs Validate
                // before it propagates.
                throw;
            }
            finally
            {
                // Validate runs on both success and failure. After a failure it judges whatever
                // DCR the result held before the failed calculation.
                Validate();
            }
        }

        #region Validation
        /// <summary>
        /// A DCR of exactly 1 counts as valid; a larger one sets IsValid to false and appends the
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
            result.Validations.Add("Warning: Tension Steel Capacity is Overutilized.");
        }

        #endregion



        /// <summary>
        /// NonSerialized targets the event's backing field, so handlers are not serialized with the
        /// object.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }


    }
}
