/*
 * Maps rows of vw_MS_FixtureMaterial to a material id key and a single name.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.DataAccess.Entities;

[Table("vw_MS_FixtureMaterial")]
public class FixtureMaterialView
{
    [Key]
    public int FixtureMaterialId { get; set; }
    public string FixtureMaterialName { get; set; }
}
