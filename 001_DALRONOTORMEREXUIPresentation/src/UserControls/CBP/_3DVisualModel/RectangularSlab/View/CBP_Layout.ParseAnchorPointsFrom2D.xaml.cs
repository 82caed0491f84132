/*
 * Rebuilds the control's anchor points from a list taken from the 2D layout, then draws them. The
 * input is reordered so slotted anchors come first. Each point is copied with only its coordinates
 * and slot flags. The copies fill TempAnchorPointsList, CustomAnchorPointsList and the shared hole
 * data in Globals before GraphicalObjectRenderer renders them. Slotted anchors also set the rotate
 * base plane and OvalAnchorCount.
 */
using DevExpress.Xpf.Core;
using DALRONO.TORMEREX.DataAccess;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.MasonryLogic;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using devDept.Eyeshot;
using devDept.Eyeshot.Collections;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using devDept.Graphics;
using Point3D = devDept.Geometry.Point3D;
using Vector3D = devDept.Geometry.Vector3D;
namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View
{
    /// <summary>
    /// Interaction logic for CBP_Layout.xaml
    /// </summary>
    public partial class CBP_Layout : UserControl
    {
        /// <summary>
        /// Parse all 2D anchor points to create the 3D plate
        /// </summary>
        /// <param name="PointFrom2DList"></param>
        private void ParseAnchorPointsFrom2D(List<AnchorPoint> PointFrom2DList)
        {
            try
            {
                List<AnchorPoint> TempAnchorPointsFrom3DList = new List<AnchorPoint>();

                OvalAnchorCount = 0;
                // Clearing first keeps TempAnchorPointsList positions equal to the loop index,
                // which the flag assignments below rely on.
                TempAnchorPointsList.Clear();
                CustomAnchorPointsList.Clear();
                // Ordering by a bool descending puts slotted points first and keeps the original
                // order within each group, so [plain, slotY, plain] becomes [slotY, plain, plain].
                TempAnchorPointsFrom3DList = PointFrom2DList.OrderByDescending(t => t.m_bIsSlottAlongX || t.m_bIsSlottAlongY).ToList();
                for (int index = 0; index < TempAnchorPointsFrom3DList.Count; index++)
                {

                    if (TempAnchorPointsFrom3DList[index].m_bIsSlottAlongX || TempAnchorPointsFrom3DList[index].m_bIsSlottAlongY)
                    {
                        // A Y slot takes precedence when both flags are set, and the last slotted
                        // point in the loop decides the plane stored in Globals.
                        if (TempAnchorPointsFrom3DList[index].m_bIsSlottAlongY)
                        {
                            RotateBasePlane = Plane.YX;
                            Globals.Default.RotateBasePlane = RotateBasePlane;
                        }
                        else
                        {
                            RotateBasePlane = Plane.XY;
                            Globals.Default.RotateBasePlane = RotateBasePlane;
                        }
                        OvalAnchorCount++;
                    }

                    // Only X, Y and Z are copied through the constructor, so any other data on the
                    // source point is not carried into the new lists.
                    TempAnchorPointsList.Add(new AnchorPoint(TempAnchorPointsFrom3DList[index].X, TempAnchorPointsFrom3DList[index].Y, TempAnchorPointsFrom3DList[index].Z, false, false));
                    TempAnchorPointsList[index].m_bIsSlottAlongX = TempAnchorPointsFrom3DList[index].m_bIsSlottAlongX;
                    TempAnchorPointsList[index].m_bIsSlottAlongY = TempAnchorPointsFrom3DList[index].m_bIsSlottAlongY;
                }
                CustomAnchorPointsList.AddRange(TempAnchorPointsList);
                Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Clear();
                Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.AddRange(TempAnchorPointsList);
                GraphicalObjectRenderer(TempAnchorPointsList);
            }
            catch (devDept.EyeshotException ex)
            {
                // Errors are logged and not rethrown, so lists cleared above may be left partly
                // filled.
                applicationLogger.ErrorAsync($"Eyeshot : CBP - Error in function ParseAnchorPointsFrom2D() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync($"CBP - Error in function ParseAnchorPointsFrom2D(): ", ex);
            }
        }
    }
}
