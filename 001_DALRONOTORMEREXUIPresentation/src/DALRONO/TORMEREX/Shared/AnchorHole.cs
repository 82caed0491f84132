/*
 * A selectable planar region built from contour curves or copied from another region. Its edges
 * are drawn with a colour and line width the caller can set.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System.Collections.Generic;
using Color = System.Drawing.Color;


namespace DALRONO.TORMEREX.Shared
{
	public class AnchorHole : Region
	{
		public bool IsSlotAlongY { get; set; }

		public bool IsSlotAlongX { get; set; }

		public AnchorHole(IList<ICurve> contours) : base(contours)
		{
			Selectable = true;

		}

		public AnchorHole(Region another) : base(another)
		{ }

		protected override void DrawEdges(devDept.Eyeshot.DrawParams data)
		{
			data.RenderContext.SetColorWireframe(EdgeColor);
			data.RenderContext.SetLineSize(DrawingSize);
			base.DrawEdges(data);
		}
		/// <summary>
		/// Passed to the render context just before the base edges are drawn. It stays Color.Empty
		/// unless a caller assigns it.
		/// </summary>
		public Color EdgeColor = Color.Empty;
		public float DrawingSize = 1.0f;
	}
}
