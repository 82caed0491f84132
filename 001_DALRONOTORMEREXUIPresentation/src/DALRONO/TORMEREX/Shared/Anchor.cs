/*
 * A non-selectable Eyeshot solid. Its Render pass draws in wireframe: it pushes the rasterizer
 * state, sets wireframe, calls the base render, and then pops the state so later entities keep the
 * earlier one.
 */
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using devDept.Graphics;
using DALRONO.TORMEREX.DataAccess.Entities;

namespace DALRONO.TORMEREX.Shared
{
	public class Anchor : Solid
	{
		public Anchor()
		{
			Selectable = false;
		}
		protected override void Draw(devDept.Eyeshot.DrawParams data)
		{
			data.RenderContext.PushRasterizerState();
			data.RenderContext.SetState(rasterizerStateType.WireFrame);
			data.RenderContext.PopRasterizerState();
			base.Draw(data);
		}

		protected override void Render(devDept.Eyeshot.RenderParams data)
		{
			data.RenderContext.PushRasterizerState();
			data.RenderContext.SetState(rasterizerStateType.WireFrame);
			base.Render(data);
			data.RenderContext.PopRasterizerState();
		}
	}
}
