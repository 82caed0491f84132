/*
 * Maps rows of vw_MS_FixtureLedgerSize to a size label and its dimensions. Each is given twice:
 * once plain and once with the _M or _Metric suffix.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.DataAccess.Entities;

[Table("vw_MS_FixtureLedgerSize")]
public class FixtureSizeView
{
    [Key]
    public int FixtureSizeId { get; set; }
    public string FixtureSize { get; set; }
    public string FixtureSize_Metric { get; set; }
    public double Length { get; set; }
    public double Height { get; set; }
    /// <summary>
    /// Thickness and Thickness_M are the only nullable dimensions; the view must return a number
    /// for every other one.
    /// </summary>
    public double? Thickness { get; set; }
    public double Length_M { get; set; }
    public double Height_M { get; set; }
    public double? Thickness_M { get; set; }
}
