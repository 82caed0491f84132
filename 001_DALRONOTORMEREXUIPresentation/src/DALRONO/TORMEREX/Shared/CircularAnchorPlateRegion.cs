/*
 * A non-selectable region fixed to the XY plane. It is drawn after closing the render environment,
 * and its edges take EdgeColor and DrawingSize.
 */
using DevExpress.Utils;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System.Drawing;
using Color = System.Drawing.Color;
using Point = System.Drawing.Point;
using Region = devDept.Eyeshot.Entities.Region;

namespace DALRONO.TORMEREX.Shared
{
	public class CircularAnchorPlateRegion : Region
	{
		public Color EdgeColor = Color.Empty;
		public float DrawingSize = 1.0f;

		public CircularAnchorPlateRegion(Point3D center,
			double dRadius)
		{
			Selectable = false;
			Plane = Plane.XY;
			
		}


		protected override void Draw(devDept.Eyeshot.DrawParams data)
		{
			data.RenderContext.CloseEnvironment();
			base.Draw(data);
		}

		protected override void DrawEdges(devDept.Eyeshot.DrawParams data)
		{
			// Colour and width are set on the shared render context just before base.DrawEdges, so
			// they apply to this region's edges.
			data.RenderContext.SetColorWireframe(EdgeColor);
			data.RenderContext.SetLineSize(DrawingSize);
			base.DrawEdges(data);
		}
	}
}
