/*
 * Maps vw_MaterialBaseForms rows, keyed by Value, with per-language names, raw image bytes, flute
 * dimensions, and enable, type and display-order columns.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace DALRONO.TORMEREX.DataAccess.Entities
{ 
	[Table("vw_MaterialBaseForms")]
	public class MaterialBaseFormView
	{
		[Key]
		[Column(Order = 0)]
		public int Value { get; set; }
		public string English { get; set; }
		public string French { get; set; }
		public string German { get; set; }
		public string Spanish { get; set; }
		/// <summary>
		/// The image comes back as a byte array inside each row, so every query for these rows also
		/// carries the image data.
		/// </summary>
		public byte[] Image { get; set; }
		public double? FluteWidthUpper { get; set; }
		public double? FluteWidthLower { get; set; }
		public double? FluteDepth { get; set; }
		public double? FluteSpan { get; set; }
		public bool IsEnabled { get; set; }
		public bool IsCBP { get; set; }
		public bool IsSODM { get; set; }
		public int DisplayOrder { get; set; }
	}
}
