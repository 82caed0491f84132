/*
 * A selectable black circle of radius 1 on the XY plane, centred on the given point. Draw and
 * Render each close the render environment and draw the base circle in wireframe between a
 * rasterizer push and pop. Both log Eyeshot memory-leak exceptions and general Eyeshot exceptions
 * through the application logger, but other exception types still propagate.
 */
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using DevExpress.Xpo;
using devDept.Graphics;
using DevExpress.Xpo.DB;
using System.IO.Packaging;
using System.Windows.Media.TextFormatting;
using System.Drawing;
using devDept.Eyeshot.Translators;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.Shared
{
    public class lineGrabHandle : Circle
    {
        /// <summary>
        /// Fetched from the service locator each time a handle is constructed.
        /// </summary>
        IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
        /// <summary>
        /// The radius is fixed at 1 drawing unit, whatever the given point.
        /// </summary>
        public lineGrabHandle(AnchorPoint dCenter) : base(Plane.XY, dCenter, 1.0000)
        {
            LineTypeMethod = colorMethodType.byEntity;
            Selectable = true;
            Color = System.Drawing.Color.Black;
        }
        protected override void Draw(devDept.Eyeshot.DrawParams data)
        {
            try
            {
                data.RenderContext.CloseEnvironment();
                data.RenderContext.PushRasterizerState();
                data.RenderContext.SetState(rasterizerStateType.WireFrame);
                base.Draw(data);
                data.RenderContext.PopRasterizerState();
            }
            catch (devDept.EyeshotMemoryLeakException ex)
            {
                applicationLogger.ErrorAsync("EyeshotMemoryLeakException in function Draw :", ex);

            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("EyeshotException in function Draw :", ex);
            }
        }
        protected override void Render(devDept.Eyeshot.RenderParams data)
        {
            try
            {
                // Render repeats the same setup as Draw, so the handle looks the same in both
                // passes.
                data.RenderContext.CloseEnvironment();
                data.RenderContext.PushRasterizerState();
                data.RenderContext.SetState(rasterizerStateType.WireFrame);
                base.Render(data);
                data.RenderContext.PopRasterizerState();
            }
            catch (devDept.EyeshotMemoryLeakException ex)
            {
                applicationLogger.ErrorAsync("EyeshotMemoryLeakException in function Render :", ex);

            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("EyeshotException in function Render :", ex);
            }
        }
    }
}
