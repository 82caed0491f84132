/*
 * Runs a concrete shear breakout check for an anchor group against each of the four member edges
 * and records the governing edge in a Breakout result. The constructor stores the design and the
 * per-anchor shear forces and runs the calculation at once, so the result is complete as soon as
 * the object exists. For each active edge, the case-1 routine picks the anchors that count for
 * that edge and finds the nearest row of them. It sums the shear acting on that row and builds a
 * resistance from GeneralRequirements helpers, area ratio and psi factors, then reduces it by
 * seismic and safety factors. The edge with the largest demand-to-capacity ratio is copied into
 * the result, and Calculate turns its index into a name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.ShearResult;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Core;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_CEN_AS
{
    /// <summary>
    /// Holds the inputs and one Breakout result that the calculation fills in place. The event
    /// field is excluded from serialization so that subscribers are not serialized with the object.
    /// </summary>
    [Serializable]
    public class ShearBreakout : INotifyPropertyChanged
    {  
        private readonly Design design;
        private readonly Force force;
        
        /// <summary>
        /// Readonly only fixes the reference. Each calculation overwrites the fields of this same
        /// Breakout object.
        /// </summary>
        public readonly Breakout result;
        /// <summary>
        /// Field initializers run before the constructor body, so the logger is resolved from the
        /// service locator before Calculate can use it in its catch block.
        /// </summary>
        private IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        public ShearBreakout(Design design, Force force)
        {
            this.design = design;
            this.force = force;
            result = new Breakout();
            // The fields must be assigned before this call, because Calculate reads design and
            // force directly.
            Calculate();
        }

        
      
        
        public void Calculate()
        {
            // The list order matches the edge index i used in the case-1 loop: 0 is X-, 1 is Y-, 2
            // is X+ and 3 is Y+.
            List<string> cornernames = new List<string>();
            cornernames.Add("X-");
            cornernames.Add("Y-");
            cornernames.Add("X+");
            cornernames.Add("Y+");
            CENVBreakoutCase1();
            // Maps the index of the governing edge, set by the case-1 routine, to its name in the
            // list above.
            result.CriticalEdgeName = cornernames[result.CriticalEdge];
            
        }
        
        /// <summary>
        /// This is case 1 which considers breakout independent of other anchors or edges
        /// </summary>

        private void CENVBreakoutCase1()
        {
            try
            {

                int i;
                double sgn;
                bool anchor_on_edge = false;
                int orth_dir;
                int prlfl_dir;
                int force_dir;
                int critical_active_edge = -1;
                // Each four-slot list keeps one value per edge index, so the values of whichever
                // edge governs can be copied out after the loop.
                List<double> min_c_one = new List<double>(4) { 0, 0, 0, 0 };
                List<double> ca_one_prime = new List<double>(4) { 0, 0, 0, 0 };
                List<double> avco = new List<double>(4) { 0, 0, 0, 0 };
                List<double> avc = new List<double>(4) { 0, 0, 0, 0 };
                List<double> dist2x_axis = new List<double>(4) { 0, 0, 0, 0 };
                List<double> dist2y_cent = new List<double>(4) { 0, 0, 0, 0 };
                List<double> psi_ev = new List<double>(4) { 0, 0, 0, 0 };
                List<double> psi_ecv = new List<double>(4) { 0, 0, 0, 0 };
                List<double> psi_hv = new List<double>(4) { 0, 0, 0, 0 };
                List<double> psi_alphav = new List<double>(4) { 0, 0, 0, 0 };
                List<double> vrk = new List<double>(4) { 0, 0, 0, 0 };
                List<double> vrk_f = new List<double>(4) { 0, 0, 0, 0 };
                List<double> vrk_0 = new List<double>(4) { 0, 0, 0, 0 };
                List<double> vrd = new List<double>(4) { 0, 0, 0, 0 };
                List<double> ved = new List<double>(4) { 0, 0, 0, 0 };
                List<double> util = new List<double>(4) { 0, 0, 0, 0 };
                List<double> psi_hv_n = new List<double>() { 0, 0, 0, 0 };
                double util_max;
                // These are rows per anchor and columns per edge. The first array holds the
                // distance from an anchor to the edge, and the second marks whether the anchor
                // belongs to the row nearest that edge.
                double[,] dist_cl_edge = new double[design.Anchor.Coordinates.Count, 4];
                bool[,] cl = new bool[design.Anchor.Coordinates.Count, 4];
                double gamma_inst = 0, diameter = 0;
                double gamma_c = 0, gamma_inst_c = 0;
                util_max = 0;
                // This displacement ratio is later passed as gamma_c to the seismic reduction,
                // while gamma_c_inst below is a separate partial factor.
                gamma_c = design.Anchor.Attributes.DispRatioV;
                //+++++++++++++++gamma_inst: Table 17.3.1.1: cl 17.3.3.1  +++++++++++++++/
                if (design.Anchor.Classification.AnchorGroupId == 2) //for cast-in-place
                {
                    gamma_inst = design.Anchor.Attributes.GammaInstVconc;
                    diameter = design.Anchor.Attributes.DiameterNominal;
                }
                else if (design.Anchor.Classification.AnchorGroupId == 1) //for post-installed
                {
                    gamma_inst = design.Anchor.Attributes.GammaInstVconc;
                    diameter = design.Anchor.Attributes.AnchorDiameter;
                }
                // The diameter stored in the result depends on the branch above: the nominal
                // diameter for group 2 and the anchor diameter for group 1.
                result.DiameterVBreakout = diameter;
                //+++++++++++++++EQ 17.6.2.2.1 Computing alpha_EQ: cl 17.3.2.1 +++++++++++++++/
                double alpha_eq = 0;

                // A single anchor gets alpha_eq 1, and any group gets the reduced 0.85.
                if (design.Anchor.Coordinates.Count == 1)
                {
                    alpha_eq = 1;
                }
                else
                {
                    alpha_eq = 0.85;
                }

                //+++++++++++++++EQ 17.6.2.8.2 Computing alpha_gap +++++++++++++++/
                double alpha_gap = 0;
                // The filled-holes flag is passed as the gap argument, so alpha_gap becomes 0.5
                // only for unfilled holes outside seismic category 1.
                alpha_gap = CENComputeAlphaGapBreakout(design.Actions.IsFilledHoles);
                double gamma_c_inst = GeneralRequirements.CENSelectGammaC("Permanent");
                // The installation factor is multiplied by the permanent-situation partial factor.
                // For example, 1.0 × 1.5 gives a combined divisor of 1.5 for the design
                // resistance.
                gamma_inst_c = gamma_inst * gamma_c_inst;

                //+++++++++++++ Begin the anchor group analysis +++++++++++++/
                int cornerAnchorIndex = 1;

                // Every path through the loop body increments cornerAnchorIndex exactly once, so
                // it always equals i + 1 at the top of each pass.
                for (i = 0; i < 4; i++)
                {
                    if (!design.Member.ActiveEdges[i])
                    {
                        cornerAnchorIndex++;
                        continue;
                    }

                    // 999999 acts as a start value that any real anchor distance replaces through
                    // Math.Min.
                    min_c_one[i] = 999999;
                
                    anchor_on_edge = false;
                
                     // This gives sgn = -1 for edges 0 and 1 (the minus edges) and +1 for edges 2
                     // and 3. A shear component times sgn is therefore positive when it points
                     // toward that edge.
                     sgn = Math.Pow(-1, Math.Floor((i + 1) / 3.0) + 1);
                        // With cornerAnchorIndex = i + 1, edges 0 and 2 get prlfl_dir 1 (x shear
                        // and x coordinate), orth_dir 2 and force_dir 4. Edges 1 and 3 get
                        // prlfl_dir 2 (y shear and y coordinate), orth_dir 1 and force_dir 3.
                        orth_dir = 1 + (cornerAnchorIndex % 2);
                        prlfl_dir = 2 - (cornerAnchorIndex % 2);
                        force_dir = 3 + (cornerAnchorIndex % 2);
                    
                    int anchorIndex = 0;

                    for (anchorIndex = 0; anchorIndex < design.Anchor.Coordinates.Count; anchorIndex++)
                   {                            
                        double active_comp = 0;
                        double remote_coordinate = 0;

                        if (prlfl_dir == 1)
                        {
                            active_comp = force.Vx[anchorIndex];
                            remote_coordinate = design.Anchor.Coordinates[anchorIndex].X;
                        }
                        else if (prlfl_dir == 2)
                        {
                            active_comp = force.Vy[anchorIndex];
                            remote_coordinate = design.Anchor.Coordinates[anchorIndex].Y;
                        }
                        double orthogonal_active;
                        if (orth_dir == 1)
                        {
                            orthogonal_active = force.Vx[anchorIndex];
                        }
                        else if (orth_dir == 2)
                        {
                            orthogonal_active = force.Vy[anchorIndex];
                        }
                        else
                        {
                            orthogonal_active = 0;
                        }
                        // An anchor counts for this edge if its shear component points toward the
                        // edge or if it carries any shear in the other direction.
                        if ((sgn * active_comp) > 0 || orthogonal_active != 0)
                        {
                            // The distance is measured along the edge's own axis, for example
                            // |EdgeArray[0] − X| for the X- edge.
                            dist_cl_edge[anchorIndex, i] = Math.Abs(design.Member.EdgeArray[i] - remote_coordinate);
                            min_c_one[i] = Math.Min(min_c_one[i], dist_cl_edge[anchorIndex, i]);
                            anchor_on_edge = true;
                        }
                    }                 
                    // An edge with no anchor counting toward it is skipped, so its util stays 0
                    // and it can never govern.
                    if (!anchor_on_edge)
                    {
                        cornerAnchorIndex++;
                        continue;
                    }
                    double orth_ct = 0;

                    for (anchorIndex = 0; anchorIndex < design.Anchor.Coordinates.Count; anchorIndex++)
                    {
                        // Anchors within 5.0 of the smallest distance form the nearest row. For
                        // example, with distances 100, 103 and 150 and a minimum of 100, the first
                        // two qualify and orth_ct becomes 2.
                        if (dist_cl_edge[anchorIndex, i] <= min_c_one[i] + 5.0)
                        {
                            cl[anchorIndex, i] = true;
                            orth_ct++;
                        }
                        else
                        {
                            cl[anchorIndex, i] = false;
                        }
                    }
                    // sum_v adds only the components pushing toward the edge, taken over all
                    // anchors. sum_orth adds the absolute component in the other direction, taken
                    // only over anchors in the nearest row.
                    double sum_v = 0;
                    double sum_orth = 0;
                    for (anchorIndex = 0; anchorIndex < design.Anchor.Coordinates.Count; anchorIndex++)
                    {
                        if (i == 1 || i == 3)
                        {
                            if ((sgn * force.Vy[anchorIndex]) > 0)
                            {
                                sum_v += (sgn * force.Vy[anchorIndex]);
                            }

                            if (cl[anchorIndex, i])
                            {
                                sum_orth += Math.Abs(force.Vx[anchorIndex]);
                            }
                        }
                        else if (i == 0 || i == 2)
                        {
                            if ((sgn * force.Vx[anchorIndex]) > 0)
                            {
                                sum_v += (sgn * force.Vx[anchorIndex]);
                            }
                            if (cl[anchorIndex, i])
                            {
                                sum_orth += Math.Abs(force.Vy[anchorIndex]);
                            }
                        }
                    }

                    double vua_one = 0;
                    // The demand is the vector resultant. For example, sum_v 3 and sum_orth 4 give
                    // vua_one 5.
                    vua_one = Math.Sqrt(Math.Pow(sum_v, 2) + Math.Pow(sum_orth, 2));


                    //Compute ca1_prime for the condition of shear load parallel to an edge considering of adjacent edges
                    ca_one_prime[i] = GeneralRequirements.ComputeCaonePrime(sgn, orth_dir, prlfl_dir, dist_cl_edge, min_c_one[i], i, cl, design, force);
                    //Load in prl direction of edge
                    //Compute avc (effective area of shear breakout plane).
                    avc[i] = GeneralRequirements.ComputeAvc(sgn, orth_dir, prlfl_dir, force_dir, ca_one_prime[i],  cl, i, design, force);

                    // A zero projected area would make the resistance zero, so the edge is skipped
                    // before any division happens.
                    if (avc[i] == 0)
                    {
                        cornerAnchorIndex++;
                        continue;
                    }
                    // The reference area is 4.5·c1'². For example, c1' = 100 gives avco = 45000,
                    // and with two nearest-row anchors avc is capped at 90000.
                    avco[i] = 4.5 * Math.Pow(ca_one_prime[i], 2);
                    avc[i] = Math.Min(avc[i], orth_ct * avco[i]);
                    double co_ne = 999999;
                    //Compute ca2 based on load direction of shear tool and set the min distance to edge as ca1
                    //Load in orthogonal direction of edge
                    co_ne = GeneralRequirements.CENComputeCatwo(i, sgn, orth_dir, prlfl_dir, ca_one_prime[i], design, force); 
                    // k9 is 2.4 when the member state id is "2" and 1.7 otherwise. It depends only
                    // on the member, so result.K9 holds the same value whichever edge is processed
                    // last.
                    double k9 = 0;
                    
                    
                    /*computing EQ 17.6.2.4.1   K9*/
                    if (design.Member.StateId.ToString() =="2")
                    {
                        k9 = 2.4; 
                    }
                    else
                    {
                        k9 = 1.7;
                    }
                    result.K9 = k9;
                    dist2x_axis[i] = GeneralRequirements.CENComputeEQ742(design, ca_one_prime[i]);
                    dist2y_cent[i] = GeneralRequirements.CENComputeEQ743(design, ca_one_prime[i]);
                    vrk_0[i] = GeneralRequirements.CENComputeEQ741(k9, design, dist2x_axis[i], dist2y_cent[i], ca_one_prime[i]);
                    // The base resistance from the helper is divided by 1000 before any factors
                    // are applied.
                    vrk_0[i] /= 1000;
                    //EQ 17.6.2.4.2:  PSI_sv
                    psi_ev[i] = GeneralRequirements.CENComputeEQ745(ca_one_prime[i], co_ne);
                    psi_hv[i] = GeneralRequirements.CENComputeEQ746(ca_one_prime[i], design);

                    psi_ecv[i] = GeneralRequirements.ComputePsiECV(design, force, i, sgn, prlfl_dir, ca_one_prime[i]);
                    //EQ 17.6.2.5.3
                    double theta_v = Math.Atan2(sum_orth, sum_v);
                    psi_alphav[i] = GeneralRequirements.CENComputeEQ748(theta_v);
                    psi_hv_n[i] = GeneralRequirements.CENSelectPSIREV(design);
                    // The base resistance is scaled by the area ratio avc/avco (at most orth_ct)
                    // and by each psi factor in turn.
                    vrk[i] = vrk_0[i] * (avc[i] / avco[i]) * psi_ev[i] * psi_hv[i] * psi_ecv[i] * psi_alphav[i] * psi_hv_n[i];
                    vrk_f[i] = GeneralRequirements.CENComputeSeismicV(vrk[i], alpha_eq, gamma_c, design, alpha_gap);
                    // The seismic-reduced resistance is divided by the combined installation and
                    // partial factor to give the design resistance.
                    vrd[i] = vrk_f[i] / gamma_inst_c;
                    ved[i] = vua_one;

                    util[i] = ved[i] / vrd[i];
                    // Rounding to six decimals away from zero keeps near-equal ratios from
                    // different edges comparable in the strict comparison below.
                    util[i] = Math.Round(util[i], 6, MidpointRounding.AwayFromZero);

                    // Because the comparison is strict and util_max starts at 0, an earlier edge
                    // keeps the role on a tie, and an edge with zero utilization is never chosen.
                    if (util[i] > util_max)
                    {
                        critical_active_edge = i;
                        util_max = util[i];
                    }
                    cornerAnchorIndex++;
                   
                    {
                        // The block runs after every processed edge and recopies the current
                        // governing edge. The values from earlier edges stay in the lists, so the
                        // final copy always matches the final choice.
                        if (critical_active_edge < 0)
                        {
                            continue;
                        }
                        result.Avco = avco[critical_active_edge];
                        result.Avc = avc[critical_active_edge];
                        result.Capacity = vrd[critical_active_edge];
                        result.CaoneMinPrime = ca_one_prime[critical_active_edge];
                        result.CaoneMin = min_c_one[critical_active_edge];
                        result.Gamma = gamma_inst_c;
                        // The inverse factors are stored alongside the factors themselves: the
                        // combined factor, the installation factor alone and the partial factor
                        // alone.
                        result.GammaInv = 1 / gamma_inst_c;
                        result.GammaInstInv = 1 / gamma_inst;
                        result.GammaCInv = 1 / gamma_c_inst;
                        result.AlphaEQ = alpha_eq;  // this is from previous versions
                        result.AlphaGap = alpha_gap;
                        result.PSISV = psi_ev[critical_active_edge];
                        result.PSIECV = psi_ecv[critical_active_edge];
                        result.PSIHV = psi_hv[critical_active_edge];
                        result.PSIAlphaV = psi_alphav[critical_active_edge];
                        result.PSIREBreakout = psi_hv_n[critical_active_edge];
                        result.VRK = vrk[critical_active_edge];
                        result.VRKF = vrk_f[critical_active_edge];
                        result.VRK0 = vrk_0[critical_active_edge];
                        result.VRD = vrd[critical_active_edge];
                        result.VED = ved[critical_active_edge];
                        result.PsiECV = psi_ecv[critical_active_edge];
                        result.PsiHV = psi_hv[critical_active_edge];
                        result.CriticalEdge = critical_active_edge;
                        result.AlphaV = Math.Round(dist2x_axis[critical_active_edge],2);
                        result.BetaV = Math.Round(dist2y_cent[critical_active_edge],2);
                        result.DCR = util[critical_active_edge];
                    }

                }
            }
            catch (Exception e)
            {
                // The error is logged and then rethrown with throw;, which keeps the original
                // stack trace for the caller.
                applicationLogger.ErrorAsync("Error Occoured in V_Breakout_Case1", e);
                throw;
            }

        }

        /// <summary>
        /// computes alpha-gap for breakout
        /// </summary>
        /// <param name="bP_Fixture_Gap"></param>
        /// <returns></returns>
        public double CENComputeAlphaGapBreakout(bool bP_Fixture_Gap)
        {
            // With an unfilled gap, seismic category 1 gives 1 and any other category gives 0.5.
            if (bP_Fixture_Gap == false && design.Actions.SeismicCategoryId == 1)
            {
                return 1;
            }
            else if (bP_Fixture_Gap == false && design.Actions.SeismicCategoryId != 1)
            {
                return 0.5;
            }
            // A filled gap always gives 1, whatever the seismic category.
            return 1;

        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        public void RaisePropertyChanged(string propertyName)
        {
            // The null-conditional call makes raising the event do nothing when no handler is
            // attached.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }        
}
