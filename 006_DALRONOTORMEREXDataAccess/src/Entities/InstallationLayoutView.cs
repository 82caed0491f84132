/*
 * Maps rows of vw_MS_InstallationLayout to a layout name in four languages, each with a metric
 * variant. Each row also carries its fixture type id, image bytes and anchor count.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.DataAccess.Entities;

[Table("vw_MS_InstallationLayout")]
public class InstallationLayoutView
{
    [Key]
    public int InstallationLayoutId { get; set; }
    public string? InstallationLayoutEnglish { get; set; }
    public string? InstallationLayout_MetricEnglish { get; set; }
    public int FixtureTypeId { get; set; }
    public byte[] Image { get; set; }
    /// <summary>
    /// Nullable, so a layout may come back without an anchor count.
    /// </summary>
    public int? AnchorCount { get; set; }
    public string? InstallationLayoutFrench { get; set; }
    public string? InstallationLayoutGerman { get; set; }
    public string? InstallationLayoutSpanish { get; set; }
    public string? InstallationLayout_MetricFrench { get; set; }
    public string? InstallationLayout_MetricGerman { get; set; }
    public string? InstallationLayout_MetricSpanish { get; set; }
}
