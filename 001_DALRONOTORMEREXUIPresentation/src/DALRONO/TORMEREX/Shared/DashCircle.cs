/*
 * A non-selectable circle drawn with the DashDot line type, set per entity. It renders in
 * wireframe by wrapping the base drawing in a rasterizer state push and pop. Draw logs Eyeshot
 * memory-leak exceptions and any other exception through the application logger, so none leave the
 * draw call; Render has no such handling.
 */
using System;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Eyeshot;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using devDept.Graphics;

namespace DALRONO.TORMEREX.Shared
{
	public class DashCircle : Circle
	{
		public DashCircle(Plane pln, double nradius) : base(pln, nradius)
		{
			LineTypeMethod = colorMethodType.byEntity;
			LineTypeName = "DashDot";
			Selectable = false;
		}
		/// <summary>
		/// Fetched from the service locator each time a circle is constructed.
		/// </summary>
		IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

		protected override void Draw(DrawParams data)
		{
			try
			{
				data.RenderContext.PushRasterizerState();
				data.RenderContext.SetState(rasterizerStateType.WireFrame);
				base.Draw(data);
				data.RenderContext.PopRasterizerState();
			}
			catch (devDept.EyeshotMemoryLeakException ex)
			{
				applicationLogger.ErrorAsync($"EyeshotMemoryLeakException in function Draw: ", ex);
			}
			catch (Exception ex)
			{
				applicationLogger.ErrorAsync($"Exception in function Draw: ", ex);
			}
		}

		protected override void Render(RenderParams data)
		{
			data.RenderContext.PushRasterizerState();
			data.RenderContext.SetState(rasterizerStateType.WireFrame);
			base.Render(data);
			data.RenderContext.PopRasterizerState();
		}

	}
}
