/*
 * Holds the inputs for a shear evaluation: ConditionShear carries flags and an anchor type shared
 * by the whole check, plus one optional sub-condition per failure mode, and the two classes below
 * carry the anchorage and breakout inputs. Nothing here computes; non-nullable members start as
 * zero lengths, zero pressure, empty dictionaries or new objects.
 */
using System.Collections.Generic;
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Logic.Geometry;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.AC058.Conditions;

public class ConditionShear
{
  public bool IsGrouted { get; set; }
  public bool HasLedger { get; set; }
  public Length LedgerSpacing { get; set; } = Length.Zero;
  public ClassifyAnchorType Type { get; set; }
  /// <summary>
  /// Each sub-condition starts null, so a caller must test it before reading it.
  /// </summary>
  public ConditionShearSteel? Steel { get; set; }
  public ConditionShearAnchorage? Anchorage { get; set; }
  public ConditionShearCrushing? Crushing { get; set; }
  public ConditionShearBreakout? Breakout { get; set; }
  public ConditionShearPryout? Pryout { get; set; }
}

public class ConditionShearAnchorage
{
  public bool IsSeismic { get; set; }
  public BoreholeMoistureLevel MoistureLevel { get; set; }
  public Dictionary<PointXY, Force> AnchorForcePoints { get; set; } = [];
  public TORMEREX.Data.Models.Tables.Performance.StrengthAnchor Strength { get; set; } = new();
  public Length Diameter { get; set; } = Length.Zero;
  public Boundry SubstrateBoundry { get; set; } = new();
}

public class ConditionShearBreakout
{
  public ClassifyAnchorGroup AnchorGroup { get; set; }
  public ClassifyAnchorType AnchorType { get; set; }
  public bool ConstantStiffnessAnchor { get; set; }
  public bool FixtureWeldToAnchorage { get; set; }
  public bool IsServiceLoadCracked { get; set; }
  public MasonryUnitForm UnitForm { get; set; }
  public bool ForceCaseThree { get; set; }
  public Dictionary<PointXY, (Force PureShear, Force ShearTension)> AnchorShearPoints { get; set; } = [];
  public Length DiameterNominal { get; set; } = Length.Zero;
  public Length Heff { get; set; } = Length.Zero;
  public Length FixtureThickness { get; set; } = Length.Zero;
  public Boundry Member { get; set; } = new();
  public Pressure Fpm { get; set; } = Pressure.Zero;
  public Length MemberThickness { get; set; } = Length.Zero;
  /// <summary>
  /// Returns a shallow copy: value members are copied, but the copy shares AnchorShearPoints and
  /// Member with the original, so changing either in place changes both.
  /// </summary>
  public object Clone()
  {
    return MemberwiseClone();
  }
}
