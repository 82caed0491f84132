/*
 * Prepares base-plate and anchor geometry for the CMU wall 3D view, and runs the temperature
 * checks. Anchor points from the 2D input are copied with their slot flags and stored in the local
 * lists, the global plate data and the business object, then passed to the renderer. Base-plate
 * outlines are either built as a closed rectangle from the fixture size or taken from the custom
 * point list, and the min/max bounds are then refreshed. The recalibration methods move points in
 * place by the rounded base-plate centroid, on the two axes chosen by the fixture location. Errors
 * in the geometry methods are logged rather than thrown, while the temperature validators forward
 * each check's result to the shared warning and error channel.
 */
#region Namespaces
using BusinessObjects;
using BusinessObjects.Messages.ErrorMessage;
using devDept.Eyeshot;
using devDept.Geometry;
using DALRONO.TORMEREX.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.Validations;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.ViewModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using UnitsNet;
using static DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall;
using Point = System.Windows.Point;
using Rect = System.Windows.Rect;
#endregion

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    public partial class CMUWall_Layout : UserControl
    {
        #region Methods

        /// <summary>
        /// To create List of Point3D with the base plate thickness as Z coordinate.
        /// </summary>
        /// <param name="lstInAncPts"></param>
        /// <returns></returns>
        public List<Point3D> GetPoint3DList(List<Point3D> lstInAncPts)
        {
            // Holds only the non-null input points. If an exception occurs, whatever was collected
            // so far is returned, so a null input list yields an empty list.
            List<Point3D> tempPoint3DList = new List<Point3D>();

            try
            {
                for (int i = 0; i < lstInAncPts.Count; i++)
                {
                    // Null entries are skipped, so the result can be shorter than the input and
                    // its indexes need not match the input's.
                    if (lstInAncPts[i] != null)
                    {
                        tempPoint3DList.Add(lstInAncPts[i]);
                        // Sets Z on the point just added, placing it on the underside of the
                        // plate. For example, a BPThickness of 0.5 gives Z = -0.5 for every kept
                        // point.
                        tempPoint3DList[tempPoint3DList.Count - 1].Z = -BPThickness;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure here marks the 3D view as not rendered, in addition to logging the
                // error.
                is3DRendered = false;
                applicationLogger.ErrorAsync($"CMUWall - Error in function GetPoint3DList(): ", ex);
            }

            return tempPoint3DList;
        }

        /// <summary>
        /// To shift anchor points by the base plate centroid.
        /// </summary>
        /// <param name="AnchorPoints"></param>
        /// <param name="BasePlateCentroid"></param>
        /// <param name="AnchorState"></param>
        /// <returns></returns>
        private List<AnchorPoint> ReCalibrateAnchorPoints(List<AnchorPoint> AnchorPoints, Point3D BasePlateCentroid, int AnchorState)
        {
            // The returned list holds the same AnchorPoint objects as the input. Because the loop
            // below changes them in place, the caller's points are shifted too, and a second call
            // on the same points shifts them again.
            List<AnchorPoint> ReCalibratedAnchorPoints = new List<AnchorPoint>();

            try
            {
                double tempX = 0;
                double tempZ = 0;
                // Fixture location picks the axis pair: 1 uses X and Z, 2 uses X and Y, and 3 uses
                // Y and Z. When the centroid is already zero on both axes of the chosen pair, the
                // points are passed through untouched.
                if (_valuesTo3D.SelectedFixtureLocation.Value == 2 && BasePlateCentroid.X == 0 && BasePlateCentroid.Y == 0)
                {
                    ReCalibratedAnchorPoints.AddRange(AnchorPoints);
                }
                else if (_valuesTo3D.SelectedFixtureLocation.Value == 3 && BasePlateCentroid.Y == 0 && BasePlateCentroid.Z == 0)
                {
                    ReCalibratedAnchorPoints.AddRange(AnchorPoints);
                }
                else if (_valuesTo3D.SelectedFixtureLocation.Value == 1 && BasePlateCentroid.X == 0 && BasePlateCentroid.Z == 0)
                {
                    ReCalibratedAnchorPoints.AddRange(AnchorPoints);
                }
                else
                {
                    // AnchorState 2 stores the negated centroid, so the subtraction below adds the
                    // centroid back. State 1 stores the centroid itself, so the points move toward
                    // the plate origin. Any other state leaves both offsets at 0 and the points
                    // keep their coordinates.
                    if (AnchorState == 2)
                    {
                        switch (_valuesTo3D.SelectedFixtureLocation.Value)
                        {
                            case 1:
                                // Math.Round with three digits uses the default to-even midpoint
                                // rule. An example is a centroid X of 1.23456, which becomes
                                // 1.235.
                                tempX = -System.Math.Round(BasePlateCentroid.X, 3);
                                tempZ = -System.Math.Round(BasePlateCentroid.Z, 3);
                                break;
                            case 2:
                                tempX = -System.Math.Round(BasePlateCentroid.X, 3);
                                tempZ = -System.Math.Round(BasePlateCentroid.Y, 3);
                                break;
                            case 3:
                                tempX = -System.Math.Round(BasePlateCentroid.Y, 3);
                                tempZ = -System.Math.Round(BasePlateCentroid.Z, 3);
                                break;
                        }
                    }
                    else if (AnchorState == 1)
                    {
                        switch (_valuesTo3D.SelectedFixtureLocation.Value)
                        {
                            case 1:
                                tempX = System.Math.Round(BasePlateCentroid.X, 3);
                                tempZ = System.Math.Round(BasePlateCentroid.Z, 3);
                                break;
                            case 2:
                                tempX = System.Math.Round(BasePlateCentroid.X, 3);
                                tempZ = System.Math.Round(BasePlateCentroid.Y, 3);
                                break;
                            case 3:
                                tempX = System.Math.Round(BasePlateCentroid.Y, 3);
                                tempZ = System.Math.Round(BasePlateCentroid.Z, 3);
                                break;
                        }
                    }

                    // Worked example for location 2, state 1, with centroid (1.23456, -2, 0):
                    // tempX = 1.235 and tempZ = -2, so a point (3, 1, 0) becomes (1.765, 3, 0).
                    // With state 2, the same point becomes (4.235, -1, 0).
                    foreach (AnchorPoint pt in AnchorPoints)
                    {
                        switch (_valuesTo3D.SelectedFixtureLocation.Value)
                        {
                            case 1:
                                // Whatever the signs of the offset and of the coordinate, each
                                // branch reduces the coordinate by the same offset.
                                if (tempX >= 0)
                                {
                                    if (pt.X >= 0)
                                        pt.X -= tempX;
                                    else
                                        pt.X -= tempX;
                                }
                                else
                                {
                                    if (pt.X >= 0)
                                        pt.X -= tempX;
                                    else
                                        pt.X -= tempX;
                                }
                                if (tempZ >= 0)
                                {
                                    if (pt.Z >= 0)
                                        pt.Z -= tempZ;
                                    else
                                        pt.Z -= tempZ;
                                }
                                else
                                {
                                    if (pt.Z >= 0)
                                        pt.Z -= tempZ;
                                    else
                                        pt.Z -= tempZ;
                                }
                                break;
                            // For location 2, the second offset (tempZ) is applied to Y, because
                            // this layout's second axis is Y.
                            case 2:
                                if (tempX >= 0)
                                {
                                    if (pt.X >= 0)
                                        pt.X -= tempX;
                                    else
                                        pt.X -= tempX;
                                }
                                else
                                {
                                    if (pt.X >= 0)
                                        pt.X -= tempX;
                                    else
                                        pt.X -= tempX;
                                }
                                if (tempZ >= 0)
                                {
                                    if (pt.Y >= 0)
                                        pt.Y -= tempZ;
                                    else
                                        pt.Y -= tempZ;
                                }
                                else
                                {
                                    if (pt.Y >= 0)
                                        pt.Y -= tempZ;
                                    else
                                        pt.Y -= tempZ;
                                }
                                break;
                            // For location 3, the first offset (tempX) is applied to Y and the
                            // second offset (tempZ) to Z.
                            case 3:
                                if (tempX >= 0)
                                {
                                    if (pt.Y >= 0)
                                        pt.Y -= tempX;
                                    else
                                        pt.Y -= tempX;
                                }
                                else
                                {
                                    if (pt.Y >= 0)
                                        pt.Y -= tempX;
                                    else
                                        pt.Y -= tempX;
                                }
                                if (tempZ >= 0)
                                {
                                    if (pt.Z >= 0)
                                        pt.Z -= tempZ;
                                    else
                                        pt.Z -= tempZ;
                                }
                                else
                                {
                                    if (pt.Z >= 0)
                                        pt.Z -= tempZ;
                                    else
                                        pt.Z -= tempZ;
                                }
                                break;
                        }
                        // A fixture location other than 1 to 3 matches no case, so the point is
                        // added with its coordinates unchanged.
                        ReCalibratedAnchorPoints.Add(pt);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only logs the error and does not clear is3DRendered. The caller gets the points
                // recalibrated before the failure.
                applicationLogger.ErrorAsync($"CMUWall - Error in function ReCalibrateAnchorPoints(): ", ex);
            }

            return ReCalibratedAnchorPoints;
        }

        /// <summary>
        /// Moves base-plate points so that the rounded centroid X and Y become the origin. Only X
        /// and Y are shifted, and Z is never read or changed. The points are modified in place and
        /// are the same objects as in the input list.
        /// </summary>
        private IEnumerable<Point3D> ReCalibrateBPPoints(List<Point3D> PlatePoints, Point3D BasePlateCentroid)
        {
            List<Point3D> TempBPPointList = new List<Point3D>();

            try
            {
                // The shortcut ignores the centroid's Z, so a centroid of (0, 0, 5) still returns
                // the points unchanged.
                if (BasePlateCentroid.X == 0 && BasePlateCentroid.Y == 0)
                {
                    TempBPPointList.AddRange(PlatePoints);
                }
                else
                {
                    // An example is a centroid of (2.0004, -1.5, 0), which gives offsets 2.0 and
                    // -1.5, so a point (3, 0, 0) becomes (1, 1.5, 0).
                    double tempX = System.Math.Round(BasePlateCentroid.X, 3);
                    double tempY = System.Math.Round(BasePlateCentroid.Y, 3);

                    foreach (Point3D pt in PlatePoints)
                    {
                        // As in the anchor version, every branch subtracts the same offset,
                        // whatever the signs involved.
                        if (tempX >= 0)
                        {
                            if (pt.X >= 0)
                                pt.X -= tempX;
                            else
                                pt.X -= tempX;
                        }
                        else
                        {
                            if (pt.X >= 0)
                                pt.X -= tempX;
                            else
                                pt.X -= tempX;
                        }
                        if (tempY >= 0)
                        {
                            if (pt.Y >= 0)
                                pt.Y -= tempY;
                            else
                                pt.Y -= tempY;
                        }
                        else
                        {
                            if (pt.Y >= 0)
                                pt.Y -= tempY;
                            else
                                pt.Y -= tempY;
                        }
                        TempBPPointList.Add(pt);
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs only. The points shifted before the failure stay shifted and are returned.
                applicationLogger.ErrorAsync($"CMUWall - Error in function ReCalibrateBPPoints(): ", ex);
            }

            return TempBPPointList;
        }

        /// <summary>
        /// To call function to generate Base Plate point based on selected AISC shape.
        /// </summary>
        /// <param name="BasePlateSide"></param>
        /// <param name="BasePlateVertexCount"></param>
        private void CalculateBPPoints(double BasePlateSide, int BasePlateVertexCount, bool IsDimensionChanged)
        {
            try
            {
                // For a non-custom plate, the outline is rebuilt from scratch, and only a
                // four-vertex plate gets points. Any other vertex count leaves BPPointsList empty.
                if (!IsCustomBP)
                {
                    BPPointsList.Clear();
                    if (BasePlateVertexCount == 4)
                    {
                        // The rectangle is built from the fixture width and height, centred at the
                        // origin.
                        GenerateRectangularBPPoints(_valuesTo3D.FixtureWidth, _valuesTo3D.FixtureHeight, new Point3D(0, 0, 0));
                        if (BPPointsList.Count > 0)
                        {
                            // Repeats the first vertex at the end to close the outline, so a
                            // rectangle ends with five points. The check keeps an empty result
                            // from throwing here.
                            BPPointsList.Add(BPPointsList[0]);
                        }
                    }
                }
                else
                {
                    // A custom plate that is not a custom standard plate keeps BPPointsList as it
                    // already is.
                    if (IsCustomStandardBP)
                    {
                        BPPointsList.Clear();
                        // Copies the custom outline into BPPointsList. If CustomBPPoints is empty,
                        // BPPointsList stays empty.
                        if (CustomBPPoints.Count > 0)
                        {
                            BPPointsList.Clear();
                            BPPointsList.AddRange(CustomBPPoints);
                        }

                        if (BPPointsList != null && BPPointsList.Count > 0)
                        {
                            // Refills CustomBPPoints from BPPointsList, so both lists end up
                            // holding the same points in the same order.
                            CustomBPPoints.Clear();
                            CustomBPPoints.AddRange(BPPointsList);
                        }
                    }
                }
                // Runs after every branch, so the min/max bounds always reflect the BPPointsList
                // just prepared, including when it is empty.
                FindBPMinMaxPoints();
            }
            catch (devDept.EyeshotException exp)
            {
                // Eyeshot failures are logged without clearing is3DRendered. All other exceptions,
                // below, also mark the view as not rendered.
                applicationLogger.ErrorAsync("Eyeshot : CMUWall - Error in function CalculateBPPoints() : ", exp);
            }
            catch (Exception ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("CMUWall - Error in function CalculateBPPoints(): ", ex);
            }
        }

        /// <summary>
        /// To validate ShortTerm Temperature.
        /// </summary>
        /// <param name="shortterm"></param>
        /// <param name="longterm"></param>
        private void ShorttermValidation(double shortterm, double longterm)
        {
            // Each check blocks on Task.Result until it completes, and its Key, Errorparamters and
            // Value are repackaged and sent at once. The three messages therefore go out in this
            // order. The value is passed as a string formatted with the current culture.
            Task<RandomErrorMessage> validateMasonryTemperatureResult = MasonryValidations.ValidateMasonryTemperature(shortterm.ToString(), "ShortTermTemperatureErrorMessage");
            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validateMasonryTemperatureResult.Result.Key, validateMasonryTemperatureResult.Result.Errorparamters, validateMasonryTemperatureResult.Result.Value));

            // The service-range check pairs the short-term value with the long-term value stored
            // in the selected temperature range on the business object.
            Task<RandomErrorMessage> validateMasonryTempServiceRangeResult = CommonValidations.ValidateMasonryTempServiceRange(shortterm, MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedTemperatureRange.LongTermValue);
            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validateMasonryTempServiceRangeResult.Result.Key, validateMasonryTempServiceRangeResult.Result.Errorparamters, validateMasonryTempServiceRangeResult.Result.Value));

            // When no anchor is selected, the null-conditional comparison is false, so the check
            // falls through to the generic limit with null properties.
            if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor?.AnchorGroupId == 2 && MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedInsertSize != null)
            {
                // Precondition: the adhesive property collection must hold at least one entry.
                // Nothing in this method catches exceptions, so a failure here reaches the caller.
                var _InsertSizeAdditionalPropertiesForAdhesiveAnchors = MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0];

                Task<RandomErrorMessage> validateShortTermResult = CommonValidations.ValidateShortTerm(shortterm.ToString(), _InsertSizeAdditionalPropertiesForAdhesiveAnchors, "ShortTermLimitErrorMessage");
                Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validateShortTermResult.Result.Key, validateShortTermResult.Result.Errorparamters, validateShortTermResult.Result.Value));
            }
            else
            {
                Task<RandomErrorMessage> validateShortTermResult = CommonValidations.ValidateShortTerm(shortterm.ToString(), null, "ShortTermLimitErrorMessage");
                Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validateShortTermResult.Result.Key, validateShortTermResult.Result.Errorparamters, validateShortTermResult.Result.Value));
            }
        }

        /// <summary>
        /// To validate Long-Term Temperature.
        /// </summary>
        /// <param name="shortterm"></param>
        /// <param name="longterm"></param>
        private void LongtermValidation(double shortterm, double longterm)
        {
            // Follows the same three-step order as the short-term check, but the range check here
            // takes both parameters directly.
            Task<RandomErrorMessage> validateMasonryTemperatureResult = MasonryValidations.ValidateMasonryTemperature(longterm.ToString(), "LongTermTemperatureErrorMessage");
            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validateMasonryTemperatureResult.Result.Key, validateMasonryTemperatureResult.Result.Errorparamters, validateMasonryTemperatureResult.Result.Value));

            Task<RandomErrorMessage> validateMasonryTempServiceRangeResult = CommonValidations.ValidateMasonryTempServiceRange(shortterm, longterm);
            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validateMasonryTempServiceRangeResult.Result.Key, validateMasonryTempServiceRangeResult.Result.Errorparamters, validateMasonryTempServiceRangeResult.Result.Value));

            if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor?.AnchorGroupId == 2 && MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedInsertSize != null)
            {
                // As in the short-term path, the first adhesive property entry must exist for
                // AnchorGroupId 2.
                var _InsertSizeAdditionalPropertiesForAdhesiveAnchors = MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedInsertSize?.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0];
                Task<RandomErrorMessage> validateLongTermResult = CommonValidations.ValidateLongTerm(longterm.ToString(), _InsertSizeAdditionalPropertiesForAdhesiveAnchors, "LongTermLimitErrorMessage");
                Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validateLongTermResult.Result.Key, validateLongTermResult.Result.Errorparamters, validateLongTermResult.Result.Value));
            }
            else
            {
                Task<RandomErrorMessage> validateLongTermResult = CommonValidations.ValidateLongTerm(longterm.ToString(), null, "LongTermLimitErrorMessage");
                Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validateLongTermResult.Result.Key, validateLongTermResult.Result.Errorparamters, validateLongTermResult.Result.Value));
            }
        }

        /// <summary>
        /// To parse input points from 2D UI.
        /// </summary>
        /// <param name="PointFrom2DList"></param>
        private void ParseAnchorPointsFrom2D(List<AnchorPoint> PointFrom2DList)
        {
            try
            {
                // The counters and both lists are reset before the sort. If the sort throws, for
                // example on a null input, the lists stay empty and the exception is only logged.
                List<AnchorPoint> SortedSlottedArray = new List<AnchorPoint>();
                OvalAnchorCount = 0;
                TempAnchorPointsList.Clear();
                CustomAnchorPointsList.Clear();
                // A descending sort on a bool puts slotted points first. LINQ ordering is stable,
                // so points keep their original relative order within each group.
                SortedSlottedArray = PointFrom2DList.OrderByDescending(t => t.m_bIsSlottAlongX || t.m_bIsSlottAlongY).ToList();

                for (int i = 0; i < SortedSlottedArray.Count; i++)
                {
                    if (SortedSlottedArray[i].m_bIsSlottAlongX || SortedSlottedArray[i].m_bIsSlottAlongY)
                    {
                        // The last slotted point in the sorted order decides the plane: YX if it
                        // is slotted along Y, otherwise XY. With no slotted points, the previous
                        // plane is kept.
                        if (SortedSlottedArray[i].m_bIsSlottAlongY)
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
                    // Each point is copied into a new AnchorPoint and its slot flags are restored
                    // just after. Index i is valid because the list was cleared and gains exactly
                    // one entry per iteration.
                    TempAnchorPointsList.Add(new AnchorPoint(SortedSlottedArray[i].X, SortedSlottedArray[i].Y, SortedSlottedArray[i].Z, false, false));
                    TempAnchorPointsList[i].m_bIsSlottAlongX = SortedSlottedArray[i].m_bIsSlottAlongX;
                    TempAnchorPointsList[i].m_bIsSlottAlongY = SortedSlottedArray[i].m_bIsSlottAlongY;
                }

                // The local list, the global plate data and the business object all hold the same
                // new AnchorPoint instances. A later in-place change to one of them is seen in all
                // three.
                CustomAnchorPointsList.AddRange(TempAnchorPointsList);
                Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Clear();
                Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.AddRange(TempAnchorPointsList);

                MasonryCMUWall.Instance._CMUWallBusinessObject.PlateAndAnchorData.holeData.listAnchorPoints.Clear();
                MasonryCMUWall.Instance._CMUWallBusinessObject.PlateAndAnchorData.holeData.listAnchorPoints.AddRange(TempAnchorPointsList);

                // Rendering happens only after every store is updated, so the view draws the same
                // point set that was saved.
                GraphicalObjectRenderer(TempAnchorPointsList);
            }
            catch (devDept.EyeshotException exp)
            {
                // Eyeshot errors, usually from rendering, are logged separately. Any stores
                // already updated keep their new points.
                applicationLogger.ErrorAsync("Eyeshot : CMUWall - Error in function ParseAnchorPointsFrom2D() : ", exp);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync($"CMUWall - Error in function ParseAnchorPointsFrom2D(): ", ex);
            }
        }

        #endregion
    }
}
