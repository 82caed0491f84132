/*
 * A non-selectable text label. Draw forces wireframe rasterization around the base text drawing,
 * then pops back to the earlier rasterizer state.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;

namespace DALRONO.TORMEREX.Shared
{
	public class AnchorNumberText : Text
	{
		public AnchorNumberText(AnchorPoint insPoint, string textString, double height) : base(insPoint, textString, height)
		{
			Selectable = false;
		}
		protected override void Draw(devDept.Eyeshot.DrawParams data)
		{
			data.RenderContext.PushRasterizerState();
			data.RenderContext.SetState(rasterizerStateType.WireFrame);
			base.Draw(data);
			data.RenderContext.PopRasterizerState();
		}

	}
}
