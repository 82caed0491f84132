/*
 * Moves base plate and anchor layout data between this 3D view model, the shared
 * Globals.Default.PlateAndAnchorData and the BaseMounted business object with its copy.
 * AssignValuesToGlobalVariables pushes the current plate outline, plate radius and anchor points
 * outward. Process2DLayoutData pulls edited 2D layout data back in: it re-centres the plate
 * through ReCalibrateBPPoints, rebuilds the anchor lists through ParseAnchorPointsFrom2D, records
 * the matching standard pattern name and then rebuilds the geometry. ConvertToAnchorPoint turns
 * Point3D lists into AnchorPoint lists with both slot flags cleared. Each method catches and logs
 * its own exceptions, so a failure leaves in place whatever writes had already happened.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;
using DALRONO.TORMEREX.BusinessLogic.Models;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.LayoutControl;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Graphics;
using devDept.Geometry;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.ViewModel
{
    using BaseMounted = global::DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted;

    public partial class BME3DGraphics
    {
        #region public functions
        /// <summary>
        /// function to map data from the 3D(i.e. .DRW) file opened, to global variables
        /// </summary>
        public void AssignValuesToGlobalVariables()
        {
            // Every branch below is guarded by null checks on the shared data. Any exception is
            // logged and swallowed, so callers get no signal, and writes made before the failure
            // stay in place.
            try
            {
                if (Globals.Default.PlateAndAnchorData != null)
                {
                    //Mapping base plate
                    if (Globals.Default.PlateAndAnchorData.plateData != null && Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes != null)
                    {
                        // For a standard (non-custom) plate, the global outline is replaced by
                        // BasePlatePoints. The business object radius is half of CircularBPSize
                        // for a circular plate, else 0 to mark a polygon; for example, a
                        // CircularBPSize of 300 gives a Radius of 150.
                        if (!IsCustomBP)
                        {
                            Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes.Clear();
                            Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes.AddRange(BasePlatePoints);
                            if (IsCircularBP)
                                BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData.Radius = CircularBPSize / 2;
                            else
                                BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData.Radius = 0;
                        }
                        else
                        {
                            // For a custom plate, the outline is copied only once the plate mesh
                            // has vertices; otherwise the globals and the radius keep their
                            // previous values.
                            if (MeshBasePlate.Vertices != null)
                            {
                                Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes.Clear();
                                Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes.AddRange(BasePlatePoints);
                                // The radius comes from CustomCircularBPSize for a circular custom
                                // plate. A size of 0 or less stores 0, the same value used for
                                // non-circular plates.
                                if ((IsCircularCustomStandardBP || IsCircularBP))
                                {
                                    if (CustomCircularBPSize > 0f)
                                        BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData.Radius = CustomCircularBPSize / 2;                                    
                                    else
                                        BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData.Radius = 0;
                                }
                                else
                                    BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData.Radius = 0;
                            }
                        }
                    }
                    //Mapping anchor points
                    if (Globals.Default.PlateAndAnchorData.holeData != null && Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints != null)
                    {
                        // This is the standard anchor pattern path, taken only when the pattern
                        // list has points; an empty or null list falls through to the custom list
                        // check below.
                        if (!IsCustomAnchorLayout && AnchorPatternPointList != null && AnchorPatternPointList.Count > 0)
                        {
                            Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Clear();
                            // Each ConvertToAnchorPoint call builds fresh AnchorPoint objects, so
                            // the global lists, the business object and its copy each hold their
                            // own instances here.
                            Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.AddRange(ConvertToAnchorPoint(AnchorPatternPointList));
                            Globals.Default.PlateAndAnchorData.holeData.listCustomAnchorPoints.Clear();
                            Globals.Default.PlateAndAnchorData.holeData.listCustomAnchorPoints.AddRange(ConvertToAnchorPoint(AnchorPatternPointList));
                            // The custom eccentricities and centroid mirror the current ones, and
                            // ptCustomAnchorCG is assigned the same point object as ptAnchorCG.
                            Globals.Default.PlateAndAnchorData.holeData.dCustomEccentricInX = Globals.Default.PlateAndAnchorData.holeData.dEccentricInX;
                            Globals.Default.PlateAndAnchorData.holeData.dCustomEccentricInY = Globals.Default.PlateAndAnchorData.holeData.dEccentricInY;
                            Globals.Default.PlateAndAnchorData.holeData.ptCustomAnchorCG = Globals.Default.PlateAndAnchorData.holeData.ptAnchorCG;
                            // Save object to maintain Default anchor data, changed to Custom for executing axial, force, moment calculation
                            if (BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData != null && BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData.holeData != null && BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData.holeData.listAnchorPoints != null)
                            {
                                BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData.holeData.listAnchorPoints.Clear();
                                BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData.holeData.listAnchorPoints.AddRange(ConvertToAnchorPoint(AnchorPatternPointList));
                            }
                            if (BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData != null)
                            {
                                // The flag is written even when holeData or its list is null,
                                // since this check only needs PlateAndAnchorData.
                                BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData.CustomStandardAnchorLayout = IsCustomStandardAnchorLayout;
                            }
                            // Save object to maintain Default anchor data, used to check if custom/standard on rerunning
                            if (BaseMounted.Instance._baseMountedBusinessObjectCopy.PlateAndAnchorData != null && BaseMounted.Instance._baseMountedBusinessObjectCopy.PlateAndAnchorData.holeData != null && BaseMounted.Instance._baseMountedBusinessObjectCopy.PlateAndAnchorData.holeData.listAnchorPoints != null)
                            {
                                // The copy is kept in step with the working business object,
                                // holding the same pattern points and layout flag.
                                BaseMounted.Instance._baseMountedBusinessObjectCopy.PlateAndAnchorData.holeData.listAnchorPoints.Clear();
                                BaseMounted.Instance._baseMountedBusinessObjectCopy.PlateAndAnchorData.holeData.listAnchorPoints.AddRange(ConvertToAnchorPoint(AnchorPatternPointList));
                            }
                            if (BaseMounted.Instance._baseMountedBusinessObjectCopy.PlateAndAnchorData != null)
                            {
                                BaseMounted.Instance._baseMountedBusinessObjectCopy.PlateAndAnchorData.CustomStandardAnchorLayout = IsCustomStandardAnchorLayout;
                            }
                        }
                        else if (CustomAnchorPatternPointList != null && CustomAnchorPatternPointList.Count > 0)
                        {
                            // On the custom anchor path, the same AnchorPoint instances from
                            // CustomAnchorPatternPointList are added to every list, so a change to
                            // one point's fields shows through the globals, the business object
                            // and its copy alike.
                            if (Globals.Default.PlateAndAnchorData != null && Globals.Default.PlateAndAnchorData.holeData != null && Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints != null)
                                Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Clear();
                            Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.AddRange(CustomAnchorPatternPointList);
                            Globals.Default.PlateAndAnchorData.holeData.listCustomAnchorPoints.Clear();
                            Globals.Default.PlateAndAnchorData.holeData.listCustomAnchorPoints.AddRange(CustomAnchorPatternPointList);
                            Globals.Default.PlateAndAnchorData.holeData.dCustomEccentricInX = Globals.Default.PlateAndAnchorData.holeData.dEccentricInX;
                            Globals.Default.PlateAndAnchorData.holeData.dCustomEccentricInY = Globals.Default.PlateAndAnchorData.holeData.dEccentricInY;
                            Globals.Default.PlateAndAnchorData.holeData.ptCustomAnchorCG = Globals.Default.PlateAndAnchorData.holeData.ptAnchorCG;
                            // Save object to maintain Default anchor data, changed to Custom for executing axial, force, moment calculation
                            if (BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData != null && BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData.holeData != null && BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData.holeData.listAnchorPoints != null)
                            {
                                BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData.holeData.listAnchorPoints.Clear();
                                BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData.holeData.listAnchorPoints.AddRange(CustomAnchorPatternPointList);
                            }
                            if (BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData != null)
                            {
                                BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData.CustomStandardAnchorLayout = IsCustomStandardAnchorLayout;
                            }
                            // Save object to maintain Default anchor data, used to check if custom/standard on rerunning
                            if (BaseMounted.Instance._baseMountedBusinessObjectCopy.PlateAndAnchorData != null && BaseMounted.Instance._baseMountedBusinessObjectCopy.PlateAndAnchorData.holeData != null && BaseMounted.Instance._baseMountedBusinessObjectCopy.PlateAndAnchorData.holeData.listAnchorPoints != null)
                            {
                                BaseMounted.Instance._baseMountedBusinessObjectCopy.PlateAndAnchorData.holeData.listAnchorPoints.Clear();
                                BaseMounted.Instance._baseMountedBusinessObjectCopy.PlateAndAnchorData.holeData.listAnchorPoints.AddRange(CustomAnchorPatternPointList);
                            }
                            if (BaseMounted.Instance._baseMountedBusinessObjectCopy.PlateAndAnchorData != null)
                            {
                                BaseMounted.Instance._baseMountedBusinessObjectCopy.PlateAndAnchorData.CustomStandardAnchorLayout = IsCustomStandardAnchorLayout;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logging is asynchronous, and the method returns normally after it.
                applicationLogger.ErrorAsync("BME- Error in function AssignValuesToGlobalVariables(): ", ex);
            }
        }

        /// <summary>
        /// function to convert Point3d objects to AnchorPoint objects
        /// </summary>
        /// <param name="anchorPatternPointList"></param>
        /// <returns></returns>
        private List<AnchorPoint> ConvertToAnchorPoint(List<Point3D> anchorPatternPointList)
        {
            List<AnchorPoint> ListAnchorPoints = new List<AnchorPoint>();
            try
            {
                // A null argument makes the foreach throw; the exception is logged and the empty
                // list is returned.
                foreach (Point3D AnchorPointFromList in anchorPatternPointList)
                {
                    // Only the coordinates carry over, and both slot flags are false for every
                    // result.
                    ListAnchorPoints.Add(new AnchorPoint(AnchorPointFromList.X, AnchorPointFromList.Y, AnchorPointFromList.Z, false, false));
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in ConvertToAnchorPoint", ex);
            }
            return ListAnchorPoints;
        }

        /// <summary>
        /// function to process level 3 2D layout data(either base plate or anchor pattern) and re execute BME geometry
        /// </summary>
        public void Process2DLayoutData(eActive2DModule EActive2DModule)
        {
            try
            {
                // Any selected dimension is deselected before the layout is rebuilt.
                if (SelectedDim != null && SelectedDim.Selected)
                    SelectedDim.Selected = false;

                if (EActive2DModule == eActive2DModule.BasePlateModule)
                {
                    // A plate from the 2D editor is always treated as custom, and the custom
                    // standard flag is cleared.
                    IsCustomBP = true;
                    IsCustomStandardBP = false;
                    // ptBasePlateCG is the plate centroid from the 2D layout. The anchor centroid
                    // is shifted by it in place, so anchors keep their position relative to the
                    // re-centred plate; for example, a plate CG of (50, 20) and an anchor CG of
                    // (60, 25) leave the anchor CG at (10, 5).
                    Point3D BasePlateCentroid = Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG;
                    Globals.Default.PlateAndAnchorData.holeData.ptAnchorCG.X -= BasePlateCentroid.X;
                    Globals.Default.PlateAndAnchorData.holeData.ptAnchorCG.Y -= BasePlateCentroid.Y;
                    CustomBPPoints.Clear();
                    // ToList copies the list, but the Point3D objects inside are shared, so the
                    // recalibration also moves the points held in the global plate coordinates.
                    CustomBPPoints.AddRange(ReCalibrateBPPoints(Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes.ToList(), BasePlateCentroid));
                    // Two points plus a non-zero radius is read as a circular plate, and both
                    // stored sizes become the diameter; for example, a radius of 150 gives 300.
                    if (CustomBPPoints.Count == 2 && Globals.Default.PlateAndAnchorData.Radius != 0)
                    {
                        IsCircularBP = true;
                        CustomCircularBPSize = Globals.Default.PlateAndAnchorData.Radius * 2;
                        CircularBPSize = Globals.Default.PlateAndAnchorData.Radius * 2;
                    }
                    else
                    {
                        // A non-circular result also clears the circular custom standard flag. A
                        // polygon outline is then closed by repeating its first point at the end,
                        // so four corners become five points.
                        IsCircularBP = false;
                        IsCircularCustomStandardBP = false;
                        if (CustomBPPoints.Count > 0)
                            CustomBPPoints.Add(CustomBPPoints.FirstOrDefault());
                    }
                    // Both branches request the axis, force and moment run; an empty outline is
                    // reported as no plate shape instead of a custom plate.
                    if (CustomBPPoints.Count > 0)
                    {
                        ExecAxisForceMoment = true;
                        Trigger3DGeometricLayoutHasChanged(Constants.Const_CustomPlate, true);
                    }
                    else
                    {
                        ExecAxisForceMoment = true;
                        Trigger3DGeometricLayoutHasChanged(Constants.Const_noneplateShape, true);
                    }
                }
                else if (EActive2DModule == eActive2DModule.AnchorLayoutModule)
                {
                    // In the anchor layout module, the edited pattern is always marked custom.
                    IsCustomStandardAnchorLayout = false;
                    IsCustomAnchorLayout = true;
                    SelectedAnchorPatternType = Constants.Const_Custom;
                    if (Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints != null)
                        ParseAnchorPointsFrom2D(Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.ToList());
                    // With a null list the count defaults to 8, so the layout-change branch still
                    // runs even though ParseAnchorPointsFrom2D was skipped.
                    int AnchorCountFrom2D = (Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints != null) ? Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Count : 8;
                    if (AnchorCountFrom2D > 0)
                    {
                        ExecAxisForceMoment = true;
                        // The pattern name is read before the layout change is triggered, and it
                        // is compared in lower case after trimming.
                        string OriginalPatternType = BaseMounted.Instance._baseMountedBusinessObject.SelectedPatternType.Name.ToLower().Trim();
                        Trigger3DGeometricLayoutHasChanged(Constants.Const_CustomAnchor, false);
                        // The standard name is recorded as the original pattern only when the 2D
                        // anchor count still matches the count in that name, otherwise "None" is
                        // stored. For example, "12 - G2" with 12 anchors keeps "12 - G2", while 10
                        // anchors gives "None". Any other name leaves OriginalPatternType
                        // unchanged.
                        switch (OriginalPatternType)
                        {
                            case "8 - g1":
                                BaseMounted.Instance._baseMountedBusinessObject.SelectedPatternType.OriginalPatternType = AnchorCountFrom2D == 8 ? "8 - G1" : "None";
                                break;
                            case "12 - g2":
                                BaseMounted.Instance._baseMountedBusinessObject.SelectedPatternType.OriginalPatternType = AnchorCountFrom2D == 12 ? "12 - G2" : "None";
                                break;
                            case "12 - g3":
                                BaseMounted.Instance._baseMountedBusinessObject.SelectedPatternType.OriginalPatternType = AnchorCountFrom2D == 12 ? "12 - G3" : "None";
                                break;
                            case "12 - r16":
                                BaseMounted.Instance._baseMountedBusinessObject.SelectedPatternType.OriginalPatternType = AnchorCountFrom2D == 12 ? "12 - R16" : "None";
                                break;
                            // For a pattern that is already custom, the same count check is
                            // applied to the previously recorded original pattern, so repeated
                            // edits keep the standard name while the count still fits.
                            case "custom":
                                switch (BaseMounted.Instance._baseMountedBusinessObject.SelectedPatternType.OriginalPatternType.ToLower().Trim())
                                {
                                    case "8 - g1":
                                        BaseMounted.Instance._baseMountedBusinessObject.SelectedPatternType.OriginalPatternType = AnchorCountFrom2D == 8 ? "8 - G1" : "None";
                                        break;
                                    case "12 - g2":
                                        BaseMounted.Instance._baseMountedBusinessObject.SelectedPatternType.OriginalPatternType = AnchorCountFrom2D == 12 ? "12 - G2" : "None";
                                        break;
                                    case "12 - g3":
                                        BaseMounted.Instance._baseMountedBusinessObject.SelectedPatternType.OriginalPatternType = AnchorCountFrom2D == 12 ? "12 - G3" : "None";
                                        break;
                                    case "12 - r16":
                                        BaseMounted.Instance._baseMountedBusinessObject.SelectedPatternType.OriginalPatternType = AnchorCountFrom2D == 12 ? "12 - R16" : "None";
                                        break;
                                }
                                break;
                        }
                    }
                    // IsCustomAnchorLayout was set true above, so this depends only on whether the
                    // base plate is custom: a custom anchor layout on a standard plate gets no
                    // eccentricity shift.
                    if (IsCustomAnchorLayout && !IsCustomBP)
                        IsEccentricityShiftNeeded = false;
                    else
                        IsEccentricityShiftNeeded = true;
                }
                // The geometry is rebuilt and the view refit for either module, and also for any
                // other module value, which changes no flags first.
                InitializeBMEGeometry();
                LayoutZoomFit(20);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in function Process2DLayoutData(): ", ex);
                // Besides logging, the user is shown a loading error message box.
                WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }

        /// <summary>
        /// Recalibrate new points through BP shape is changed
        /// </summary>
        /// <param name="PlatePoints"></param>
        /// <param name="BasePlateCentroid"></param>
        private IEnumerable<Point3D> ReCalibrateBPPoints(List<Point3D> PlatePoints, Point3D BasePlateCentroid)
        {
            List<Point3D> ListData3D = new List<Point3D>();
            try
            {
                // A centroid exactly at (0, 0) returns the input points unchanged, as the same
                // objects.
                if (BasePlateCentroid.X == 0 && BasePlateCentroid.Y == 0)
                {
                    ListData3D.AddRange(PlatePoints);
                }
                else
                {
                    double NewXVal = 0.0;
                    double NewYVal = 0.0;
                    // The centroid is rounded to three decimals before subtracting, so each shift
                    // can differ from the exact centroid by up to 0.0005.
                    double XVal = Math.Round(BasePlateCentroid.X, 3);
                    double YVal = Math.Round(BasePlateCentroid.Y, 3);
                    // Every sign branch applies the same subtraction, so each point moves by minus
                    // the rounded centroid whatever the signs. For example, a centroid of
                    // (12.34567, -5) moves the point (100, 20) to (87.654, 25). Z is left as it
                    // was.
                    foreach (Point3D PlatePoint in PlatePoints)
                    {
                        if (XVal >= 0)
                        {
                            if (PlatePoint.X >= 0)
                            {
                                NewXVal = PlatePoint.X - XVal;
                                // The point object is changed in place and then added, so every
                                // list holding it sees the shifted values.
                                PlatePoint.X = NewXVal;
                            }
                            else
                            {
                                NewXVal = PlatePoint.X - XVal;
                                PlatePoint.X = NewXVal;
                            }
                        }
                        else
                        {
                            if (PlatePoint.X >= 0)
                            {
                                NewXVal = PlatePoint.X - XVal;
                                PlatePoint.X = NewXVal;
                            }
                            else
                            {
                                NewXVal = PlatePoint.X - XVal;
                                PlatePoint.X = NewXVal;
                            }
                        }

                        if (YVal >= 0)
                        {
                            if (PlatePoint.Y >= 0)
                            {
                                NewYVal = PlatePoint.Y - YVal;
                                PlatePoint.Y = NewYVal;
                            }
                            else
                            {
                                NewYVal = PlatePoint.Y - YVal;
                                PlatePoint.Y = NewYVal;
                            }
                        }
                        else
                        {
                            if (PlatePoint.Y >= 0)
                            {
                                NewYVal = PlatePoint.Y - YVal;
                                PlatePoint.Y = NewYVal;
                            }
                            else
                            {
                                NewYVal = PlatePoint.Y - YVal;
                                PlatePoint.Y = NewYVal;
                            }
                        }

                        ListData3D.Add(PlatePoint);
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure, the points shifted so far are returned and the rest are dropped.
                applicationLogger.ErrorAsync("BME- Error in function ReCalibrateBPPoints(): ", ex);
            }
            return ListData3D;
        }

        /// <summary>
        /// function to parse anchor points from the 2D layout into custom anchor pattern points
        /// </summary>
        /// <param name="PointFrom2DList"></param>
        private void ParseAnchorPointsFrom2D(List<AnchorPoint> PointFrom2DList)
        {
            try
            {
                List<AnchorPoint> ListAnchorPoints = new List<AnchorPoint>();
                // The oval count and the temporary and custom lists are reset, so repeated calls
                // do not accumulate points.
                OvalAnchorCount = 0;
                if (TempAnchorPatternPointList != null)
                    TempAnchorPatternPointList.Clear();
                if (CustomAnchorPatternPointList != null)
                    CustomAnchorPatternPointList.Clear();
                // OrderByDescending on the slot flag puts slotted anchors first. The sort is
                // stable, so the original order is kept within each group.
                ListAnchorPoints = PointFrom2DList.OrderByDescending(t => t.m_bIsSlottAlongX || t.m_bIsSlottAlongY).ToList();

                for (int i = 0; i < ListAnchorPoints.Count; i++)
                {
                    if (ListAnchorPoints[i].m_bIsSlottAlongX || ListAnchorPoints[i].m_bIsSlottAlongY)
                    {
                        // The rotation plane is set for each slotted anchor, so with mixed slot
                        // directions the last slotted anchor in sorted order decides it.
                        if (ListAnchorPoints[i].m_bIsSlottAlongY)
                            RotateBasePlane = Plane.YX;
                        else
                            RotateBasePlane = Plane.XY;

                        OvalAnchorCount++;
                    }
                    // Fresh AnchorPoint copies are made with the slot flags copied over. Index i
                    // lines up with the new entries only because the temporary list was emptied
                    // above.
                    TempAnchorPatternPointList.Add(new AnchorPoint(ListAnchorPoints[i].X, ListAnchorPoints[i].Y, ListAnchorPoints[i].Z, false, false));
                    TempAnchorPatternPointList[i].m_bIsSlottAlongX = ListAnchorPoints[i].m_bIsSlottAlongX;
                    TempAnchorPatternPointList[i].m_bIsSlottAlongY = ListAnchorPoints[i].m_bIsSlottAlongY;
                }
                // Store anchor points from 2D in case of custom data
                CustomAnchorPatternPointList.AddRange(TempAnchorPatternPointList);
                // The temporary points are written to the global anchor and custom anchor lists,
                // which then share the same objects as CustomAnchorPatternPointList. The loop
                // input was a ToList copy, so clearing the global list here does not disturb it.
                if (Globals.Default.PlateAndAnchorData != null && Globals.Default.PlateAndAnchorData.holeData != null && Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints != null)
                    Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Clear();
                Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.AddRange(TempAnchorPatternPointList);
                Globals.Default.PlateAndAnchorData.holeData.listCustomAnchorPoints.Clear();
                Globals.Default.PlateAndAnchorData.holeData.listCustomAnchorPoints.AddRange(TempAnchorPatternPointList);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in function ParseAnchorPointsFrom2D(): ", ex);
            }
        }

        #endregion
    }
}
