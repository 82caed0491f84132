/*
 * Mechanical anchor attributes: the shared fields plus nut and washer sizes, each created
 * non-null.
 */
namespace DALRONO.TORMEREX.Data.Models.Products.Components.Anchors;

using Conditions.Attributes;

public class AttributesMechanical : TAnchorAttributes
{
    public Size Nut { get; set; } = new();
    public Size Washer { get; set; } = new();
}
