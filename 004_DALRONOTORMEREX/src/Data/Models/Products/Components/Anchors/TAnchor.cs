/*
 * Base for every anchor type. It holds the group, type, a catalog entry and the embedment depth.
 * Subclasses must supply HTML display, display values and a numbered set of data variables for
 * given design units. A shared helper builds one labelled HTML block per attribute.
 */
namespace DALRONO.TORMEREX.Data.Models.Products.Components.Anchors;

using System.Collections.Generic;
using Common;
using Design.Units;
using Evaluations;
using Interfaces;
using UnitsNet;

public abstract class TAnchor : IProduct, IDisplayable
{
    public ClassifyAnchorGroup Group { get; set; }
    public ClassifyAnchorType Type { get; set; }
    /// <summary>
    /// Catalog starts as a new empty entry, so its fields can be read without a null check.
    /// </summary>
    public Catalog Catalog { get; set; } = new Catalog();
    public Length Embedment { get; set; }

    public abstract string DisplayHTML(TDesignUnits units);
    public abstract void SetDisplayValues(TDesignUnits units);
    public abstract Dictionary<int, DataVar> GetDataVars(TDesignUnits units);

    /// <summary>
    /// Wraps the notation and the value in a Variable div holding VariableNotate and VariableValues
    /// divs, in that order; both strings are inserted exactly as given.
    /// </summary>
    public static string DisplayHTMLAttribute(string value, string notate)
    {
        return @"<div class=""Variable""><div class=""VariableNotate"">" + notate + @"</div><div class=""VariableValues"">" + value + @"</div></div>";
    }
}
