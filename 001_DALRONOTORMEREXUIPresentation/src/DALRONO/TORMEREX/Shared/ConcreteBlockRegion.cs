/*
 * Two non-selectable region types that draw the same way. Each closes the render environment
 * before the base drawing, and sets its own edge colour (blue by default) and line width before
 * the base edge drawing. They differ only in what they are built from: the first takes a single
 * linear path, the second a list of curves.
 */
using DevExpress.Utils;
using devDept.Eyeshot.Entities;
using System.Collections.Generic;
using Color = System.Drawing.Color;

namespace DALRONO.TORMEREX.Shared
{
	public class ConcreteBlockRegion : Region
	{
		public Color EdgeColor = Color.Blue;
		public float DrawingSize = 1.0f;
		public ConcreteBlockRegion(LinearPath linPath) : base(linPath)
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
			data.RenderContext.SetColorWireframe(EdgeColor);
			data.RenderContext.SetLineSize(DrawingSize);
			base.DrawEdges(data);
		}

	}

	/// <summary>
	/// This variant takes a curve list, so one region can be built from several contours.
	/// </summary>
	public class ConcreteBlockRegionForAnchorLayout : Region
	{
		public Color EdgeColor = Color.Blue;
		public float DrawingSize = 1.0f;
		public ConcreteBlockRegionForAnchorLayout(List<ICurve> linPath) : base(linPath)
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
			data.RenderContext.SetColorWireframe(EdgeColor);
			data.RenderContext.SetLineSize(DrawingSize);
			base.DrawEdges(data);
		}

	}
}
