/*
 * Models an adhesive anchor as a TAnchor with its own attribute and performance objects. The
 * constructor creates both empty, so neither is null on a new instance. The performance object
 * supplies the minimum thickness, the critical edge distance and the embedment range check for
 * this anchor.
 */
namespace DALRONO.TORMEREX.Data.Models.Products.Components.Anchors;

using System;
using System.Collections.Generic;
using Conditions.Attributes;
using Design.Units;
using Evaluations;
using Tables.Performance.ESR;

public class AnchorAdhesive : TAnchor
{
    public AttributesAdhesive Attributes { get; set; }
    public PerformanceESRAdhesive Performance { get; set; }

    /// <summary>
    /// Unlike the mechanical anchor, this constructor does not set Group, so it keeps the enum's
    /// default value.
    /// </summary>
    public AnchorAdhesive()
    {
        this.Attributes = new AttributesAdhesive();
        this.Performance = new PerformanceESRAdhesive();
    }

    public override string DisplayHTML(TDesignUnits units)
    {
        throw new NotImplementedException();
    }

    public override Dictionary<int, DataVar> GetDataVars(TDesignUnits units)
    {
        throw new NotImplementedException();
    }

    public override void SetDisplayValues(TDesignUnits units)
    {
        throw new NotImplementedException();
    }
}
