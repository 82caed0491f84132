/*
 * Draws dotted X, Y and Z axis lines and their labels into the current Eyeshot viewport. All three
 * lines start at the anchor centre of gravity from the global plate-and-anchor data, shifted by
 * the CG offsets in the 3D values object and lifted above the stacked base material, base plate
 * and sometimes pad thicknesses. One Plane is rotated in place between lines, so the X, Z and Y
 * lines must be built in that order. Line lengths and label positions grow with ScaleFactor and
 * the class's max-distance properties. Four transparent markers are then placed through shared
 * point fields, and any exception stops drawing, clears Is3DRendered and is logged.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using DALRONO.TORMEREX.Shared;
using Units = DALRONO.TORMEREX.BusinessLogic.Units;
using System;
using System.Drawing;
using System.Windows;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.ViewModel
{
    public partial class BME3DGraphics
    {
        /// <summary>
        /// Entities are only added, never removed, so a second call without clearing the viewport
        /// adds a second set of axes.
        /// </summary>
        public void DrawXYZAxisLines()
        {
            try
            {
                Plane plane = Plane.XY;
                // The X line runs along X from the local origin with length XMaxDistance + 6 *
                // ScaleFactor; for example, 100 and 2 give 112.
                Line line = new Line(plane, new Point2D(0, 0), new Point2D(XMaxDistance + 6 * this.ScaleFactor, 0))
                {
                    LineTypeMethod = colorMethodType.byLayer,
                    LineWeight = this.LineThickness,
                    LineTypeName = "DottedLine",
                    Selectable = false
                };
                // The anchor CG is copied once here; every line and label below adds the CGx, CGy
                // and CGz offsets of _bMEValuesTo3D to it.
                AnchorPoint ptHolePosition = new AnchorPoint
                {
                    X = Globals.Default.PlateAndAnchorData.holeData.ptAnchorCG.X,
                    Y = Globals.Default.PlateAndAnchorData.holeData.ptAnchorCG.Y,
                    Z = Globals.Default.PlateAndAnchorData.holeData.ptAnchorCG.Z
                };

                // The two branches differ only in the fixed lift above the thickness stack: 1 for
                // metric and 0.1 otherwise. Both add PadThickness whether or not the pad is
                // checked, plus 0.8 * ScaleFactor.
                if (Globals.Default.CurrentDesignUnit == (int)Units.Metric)
                {
                    line.Translate(ptHolePosition.X + View.userControl3DBME.Instance._bMEValuesTo3D.CGx, ptHolePosition.Y + View.userControl3DBME.Instance._bMEValuesTo3D.CGy,
                    ptHolePosition.Z + this.BaseMaterialThickness + this.BasePlateThickness + this.PadThickness + 1 + View.userControl3DBME.Instance._bMEValuesTo3D.CGz + (0.8 * this.ScaleFactor));
                }
                else
                {
                    line.Translate(ptHolePosition.X + View.userControl3DBME.Instance._bMEValuesTo3D.CGx, ptHolePosition.Y + View.userControl3DBME.Instance._bMEValuesTo3D.CGy,
                    ptHolePosition.Z + this.BaseMaterialThickness + this.BasePlateThickness + this.PadThickness + 0.1 + View.userControl3DBME.Instance._bMEValuesTo3D.CGz + (0.8 * this.ScaleFactor));
                }
                // The entity goes on layer 0 in BlackColor; its LineTypeMethod byLayer setting
                // also ties it to that layer.
                this.CurrentViewPort.Entities.Add(line, 0, BlackColor);

                // The plane is rotated in place, so this turns the XY plane about Y into the plane
                // the Z line is drawn on. The rotation about X below turns this already rotated plane again.
                // Reordering these steps or resetting the plane between them changes where the Y
                // line points.
                plane.Rotate(-System.Math.PI * .5, Vector3D.AxisY, new Point3D(0, 0, 0));
                // The Z line's length depends on whether CGz is below EquipmentHeight - 1. Below
                // it, the length reaches up to ZMaxDistance, and PadThickness is subtracted only
                // when the pad is checked.
                Line line1 = null;
                if (this.IsHouseKeepingPadChecked)
                {
                    // In the other case the CGz and anchor Z terms cancel, so the length is
                    // BaseMaterialThickness + BasePlateThickness + 0.1 + 13 * ScaleFactor -
                    // BaseMaterialThickness * ScaleFactor. With 10, 2 and scale 1 that gives 15.1,
                    // the same in both pad branches.
                    line1 = new Line(plane, new Point2D(0, 0), new Point2D(View.userControl3DBME.Instance._bMEValuesTo3D.CGz < EquipmentHeight - (1) ? ZMaxDistance - this.BaseMaterialThickness * this.ScaleFactor - ptHolePosition.Z - View.userControl3DBME.Instance._bMEValuesTo3D.CGz - this.PadThickness :
                    ptHolePosition.Z + this.BaseMaterialThickness + this.BasePlateThickness + 0.1 + View.userControl3DBME.Instance._bMEValuesTo3D.CGz + (13 * this.ScaleFactor) - this.BaseMaterialThickness * this.ScaleFactor - ptHolePosition.Z - View.userControl3DBME.Instance._bMEValuesTo3D.CGz,
                    0))
                    { LineTypeMethod = colorMethodType.byLayer, LineWeight = this.LineThickness, LineTypeName = "DottedLine", Selectable = false};
                }
                else
                {
                    // This matches the pad branch except that PadThickness is not subtracted from
                    // the short-CGz length.
                    line1 = new Line(plane, new Point2D(0, 0), new Point2D(View.userControl3DBME.Instance._bMEValuesTo3D.CGz < EquipmentHeight - (1) ? ZMaxDistance - this.BaseMaterialThickness * this.ScaleFactor - ptHolePosition.Z - View.userControl3DBME.Instance._bMEValuesTo3D.CGz :
                   ptHolePosition.Z + this.BaseMaterialThickness + this.BasePlateThickness + 0.1 + View.userControl3DBME.Instance._bMEValuesTo3D.CGz + (13 * this.ScaleFactor) - this.BaseMaterialThickness * this.ScaleFactor - ptHolePosition.Z - View.userControl3DBME.Instance._bMEValuesTo3D.CGz,
                    0))
                    { LineTypeMethod = colorMethodType.byLayer, LineWeight = this.LineThickness, LineTypeName = "DottedLine", Selectable = false};
                }

                // The Z line's start is lifted by 1 in every unit system, with no 0.8 *
                // ScaleFactor term. PadThickness is included only when the pad is checked, so its
                // base can sit lower than the X and Y lines.
                if (this.IsHouseKeepingPadChecked)
                {
                    line1.Translate(ptHolePosition.X + View.userControl3DBME.Instance._bMEValuesTo3D.CGx, ptHolePosition.Y + View.userControl3DBME.Instance._bMEValuesTo3D.CGy,
                    ptHolePosition.Z + this.BaseMaterialThickness + this.BasePlateThickness + this.PadThickness + 1 + View.userControl3DBME.Instance._bMEValuesTo3D.CGz);

                }
                else
                {
                    line1.Translate(ptHolePosition.X + View.userControl3DBME.Instance._bMEValuesTo3D.CGx, ptHolePosition.Y + View.userControl3DBME.Instance._bMEValuesTo3D.CGy,
                    ptHolePosition.Z + this.BaseMaterialThickness + this.BasePlateThickness + 1 + View.userControl3DBME.Instance._bMEValuesTo3D.CGz);
                }
                this.CurrentViewPort.Entities.Add(line1, 0, BlackColor);

                // The Y line uses the same length formula as the X line, with YMaxDistance.
                plane.Rotate(-System.Math.PI * .5, Vector3D.AxisX, new Point3D(0, 0, 0));
                Line line2 = new Line(plane, new Point2D(0, 0), new Point2D(YMaxDistance + 6 * this.ScaleFactor, 0))
                {
                    LineTypeMethod = colorMethodType.byLayer,
                    LineWeight = this.LineThickness,
                    LineTypeName = "DottedLine",
                    Selectable = false
                };
                // This uses the same translation as the X line, so the X and Y lines share one
                // start point.
                if (Globals.Default.CurrentDesignUnit == (int)Units.Metric)
                {
                    line2.Translate(ptHolePosition.X + View.userControl3DBME.Instance._bMEValuesTo3D.CGx, ptHolePosition.Y + View.userControl3DBME.Instance._bMEValuesTo3D.CGy,
                    ptHolePosition.Z + this.BaseMaterialThickness + this.BasePlateThickness + this.PadThickness + 1 + View.userControl3DBME.Instance._bMEValuesTo3D.CGz + (0.8 * this.ScaleFactor));
                }
                else
                {
                    line2.Translate(ptHolePosition.X + View.userControl3DBME.Instance._bMEValuesTo3D.CGx, ptHolePosition.Y + View.userControl3DBME.Instance._bMEValuesTo3D.CGy,
                    ptHolePosition.Z + this.BaseMaterialThickness + this.BasePlateThickness + this.PadThickness + 0.1 + View.userControl3DBME.Instance._bMEValuesTo3D.CGz + (0.8 * this.ScaleFactor));
                }
                this.CurrentViewPort.Entities.Add(line2, 0, BlackColor);

                // The labels are kept in fields, not locals, and are billboard text at 1.5 times
                // the dimension font size. The X label sits 20 * ScaleFactor past XMaxDistance
                // from the origin X, but its Y uses only CGy, not the anchor Y. Its height adds
                // PadThickness + 1 regardless of units or the pad checkbox.
                XPlusText = new Text(Plane.XY, new Point3D(ptHolePosition.X + View.userControl3DBME.Instance._bMEValuesTo3D.CGx + this.XMaxDistance + 20 * this.ScaleFactor, 0 + View.userControl3DBME.Instance._bMEValuesTo3D.CGy,
                    ptHolePosition.Z + this.BaseMaterialThickness + this.BasePlateThickness + this.PadThickness + 1 + View.userControl3DBME.Instance._bMEValuesTo3D.CGz), "X", this.DimensionFontSize * 1.5) { LineTypeName = Constants.Const_AxisLabel, Billboard = true,Selectable = false};
                this.CurrentViewPort.Entities.Add(XPlusText, 0, BlackColor);
                // This mirrors the X label: X uses only CGx, and Y is offset by YMaxDistance + 20
                // * ScaleFactor.
                YPlusText = new Text(Plane.XY, new Point3D(0 + View.userControl3DBME.Instance._bMEValuesTo3D.CGx, ptHolePosition.Y + View.userControl3DBME.Instance._bMEValuesTo3D.CGy + this.YMaxDistance + 20 * this.ScaleFactor,
                    ptHolePosition.Z + this.BaseMaterialThickness + this.BasePlateThickness + this.PadThickness + 1 + View.userControl3DBME.Instance._bMEValuesTo3D.CGz), "Y", this.DimensionFontSize * 1.5){ LineTypeName = Constants.Const_AxisLabel, Billboard = true, Selectable = false};
                this.CurrentViewPort.Entities.Add(YPlusText, 0, BlackColor);
                // When CGz is below EquipmentHeight - 1, the Z label height is the absolute
                // ZMaxDistance + 12 * ScaleFactor, with no anchor or CG offset. Otherwise it is
                // the thickness stack plus 25 * ScaleFactor plus CGz.
                ZPlusText = new Text(Plane.XY, new Point3D(0 + View.userControl3DBME.Instance._bMEValuesTo3D.CGx, 0 + View.userControl3DBME.Instance._bMEValuesTo3D.CGy,
                    View.userControl3DBME.Instance._bMEValuesTo3D.CGz < EquipmentHeight - (1) ? ZMaxDistance + 12 * this.ScaleFactor :
                    ptHolePosition.Z + this.BaseMaterialThickness + this.BasePlateThickness + this.PadThickness + 25 * this.ScaleFactor + View.userControl3DBME.Instance._bMEValuesTo3D.CGz), "Z", this.DimensionFontSize * 1.5) { LineTypeName = Constants.Const_AxisLabel, Billboard = true,Selectable= false};
                this.CurrentViewPort.Entities.Add(ZPlusText, 0, BlackColor);
                // Only one coordinate of each shared virtual point field is set here; the others
                // keep whatever values the fields already hold. These points get no anchor or CG
                // offset.
                virtualPointXPlus.X = XMaxDistance;
                Text XPlus = new Text(Plane.XY, virtualPointXPlus, ".", 0.75) { LineTypeName = "VirtualXPlus", Billboard = true, Selectable = false };
                // The "." markers are drawn in Transparent at height 0.75, and each carries its
                // own line type name.
                this.CurrentViewPort.Entities.Add(XPlus, 0, System.Drawing.Color.Transparent);
                // The minus markers sit further out than the plus markers; for example,
                // XMaxDistance 100 puts XPlus at 100 and XMinus at -111.5.
                virtualPointXMinus.X = -(XMaxDistance + 11.5);
                Text XMinusText = new Text(Plane.XY, virtualPointXMinus, ".", 0.75) { LineTypeName = "VirtualXMinus", Billboard = true, Selectable = false };
                this.CurrentViewPort.Entities.Add(XMinusText, 0, System.Drawing.Color.Transparent);
                virtualPointYPlus.Y = YMaxDistance;
                Text YPlus = new Text(Plane.YX, virtualPointYPlus, ".", 0.75) { LineTypeName = "VirtualYPlus", Billboard = true, Selectable = false };
                this.CurrentViewPort.Entities.Add(YPlus, 0, System.Drawing.Color.Transparent);
                virtualPointYMinus.Y = -(YMaxDistance + 10.5);
                Text YMinusText = new Text(Plane.YX, virtualPointYMinus, ".", 0.75) { LineTypeName = "VirtualYMinus", Billboard = true, Selectable = false };
                this.CurrentViewPort.Entities.Add(YMinusText, 0, System.Drawing.Color.Transparent);
            }
            catch (Exception ex)
            {
                // Entities added before the failure stay in the viewport, and the exception is not
                // rethrown; only the flag and the log record it.
                Is3DRendered = false;

                applicationLogger.ErrorAsync("BME- Error in DrawXYZAxisLines", ex, null);
            }
        }
    }
}
