/*
 * Maps vw_LocationFactor rows. The float Value, not ID, is the entity key, so tracked rows that
 * share a Value become one instance.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace DALRONO.TORMEREX.DataAccess.Entities
{ 
	[Table("vw_LocationFactor")]
	public class LocationFactorView
	{
		[Key]
		public float Value { get; set; }
		public string Name { get; set; }
		public int ID { get; set; }
		public int DisplayOrder { get; set; }
	}
}
