using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
	/// <summary>
	/// Maps vw_GetAnchorMaterialsForSelectedAnchorSODM_CastInPlace: anchor family, group, material
	/// and type IDs, two sets of localized anchor type names, and localized material class and
	/// material type names, with no grade or specification.
	/// </summary>
	[Table("vw_GetAnchorMaterialsForSelectedAnchorSODM_CastInPlace")]
	public class GetAnchorMaterialsForSelectedAnchorSODMCastInPlaceView
	{
		/// <summary>
		/// Sole key; group, material and type IDs are plain columns and do not take part in row
		/// identity.
		/// </summary>
		[Key]
		public int AnchorFamilyID { get; set; }
		public int AnchorGroupId { get; set; }
		public string AnchorFamily { get; set; }
		public int MaterialID { get; set; }
		public int AnchorTypeID { get; set; }
		/// <summary>
		/// Underscored names map to identically named view columns by convention; the
		/// AnchorTypeEnglishName set below comes from separate columns.
		/// </summary>
		public string AnchorTypeName_English { get; set; }
		public string AnchorTypeName_French { get; set; }
		public string AnchorTypeName_Spanish { get; set; }
		public string AnchorTypeName_German { get; set; }
		public string AnchorTypeEnglishName { get; set; }
		public string AnchorTypeFrenchName { get; set; }
		public string AnchorTypeSpanishName { get; set; }
		public string AnchorTypeGermanName { get; set; }
		public string MaterialClassName_English { get; set; }
		public string MaterialClassName_French { get; set; }
		public string MaterialClassName_Spanish { get; set; }
		public string MaterialClassName_German { get; set; }
		public string MaterialType_English { get; set; }
		public string MaterialType_French { get; set; }
		public string MaterialType_Spanish { get; set; }
		public string MaterialType_German { get; set; }
	}
}
