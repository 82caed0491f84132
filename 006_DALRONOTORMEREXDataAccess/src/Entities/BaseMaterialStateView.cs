/*
 * Maps rows of vw_BaseMaterialStates_AllCultures to a name in four languages and an image id.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.DataAccess.Entities;

[Table("vw_BaseMaterialStates_AllCultures")]
public class BaseMaterialStateView
{
    /// <summary>
    /// The key is a string here, unlike the int Value keys of AnchorToView and BaseConditionView.
    /// </summary>
    [Key]
    public string Value { get; set; }
    public string English { get; set; }
    public string French { get; set; }
    public string Spanish { get; set; }
    public string German { get; set; }
    public int ImageID { get; set; }
}
