/*
 * Adhesive anchor attributes; adds nothing beyond the shared TAnchorAttributes fields.
 */
namespace DALRONO.TORMEREX.Data.Models.Products.Components.Anchors;

public class AttributesAdhesive : TAnchorAttributes
{}
