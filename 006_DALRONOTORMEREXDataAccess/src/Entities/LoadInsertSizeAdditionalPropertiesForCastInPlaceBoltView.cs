/*
 * Maps rows of vw_LoadInsertSizeAdditionalPropertiesForCastInPlaceBolt onto a flat entity. Its
 * columns match the CIPBolt class, minus MaterialSteelSpecificationID, but it declares most IDs,
 * material strengths and insert sizes non-nullable, so NULLs in those columns stop the row from
 * loading.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace DALRONO.TORMEREX.DataAccess.Entities
{ 
	[Table("vw_LoadInsertSizeAdditionalPropertiesForCastInPlaceBolt")]
	public class LoadInsertSizeAdditionalPropertiesForCastInPlaceBoltView
	{
		/// <summary>
		/// InsertFamilyId and InsertFamilyID differ only in letter case. They are two separate
		/// properties, each bound to the column with its exact name.
		/// </summary>
		public int InsertFamilyId { get; set; }
		/// <summary>
		/// AnchorFamilyID alone is the key, so tracked rows sharing it resolve to one instance.
		/// </summary>
		[Key]
		public int AnchorFamilyID { get; set; }
		public int AnchorGroupId { get; set; }
		public int BaseMaterialID { get; set; }
		/// <summary>
		/// The Hef limits, Distance values and BearingArea stay nullable even in this stricter
		/// class.
		/// </summary>
		public double? HefMax { get; set; }
		public double? HefMin { get; set; }
		public int InsertID { get; set; }
		public int OrganizationID { get; set; }
		public int MaterialSteelID { get; set; }
		public int MaterialClassID { get; set; }
		public int SpecificationID { get; set; }
		public string MaterialGrade { get; set; }
		public int AnchorID { get; set; }
		public double MaterialYield { get; set; }
		public double MaterialUltimate { get; set; }
		public bool IsBrittle { get; set; }
		public int MaterialID { get; set; }
		public int InsertGeometryID { get; set; }
		public int InsertFamilyID { get; set; }
		public int CoatingID { get; set; }
		public double NominalDiameter { get; set; }
		public string DisplayNominalDiameter { get; set; }
		public double ThreadsPerInch { get; set; }
		public double EffectiveSteelArea { get; set; }
		public double? DistanceF { get; set; }
		public double? DistanceFMin { get; set; }
		public double? DistanceFMax { get; set; }
		public double? DistanceC { get; set; }
		public double? DistanceCMin { get; set; }
		public double? DistanceCMax { get; set; }
		public double? DistanceH { get; set; }
		public double? DistanceHMin { get; set; }
		public double? DistanceHMax { get; set; }
		public double? DistanceAH { get; set; }
		public double? DistanceAD { get; set; }
		public double? BearingArea { get; set; }
		public bool IsStandoffPermitted { get; set; }
		public bool IsClampingRequired { get; set; }
		public bool IsAnchorCrackApproved { get; set; }
	}
}
