/*
 * Abstract base for anchor performance data, with an approval document created non-null.
 */
namespace DALRONO.TORMEREX.Data.Models.Products.Components.Anchors;

using Tables.Performance.ESR;

public abstract class TAnchorPerformance
{
    public Approval Document { get; set; } = new();
}
