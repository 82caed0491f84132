/*
 * Works the same area-ratio product as the single-factor case, with an eccentricity factor
 * multiplied in as well as the edge factor. The constructor stores the caller's variables, zeroes
 * the result and evaluates once with no unit system, which the calculation never reads.
 * DisplayWithValues only formats the stored values and does not re-evaluate, so the text reflects
 * the last evaluation rather than any later change to an input.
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
public class Equation332172 : TEquation
{
    /// <inheritdoc />
    public Equation332172(Variable<Area> ana, Variable<Area> anao, Variable<double> psiecna, Variable<double> psiedna,
                          Variable<Force> nbam)
    {
        Reference = "3.3.2.17.2";
        Nmag = ACI31819CH02.ACI_Na;
        Nmag.Value = Force.Zero;
        ANa = ana;
        ANao = anao;
        PsiEcNa = psiecna;
        PsiEdNa = psiedna;
        Nbam = nbam;

        DisplayArray = new Collection<TNotation>
        {
            Nmag, ANa, ANao, PsiEcNa, PsiEdNa, Nbam
        };
        // Evaluating here gives the result a value derived from the inputs as soon as the object
        // exists.
        Evaluate(UnitSystem.None);
    }

    /// <inheritdoc />
    public Variable<Force> Nmag { get; private set; }

    /// <inheritdoc />
    public Variable<Area> ANa { get; set; }

    /// <inheritdoc />
    public Variable<Area> ANao { get; set; }

    /// <inheritdoc />
    public Variable<double> PsiEcNa { get; set; }

    /// <inheritdoc />
    public Variable<double> PsiEdNa { get; set; }

    /// <inheritdoc />
    public Variable<Force> Nbam { get; set; }

    /// <inheritdoc />
    public override string DisplayWithValues(TDesignUnits units, bool html = false)
    {
        var e = this;
        var s = new string[6];
        s[0] = Nmag.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce);
        s[1] = ANa.Value.ToUnit(units.MeasureArea).ToString(units.PrecisionLargeArea);
        s[2] = ANao.Value.ToUnit(units.MeasureArea).ToString(units.PrecisionLargeArea);
        s[3] = PsiEcNa.Value.ToString(units.PrecisionFactor);
        s[4] = PsiEdNa.Value.ToString(units.PrecisionFactor);
        s[5] = Nbam.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce);
        return (e.Formula(s));
    }

    /// <inheritdoc />
    protected override void Evaluate(UnitSystem unitSystem)
    {
        // Dividing by a zero reference area would give an infinite or undefined ratio, and a zero
        // basic force zeroes the product regardless, so both return zero early.
        if (ANao.Value == Area.Zero || Nbam.Value == Force.Zero)
        {
            Nmag.Value = Force.Zero;
            return;
        }

        // For example 300 in² / 400 in² ∙ 0.8 ∙ 1.0 ∙ 20 kip gives 0.75 ∙ 0.8 ∙ 20 = 12 kip.
        Nmag.Value = ANa.Value / ANao.Value * PsiEcNa.Value * PsiEdNa.Value * Nbam.Value;
    }

    /// <inheritdoc />
    protected override string Formula(string[] s)
    {
        // Slots follow DisplayArray: result, the two areas, the eccentricity factor, the edge
        // factor, then the basic force.
        return s[0] + " = " + s[1] + " ∕ " + s[2] + " ∙ "
               + s[3] + " ∙ "
               + s[4] + " ∙ "
               + s[5];
    }
}
