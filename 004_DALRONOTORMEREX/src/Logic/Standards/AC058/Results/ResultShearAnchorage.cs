/*
 * Holds the reported values of an AC058 shear anchorage check, each as a Variable, plus a
 * UtlizationInfo and the equation and reference text. SetDisplayValues passes one TDesignUnits set
 * to all eight Variable properties and to four values inside Info, so the whole result is shown in
 * the same units.
 */
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.AC058.Results;

public class ResultShearAnchorage : IResultSet
{
    public Variable<Force> Vua { get; set; } = new();
    public Variable<Length> Camin { get; set; } = new();
    public Variable<Length> Camingug { get; set; } = new();
    public Variable<Length> Ccrug { get; set; } = new();
    public Variable<Force> Vkug { get; set; } = new();
    public Variable<double> PsicaV { get; set; } = new();
    public Variable<Force> Vsug { get; set; } = new();
    public Variable<double> Phi { get; set; } = new();
    public UtlizationInfo Info { get; set; } = new();

    public string Equations { get; set; } = string.Empty;
    public string References { get; set; } = string.Empty;

    public void SetDisplayValues(TDesignUnits units)
    {
        Vua.SetDisplayValue(units);
        Camin.SetDisplayValue(units);
        Camingug.SetDisplayValue(units);
        Ccrug.SetDisplayValue(units);
        Vkug.SetDisplayValue(units);
        PsicaV.SetDisplayValue(units);
        Vsug.SetDisplayValue(units);
        Phi.SetDisplayValue(units);

        // Info's Demand, Nominal, Capacity and Factor are converted here as well; a Variable added
        // to this class or to Info is not converted unless it is added to this list.
        Info.Demand.SetDisplayValue(units);
        Info.Nominal.SetDisplayValue(units);
        Info.Capacity.SetDisplayValue(units);
        Info.Factor.SetDisplayValue(units);
    }
}
