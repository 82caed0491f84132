/*
 * Abstract base for inserts such as rebar and rods. It holds the type, material, coating, a
 * display size string, the nominal diameter and the cross-sectional area. It requires the same
 * display and data-variable methods as an anchor.
 */
namespace DALRONO.TORMEREX.Data.Models.Products.Components.Inserts;

using System.Collections.Generic;
using Conditions.Attributes;
using Design.Units;
using Evaluations;
using Interfaces;
using UnitsNet;

public abstract class TInsert : IDisplayable
{
    public ClassifyInsertType Type { get; set; }
    public Material Material { get; set; }
    public Coating Coating { get; set; }

    public string DisplaySize { get; set; } = string.Empty;
    /// <summary>
    /// The diameter and area start at zero, so an unset insert has no size rather than a missing
    /// one.
    /// </summary>
    public Length NominalDiameter { get; set; } = Length.Zero;
    public Area CrossSectionalArea { get; set; } = Area.Zero;

    public abstract string DisplayHTML(TDesignUnits units);
    public abstract Dictionary<int, DataVar> GetDataVars(TDesignUnits units);
    public abstract void SetDisplayValues(TDesignUnits units);
}
