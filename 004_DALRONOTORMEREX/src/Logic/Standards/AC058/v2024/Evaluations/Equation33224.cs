/*
 * Computes a force as a unit-dependent constant times the fourth root of a strength-times-area
 * product, and renders it with that constant shown. The constant is held in the C0 variable and is
 * set by Evaluate for each unit system. DisplayWithValues therefore re-evaluates with the
 * display's unit system before formatting, so the printed constant and result match each other and
 * that system rather than the constructor's run.
 */
#region Using Directives

using System;
using System.Collections.ObjectModel;
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Chapters;
using UnitsNet;
using UnitSystem = DALRONO.TORMEREX.Data.Models.UnitSystem;

#endregion

namespace DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Evaluations;

/// <inheritdoc />
public class Equation33224 : TEquation
{
    /// <inheritdoc />
    public Equation33224(Variable<Pressure> fprimem, Variable<Area> asev)
    {
        Reference = "3.3.2.24";
        Vmc = AC5824CH01.AC_Vmc;
        Vmc.Value = Force.Zero;
        Fprimem = fprimem;
        Asev = asev;

        DisplayArray = new Collection<TNotation>
        {
            Vmc, C0, Fprimem, Asev
        };
        // UnitSystem.None is not Metric, so this first result uses the 1750 constant and
        // pound-force.
        Evaluate(UnitSystem.None);
    }

    /// <inheritdoc />
    public Variable<Pressure> Fprimem { get; set; }

    /// <inheritdoc />
    public Variable<Area> Asev { get; set; }

    /// <inheritdoc />
    public Variable<Force> Vmc { get; private set; }

    /// <inheritdoc />
    public Variable<double> C0 { get; private set; } = new()
    {
        Value = 0, Notation = "C", NotationHTML = "<em>C</em>"
    };

    /// <inheritdoc />
    public override string DisplayWithValues(TDesignUnits units, bool html = false)
    {
        // Re-running here makes C0 and Vmc agree with the unit system being displayed.
        Evaluate(units.MeasureSystem);
        var e = this;
        var s = new string[4];
        s[0] = Vmc.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce);
        s[1] = C0.Value.ToString("F0");
        s[2] = Fprimem.Value.ToUnit(units.MeasurePressure).ToString(units.PrecisionPressure);
        s[3] = Asev.Value.ToUnit(units.MeasureArea).ToString(units.PrecisionSmallArea);

        return (e.Formula(s));
    }

    /// <inheritdoc />
    protected override string Formula(string[] s)
    {
        // The ⁴√ marks the fourth root that Evaluate takes with Math.Pow at 0.25.
        return s[0] + " = " + s[1] + " ∙ ⁴√(" + s[2] + " ∙ " + s[3] + ")";
    }

    /// <inheritdoc />
    protected override void Evaluate(UnitSystem unitSystem)
    {
        // The force-like product of strength and area; only its fourth root is taken, in
        // newtons or pounds-force per branch.
        var fa = Fprimem.Value * Asev.Value;

        // Only Metric selects the 5360 constant; every other value, None included, takes the
        // pound-force branch.
        if (unitSystem == UnitSystem.Metric)
        {
            C0.Value = 5360;

            // For example a product of 10000 N has fourth root 10, giving 5360 ∙ 10 = 53600 N.
            Vmc.Value = Force.FromNewtons(C0.Value * Math.Pow(fa.Newtons, .25));
        }
        else
        {
            C0.Value = 1750;
            // For example a product of 10000 lbf has fourth root 10, giving 1750 ∙ 10 = 17500 lbf.
            Vmc.Value = Force.FromPoundsForce(C0.Value * Math.Pow(fa.PoundsForce, .25));
        }
    }
}
