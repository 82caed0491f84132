/*
 * Holds a base material form with its flags, display order, optional image bytes and four optional
 * flute measures, each of which can be null.
 */
namespace DALRONO.TORMEREX.DataAccess.Entities;

public class BaseMaterialForm
{
    public int ID { get; set; }
    public string Type { get; set; }
    public bool IsCBP { get; set; }
    public bool IsSODM { get; set; }
    public bool IsEnabled { get; set; }
    public byte[]? Image { get; set; }
    public int DisplayOrder { get; set; }
    public double? FluteWidthUpper { get; set; }
    public double? FluteWidthLower { get; set; }
    public double? FluteDepth { get; set; }
    public double? FluteSpan { get; set; }
    public string TranslationMenuID { get; set; }
}
