/*
 * Models a reinforcing bar insert. It adds a description and a nominal weight, which starts at
 * zero, to the shared TInsert fields.
 */
namespace DALRONO.TORMEREX.Data.Models.Products.Components.Inserts;

using System;
using System.Collections.Generic;
using Design.Units;
using Evaluations;
using Interfaces;
using UnitsNet;

public class Rebar : TInsert
{
    public string Description { get; set; } = string.Empty;
    /// <summary>
    /// Stored as a ForcePerLength, so the weight is a force per unit of bar length.
    /// </summary>
    public ForcePerLength NominalWeight { get; set; } = ForcePerLength.Zero;

    public override string DisplayHTML(TDesignUnits units) => throw new NotImplementedException();

    public override Dictionary<int, DataVar> GetDataVars(TDesignUnits units) => throw new NotImplementedException();

    public override void SetDisplayValues(TDesignUnits units) => throw new NotImplementedException();
}
