/*
 * Copies an existing mesh and draws it with per-vertex colours. Plain and smooth meshes use the
 * matching multicolour triangle calls; other natures fall back to the base drawing. Lighting is
 * turned off when the mesh is not selected.
 */
using DevExpress.Mvvm;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;
using System.Drawing;

namespace DALRONO.TORMEREX.Shared
{
	public class MultiColorMapMesh : Mesh
	{

		TextureBase tex;

		public MultiColorMapMesh(Mesh mesh) : base(mesh)
		{ }
		protected override void DrawEntity(RenderContextBase context, object myParams)
		{
			// The alpha channel of the entity colour sets the transparency of the multicolour
			// draws.
			var alpha = Color.A;

			switch (MeshNature)
			{
				case natureType.Plain:
					context.DrawMulticolorPlainTriangles(Triangles, Vertices, Normals, alpha);
					break;

				case natureType.Smooth:
					context.DrawMulticolorSmoothTriangles(Triangles, Vertices, Normals, alpha);
					break;

				default:
					base.DrawEntity(context, myParams);
					break;

			}
		}

		protected override void SetShader(DrawParams data)
		{
			if (data.ShaderParams != null && !data.Selected)
			{
				data.ShaderParams.Lighting = false;
			}
			base.SetShader(data);
		}
	}
}
