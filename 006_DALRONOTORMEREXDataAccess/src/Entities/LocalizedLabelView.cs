/*
 * Maps rows of vw_GetLocalizedLabels, keyed by LabelName, with one text per language.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace DALRONO.TORMEREX.DataAccess.Entities
{ 
	[Table("vw_GetLocalizedLabels")]
	public class LocalizedLabelView
	{
		/// <summary>
		/// Column Order matters only when several properties form the key; LabelName is the sole
		/// key here.
		/// </summary>
		[Key]
		[Column(Order = 0)]
		public string LabelName { get; set; }
		public string LabelLocalName_English { get; set; }
		public string LabelLocalName_French { get; set; }
		public string LabelLocalName_Spanish { get; set; }
		public string LabelLocalName_German { get; set; }
	}
}
