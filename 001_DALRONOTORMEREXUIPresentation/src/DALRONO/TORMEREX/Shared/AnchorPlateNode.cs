/*
 * A selectable region built from contour curves. Draw pushes the rasterizer state, switches to
 * wireframe for the base region drawing, then pops so later entities keep the earlier state.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.Shared
{
    public class AnchorPlateNode : Region
    {
        
        public AnchorPlateNode(IList<ICurve> contours) :base(contours)
        {
            Selectable = true;
        }
        protected override void Draw(devDept.Eyeshot.DrawParams data)
        {
            data.RenderContext.PushRasterizerState();
            data.RenderContext.SetState(devDept.Graphics.rasterizerStateType.WireFrame);            
            base.Draw(data);
            data.RenderContext.PopRasterizerState();
        }
    }
}
