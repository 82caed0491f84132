/*
 * Maps a coating row for Entity Framework, with ID as its key by naming convention and a
 * navigation collection of related Insert entities.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
	public class Coating
	{
		public Coating()
		{
			// Starting with an empty set lets code add inserts to a new coating without a null
			// check.
			this.Inserts = new HashSet<Insert>();
		}

		public int ID { get; set; }
		public Nullable<int> SpecificationID { get; set; }
		public string CoatingClass { get; set; }
		public string CoatingRequirement { get; set; }
		public string CoatingDescription { get; set; }
		public string TranslationMenuID { get; set; }

		public virtual ICollection<Insert> Inserts { get; set; }
	}
}
