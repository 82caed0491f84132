/*
 * Draws two dotted reference axis lines into the CMU wall 3D viewport for the ledger case, and
 * sends straight-arrow drawing to a ledger or a rectangular routine. DrawXYZAxisLinesForLedger
 * first clears earlier dotted lines from both the viewport and AxisForceMomentEntityList. It then
 * builds a line along the wall's X extent and a second line on a plane turned about Y, adding each
 * to both collections so the next call can find and remove them. Errors are logged, and
 * is3DRendered is cleared instead of the exception being rethrown.
 */
#region NameSpaces
using BusinessObjects;
using DevExpress.Xpf.Core.ConditionalFormatting;
using DevExpress.Xpf.Ribbon.Customization;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.MasonryLogic;
using DALRONO.TORMEREX.Shared.Enums;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.ViewModel;
using DALRONO.TORMEREX.UIPresentation.ViewModels;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Documents;
using System.Windows.Media;
using System.Security.Policy;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Shapes;
using Point = devDept.Geometry.Point3D;


#endregion
namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    /// <summary>
    /// Interaction logic for CMUWall_Layout.xaml
    /// </summary>
    public partial class CMUWall_Layout : System.Windows.Controls.UserControl
    {
        #region Variable declaration

        /// <summary>
        /// The BPThickness
        /// </summary>
        /// <summary>
        /// The BMYMaxDistance
        /// </summary>
        /// <summary>
        /// The BMYMinDistance
        /// </summary>

        /// <summary>
        /// The wallRef
        /// </summary>
        /// <summary>
        /// The applicationLogger
        /// </summary>
        /// <summary>
        /// Model view for 3D
        /// </summary>

        /// <summary>
        /// The AxisForceMomentEntityList
        /// </summary>

        /// <summary>
        /// The Line thickness
        /// </summary>
        /// <summary>
        /// The ScaleFactor
        /// </summary>

        /// <summary>
        /// The is3DRendered
        /// </summary>
        #endregion

        #region DrawXYZLines3D
        /// <summary>
        /// The DrawXYZAxisLinesForLedger
        /// </summary>
        public void DrawXYZAxisLinesForLedger()
        {
            try
            {
                // Old dotted lines are removed from both the viewport and the tracking list, so
                // repeated calls replace the axes instead of stacking duplicates.
                RemoveEntityFromViewport("DottedLine");

                AxisForceMomentEntityList.RemoveAll(x => x.LineTypeName.Equals("DottedLine"));

                // The X axis runs from the origin to two scale units past the wall's maximum X.
                // Only the X coordinate of BoxMax is read.
                double x1 = ((devDept.Geometry.Point2D)wallRef.BoxMax).X + (2 * ScaleFactor);

                // ztranslatex is passed as the second Translate argument, so both lines shift by
                // -0.5 × ScaleFactor on that axis and by zero on the other two.
                double xtranslatex = 0.0, ytranslatex = 0.0, ztranslatex = -(0.5 * ScaleFactor);
                double ytranslatey = 0.0;
                // Orientation 1 extends the second axis three scale units past the half-sum of the
                // BMY distances, and any other value extends it six. For example, with
                // BMYMaxDistance 10, BMYMinDistance 4 and ScaleFactor 1, the length is 10 for
                // orientation 1 and 13 otherwise.
                if (_valuesTo3D.SelectedLedgerOrientation.Value == 1)
                {
                    ytranslatey = (BMYMaxDistance / 2) + (BMYMinDistance / 2) + (3 * ScaleFactor);
                }
                else
                {
                    ytranslatey = (BMYMaxDistance / 2) + (BMYMinDistance / 2) + (6 * ScaleFactor);
                }

                // LineThickness is a shared field, so setting it here also changes the weight used
                // by any later drawing that reads it.
                LineThickness = 3;
                devDept.Geometry.Plane p = devDept.Geometry.Plane.XY;
                var XAxisLine = new devDept.Eyeshot.Entities.Line(p, new Point(0, 0, 0), new Point(x1, 0, 0))
                {
                    LineTypeMethod = devDept.Eyeshot.Entities.colorMethodType.byLayer,
                    LineWeight = LineThickness,
                    LineTypeName = "DottedLine",
                    Selectable = false
                };
                XAxisLine.Translate(xtranslatex, ztranslatex, ytranslatex);

                ViewportLayout_CMUWall.Entities.Add(XAxisLine, "Default", BlackColor);

                AxisForceMomentEntityList.Add(XAxisLine);

                // The plane is turned a quarter turn about the Y axis through the origin, so the
                // second line's local X direction no longer matches world X.
                p.Rotate(-(System.Math.PI / 2), devDept.Geometry.Vector3D.AxisY, new devDept.Geometry.Point3D(0, 0, 0));

                var YAxisLine = new devDept.Eyeshot.Entities.Line(p, new Point(0, 0, 0), new Point(ytranslatey, 0, 0))
                {
                    LineTypeMethod = devDept.Eyeshot.Entities.colorMethodType.byLayer,
                    LineWeight = LineThickness,
                    LineTypeName = "DottedLine",
                    Selectable = false,
                };
                YAxisLine.Translate(xtranslatex, ztranslatex, ytranslatex);

                ViewportLayout_CMUWall.Entities.Add(YAxisLine, "Default", BlackColor);

                AxisForceMomentEntityList.Add(YAxisLine);
            }
            catch (devDept.EyeshotException eEyeshot)
            {
                // Any entities added before the failure stay in the viewport and the list, and the
                // flag records that rendering did not finish.
                is3DRendered = false;
                applicationLogger.ErrorAsync("Eyeshot : Error in function DrawXYZAxisLinesForLedger() : ", eEyeshot, null);
            }
            catch (Exception e)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("CMUWall - Error in function DrawXYZAxisLinesForLedger(): ", e, null);
            }
        }

        #endregion DrawXYZLines3D

        /// <summary>
        /// Chooses the arrow routine from the selected fixture type and passes the axis and force
        /// value through unchanged.
        /// </summary>
        public void DrawStraightArrow(devDept.Geometry.Vector3D axis, double ForceValue)
        {
            // Fixture type 3 uses the ledger arrow, and every other value uses the rectangular
            // arrow.
            if (_valuesTo3D.SelectedFixtureType.Value == 3)
            {
                DrawStraightArrowForLedger(axis, ForceValue);
            }
            else
            {
                DrawStraightArrowForRectangular(axis, ForceValue);
            }
        }
    }
}
