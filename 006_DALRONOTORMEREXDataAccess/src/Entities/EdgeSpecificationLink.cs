/*
 * Links one edge ID to one specification ID, and Id is the key by EF convention.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
 public class EdgeSpecificationLink
 {
  public int Id { get; set; }
  public int EdgeID { get; set; }
  public int SpecificationID { get; set; }
 }
}
