/*
 * Maps a view whose rows are keyed by Value and carry an installation direction's English, French,
 * Spanish and German text, an optional image and the sort order.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
[Table("vw_InstallationDirections_AllCultures")]
public partial class InstallationDirectionView
{
    [Key]
    public int Value { get; set; }
    public string English { get; set; }
    public string French { get; set; }
    public string Spanish { get; set; }
    public string German { get; set; }
    public Nullable<int> ImageID { get; set; }
    public int DisplayOrder { get; set; }
}
}
