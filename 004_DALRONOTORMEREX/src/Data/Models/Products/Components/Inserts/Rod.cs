/*
 * Models a threaded rod insert whose threading is a separate Threads object. That object pairs a
 * standard document with a threads-per-inch count.
 */
namespace DALRONO.TORMEREX.Data.Models.Products.Components.Inserts;

using System;
using System.Collections.Generic;
using Design.Standard;
using Design.Units;
using Evaluations;
using Interfaces;

public class Rod : TInsert
{
    /// <summary>
    /// No initializer, so Threading stays null until a Threads object is assigned.
    /// </summary>
    public Threads Threading { get; set; }

    public override string DisplayHTML(TDesignUnits units) => throw new NotImplementedException();

    public override Dictionary<int, DataVar> GetDataVars(TDesignUnits units) => throw new NotImplementedException();

    public override void SetDisplayValues(TDesignUnits units) => throw new NotImplementedException();
}

public class Threads
{
    public StandardDocument Standard { get; set; }
    public float ThreadsPerInch { get; set; }
}
