/*
 * Draws a linear dimension with depth testing and depth writing switched off, so model geometry
 * does not hide it. The depth-stencil state is pushed before drawing and popped in a finally
 * block, so the render context's earlier state comes back even if base drawing throws.
 */
using devDept.Eyeshot.Entities;
using devDept.Eyeshot;
using devDept.Geometry;
using Point3D = devDept.Geometry.Point3D;
using Point2D = devDept.Geometry.Point2D;
using Vector3D = devDept.Geometry.Vector3D;
using Vector2D = devDept.Geometry.Vector2D;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.Helper
{
    public class LinearDimOnTop : LinearDim
    {
        public LinearDimOnTop(Plane plane, Point3D firstPoint, Point3D secondPoint, Point3D dimLinePosition, double textHeight)
        : base(plane, firstPoint, secondPoint, dimLinePosition, textHeight) { }

        protected override void Draw(DrawParams data)
        {
            data.RenderContext.PushDepthStencilState();
            try
            {
                data.RenderContext.SetState(devDept.Graphics.depthStencilStateType.ZTestOffZWriteOffStencilOff);
                base.Draw(data);
            }
            finally
            {
                data.RenderContext.PopDepthStencilState();
            }
        }
    }
}
