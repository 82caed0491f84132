/*
 * Maps rows of vw_BaseConditions_AllCultures to the condition name in four languages and two cover
 * values.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.DataAccess.Entities;

[Table("vw_BaseConditions_AllCultures")]
public class BaseConditionView
{
    [Key]
    public int Value { get; set; }
    public string English { get; set; }
    public string French { get; set; }
    public string Spanish { get; set; }
    public string German { get; set; }
    /// <summary>
    /// Non-nullable here, unlike in BaseCondition, so a NULL cover from the view makes the read
    /// fail.
    /// </summary>
    public double CoverBase { get; set; }
    public double CoverEdge { get; set; }
}
