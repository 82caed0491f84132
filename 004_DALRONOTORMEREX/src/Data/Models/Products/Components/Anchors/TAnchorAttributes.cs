/*
 * Describes an anchor's physical make-up: text material, finish and size, five diameters, three
 * lengths, threads per inch and a bearing area. Every length and the area start at explicit zero
 * rather than the struct default, and every string starts empty. ThreadsPerInch has no initializer
 * and starts at 0.
 */
namespace DALRONO.TORMEREX.Data.Models.Products.Components.Anchors;

using UnitsNet;

public class TAnchorAttributes
{
    public string Material { get; set; } = string.Empty;
    public string Finish { get; set; } = string.Empty;
    public string Size { get; set; } = string.Empty;
    public Length DiameterNominal { get; set; } = Length.Zero;
    public Length DiameterEffective { get; set; } = Length.Zero;
    public Length DiameterBorehole { get; set; } = Length.Zero;
    public Length DiameterFixture { get; set; } = Length.Zero;
    public Length DiameterInsert { get; set; } = Length.Zero;
    public float ThreadsPerInch { get; set; }
    public Length Length { get; set; } = Length.Zero;
    public Length LengthEffective { get; set; } = Length.Zero;
    public Length LengthHook { get; set; } = Length.Zero;
    public Area Bearing { get; set; } = Area.Zero;
}
