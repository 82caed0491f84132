/*
 * Scales a governing force by a fixed 0.75 factor and by the ratio of a 12-inch reference length
 * to a given spacing, labelled for the horizontal or vertical direction. The constructor names the
 * result by axis, fixes the reference length and evaluates once. The unit system argument is never
 * read, so the result depends only on the three stored values.
 */
#region Using Directives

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
public class Equation33225 : TEquation
{
    // ReSharper disable once InconsistentNaming
    private const double C0 = 0.75;

    /// <inheritdoc />
    public Equation33225(Variable<Force> vgov, Variable<Length> sh, Axis axis)
    {
        Reference = "3.3.2.25";
        // Axis.X labels the result horiz; any other axis value labels it vert.
        var axis_ = axis == Axis.X ? "horiz" : "vert";
        Vmb = AC5824CH01.AC_Vmb;
        Vmb.Notation = "Vmb," + axis_;
        Vmb.NotationHTML = "<em>V<sub>mb," + axis_ + "</sub></em>";
        Vmb.Value = Force.Zero;
        Vgov = vgov;
        C1 = AC5824CH01.AC_s;
        // Holding the reference as a length means the ratio with the spacing is unitless whatever
        // units the spacing is given in.
        C1.Value = Length.FromInches(12);
        Shoriz = sh;
        DisplayArray = new Collection<TNotation> { Vmb, Vgov, C1, Shoriz };
        Evaluate(UnitSystem.None);
    }

    /// <inheritdoc />
    public Variable<Force> Vmb { get; private set; }

    /// <inheritdoc />
    public Variable<Force> Vgov { get; set; }

    /// <inheritdoc />
    private Variable<Length> C1 { get; set; }

    /// <inheritdoc />
    public Variable<Length> Shoriz { get; set; }

    /// <inheritdoc />
    public override string DisplayWithValues(TDesignUnits units, bool html = false)
    {
        var e = this;
        var s = new string[4];
        s[0] = Vmb.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce);
        s[1] = Vgov.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce);
        s[2] = C1.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength);
        s[3] = Shoriz.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength);
        return e.Formula(s);
    }

    /// <inheritdoc />
    protected override void Evaluate(UnitSystem unitSystem)
    {
        // A missing, zero or negative spacing gives zero instead of a division by zero or a
        // negative force.
        if (Shoriz == null || Shoriz.Value <= Length.Zero)
        {
            Vmb.Value = Force.Zero;
            return;
        }

        // For example Vgov = 10 kip with a 24 in spacing gives 0.75 ∙ 10 ∙ 12 / 24 = 3.75 kip.
        Vmb.Value = C0 * Vgov.Value * (C1.Value / Shoriz.Value);
    }

    /// <inheritdoc />
    protected override string Formula(string[] s)
    {
        // C0 is inserted as placeholder 1 with two decimals, so s[0] to s[3] sit at placeholders 0
        // and 2 to 4.
        return string.Format("{0} = {1:F2} ∙ {2} ∙ {3} ∕ {4}", s[0], C0, s[1], s[2], s[3]);
    }
}
