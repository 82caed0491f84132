/*
 * Computes a reduced force as the ratio of two areas times an edge factor times a basic force, and
 * renders that product as text. The constructor stores the caller's variables, zeroes the result
 * and evaluates once. DisplayWithValues does not recompute; it only formats the values already
 * held, in DisplayArray order.
 */
#region Using Directives

using System.Collections.ObjectModel;
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using UnitsNet;
using UnitSystem = DALRONO.TORMEREX.Data.Models.UnitSystem;

#endregion

namespace DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Evaluations;

/// <inheritdoc />
public class Equation332171 : TEquation
{
    /// <inheritdoc />
    public Equation332171(Variable<Area> ana, Variable<Area> anao, Variable<double> psiedna, Variable<Force> nbam)
    {
        Reference = "3.3.2.17.1";
        Nma = ACI31819CH02.ACI_Na;
        Nma.Value = Force.Zero;
        ANa = ana;
        ANao = anao;
        PsiEdNa = psiedna;
        Nbam = nbam;
        DisplayArray = new Collection<TNotation>
        {
            Nma, ANa, ANao, PsiEdNa, Nbam
        };
        // The unit system argument is ignored by this equation, so passing None still gives the
        // full result for the inputs supplied.
        Evaluate(UnitSystem.None);
    }

    /// <inheritdoc />
    public Variable<Force> Nma { get; private set; }

    /// <inheritdoc />
    public Variable<Area> ANa { get; set; }

    /// <inheritdoc />
    public Variable<Area> ANao { get; set; }

    /// <inheritdoc />
    public Variable<double> PsiEdNa { get; set; }

    /// <inheritdoc />
    public Variable<Force> Nbam { get; set; }

    /// <inheritdoc />
    public override string DisplayWithValues(TDesignUnits units, bool html = false)
    {
        var e = this;
        var s = new string[5];
        s[0] = Nma.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce);
        s[1] = ANa.Value.ToUnit(units.MeasureArea).ToString(units.PrecisionLargeArea);
        s[2] = ANao.Value.ToUnit(units.MeasureArea).ToString(units.PrecisionLargeArea);
        s[3] = PsiEdNa.Value.ToString(units.PrecisionFactor);
        s[4] = Nbam.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce);
        return (e.Formula(s));
    }

    /// <inheritdoc />
    protected override void Evaluate(UnitSystem unitSystem)
    {
        // A zero reference area would make the area ratio infinite or undefined, and a zero basic
        // force makes the product zero anyway, so both cases go straight to zero.
        if (ANao.Value == Area.Zero || Nbam.Value == Force.Zero)
        {
            Nma.Value = Force.Zero;
            return;
        }

        // Area over area yields a plain number, so the result stays a force; for example 200 in² /
        // 400 in² ∙ 0.9 ∙ 10 kip gives 4.5 kip.
        Nma.Value = ANa.Value / ANao.Value * PsiEdNa.Value * Nbam.Value;
    }

    /// <inheritdoc />
    protected override string Formula(string[] s)
    {
        return s[0] + " = " + s[1] + " ∕ " + s[2] + " ∙ "
               + s[3] + " ∙ "
               + s[4];
    }
}
