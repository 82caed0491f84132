/*
 * Pairs a design type with a specification ID; DesignTypeID is the required foreign key behind the
 * DesignType navigation, as it is a non-nullable int.
 */
using DALRONO.TORMEREX.DataAccess.Model;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
	public class DesignTypeSpecificationLink
	{
		public int Id { get; set; }
		public int DesignTypeID { get; set; }
		public int SpecificationID { get; set; }

		public virtual DesignType DesignType { get; set; }
		
	}

}
