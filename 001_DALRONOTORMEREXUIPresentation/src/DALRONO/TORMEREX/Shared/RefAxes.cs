/*
 * A black, non-selectable reference line. Its Draw switches to wireframe around the base line
 * drawing, then pops back to the earlier rasterizer state.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using devDept.Graphics;
using DALRONO.TORMEREX.DataAccess.Entities;

namespace DALRONO.TORMEREX.Shared
{
	public class RefAxes : Line
	{
		public RefAxes(AnchorPoint start, AnchorPoint end) : base(start, end)
		{
			Color = System.Drawing.Color.Black;
			Selectable = false;
		}

		protected override void Draw(DrawParams data)
		{
			data.RenderContext.PushRasterizerState();
			data.RenderContext.SetState(rasterizerStateType.WireFrame);
			base.Draw(data);
			data.RenderContext.PopRasterizerState();
		}
		
	}
}
