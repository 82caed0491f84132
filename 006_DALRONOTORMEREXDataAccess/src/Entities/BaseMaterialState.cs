/*
 * Holds a base material state with its name, display order and an optional link to an Image row.
 */
namespace DALRONO.TORMEREX.DataAccess.Entities;

public class BaseMaterialState
{
    public int ID { get; set; }
    public string BaseMaterialStateName { get; set; }
    public int? ImageID { get; set; }
    public int DisplayOrder { get; set; }
    public string TranslationMenuID { get; set; }

    public virtual Image Image { get; set; }
}
