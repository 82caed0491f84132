/*
 * Maps an edge type with an optional image, display order and translation menu ID.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
	public class Edge
	{
		public int ID { get; set; }
		public string EdgeType { get; set; }
		/// <summary>
		/// Optional foreign key behind the Image navigation; null means no image.
		/// </summary>
		public Nullable<int> ImageID { get; set; }
		public Nullable<int> DisplayOrder { get; set; }
		public string TranslationMenuID { get; set; }

		public virtual Image Image { get; set; }
	}
}
