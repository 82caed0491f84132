/*
 * A non-selectable region built from one linear path. Draw closes the render environment before
 * the base drawing. DrawEdges sets a transparent wireframe colour and the DrawingSize line width
 * before the base edges.
 */
using DevExpress.Utils;
using devDept.Eyeshot.Entities;
using Color = System.Drawing.Color;

namespace DALRONO.TORMEREX.Shared
{
	public class AnchorPlateRegion : Region
	{
		public Color EdgeColor = Color.Empty;
		public float DrawingSize = 1.0f;
		public AnchorPlateRegion(LinearPath linPath) : base(linPath)
		{
			Selectable = false;
		}
		protected override void Draw(devDept.Eyeshot.DrawParams data)
		{
			data.RenderContext.CloseEnvironment();
			base.Draw(data);
		}
		protected override void DrawEdges(devDept.Eyeshot.DrawParams data)
		{
			data.RenderContext.SetColorWireframe(Color.Transparent);
			data.RenderContext.SetLineSize(DrawingSize);
			base.DrawEdges(data);
		}
	}
}
