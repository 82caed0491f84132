/*
 * Defines the result records for the tension checks in the same shape as the shear results:
 * Variable-wrapped quantities, a UtlizationInfo, and Equations and References strings, with
 * SetDisplayValues applying one TDesignUnits to each Variable it lists and to the four Info
 * values. Two classes also hold members that are not Variables: the Anchors dictionary of
 * ResultTensionBond, and the MaxEdge and MaxSpacing lengths of ResultTensionBreakout.
 * SetDisplayValues leaves those members unchanged. ResultTensionBond can also be copied shallowly
 * through Clone.
 */
using System.Collections.Generic;
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Logic.Geometry;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.AC058.Results;

public class ResultTensionSteel : IResultSet
{
  public Variable<Force> Nua { get; set; } = new();
  public Variable<Force> Nsa { get; set; } = new();
  public Variable<double> Phi { get; set; } = new();
  public UtlizationInfo Info { get; set; } = new();
  public string Equations { get; set; } = string.Empty;
  public string References { get; set; } = string.Empty;

  /// <summary>
  /// Same pattern as the shear results: every Variable first, then Info.Demand, Nominal, Capacity
  /// and Factor.
  /// </summary>
  public void SetDisplayValues(TDesignUnits units)
  {
    Nua.SetDisplayValue(units);
    Nsa.SetDisplayValue(units);
    Phi.SetDisplayValue(units);
    Info.Demand.SetDisplayValue(units);
    Info.Nominal.SetDisplayValue(units);
    Info.Capacity.SetDisplayValue(units);
    Info.Factor.SetDisplayValue(units);
  }
}

public class ResultTensionSustained : IResultSet
{
  public Variable<Force> Nuas { get; set; } = new();
  public Variable<Force> Nm { get; set; } = new();
  public Variable<double> Phi { get; set; } = new();
  public UtlizationInfo Info { get; set; } = new();
  public string Equations { get; set; } = string.Empty;
  public string References { get; set; } = string.Empty;

  public void SetDisplayValues(TDesignUnits units)
  {
    Nuas.SetDisplayValue(units);
    Nm.SetDisplayValue(units);
    Phi.SetDisplayValue(units);
    Info.Demand.SetDisplayValue(units);
    Info.Nominal.SetDisplayValue(units);
    Info.Capacity.SetDisplayValue(units);
    Info.Factor.SetDisplayValue(units);
  }
}

public class ResultTensionBond : IResultSet
{
  /// <summary>
  /// One force per anchor, keyed by its position; a Dictionary keeps one entry per distinct
  /// PointXY, and the map starts empty.
  /// </summary>
  public Dictionary<PointXY, Force> Anchors { get; set; } = [];
  public Variable<double> LambdaA { get; set; } = new();
  public Variable<Length> Heff { get; set; } = new();
  public Variable<Pressure> Tau { get; set; } = new();
  public Variable<Length> Camin { get; set; } = new();
  public Variable<Length> CNa { get; set; } = new();
  public Variable<Force> Nbam { get; set; } = new();
  public Variable<Area> ANa { get; set; } = new();
  public Variable<Area> ANao { get; set; } = new();
  public Variable<double> PsiEcNa { get; set; } = new();
  public Variable<double> PsiEdNa { get; set; } = new();
  public Variable<Force> Nma { get; set; } = new();
  public Variable<Force> Nua { get; set; } = new();
  public Variable<double> Phi { get; set; } = new();
  public UtlizationInfo Info { get; set; } = new();
  public string Equations { get; set; } = string.Empty;
  public string References { get; set; } = string.Empty;

  /// <summary>
  /// MemberwiseClone makes a shallow copy: the clone shares the Anchors dictionary and every
  /// Variable and Info object with the original, so mutating one of them through either copy shows
  /// in both, while reassigning a property on the clone does not affect the original.
  /// </summary>
  public object Clone()
  {
    return MemberwiseClone();
  }

