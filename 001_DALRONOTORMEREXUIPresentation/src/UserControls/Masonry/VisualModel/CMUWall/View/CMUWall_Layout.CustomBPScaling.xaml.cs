/*
 * Resizes the active custom base-plate outline along one axis when a fixture height or width
 * changes, then pushes the result into every place that holds those points. The caller's dimension
 * name and the selected fixture location pick which coordinate axis is stretched. The points are
 * scaled about their own centre on that axis. All checks run before any state is written, so a
 * Rejected or NotApplicable result leaves the control, the global plate data and the builder's
 * plate data unchanged.
 */
using BusinessObjects;
using DevExpress.Pdf.Native;
using DevExpress.Xpf.Core.Native;
using devDept.Data;
using devDept.Data.Metadata;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.ViewModel;
using devDept.Eyeshot.Labels;
using DALRONO.TORMEREX.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using static DevExpress.Xpo.DB.DataStoreLongrunnersWatch;
using Color = System.Windows.Media.Color;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    /// <summary>
    /// Interaction logic for CMUWall_Layout.xaml
    /// </summary>
    public partial class CMUWall_Layout : UserControl
    {
        /// <summary>
        /// Returns NotApplicable when the custom standard base-plate mode is not active for fixture
        /// type 2. It returns Rejected for any input it cannot scale, and Succeeded only after
        /// every holder has received the new points.
        /// </summary>
        private CustomBPScaleResult TryScaleActiveCustomBPPoints(string dimensionName)
        {
            if (_valuesTo3D.SelectedFixtureType?.Value != 2
                || _valuesTo3D.SelectedFixtureLocation == null
                || !IsCustomBP
                || !IsCustomStandardBP)
            {
                return CustomBPScaleResult.NotApplicable;
            }

            // An empty or missing outline has no extent to scale from.
            if (CustomBPPoints == null || CustomBPPoints.Count == 0)
            {
                return CustomBPScaleResult.Rejected;
            }

            bool updateWidthAxis = false;
            bool updateHeightAxis = false;
            bool updateDepthAxis = false;

            // Location 1 maps height to Z and width to X, location 2 maps height to Y and width to
            // X, and location 3 maps height to Z and width to Y. A dimension name matching neither
            // constant leaves all three flags false.
            switch (_valuesTo3D.SelectedFixtureLocation.Value)
            {
                case 1:
                    updateDepthAxis = dimensionName == Constants.Const_FixtureHeight;
                    updateWidthAxis = dimensionName == Constants.Const_FixtureWidth;
                    break;
                case 2:
                    updateHeightAxis = dimensionName == Constants.Const_FixtureHeight;
                    updateWidthAxis = dimensionName == Constants.Const_FixtureWidth;
                    break;
                case 3:
                    updateDepthAxis = dimensionName == Constants.Const_FixtureHeight;
                    updateHeightAxis = dimensionName == Constants.Const_FixtureWidth;
                    break;
                default:
                    return CustomBPScaleResult.Rejected;
            }

            if (!updateWidthAxis && !updateHeightAxis && !updateDepthAxis)
            {
                return CustomBPScaleResult.Rejected;
            }

            // Any name other than the height constant reads the width value, which is safe because
            // unmatched names were rejected just above.
            double requestedAxisSize = dimensionName == Constants.Const_FixtureHeight
                ? _valuesTo3D.FixtureHeight
                : _valuesTo3D.FixtureWidth;

            if (!IsFinitePositive(requestedAxisSize))
            {
                return CustomBPScaleResult.Rejected;
            }

            double minX = double.MaxValue;
            double maxX = double.MinValue;
            double minY = double.MaxValue;
            double maxY = double.MinValue;
            double minZ = double.MaxValue;
            double maxZ = double.MinValue;

            // Each point must be non-null and finite, because one NaN would poison the min/max
            // values and so the whole bounding box.
            foreach (Point3D point in CustomBPPoints)
            {
                if (point == null
                    || double.IsNaN(point.X)
                    || double.IsInfinity(point.X)
                    || double.IsNaN(point.Y)
                    || double.IsInfinity(point.Y)
                    || double.IsNaN(point.Z)
                    || double.IsInfinity(point.Z))
                {
                    return CustomBPScaleResult.Rejected;
                }

                minX = Math.Min(minX, point.X);
                maxX = Math.Max(maxX, point.X);
                minY = Math.Min(minY, point.Y);
                maxY = Math.Max(maxY, point.Y);
                minZ = Math.Min(minZ, point.Z);
                maxZ = Math.Max(maxZ, point.Z);
            }

            double customXSize = maxX - minX;
            double customYSize = maxY - minY;
            double customZSize = maxZ - minZ;

            // These two extents are the plate's two in-plane axes for the location: Z and X for
            // location 1, Y and X for location 2, and Z and Y for location 3. Both must be
            // positive, even the one not being resized, so a degenerate outline lying on a line or
            // at a single point is refused.
            double selectedAxisCurrentSize = _valuesTo3D.SelectedFixtureLocation.Value == 2
                ? customYSize
                : customZSize;

            double displayedHeightCurrentSize = _valuesTo3D.SelectedFixtureLocation.Value == 3
                ? customYSize
                : customXSize;

            if (double.IsNaN(selectedAxisCurrentSize)
                || double.IsInfinity(selectedAxisCurrentSize)
                || selectedAxisCurrentSize <= 0
                || double.IsNaN(displayedHeightCurrentSize)
                || double.IsInfinity(displayedHeightCurrentSize)
                || displayedHeightCurrentSize <= 0)
            {
                return CustomBPScaleResult.Rejected;
            }

            // The current extent along the axis being resized is the divisor of the scale factor,
            // and the check above keeps it above zero.
            double widthCurrentSize = updateWidthAxis
                ? customXSize
                : updateHeightAxis
                    ? customYSize
                    : customZSize;

            // The pivot is the midpoint of the resized axis, so the outline grows or shrinks
            // symmetrically and keeps its centre.
            double widthPivot = updateWidthAxis
                ? minX + customXSize / 2.0
                : updateHeightAxis
                    ? minY + customYSize / 2.0
                    : minZ + customZSize / 2.0;

            // For example, X spans 0..4 and the requested width is 8. The pivot is 2 and the
            // factor is 2, so 0 maps to -2 and 4 maps to 6, giving a span of 8 still centred at 2.
            double scaleFactor = requestedAxisSize / widthCurrentSize;

            List<Point3D> scaledBPPoints = new List<Point3D>(CustomBPPoints.Count);

            foreach (Point3D point in CustomBPPoints)
            {
                double x = updateWidthAxis
                    ? widthPivot + (point.X - widthPivot) * scaleFactor
                    : point.X;

                double y = updateHeightAxis
                    ? widthPivot + (point.Y - widthPivot) * scaleFactor
                    : point.Y;

                double z = updateDepthAxis
                    ? widthPivot + (point.Z - widthPivot) * scaleFactor
                    : point.Z;

                // A very large factor can overflow a coordinate to infinity, so the scaled values
                // are checked again before anything is stored.
                if (double.IsNaN(x)
                    || double.IsInfinity(x)
                    || double.IsNaN(y)
                    || double.IsInfinity(y)
                    || double.IsNaN(z)
                    || double.IsInfinity(z))
                {
                    return CustomBPScaleResult.Rejected;
                }

                scaledBPPoints.Add(new Point3D(x, y, z));
            }

            var _plateAndAnchorData = Globals.Default.PlateAndAnchorData;
            var _plateAndAnchorDataBuilder = BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.PlateAndAnchorData;

            // Both plate-data stores must be present; checking them here means no partial update
            // happens if either one is missing.
            if (_plateAndAnchorData?.plateData?.listPlateCoordiantes == null
                || _plateAndAnchorDataBuilder?.plateData?.listPlateCoordiantes == null)
            {
                return CustomBPScaleResult.Rejected;
            }

            // Each holder gets its own list of separate Point3D instances, so later edits through
            // one holder do not move the points seen by another.
            List<Point3D> scaledStandardPoints = ClonePoints(scaledBPPoints);
            List<Point3D> previewPoints = ClonePoints(scaledBPPoints);
            List<Point3D> locationCustomPoints = ClonePoints(scaledBPPoints);
            List<Point3D> builderStandardPoints = ClonePoints(scaledBPPoints);
            List<Point3D> builderPreviewPoints = ClonePoints(scaledBPPoints);

            CustomBPPoints = scaledStandardPoints;
            BPPointsList = previewPoints;

            // Only the list for the active location is replaced; the other locations keep their
            // stored outlines.
            switch (_valuesTo3D.SelectedFixtureLocation.Value)
            {
                case 1:
                    _faceCustomBPPoints = locationCustomPoints;
                    break;
                case 2:
                    _topCustomBPPoints = locationCustomPoints;
                    break;
                case 3:
                    _endCustomBPPoints = locationCustomPoints;
                    break;
            }

            // Setting the flag marks both stores as carrying a custom standard plate, matching the
            // new coordinates written into them.
            _plateAndAnchorData.plateData.listPlateCoordiantes = builderStandardPoints;
            _plateAndAnchorData.CustomStandardAnchorPlate = true;

            _plateAndAnchorDataBuilder.plateData.listPlateCoordiantes = builderPreviewPoints;
            _plateAndAnchorDataBuilder.CustomStandardAnchorPlate = true;

            return CustomBPScaleResult.Succeeded;
        }

        /// <summary>
        /// Builds new Point3D objects from X, Y and Z, and would fail on a null element; the caller
        /// has already ruled those out.
        /// </summary>
        private static List<Point3D> ClonePoints(IEnumerable<Point3D> points)
        {
            return points.Select(point => new Point3D(point.X, point.Y, point.Z)).ToList();
        }

        /// <summary>
        /// NaN, infinities, zero and negatives all return false.
        /// </summary>
        private static bool IsFinitePositive(double value)
        {
            return IsFinite(value) && value > 0;
        }

        private static bool IsFinite(double value)
        {
            return !(double.IsNaN(value) || double.IsInfinity(value));
        }
    }
}
