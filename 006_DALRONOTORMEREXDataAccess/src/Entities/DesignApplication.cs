/*
 * Maps a design application with a name, active flag, display order and optional design type.
 */
using System;
using System.ComponentModel.DataAnnotations;

using DALRONO.TORMEREX.DataAccess.Model;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
	public class DesignApplication
	{
		public int ID { get; set; }
		/// <summary>
		/// Nullable, so an application may have no design type; by convention it is the foreign key
		/// behind DesignType below.
		/// </summary>
		public Nullable<int> DesignTypeID { get; set; }
		public string DesignApplicationName { get; set; }
		public Nullable<bool> IsActive { get; set; }
		public Nullable<int> DisplayOrder { get; set; }
		public virtual DesignType DesignType { get; set; }
	}
}
