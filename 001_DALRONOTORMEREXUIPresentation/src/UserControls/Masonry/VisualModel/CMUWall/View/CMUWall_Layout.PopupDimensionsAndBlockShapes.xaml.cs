/*
 * Draws measurement annotations into the Eyeshot wall viewport, builds hollow masonry block
 * solids, and pushes geometry-driven values back to the input controls through the messenger. The
 * dimension methods first remove their previous entity and then rebuild it from shared layout
 * fields such as ScaleFactor, BPThickness and the standoff values, so calling them again replaces
 * rather than duplicates a dimension. Every block builder follows the same path: subtract a row of
 * rounded-rectangle cells from a BlockW-deep outline, extrude the remainder to the given height,
 * and give it a gray, non-selectable "wall" style. Rendering failures are logged and clear
 * is3DRendered instead of propagating.
 */
using devDept;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using static DALRONO.TORMEREX.Shared.Constants;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using Color = System.Drawing.Color;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    /// <summary>
    /// Interaction logic for CMUWall_Layout.xaml
    /// </summary>
    public partial class CMUWall_Layout : UserControl
    {
        #region public functions
        /// <summary>
        /// Closes the popup by setting HidePopup.IsOpen to false; any exception from the popup is
        /// logged and swallowed so callers never see it.
        /// </summary>
        public void ShowOrHidePopup(bool _popUp)
        {
            try
            {
                HidePopup.IsOpen = false;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function ShowOrHidePopup(): ", ex);
            }
        }
        #endregion public functions

        #region private functions
        private void DrawBMThicknessDimension()
        {
            try
            {
                // Both extreme points must already have been captured from the block-module
                // geometry; without them no dimension is drawn and any existing BMHeightDim stays
                // in place.
                if (BMMinYPoint != null && BMMinXPoint != null)
                {
                    // Removes the previous thickness dimension before building a new one, so
                    // repeated calls keep only one of these dimensions in the viewport.
                    RemoveEntityFromViewport(BMHeightDim);
                    // Takes the smaller of StandOffDistance and StandOffValue(); for example 2.0
                    // against 1.5 gives 1.5, which is later used to push the dimension down below
                    // the part.
                    double StandOffCalculation = StandOffDistance <= StandOffValue() ? StandOffDistance : StandOffValue();
                    // BMMinXPoint is moved up by DimensionCorrectionFactor in place before it
                    // becomes the dimension's first point.
                    BMMinXPoint.Y = BMMinXPoint.Y + DimensionCorrectionFactor;

                    // The direction point sits below the lowest Y by DimensionCorrectionFactor2,
                    // which places the dimension on the near side of the block when it is built on
                    // the ZY plane.
                    Point3D Direction = new Point3D(BMMinXPoint.X, (BMMinYPoint.Y - DimensionCorrectionFactor2), 0);
                    Plane WorkingPlaneForDimension = Plane.ZY;
                    // For the face-shell bond beam preset the measured depth is extended by 1.3
                    // scaled units; with BMThickness 8 and ScaleFactor 1, RequiredZ becomes 9.3,
                    // while other presets use 8 unchanged.
                    double RequiredZ = Globals.Default.SelectedDesignPreset == DesignPresets.FaceShellBondBeamUnit ? BMThickness + (1.3 * ScaleFactor) : BMThickness;

                    // The dimension runs along Z from BMMinXPoint to RequiredZ, and its line sits
                    // at half of RequiredZ. The shown text is BMThicknessDisplayValue rather than
                    // the measured length, so the label can differ from the drawn span.
                    BMHeightDim = new LinearDim(WorkingPlaneForDimension, BMMinXPoint, new Point3D(BMMinXPoint.X, BMMinYPoint.Y + DimensionCorrectionFactor, RequiredZ), Direction, DimensionFontSize)
                    {
                        LineTypeName = Const_BmHeightDim,
                        TextGap = DefaultDimTextGap - 0.5 * ScaleFactor,
                        DimLinePosition = new Point3D(BMMinXPoint.X, BMMinYPoint.Y - DimensionCorrectionFactor2, RequiredZ / 2),
                        Billboard = true,
                        LeftArrowhead = arrowheadType.ArrowFilled,
                        RightArrowhead = arrowheadType.ArrowFilled,
                        Selectable = true,
                        TextOverride = BMThicknessDisplayValue.ToString()
                    };
                    BMHeightDim.LineWeightMethod = colorMethodType.byLayer;
                    BMHeightDim.LineWeight = DimensionlineThickness;
                    BMHeightDim.ArrowheadSize = arrowHeadSize;
                    // The dimension is shifted below the part: with RequiredZ 8 and a standoff of
                    // 1.5 it moves by -9.5 when the anchor is embedded. Otherwise the base plate
                    // thickness is subtracted as well, so with BPThickness 1 it moves by -10.5.
                    if (Globals.Default.IsEmbeddedAnchor) { BMHeightDim.Translate(0, 0, -(RequiredZ + StandOffCalculation)); }
                    else { BMHeightDim.Translate(0, 0, -(RequiredZ + BPThickness + StandOffCalculation)); }
                    // Queued in GraphicalEntityList, unlike the eccentricity dimensions, which are
                    // added straight to ViewportLayout_CMUWall.Entities.
                    GraphicalEntityList.Add(BMHeightDim);
                }
            }
            catch (EyeshotException ex)
            {
                // Marks the 3D scene as not rendered so the rest of the control can tell that the
                // drawing did not complete.
                is3DRendered = false;
                applicationLogger.ErrorAsync("Eyeshot : Error in function DrawBMThicknessDimension() : ", ex);
            }
            catch (Exception ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("CMUWall - Error in function DrawBMThicknessDimension(): ", ex);
            }
        }
        /// <summary>
        /// Draws up to two dimensions that show the profile center's X and Y offsets. Each one is
        /// drawn only when the matching component of ProfileEccentricity is nonzero, and MaxX and
        /// MinY place the second point just beyond the profile outline.
        /// </summary>
        private void DrawProfileEccentricityDimensions(Point3D ProfileCenter, double MaxX, double MinY)
        {
            try
            {
                // Both old dimensions are removed first, so an axis whose eccentricity has become
                // zero is left without a dimension instead of showing a stale one.
                RemoveEntityFromViewport(ProfileEccentricityHorizontalDim);
                RemoveEntityFromViewport(ProfileEccentricityVerticalDim);

                Point3D direction = new Point3D(0, 0, BPThickness + (0.15 * ScaleFactor));
                Point3D ProEcc = new Point3D();
                Point3D ProfileNewEccentricity = new Point3D();
                ProEcc.X = ProfileCenter.X;
                ProEcc.Y = ProfileCenter.Y;
                // This Z offset of 0.15 is not multiplied by ScaleFactor, while the direction
                // vector above is; the two match only when ScaleFactor is 1.
                ProEcc.Z = BPThickness + 0.15; // Constant 
                // The horizontal dimension's second point is at half of the center's X and sits
                // one scaled unit outside MinY, with Z raised above the base plate plus the
                // profile thickness.
                if (ProfileEccentricity.X != 0)
                {
                    ProfileNewEccentricity.X = ProEcc.X / 2;
                    // The Y offset moves away from the origin: a MinY of 3 becomes 4 and a MinY of
                    // -3 becomes -4 when ScaleFactor is 1.
                    if (MinY >= 0)
                    {
                        ProfileNewEccentricity.Y = MinY + (1 * ScaleFactor);
                    }
                    else
                    {
                        ProfileNewEccentricity.Y = MinY - (1 * ScaleFactor);
                    }
                    ProfileNewEccentricity.Z = BPThickness + ProfileThickness + (1 * ScaleFactor);
                    ProfileEccentricityHorizontalDim = DrawLinearDimension(Plane.XY, direction, ProEcc, ProfileNewEccentricity, 2, Const_ProfileEccentricityHorizontal, -0.5, false);
                    if (Globals.Default.ToCurrentDesignUnit != Globals.Default.TempCurrentDesignUnit)
                    {
                        // The label shows the profile center's X coordinate as plain text, with no
                        // unit conversion applied in either branch.
                        ProfileEccentricityHorizontalDim.TextOverride = ProEcc.X.ToString();
                    }
                    else
                    {
                        ProfileEccentricityHorizontalDim.TextOverride = ProEcc.X.ToString();
                    }
                    // Places the text beside the dimension line rather than over it.
                    ProfileEccentricityHorizontalDim.TextLocation = elementPositionType.DimLineAside;

                    // Added directly to the viewport's entity collection instead of being queued
                    // in GraphicalEntityList.
                    ViewportLayout_CMUWall.Entities.Add(ProfileEccentricityHorizontalDim);
                }

                // This mirrors the horizontal case with the axes swapped: X is placed one scaled
                // unit beyond MaxX, away from the origin, and Y is set to half of the center's Y.
                if (ProfileEccentricity.Y != 0)
                {
                    // With ScaleFactor 1, a MaxX of 5 gives 6 and a MaxX of -5 gives -6.
                    if (MaxX >= 0)
                    {
                        ProfileNewEccentricity.X = MaxX + (1 * ScaleFactor);
                    }
                    else
                    {
                        ProfileNewEccentricity.X = MaxX - (1 * ScaleFactor);
                    }
                    ProfileNewEccentricity.Y = ProEcc.Y / 2;
                    ProfileNewEccentricity.Z = BPThickness + ProfileThickness + (1 * ScaleFactor);
                    ProfileEccentricityVerticalDim = DrawLinearDimension(Plane.YX, direction, ProEcc, ProfileNewEccentricity, 2, Const_ProfileEccentricityVertical, 0.5, false);
                    if (Globals.Default.ToCurrentDesignUnit != Globals.Default.TempCurrentDesignUnit)
                    {
                        ProfileEccentricityVerticalDim.TextOverride = ProEcc.Y.ToString();
                    }
                    else
                    {
                        ProfileEccentricityVerticalDim.TextOverride = ProEcc.Y.ToString();
                    }
                    ProfileEccentricityVerticalDim.TextLocation = elementPositionType.DimLineAside;
                    // Like the horizontal dimension, this one goes straight into
                    // ViewportLayout_CMUWall.Entities.
                    ViewportLayout_CMUWall.Entities.Add(ProfileEccentricityVerticalDim);
                }
            }
            catch (EyeshotException ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("Eyeshot : Error in function DrawProfileEccentricityDimensions() : ", ex);
                // Unlike the other drawing methods here, a failure also shows a localized
                // loading-error message box to the user besides logging it.
                WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            catch (Exception ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("CMUWall - Error in function DrawProfileEccentricityDimensions(): ", ex);
                WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }
        /// <summary>
        /// Sends a CMUWall_LayoutInput with the geometry name, its new value and the callback flag
        /// through Messenger.Default, so recipients registered for that type can update their
        /// controls from the model.
        /// </summary>
        private void TriggerValueChangeFromGeometryToControls(string GeometryName, double Value, bool CallBack)
        {
            try
            {
                Messenger.Default.Send<CMUWall_LayoutInput>(new CMUWall_LayoutInput() { _CMUWall_LayoutInputName = GeometryName, _CMUWall_LayoutInputValue = Value, isCallBackRequired = CallBack });
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : Error in function TriggerValueChangeFromGeometryToControls() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function TriggerValueChangeFromGeometryToControls(): ", ex);
            }
        }
        /// <summary>
        /// Same message as the two-value overload, but it also sets isEdgeEnable from Flag so the
        /// receiver gets the edge state together with the value.
        /// </summary>
        private void TriggerValueChangeFromGeometryToControls(string GeometryName, double Value, bool Flag, bool CallBack)
        {
            try
            {
                Messenger.Default.Send<CMUWall_LayoutInput>(new CMUWall_LayoutInput() { _CMUWall_LayoutInputName = GeometryName, _CMUWall_LayoutInputValue = Value, isEdgeEnable = Flag, isCallBackRequired = CallBack });
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : Error in function TriggerValueChangeFromGeometryToControls() Overloaded-1 : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function TriggerValueChangeFromGeometryToControls() Overloaded-1 : ", ex);
            }
        }

        /// <summary>
        /// Sends only the name and the callback flag, leaving _CMUWall_LayoutInputValue at its
        /// default, for notifications that carry no number.
        /// </summary>
        private void TriggerValueChangeFromGeometryToControls(string GeometryName, bool CallBack)
        {
            try
            {
                Messenger.Default.Send<CMUWall_LayoutInput>(new CMUWall_LayoutInput() { _CMUWall_LayoutInputName = GeometryName, isCallBackRequired = CallBack });
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : Error in function TriggerValueChangeFromGeometryToControls() Overloaded-2 : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function TriggerValueChangeFromGeometryToControls(): Overloaded-2 ", ex);
            }
        }
        /// <summary>
        /// Builds a running block of length len with three cells, cut so that the right end opens
        /// past the outline. Unlike its right-hand counterpart it has no exception handling, so
        /// failures reach the caller.
        /// </summary>
        private Solid CreateRunningLeftBlock(double height, double len)
        {
            var outer = Region.CreateRectangle(len, BlockW, false);
            double innerH = BlockW - 2 * FaceShellT;
            double innerW = (len - FaceShellT - 2 * WebT - earL) / 2;
            List<Region> holes = new List<Region>();
            double offset = FaceShellT;


            // With len 16, FaceShellT 1, WebT 1 and earL 2, innerW is 5.5 and the cells start at x
            // = 1, 7.5 and 14. The third cell runs to 19.5, beyond the outline at 16, so the
            // difference cuts away the right end web and only the face shells remain there.
            for (int i = 0; i < 3; ++i)
            {
                double innerWSave = innerW;
                using (var r = Region.CreateRoundedRectangle(innerWSave, innerH, cornerR, false))
                {
                    r.Translate(offset, FaceShellT, 0);
                    holes.Add(r);
                }
                offset += innerWSave + WebT;
            }
            // Subtracting the cells from the outline leaves the face shells and webs, which are
            // then extruded along Z to the course height.
            Solid solid = Region
            .Difference(outer, holes.ToArray())
            .ExtrudeAsSolid(height, deviation);
            // All block builders give their solids the same style: light gray, non-selectable, and
            // on the "wall" line type.
            solid.ColorMethod = colorMethodType.byLayer;
            solid.Color = Color.LightGray;
            solid.Selectable = false;
            solid.LineTypeName = "wall";

            return solid;
        }
        /// <summary>
        /// This is the mirror image of CreateRunningLeftBlock: the three cells are shifted so that
        /// the left end opens instead of the right.
        /// </summary>
        private Solid CreateRunningRightBlock(double height, double len)
        {
            Solid solid = null;
            try
            {
                using (var outer = Region.CreateRectangle(len, BlockW, false))
                {
                    double innerH = BlockW - 2 * FaceShellT;
                    double innerW = (len - FaceShellT - 2 * WebT - earL) / 2;
                    List<Region> holes = new List<Region>();
                    // With the same sample values (innerW 5.5, earL 2) the first cell starts at
                    // -3.5 and ends at 2, cutting through the left edge. The next cells run 3 to
                    // 8.5 and 9.5 to 15, which leaves a one-unit face shell at the right end of
                    // the 16-unit block.
                    double offset = earL - innerW;


                    for (int i = 0; i < 3; ++i)
                    {
                        double innerWSave = innerW;
                        using (var r = Region.CreateRoundedRectangle(innerWSave, innerH, cornerR, false))
                        {
                            r.Translate(offset, FaceShellT, 0);
                            holes.Add(r);
                        }
                        offset += innerWSave + WebT;
                    }

                    using (var region = Region.Difference(outer, holes.ToArray()))
                    {
                        solid = region.ExtrudeAsSolid(height, deviation);
                    }

                    solid.ColorMethod = colorMethodType.byLayer;
                    solid.Color = Color.LightGray;
                    solid.LineTypeName = "wall";
                    solid.Selectable = false;
                }
            }
            catch (Exception ex)
            {
                // Logs the failure, and the method then returns null, so callers must cope with a
                // missing solid.
                applicationLogger.ErrorAsync("CMUWall - Error in function CreateRunningRightBlock(): ", ex);
            }
            return solid;
        }
        /// <summary>
        /// Builds a two-cell corner block whose right end is cut open. The openLeft argument is not
        /// read, so the result is the same for either value.
        /// </summary>
        private Solid CreateLeftCornerBlock(double height, double len, bool openLeft)
        {
            double innerH = BlockW - 2 * FaceShellT;

            Solid solid = null;
            using (var outer = Region.CreateRectangle(len, BlockW, false))
            {
                // With len 16, FaceShellT 1, WebT 1 and cornerR 0.5, the first cell is 6.5 wide
                // (from 1 to 7.5) and the web runs from 7.5 to 8.5. The second cell is 8 wide
                // (from 8.5 to 16.5), so it overshoots the outline by cornerR and its rounded
                // corners fall outside, leaving a square open end.
                double secondWebWidth = len / 2 - FaceShellT - WebT / 2;
                double firstWebWidth = len / 2 - WebT / 2 + cornerR;

                List<Region> holes = new List<Region>();
                double offset = FaceShellT;
                double yOffset = FaceShellT;
                // The loop uses secondWebWidth first and firstWebWidth second, so the closed,
                // end-shell side is on the left.
                for (int i = 0; i < 2; ++i)
                {
                    double innerWSave = i == 0 ? secondWebWidth : firstWebWidth;

                    using (var r = Region.CreateRoundedRectangle(innerWSave, innerH, cornerR, false))
                    {
                        r.Translate(offset, yOffset, 0);
                        holes.Add(r);
                    }
                    offset += innerWSave + WebT;
                }

                using (var region = Region.Difference(outer, holes.ToArray()))
                {
                    solid = region.ExtrudeAsSolid(height, deviation);
                    solid.ColorMethod = colorMethodType.byLayer;
                    solid.Color = Color.LightGray;
                    solid.LineTypeName = "wall";
                    solid.Selectable = false;
                }

            }
            return solid;
        }
        /// <summary>
        /// Builds a half-length corner block of HalfBlockL with two equal cells, laid out from a
        /// left end shell so that the second cell can run past the right edge.
        /// </summary>
        private Solid CreateLeftCornerHalfBlock(double height)
        {
            double innerH = BlockW - (2 * FaceShellT);
            Solid solid = null;
            using (var outer = Region.CreateRectangle(HalfBlockL, BlockW, false))
            {

                // With HalfBlockL 8, FaceShellT 1, WebT 1 and earL 2, innerW is 4 and the cells
                // span 1 to 5 and 6 to 10, so the second one opens the right end of the 8-unit
                // block.
                double innerW = HalfBlockL - FaceShellT - WebT - earL;

                List<Region> holes = new List<Region>();
                double offset = FaceShellT;
                double yOffset = FaceShellT;
                for (int i = 0; i < 2; ++i)
                {
                    double innerWSave = innerW;
                    var r = Region.CreateRoundedRectangle(innerWSave, innerH, cornerR, false);
                    r.Translate(offset, yOffset, 0);
                    holes.Add(r);
                    offset += innerWSave + WebT;
                }
                using (var region = Region.Difference(outer, holes.ToArray()))
                {
                    solid = region.ExtrudeAsSolid(height, deviation);
                    solid.ColorMethod = colorMethodType.byLayer;
                    solid.Color = Color.LightGray;
                    solid.LineTypeName = "wall";
                    solid.Selectable = false;
                }

                // The hole regions are disposed explicitly once the difference has been extruded.
                foreach (var r in holes)
                {
                    r.Dispose();
                }

            }
            return solid;
        }
        /// <summary>
        /// This is the mirror of CreateLeftCornerBlock, open at the left end. As in the left-hand
        /// version, openLeft is not read.
        /// </summary>
        private Solid CreateCornerRightBlock(double height, double len, bool openLeft)
        {
            double innerH = BlockW - 2 * FaceShellT;

            Solid solid = null;
            using (var outer = Region.CreateRectangle(len, BlockW, false))
            {
                double secondWebWidth = len / 2 - WebT / 2 + cornerR;
                double firstWebWidth = len / 2 - FaceShellT - WebT / 2;

                List<Region> holes = new List<Region>();
                // Starting at -cornerR with the sample values gives a first cell from -0.5 to 7.5,
                // which opens the left end, then a web from 7.5 to 8.5 and a second cell from 8.5
                // to 15, leaving a one-unit right end shell.
                double offset = -cornerR;
                double yOffset = FaceShellT;
                for (int i = 0; i < 2; ++i)
                {
                    double innerWSave = i == 0 ? secondWebWidth : firstWebWidth;
                    using (var r = Region.CreateRoundedRectangle(innerWSave, innerH, cornerR, false))
                    {
                        r.Translate(offset, yOffset, 0);
                        holes.Add(r);
                    }
                    offset += innerWSave + WebT;
                }

                using (var region = Region.Difference(outer, holes.ToArray()))
                {
                    solid = region.ExtrudeAsSolid(height, deviation);
                    solid.ColorMethod = colorMethodType.byLayer;
                    solid.Color = Color.LightGray;
                    solid.LineTypeName = "wall";
                    solid.Selectable = false;
                }
            }

            return solid;
        }
        /// <summary>
        /// This is the mirror of CreateLeftCornerHalfBlock: a half-length block with two equal
        /// cells and an open left end.
        /// </summary>
        private Solid CreateRightCornerHalfBlock(double height)
        {
            double innerH = BlockW - (2 * FaceShellT);

            Solid solid = null;
            using (var outer = Region.CreateRectangle(HalfBlockL, BlockW, false))
            {

                double innerW = HalfBlockL - FaceShellT - WebT - earL;

                List<Region> holes = new List<Region>();
                // With innerW 4 and earL 2 the cells span -2 to 2 and 3 to 7, so the left end is
                // open and a one-unit shell remains at x 7 to 8.
                double offset = earL - innerW;
                double yOffset = FaceShellT;
                for (int i = 0; i < 2; ++i)
                {
                    double innerWSave = innerW;
                    using (var r = Region.CreateRoundedRectangle(innerWSave, innerH, cornerR, false))
                    {
                        r.Translate(offset, yOffset, 0);
                        holes.Add(r);
                    }
                    offset += innerWSave + WebT;

                }

                // The finally block disposes the hole regions even when the difference or the
                // extrusion throws.
                try
                {


                    using (var region = Region.Difference(outer, holes.ToArray()))
                    {
                        solid = region.ExtrudeAsSolid(height, deviation);
                        solid.ColorMethod = colorMethodType.byLayer;
                        solid.Color = Color.LightGray;
                        solid.LineTypeName = "wall";
                        solid.Selectable = false;
                    }


                }
                finally
                {
                    foreach (var r in holes)
                    {
                        r?.Dispose();
                    }
                }
            }
            return solid;
        }
        /// <summary>
        /// Builds a block of length len with a single central web and both ends cut open.
        /// </summary>
        private Solid CreateOpenBothEndsBlock(double height, double len)
        {
            double innerH = BlockW - (2 * FaceShellT);

            Solid solid = null;
            using (var outer = Region.CreateRectangle(len, BlockW, false))
            {
                // With len 16, WebT 1 and cornerR 0.5, each cell is 8 wide. The cells span -0.5 to
                // 7.5 and 8.5 to 16.5, both crossing the outline, so only the web from 7.5 to 8.5
                // and the two face shells remain.
                double firstWebWidth = (len - WebT) / 2 + cornerR;

                List<Region> holes = new List<Region>();
                double offset = -cornerR;
                double yOffset = FaceShellT;
                for (int i = 0; i < 2; ++i)
                {
                    double innerWSave = firstWebWidth;
                    using (var r = Region.CreateRoundedRectangle(innerWSave, innerH, cornerR, false))
                    {
                        r.Translate(offset, yOffset, 0);
                        holes.Add(r);
                    }
                    offset += innerWSave + WebT;
                }

                using (var region = Region.Difference(outer, holes.ToArray()))
                {
                    solid = region
                    .ExtrudeAsSolid(height, deviation);
                    solid.ColorMethod = colorMethodType.byLayer;
                    solid.Color = Color.LightGray;
                    solid.LineTypeName = "wall";
                    solid.Selectable = false;
                }
            }
            return solid;
        }
        /// <summary>
        /// Builds a shortened block for the endless layout. The outline is reduced by JointH, and
        /// the cells are sized from WebT instead of FaceShellT.
        /// </summary>
        private Solid CreateOpenLeftHalfBlockForEndless(double height, double len)
        {
            // The cell height leaves side shells of WebT thickness, and yOffset below starts the
            // cells at WebT to match.
            double innerH = BlockW - (2 * WebT);

            Solid solid = null;
            using (var outer = Region.CreateRectangle(len - JointH, BlockW, false))
            {
                double firstWebWidth = len - WebT * 3;
                double secondWebWidth = firstWebWidth / 2;

                List<Region> holes = new List<Region>();
                double offset = -(WebT * 2);
                double yOffset = WebT;
                for (int i = 0; i < 2; ++i)
                {
                    // With len 8, WebT 1 and JointH 0.5 the outline is 7.5 long. The first cell is
                    // 5 + 2.4 = 7.4 wide (from -2 to 5.4), the web runs from 5.4 to 6.4, and the
                    // second cell is 2.5 wide (from 6.4 to 8.9), so with these values both ends
                    // are cut open.
                    var temp1 = i == 0 ? firstWebWidth + (WebT * 2.4) : secondWebWidth;
                    using (var r = Region.CreateRoundedRectangle(temp1, innerH, cornerR, false))
                    {
                        r.Translate(offset, yOffset, 0);
                        holes.Add(r);
                    }
                    offset += temp1 + WebT;
                }
                using (var region = Region.Difference(outer, holes.ToArray()))
                {
                    solid = region
                    .ExtrudeAsSolid(height, deviation);
                    solid.ColorMethod = colorMethodType.byLayer;
                    solid.Color = Color.LightGray;
                    solid.LineTypeName = "wall";
                    solid.Selectable = false;
                }
            }
            return solid;
        }
        /// <summary>
        /// Produces the same profile as CreateOpenBothEndsBlock: two cells of (len - WebT) / 2 +
        /// cornerR starting at -cornerR, with one central web and both ends open.
        /// </summary>
        private Solid CreateOpenEndLeftHalfBlockForEndlessBond(double height, double len)
        {
            double innerH = BlockW - (2 * FaceShellT);

            Solid solid = null;
            using (var outer = Region.CreateRectangle(len, BlockW, false))
            {
                double firstWebWidth = (len - WebT) / 2 + cornerR;

                List<Region> holes = new List<Region>();
                double offset = -cornerR;
                double yOffset = FaceShellT;
                for (int i = 0; i < 2; ++i)
                {
                    double innerWSave = firstWebWidth;
                    using (var r = Region.CreateRoundedRectangle(innerWSave, innerH, cornerR, false))
                    {
                        r.Translate(offset, yOffset, 0);
                        holes.Add(r);
                    }
                    offset += innerWSave + WebT;
                }

                using (var region = Region.Difference(outer, holes.ToArray()))
                {
                    solid = region
                    .ExtrudeAsSolid(height, deviation);
                    solid.ColorMethod = colorMethodType.byLayer;
                    solid.Color = Color.LightGray;
                    solid.LineTypeName = "wall";
                    solid.Selectable = false;
                }
            }
            return solid;
        }
        /// <summary>
        /// Uses the same cell layout as CreateRightCornerHalfBlock, so the left end is open and an
        /// end shell remains on the right. Unlike that method, it does not dispose the hole regions
        /// afterwards.
        /// </summary>
        private Solid CreateOpenRightHalfBlockForEndless(double height)
        {
            double innerH = BlockW - (2 * FaceShellT);

            Solid solid = null;
            using (var outer = Region.CreateRectangle(HalfBlockL, BlockW, false))
            {

                double innerW = HalfBlockL - FaceShellT - WebT - earL;

                List<Region> holes = new List<Region>();
                double offset = earL - innerW;
                double yOffset = FaceShellT;
                for (int i = 0; i < 2; ++i)
                {
                    double innerWSave = innerW;
                    using (var r = Region.CreateRoundedRectangle(innerWSave, innerH, cornerR, false))
                    {
                        r.Translate(offset, yOffset, 0);
                        holes.Add(r);
                    }
                    offset += innerWSave + WebT;
                }

                using (var region = Region.Difference(outer, holes.ToArray()))
                {
                    solid = region.ExtrudeAsSolid(height, deviation);
                    solid.ColorMethod = colorMethodType.byLayer;
                    solid.Color = Color.LightGray;
                    solid.LineTypeName = "wall";
                    solid.Selectable = false;
                }
            }
            return solid;
        }

        #endregion private functions

    }
}
