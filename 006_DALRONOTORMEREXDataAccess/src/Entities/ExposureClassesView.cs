/*
 * Maps rows of vw_LoadWindExposures to an int Value key and a single Name.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.DataAccess.Entities;

[Table("vw_LoadWindExposures")]
public class ExposureClassesView
{
    [Key]
    public int Value { get; set; }
    public string Name { get; set; }
}
