/*
 * Maps vw_LoadDesignMethods_AllCultures: each method value carries two four-language label sets,
 * prefixed Spec_ and Org_, plus a display order and an optional rating.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
	[Table("vw_LoadDesignMethods_AllCultures")]
	public class DesignMethodView
	{
		[Key]
		[Column(Order = 0)]
		public int Value { get; set; }

		public string Spec_English { get; set; }
		public string Spec_French { get; set; }
		public string Spec_German { get; set; }
		public string Spec_Spanish { get; set; }
		
		public string Org_English { get; set; }
		public string Org_French { get; set; }
		public string Org_German { get; set; }
		public string Org_Spanish { get; set; }

		public int DisplayOrder { get; set; }

		/// <summary>
		/// Nullable, so rows without a rating load as null instead of failing materialization.
		/// </summary>
		public int? SpecificationRating { get; set; }
	}
}
