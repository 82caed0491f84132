/*
 * Adds Eyeshot entities to the CBP viewport. A reordering overload forwards to the main method,
 * which skips null entities, gives linear dimensions the shared line thickness, adds the entity
 * with a color and invalidates the viewport so it redraws.
 */
using DALRONO.TORMEREX.Logging.Interfaces;
using System;
using System.Windows.Controls;
using System.Drawing;


namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View
{
    /// <summary>
    /// Interaction logic for CBP_Layout.xaml
    /// </summary>
    public partial class CBP_Layout : UserControl
    {

        /// <summary>
        /// displayMode lands in the other overload's LayerIndex parameter.
        /// </summary>
        public void AddEntityToViewport(devDept.Eyeshot.Entities.Entity EntityToAdd, System.Drawing.Color textColor, int displayMode) => AddEntityToViewport(EntityToAdd, displayMode, textColor);

        public void AddEntityToViewport(devDept.Eyeshot.Entities.Entity EntityToAdd, int LayerIndex, System.Drawing.Color EntityColor)
        {
            try
            {
                if (EntityToAdd != null)
                {
                    // Exact type comparison, so subclasses of LinearDim keep their own line
                    // weight.
                    if (EntityToAdd.GetType() == typeof(devDept.Eyeshot.Entities.LinearDim))
                    {
                        EntityToAdd.LineWeightMethod = devDept.Eyeshot.Entities.colorMethodType.byLayer;
                        EntityToAdd.LineWeight = LineThickness;
                    }

                    ViewportLayout_CBP.Entities.Add(EntityToAdd, EntityColor);
                    // Without invalidating, the added entity may not appear until the next redraw.
                    ViewportLayout_CBP.Invalidate();
                }
            }
            catch (devDept.EyeshotException EshotException)
            {
                // Exceptions are logged and not rethrown, so callers get no sign of failure.
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function AddEntityToViewport(): ", EshotException);
            }

            catch (Exception ex)
            {

                applicationLogger.ErrorAsync("CBP - Error in function AddEntityToViewport(): ", ex);
            }
     

        }
    }

}
