/*
 * Computes demand-to-capacity ratios for one anchor design: adhesive bond in tension, steel shear
 * of the anchor body and of its bolt or insert, steel shear through a standoff lever arm, and
 * concrete shear breakout toward each of four slab edges. Each method reads the selected anchor,
 * size and insert properties from the AnchorForce it receives, passes them through the Calc_
 * helpers, writes intermediate and final values back onto that object and returns it. The object
 * is the only shared state. DCR_Shear_Steel_Lever reads PHI_Steel_V and F_FutaV, which
 * DCR_Shear_Steel stores, so the steel shear check has to run first.
 */
using BusinessObjects.Messages.ErrorMessage;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common
{
    public partial class CommonCalculations
    {
        /// <summary>
        /// This function calculates the Nag using Equation 3.3.2.4 published in ICC – ES PFC/LFC-3013 report. Details can be found on following is weblink below
        /// http://www.icc-es.org/Reports/pdf_files/Master/HST_BOLT%203%20=MASTER%20ESR-4902%20–%20Valid%20to%203-1-2017.pdf
        /// </summary>
        /// <param name="anchorForce">Anchor Object</param>
        /// <returns>Anchor Object</returns>
        private AnchorForce DCR_Tension_Bond(AnchorForce anchorForce)
       
        {
            // Every value except C_Na is held in a local and written to anchorForce only at the
            // end. If a Calc_ helper throws, the other numeric result fields are left as they
            // were, and the catch logs the exception and rethrows it.
            try
            {
                // Assign value of Cac
                double Cac = anchorForce.SelectedInsertSize
                    .SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.Cac;

                double C_NA = 0.0;
                double ANAO = 0.0;
               
                double ANA = 0.0;
                double Nba = 0.0;
                double PSI_EC_NA = 0.0;
                double PSI_ED_NA = 0.0;
               
                double PSI_G_NA = 0.0;
                double PSI_CP_NA = 0.0;
                double Nag = 0.0;
                double PHI_Bond = 0.0;
                double Phi_Seismic = 0.0;
                double Tension_Capacity = 0.0;
                double Tension_Demand = 0.0;
                double DCR_N_Bond = 0.0;
                double NagP = 0;
                double Tension_Demand_Sustained = 0.0;
                double Tension_Capacity_Sustained = 0.0;
                double DCR_N_Bond_Sustained = 0.0;

                //Calculate Nag
                C_NA = Calc_C_NA(anchorForce);
                // C_Na is stored on the object before the other Calc_ calls, and each of those
                // calls also receives the object. It is written again with the same value further
                // down.
                anchorForce.C_Na = C_NA;
                ANAO = Calc_Anao(anchorForce);
                ANA = Area_Anc(anchorForce, C_NA, false);
                Nba = Calc_Nba(anchorForce);
                PSI_EC_NA = Calc_PSI_EC_N(anchorForce, C_NA, false, true);
                PSI_ED_NA = Calc_PSI_ED_NA(anchorForce.Camin, C_NA, anchorForce);
               
                PSI_G_NA = Calc_PSI_G_NA(anchorForce);
                // The cracking factor is the only one here that uses the size-specific Cac,
                // together with the computed C_NA and the anchor's Camin.
                PSI_CP_NA = Calc_PSI_CP_NA(C_NA, Cac, anchorForce.Camin, anchorForce);
                Nag = Calc_Nag(ANA, ANAO, PSI_EC_NA, PSI_ED_NA, PSI_CP_NA, PSI_G_NA, Nba,anchorForce);
              
                // Calculate PHI_Bond
                PHI_Bond = anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.Phi;
                Phi_Seismic = Calc_PHI_Seismic(anchorForce);
                // Capacity is the product of the size's Phi, the seismic factor and Nag. For
                // example, 0.65 × 0.75 × 20 gives 9.75.
                Tension_Capacity = PHI_Bond * Phi_Seismic * Nag;
                Tension_Demand = anchorForce.N_uag;
                // With N_uag = 5 and a capacity of 9.75, the ratio is about 0.51. A zero capacity
                // gives infinity, or NaN if the demand is also zero, because this is double
                // division and does not throw.
                DCR_N_Bond = Tension_Demand / Tension_Capacity;
                
                // The sustained-load check runs only for a positive L_Sustained. Otherwise all
                // three sustained values are stored as zero.
                if(anchorForce.L_Sustained > 0)
                {
                    // Sustained demand is the steel tension demand scaled by the sustained
                    // fraction. For example, 5 × 0.5 gives 2.5.
                    Tension_Demand_Sustained = anchorForce.Demand_Steel_N * anchorForce.L_Sustained;
                    // This capacity uses the basic bond strength Nba, not Nag, so no area ratio or
                    // psi factors enter it. With Nba 10, Phi 0.65 and a seismic factor of 1, it is
                    // 3.575, and the demand of 2.5 gives a ratio of about 0.70.
                    Tension_Capacity_Sustained = 0.55 * Nba * PHI_Bond * Phi_Seismic;
                    DCR_N_Bond_Sustained = Tension_Demand_Sustained / Tension_Capacity_Sustained;

                    // A ratio above 1 appends the localized sustained-load message to
                    // anchorForce.Errors. The calculation still continues and stores the ratio.
                    if(DCR_N_Bond_Sustained > 1)
                    {
                        new RandomErrorMessage("SustainedLoadErrorMessageForCBP", LocalizedText.SustainedLoadErrorMessageForCBP);
                        anchorForce.Errors.Add(LocalizedText.SustainedLoadErrorMessageForCBP);
                    }

                }
                else
                {
                    Tension_Demand_Sustained = 0;
                    Tension_Capacity_Sustained = 0;
                    DCR_N_Bond_Sustained = 0;
                    
                }

                anchorForce.Nag = Nag;
                anchorForce.NagP = NagP;
                anchorForce.C_Na = C_NA;
                anchorForce.Anao = ANAO;
                anchorForce.Ana = ANA;
                anchorForce.Nba = Nba;
                anchorForce.PSI_EC_NA = PSI_EC_NA;
                anchorForce.PSI_ED_NA = PSI_ED_NA;
                anchorForce.PSI_CP_NA = PSI_CP_NA;
                anchorForce.PSI_G_NA = PSI_G_NA;
                anchorForce.PHI_Bond = PHI_Bond;
                anchorForce.Phi_Seismic = Phi_Seismic;
                anchorForce.Tension_Capacity = Tension_Capacity;
                anchorForce.Tension_Demand = Tension_Demand;
                anchorForce.DCR_N_Bond = DCR_N_Bond;

                anchorForce.Tension_Demand_Sustained = Tension_Demand_Sustained;
                anchorForce.Tension_Capacity_Sustained = Tension_Capacity_Sustained;
                anchorForce.DCR_N_Bond_Sustained = DCR_N_Bond_Sustained;


                return anchorForce;
            }
            catch (Exception exception)
            {
                // The exception is logged and then thrown again, so the caller still sees the
                // failure.
                Log.WriteLog("Error occored in DCR_Tension_Bond(): ", LogType.HardCoded, exception);
                throw exception;
            }
        }

        /// <summary>
        /// This function calculates the shear steel capacity Vsa using  Equation 17.5.1.2a,  ACI 318-14
        /// </summary>
        /// <param name="anchorForce"></param>
        /// <returns></returns>
        private AnchorForce DCR_Shear_Steel(AnchorForce anchorForce)
        {
            /*------------------------Parameter Assignment------------------------*/
            double Nominal_Steel_V = 0.0;                   //nominal strength of a single anchor in steel
            double PHI_Steel_V = 0.0;                       //Capacity (strength reduction factor)
            double Capacity_Steel_V = 0.0;
            double Nominal_Steel_V_Bolt = 0.0;
            double PHI_Steel_V_Bolt = 0.0;
            double Capacity_Steel_V_Bolt = 0.0;
            double Governing_Nominal_Steel_V = 0.0;
            double Governing_PHI_Steel_V = 0.0;
            double Governing_Capacity_Steel_V = 0.0;
            double PHI_Grout = 0.0;

            double VSA = 0.0;                               //ACI 318 Eq. D-29
            double Ase_v = 0.0;                             //Effective Steel Area (in²)
            double FY = 0.0;                                //Tensile Yield (ksi)
            double FUT = 0.0;                               //Ultimate Tensile (ksi)
            double DA = 0;
            // This ductility flag applies only to the anchor-body check. The bolt or insert check
            // further down derives its own flag by negating that part's IsBrittle.
            bool is_ductile = anchorForce.SelectedAnchor.IsDuctile;



            double DCR_Shear_Steel = 0.0;
            int Threads_Count = 0;
            double EffectiveSteelArea = 0.0;
            double MaterialYield = 0.0;
            double MaterialUltimate = 0.0;
            // The anchor-body check is switched on per anchor group. For a group ID outside 1–3
            // this flag stays false, and the values above stay zero.
            bool validation_required = false;

            // Mechanical anchors always get the anchor-body check. VSA, area, strengths and
            // diameter all come from the mechanical-anchor size properties.
            if (anchorForce.SelectedAnchor.AnchorGroupId == 1) //mechanical anchors
            {
                

                    validation_required = true;
                // L_State values 2, 4, 6 and 8 select VsaEq instead of Vsa. The bolt check below
                // uses the same set of values to apply Alpha_Seismic_V.
                if (anchorForce.L_State.Value == 2 || anchorForce.L_State.Value == 4 || anchorForce.L_State.Value == 6 || anchorForce.L_State.Value == 8)
                {
                    VSA = anchorForce.SelectedAnchorSize
                        .SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.VsaEq;
                }
                else
                {
                    VSA = anchorForce.SelectedAnchorSize
                        .SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.Vsa;
                }
                Ase_v = anchorForce.SelectedAnchorSize
                    .SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.AseV;
                FY = anchorForce.SelectedAnchorSize
                    .SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.FyaV;
                FUT = anchorForce.SelectedAnchorSize
                    .SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.FutaV;
                DA = anchorForce.SelectedAnchorSize
                    .AnchorDiameter;
            }
            else if (anchorForce.SelectedAnchor.AnchorGroupId == 2) //adhesive
            {
                // For adhesive anchors the anchor-body check is skipped, so only the insert check
                // below can set the governing values. DA is still read but is not used on this
                // path.
                VSA = 0;
                Ase_v = 0;
                FY = 0;
                FUT = 0;
                DA = anchorForce.SelectedAnchorSize.AnchorDiameter;
                validation_required = false;
             
            }
            else if (anchorForce.SelectedAnchor.AnchorGroupId == 3) //cast in place
            {
                // Cast-in anchors of families 20, 36, 37 and 38 skip the anchor-body check and are
                // handled only by the bolt check below. Their DA comes from the cast-in bolt's
                // nominal diameter.
                if (
                    anchorForce.SelectedAnchor.AnchorFamilyID == 20 ||
                    anchorForce.SelectedAnchor.AnchorFamilyID == 36 ||
                    anchorForce.SelectedAnchor.AnchorFamilyID == 37 ||
                    anchorForce.SelectedAnchor.AnchorFamilyID == 38)
                {
                    VSA = 0;
                    Ase_v = 0;
                    FY = 0;
                    FUT = 0;
                    DA = anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt
                        .NominalDiameter;
                    validation_required = false;
                }
                else
                {
                    validation_required = true;
                    VSA = anchorForce.SelectedAnchorSize
                        .SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.Vsa;
                    Ase_v = anchorForce.SelectedAnchorSize
                        .SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.AseV;
                    FY = anchorForce.SelectedAnchorSize
                        .SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.FyaV;
                    FUT = anchorForce.SelectedAnchorSize
                        .SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.FutaV;
                    DA = anchorForce.SelectedAnchorSize.AnchorDiameter;
                }
            }

            // Area and ultimate strength are first passed through their helpers, then combined
            // with VSA into the nominal strength. Capacity is that nominal value times the PHI
            // that Calc_PHI_Steel returns for shear.
            if (validation_required == true)
            {
               
                Ase_v = Calc_Effective_Area(Ase_v, DA, Threads_Count);
                FUT = Calc_Ultimate_Strength(FUT, FY);
                Nominal_Steel_V = Calc_Nominal_Steel(VSA, Ase_v, FY, FUT, DA, Threads_Count);
               


                PHI_Steel_V = Calc_PHI_Steel(is_ductile, "V",anchorForce);
                Capacity_Steel_V = Nominal_Steel_V * PHI_Steel_V;

            }

            //Steel Strength bases on description in Section 4.2.6.1 ==> Bullet #2
            //ACI 318-14 26.7.3 For anchors with fe′ , fue ≥ 125,000 psi, f pa not needed.
            double Bolt_VSA = 0.0;
            double Effective_Steel_Area = 0.0;
            double Material_Yield = 0.0;
            double Material_Ultimate = 0.0;
            double nominal_diameter = 0.0;
            int Threads_Per_Inch = 0;
            bool is_ductile_bolt = false;
            bool bolt_validation_required = false;
            double Alpha_Seismic_V = 1.0;

            // The second check covers the threaded bolt or insert. Mechanical anchors reach it
            // only with ConnectionStyleID 2, adhesive anchors always reach it, and cast-in anchors
            // reach it through the bolt families or through ConnectionStyleID 2.
            if (anchorForce.SelectedAnchor.AnchorGroupId == 1) //mechanical anchors
            {
                if (anchorForce.SelectedAnchorSize.ConnectionStyleID == 2)
                {
                    bolt_validation_required = true;
                    is_ductile_bolt = !anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.IsBrittle;
                    Bolt_VSA = 0;
                    Effective_Steel_Area = anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.EffectiveSteelArea;
                    Material_Yield = anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.MaterialYield;
                    Material_Ultimate = anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.MaterialUltimate;
                    Threads_Per_Inch = (int)anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.ThreadsPerInch;
                    nominal_diameter = anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.NominalDiameter;
                }
            }
            else if (anchorForce.SelectedAnchor.AnchorGroupId == 2) //adhesive
            {
                bolt_validation_required = true;
                is_ductile_bolt = !anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.IsBrittle;
                Bolt_VSA = 0;
                Effective_Steel_Area = anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.EffectiveSteelArea;
                Material_Yield = anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.MaterialYield;
                Material_Ultimate = anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.MaterialUltimate;
                Threads_Per_Inch = (int)anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.ThreadsPerInch;
                nominal_diameter = anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.NominalDiameter;
                // Only adhesive inserts supply Alpha_Seismic_V. Every other path keeps 1.0, so the
                // seismic multiplication below leaves their value unchanged.
                Alpha_Seismic_V = anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.AlphaSeismicV;
            }
            else if (anchorForce.SelectedAnchor.AnchorGroupId == 3) //cast in place
            {
                if (
                    anchorForce.SelectedAnchor.AnchorFamilyID == 20 ||
                    anchorForce.SelectedAnchor.AnchorFamilyID == 36 ||
                    anchorForce.SelectedAnchor.AnchorFamilyID == 37 ||
                    anchorForce.SelectedAnchor.AnchorFamilyID == 38)
                {
                    bolt_validation_required = true;
                    is_ductile_bolt = !anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.IsBrittle;
                    Bolt_VSA = 0;
                    Effective_Steel_Area = anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.EffectiveSteelArea;
                    Material_Yield = anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.MaterialYield;
                    Material_Ultimate = anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.MaterialUltimate;
                    Threads_Per_Inch = (int)anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.ThreadsPerInch;
                    nominal_diameter = anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.NominalDiameter;
                }
                else if (anchorForce.SelectedAnchorSize.ConnectionStyleID == 2)
                {
                    bolt_validation_required = true;
                    is_ductile_bolt = !anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.IsBrittle;
                    Bolt_VSA = 0;
                    Effective_Steel_Area = anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.EffectiveSteelArea;
                    Material_Yield = anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.MaterialYield;
                    Material_Ultimate = anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.MaterialUltimate;
                    Threads_Per_Inch = (int)anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.ThreadsPerInch;
                    nominal_diameter = anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.NominalDiameter;
                }
            }

            // VPHI is multiplied into the bolt's nominal strength itself, so both the stored
            // nominal value and the capacity include it. For example, if Calc_Nominal_Steel
            // returns 10, the nominal becomes 6, and with L_State 4 and Alpha_Seismic_V 0.7 it
            // becomes 4.2.
            double VPHI = 0.6;
            if (bolt_validation_required == true)
            {
               
                Effective_Steel_Area = Calc_Effective_Area(Effective_Steel_Area, nominal_diameter, Threads_Per_Inch);
                Material_Ultimate = Calc_Ultimate_Strength(Material_Ultimate, Material_Yield);
                // Bolt_VSA is zero on every path above.
                Nominal_Steel_V_Bolt = Calc_Nominal_Steel(Bolt_VSA, Effective_Steel_Area, Material_Yield, Material_Ultimate, nominal_diameter, Threads_Per_Inch) * VPHI;

                if (anchorForce.L_State.Value == 2 || anchorForce.L_State.Value == 4 || anchorForce.L_State.Value == 6 || anchorForce.L_State.Value == 8)
                {
                    Nominal_Steel_V_Bolt = Nominal_Steel_V_Bolt * Alpha_Seismic_V;

                }

                PHI_Steel_V_Bolt = Calc_PHI_Steel(is_ductile_bolt, "V", anchorForce);
                Capacity_Steel_V_Bolt = Nominal_Steel_V_Bolt * PHI_Steel_V_Bolt;

            }

            // When both checks ran, the smaller capacity governs, and a tie goes to the bolt. For
            // example, anchor 10 and bolt 8 select the bolt, while anchor 7 and bolt 8 select the
            // anchor.
            if (validation_required == true && bolt_validation_required == true)
            {
                if (Capacity_Steel_V >= Capacity_Steel_V_Bolt)
                {
                    Governing_Nominal_Steel_V = Nominal_Steel_V_Bolt;
                    Governing_PHI_Steel_V = PHI_Steel_V_Bolt;
                    Governing_Capacity_Steel_V = Capacity_Steel_V_Bolt;

                    //Populated Common properties for Output
                    EffectiveSteelArea = Effective_Steel_Area;
                    MaterialYield = Material_Yield;
                    MaterialUltimate = Material_Ultimate;
                }
                else if(Capacity_Steel_V < Capacity_Steel_V_Bolt)
                {
                    Governing_Nominal_Steel_V = Nominal_Steel_V;
                    Governing_PHI_Steel_V = PHI_Steel_V;
                    Governing_Capacity_Steel_V = Capacity_Steel_V;

                    //Populated Common properties for Output
                    EffectiveSteelArea = Ase_v;
                    MaterialYield = FY;
                    MaterialUltimate = FUT;
                }




            }
            else if (validation_required == true)
            {
                Governing_Nominal_Steel_V = Nominal_Steel_V;
                Governing_PHI_Steel_V = PHI_Steel_V;
                Governing_Capacity_Steel_V = Capacity_Steel_V;

                //Populated Common properties for Output
                EffectiveSteelArea = Ase_v;
                MaterialYield = FY;
                MaterialUltimate = FUT;
            }
            else if (bolt_validation_required == true)
            {
                Governing_Nominal_Steel_V = Nominal_Steel_V_Bolt;
                Governing_PHI_Steel_V = PHI_Steel_V_Bolt;
                Governing_Capacity_Steel_V = Capacity_Steel_V_Bolt;

                //Populated Common properties for Output
                EffectiveSteelArea = Effective_Steel_Area;
                MaterialYield = Material_Yield;
                MaterialUltimate = Material_Ultimate;
            }

            // Factor for Grout Pad Location
            PHI_Grout = Calculate_PHI_Grout(anchorForce);

            // The grout factor is applied to the governing capacity only after the selection, so
            // the stored nominal and PHI values do not include it.
            Governing_Capacity_Steel_V = Governing_Capacity_Steel_V * PHI_Grout;

            // A zero governing capacity, for example when neither check ran, gives infinity or NaN
            // here instead of an exception.
            DCR_Shear_Steel = anchorForce.Demand_Steel_V / Governing_Capacity_Steel_V;
            //Populate Anchor object

            anchorForce.Nominal_Steel_V = Governing_Nominal_Steel_V;
            anchorForce.PHI_Steel_V = Governing_PHI_Steel_V;
            anchorForce.PHI_Grout = PHI_Grout;
            anchorForce.Capacity_Steel_V = Governing_Capacity_Steel_V;
            anchorForce.DCR_Shear_Steel = DCR_Shear_Steel;
           
            // These F_ values describe the governing check. DCR_Shear_Steel_Lever later reads
            // F_FutaV to get the plastic moment.
            anchorForce.F_AseV = EffectiveSteelArea;
            
            
            anchorForce.F_FyaV = MaterialYield;
            anchorForce.F_FutaV = MaterialUltimate;
            
            return anchorForce;
        }

        /// <summary>
        /// Checks steel shear with bending across a standoff gap. For each anchor location it
        /// derives a bending resistance from the elastic section modulus and F_FutaV, reduces it by
        /// that anchor's tension share, and converts it to a shear resistance over the lever arm.
        /// It then reports the anchor with the highest ratio. It relies on PHI_Steel_V, F_FutaV and
        /// Capacity_Steel_N already being set on the object.
        /// </summary>
        private AnchorForce DCR_Shear_Steel_Lever(AnchorForce anchorForce)
        {
            int Critical_Load_Case = 0;
            double Length_Arm = 0;
            double W_Elastic = 0;
            // Each list is pre-filled with one zero per anchor location, so the loop below can
            // assign by index.
            List<double> M_0RKS = new List<double>();
            for (int i = 0; i < anchorForce.AnchorLocations.Count; i++)
            {
                M_0RKS.Add(0.0);
            }
            List<double> M_RKS = new List<double>();
            for (int i = 0; i < anchorForce.AnchorLocations.Count; i++)
            {
                M_RKS.Add(0.0);
            }

            List<double> V_RKS = new List<double>();
            for (int i = 0; i < anchorForce.AnchorLocations.Count; i++)
            {
                V_RKS.Add(0.0);
            }
            List<double> DCR_Lever = new List<double>();
            for (int i = 0; i < anchorForce.AnchorLocations.Count; i++)
            {
                DCR_Lever.Add(0.0);
            }

            double Demand_Lever = 0;
            double Capaity_Lever = 0;
            double DCR_V_Steel_Lever = 0;
            double Max_DCR_Lever = 0;
            // Designs without a standoff return right away, and none of the lever fields on the
            // object are touched.
            if (!anchorForce.IsStandOff)
            {
                return anchorForce;
            }

            // The diameter for the threshold comes from SelectedAnchorSize when one exists, and
            // otherwise from the cast-in bolt insert. With standoff type 2 and a diameter of 0.75,
            // a standoff of 0.375 or less skips the check.
            if (anchorForce.SelectedAnchorSize != null)
            {
                if (anchorForce.SelectedStandoffType.Value == 2 && anchorForce.StandoffDistance <= 0.5 * anchorForce.SelectedAnchorSize.AnchorDiameter)
                {
                    return anchorForce;
                }
            }
            else
            {
                if (anchorForce.SelectedStandoffType.Value == 2 && anchorForce.StandoffDistance <= 0.5 * anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.NominalDiameter)
                {
                    return anchorForce;
                }
            }

            // The lever capacity reuses the steel shear PHI stored by DCR_Shear_Steel, not a PHI
            // computed here.
            double PHI_V = anchorForce.PHI_Steel_V;

            W_Elastic = Calc_W_Elastic(anchorForce);
            Length_Arm = Calc_Length_Arm(anchorForce);

            for (int i = 0; i < anchorForce.AnchorLocations.Count; i++)
            {
                // The unreduced moment is the same for every anchor: 1.2 × W_Elastic × F_FutaV.
                M_0RKS[i] = 1.2 * W_Elastic * anchorForce.F_FutaV;
                // A zero tension capacity skips the reduction, which also avoids dividing by zero.
                if (anchorForce.Capacity_Steel_N == 0)
                {
                    M_RKS[i] = M_0RKS[i];
                }
                else
                {
                    // The moment is reduced by the fraction of tension capacity used. For example,
                    // M0 = 10, Tensions_N = 2 and Capacity_Steel_N = 8 give 10 × 0.75 = 7.5.
                    M_RKS[i] = M_0RKS[i] * (1 - (anchorForce.AnchorLocations[i].Tensions_N / anchorForce.Capacity_Steel_N));
                }

                // Shear resistance is restraint × moment / arm. With DegofRestraint 2, a moment of
                // 7.5 and an arm of 3, it is 5.
                V_RKS[i] = ((anchorForce.DegofRestraint * M_RKS[i]) / Length_Arm);

                // This per-anchor ratio has no PHI. PHI is applied only to the critical anchor's
                // capacity below.
                DCR_Lever[i] = anchorForce.AnchorLocations[i].V / V_RKS[i];

                Max_DCR_Lever = Math.Max(Max_DCR_Lever, DCR_Lever[i]);
                // On equal ratios the later anchor wins. If every ratio is negative, the maximum
                // stays 0 and the critical index stays 0.
                if (Max_DCR_Lever == DCR_Lever[i])
                {
                    Critical_Load_Case = i;
                }
            }




            // With no anchor locations, reading index 0 here throws ArgumentOutOfRangeException.
            Demand_Lever = anchorForce.AnchorLocations[Critical_Load_Case].V;

            Capaity_Lever = V_RKS[Critical_Load_Case] * PHI_V;
            // For example, V = 2, V_RKS = 8 and PHI 0.65 give 2 / 5.2 ≈ 0.38. That equals the
            // critical per-anchor ratio divided by PHI.
            DCR_V_Steel_Lever = Demand_Lever / Capaity_Lever;


            anchorForce.W_Elastic = W_Elastic;
            anchorForce.BP_Restraint = anchorForce.DegofRestraint;
            anchorForce.Length_Arm = Length_Arm;
            // The stored moments and resistance belong to the critical anchor only. The arm,
            // section modulus and restraint are the same for all anchors.
            anchorForce.M_0RKS = M_0RKS[Critical_Load_Case];
            anchorForce.M_RKS = M_RKS[Critical_Load_Case];
            anchorForce.V_RKS = V_RKS[Critical_Load_Case];
            anchorForce.PHI_V_Steel_Lever = PHI_V;
            anchorForce.Demand_Lever = Demand_Lever;
            anchorForce.Capacity_Lever = Capaity_Lever;
            anchorForce.DCR_V_Steel_Lever = DCR_V_Steel_Lever;

            return anchorForce;
        }

        /// <summary>
        /// ACI 318-14; Section 17.7.2.1 Breakout Capacity (Vb) for X+,X-/Y+/Y- direction
        /// </summary>
        /// <param name="anchorForce"></param>
        /// <returns></returns>
        private AnchorForce DCR_Shear_Breakout(AnchorForce anchorForce)
        {

            // The list order matches the edge indices used in V_Breakout_Case1: 0 is X-, 1 is Y-,
            // 2 is X+ and 3 is Y+. The neg sign there is negative for indices 0 and 1.
            List<string> EdgeNames = new List<string>();
            EdgeNames.Add("X-");
            EdgeNames.Add("Y-");
            EdgeNames.Add("X+");
            EdgeNames.Add("Y+");

            // The family name is compared after ToUpperInvariant, so any letter case of "welded
            // stud" selects the case 2 routine.
            if (anchorForce.SelectedAnchor.AnchorFamilyName.ToUpperInvariant() == "WELDED STUD")
            {
                anchorForce = V_Breakout_Case2(anchorForce);
            }
            else
            {
                anchorForce = V_Breakout_Case1(anchorForce);
            }
            // Both branches are read through DCR_V_Breakout_1, so whichever routine runs must fill
            // that field. Its Critical_Edge must lie between 0 and 3 to index EdgeNames.
            anchorForce.DCR_V_Breakout_F = anchorForce.DCR_V_Breakout_1;
            anchorForce.Critical_Edge_Name = EdgeNames[anchorForce.DCR_V_Breakout_1.Critical_Edge];


            // The label is the same fixed text for both branches.
            anchorForce.Critical_Case = "Case 1 or 3";


            return anchorForce;
        }

        /// <summary>
        /// Evaluates concrete shear breakout toward each active edge. For every edge, the anchors
        /// loaded toward it or loaded across it set the minimum edge distance and the projected
        /// area, and the edge's resultant shear is compared with its reduced breakout strength. The
        /// edge with the highest ratio becomes the result. When no edge can be evaluated, an empty
        /// Breakout is stored.
        /// </summary>
        private AnchorForce V_Breakout_Case1(AnchorForce anchorForce)
        {
            try
            {
                int i = 0;
                // Every edge path increments this counter exactly once: inactive, no anchor found,
                // zero Avc or fully evaluated. At the start of edge i it therefore equals i + 1,
                // which sets the parity used for the search indices.
                int evaluation_required = 0;

                double maxcalc = 0;
                // -1 means no edge has produced a ratio yet. It stays -1 if every edge is skipped.
                int Crit_edge = -1;
                double Length_Effective = 0;
                double PHI_V_Breakout = 0;
                double Vb_Strength_2 = 0;

                /*------------------------Parameter Declaration------------------------*/

                List<double> Caone_Min = new List<double>(4);
                List<double> Caone_Min_Prime = new List<double>(4);
                List<double> Avc = new List<double>(4);
                List<double> Avco = new List<double>(4);
                List<double> Vb_Strength_1 = new List<double>(4);
                List<double> PSI_EC_V = new List<double>(4);
                List<double> PSI_ED_V = new List<double>(4);
                List<double> PSI_C_V = new List<double>(4);
                List<double> PSI_H_V = new List<double>(4);
                List<double> Vcbg = new List<double>(4);
                List<double> Vcb_P = new List<double>(4);
                List<double> Vu = new List<double>(4);
                List<double> DCR_V_Breakout = new List<double>();
                List<int> Capacity_Factor = new List<int>();

                // Each per-edge list gets four entries. Capacity_Factor starts at 1 and is raised
                // to 2 only for edges with no shear toward them.
                for (int k = 0; k < 4; k++)
                {
                    Caone_Min.Add(0.0);
                    Caone_Min_Prime.Add(0.0);
                    Avc.Add(0.0);
                    Avco.Add(0.0);
                    Vb_Strength_1.Add(0.0);
                    PSI_EC_V.Add(0.0);
                    PSI_ED_V.Add(0.0);
                    PSI_C_V.Add(0.0);
                    PSI_H_V.Add(0.0);
                    Vcbg.Add(0.0);
                    Vcb_P.Add(0.0);
                    Vu.Add(0.0);
                    DCR_V_Breakout.Add(0.0);
                    Capacity_Factor.Add(1);
                }


                // Rows are anchor locations and columns are the four edges. countedForEdge marks
                // which anchors took part in an edge's minimum distance.
                double[,] Distance;
                Distance = new double[anchorForce.AnchorLocations.Count, 4];
                bool[,] mcDistance;
                mcDistance = new bool[anchorForce.AnchorLocations.Count, 4];

                bool[,] evaldistance;
                evaldistance = new bool[anchorForce.AnchorLocations.Count, 4];

                bool[,] countedForEdge;
                countedForEdge = new bool[anchorForce.AnchorLocations.Count, 4];

                double DA = 0;

                // DA comes from the adhesive insert, from the cast-in bolt for families 20, 36, 37
                // and 38, or from the mechanical size (nominal for ConnectionStyleID 2,
                // AnchorDiameter otherwise). Other cast-in anchors use AnchorDiameter. For any
                // other group it stays 0.
                if (anchorForce.SelectedAnchor.AnchorGroupId == 2)
                {
                    DA = anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.NominalDiameter;
                }
                else if (anchorForce.SelectedAnchor.AnchorGroupId == 3 &&
                            (anchorForce.SelectedAnchor.AnchorFamilyID == 20 ||
                            anchorForce.SelectedAnchor.AnchorFamilyID == 36 ||
                            anchorForce.SelectedAnchor.AnchorFamilyID == 37 ||
                            anchorForce.SelectedAnchor.AnchorFamilyID == 38))
                {
                    DA = anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.NominalDiameter;
                }
                else if (anchorForce.SelectedAnchor.AnchorGroupId == 1)
                {
                    if (anchorForce.SelectedAnchorSize.ConnectionStyleID == 2)
                    {
                        DA = anchorForce.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.NominalDiameter;
                    }
                    else
                    {
                        DA = anchorForce.SelectedAnchorSize.AnchorDiameter;
                    }
                }
                else if (anchorForce.SelectedAnchor.AnchorGroupId == 3 &&
                           anchorForce.SelectedAnchor.AnchorFamilyID != 20 &&
                           anchorForce.SelectedAnchor.AnchorFamilyID != 36 &&
                           anchorForce.SelectedAnchor.AnchorFamilyID != 37 &&
                           anchorForce.SelectedAnchor.AnchorFamilyID != 38)
                {
                    DA = anchorForce.SelectedAnchorSize.AnchorDiameter;
                }

                evaluation_required = 1;
                for (i = 0; i < 4; i++)
                {
                    if (!anchorForce.Active_Edges[i])
                    {
                        evaluation_required = evaluation_required + 1;
                    }
                    else
                    {
                        // The large start value lets the first counted distance replace it through
                        // Math.Min.
                        Caone_Min[i] = 999999;
                        bool bAnchorFound = false;
                        // The sign works out to -1 for i = 0 and 1 (floor gives 0) and to +1 for i
                        // = 2 and 3 (floor gives 1). A positive neg × shear therefore means shear
                        // pointing toward that edge.
                        double neg = Math.Pow(-1, (Math.Floor(((i + 1) / 3.0)) + 1)); //Edge Offset 
                        // Because the counter equals i + 1, X edges (i = 0, 2) get search1 = 2,
                        // search2 = 1 and search3 = 4. Y edges (i = 1, 3) get search1 = 1, search2
                        // = 2 and search3 = 3.
                        int search1 = 1 + evaluation_required % 2;
                        int search2 = 2 - evaluation_required % 2;
                        int search3 = 3 + evaluation_required % 2;

                        for (int j = 0; j < anchorForce.AnchorLocations.Count; j++)
                        {

                            double AnchorValue = 0;
                            double EdgeValue = 0.0;
                            // On X edges the anchor's X shear and X coordinate are used. On Y
                            // edges its Y shear and Y coordinate are used.
                            if (search2 == 1)
                            {
                                AnchorValue = anchorForce.AnchorLocations[j].Vx;
                                EdgeValue = anchorForce.AnchorLocations[j].PointX;
                            }
                            else if (search2 == 2)
                            {
                                AnchorValue = anchorForce.AnchorLocations[j].Vy;
                                EdgeValue = anchorForce.AnchorLocations[j].PointY;
                            }

                            double Search_Value = 0;
                            if (search1 == 1)
                            {
                                Search_Value = anchorForce.AnchorLocations[j].Vx;
                            }
                            else if (search1 == 2)
                            {
                                Search_Value = anchorForce.AnchorLocations[j].Vy;
                            }


                            // An anchor counts for the edge if its shear points toward the edge or
                            // if its shear across the edge direction is non-zero. For example, on
                            // X- (neg = -1), Vx = -3 gives 3 > 0 and counts.
                            if ((neg * AnchorValue > 0) || Search_Value != 0)
                            {
                                // The distance is measured from the edge coordinate in
                                // Con_Edge_Array. An edge at 0 and an anchor at PointX 6 give 6.
                                Distance[j, (int)i] = Math.Abs((double)anchorForce.Con_Edge_Array[(int)i] - EdgeValue);
                                Caone_Min[i] = Math.Min(Caone_Min[i], Distance[j, (int)i]);
                                countedForEdge[j, i] = true;
                                bAnchorFound = true;
                            }
                        }


                        // If no anchor qualifies, the edge is skipped, and only the counter
                        // advances.
                        if (!bAnchorFound)
                        {
                            evaluation_required = evaluation_required + 1;
                        }
                        else
                        {


                            for (int j = 0; j < anchorForce.AnchorLocations.Count; j++)
                            {
                                // Counted anchors within 0.125 of the minimum are treated as lying
                                // at the minimum distance. With a minimum of 6, an anchor at 6.1
                                // is included and one at 6.2 is not.
                                if (countedForEdge[j, i] && Distance[j, (int)i] <= Caone_Min[i] + 0.125)
                                {
                                    mcDistance[j, i] = true;
                                }
                                else mcDistance[j, i] = false;
                            }

                            //Anchor is not critical when 3 or more anchors are in a critical row
                            for (int j = 0; j < anchorForce.AnchorLocations.Count; j++)
                            {
                                for (int k = 0; k < anchorForce.AnchorLocations.Count; k++)
                                {
                                    //anchor j = base anchor; anchor k = nearby anchor
                                    //get distance from anchor k to anchor j

                                    if (i == 1 || i == 3)
                                    {
                                        if (j != k
                                            && Math.Abs(anchorForce.AnchorLocations[j].PointX - anchorForce.AnchorLocations[k].PointX) < DA

                                            )
                                        {
                                            if (Distance[k, (int)i] > Caone_Min[i] && Distance[k, (int)i] < 2 * Caone_Min[i])
                                            {
                                                evaldistance[k, i] = true;
                                            }
                                            else
                                            {
                                                evaldistance[k, i] = false;
                                            }
                                        }
                                    }

                                    else
                                    {
                                        if (j != k
                                            && Math.Abs(anchorForce.AnchorLocations[j].PointY - anchorForce.AnchorLocations[k].PointY) < DA
                                             )
                                        {
                                            if (Distance[k, (int)i] > Caone_Min[i] && Distance[k, (int)i] < 2 * Caone_Min[i])
                                            {
                                                evaldistance[k, i] = true;
                                            }
                                            else
                                            {
                                                evaldistance[k, i] = false;
                                            }
                                        }
                                    }
                                }
                            }

                            // Both helpers receive the mcDistance marks and the search indices, so
                            // the projected area depends on which anchors sit at the minimum
                            // distance.
                            Caone_Min_Prime[i] = Calc_Caone_Prime_Min(neg, search1, search2, Distance, Caone_Min[i], (int)i, mcDistance, anchorForce);
                            Avc[i] = Calc_Avc(neg, search1, search2, search3, Caone_Min_Prime[i], mcDistance, (int)i, anchorForce);

                            // A zero projected area skips the edge, and it cannot become critical.
                            if (Avc[i] == 0)
                            {
                                evaluation_required = evaluation_required + 1;
                            }
                            else
                            {

                                // The single-anchor area is 4.5 × c'². With c' = 6 that is 162,
                                // and four anchors cap Avc at 648.
                                Avco[i] = 4.5 * Math.Pow(Caone_Min_Prime[i], 2.0);
                                Avc[i] = Math.Min(Avc[i], anchorForce.AnchorLocations.Count * Avco[i]);

                                double VExScale = 0;
                                double VDenScale = 0;
                                // VExScale adds only the shear components pointing toward the
                                // edge. VDenScale adds the absolute shear across the edge from
                                // every anchor, counted or not.
                                for (int j = 0; j < anchorForce.AnchorLocations.Count; j++)
                                {
                                    if (i == 1 || i == 3)
                                    {
                                        if (neg * anchorForce.AnchorLocations[j].Vy > 0)
                                        {
                                            VExScale += neg * anchorForce.AnchorLocations[j].Vy;
                                        }
                                        VDenScale = VDenScale + Math.Abs(anchorForce.AnchorLocations[j].Vx);
                                    }
                                    else
                                    {
                                        if (neg * anchorForce.AnchorLocations[j].Vx > 0)
                                        {
                                            VExScale = VExScale + neg * anchorForce.AnchorLocations[j].Vx;
                                        }
                                        VDenScale = VDenScale + Math.Abs(anchorForce.AnchorLocations[j].Vy);
                                    }
                                }

                                // With no shear toward the edge, the capacity factor of 2 doubles
                                // this edge's factored strength.
                                if (VExScale <= 0)
                                {
                                    Capacity_Factor[(int)i] = 2;
                                }

                                // The edge's demand is the resultant of both sums. Toward 3 and
                                // across 4 give 5.
                                Vu[i] = Math.Sqrt(Math.Pow(VExScale, 2.0) + Math.Pow(VDenScale, 2.0));

                                double lambda = Calc_Lambda(anchorForce);
                                double lambda_a = Calc_Lambda_A(lambda, anchorForce, false);

                                double PH1 = 0.0;
                                double PH2 = 0.0;

                                // The coefficient pair is chosen from
                                // anchorForce.CurrentDesignUnit: unit 1 uses 7 and 9, and any
                                // other value uses 0.58 and 3.75.
                                if (anchorForce.CurrentDesignUnit == 1)
                                {
                                    PH1 = 7.0;
                                    PH2 = 9.0;

                                }
                                else
                                {
                                    PH1 = 0.58;
                                    PH2 = 3.75;
                                }


                                // A positive AnchorLengthEffective is used directly. Otherwise the
                                // length is the smaller of A_Heff and 8 × DA, so with DA 0.75 and
                                // A_Heff 8 it is 6.
                                if (anchorForce.AnchorLengthEffective > 0)
                                {
                                    Length_Effective = anchorForce.AnchorLengthEffective;
                                }
                                else
                                {
                                    Length_Effective = Math.Min(anchorForce.A_Heff, 8 * DA);
                                }

                                // Both basic strengths scale with c'^1.5 and √B_Strength, and the
                                // smaller of the two is kept. The first also carries (length /
                                // DA)^0.2 and √DA, so a length of 6 with DA 0.75 contributes 8^0.2
                                // ≈ 1.52.
                                double Vb_Strength_1_imperial = PH1 * Math.Pow((Length_Effective / DA), 0.2) * Math.Sqrt(DA) * lambda_a * Math.Sqrt(anchorForce.B_Strength) * Math.Pow(Caone_Min_Prime[i], 1.5);
                                Vb_Strength_2 = PH2 * lambda_a * Math.Sqrt(anchorForce.B_Strength) * Math.Pow(Caone_Min_Prime[i], 1.5);

                                double Vb_min_imp = Math.Min(Vb_Strength_1_imperial, Vb_Strength_2);

                                // The division by 1000 is decided by the shared Globals setting,
                                // not by the anchorForce unit used to pick the coefficients above.
                                if (DALRONO.TORMEREX.Shared.Globals.Default.CurrentDesignUnit == 2)
                                {
                                    Vb_Strength_1[i] = Vb_min_imp / 1000;
                                }
                                else
                                {
                                    Vb_Strength_1[i] = Vb_min_imp;
                                }




                                PSI_EC_V[i] = Calc_PSI_EC_V((int)i, neg, search2, Caone_Min_Prime[i], anchorForce);
                                PSI_ED_V[i] = Calc_PSI_ED_V((int)i, neg, search1, search2, Caone_Min_Prime[i], anchorForce);
                                PSI_C_V[i] = Calc_PSI_C_V(anchorForce);
                                PSI_H_V[i] = Calc_PSI_H_V(Caone_Min_Prime[i], anchorForce);

                                // The group strength is the area ratio times the four psi factors
                                // times the basic strength. Avc / Avco is at most the anchor count
                                // because of the cap above.
                                Vcbg[i] = (Avc[i] / Avco[i]) * PSI_EC_V[i] * PSI_ED_V[i] * PSI_C_V[i] * PSI_H_V[i] * Vb_Strength_1[i];

                                int category = GetAnchorCategory(anchorForce);

                                PHI_V_Breakout = Calc_PHI_General(category, "V", anchorForce);
                                // For example, PHI 0.75, Vcbg 4 and a factor of 2 give 6, and a Vu
                                // of 5 then gives a ratio of about 0.83.
                                Vcb_P[i] = PHI_V_Breakout * Vcbg[i] * Capacity_Factor[(int)i];

                                DCR_V_Breakout[i] = Vu[i] / Vcb_P[i];

                                // On equal ratios the later edge becomes critical. Because maxcalc
                                // starts at 0, a zero ratio can still set the critical edge.
                                maxcalc = Math.Max(DCR_V_Breakout[i], maxcalc);

                                if (maxcalc == DCR_V_Breakout[i])
                                {
                                    Crit_edge = (int)i; //Critical edge
                                }


                                // This keeps the counter in step for the next edge, so its search
                                // parity stays correct.
                                evaluation_required = evaluation_required + 1;



                            }


                        }
                    }
                }

                // If no edge reached evaluation, an empty Breakout is stored and the method
                // returns early.
                if (Crit_edge < 0)
                {
                    anchorForce.DCR_V_Breakout_1 = new Breakout();
                    return anchorForce;
                }

                anchorForce.DCR_V_Breakout_1 = new Breakout();
                
                anchorForce.DCR_V_Breakout_1.Vcbg = Vcbg[Crit_edge];
                anchorForce.DCR_V_Breakout_1.Avco = Avco[Crit_edge];
                anchorForce.DCR_V_Breakout_1.Avc = Avc[Crit_edge];
                anchorForce.DCR_V_Breakout_1.Vb_Strength_1 = Vb_Strength_1[Crit_edge];
                anchorForce.DCR_V_Breakout_1.Caone_Min_Prime = Caone_Min_Prime[Crit_edge];
                anchorForce.DCR_V_Breakout_1.Caone_Min = Caone_Min[Crit_edge];
                // Length_Effective and PHI_V_Breakout do not depend on the edge, so the values
                // from the last evaluated edge equal the critical edge's values.
                anchorForce.DCR_V_Breakout_1.A_Length_B = Length_Effective;
                anchorForce.DCR_V_Breakout_1.PSI_EC_V = PSI_EC_V[Crit_edge];
                anchorForce.DCR_V_Breakout_1.PSI_ED_V = PSI_ED_V[Crit_edge];
                anchorForce.DCR_V_Breakout_1.PSI_C_V = PSI_C_V[Crit_edge];
                anchorForce.DCR_V_Breakout_1.PSI_H_V = PSI_H_V[Crit_edge];
                anchorForce.DCR_V_Breakout_1.PHI_V_Breakout = PHI_V_Breakout;
                anchorForce.DCR_V_Breakout_1.PHI_Vcbg = Vcb_P[Crit_edge];
                anchorForce.DCR_V_Breakout_1.Vu = Vu[Crit_edge];
                anchorForce.DCR_V_Breakout_1.Critical_Edge = (int)Crit_edge;
                anchorForce.DCR_V_Breakout_1.DCR_V_Breakout = DCR_V_Breakout[Crit_edge];
                anchorForce.DCR_V_Breakout_1.Capacity_Factor = Capacity_Factor[Crit_edge];

            }
            catch (Exception ex)
            {
                // The exception is logged, and the bare throw rethrows it with its original stack
                // trace.
                Log.WriteLog("Error Occoured in V_Breakout_Case1", LogType.HardCoded, ex);

                throw;
            }

            return anchorForce;
        }
    }
}
