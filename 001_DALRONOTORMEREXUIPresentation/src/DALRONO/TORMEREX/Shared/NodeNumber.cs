/*
 * A non-selectable text label with the "customtext" style, anchored at its bottom-right corner. It
 * is drawn in wireframe, and the earlier rasterizer state is restored afterwards.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;

namespace DALRONO.TORMEREX.Shared
{
    public class NodeNumber : Text
    {
        public NodeNumber(Point3D insPoint, string textString, double height) : base(insPoint, textString, height)
        {
            Selectable = false;
            StyleName = "customtext";
            // Bottom-right alignment puts the text above and to the left of the insertion point.
            Alignment = alignmentType.BottomRight;
            LineWeight = 5;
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
