/*
 * Holds one failure mode's demand, capacity, nominal strength and factor as display-ready
 * variables, plus validity and reporting flags and a utilization ratio.
 */
using DALRONO.TORMEREX.Data.Models.Evaluations;

namespace DALRONO.TORMEREX.Data.Models.Design.Reports;

public class UtlizationInfo
{
    public bool IsValid { get; set; }

    public bool IsReported { get; set; }

    public Variable<double> Factor { get; set; } = new Variable<double>();

    public Variable<UnitsNet.Force> Nominal { get; set; } = new Variable<UnitsNet.Force>();

    public Variable<UnitsNet.Force> Capacity { get; set; } = new Variable<UnitsNet.Force>();

    public Variable<UnitsNet.Force> Demand { get; set; } = new Variable<UnitsNet.Force>();

    /// <summary>
    /// Stays negative infinity until computed, so it is lower than any real utilization.
    /// </summary>
    public double Utilization { get; set; } = double.NegativeInfinity;
}
