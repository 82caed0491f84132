/*
 * Builds the Eyeshot dimension annotations for the base plate in the 3D layout view. It draws
 * width and length dimensions for rectangular, circular and custom plates, an aligned edge
 * dimension for polygon plates, and a thickness dimension for every drawn plate. DrawBPDimensions
 * picks one branch from the plate flags (NoBP, IsCircularBP, IsCustomStandardBP, IsCustomBP) and
 * the size of BPPointsList, reading the extreme points BPMinXPoint, BPMaxXPoint, BPMinYPoint and
 * BPMaxYPoint, so these must be set before the call. Each branch also fills three shared points
 * and a plane, which a second pass turns into the thickness dimension. New dimensions are appended
 * to GraphicalEntityList and the plan dimensions are also published on Globals.Default, while any
 * failure is logged, shown in a message box and clears is3DRendered instead of propagating.
 */
using DevExpress.Utils.Behaviors.Common;
using DevExpress.Utils.Svg;
using DevExpress.Xpf.Ribbon.Helpers;
using DevExpress.XtraRichEdit.Model;
using DevExpress.XtraSpellChecker.Native;
using DALRONO.TORMEREX.BusinessLogic;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.ViewModel;
using System;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using devDept.Geometry;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using DALRONO.TORMEREX.Shared;
using UnitsNet;
using System.Windows.Media.Effects;
using System.Windows.Forms;
using DevExpress.Utils.CommonDialogs.Internal;
using DevExpress.Utils.Drawing.Internal;
using DevExpress.XtraCharts.Native;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.XtraSpellChecker;
using static DALRONO.TORMEREX.Shared.Constants;
using DevExpress.Xpf.Charts;
using DevExpress.Pdf;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using DevExpress.Xpf.Core;
using FontStretch = devDept.Graphics.FontStretch;
using DevExpress.Pdf.Drawing;
using DevExpress.Xpf.Printing;
using DevExpress.Xpf.PdfViewer;
using static DALRONO.TORMEREX.Shared.Globals;
using devDept.Graphics;
using DevExpress.Xpf.Scheduling.UI;
using static DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View.CBP_Layout;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View
{
    /// <summary>
    /// Interaction logic for CBP_Layout.xaml
    /// </summary>
    public partial class CBP_Layout : System.Windows.Controls.UserControl
    {
        #region Method to Draw BP Dimensions

        /// <summary>
        /// The Below method is used to Draw BP Dimensions.
        /// </summary>
        private void DrawBPDimensions()
        {
            try
            {
                // p1, p2 and p3 are the first point, second point and text location of the
                // thickness dimension built after the shape branches. Each branch overwrites them,
                // and a path that sets none leaves all three at the origin, where the thickness
                // dimension is still created.
                Point3D p1 = new Point3D();
                Point3D p2 = new Point3D();
                Point3D p3 = new Point3D();
                // Plane of the thickness dimension. It stays ZX unless a circular branch switches
                // it to ZY.
                Plane plane = Plane.ZX;
                // When SelectedPlateShape is null, sk falls back to 0. sk is only read by the
                // custom-plate branch, where the value 4 makes its dimensions selectable.
                int sk = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape?.Value ?? 0;
                // Shape dispatch runs only when a plate exists and has a mesh. The branches are
                // tested in order, so the circular flag wins over both custom flags, and the
                // point-count branches at the bottom apply only to plates that are neither
                // circular nor custom.
                if (!NoBP && BPMesh != null)
                {
                    if (IsCircularBP)
                    {
                        // p6 lies outside the max-X, min-Y corner by DimensionCorrectionFactor2 at
                        // the underside depth -BPThickness. It is the text location, and its X
                        // also fixes where the dimension line is drawn.
                        Point3D p6 = new Point3D(BPMaxXPoint.X + DimensionCorrectionFactor2, BPMinYPoint.Y - DimensionCorrectionFactor2, -BPThickness);
                        // A circle gets a single plan dimension, its diameter, measured between
                        // the highest and lowest Y points along the line X =
                        // -DimensionCorrectionFactor.
                        BPVerticalDim = new LinearDim(Plane.YX, new Point3D(-DimensionCorrectionFactor, BPMaxYPoint.Y, 0), new Point3D(-DimensionCorrectionFactor, BPMinYPoint.Y, 0), p6, DimensionFontSize);
                        BPVerticalDim.LineTypeName = DALRONO.TORMEREX.Shared.Constants.Const_BPCircleDim;
                        // Example: with DefaultDimTextGap 1 and ScaleFactor 1 the gap is 0.5.
                        // Every vertical and thickness dimension in this method uses this formula,
                        // while the horizontal ones use -DefaultDimTextGap.
                        BPVerticalDim.TextGap = DefaultDimTextGap - 0.5 * ScaleFactor;
                        BPVerticalDim.DimLinePosition = new Point3D(p6.X, 0, -BPThickness);
                        BPVerticalDim.Billboard = true;
                        BPVerticalDim.LeftArrowhead = arrowheadType.None;
                        BPVerticalDim.RightArrowhead = arrowheadType.None;
                        // Selectable only for standard or custom-standard plates whose selected
                        // anchor does not have AnchorFamilyID 72. With no selected anchor the
                        // null-conditional yields null, which is not equal to 72, so that part of
                        // the test passes.
                        BPVerticalDim.Selectable = ((IsCustomStandardBP || !IsCustomBP) && DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor?.AnchorFamilyID != 72) ? true : false;
                        BPVerticalDim.LineWeightMethod = colorMethodType.byEntity;
                        BPVerticalDim.LineWeight = DimensionlineThickness;
                        BPVerticalDim.ArrowheadSize = arrowHeadSize;
                        BPVerticalDim.Translate(0, 0, 0);
                        // The method only appends, so entities already in the list are kept
                        // alongside the new ones.
                        GraphicalEntityList.Add(BPVerticalDim);

                        // The circle's thickness is measured at its lowest Y point, moved inward
                        // by DimensionCorrectionFactor, starting on the top face at Z 0.
                        p1.X = BPMinYPoint.X;
                        p1.Y = BPMinYPoint.Y + DimensionCorrectionFactor;
                        p1.Z = 0;


                        // Same X and Y as p1 but at the underside, so the measured span runs
                        // purely along Z.
                        p2.X = BPMinYPoint.X;
                        p2.Y = BPMinYPoint.Y + DimensionCorrectionFactor;
                        p2.Z = -BPThickness;


                        // The text point is pushed diagonally outward from the lowest point by
                        // DimensionCorrectionFactor2 in both X and Y.
                        p3.X = BPMinYPoint.X - DimensionCorrectionFactor2;
                        p3.Y = BPMinYPoint.Y - DimensionCorrectionFactor2;

                        // ZY is used here because both thickness points share one X value.
                        plane = Plane.ZY;

                        // Circular plates have no horizontal dimension, so that global slot is
                        // cleared and only the diameter dimension is published.
                        Globals.Default.BPHorizontalDim = null;
                        Globals.Default.BPVerticalDim = BPVerticalDim;
                    }
                    else if (IsCustomStandardBP)
                    {
                        // Within the custom-standard group, a five-point list gets a horizontal
                        // and a vertical dimension. Counts 4, 6, 7 and 9 each get one aligned edge
                        // dimension, passed the triangle, pentagon, hexagon and octagon line-type
                        // constants respectively.
                        if (BPPointsList != null && BPPointsList.Count == 5)
                        {
                            // To Fix CBP-2962
                            if (this.BPMinXPoint != null && this.BPMinYPoint != null && this.BPMaxXPoint != null && this.BPMaxYPoint != null)
                            {
                                // p4 lies beyond the min-X, min-Y corner. Its Y fixes the
                                // horizontal dimension line just below the plate, at the underside
                                // depth.
                                Point3D p4 = new Point3D(BPMinXPoint.X - DimensionCorrectionFactor2, BPMinYPoint.Y - DimensionCorrectionFactor2, -BPThickness);
                                // Measures the full X extent along the bottom edge, moved inward
                                // by DimensionCorrectionFactor. The max-X end is given first.
                                BPHorizontalDim = new LinearDim(Plane.XY, new Point3D(BPMaxXPoint.X, BPMinYPoint.Y + DimensionCorrectionFactor, 0), new Point3D(BPMinXPoint.X, BPMinYPoint.Y + DimensionCorrectionFactor, 0), p4, DimensionFontSize);
                                BPHorizontalDim.LineTypeName = DALRONO.TORMEREX.Shared.Constants.Const_BPHorizontalDim;
                                BPHorizontalDim.TextGap = -DefaultDimTextGap;
                                // X 0 with p4.Y keeps the dimension line parallel to the X axis,
                                // below the plate.
                                BPHorizontalDim.DimLinePosition = new Point3D(0, p4.Y, -BPThickness);
                                BPHorizontalDim.Billboard = true;
                                BPHorizontalDim.LeftArrowhead = arrowheadType.None;
                                BPHorizontalDim.RightArrowhead = arrowheadType.None;
                                // In the five-point branches both plan dimensions are always
                                // selectable, unlike the circular and custom branches, where a
                                // condition decides.
                                BPHorizontalDim.Selectable = true;
                                BPHorizontalDim.LineWeightMethod = colorMethodType.byEntity;
                                BPHorizontalDim.LineWeight = DimensionlineThickness;
                                BPHorizontalDim.ArrowheadSize = arrowHeadSize;
                                BPHorizontalDim.Translate(0, 0, 0);
                                GraphicalEntityList.Add(BPHorizontalDim);

                                // p5 mirrors p4 on the max-X side and serves as the vertical
                                // dimension's text point.
                                Point3D p5 = new Point3D(BPMaxXPoint.X + DimensionCorrectionFactor2, BPMinYPoint.Y - DimensionCorrectionFactor2, -BPThickness);
                                // Measures the Y extent along the right edge, moved inward by
                                // DimensionCorrectionFactor so that the witness lines start on the
                                // plate.
                                BPVerticalDim = new LinearDim(Plane.YX, new Point3D(BPMaxXPoint.X - DimensionCorrectionFactor, BPMaxYPoint.Y, 0), new Point3D(BPMaxXPoint.X - DimensionCorrectionFactor, BPMinYPoint.Y, 0), p5, DimensionFontSize);
                                BPVerticalDim.LineTypeName = DALRONO.TORMEREX.Shared.Constants.Const_BPVerticalDim;
                                BPVerticalDim.TextGap = DefaultDimTextGap - 0.5 * ScaleFactor;
                                BPVerticalDim.DimLinePosition = new Point3D(p5.X, 0, -BPThickness);
                                BPVerticalDim.Billboard = true;
                                BPVerticalDim.LeftArrowhead = arrowheadType.None;
                                BPVerticalDim.RightArrowhead = arrowheadType.None;
                                BPVerticalDim.Selectable = true;
                                BPVerticalDim.LineWeightMethod = colorMethodType.byEntity;
                                BPVerticalDim.LineWeight = DimensionlineThickness;
                                BPVerticalDim.ArrowheadSize = arrowHeadSize;
                                BPVerticalDim.Translate(0, 0, 0);
                                GraphicalEntityList.Add(BPVerticalDim);

                                // Thickness is taken at the max-X point. p1 sits on the top face,
                                // and p2 is moved inward by DimensionCorrectionFactor at the
                                // underside.
                                p1.X = BPMaxXPoint.X;
                                p1.Y = BPMaxXPoint.Y;
                                p1.Z = 0;


                                p2.X = BPMaxXPoint.X - DimensionCorrectionFactor;
                                p2.Y = BPMaxXPoint.Y;
                                p2.Z = -BPThickness;


                                // The text point is offset outward in both X and Y by
                                // DimensionCorrectionFactor2.
                                p3.X = BPMaxXPoint.X + DimensionCorrectionFactor2;
                                p3.Y = BPMaxXPoint.Y + DimensionCorrectionFactor2;

                                plane = Plane.ZX;
                                // Publishing both dimensions lets other code read the instances
                                // created in this call from Globals.Default.
                                Globals.Default.BPHorizontalDim = BPHorizontalDim;
                                Globals.Default.BPVerticalDim = BPVerticalDim;
                            }
                        }
                        else if (BPPointsList != null && BPPointsList.Count == 4)
                        {
                            // To Fix CBP-2962
                            if (this.BPMinXPoint != null && this.BPMinYPoint != null && this.BPMaxXPoint != null && this.BPMaxYPoint != null)
                            {
                                // In the polygon branches both thickness points are moved inward
                                // by DimensionCorrectionFactor from the max-X point. Only the sign
                                // of p3's Y offset differs: it is plus for four points and minus
                                // for six and seven.
                                p1.X = BPMaxXPoint.X - DimensionCorrectionFactor;
                                p1.Y = BPMaxXPoint.Y;
                                p1.Z = 0;


                                p2.X = BPMaxXPoint.X - DimensionCorrectionFactor;
                                p2.Y = BPMaxXPoint.Y;
                                p2.Z = -BPThickness;


                                p3.X = BPMaxXPoint.X + DimensionCorrectionFactor2;
                                p3.Y = BPMaxXPoint.Y + DimensionCorrectionFactor2;

                                plane = Plane.ZX;
                                // DrawAlignedDimension dimensions the edge from BPPointsList[0] to
                                // BPPointsList[1]. The start point is shifted by -0.1*ScaleFactor
                                // and the end by -0.07*ScaleFactor in X and Y; for example, with
                                // ScaleFactor 2 these shifts are -0.2 and -0.14. This branch
                                // assigns no Globals.Default dimension itself.
                                DrawAlignedDimension(new Point3D(BPPointsList[0].X - 0.1 * ScaleFactor, BPPointsList[0].Y - 0.1 * ScaleFactor, BPPointsList[0].Z), new Point3D(BPPointsList[1].X - 0.07 * ScaleFactor, BPPointsList[1].Y - 0.07 * ScaleFactor, BPPointsList[1].Z), BPThickness, DALRONO.TORMEREX.Shared.Constants.Const_BPTriangleDim, true);
                            }
                        }
                        else if (BPPointsList != null && BPPointsList.Count == 6)
                        {
                            // To Fix CBP-2962
                            if (this.BPMinXPoint != null && this.BPMinYPoint != null && this.BPMaxXPoint != null && this.BPMaxYPoint != null)
                            {
                                // Same thickness placement as the four-point branch, except that
                                // the text point sits below the max-X point rather than above it.
                                p1.X = BPMaxXPoint.X - DimensionCorrectionFactor;
                                p1.Y = BPMaxXPoint.Y;
                                p1.Z = 0;


                                p2.X = BPMaxXPoint.X - DimensionCorrectionFactor;
                                p2.Y = BPMaxXPoint.Y;
                                p2.Z = -BPThickness;


                                p3.X = BPMaxXPoint.X + DimensionCorrectionFactor2;
                                p3.Y = BPMaxXPoint.Y - DimensionCorrectionFactor2;

                                plane = Plane.ZX;
                                // For six points the start moves only in X by -0.1*ScaleFactor,
                                // and the end moves by -DimensionCorrectionFactor in X and
                                // +0.07*ScaleFactor in Y.
                                DrawAlignedDimension(new Point3D(BPPointsList[0].X - 0.1 * ScaleFactor, BPPointsList[0].Y, BPPointsList[0].Z), new Point3D(BPPointsList[1].X - DimensionCorrectionFactor, BPPointsList[1].Y + 0.07 * ScaleFactor, BPPointsList[1].Z), BPThickness, DALRONO.TORMEREX.Shared.Constants.Const_BPPentagonDim, true);
                            }
                        }
                        else if (BPPointsList != null && BPPointsList.Count == 7)
                        {
                            // To Fix CBP-2962
                            if (this.BPMinXPoint != null && this.BPMinYPoint != null && this.BPMaxXPoint != null && this.BPMaxYPoint != null)
                            {
                                // Thickness placement for seven points matches the six-point
                                // branch.
                                p1.X = BPMaxXPoint.X - DimensionCorrectionFactor;
                                p1.Y = BPMaxXPoint.Y;
                                p1.Z = 0;


                                p2.X = BPMaxXPoint.X - DimensionCorrectionFactor;
                                p2.Y = BPMaxXPoint.Y;
                                p2.Z = -BPThickness;


                                p3.X = BPMaxXPoint.X + DimensionCorrectionFactor2;
                                p3.Y = BPMaxXPoint.Y - DimensionCorrectionFactor2;

                                plane = Plane.ZX;
                                // For seven points both ends move by -0.1*ScaleFactor in X and
                                // -DimensionCorrectionFactor in Y.
                                DrawAlignedDimension(new Point3D(BPPointsList[0].X - 0.1 * ScaleFactor, BPPointsList[0].Y - DimensionCorrectionFactor, BPPointsList[0].Z), new Point3D(BPPointsList[1].X - 0.1 * ScaleFactor, BPPointsList[1].Y - DimensionCorrectionFactor, BPPointsList[1].Z), BPThickness, DALRONO.TORMEREX.Shared.Constants.Const_BPHexagonDim, true);
                            }
                        }
                        else if (BPPointsList != null && BPPointsList.Count == 9)
                        {
                            // To Fix CBP-2962
                            if (this.BPMinXPoint != null && this.BPMinYPoint != null && this.BPMaxXPoint != null && this.BPMaxYPoint != null)
                            {
                                // With nine points the thickness is taken at the min-Y point
                                // instead of the max-X point, moved by -DimensionCorrectionFactor
                                // in X.
                                p1.X = BPMinYPoint.X - DimensionCorrectionFactor;
                                p1.Y = BPMinYPoint.Y;
                                p1.Z = 0;


                                p2.X = BPMinYPoint.X - DimensionCorrectionFactor;
                                p2.Y = BPMinYPoint.Y;
                                p2.Z = -BPThickness;


                                p3.X = BPMinYPoint.X + DimensionCorrectionFactor2;
                                p3.Y = BPMinYPoint.Y - DimensionCorrectionFactor2;

                                plane = Plane.ZX;
                                // Both ends of the nine-point edge shift only in X, by
                                // -DimensionCorrectionFactor.
                                DrawAlignedDimension(new Point3D(BPPointsList[0].X - DimensionCorrectionFactor, BPPointsList[0].Y, BPPointsList[0].Z), new Point3D(BPPointsList[1].X - DimensionCorrectionFactor, BPPointsList[1].Y, BPPointsList[1].Z), BPThickness, DALRONO.TORMEREX.Shared.Constants.Const_BPOctagonDim, true);
                            }
                        }
                        else if (IsCircularCustomStandardBP)
                        {
                            // To Fix CBP-2962
                            if (this.BPMinXPoint != null && this.BPMinYPoint != null && this.BPMaxXPoint != null && this.BPMaxYPoint != null)
                            {
                                // The custom circular plate is dimensioned from
                                // CustomCircularBPSize, centred on the origin, and not from the
                                // extreme points, although the guard above still requires them.
                                // Example: with size 10 and DimensionCorrectionFactor2 1, p6 is
                                // (6, 0, -BPThickness).
                                Point3D p6 = new Point3D((CustomCircularBPSize / 2) + DimensionCorrectionFactor2, 0, -BPThickness);
                                // Example: with size 10 and DimensionCorrectionFactor 1, the ends
                                // are (-1, 5, 0) and (-1, -5, 0), a measured span of 10.
                                BPVerticalDim = new LinearDim(Plane.YX, new Point3D(-DimensionCorrectionFactor, CustomCircularBPSize / 2, 0), new Point3D(-DimensionCorrectionFactor, -(CustomCircularBPSize / 2), 0), p6, DimensionFontSize);
                                BPVerticalDim.LineTypeName = DALRONO.TORMEREX.Shared.Constants.Const_BPCircleDim;
                                BPVerticalDim.TextGap = DefaultDimTextGap - 0.5 * ScaleFactor;
                                BPVerticalDim.DimLinePosition = new Point3D(p6.X, 0, -BPThickness);
                                BPVerticalDim.Billboard = true;
                                BPVerticalDim.LeftArrowhead = arrowheadType.None;
                                BPVerticalDim.RightArrowhead = arrowheadType.None;
                                // Unlike the standard circle, this diameter is selectable with no
                                // anchor condition.
                                BPVerticalDim.Selectable = true;
                                BPVerticalDim.LineWeightMethod = colorMethodType.byEntity;
                                BPVerticalDim.LineWeight = DimensionlineThickness;
                                BPVerticalDim.ArrowheadSize = arrowHeadSize;
                                BPVerticalDim.Translate(0, 0, 0);
                                GraphicalEntityList.Add(BPVerticalDim);
                                p1.X = 0;
                                // Example: with size 10 and DimensionCorrectionFactor 1, p1.Y =
                                // -(5 - 1) = -4, so the thickness is measured 1 inside the lowest
                                // point of the circle.
                                p1.Y = -(CustomCircularBPSize / 2 - DimensionCorrectionFactor);
                                p1.Z = 0;


                                p2.X = 0;
                                p2.Y = -(CustomCircularBPSize / 2 - DimensionCorrectionFactor);
                                p2.Z = -BPThickness;


                                // A fixed offset of 2 beyond the radius is used here rather than
                                // DimensionCorrectionFactor2. With size 10 the text point is (-7,
                                // -7).
                                p3.X = -(CustomCircularBPSize / 2) - 2;
                                p3.Y = -(CustomCircularBPSize / 2) - 2;

                                // As with the standard circle, the thickness points share X 0,
                                // hence the ZY plane.
                                plane = Plane.ZY;
                                Globals.Default.BPVerticalDim = BPVerticalDim;
                                Globals.Default.BPHorizontalDim = null;
                            }
                        }
                    }
                    else if (IsCustomBP)
                    {
                        // This branch is guarded only on CustomBPPoints holding at least one
                        // point, yet both dimensions read the four extreme points.
                        if (CustomBPPoints != null && CustomBPPoints.Count > 0)
                        {
                            Point3D p4 = new Point3D(BPMinXPoint.X - DimensionCorrectionFactor2, BPMinYPoint.Y - DimensionCorrectionFactor2, -BPThickness);
                            // Unlike the five-point rectangle, the ends lie exactly on the min-Y
                            // line, with no inward offset.
                            BPHorizontalDim = new LinearDim(Plane.XY, new Point3D(BPMaxXPoint.X, BPMinYPoint.Y, 0), new Point3D(BPMinXPoint.X, BPMinYPoint.Y, 0), p4, DimensionFontSize);
                            BPHorizontalDim.LineTypeName = DALRONO.TORMEREX.Shared.Constants.Const_BPHorizontalDim;
                            BPHorizontalDim.TextGap = -DefaultDimTextGap;
                            BPHorizontalDim.DimLinePosition = new Point3D(0, p4.Y, -BPThickness);
                            BPHorizontalDim.Billboard = true;
                            BPHorizontalDim.LeftArrowhead = arrowheadType.None;
                            BPHorizontalDim.RightArrowhead = arrowheadType.None;
                            // Selectable when the selected anchor's AnchorFamilyID is 72 or sk is
                            // 4. A null anchor makes the first test false, leaving the decision to
                            // sk.
                            BPHorizontalDim.Selectable = (DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor?.AnchorFamilyID == 72 || sk == 4) ? true : false;
                            BPHorizontalDim.LineWeightMethod = colorMethodType.byEntity;
                            BPHorizontalDim.LineWeight = DimensionlineThickness;
                            BPHorizontalDim.ArrowheadSize = arrowHeadSize;
                            BPHorizontalDim.Translate(0, 0, 0);
                            GraphicalEntityList.Add(BPHorizontalDim);

                            Point3D p5 = new Point3D(BPMaxXPoint.X + DimensionCorrectionFactor2, BPMinYPoint.Y - DimensionCorrectionFactor2, -BPThickness);
                            // Runs from the max-Y point to (BPMaxXPoint.X, BPMinYPoint.Y), so on
                            // an irregular outline the two ends can have different X values.
                            BPVerticalDim = new LinearDim(Plane.YX, new Point3D(BPMaxYPoint.X, BPMaxYPoint.Y, 0), new Point3D(BPMaxXPoint.X, BPMinYPoint.Y, 0), p5, DimensionFontSize);
                            BPVerticalDim.LineTypeName = DALRONO.TORMEREX.Shared.Constants.Const_BPVerticalDim;
                            BPVerticalDim.TextGap = DefaultDimTextGap - 0.5 * ScaleFactor;
                            BPVerticalDim.DimLinePosition = new Point3D(p5.X, 0, -BPThickness);
                            BPVerticalDim.Billboard = true;
                            BPVerticalDim.LeftArrowhead = arrowheadType.None;
                            BPVerticalDim.RightArrowhead = arrowheadType.None;
                            BPVerticalDim.Selectable = (DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor?.AnchorFamilyID == 72 || sk == 4) ? true : false;
                            BPVerticalDim.LineWeightMethod = colorMethodType.byEntity;
                            BPVerticalDim.LineWeight = DimensionlineThickness;
                            BPVerticalDim.ArrowheadSize = arrowHeadSize;
                            BPVerticalDim.Translate(0, 0, 0);


                            //Dimension text should not change for CBP custom shapes when the design unit changes.
                            if (Globals.Default.ToCurrentDesignUnit != Globals.Default.TempCurrentDesignUnit)
                            {
                                // TextOverride replaces the generated label with Distance
                                // formatted as a plain number string, fixing the shown value at
                                // the measured model distance. Only the vertical dimension gets
                                // this override, and only while ToCurrentDesignUnit and
                                // TempCurrentDesignUnit differ.
                                BPVerticalDim.TextOverride = BPVerticalDim.Distance.ToString();
                            }
                            GraphicalEntityList.Add(BPVerticalDim);

                            // For custom plates the thickness points sit exactly at the max-X
                            // point, with no inward shift.
                            p1.X = BPMaxXPoint.X;
                            p1.Y = BPMaxXPoint.Y;
                            p1.Z = 0;


                            p2.X = BPMaxXPoint.X;
                            p2.Y = BPMaxXPoint.Y;
                            p2.Z = -BPThickness;


                            p3.X = BPMaxXPoint.X + DimensionCorrectionFactor2;
                            p3.Y = BPMaxXPoint.Y - DimensionCorrectionFactor2;

                            plane = Plane.ZX;

                            // The same two instances just added to GraphicalEntityList are shared
                            // through Globals.Default.
                            Globals.Default.BPHorizontalDim = BPHorizontalDim;
                            Globals.Default.BPVerticalDim = BPVerticalDim;
                        }
                    }
                    else if (BPPointsList != null && BPPointsList.Count == 5)
                    {
                        // To Fix CBP-2962
                        if (this.BPMinXPoint != null && this.BPMinYPoint != null && this.BPMaxXPoint != null && this.BPMaxYPoint != null)
                        {
                            // The plain five-point plate repeats the custom-standard five-point
                            // geometry: bottom and right edges moved inward, with text points
                            // beyond the two lower corners.
                            Point3D p4 = new Point3D(BPMinXPoint.X - DimensionCorrectionFactor2, BPMinYPoint.Y - DimensionCorrectionFactor2, -BPThickness);
                            BPHorizontalDim = new LinearDim(Plane.XY, new Point3D(BPMaxXPoint.X, BPMinYPoint.Y + DimensionCorrectionFactor, 0), new Point3D(BPMinXPoint.X, BPMinYPoint.Y + DimensionCorrectionFactor, 0), p4, DimensionFontSize);
                            BPHorizontalDim.LineTypeName = DALRONO.TORMEREX.Shared.Constants.Const_BPHorizontalDim;
                            BPHorizontalDim.TextGap = -DefaultDimTextGap;
                            BPHorizontalDim.DimLinePosition = new Point3D(0, p4.Y, -BPThickness);
                            BPHorizontalDim.Billboard = true;
                            BPHorizontalDim.LeftArrowhead = arrowheadType.None;
                            BPHorizontalDim.RightArrowhead = arrowheadType.None;
                            BPHorizontalDim.Selectable = true;
                            BPHorizontalDim.LineWeightMethod = colorMethodType.byEntity;
                            BPHorizontalDim.LineWeight = DimensionlineThickness;
                            BPHorizontalDim.ArrowheadSize = arrowHeadSize;
                            BPHorizontalDim.Translate(0, 0, 0);
                            GraphicalEntityList.Add(BPHorizontalDim);

                            Point3D p5 = new Point3D(BPMaxXPoint.X + DimensionCorrectionFactor2, BPMinYPoint.Y - DimensionCorrectionFactor2, -BPThickness);
                            BPVerticalDim = new LinearDim(Plane.YX, new Point3D(BPMaxXPoint.X - DimensionCorrectionFactor, BPMaxYPoint.Y, 0), new Point3D(BPMaxXPoint.X - DimensionCorrectionFactor, BPMinYPoint.Y, 0), p5, DimensionFontSize);
                            BPVerticalDim.LineTypeName = DALRONO.TORMEREX.Shared.Constants.Const_BPVerticalDim;
                            BPVerticalDim.TextGap = DefaultDimTextGap - 0.5 * ScaleFactor;
                            BPVerticalDim.DimLinePosition = new Point3D(p5.X, 0, -BPThickness);
                            BPVerticalDim.Billboard = true;
                            BPVerticalDim.LeftArrowhead = arrowheadType.None;
                            BPVerticalDim.RightArrowhead = arrowheadType.None;
                            // Both plan dimensions are selectable here without any anchor or shape
                            // condition.
                            BPVerticalDim.Selectable = true;
                            BPVerticalDim.LineWeightMethod = colorMethodType.byEntity;
                            BPVerticalDim.LineWeight = DimensionlineThickness;
                            BPVerticalDim.ArrowheadSize = arrowHeadSize;
                            BPVerticalDim.Translate(0, 0, 0);
                            GraphicalEntityList.Add(BPVerticalDim);

                            p1.X = BPMaxXPoint.X;
                            p1.Y = BPMaxXPoint.Y;
                            p1.Z = 0;


                            // p2 is moved inward by DimensionCorrectionFactor while p1 stays on
                            // the max-X point, so the two ends are not vertically aligned.
                            p2.X = BPMaxXPoint.X - DimensionCorrectionFactor;
                            p2.Y = BPMaxXPoint.Y;
                            p2.Z = -BPThickness;


                            p3.X = BPMaxXPoint.X + DimensionCorrectionFactor2;
                            p3.Y = BPMaxXPoint.Y + DimensionCorrectionFactor2;

                            plane = Plane.ZX;
                        }
                        // These assignments sit outside the extreme-point guard, so when that
                        // guard fails they publish whatever BPHorizontalDim and BPVerticalDim
                        // already held.
                        Globals.Default.BPHorizontalDim = BPHorizontalDim;
                        Globals.Default.BPVerticalDim = BPVerticalDim;
                    }
                    else if (BPPointsList != null && BPPointsList.Count == 4)
                    {
                        // To Fix CBP-2962
                        if (this.BPMinXPoint != null && this.BPMinYPoint != null && this.BPMaxXPoint != null && this.BPMaxYPoint != null)
                        {
                            // The remaining point-count branches mirror their custom-standard
                            // counterparts offset for offset; only the outer flags differ.
                            p1.X = BPMaxXPoint.X - DimensionCorrectionFactor;
                            p1.Y = BPMaxXPoint.Y;
                            p1.Z = 0;


                            p2.X = BPMaxXPoint.X - DimensionCorrectionFactor;
                            p2.Y = BPMaxXPoint.Y;
                            p2.Z = -BPThickness;


                            p3.X = BPMaxXPoint.X + DimensionCorrectionFactor2;
                            p3.Y = BPMaxXPoint.Y + DimensionCorrectionFactor2;

                            plane = Plane.ZX;
                            // The triangle edge uses the same -0.1 and -0.07 ScaleFactor nudges as
                            // in the custom-standard four-point branch.
                            DrawAlignedDimension(new Point3D(BPPointsList[0].X - 0.1 * ScaleFactor, BPPointsList[0].Y - 0.1 * ScaleFactor, BPPointsList[0].Z), new Point3D(BPPointsList[1].X - 0.07 * ScaleFactor, BPPointsList[1].Y - 0.07 * ScaleFactor, BPPointsList[1].Z), BPThickness, DALRONO.TORMEREX.Shared.Constants.Const_BPTriangleDim, true);
                        }
                    }
                    else if (BPPointsList != null && BPPointsList.Count == 6)
                    {
                        // To Fix CBP-2962
                        if (this.BPMinXPoint != null && this.BPMinYPoint != null && this.BPMaxXPoint != null && this.BPMaxYPoint != null)
                        {
                            p1.X = BPMaxXPoint.X - DimensionCorrectionFactor;
                            p1.Y = BPMaxXPoint.Y;
                            p1.Z = 0;


                            p2.X = BPMaxXPoint.X - DimensionCorrectionFactor;
                            p2.Y = BPMaxXPoint.Y;
                            p2.Z = -BPThickness;


                            p3.X = BPMaxXPoint.X + DimensionCorrectionFactor2;
                            p3.Y = BPMaxXPoint.Y - DimensionCorrectionFactor2;

                            plane = Plane.ZX;
                            // The pentagon edge uses the same start and end shifts as in the
                            // custom-standard six-point branch.
                            DrawAlignedDimension(new Point3D(BPPointsList[0].X - 0.1 * ScaleFactor, BPPointsList[0].Y, BPPointsList[0].Z), new Point3D(BPPointsList[1].X - DimensionCorrectionFactor, BPPointsList[1].Y + 0.07 * ScaleFactor, BPPointsList[1].Z), BPThickness, DALRONO.TORMEREX.Shared.Constants.Const_BPPentagonDim, true);
                        }
                    }
                    else if (BPPointsList != null && BPPointsList.Count == 7)
                    {
                        // To Fix CBP-2962
                        if (this.BPMinXPoint != null && this.BPMinYPoint != null && this.BPMaxXPoint != null && this.BPMaxYPoint != null)
                        {
                            p1.X = BPMaxXPoint.X - DimensionCorrectionFactor;
                            p1.Y = BPMaxXPoint.Y;
                            p1.Z = 0;


                            p2.X = BPMaxXPoint.X - DimensionCorrectionFactor;
                            p2.Y = BPMaxXPoint.Y;
                            p2.Z = -BPThickness;


                            p3.X = BPMaxXPoint.X + DimensionCorrectionFactor2;
                            p3.Y = BPMaxXPoint.Y - DimensionCorrectionFactor2;

                            plane = Plane.ZX;
                            // The hexagon edge is moved by -0.1*ScaleFactor in X and
                            // -DimensionCorrectionFactor in Y at both ends.
                            DrawAlignedDimension(new Point3D(BPPointsList[0].X - 0.1 * ScaleFactor, BPPointsList[0].Y - DimensionCorrectionFactor, BPPointsList[0].Z), new Point3D(BPPointsList[1].X - 0.1 * ScaleFactor, BPPointsList[1].Y - DimensionCorrectionFactor, BPPointsList[1].Z), BPThickness, DALRONO.TORMEREX.Shared.Constants.Const_BPHexagonDim, true);
                        }
                    }
                    else if (BPPointsList != null && BPPointsList.Count == 9)
                    {
                        // To Fix CBP-2962
                        if (this.BPMinXPoint != null && this.BPMinYPoint != null && this.BPMaxXPoint != null && this.BPMaxYPoint != null)
                        {
                            // Nine-point plates again take the thickness at the min-Y point rather
                            // than the max-X point.
                            p1.X = BPMinYPoint.X - DimensionCorrectionFactor;
                            p1.Y = BPMinYPoint.Y;
                            p1.Z = 0;


                            p2.X = BPMinYPoint.X - DimensionCorrectionFactor;
                            p2.Y = BPMinYPoint.Y;
                            p2.Z = -BPThickness;


                            p3.X = BPMinYPoint.X + DimensionCorrectionFactor2;
                            p3.Y = BPMinYPoint.Y - DimensionCorrectionFactor2;

                            plane = Plane.ZX;
                            // The octagon edge ends move only in X, by -DimensionCorrectionFactor.
                            DrawAlignedDimension(new Point3D(BPPointsList[0].X - DimensionCorrectionFactor, BPPointsList[0].Y, BPPointsList[0].Z), new Point3D(BPPointsList[1].X - DimensionCorrectionFactor, BPPointsList[1].Y, BPPointsList[1].Z), BPThickness, DALRONO.TORMEREX.Shared.Constants.Const_BPOctagonDim, true);
                        }
                    }

                }

                // The second pass repeats the plate check and turns the p1, p2, p3 and plane left
                // by whichever branch ran into the thickness dimension.
                if (!NoBP && BPMesh != null)
                {
                    // Lifting p2 by 0.019 makes the measured span 0.019 shorter than BPThickness;
                    // for example, with BPThickness 1 the ends are at Z 0 and -0.981. The label is
                    // set from BPThicknessDisplayValue below, so this shift does not change the
                    // shown text.
                    p2.Z = p2.Z + 0.019;
                    BPHeightDim = new LinearDim(plane, p1, p2, p3, DimensionFontSize);
                    BPHeightDim.LineTypeName = DALRONO.TORMEREX.Shared.Constants.Const_BpHeightDim;
                    BPHeightDim.TextGap = DefaultDimTextGap - 0.5 * ScaleFactor;
                    // Thin plates (under 1) and embedded anchors get the dimension line above the
                    // top face. Example: with BPThickness 0.5 and ScaleFactor 1 the line sits at Z
                    // 1.3, pushed outward in X by DimensionCorrectionFactor2.
                    if (BPThickness < 1 || Globals.Default.IsEmbeddedAnchor)
                    {
                        BPHeightDim.DimLinePosition = new Point3D(p3.X + DimensionCorrectionFactor2, p3.Y, BPThickness + 0.8 * ScaleFactor);
                    }
                    else
                    {
                        // Otherwise the line sits at mid-depth; for example, BPThickness 2 places
                        // it at Z -1.
                        BPHeightDim.DimLinePosition = new Point3D(p3.X, p3.Y, -BPThickness / 2);
                    }
                    BPHeightDim.Billboard = true;
                    BPHeightDim.ArrowheadSize = 0.4 * ScaleFactor;
                    BPHeightDim.LeftArrowhead = arrowheadType.None;
                    BPHeightDim.RightArrowhead = arrowheadType.None;
                    BPHeightDim.Selectable = true;
                    // The label comes from BPThicknessDisplayValue rather than the measured
                    // distance between p1 and p2.
                    BPHeightDim.TextOverride = BPThicknessDisplayValue.ToString();
                    // MarginalMedium places the text using the library's marginal-medium text
                    // position rather than the default.
                    BPHeightDim.TextLocation = elementPositionType.MarginalMedium;
                    BPHeightDim.LineWeightMethod = colorMethodType.byEntity;
                    BPHeightDim.LineWeight = DimensionlineThickness;
                    BPHeightDim.Translate(0, 0, 0);
                    // Appended last, after any plan or aligned dimensions from the shape branch.
                    GraphicalEntityList.Add(BPHeightDim);
                }
            }
            catch (EyeshotException exp)
            {
                // Clearing is3DRendered marks the render as failed. Dimensions added before the
                // throw stay in GraphicalEntityList.
                is3DRendered = false;
                applicationLogger.ErrorAsync("Eyeshot : Error in function DrawBPDimensions() : ", exp);
                // The user gets the localized loading-error message box, and the method returns
                // normally.
                WPFMessageBox.Show(LocalizedText.ZalleVo,
                                  LocalizedText.LoadingError,
                                  WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            catch (Exception ex)
            {
                // Any other exception, such as a NullReferenceException from an unset extreme
                // point, is handled in the same way but logged with a different prefix.
                is3DRendered = false;
                applicationLogger.ErrorAsync("CBP - Error in function DrawBPDimensions(): ", ex);
                WPFMessageBox.Show(LocalizedText.ZalleVo,
                                LocalizedText.LoadingError,
                                                                WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }
        #endregion
    }
}
