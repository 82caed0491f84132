/*
 * An empty attribute set for AnchorNull, adding nothing to TAnchorAttributes.
 */
namespace DALRONO.TORMEREX.Data.Models.Products.Components.Anchors;

public class AnchorAttributesNull : TAnchorAttributes
{}
