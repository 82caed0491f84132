/*
 * Models a mechanical anchor whose constructor fixes its group to PostIn and creates empty
 * attribute and performance objects. A new instance therefore has its nut and washer sizes and its
 * steel and pullout strength dictionaries ready to fill. The group comes from this class, so code
 * building these anchors should not expect to set it.
 */
namespace DALRONO.TORMEREX.Data.Models.Products.Components.Anchors;

using System;
using System.Collections.Generic;
using Conditions.Attributes;
using Design.Units;
using Evaluations;
using Tables.Performance.ESR;

public class AnchorMechanical : TAnchor
{
    public AttributesMechanical Attributes { get; set; }
    public PerformanceESRMechanical Performance { get; set; }

    public AnchorMechanical()
    {
        // Group is set here rather than left at the enum default; the adhesive anchor constructor
        // leaves it at the default.
        this.Group = ClassifyAnchorGroup.PostIn;
        this.Attributes = new AttributesMechanical();
        this.Performance = new PerformanceESRMechanical();
    }

    public override string DisplayHTML(TDesignUnits units)
    {
        var result = string.Empty;

        return result;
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
