/*
 * Works out how many anchors a slab layout has from its pattern name, and sets the control's
 * shared layout state along the way. A name containing a hyphen is read as a predefined shape
 * code. The exact custom constant instead counts slotted points in CustomAnchorPointsList, updates
 * the base planes and copies the rotation plane into Globals.Default. Errors are logged, not
 * rethrown, and whatever count was reached is returned.
 */
using devDept.Eyeshot;
using devDept.Graphics;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Enums;
using System;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
using Point = System.Windows.Point;
using devDept.Eyeshot.Control;
using DALRONO.TORMEREX.BusinessLogic;
using devDept.Geometry;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View
{
    /// <summary>
    /// Interaction logic for CBP_Layout.xaml
    /// </summary>
    public partial class CBP_Layout : UserControl
    {
        #region Function used

        /// <summary>
        /// GetAnchorCountFromPatternName Anchor Pattern Name.
        /// </summary>
        private int GetAnchorCountFromPatternName(string AnchorPatternName)
        {
            // Stays 0 for a null or empty name, an unlisted code, or a name that matches neither
            // branch; in that last case IsCustomAnchorLayout keeps its previous value.
            int AnchorPatternsNumber = 0;
            try
            {
                if (!string.IsNullOrEmpty(AnchorPatternName) && AnchorPatternName.Contains("-"))
                {
                    IsCustomAnchorLayout = false;
                    // Takes the segment between the first and second hyphens, trimmed, so "A- S6
                    // -B" gives "S6" and a count of 6. AnchorShapeType is stored even when the
                    // code is not one of those checked below.
                    AnchorShapeType = AnchorPatternName.Split('-')[1].Trim();
                    // S0 and R6 both yield zero anchors.
                    if (AnchorShapeType == "S0" || AnchorShapeType == "R6")
                    {
                        AnchorPatternsNumber = 0;
                    }
                    else if (AnchorShapeType == "S1")
                    {
                        AnchorPatternsNumber = 1;
                    }
                    else if (AnchorShapeType == "S2")
                    {
                        AnchorPatternsNumber = 2;
                    }
                    else if (AnchorShapeType == "S3")
                    {
                        AnchorPatternsNumber = 3;
                    }
                    else if (AnchorShapeType == "S4")
                    {
                        AnchorPatternsNumber = 4;
                    }
                    else if (AnchorShapeType == "S6")
                    {
                        AnchorPatternsNumber = 6;
                    }
                    else if (AnchorShapeType == "S8")
                    {
                        AnchorPatternsNumber = 8;
                    }
                }
                else if (!string.IsNullOrEmpty(AnchorPatternName) && AnchorPatternName == Constants.Const_Custom)
                {
                    // The custom flag is set even when the point list is null or empty, and the
                    // count then stays 0.
                    IsCustomAnchorLayout = true;
                    if (CustomAnchorPointsList != null && CustomAnchorPointsList.Count > 0)
                    {
                        AnchorPatternsNumber = 0;
                        // Null points, and points with neither slot flag set, are not counted. A
                        // point flagged along both axes takes the X branch. Each counted point
                        // overwrites the planes, so the last slotted point decides them: X, Y, X
                        // gives a count of 3 with BasePlane YX.
                        foreach (AnchorPoint anchorPoint in CustomAnchorPointsList)
                        {
                            if (anchorPoint != null && anchorPoint.m_bIsSlottAlongX)
                            {
                                BasePlane = devDept.Geometry.Plane.YX;
                                RotateBasePlane = devDept.Geometry.Plane.XY;
                                AnchorPatternsNumber += 1;
                                // Keeps the global rotation plane in step with the field after
                                // each counted point.
                                Globals.Default.RotateBasePlane = RotateBasePlane;
                                continue;
                            }
                            else if (anchorPoint != null && anchorPoint.m_bIsSlottAlongY)
                            {
                                BasePlane = devDept.Geometry.Plane.XY;
                                RotateBasePlane = devDept.Geometry.Plane.YX;
                                AnchorPatternsNumber += 1;
                                Globals.Default.RotateBasePlane = RotateBasePlane;
                                continue;
                            }
                        }
                    }
                }
            }
            catch (devDept.EyeshotException ex)
            {
                // Logging is asynchronous and not awaited. Flags and planes set before the failure
                // stay set, and the partial count is still returned.
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function GetAnchorCountFromPatternName() : ", (Exception)ex, null);
            }
            catch (System.Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function GetAnchorCountFromPatternName(): ", ex, null);
            }
            return AnchorPatternsNumber;
        }
        #endregion
    }
}
