using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.DataAccess.Entities;

/// <summary>
/// Maps an ID from one product set to an ID in another; only BraterioId is the key.
/// </summary>
[Table("vw_GetACIChemicalIdForCompetitor")]
public class GetACIChemicalIdForCompetitorView
{
    [Key]
    [Column("BraterioId")]
    public int BraterioId { get; set; }
    [Column("OtherId")]
    public int OtherId { get; set; }

    public int InsertID { get; set; }
}
