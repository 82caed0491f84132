/*
 * Maps vw_Locations_AllCultures rows, keyed by Value, with names in four languages. The IsDeck,
 * IsSlab and IsEnabled flags are non-nullable, so a NULL in any of them fails the load.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace DALRONO.TORMEREX.DataAccess.Entities
{ 
	[Table("vw_Locations_AllCultures")]
	public class LocationView
	{
		[Key]
		public int Value { get; set; }
		public string English { get; set; }
		public string French { get; set; }
		public string Spanish { get; set; }
		public string German { get; set; }
		public bool IsDeck { get; set; }
		public bool IsSlab { get; set; }
		public bool IsEnabled { get; set; }
	}
}
