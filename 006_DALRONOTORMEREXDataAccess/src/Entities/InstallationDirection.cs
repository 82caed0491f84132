/*
 * Installation direction row: type text, optional image, translation key and an integer
 * DisplayOrder for sorting lists.
 */
using System;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
public partial class InstallationDirection
{
    public int ID { get; set; }
    public string Type { get; set; }
    public Nullable<int> ImageID { get; set; }
    public int DisplayOrder { get; set; }
    public string TranslationMenuID { get; set; }

    public virtual Image Image { get; set; }
}
}
