/*
 * Maps a drilling method with PIR, CBP, soffit and enabled flags, a display order, a translation
 * menu ID and an optional image.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
	public class DrillingMethod
	{
		public int ID { get; set; }
		public string Method { get; set; }
		public Nullable<bool> IsPIR { get; set; }
		public Nullable<bool> IsCBP { get; set; }
		public Nullable<bool> IsSoffit { get; set; }
		/// <summary>
		/// Nullable foreign key for the Image navigation below, so a method may have no image;
		/// being virtual, Image can be lazy-loaded.
		/// </summary>
		public Nullable<int> ImageID { get; set; }
		public Nullable<int> DisplayOrder { get; set; }
		public Nullable<bool> IsEnabled { get; set; }
		public string TranslationMenuID { get; set; }

		public virtual Image Image { get; set; }

	}
}