  public void SetDisplayValues(TDesignUnits units)
  {
    LambdaA.SetDisplayValue(units);
    Heff.SetDisplayValue(units);
    Tau.SetDisplayValue(units);
    Camin.SetDisplayValue(units);
    CNa.SetDisplayValue(units);
    Nbam.SetDisplayValue(units);
    ANa.SetDisplayValue(units);
    ANao.SetDisplayValue(units);
    PsiEcNa.SetDisplayValue(units);
    PsiEdNa.SetDisplayValue(units);
    Nma.SetDisplayValue(units);
    Nua.SetDisplayValue(units);
    Phi.SetDisplayValue(units);
    Info.Demand.SetDisplayValue(units);
    Info.Nominal.SetDisplayValue(units);
    Info.Capacity.SetDisplayValue(units);
    Info.Factor.SetDisplayValue(units);
  }
}

public class ResultTensionBreakout : IResultSet
{
  /// <summary>
  /// MaxEdge and MaxSpacing are bare Length values, not Variables, so they start at zero and are
  /// not touched by SetDisplayValues.
  /// </summary>
  public Length MaxEdge { get; set; } = Length.Zero;
  public Length MaxSpacing { get; set; } = Length.Zero;
  public Variable<double> LambdaA { get; set; } = new();
  public Variable<Length> Heff { get; set; } = new();
  public Variable<Area> Anmo { get; set; } = new();
  public Variable<Area> Anm { get; set; } = new();
  public Variable<Force> Nb { get; set; } = new();
  /// <summary>
  /// Km is a Variable&lt;int&gt;, so unlike the double factors beside it it holds only whole
  /// numbers.
  /// </summary>
  public Variable<int> Km { get; set; } = new();
  public Variable<double> PsiCN { get; set; } = new();
  public Variable<double> PsiCpN { get; set; } = new();
  public Variable<double> PsiEdNm { get; set; } = new();
  public Variable<double> PsiEcNm { get; set; } = new();
  public Variable<Force> Nmb { get; set; } = new();
  public Variable<double> Phi { get; set; } = new();
  public Variable<Force> Nua { get; set; } = new();
  public UtlizationInfo Info { get; set; } = new();
  public string Equations { get; set; } = string.Empty;
  public string References { get; set; } = string.Empty;

  public void SetDisplayValues(TDesignUnits units)
  {
    LambdaA.SetDisplayValue(units);
    Heff.SetDisplayValue(units);
    Anmo.SetDisplayValue(units);
    Anm.SetDisplayValue(units);
    Km.SetDisplayValue(units);
    Nb.SetDisplayValue(units);
    PsiCN.SetDisplayValue(units);
    PsiCpN.SetDisplayValue(units);
    PsiEdNm.SetDisplayValue(units);
    PsiEcNm.SetDisplayValue(units);
    Nmb.SetDisplayValue(units);
    Phi.SetDisplayValue(units);
    Nua.SetDisplayValue(units);
    Info.Demand.SetDisplayValue(units);
    Info.Nominal.SetDisplayValue(units);
    Info.Capacity.SetDisplayValue(units);
    Info.Factor.SetDisplayValue(units);
  }
}

public class ResultTensionPullout : IResultSet
{
  public Variable<Force> Nua { get; set; } = new();
  /// <summary>
  /// Nkug and NkugN are kept as two separate forces next to PsicaN; the class only stores them.
  /// </summary>
  public Variable<Force> Nkug { get; set; } = new();
  public Variable<Force> NkugN { get; set; } = new();
  public Variable<double> PsicaN { get; set; } = new();
  public Variable<double> Phi { get; set; } = new();
  public UtlizationInfo Info { get; set; } = new();
  public string Equations { get; set; } = string.Empty;
  public string References { get; set; } = string.Empty;

  /// <summary>
  /// Passes the same units to each Variable and then to the four Info values; nothing is returned.
  /// </summary>
  public void SetDisplayValues(TDesignUnits units)
  {
    Nua.SetDisplayValue(units);
    Nkug.SetDisplayValue(units);
    NkugN.SetDisplayValue(units);
    PsicaN.SetDisplayValue(units);
    Phi.SetDisplayValue(units);
    Info.Demand.SetDisplayValue(units);
    Info.Nominal.SetDisplayValue(units);
    Info.Capacity.SetDisplayValue(units);
    Info.Factor.SetDisplayValue(units);
  }
}
