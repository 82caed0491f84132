using DALRONO.TORMEREX.Data.Models.Design.Units;
#region Using Directives

using System.Collections.ObjectModel;
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using UnitsNet;
using UnitSystem = DALRONO.TORMEREX.Data.Models.UnitSystem;

#endregion

namespace DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Evaluations;

/// <inheritdoc />
public class Equation33211A : TEquation
{
    /// <inheritdoc />
    public Equation33211A()
    {
        // Nothing here sets Reference or creates the variables, so the display list holds whatever
        // the properties reference when this runs, null unless set.
        DisplayArray = new Collection<TNotation>
        {
            Nmb, Anm, Anmo, Psiednm, Psicnm, Nbm
        };
    }

    /// <inheritdoc />
    public Variable<Force> Nmb { get; private set; }

    /// <inheritdoc />
    public Variable<Area> Anm { get; set; }

    /// <inheritdoc />
    public Variable<Area> Anmo { get; set; }

    /// <inheritdoc />
    public Variable<double> Psiednm { get; set; }

    /// <inheritdoc />
    public Variable<double> Psicnm { get; set; }

    /// <inheritdoc />
    public Variable<Force> Nbm { get; set; }

    /// <inheritdoc />
    public override string DisplayWithValues(TDesignUnits units, bool html = false)
    {
        var s = new string[6];
        s[0] = Nmb.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce);
        s[1] = Anm.Value.ToUnit(units.MeasureArea).ToString(units.PrecisionLargeArea);
        s[2] = Anmo.Value.ToUnit(units.MeasureArea).ToString(units.PrecisionLargeArea);
        s[3] = Psiednm.Value.ToString(units.PrecisionFactor);
        s[4] = Psicnm.Value.ToString(units.PrecisionFactor);
        s[5] = Nbm.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce);
        return Formula(s);
    }

    /// <summary>
    /// Nmb = Anm / Anmo ∙ ψed,Nm ∙ ψc,Nm ∙ Nbm, as Equation332171 forms its product. Nothing is
    /// worked out until every term is assigned, and a zero reference area gives zero.
    /// </summary>
    protected override void Evaluate(UnitSystem unitSystem)
    {
        if (Nmb is null || Anm is null || Anmo is null || Psiednm is null || Psicnm is null || Nbm is null)
            return;
        Nmb.Value = Anmo.Value == Area.Zero ? Force.Zero : Anm.Value / Anmo.Value * Psiednm.Value * Psicnm.Value * Nbm.Value;
    }

    /// <inheritdoc />
    protected override string Formula(string[] s)
    {
        // The slots follow DisplayArray: result, projected area, reference area, edge factor,
        // cracking factor, basic strength.
        return s[0] + " = " + s[1] + " ∕ " + s[2] + " ∙ " + s[3] + " ∙ " + s[4] + " ∙ " + s[5];
    }
}
