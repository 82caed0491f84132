/*
 * A non-selectable Eyeshot solid. Its Draw closes the current render environment and pushes, sets
 * and pops a polygon-offset rasterizer state before handing off to the base solid drawing.
 */
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using devDept.Graphics;
using DALRONO.TORMEREX.DataAccess.Entities;

namespace DALRONO.TORMEREX.Shared
{
	public class AnchorPlate : Solid
	{
		public AnchorPlate()
		{
			Selectable = false;
		}
		protected override void Draw(devDept.Eyeshot.DrawParams data)
		{
			data.RenderContext.CloseEnvironment();
			data.RenderContext.PushRasterizerState();
			data.RenderContext.SetState(rasterizerStateType.SolidPolygonOffset);
			
			data.RenderContext.PopRasterizerState();
			base.Draw(data);
		}
	}
}
