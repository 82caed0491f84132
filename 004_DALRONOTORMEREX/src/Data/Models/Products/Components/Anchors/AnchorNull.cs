/*
 * Stands in where no real anchor exists. It holds empty attribute and performance objects, renders
 * as an empty string and yields an empty data-variable dictionary, so callers can display or
 * iterate it without null checks.
 */
namespace DALRONO.TORMEREX.Data.Models.Products.Components.Anchors;

using System;
using System.Collections.Generic;
using Design.Units;
using Evaluations;

public class AnchorNull : TAnchor
{
    public AnchorAttributesNull Attributes { get; set; }
    public AnchorPerformanceNull Performance { get; set; }

    public AnchorNull()
    {
        this.Attributes = new AnchorAttributesNull();
        this.Performance = new AnchorPerformanceNull();
    }

    public override string DisplayHTML(TDesignUnits units)
    {
        return string.Empty;
    }

    public override Dictionary<int, DataVar> GetDataVars(TDesignUnits units)
    {
        // A new dictionary is returned on each call, so a caller that adds entries does not change
        // the result of later calls.
        return new Dictionary<int, DataVar>();
    }

    public override void SetDisplayValues(TDesignUnits units)
    {
        throw new NotImplementedException();
    }
}
