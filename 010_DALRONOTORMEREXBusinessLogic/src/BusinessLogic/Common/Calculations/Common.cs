namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations;

using System;
using System.ComponentModel;


using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;

using ServiceLocator = DALRONO.TORMEREX.Core.ServiceLocator;
using devDept.Eyeshot;
using devDept.Geometry;
using devDept.Graphics;

[Serializable]
public class Common : INotifyPropertyChanged {
    private static IApplicationLogger applicationLogger =
        ServiceLocator.GetRequiredService<IApplicationLogger>();

    /// <summary>
    ///     Anchor bolt with smaller edge distance (En_prime)
    /// </summary>
    /// <param name="en_prime"></param>
    /// <param name="Cna"></param>
    /// <returns></returns>
    public static double Calc_PSI_EC_NAC(double en_prime, double Cna) {
        // −1 marks an absent edge distance, which gives no reduction.
        if (en_prime == -1) {
            return 1;
        }

        // The result is below 1 for positive distances, e.g. en_prime 50 and Cna 100 give 1 / 1.5
        // ≈ 0.667.
        return Math.Min(1 / (1 + en_prime / Cna), 1.0);
    }

    /// <summary>
    ///     Anchor bolt with smaller edge distance (En_prime)
    /// </summary>
    /// <param name="en_prime"></param>
    /// <param name="embedment"></param>
    /// <returns></returns>
    public static double Calc_PSI_EC_NC(double en_prime, double embedment) {
        if (en_prime == -1) {
            return 1;
        }

        // For example, en_prime 60 and embedment 90 give 1 / (1 + 120 / 270) ≈ 0.692.
        return Math.Min(1, 1 / (1 + 2 * en_prime / (3 * embedment)));
    }

    /// <summary>
    ///     For metric anchor rods, Ase = A0.7854(D − 0.9743/n)2
    /// </summary>
    /// <param name="Ase"></param>
    /// <param name="Diameter"></param>
    /// <param name="Threads"></param>
    /// <returns></returns>
    public static double Calc_Effective_Area(double Ase, double Diameter, double Threads) {
        // As = Ase = A0.7854(D − 0.9743/n)2
        if (Ase <= 0.0) {
            // The 0.7853981633974483 factor is π/4; e.g. D = 20 and n = 0.4 give (20 − 2.43575)² ×
            // π/4 ≈ 242.3.
            var ret = 0.7853981633974483 * Math.Pow(Diameter - 0.9743 / Threads, 2.0);
            // Zero threads makes 0.9743 / Threads infinite, and the area is then returned as 0
            // instead of infinity.
            if (double.IsInfinity(ret)) {
                return 0;
            }

            return ret;
        }

        return Ase;
    }

    /// <summary>
    ///     Design Strength DS = Min(1.9*Fya, Futa)
    /// </summary>
    /// <param name="Futa"></param>
    /// <param name="Fya"></param>
    /// <returns></returns>
    public static double Calc_Ultimate_Strength(double Futa, double Fya) {
        var max_psi = 1.0;
        // The cap depends on the global design unit; for any other unit it stays 1.0, which then
        // limits every result to at most 1.
        if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnits.Metric_SI) {
            max_psi = 860.0;
        } else if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnits.English) {
            max_psi = 125000.0;
        }

        if (Futa <= 0.0) {
            // A non-positive Futa counts as unset, so only the yield-based value and the cap
            // apply.
            return Math.Min(1.9 * Fya, max_psi);
        }

        if (Fya <= 0.0) {
            return Math.Min(max_psi, Futa);
        }

        // Both inputs are positive here, so the result is the smallest of 1.9 × Fya, the unit cap
        // and Futa, e.g. Fya 400 and Futa 900 in SI give Min(760, 860, 900) = 760.
        return Math.Min(Math.Min(1.9 * Fya, max_psi), Futa);
    }

    /// <summary>
    ///     If Nominal_Steel is not set then set it with
    ///     Design Strength DS * Effective Area Ase
    /// </summary>
    /// <param name="Nominal_Steel"></param>
    /// <param name="Ase"></param>
    /// <param name="Fya"></param>
    /// <param name="Futa"></param>
    /// <param name="Diameter"></param>
    /// <param name="Threads"></param>
    /// <returns></returns>
    public static double Calc_Nominal_Steel(
        double Nominal_Steel,
        double Ase,
        double Fya,
        double Futa,
        double Diameter,
        double Threads) {
        // A positive Nominal_Steel is returned unchanged; only a non-positive one is derived as
        // effective area × design strength (metric: mm² × MPa = N, / 1000 for the kN of the
        // metric loads and product values).
        if (Nominal_Steel <= 0.0) {
            var Ase2 = Calc_Effective_Area(Ase, Diameter, Threads);
            var Fs = Calc_Ultimate_Strength(Futa, Fya);
            return Ase2 * Fs / Constants.MetricKiloFactor();
        }

        return Nominal_Steel;
    }

    #region ArrayList Comparison Methods Method

    public static int SortNodesAntiClockwise(Point3D A, Point3D B) {
        try {
            // Atan2 returns angles in (−π, π], so the ordering starts just past the negative X
            // axis; points at equal angles compare as 0.
            var thetaA = Math.Atan2(A.Y - Point3D.Origin.Y, A.X - Point3D.Origin.X);
            var thetaB = Math.Atan2(B.Y - Point3D.Origin.Y, B.X - Point3D.Origin.X);

            if (thetaA < thetaB) {
                return -1;
            }

            if (thetaA > thetaB) {
                return 1;
            }

            return 0;
        } catch (Exception ex) {
            // Any failure is logged and treated as equal, so a sort can continue.
            applicationLogger.ErrorAsync("Exception in function SortNodesAntiClockwise: ", ex, null);
            return 0;
        }
    }

    #endregion

    #region PropertyChanged

    // Declare the event
    [field: NonSerialized]
    public event PropertyChangedEventHandler? PropertyChanged;

    // Create the OnPropertyChanged method to raise the event
    private void RaisePropertyChanged(string propertyName) {
        this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    #endregion

    #region ctor

    #endregion
}
