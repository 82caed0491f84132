#region Using Directives

using System.Collections.ObjectModel;
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using UnitsNet;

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
}
