/*
 * A non-selectable line whose own line type, set per entity, is DashDot.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace DALRONO.TORMEREX.Shared
{
	public class DashLine : Line
	{
		public DashLine(AnchorPoint ptStart, AnchorPoint ptEnd) : base(ptStart, ptEnd)
		{
			LineTypeMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
			LineTypeName = "DashDot";
			Selectable = false;
		}
	}
}
