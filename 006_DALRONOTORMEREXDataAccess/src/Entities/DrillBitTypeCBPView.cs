/*
 * Maps vw_DrillBitTypesCBP_AllCultures: each drill bit type value with four-language labels, CBP,
 * soffit and enabled flags, an optional display order and the image bytes.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
	[Table("vw_DrillBitTypesCBP_AllCultures")]
	public class DrillBitTypeCBPView
	{
		[Key]
		public int Value { get; set; }
		
		public string English { get; set; }
		public string French { get; set; }
		public string Spanish { get; set; }
		public string German { get; set; }
		
		public Nullable<int> ImageID { get; set; }
		public bool IsCBP { get; set; }
		public bool IsSoffit { get; set; }
		public bool IsEnabled { get; set; }
		/// <summary>
		/// The image arrives as raw bytes in every row, alongside its nullable ImageID.
		/// </summary>
		public byte[] Image { get; set; }

		public Nullable<int> DisplayOrder { get; set; }
	}
}
