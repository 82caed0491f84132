/*
 * Part of the CBP_Layout control: it draws the stand-off dimension under the base plate and turns
 * the profile's shape into 2D outline and inline point lists for the rectangular-slab business
 * object. DrawDimensionForStandOff reads base-plate extremes and sizes already stored on the
 * control. It replaces the previous StandOffDimension with a new linear dimension along Z and
 * queues it in GraphicalEntityList. ProfileOutlineAndInlinePointsSetup rotates and shifts the
 * shared ProfileEntity geometry in place, samples its vertices or curve start points, and appends
 * them, closed back to the first point, to the singleton's OutLinePoints and InLinePoints,
 * thinning round meshes with FilterProfileVertices. CloseTabs closes main-window document tabs
 * outside a fixed set and resets three FEA display flags, and every method logs its errors instead
 * of rethrowing them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using devDept;
using devDept.Geometry;
using DevExpress.Xpf.Docking;
using DALRONO.TORMEREX.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation;
using DALRONO.TORMEREX.UIPresentation.UserControls.Modeling.PIR_VisualModel.ViewModel;
using DALRONO.TORMEREX.UIPresentation.Utility;
using System.Windows.Controls.Primitives;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using Eyeshot = devDept.Eyeshot;
using CBP_RectangularSlabBusinesslogic = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View
{
    using Hnom = global::DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Hnom;
    /// <summary>
    /// Interaction logic for CBP_Layout.xaml
    /// </summary>
    public partial class CBP_Layout : UserControl
    {
        public static readonly Object LockObject = new object();

        /// <summary>
        /// Function to draw the Dimension around BasePlate for StandOff
        /// </summary>
        private void DrawDimensionForStandOff()
        {
            try
            {
                // Nothing is drawn when there is no base plate or its mesh or minimum points are
                // not yet set, and in that case the previous dimension is kept.
                if (!NoBP && BPMesh != null && BPMinYPoint != null && BPMinXPoint != null)
                {
                    // d is the drawn length, capped at Constants.StandOffValue(). For example,
                    // with a stand-off of 40 and a cap of 25 the dimension spans 25, while the
                    // label still reads 40 through TextOverride below.
                    double d = StandOffDistance <= Constants.StandOffValue() /* Default size for standoff */ ? StandOffDistance : Constants.StandOffValue();

                    // Removing the previous entity first keeps a single stand-off dimension in the
                    // viewport when this method runs again.
                    RemoveEntityFromViewport(StandOffDimension);

                    // Any point that neither branch below sets keeps the value new Point3D() gives
                    // it.
                    Point3D DimensionFirstPoint = new Point3D(), DimensionSecondPoint = new Point3D();
                    Point3D DimLinePoint = new Point3D(), OffsetPoint = new Point3D();

                    // With seven base-plate points, both ends share the same X and Y, inset from
                    // the max-X point by DimensionCorrectionFactor, and the dimension line is
                    // offset inward by DimensionCorrectionFactor2.
                    if (BPPointsList.Count == 7)
                    {
                        if (BPMinXPoint != null && BPMinYPoint != null && BPMaxXPoint != null && BPMaxYPoint != null)
                        {
                            DimensionSecondPoint.X = BPMaxXPoint.X - DimensionCorrectionFactor;
                            DimensionSecondPoint.Y = BPMaxXPoint.Y;
                            DimensionSecondPoint.Z = 0;

                            DimensionFirstPoint.X = BPMaxXPoint.X - DimensionCorrectionFactor;
                            DimensionFirstPoint.Y = BPMaxXPoint.Y;
                            // The first point sits d below the second, so the span measured along
                            // Z equals d.
                            DimensionFirstPoint.Z = -d;

                            OffsetPoint.X = BPMaxXPoint.X - DimensionCorrectionFactor2;
                            OffsetPoint.Y = BPMaxXPoint.Y - DimensionCorrectionFactor2;
                        }
                    }
                    else if (BPMinXPoint != null && BPMinYPoint != null && BPMaxXPoint != null && BPMaxYPoint != null)
                    {
                        // For any other point count, the top end is pulled back by
                        // DimensionCorrectionFactor minus 0.15 in both X and Y. The bottom end
                        // matches the seven-point case, and the dimension line is pushed outward
                        // by DimensionCorrectionFactor2 instead of inward.
                        DimensionSecondPoint.X = BPMaxXPoint.X - (DimensionCorrectionFactor - 0.15);
                        DimensionSecondPoint.Y = BPMaxXPoint.Y - (DimensionCorrectionFactor - 0.15);
                        DimensionSecondPoint.Z = 0;

                        DimensionFirstPoint.X = BPMaxXPoint.X - DimensionCorrectionFactor;
                        DimensionFirstPoint.Y = BPMaxXPoint.Y;
                        DimensionFirstPoint.Z = -d;

                        OffsetPoint.X = BPMaxXPoint.X + DimensionCorrectionFactor2;
                        OffsetPoint.Y = BPMaxXPoint.Y + DimensionCorrectionFactor2;
                    }

                    // The dimension line sits halfway down the span when d exceeds half the scale
                    // factor, and otherwise just above the top end. For example, with ScaleFactor
                    // 1, d = 2 gives Z = -1 and d = 0.4 gives Z = 0.3.
                    DimLinePoint = new Point3D(OffsetPoint.X, OffsetPoint.Y, d > 0.5 * ScaleFactor ? -(d / 2) : 0.3 * ScaleFactor);

                    // Plane.ZY lets the dimension measure along Z between the two points, and the
                    // text gap is the default gap reduced by 0.2 times ScaleFactor.
                    StandOffDimension = new Eyeshot.Entities.LinearDim(Plane.ZY, DimensionSecondPoint, DimensionFirstPoint, DimLinePoint, DimensionFontSize)
                    {
                        LineTypeName = Shared.Constants.Const_StandOffDim,
                        TextGap = DefaultDimTextGap - 0.2 * ScaleFactor,
                        DimLinePosition = DimLinePoint,
                        Billboard = true,
                        LeftArrowhead = Eyeshot.Entities.arrowheadType.closedArrow,
                        RightArrowhead = Eyeshot.Entities.arrowheadType.closedArrow,
                        Selectable = true,
                        TextOverride = StandOffDistance.ToString()
                    };

                    StandOffDimension.LineWeightMethod = Eyeshot.Entities.colorMethodType.byEntity;
                    StandOffDimension.LineWeight = DimensionlineThickness;
                    StandOffDimension.ArrowheadSize = 0.4 * ScaleFactor;
                    StandOffDimension.TextLocation = Eyeshot.Entities.elementPositionType.Above;
                    // This lowers the whole dimension by the base-plate thickness, so its top end
                    // moves from Z = 0 to Z = -BPThickness and its bottom end to -BPThickness - d.
                    StandOffDimension.Translate(0, 0, -BPThickness);

                    // When the target design unit differs from the temporary one, the label
                    // switches from the raw StandOffDistance to the entity's measured Distance,
                    // which reflects the capped d.
                    if (Globals.Default.ToCurrentDesignUnit != Globals.Default.TempCurrentDesignUnit)
                    {
                        StandOffDimension.TextOverride = StandOffDimension.Distance.ToString();
                    }

                    // The entity is only queued in GraphicalEntityList here; this method does not
                    // add it to the viewport itself.
                    GraphicalEntityList.Add(StandOffDimension);
                }
            }
            catch (EyeshotException eye)
            {

                // If an exception is thrown after the removal above, the old dimension stays
                // removed and no new one is queued.
                this.applicationLogger.ErrorAsync("Eyeshot : Error in function DrawDimensionForStandOff() : ", eye);
            }
            catch (Exception ex)
            {

                this.applicationLogger.ErrorAsync("CBP - Error in function DrawDimensionForStandOff(): ", ex);
            }

            // This runs outside the try, so Globals.Default.NoBP is updated even when drawing is
            // skipped or throws.
            Globals.Default.NoBP = NoBP;
        }

        /// <summary>
        /// Function to close other plates tabs which were opened before Pir Generation.
        /// </summary>
        private void CloseTabs()
        {
            try
            {
                // The code expects the first application window to be the MainWindow. Otherwise
                // mainWindow is null, and the exception from the next line is caught and logged
                // below.
                MainWindow mainWindow = Application.Current.Windows[0] as MainWindow;
                int DCount = mainWindow.DocumentConatainer.Items.Count;
                if (DCount > 1)
                {
                    // The loop runs DCount - 1 times. Each pass marks as closed the first item
                    // whose caption is not the visual-model text and whose name is none of
                    // ApprovalReport, AnchorsTab, TechnicalLiterature or FEAModel, so those tabs
                    // are never closed here.
                    for (int i = 1; i < DCount; i++)
                    {
                        BaseLayoutItem baseLayoutItemName = mainWindow.DocumentConatainer.Items.FirstOrDefault(p => p.ActualCaption != DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.VisualModel
                                                            && p.Name != "ApprovalReport"
                                                            && p.Name != "AnchorsTab"
                                                              && p.Name != "TechnicalLiterature"
                                                            && p.Name != "FEAModel");

                        // FirstOrDefault yields null when no item qualifies, and that pass then
                        // does nothing.
                        if (baseLayoutItemName != null)
                        {
                            baseLayoutItemName.Closed = true;
                        }
                    }
                }
                //Default to be open
                Globals.Default.IsFEAMeshOutlinesChecked = true;
                Globals.Default.IsFEAAnchorNumberingChecked = true;
                Globals.Default.IsFEAMaxStressIndicatorChecked = true;
            }
            catch (Exception ex)
            {
                this.applicationLogger.ErrorAsync("Error in function CloseTabs() : ", ex);
            }
        }

        /// <summary>
        /// Rotation about Z is applied before the shift by the eccentricity's X and Y, so the
        /// profile turns about the origin and then moves. The transforms act on ProfileEntity's own
        /// geometry, so a second call builds on the earlier result. Points are appended to the
        /// singleton's lists, which this method never clears.
        /// </summary>
        private void ProfileOutlineAndInlinePointsSetup(string profileType, Point3D profileEccentricty, double profileRotationAngle)
        {
            try
            {
                List<PointXY> profileInlinepoints = new List<PointXY>();
                List<PointXY> profileOutlinepoints = new List<PointXY>();

                // Matching is an exact, case-sensitive string comparison, and any type not listed
                // falls to default, which fills only the outline.
                switch (profileType)
                {
                    // A round bar uses the outer mesh only, so InLinePoints is not touched.
                    case "Round Bar Steel":
                        ProfileEntity.ProfileOuterMesh.Rotate(profileRotationAngle, Vector3D.AxisZ);
                        ProfileEntity.ProfileOuterMesh.Translate(profileEccentricty.X, profileEccentricty.Y, 0);

                        // Only the first half of the mesh's vertex array is read; for example, 72
                        // vertices give 36 outline candidates before filtering.
                        for (int count = 0; count < ProfileEntity.ProfileOuterMesh.Vertices.Length / 2; count++)
                        {
                            profileOutlinepoints.Add(new PointXY(ProfileEntity.ProfileOuterMesh.Vertices[count].X, ProfileEntity.ProfileOuterMesh.Vertices[count].Y));
                        }

                        //To afford 1645 message in Calculations. 
                        if (Globals.Default.ToCurrentDesignUnit == (int)UnitSystemType.SI)
                        {
                            // In SI units the outline goes through FilterProfileVertices twice,
                            // and otherwise once. With no odd-index matches, 36 candidates become
                            // 18 and then 9 in SI, or 18 in other units.
                            List<PointXY> profileOutlinePointsToFilter = FilterProfileVertices(profileOutlinepoints);
                            CBP_RectangularSlabBusinesslogic.Instance._rectangularSlabBusinessObject.OutLinePoints.AddRange(FilterProfileVertices(profileOutlinePointsToFilter));
                        }
                        else
                        {
                            CBP_RectangularSlabBusinesslogic.Instance._rectangularSlabBusinessObject.OutLinePoints.AddRange(FilterProfileVertices(profileOutlinepoints));
                        }

                        // Appending the first vertex again closes the ring, so the stored list
                        // ends where it starts.
                        CBP_RectangularSlabBusinesslogic.Instance._rectangularSlabBusinessObject.OutLinePoints.Add(new PointXY(ProfileEntity.ProfileOuterMesh.Vertices[0].X, ProfileEntity.ProfileOuterMesh.Vertices[0].Y));
                        break;
                    // Hollow round sections repeat the round-bar steps for the outer mesh, then do
                    // the same for the inner mesh into InLinePoints.
                    case "CHS Grade C250L0":
                    case "CHS Grade C350L0":
                    case "PIPE":
                    case "HSS Round":
                        ProfileEntity.ProfileOuterMesh.Rotate(profileRotationAngle, Vector3D.AxisZ);
                        ProfileEntity.ProfileOuterMesh.Translate(profileEccentricty.X, profileEccentricty.Y, 0);

                        for (int count = 0; count < ProfileEntity.ProfileOuterMesh.Vertices.Length / 2; count++)
                        {
                            profileOutlinepoints.Add(new PointXY(ProfileEntity.ProfileOuterMesh.Vertices[count].X, ProfileEntity.ProfileOuterMesh.Vertices[count].Y));
                        }

                        //To afford 1645 message in Calculations. 
                        if (Globals.Default.ToCurrentDesignUnit == (int)UnitSystemType.SI)
                        {
                            List<PointXY> profileOutlinePointsToFilter = FilterProfileVertices(profileOutlinepoints);
                            CBP_RectangularSlabBusinesslogic.Instance._rectangularSlabBusinessObject.OutLinePoints.AddRange(FilterProfileVertices(profileOutlinePointsToFilter));
                        }
                        else
                        {
                            CBP_RectangularSlabBusinesslogic.Instance._rectangularSlabBusinessObject.OutLinePoints.AddRange(FilterProfileVertices(profileOutlinepoints));
                        }

                        CBP_RectangularSlabBusinesslogic.Instance._rectangularSlabBusinessObject.OutLinePoints.Add(new PointXY(ProfileEntity.ProfileOuterMesh.Vertices[0].X, ProfileEntity.ProfileOuterMesh.Vertices[0].Y));

                        // The inner mesh gets the same rotation and shift as the outer one, so
                        // both rings stay aligned in slab coordinates.
                        ProfileEntity.ProfileInnerMesh.Rotate(profileRotationAngle, Vector3D.AxisZ);
                        ProfileEntity.ProfileInnerMesh.Translate(profileEccentricty.X, profileEccentricty.Y, 0);

                        for (int count = 0; count < ProfileEntity.ProfileInnerMesh.Vertices.Length / 2; count++)
                        {
                            profileInlinepoints.Add(new PointXY(ProfileEntity.ProfileInnerMesh.Vertices[count].X, ProfileEntity.ProfileInnerMesh.Vertices[count].Y));
                        }

                        //To afford 1645 message in Calculations. 
                        if (Globals.Default.ToCurrentDesignUnit == (int)UnitSystemType.SI)
                        {
                            List<PointXY> profileInlinePointsToFilter = FilterProfileVertices(profileInlinepoints);
                            CBP_RectangularSlabBusinesslogic.Instance._rectangularSlabBusinessObject.InLinePoints.AddRange(FilterProfileVertices(profileInlinePointsToFilter));
                        }
                        else
                        {
                            CBP_RectangularSlabBusinesslogic.Instance._rectangularSlabBusinessObject.InLinePoints.AddRange(FilterProfileVertices(profileInlinepoints));
                        }
                        CBP_RectangularSlabBusinesslogic.Instance._rectangularSlabBusinessObject.InLinePoints.Add(new PointXY(ProfileEntity.ProfileInnerMesh.Vertices[0].X, ProfileEntity.ProfileInnerMesh.Vertices[0].Y));
                        break;

                    // These sections are read from composite curves rather than meshes. Each
                    // segment contributes its start point, the first curve's start point is
                    // repeated to close the ring, and no filtering is applied.
                    case "HSS":
                    case "HSS Square":
                    case "HSS Rectangular":
                    case "SHS Grade C350L0":
                    case "RHS Grade C350L0":
                    case "SHS Grade C450L0":
                    case "RHS Grade C450L0":
                        ProfileEntity.ProfileInnerCompositeCurve?.Rotate(profileRotationAngle, Vector3D.AxisZ);
                        ProfileEntity.ProfileInnerCompositeCurve?.Translate(profileEccentricty.X, profileEccentricty.Y, 0);

                        foreach (var curve in ProfileEntity.ProfileInnerCompositeCurve.CurveList)
                        {
                            profileInlinepoints.Add(new PointXY(curve.StartPoint.X, curve.StartPoint.Y));
                        }
                        profileInlinepoints.Add(new PointXY(ProfileEntity.ProfileInnerCompositeCurve.CurveList.First().StartPoint.X, ProfileEntity.ProfileInnerCompositeCurve.CurveList.First().StartPoint.Y));
                        // Inline points are stored before the outer curve is processed, so a
                        // failure on the outer curve still leaves the inline ring in place.
                        CBP_RectangularSlabBusinesslogic.Instance._rectangularSlabBusinessObject.InLinePoints.AddRange(profileInlinepoints);

                        ProfileEntity.ProfileCompositeCurve?.Rotate(profileRotationAngle, Vector3D.AxisZ);
                        ProfileEntity.ProfileCompositeCurve?.Translate(profileEccentricty.X, profileEccentricty.Y, 0);

                        foreach (var curve in ProfileEntity.ProfileCompositeCurve.CurveList)
                        {
                            profileOutlinepoints.Add(new PointXY(curve.StartPoint.X, curve.StartPoint.Y));
                        }

                        profileOutlinepoints.Add(new PointXY(ProfileEntity.ProfileCompositeCurve.CurveList.First().StartPoint.X, ProfileEntity.ProfileCompositeCurve.CurveList.First().StartPoint.Y));
                        CBP_RectangularSlabBusinesslogic.Instance._rectangularSlabBusinessObject.OutLinePoints.AddRange(profileOutlinepoints);
                        break;

                    // These two types follow exactly the same path as the HSS group above.
                    case "Square Hollow Profile":
                    case "Oblong Hollow Profile":
                        ProfileEntity.ProfileInnerCompositeCurve?.Rotate(profileRotationAngle, Vector3D.AxisZ);
                        ProfileEntity.ProfileInnerCompositeCurve?.Translate(profileEccentricty.X, profileEccentricty.Y, 0);

                        foreach (var curve in ProfileEntity.ProfileInnerCompositeCurve.CurveList)
                        {
                            profileInlinepoints.Add(new PointXY(curve.StartPoint.X, curve.StartPoint.Y));
                        }
                        profileInlinepoints.Add(new PointXY(ProfileEntity.ProfileInnerCompositeCurve.CurveList.First().StartPoint.X, ProfileEntity.ProfileInnerCompositeCurve.CurveList.First().StartPoint.Y));
                        CBP_RectangularSlabBusinesslogic.Instance._rectangularSlabBusinessObject.InLinePoints.AddRange(profileInlinepoints);

                        ProfileEntity.ProfileCompositeCurve?.Rotate(profileRotationAngle, Vector3D.AxisZ);
                        ProfileEntity.ProfileCompositeCurve?.Translate(profileEccentricty.X, profileEccentricty.Y, 0);

                        foreach (var curve in ProfileEntity.ProfileCompositeCurve.CurveList)
                        {
                            profileOutlinepoints.Add(new PointXY(curve.StartPoint.X, curve.StartPoint.Y));
                        }

                        profileOutlinepoints.Add(new PointXY(ProfileEntity.ProfileCompositeCurve.CurveList.First().StartPoint.X, ProfileEntity.ProfileCompositeCurve.CurveList.First().StartPoint.Y));
                        CBP_RectangularSlabBusinesslogic.Instance._rectangularSlabBusinessObject.OutLinePoints.AddRange(profileOutlinepoints);
                        break;

                    default:
                        // Here only the outer composite curve is used, and InLinePoints is left as
                        // it was.
                        ProfileEntity.ProfileCompositeCurve?.Rotate(profileRotationAngle, Vector3D.AxisZ);
                        ProfileEntity.ProfileCompositeCurve?.Translate(profileEccentricty.X, profileEccentricty.Y, 0);

                        foreach (var curve in ProfileEntity.ProfileCompositeCurve.CurveList)
                        {
                            profileOutlinepoints.Add(new PointXY(curve.StartPoint.X, curve.StartPoint.Y));
                        }

                        profileOutlinepoints.Add(new PointXY(ProfileEntity.ProfileCompositeCurve.CurveList.First().StartPoint.X, ProfileEntity.ProfileCompositeCurve.CurveList.First().StartPoint.Y));
                        CBP_RectangularSlabBusinesslogic.Instance._rectangularSlabBusinessObject.OutLinePoints.AddRange(profileOutlinepoints);
                        break;
                }
            }
            catch (EyeshotException eye)
            {
                // Exceptions are logged, not rethrown, so points appended before the failure
                // remain in the business object.
                this.applicationLogger.ErrorAsync("Eyeshot : Error in function ProfileOutlineAndInlinePointsSetup() : ", eye);
            }
            catch (Exception ex)
            {
                this.applicationLogger.ErrorAsync("CBP - Error in function ProfileOutlineAndInlinePointsSetup(): ", ex);
            }
        }
        /// <summary>
        /// Returns a new list and leaves the input unchanged. An empty input yields an empty list,
        /// and a failure returns whatever was collected up to that point.
        /// </summary>
        private List<PointXY> FilterProfileVertices(List<PointXY> profileVertices)
        {
            List<PointXY> profileVerticesPoints = new List<PointXY>();
            try
            {
                for (int i = 0; i < profileVertices.Count; i++)
                {
                    // Each vertex is tested against the first vertex's X. An even index is always
                    // kept, so index 0 always survives, and an odd index is kept only when its Y
                    // equals that X. For example, with the first X at 5, index 1 at Y 5 stays and
                    // index 3 at Y 2 is dropped.
                    if (profileVertices[0].X != profileVertices[i].Y)
                    {
                        if (i % 2 == 0)
                        {
                            profileVerticesPoints.Add(profileVertices[i]);
                        }
                    }
                    else if (Math.Abs(profileVertices[0].X) == Math.Abs(profileVertices[i].Y))
                    {
                        profileVerticesPoints.Add(profileVertices[i]);
                    }
                    else if (profileVertices[0].X != profileVertices[i].X)
                    {
                        if (i % 2 == 0)
                        {
                            profileVerticesPoints.Add(profileVertices[i]);
                        }
                    }
                    else if (Math.Abs(profileVertices[0].X) == Math.Abs(profileVertices[i].X))
                    {
                        profileVerticesPoints.Add(profileVertices[i]);
                    }
                }

            }
            catch (EyeshotException eye)
            {
                this.applicationLogger.ErrorAsync("Eyeshot : Error in function FilterProfileVertices() : ", eye);
            }
            catch (Exception ex)
            {
                this.applicationLogger.ErrorAsync("CBP - Error in function FilterProfileVertices(): ", ex);
            }
            return profileVerticesPoints;
        }
    }
    /// <summary>
    /// A settable bag holding a name, a numeric value and two flags; the class does no validation
    /// or conversion.
    /// </summary>
    public class CBP_LayoutInput
    {
        public string _cBP_LayoutInputName { get; set; }
        public double _cBP_LayoutInputValue { get; set; }
        public bool isEdgeEnable { get; set; }
        public bool isCallBackRequired { get; set; }
    }

    /// <summary>
    /// A settable bag of layout results: pattern and profile type, a name and an English name, a
    /// value, the profile member, the selected Hnom, profile rotation, X/Y eccentricity, base-plate
    /// thickness and stand-off distance.
    /// </summary>
    public class CBP_LayoutOutput
    {
        public BusinessLogic.Models.PatternType CBP_LayoutPatternType { get; set; }
        public BusinessLogic.Models.ProfileType CBP_LayoutProfileType { get; set; }
        public string CBP_LayoutOutputName { get; set; }
        public string CBP_LayoutOutputEngName { get; set; }
        public double CBP_LayoutOutputValue { get; set; }
        public ProfileMember CBP_LayoutProfileMember { get; set; }
        public string CBP_LayoutComponent { get; set; }
        public Hnom CBP_LayoutSelectedHnom { get; set; }
        public double CBP_LayoutProfileRotation { get; set; }
        public double CBP_LayoutProfileEccentrictyX { get; set; }
        public double CBP_LayoutProfileEccentrictyY { get; set; }
        public double CBP_BasePlateThickness { get; set; }
        public double CBP_StandOffDistance { get; set; }
    }
}
