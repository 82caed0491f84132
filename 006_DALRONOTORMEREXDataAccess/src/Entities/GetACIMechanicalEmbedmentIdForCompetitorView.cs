using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.DataAccess.Entities;

/// <summary>
/// Only BraterioId is the key, so several OtherId matches for one BraterioId load as one entity.
/// </summary>
[Table("vw_GetACIMechanicalEmbedmentIdForCompetitor")]
public class GetACIMechanicalEmbedmentIdForCompetitorView
{
    [Key]
    [Column("BraterioId")]
    public int BraterioId { get; set; }
    [Column("OtherId")]
    public int OtherId { get; set; }
}
