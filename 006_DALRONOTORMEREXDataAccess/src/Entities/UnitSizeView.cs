/*
 * Maps rows of vw_MS_UnitSize to a size name, its metric name, and height, width and length, each
 * given plain and with an _M suffix.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.DataAccess.Entities;

[Table("vw_MS_UnitSize")]
public class UnitSizeView
{
    [Key]
    public int UnitSizeId { get; set; }
    public string UnitSizeName { get; set; }
    public string UnitSizeName_Metric { get; set; }
    public double Height { get; set; }
    public double Width { get; set; }
    public double Length { get; set; }
    public double Height_M { get; set; }
    public double Width_M { get; set; }
    public double Length_M { get; set; }
}
