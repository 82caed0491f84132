/*
 * Solves base-plate equilibrium by Newton iteration, checks a reversed load case, and computes ACI
 * anchor demand-to-capacity ratios (DCRs), all by reading and mutating one shared AnchorForce
 * object that each step passes back to the caller. Looper_346 and Looper_5 build a
 * finite-difference Jacobian of three equilibrium residuals, invert it and step their three
 * unknowns until every residual is within tolerance. Looper_346 then writes anchor tensions and
 * concrete output. StartReversalCalculations negates and scales the loads, reruns force
 * distribution and force maximums, then runs Calculations_ACI318_11. That method picks tension and
 * shear failure checks by preset, anchor family and group, then takes the maximum DCRs and runs
 * the interaction check.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Seismic = DALRONO.TORMEREX.BusinessLogic.Codes.Seismic;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common
{
    public partial class CommonCalculations
    {
        /// <summary>
        /// Newtons method equation solver for 3 equations, 3 unknowns for nonlinear cases
        /// </summary>
        private void Looper_346(AnchorForce anchorForce, double Theta, double Y_Length_Total)
        {
            int Icntr;
            int i;
            int j;
            int T_Icntr;
            double An_Calc;
            double An_Trial;
            double Zb_Length;

            double delta_y;
            double delta_an;
            double delta_t;
            // Rows are the perturbed unknown (0 = stress An, 1 = Theta, 2 = Zb length) and columns
            // are the three residual equations; it is transposed before inversion.
            double[,] dF = new double[3, 3];
            var sumforces = new List<double> { 0, 0, 0 };
            var forceTheta = new List<double>();
            var forceY = new List<double>();
            var tensions = new List<double>();
            double First_Force;
            double Tolerance;
            bool isLooperDone;
            var Fi = new List<double>();
            var forces = new List<double> { 0, 0, 0 };

            // Relative step for the finite differences: an An_Trial of 10 gives a step of 10 ×
            // 0.0001 = 0.001.
            First_Force = 0.0001;
            An_Calc = 0;
            // Each of the three residuals must be below 0.1 in absolute value for convergence.
            Tolerance = 0.1;
            isLooperDone = false;

            int LoopExitCounter = 0;
            // The stored counter is reset here and updated once per outer sweep.
            anchorForce.Looper_346LoopExitCounter = 0;
            while ((!isLooperDone))
            {
                // Giving up returns without touching Tension_N or OUTPUT, so they keep whatever
                // values they had before the call.
                if (LoopExitCounter > 1000)
                {
                    Log.WriteLog("Unable to find Find Force Maxumum. Loop counter > 100", LogType.Error);
                    return;
                }

                Icntr = 0;
                Zb_Length = 0;
                // Each outer sweep raises the starting stress by 2% of B_Strength: with B_Strength
                // 30 the starts are 0.6, 1.2, 1.8 and so on.
                An_Calc = An_Calc + 0.02 * anchorForce.B_Strength;

                // Tries starting depths in steps of 5% of Y_Length_Total; around the 20th step
                // Zb_Length reaches the total and both loops stop for this sweep.
                while ((Zb_Length < Y_Length_Total) && (!isLooperDone))
                {
                    Icntr = Icntr + 1;
                    Zb_Length = 0.05 * Y_Length_Total * Icntr;
                    // Each depth guess restarts Newton from the sweep's starting stress, but Theta
                    // is not reset, so it carries over the updates made under earlier guesses.
                    An_Trial = An_Calc;
                    i = 0;

                    // Runs at most 20 Newton steps per guess and abandons the guess once stress
                    // falls to 0.01 or below or the depth leaves the open range (0,
                    // Y_Length_Total).
                    while ((An_Trial > 0.01) && (i < 20) && (Zb_Length > 0) && (!isLooperDone) && Zb_Length < Y_Length_Total)
                    {
                        i++;
                        var maxC = Max_C(anchorForce, Theta, An_Trial, Zb_Length);

                        // Only the first value returned by Max_C is used, as the resulting
                        // compression force.
                        var CMAX = maxC[0];

                        tensions = Max_T(anchorForce, Theta, An_Trial, Zb_Length);
                        var Resulting_Tension = 0.0;
                        for (j = 0; j < anchorForce.AnchorLocations.Count; j++)
                        {
                            // Max_T values are negated in place, and the stored tensions and
                            // Resulting_Tension use this flipped sign.
                            tensions[j] = -1 * tensions[j];
                            Resulting_Tension = Resulting_Tension + tensions[j];
                        }

                        //Equilibrium force iteration 
                        forces = Sum_Forces(anchorForce, Theta, An_Trial, Zb_Length);

                        // Copied into sumforces, which becomes the right-hand side of the Newton
                        // step.
                        sumforces[0] = forces[0];
                        sumforces[1] = forces[1];
                        sumforces[2] = forces[2];
                        if ((Math.Abs(forces[0]) < Tolerance) && (Math.Abs(forces[1]) < Tolerance) && (Math.Abs(forces[2]) < Tolerance))//Check if within acceptable error range
                        {
                            isLooperDone = true;
                            // Tension_N is rebuilt with one entry per anchor location, so a stale
                            // list of another length is replaced.
                            anchorForce.Tension_N = new List<double>();
                            for (int x = 0; x < anchorForce.AnchorLocations.Count; x++)
                                anchorForce.Tension_N.Add(0);

                            for (j = 0; j < anchorForce.AnchorLocations.Count; j++)
                            {
                                anchorForce.Tension_N[j] = tensions[j];
                                anchorForce.AnchorLocations[j].Tensions_N = tensions[j];
                            }

                            // Strain in per-mille: stress 20 with Econc 25000 gives 20 / 25000 ×
                            // 1000 = 0.8.
                            anchorForce.OUTPUT = new Output {
                                MaxConcreteCompressionStrain = ((An_Trial / anchorForce.Econc) * 1000),
                                MaxConcreteCompressionStress = An_Trial,
                                ResultingTensionForce = Resulting_Tension,
                                ResultingCompressionForce = CMAX
                            };

                            return;
                        }

                        //Partial Derivatives Iteration
                        if (Theta == 0)
                        {
                            delta_t = 0.001;
                        }
                        else
                        {
                            delta_t = Math.Abs(Theta * First_Force);
                        }

                        // The loop condition keeps An_Trial above 0.01 and Zb_Length above 0, so
                        // these steps are nonzero.
                        delta_an = Math.Abs(An_Trial * First_Force);
                        delta_y = Math.Abs(Zb_Length * First_Force);
                        // Forward differences: each unknown is nudged once while the other two
                        // stay fixed, costing three extra Sum_Forces calls per step.
                        Fi = Sum_Forces(anchorForce, Theta, An_Trial + delta_an, Zb_Length);

                        forceTheta = Sum_Forces(anchorForce, Theta + delta_t, An_Trial, Zb_Length);
                        forceY = Sum_Forces(anchorForce, Theta, An_Trial, Zb_Length + delta_y);

                        dF[0, 0] = (Fi[0] - forces[0]) / delta_an;
                        dF[0, 1] = (Fi[1] - forces[1]) / delta_an;
                        dF[0, 2] = (Fi[2] - forces[2]) / delta_an;
                        dF[1, 0] = (forceTheta[0] - forces[0]) / delta_t;
                        dF[1, 1] = (forceTheta[1] - forces[1]) / delta_t;
                        dF[1, 2] = (forceTheta[2] - forces[2]) / delta_t;
                        dF[2, 0] = (forceY[0] - forces[0]) / delta_y;
                        dF[2, 1] = (forceY[1] - forces[1]) / delta_y;
                        dF[2, 2] = (forceY[2] - forces[2]) / delta_y;

                        // After transposing, rows are equations and columns are unknowns, the
                        // usual Jacobian J, so the update below is x − J⁻¹·F.
                        var dFT = Transpose(dF);

                        double[][] dFTPasstothe1vesrionofdeterminant;
                        double[][] inv;
                        double[][] product;
                        double[][] sumf;

                        dFTPasstothe1vesrionofdeterminant = Utilities.ToJaggedArray(dFT);
                        // Only an exactly zero determinant is rejected, by throwing, which ends
                        // the whole solve.
                        if (Utilities.MatrixDeterminant(dFTPasstothe1vesrionofdeterminant) == 0)
                        {
                            anchorForce.OUTPUT.ErrorMessage = "Matrix Determinant is 0!!";
                            throw new Exception("Matrix Determinant is 0!!");
                        }

                        inv = Utilities.MatrixInverse(Utilities.ToJaggedArray(dFT));
                        sumf = Utilities.MatrixCreate(3, 1, true);

                        sumf[0][0] = sumforces[0];
                        sumf[1][0] = sumforces[1];
                        sumf[2][0] = sumforces[2];
                        // Rows of the product match the unknown order An, Theta, Zb, because that
                        // is the column order of the Jacobian.
                        product = Utilities.MatrixProduct(inv, sumf);
                        An_Trial = An_Trial - product[0][0];
                        Theta = Theta - product[1][0];
                        Zb_Length = Zb_Length - product[2][0];

                        // Step halving: each pass adds back step/2^(k−1) and subtracts step/2^k,
                        // leaving step/2^k applied. An 5 with step 8 gives −3, then after one
                        // halving 5 − 4 = 1. Theta and Zb are scaled back by the same fraction.
                        T_Icntr = 0;
                        while (An_Trial < 0)
                        {
                            T_Icntr = T_Icntr + 1;
                            An_Trial = An_Trial + product[0][0] / Math.Pow(2, (T_Icntr - 1)) - product[0][0] / Math.Pow(2, T_Icntr);
                            Theta = Theta + product[1][0] / Math.Pow(2, (T_Icntr - 1)) - product[1][0] / Math.Pow(2, T_Icntr);
                            Zb_Length = Zb_Length + product[2][0] / Math.Pow(2, (T_Icntr - 1)) - product[2][0] / Math.Pow(2, T_Icntr);
                        }
                    }
                }
                // Post-increment stores the count before this sweep, so the stored value trails
                // the local counter by one.
                anchorForce.Looper_346LoopExitCounter = LoopExitCounter++;
            }
        }
        /// <summary>
        /// Newtons method equation solver for 3 equations, 3 unknowns for linear cases
        /// </summary>
        private void Looper_5(AnchorForce anchorForce)
        {
            int Icntr;
            int j;
            int T_Icntr;
            var mPlateCoordinatesNew = new ObservableCollection<BasePlatePoint>();
            double delta_ds;
            var tempAnchor = new AnchorLocation();
            var Tempf = new AnchorLocation();
            double delta_ay;
            double delta_t;
            double[,] dF = new double[3, 3];
            var F = new List<double> { 0, 0, 0 };
            var Fi = new List<double>();
            var sumF_init = new List<double> { 0, 0, 0 };
            var F_theta = new List<double>();
            var F_a = new List<double>();
            double First_Force;
            bool isLooperDone;
            double tolerance;
            double I_xx;
            double ds_o;
            double a_o;
            isLooperDone = false;
            First_Force = 0.0001;
            tolerance = 1;
            double sigma_max;
            double sigma_min;
            double delta_sigma;
            // Starting values come from s_ci_check and the stored length.
            ds_o = anchorForce.s_ci_check;

            a_o = anchorForce.Length;
            double theta = anchorForce.Theta;
            // The outer loop ends only by the return on convergence or by an exception, since it
            // has no iteration cap.
            while ((!isLooperDone))
            {
                Icntr = 0;

                // At most 20 passes per outer round, and only while stress is above 0.01 and the
                // stored length is positive.
                while ((ds_o > 0.01) && (Icntr < 20) && (anchorForce.Length > 0) && (!isLooperDone))
                {
                    Icntr++;

                    // Plate points are rotated by anchorForce.Theta before the second moment of
                    // area is taken about the rotated axis.
                    mPlateCoordinatesNew = Rotate_Coords(anchorForce.BasePlatePoints, anchorForce.Theta);
                    I_xx = Moment_Inertia(mPlateCoordinatesNew);
                    // The moment pair is packed into a temporary anchor point so Rotate_Coords can
                    // rotate it like a coordinate; only the rotated X component is used.
                    tempAnchor.PointX = anchorForce.Mxx;
                    tempAnchor.PointY = anchorForce.Myy;
                    var rotatedleftoveranchors = new ObservableCollection<AnchorLocation> { tempAnchor };

                    Tempf = Rotate_Coords(rotatedleftoveranchors, anchorForce.Theta).FirstOrDefault();

                    // Linear elastic edge stresses are base stress plus |M|·y / I, taken at the
                    // extreme fibres Y_Max and Y_Min.
                    sigma_max = anchorForce.Concrete_Stress + Math.Abs(Tempf.PointX) * (anchorForce.Y_Max) / I_xx;
                    sigma_min = anchorForce.Concrete_Stress + Math.Abs(Tempf.PointX) * (anchorForce.Y_Min) / I_xx;
                    // ds_o and a_o are recomputed here from the section on every pass, so values
                    // from the previous Newton update reach only the loop condition.
                    ds_o = sigma_max;

                    delta_sigma = anchorForce.Y_Max - anchorForce.Y_Min;
                    // Length from the extreme fibre to the zero-stress point: sigma_max 10,
                    // sigma_min −5 and a span of 300 give 10 × 300 / 15 = 200.
                    a_o = sigma_max * (delta_sigma) / (sigma_max - sigma_min);
                    F = Compression_Only(anchorForce, anchorForce.Theta, a_o, ds_o);
                    sumF_init[0] = F[0];

                    sumF_init[1] = F[1];
                    sumF_init[2] = F[2];
                    // This solver accepts residuals below 1, looser than the 0.1 used by
                    // Looper_346.
                    if ((Math.Abs(F[0]) < tolerance) && (Math.Abs(F[1]) < tolerance) && (Math.Abs(F[2]) < tolerance))
                    {
                        isLooperDone = true;
                        // With compression only, every anchor gets zero tension and the applied
                        // axial load is reported as the compression force.
                        anchorForce.Tension_N = new List<double>();
                        for (j = 0; j < anchorForce.AnchorLocations.Count; j++)
                        {
                            anchorForce.Tension_N.Add(0);
                            anchorForce.AnchorLocations[j].Tensions_N = 0;
                        }

                        anchorForce.OUTPUT = new Output {
                            MaxConcreteCompressionStrain = ((ds_o / anchorForce.Econc) * 1000),
                            MaxConcreteCompressionStress = ds_o,
                            ResultingTensionForce = 0,
                            ResultingCompressionForce = anchorForce.Loading_Pn
                        };
                        return;
                    }

                    // A fixed angle step avoids a zero relative step at Theta 0.
                    if (anchorForce.Theta == 0)
                    {
                        delta_t = 0.001;
                    }
                    else
                    {
                        delta_t = Math.Abs(anchorForce.Theta * First_Force);
                    }
                    delta_ds = Math.Abs(ds_o * First_Force);
                    delta_ay = Math.Abs(a_o * First_Force);

                    // Perturbed residuals use the local theta, which starts out equal to
                    // anchorForce.Theta used by F above.
                    Fi = Compression_Only(anchorForce, theta, a_o, (ds_o + delta_ds));
                    F_theta = Compression_Only(anchorForce, theta + delta_t, a_o, ds_o);
                    F_a = Compression_Only(anchorForce, theta, (a_o + delta_ay), ds_o);

                    dF[0, 0] = ((Fi[0] - F[0]) / delta_ds);
                    dF[0, 1] = ((Fi[1] - F[1]) / delta_ds);
                    dF[0, 2] = ((Fi[2] - F[2]) / delta_ds);
                    dF[1, 0] = ((F_theta[0] - F[0]) / delta_t);
                    dF[1, 1] = ((F_theta[1] - F[1]) / delta_t);
                    dF[1, 2] = ((F_theta[2] - F[2]) / delta_t);
                    dF[2, 0] = ((F_a[0] - F[0]) / delta_ay);
                    dF[2, 1] = ((F_a[1] - F[1]) / delta_ay);
                    dF[2, 2] = ((F_a[2] - F[2]) / delta_ay);

                    var dFT = Transpose(dF);

                    double[][] dF1D;
                    double[][] inv;
                    double[][] prod;
                    double[][] sumf;

                    dF1D = Utilities.ToJaggedArray(dFT);
                    // Only an exactly zero determinant is rejected, by throwing.
                    if (Utilities.MatrixDeterminant(dF1D) == 0)
                    {
                        anchorForce.OUTPUT.ErrorMessage = "Matrix Determinant is 0!!";
                        throw new Exception("Matrix Determinant is 0!!");
                    }

                    inv = Utilities.MatrixInverse(Utilities.ToJaggedArray(dFT));

                    sumf = Utilities.MatrixCreate(3, 1, true);
                    sumf[0][0] = sumF_init[0];
                    sumf[1][0] = sumF_init[1];
                    sumf[2][0] = sumF_init[2];

                    prod = Utilities.MatrixProduct(inv, sumf);

                    // Row order of prod matches the unknown order ds_o, theta, a_o used for the
                    // Jacobian columns.
                    ds_o = ds_o - prod[0][0];
                    theta -= prod[1][0];
                    a_o = a_o - prod[2][0];

                    // Same step halving as Looper_346: after k halvings only step/2^k of the
                    // update remains, applied to all three unknowns.
                    T_Icntr = 0;
                    while (ds_o < 0)
                    {
                        T_Icntr = T_Icntr + 1;
                        ds_o = ds_o + prod[0][0] / Math.Pow(2, (T_Icntr - 1)) - prod[0][0] / Math.Pow(2, T_Icntr);
                        theta = theta + prod[1][0] / Math.Pow(2, (T_Icntr - 1)) - prod[1][0] / Math.Pow(2, T_Icntr);
                        a_o = a_o + prod[2][0] / Math.Pow(2, (T_Icntr - 1)) - prod[2][0] / Math.Pow(2, T_Icntr);

                    }
                }
            }
        }

        public AnchorForce StartReversalCalculations(AnchorForce anchorForceReversal, AnchorForce anchorForceOriginal)
        {
            double Nux = 0;
            double Mux = 0;
            double Muy = 0;
            double Nuy = 0;

            // With neither reversal factor positive, the original result is returned unchanged and
            // nothing is recalculated.
            if ((anchorForceReversal.L_ReversalX > 0) || (anchorForceReversal.L_ReversalY > 0))
            {
                if (anchorForceReversal.L_ReversalX > 0)
                {
                    // Loads are reversed and scaled by the factor: Mux 50 with L_ReversalX 0.5
                    // becomes −25.
                    Mux = -1 * anchorForceReversal.Mux * anchorForceReversal.L_ReversalX;
                    Nux = -1 * anchorForceReversal.Nux * anchorForceReversal.L_ReversalX;
                }
                else
                {
                    Mux = 0;
                    Nux = 0;
                }

                if (anchorForceReversal.L_ReversalY > 0)
                {
                    Muy = -1 * anchorForceReversal.Muy * anchorForceReversal.L_ReversalY;
                    Nuy = -1 * anchorForceReversal.Nuy * anchorForceReversal.L_ReversalY;
                }
                else
                {
                    Muy = 0;
                    Nuy = 0;
                }

                // Only the moments are written before distribution; the reversed axial values are
                // stored after the tension distribution and before the shear step.
                anchorForceReversal.Mux = Mux;
                anchorForceReversal.Muy = Muy;
                // The globally selected preset, not the one on the object, picks the tension
                // distribution routine.
                if (Globals.Default.SelectedDesignPreset.Equals(DesignPresets.NEQPreset))
                {
                    anchorForceReversal = Anchor_Forces_NEQ(anchorForceReversal);
                }
                else
                {
                    anchorForceReversal = Anchor_Forces_N_New(anchorForceReversal);
                }

                // Group tension sums only the positive anchor tensions: tensions 3, −2 and 5 give
                // N_uag 8.
                anchorForceReversal.N_uag = anchorForceReversal.AnchorLocations.Where(T => T.Tensions_N > 0).Sum(X => X.Tensions_N);
                anchorForceReversal.Nux = Nux;
                anchorForceReversal.Nuy = Nuy;
                anchorForceReversal = Anchor_Forces_V(anchorForceReversal);

                Calc_Force_Maximums(anchorForceReversal);
                // The Count guard keeps RemoveAt from getting index −1 on an empty list.
                if (anchorForceReversal.BasePlatePoints.Count > 0)
                    anchorForceReversal.BasePlatePoints.RemoveAt(anchorForceReversal.BasePlatePoints.Count - 1);

                // The comparison runs only for ACI 318-11 and ACI 318-14; any other method falls
                // through and returns the original.
                if (anchorForceReversal.SelectedDesignMethod.Value == (int)DesignMethods.ACI318_11 ||
                    anchorForceReversal.SelectedDesignMethod.Value == (int)DesignMethods.ACI318_14)
                {
                    anchorForceReversal = Calculations_ACI318_11(anchorForceReversal);

                    // The larger sum of tension and shear DCR wins, and ties keep the original:
                    // 0.6 + 0.3 against 0.5 + 0.4 returns the original.
                    if (anchorForceOriginal.DCR_N_Max + anchorForceOriginal.DCR_V_Max >= anchorForceReversal.DCR_N_Max + anchorForceReversal.DCR_V_Max)
                        return anchorForceOriginal;
                    else
                        return anchorForceReversal;
                }
            }
            return anchorForceOriginal;
        }

        public AnchorForce DCR_Tension_Seismic(AnchorForce anchorForce)
        {
            double Nsa_Mod = 0;
            double DCR_N_Steel_Mod = 0;
            // The modified steel check runs only for these two seismic codes; otherwise both
            // stored values are set to 0.
            if (anchorForce.L_SeismicN.Value == (int)Seismic.First || anchorForce.L_SeismicN.Value == (int)Seismic.Seventh)
            {
                // Steel capacity is raised by 20%: capacity 100 and demand 60 give 60 / 120 = 0.5.
                Nsa_Mod = 1.2 * anchorForce.Capacity_Steel_N;
                DCR_N_Steel_Mod = (double)anchorForce.Demand_Steel_N / Nsa_Mod;

                // If any breakout, pullout, blowout or bond DCR exceeds the modified steel DCR,
                // steel does not govern: an error is added for ACI 318-11 or 318-14 and the
                // calculation is flagged to stop.
                if (Math.Max(Math.Max(Math.Max(anchorForce.DCR_N_Breakout, anchorForce.DCR_N_Pullout), anchorForce.DCR_N_Blowout), anchorForce.DCR_N_Bond) > DCR_N_Steel_Mod)
                {
                    if (anchorForce.SelectedDesignMethod.Value == (int)DesignMethods.ACI318_11)
                    {
                        anchorForce.Errors.Add(LocalizedText.SteelFailureDoesNotGovernErrorMessageforACI11);
                    }
                    else if (anchorForce.SelectedDesignMethod.Value == (int)DesignMethods.ACI318_14)
                    {
                        anchorForce.Errors.Add(LocalizedText.SteelFailureDoesNotGovernErrorMessageforACI14);
                    }

                    anchorForce.CanContinueCalculations = false;
                    // This early return skips the assignments below, so Nsa_Mod and
                    // DCR_N_Steel_Mod keep their previous values.
                    return anchorForce;
                }
            }
            anchorForce.Nsa_Mod = Nsa_Mod;
            anchorForce.DCR_N_Steel_Mod = DCR_N_Steel_Mod;
            return anchorForce;
        }


        /// <summary>
        /// Running all ACI calculations
        /// </summary>
        private AnchorForce Calculations_ACI318_11(AnchorForce anchorForce)
        {
            // Lambda is stored here, and the breakout check also recomputes and stores it.
            anchorForce.Lambda = Calc_Lambda(anchorForce);
            anchorForce.Lambda_A = Calc_Lambda_A(anchorForce.Lambda, anchorForce, false);

            // These three presets run the full set of checks and MasonryandConcrete a reduced set;
            // any other preset runs no checks but still gets the maxima and the interaction check
            // below.
            if (anchorForce.SelectedDesignPreset == DesignPresets.SteelConnections ||
                anchorForce.SelectedDesignPreset == DesignPresets.PrecastConnection ||
                anchorForce.SelectedDesignPreset == DesignPresets.NEQPreset)
            {
                // Tension checks run only when there is positive tension demand.
                if (anchorForce.Demand_Steel_N > 0)
                {
                    anchorForce = DCR_Tension_Steel(anchorForce);
                    // Because && binds tighter than ||, breakout runs when the family is none of
                    // the four listed, or when IsAnchorTension is not true.
                    if (anchorForce.SelectedAnchor.AnchorFamilyID != (int)AnchorFamilies.Helical_and_Delta_Bolts && anchorForce.SelectedAnchor.AnchorFamilyID != (int)AnchorFamilies.SCREW_PcpMaxx &&
                        anchorForce.SelectedAnchor.AnchorFamilyID != (int)AnchorFamilies.SCREW_ICS_GxM && anchorForce.SelectedAnchor.AnchorFamilyID != (int)AnchorFamilies.SCREW_ICS_GXL ||
                        anchorForce.IsAnchorTension != true)
                    {
                        anchorForce = DCR_Tension_Breakout(anchorForce);
                    }
                    // Group B anchors get the bond check below instead of pullout.
                    if (anchorForce.SelectedAnchor.AnchorGroupId != (int)AnchorGroups.GROUP_B)
                    {
                        anchorForce = DCR_Tension_Pullout(anchorForce);
                    }
                    // Side-face blowout applies only to these four families, and only when at
                    // least one of the four edges is active.
                    if (anchorForce.SelectedAnchor.AnchorFamilyID == (int)AnchorFamilies.Helical_and_Delta_Bolts || anchorForce.SelectedAnchor.AnchorFamilyID == (int)AnchorFamilies.SCREW_PcpMaxx ||
                        anchorForce.SelectedAnchor.AnchorFamilyID == (int)AnchorFamilies.SCREW_ICS_GxM || anchorForce.SelectedAnchor.AnchorFamilyID == (int)AnchorFamilies.SCREW_ICS_GXL)
                    {
                        if (anchorForce.Active_Edges[0] || anchorForce.Active_Edges[1] || anchorForce.Active_Edges[2] || anchorForce.Active_Edges[3])
                        {
                            anchorForce.IsSideFaceBlowoutCalculated = true;
                            anchorForce = DCR_Tension_Blowout(anchorForce);
                        }
                        else
                        {
                            anchorForce.IsSideFaceBlowoutCalculated = false;
                        }
                    }

                    if (anchorForce.SelectedAnchor.AnchorGroupId == (int)AnchorGroups.GROUP_B)
                    {
                        anchorForce = DCR_Tension_Bond(anchorForce);
                    }
                }
                // Shear checks run only when there is positive shear demand.
                if (anchorForce.Demand_Steel_V > 0)
                {
                    anchorForce = DCR_Shear_Steel(anchorForce);
                    // The lever-arm check runs only when a standoff type is set and is not None.
                    if (anchorForce.SelectedStandoffType != null && anchorForce.SelectedStandoffType.Value != (int)StandoffTypes.None)
                    {
                        anchorForce = DCR_Shear_Steel_Lever(anchorForce);
                    }
                    if (anchorForce.Active_Edges[0] || anchorForce.Active_Edges[1] || anchorForce.Active_Edges[2] || anchorForce.Active_Edges[3])
                    {
                        if (anchorForce.SelectedAnchor.AnchorFamilyID != (int)AnchorFamilies.Helical_and_Delta_Bolts && anchorForce.SelectedAnchor.AnchorFamilyID != (int)AnchorFamilies.SCREW_PcpMaxx &&
                            anchorForce.SelectedAnchor.AnchorFamilyID != (int)AnchorFamilies.SCREW_ICS_GxM && anchorForce.SelectedAnchor.AnchorFamilyID != (int)AnchorFamilies.SCREW_ICS_GXL ||
                            anchorForce.IsAnchorShear != true)
                        {
                            anchorForce = DCR_Shear_Breakout(anchorForce);
                        }
                    }
                    // Group id 2 first runs the bond routine with false, and pryout follows for
                    // every anchor with shear demand.
                    if (anchorForce.SelectedAnchor.AnchorGroupId == 2)
                    {
                        anchorForce = DCR_Tension_Bond_ToCalculate_Pryout(anchorForce, false);
                    }
                    anchorForce = DCR_Shear_Pryout(anchorForce);
                }
            }
            else if (anchorForce.SelectedDesignPreset == DesignPresets.MasonryandConcrete)
            {
                if (anchorForce.Demand_Steel_N > 0)
                {
                    anchorForce = DCR_Tension_Steel(anchorForce);
                    if (anchorForce.SelectedAnchor.AnchorGroupId == (int)AnchorGroups.GROUP_C)
                    {
                        anchorForce = DCR_Tension_Breakout(anchorForce);
                    }
                    else
                    {
                        anchorForce = DCR_Tension_Pullout(anchorForce);
                    }
                }
                if (anchorForce.Demand_Steel_V > 0)
                {
                    anchorForce = DCR_Shear_Steel(anchorForce);
                }
            }

            // DCR fields that no check set during this pass keep their existing values and still
            // take part in the maximum.
            anchorForce.DCR_N_Max = Math.Max(Math.Max(Math.Max(Math.Max(anchorForce.DCR_Tension_Steel, anchorForce.DCR_N_Breakout),
                anchorForce.DCR_N_Pullout), anchorForce.DCR_N_Blowout), anchorForce.DCR_N_Bond);
            // A missing shear breakout result counts as 0 in the maximum.
            anchorForce.DCR_V_Max = Math.Max(Math.Max(Math.Max(anchorForce.DCR_Shear_Steel, anchorForce.DCR_V_Steel_Lever),
                (anchorForce.DCR_V_Breakout_F == null) ? 0 : anchorForce.DCR_V_Breakout_F.DCR_V_Breakout), anchorForce.DCR_V_Pryout);

            anchorForce = DCR_Interaction_Check(anchorForce);
            return anchorForce;
        }

        public AnchorForce DCR_Tension_Breakout(AnchorForce anchorForce)
        {
            try
            {
                double Nominal_N_Concrete;
                double Lambda;
                double Lambda_A;
                double Heffp;
                double Anc;
                double Anco;
                double kc;
                double Nb;
                double psi_ec_n;
                double psi_ed_n;
                double psi_c_n;
                double psi_cp_n;
                double PHI_N_breakout = 0;
                double N_Capacity_Breakout;
                double N_Demand_Breakout;
                double DCR_N_Breakout;

                Lambda = Calc_Lambda(anchorForce);
                Lambda_A = Calc_Lambda_A(Lambda, anchorForce, false);

                Heffp = Calc_Heff_Prime(anchorForce);

                if (anchorForce.SelectedDesignPreset == DesignPresets.MasonryandConcrete)
                {
                    Anc = Area_Anc_Deck(anchorForce);
                }
                else
                {
                    // Projected area uses an edge distance of 1.5 × Heffp; the masonry preset uses
                    // the deck area instead.
                    Anc = Area_Anc(anchorForce, 1.5 * Heffp, false);
                }

                Anco = Area_Anco(Heffp);

                kc = Calc_Kc(anchorForce);

                Nb = Calc_Nb(kc, Lambda_A, Heffp, anchorForce);

                psi_ec_n = Calc_PSI_EC_N(anchorForce, Heffp, false, false);
                psi_ed_n = Calc_PSI_EDN(Heffp, anchorForce);

                psi_c_n = Calc_PSI_CN(anchorForce);
                psi_cp_n = Calc_PSI_CP_N(anchorForce);

                // The area ratio is capped at one full cone per anchor: two anchors, Anco 90000
                // and Anc 150000 give min(150000, 180000) / 90000 ≈ 1.67.
                Nominal_N_Concrete = Math.Min(Anc, anchorForce.AnchorLocations.Count * Anco) / Anco;
                Nominal_N_Concrete *= psi_ec_n * psi_ed_n * psi_c_n * psi_cp_n * Nb;

                var category = GetAnchorCategory(anchorForce);
                var N_Phi = Calc_PHI_General(category, "N", anchorForce);
                var V_Phi = Calc_PHI_Seismic(anchorForce);

                // Design capacity is the general strength factor times the seismic factor times
                // the nominal strength.
                PHI_N_breakout = N_Phi * V_Phi * Nominal_N_Concrete;

                N_Capacity_Breakout = PHI_N_breakout;
                // Demand is the summed group tension N_uag, not the per-anchor steel demand.
                N_Demand_Breakout = anchorForce.N_uag;
                DCR_N_Breakout = N_Demand_Breakout / N_Capacity_Breakout;

                anchorForce.Breakout_N = Nominal_N_Concrete;
                anchorForce.Anco = Anco;
                anchorForce.Anc = Anc;
                anchorForce.Nb = Nb;
                anchorForce.Kc = kc;
                anchorForce.Lambda = Lambda;
                anchorForce.Lambda_A = Lambda_A;
                anchorForce.Psi_EC_N = psi_ec_n;
                anchorForce.Psi_ED_N = psi_ed_n;
                anchorForce.Psi_C_N = psi_c_n;
                anchorForce.Psi_CP_N = psi_cp_n;
                anchorForce.PHI_N_Breakout = N_Phi;
                anchorForce.Phi_Seismic = V_Phi;
                anchorForce.N_Capacity_Breakout = N_Capacity_Breakout;
                anchorForce.N_Demand_Breakout = N_Demand_Breakout;
                anchorForce.DCR_N_Breakout = DCR_N_Breakout;
                anchorForce.A_Heff_P = Heffp;
            }
            catch (Exception ex)
            {
                // The error is logged as fatal and rethrown, so the caller still sees it.
                Log.WriteLog("Error Occoured in DCR_Tension_Breakout(): " + ex.Message, LogType.Fatal, ex);
                throw ex;
            }
            return anchorForce;
        }

        public AnchorForce DCR_Tension_Pullout(AnchorForce anchorForce)
        {
            double Basic_Pullout;
            double Psi_CP;
            double Nominal_Pullout;
            double N_Phi;
            double V_Phi;
            double PHI_N_Pullout;
            double Demand_Pullout;
            double Capacity_Pullout;
            double DCR_N_Pullout;

            Basic_Pullout = Calc_Basic_Pullout(anchorForce);
            // A zero basic pullout means no pullout check: the method returns before any division
            // and leaves every pullout field unchanged.
            if (Basic_Pullout == 0)
            {
                return anchorForce;
            }
            Psi_CP = Calc_PSI_CP(anchorForce);
            Nominal_Pullout = Basic_Pullout * Psi_CP;
            var category = GetAnchorCategory(anchorForce);
            N_Phi = Calc_PHI_General(category, "N", anchorForce);
            V_Phi = Calc_PHI_Seismic(anchorForce);
            PHI_N_Pullout = N_Phi * V_Phi * Nominal_Pullout;
            // Unlike breakout, demand here is Demand_Steel_N rather than N_uag.
            Demand_Pullout = anchorForce.Demand_Steel_N;
            Capacity_Pullout = PHI_N_Pullout;
            DCR_N_Pullout = Demand_Pullout / Capacity_Pullout;

            anchorForce.Basic_Pullout = Basic_Pullout;
            anchorForce.PSI_CP = Psi_CP;
            anchorForce.Nominal_Pullout = Nominal_Pullout;
            // Only the general factor is stored here; the seismic factor is part of
            // Capacity_Pullout but is not stored separately.
            anchorForce.PHI_N_Pullout = N_Phi;
            anchorForce.Demand_Pullout = anchorForce.Demand_Steel_N;
            anchorForce.Capacity_Pullout = PHI_N_Pullout;
            anchorForce.DCR_N_Pullout = DCR_N_Pullout;
            return anchorForce;
        }

        private AnchorForce DCR_Tension_Blowout(AnchorForce anchorForce)
        {
            var s_cao_1 = new List<double>(4);
            var s_cao_2 = new List<double>(4);
            int aGroupSpacingMinEdgeChooseIndex, aCatwoEdgeChooseIndex;
            var withInGroupBool = new List<bool>();
            var withInGroupIndex = new int[anchorForce.AnchorLocations.Count, anchorForce.AnchorLocations.Count];
            double aGroupSpacingMin;
            var nTemp = new double[4, 4];
            double wasEdge0;
            double wtIndex;
            double j;
            int edgeChooseIndex;
            double caone;
            double catwo;
            double capacityDCR;
            double demand;
            double capacity;
            string edgename;

            // Edges are indexed 0 to 3, named +X, −X, +Y and −Y by the Choose call below.
            for (int i = 0; i < 4; i++)
            {
                s_cao_1.Add((double)0);
            }

            for (int i = 0; i < 4; i++)
            {
                s_cao_2.Add((double)0);
            }

            aGroupSpacingMinEdgeChooseIndex = 0;
            aCatwoEdgeChooseIndex = 0;
            withInGroupIndex = new int[anchorForce.AnchorLocations.Count, anchorForce.AnchorLocations.Count];
            aGroupSpacingMin = 0;
            nTemp = new double[4, 4];
            wasEdge0 = 0;
            wtIndex = 0;
            j = 0;
            edgeChooseIndex = 0;
            caone = 0;
            catwo = 0;
            capacityDCR = 0;
            demand = 0;
            capacity = 0;
            edgename = string.Empty;

            anchorForce.I_Abrg = anchorForce.BearingArea;
            var edgeDistances = new double[anchorForce.AnchorLocations.Count, 4];
            // The array allocated above is replaced by the returned one, with rows per anchor and
            // columns per edge.
            edgeDistances = GetEdgeDistanceArray(anchorForce);

            aGroupSpacingMinEdgeChooseIndex = 0;
            for (; aGroupSpacingMinEdgeChooseIndex < 4; aGroupSpacingMinEdgeChooseIndex++)
            {
                // A large seed lets the Min loop find the nearest anchor's distance to this edge.
                s_cao_1[aGroupSpacingMinEdgeChooseIndex] = 9999999;

                aCatwoEdgeChooseIndex = 0;
                for (; aCatwoEdgeChooseIndex < anchorForce.AnchorLocations.Count; aCatwoEdgeChooseIndex++)
                {
                    s_cao_1[aGroupSpacingMinEdgeChooseIndex] = Math.Min(edgeDistances[aCatwoEdgeChooseIndex, aGroupSpacingMinEdgeChooseIndex], s_cao_1[aGroupSpacingMinEdgeChooseIndex]);
                }

                // An edge is checked only when A_Heff exceeds 2.5 times the nearest edge distance:
                // a distance of 100 needs A_Heff above 250.
                if (anchorForce.A_Heff > (2.5 * s_cao_1[aGroupSpacingMinEdgeChooseIndex]))
                {
                    withInGroupBool = Calc_Within_Edge_Index(aGroupSpacingMinEdgeChooseIndex, anchorForce, edgeDistances).ToList();
                    withInGroupIndex = Calc_Within_Group_Index(s_cao_1[aGroupSpacingMinEdgeChooseIndex], withInGroupBool, aGroupSpacingMinEdgeChooseIndex, anchorForce);
                    aGroupSpacingMin = Calc_Group_Spacing_Min_Edge(withInGroupBool, withInGroupIndex, aGroupSpacingMinEdgeChooseIndex, anchorForce);
                    s_cao_2[aGroupSpacingMinEdgeChooseIndex] = Calc_Catwo_Edge(s_cao_1[aGroupSpacingMinEdgeChooseIndex], aGroupSpacingMinEdgeChooseIndex, edgeDistances, anchorForce);
                    var index_sum = Calc_Within_Group_Index_Sum(withInGroupIndex, anchorForce);
                    
                    var dcr = Calc_DCR_N_Blowout(s_cao_1[aGroupSpacingMinEdgeChooseIndex], s_cao_2[aGroupSpacingMinEdgeChooseIndex],
                        aGroupSpacingMin, withInGroupBool, withInGroupIndex, index_sum, anchorForce);

                    // Each checked edge fills one row of nTemp. Column 0 ranks the edges, column 1
                    // becomes Final_Demand, column 2 is the nominal capacity before the factors,
                    // and column 3 becomes Final_Nominal_Capacity.
                    nTemp[aGroupSpacingMinEdgeChooseIndex, 0] = dcr[0];
                    nTemp[aGroupSpacingMinEdgeChooseIndex, 1] = dcr[1];
                    nTemp[aGroupSpacingMinEdgeChooseIndex, 2] = dcr[2];
                    nTemp[aGroupSpacingMinEdgeChooseIndex, 3] = dcr[3];
                }
                else
                {
                    // Counts skipped edges; unchecked rows of nTemp stay zero.
                    wasEdge0 = wasEdge0 + 1;
                }
            }

            // If all four edges are skipped, blowout is not governing and no blowout fields are
            // written.
            if (wasEdge0 == 4)
            {
                return anchorForce;
            }

            // The strength factor uses a fixed category of 1 instead of GetAnchorCategory.
            var phiStuff = Calc_PHI_General(1, "N", anchorForce);
            var PHI_N_Blowout = phiStuff;
            var Phi_Seismic = Calc_PHI_Seismic(anchorForce);
            wtIndex = 0;
            aGroupSpacingMinEdgeChooseIndex = 0;
            for (; aGroupSpacingMinEdgeChooseIndex < 4; aGroupSpacingMinEdgeChooseIndex++)
            {
                // The strict comparison keeps the earlier edge on ties; if no column 0 value is
                // above 0, the chosen index stays 0 (+X).
                if (nTemp[aGroupSpacingMinEdgeChooseIndex, 0] > wtIndex)
                {
                    wtIndex = nTemp[aGroupSpacingMinEdgeChooseIndex, 0];
                    edgeChooseIndex = aGroupSpacingMinEdgeChooseIndex;
                }
            }

            caone = s_cao_1[edgeChooseIndex];
            catwo = s_cao_2[edgeChooseIndex];
            demand = nTemp[edgeChooseIndex, 3];
            j = nTemp[edgeChooseIndex, 1];
            // Capacity applies both factors: nominal 50 with factors 0.75 and 0.75 gives 28.125,
            // and a column 1 value of 20 then gives a ratio of about 0.71.
            capacity = nTemp[edgeChooseIndex, 2] * PHI_N_Blowout * Phi_Seismic;
            capacityDCR = j / capacity;
            edgename = Choose(edgeChooseIndex, new string[] { "+X", "-X", "+Y", "-Y" });
            anchorForce.Final_Nominal_Capacity = demand;
            anchorForce.A_Caone = caone;
            anchorForce.A_Catwo = catwo;
            anchorForce.PHI_N_Blowout = PHI_N_Blowout;
            anchorForce.PHI_N_Seismic = Phi_Seismic;
            anchorForce.Final_Demand = j;
            anchorForce.Final_Capacity = capacity;
            anchorForce.Edge_Name = edgename;
            anchorForce.Final_DCR_N_Blowout = capacityDCR;
            return anchorForce;
        }
    }
}
