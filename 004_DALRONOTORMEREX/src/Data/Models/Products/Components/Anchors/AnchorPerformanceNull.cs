/*
 * A concrete, empty performance type for AnchorNull, since TAnchorPerformance is abstract.
 */
namespace DALRONO.TORMEREX.Data.Models.Products.Components.Anchors;

public class AnchorPerformanceNull : TAnchorPerformance
{}
