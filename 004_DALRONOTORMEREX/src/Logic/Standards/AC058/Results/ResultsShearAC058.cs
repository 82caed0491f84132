/*
 * Defines the result records for the shear checks, one class per check. Each holds the
 * Variable-wrapped quantities of its check, a UtlizationInfo with Demand, Nominal, Capacity and
 * Factor, and Equations and References strings. The classes compute nothing: a check fills them
 * in, and SetDisplayValues, required by IResultSet, hands one TDesignUnits to every Variable it
 * lists and to the four Info values. SetDisplayValues reaches those members without null checks,
 * so they must stay non-null.
 */
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.AC058.Results;

public class ResultShearSteel : IResultSet
{
  /// <summary>
  /// Every Variable starts as a new instance and the strings as empty, so an unfilled result can
  /// still be passed to SetDisplayValues.
  /// </summary>
  public Variable<Force> Vua { get; set; } = new();
  public Variable<Force> Vsa { get; set; } = new();
  public Variable<double> Phi { get; set; } = new();
  public UtlizationInfo Info { get; set; } = new();
  public string Equations { get; set; } = string.Empty;
  public string References { get; set; } = string.Empty;

  /// <summary>
  /// Equations and References are plain strings and are not passed the units.
  /// </summary>
  public void SetDisplayValues(TDesignUnits units)
  {
    Vua.SetDisplayValue(units);
    Vsa.SetDisplayValue(units);
    Phi.SetDisplayValue(units);
    Info.Demand.SetDisplayValue(units);
    Info.Nominal.SetDisplayValue(units);
    Info.Capacity.SetDisplayValue(units);
    Info.Factor.SetDisplayValue(units);
  }
}

public class ResultShearCrushing : IResultSet
{
  public Variable<Force> Vua { get; set; } = new();
  /// <summary>
  /// Same layout as ResultShearSteel, with Vmc in place of Vsa.
  /// </summary>
  public Variable<Force> Vmc { get; set; } = new();
  public Variable<double> Phi { get; set; } = new();
  public UtlizationInfo Info { get; set; } = new();
  public string Equations { get; set; } = string.Empty;
  public string References { get; set; } = string.Empty;

  public void SetDisplayValues(TDesignUnits units)
  {
    Vua.SetDisplayValue(units);
    Vmc.SetDisplayValue(units);
    Phi.SetDisplayValue(units);
    Info.Demand.SetDisplayValue(units);
    Info.Nominal.SetDisplayValue(units);
    Info.Capacity.SetDisplayValue(units);
    Info.Factor.SetDisplayValue(units);
  }
}

public class ResultShearPryout : IResultSet
{
  /// <summary>
  /// Nmp, Kmp and Vmp are only stored side by side; any relation between them is set by the code
  /// that writes them, not here.
  /// </summary>
  public Variable<Force> Nmp { get; set; } = new();
  public Variable<double> Kmp { get; set; } = new();
  public Variable<Force> Vmp { get; set; } = new();
  public Variable<double> Phi { get; set; } = new();
  public Variable<Force> Vua { get; set; } = new();
  public UtlizationInfo Info { get; set; } = new();
  public string Equations { get; set; } = string.Empty;
  public string References { get; set; } = string.Empty;

  public void SetDisplayValues(TDesignUnits units)
  {
    Nmp.SetDisplayValue(units);
    Kmp.SetDisplayValue(units);
    Vmp.SetDisplayValue(units);
    Phi.SetDisplayValue(units);
    Vua.SetDisplayValue(units);
    Info.Demand.SetDisplayValue(units);
    Info.Nominal.SetDisplayValue(units);
    Info.Capacity.SetDisplayValue(units);
    Info.Factor.SetDisplayValue(units);
  }
}

public class ResultShearBreakout : IResultSet
{
  /// <summary>
  /// CaseId and EdgeName are plain string labels that SetDisplayValues leaves as they are.
  /// </summary>
  public string CaseId { get; set; } = string.Empty;
  public string EdgeName { get; set; } = string.Empty;
  public Variable<double> LambdaA { get; set; } = new();
  public Variable<Length> CaOne { get; set; } = new();
  public Variable<Length> CaTwo { get; set; } = new();
  public Variable<Length> CaTwoA { get; set; } = new();
  public Variable<Length> CaTwoB { get; set; } = new();
  public Variable<Length> Le { get; set; } = new();
  public Variable<Force> Vua { get; set; } = new();
  public Variable<Area> Avm { get; set; } = new();
  public Variable<Area> Avmo { get; set; } = new();
  public Variable<double> Phi { get; set; } = new();
  /// <summary>
  /// EprimeV is a length while the four Psi values beside it are plain doubles, so only EprimeV
  /// carries a unit.
  /// </summary>
  public Variable<Length> EprimeV { get; set; } = new();
  public Variable<double> PsiEdv { get; set; } = new();
  public Variable<double> PsiHv { get; set; } = new();
  public Variable<double> PsiMv { get; set; } = new();
  public Variable<double> PsiEcv { get; set; } = new();
  public Variable<Force> Vb { get; set; } = new();
  public Variable<Force> Vmb { get; set; } = new();
  public UtlizationInfo Info { get; set; } = new();
  public string Equations { get; set; } = string.Empty;
  public string References { get; set; } = string.Empty;

  public void SetDisplayValues(TDesignUnits units)
  {
    LambdaA.SetDisplayValue(units);
    CaOne.SetDisplayValue(units);
    CaTwo.SetDisplayValue(units);
    Le.SetDisplayValue(units);
    Vua.SetDisplayValue(units);
    Avm.SetDisplayValue(units);
    Avmo.SetDisplayValue(units);
    Phi.SetDisplayValue(units);
    EprimeV.SetDisplayValue(units);
    PsiEdv.SetDisplayValue(units);
    PsiHv.SetDisplayValue(units);
    PsiMv.SetDisplayValue(units);
    PsiEcv.SetDisplayValue(units);
    Vb.SetDisplayValue(units);
    Vmb.SetDisplayValue(units);
    Info.Demand.SetDisplayValue(units);
    Info.Nominal.SetDisplayValue(units);
    Info.Capacity.SetDisplayValue(units);
    Info.Factor.SetDisplayValue(units);
  }
}

public class ResultShearLedger : IResultSet
{
  /// <summary>
  /// Holds three pairs of forces suffixed X/Y or H/V and, unlike the other shear results, no Phi
  /// variable.
  /// </summary>
  public Variable<Force> VuaX { get; set; } = new();
  public Variable<Force> VuaY { get; set; } = new();
  public Variable<Force> VgovH { get; set; } = new();
  public Variable<Force> VgovV { get; set; } = new();
  public Variable<Force> VmbV { get; set; } = new();
  public Variable<Force> VmbH { get; set; } = new();
  public UtlizationInfo Info { get; set; } = new();
  public string Equations { get; set; } = string.Empty;
  public string References { get; set; } = string.Empty;

  /// <summary>
  /// Converts all six forces, then the four Info values, with the same units.
  /// </summary>
  public void SetDisplayValues(TDesignUnits units)
  {
    VuaX.SetDisplayValue(units);
    VuaY.SetDisplayValue(units);
    VgovH.SetDisplayValue(units);
    VgovV.SetDisplayValue(units);
    VmbV.SetDisplayValue(units);
    VmbH.SetDisplayValue(units);
    Info.Demand.SetDisplayValue(units);
    Info.Nominal.SetDisplayValue(units);
    Info.Capacity.SetDisplayValue(units);
    Info.Factor.SetDisplayValue(units);
  }
}
