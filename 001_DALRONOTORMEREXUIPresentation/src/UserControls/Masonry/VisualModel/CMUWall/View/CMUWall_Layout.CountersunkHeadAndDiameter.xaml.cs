/*
 * Builds a cone-shaped head mesh for the selected anchor in the CMU wall 3D view, and fills the
 * dimension fields that mesh is sized from. SetAnchorDiameter reads the selected anchor, anchor
 * size and insert size from the shared MasonryCMUWall business object. It writes NutHeight,
 * WidthAcrossCorners, WasherOD, WasherThickness and AnchorDiameter, either raw, scaled by
 * ScaleFactor or passed through uc.Conversion3D, depending on the design method.
 * GetCountersunkHeadMesh reads those same fields to size a cone placed at an anchor point, so it
 * draws from whatever the last SetAnchorDiameter call left. Both methods catch their own
 * exceptions and log them through applicationLogger.
 */
namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    using devDept.Eyeshot;
    using devDept.Eyeshot.Entities;
    using devDept.Eyeshot.Labels;
    using devDept.Geometry;
    using devDept.Graphics;

    using DevExpress.Xpf.Grid;
    using DevExpress.Xpf.Grid.HitTesting;

    using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
    using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
    using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
    using DALRONO.TORMEREX.Logging.Interfaces;
    using DALRONO.TORMEREX.Shared;
    using DALRONO.TORMEREX.Shared.Utility;
    using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
    using System.Windows.Controls.Primitives;
    using devDept.Eyeshot.Shaders;
    public partial class CMUWall_Layout : UserControl
    {
        #region FillSelectedAnchor

        /// <summary>
        /// Returns a non-selectable cone at the given point's X and Y. It returns null when the
        /// computed height or top width is not positive, or when any exception is caught, so
        /// callers must handle null.
        /// </summary>
        public devDept.Eyeshot.Entities.Mesh GetCountersunkHeadMesh(Point3D AnchorPoint)
        {
            try
            {
                // The cone's narrow end uses AnchorDiameter unless one of the families below
                // supplies an insert diameter.
                double nHDia = AnchorDiameter;
                if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor != null)
                {
                    // For these family IDs, AnchorDiameterInsert from the first mechanical
                    // additional-properties entry replaces the diameter. A null size or an empty
                    // or null list keeps AnchorDiameter.
                    if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID == 6 || MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID == 33 || MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID == 29 || MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID == 34 || MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID == 10 || MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID == 12 || MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID == 44)
                    {
                        if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchorSize != null && MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors != null && MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors.Count > 0)
                            nHDia = (double)MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].AnchorDiameterInsert;
                    }
                }

                // Local copies are adjusted below, so the fields themselves are not changed by
                // this method.
                var nutHeightFS = NutHeight;
                var waWidthFS = WidthAcrossCorners;
                Mesh fastenerMesh = null;
                // With a nut but no washer, the top width is divided by 1.5; for example,
                // WidthAcrossCorners 15 gives 10.
                if (NutHeight > 0 && WasherThickness == 0 && WidthAcrossCorners > 0)
                    waWidthFS = WidthAcrossCorners / 1.5;

                // Families 60 and 65 ignore NutHeight and get a fixed height of one tenth of
                // ScaleFactor, so ScaleFactor 10 gives a height of 1.
                if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID == 60 || MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchor.AnchorFamilyID == 65) //for counter sunk anchors
                    nutHeightFS = ScaleFactor * 0.1;

                // Both dimensions must be positive; otherwise no mesh is built and null is
                // returned.
                if (nutHeightFS > 0 && waWidthFS > 0)
                {
                    // The cone has radius nHDia/2 at one end and waWidthFS/2 at the other, with 36
                    // segments around, smooth shading and sharp edges.
                    fastenerMesh = devDept.Eyeshot.Entities.Mesh.CreateCone(nHDia / 2, waWidthFS / 2, nutHeightFS, 36, devDept.Eyeshot.Entities.Mesh.natureType.Smooth, devDept.Eyeshot.Entities.Mesh.edgeStyleType.Sharp);
                    // The Z shift ignores AnchorPoint.Z and moves the cone down by its height less
                    // 0.03·ScaleFactor. With height 1 and ScaleFactor 10 it moves down 0.7, so its
                    // far end lands at 0.3.
                    fastenerMesh.Translate(AnchorPoint.X, AnchorPoint.Y, -(nutHeightFS - (ScaleFactor * 0.03)));
                }

                if (fastenerMesh != null)
                    fastenerMesh.Selectable = false;
                return fastenerMesh;

            }
            catch (devDept.EyeshotException ex)
            {
                // is3DRendered is cleared before the null return, so the 3D view is marked as not
                // rendered.
                is3DRendered = false;
                applicationLogger.ErrorAsync("Eyeshot : Error in function GetCountersunkHeadMesh() : ", ex);
                return null;
            }
            catch (Exception ex)
            {
                // A different log prefix separates non-Eyeshot failures from the Eyeshot ones
                // above.
                is3DRendered = false;
                applicationLogger.ErrorAsync("Masonry - Error in function GetCountersunkHeadMesh(): ", ex);
                return null;
            }
        }

        /// <summary>
        /// Copies the selected product's nut, washer and diameter dimensions into the control's
        /// fields, and does nothing when the business object is null. For an AnchorGroupId other
        /// than 1 or 2, only the unit conversion at the end runs, on the existing values.
        /// </summary>
        public void SetAnchorDiameter()
        {
            var selectedAnchorId = MasonryCMUWall.Instance._CMUWallBusinessObject;
            try
            {
                if (selectedAnchorId != null)
                {
                    // Design methods 3 and 38 take raw values, and any other value multiplies by
                    // ScaleFactor; for example, NutHeight 0.5 with ScaleFactor 2 gives 1.
                    var toCurrentDesignUnit = Globals.Default.SelectedDesignMethod.Value;

                    if (selectedAnchorId.SelectedAnchor.AnchorGroupId == 2)
                    {
                        // Group 2 applies its sources in order, each later one overwriting the
                        // last: anchor size, then insert size, then the first adhesive
                        // additional-properties entry.
                        if (selectedAnchorId.SelectedAnchorSize != null)
                        {
                            NutHeight = toCurrentDesignUnit is 3 or 38 ? selectedAnchorId.SelectedAnchorSize.NutHeight : ScaleFactor * selectedAnchorId.SelectedAnchorSize.NutHeight;
                            WidthAcrossCorners = toCurrentDesignUnit is 3 or 38 ? selectedAnchorId.SelectedAnchorSize.WidthAcrossCorners : ScaleFactor * selectedAnchorId.SelectedAnchorSize.WidthAcrossCorners;
                            WasherOD = toCurrentDesignUnit is 3 or 38 ? selectedAnchorId.SelectedAnchorSize.WasherOD : ScaleFactor * selectedAnchorId.SelectedAnchorSize.WasherOD;
                            WasherThickness = toCurrentDesignUnit is 3 or 38 ? selectedAnchorId.SelectedAnchorSize.WasherThickness : ScaleFactor * selectedAnchorId.SelectedAnchorSize.WasherThickness;
                        }

                        if (selectedAnchorId.SelectedInsertSize != null)
                        {
                            NutHeight = toCurrentDesignUnit is 3 or 38 ? selectedAnchorId.SelectedInsertSize.NutHeight : ScaleFactor * selectedAnchorId.SelectedInsertSize.NutHeight;
                            WidthAcrossCorners = toCurrentDesignUnit is 3 or 38 ? selectedAnchorId.SelectedInsertSize.WidthAcrossCorners : ScaleFactor * selectedAnchorId.SelectedInsertSize.WidthAcrossCorners;
                            WasherOD = toCurrentDesignUnit is 3 or 38 ? selectedAnchorId.SelectedInsertSize.WasherOD : ScaleFactor * selectedAnchorId.SelectedInsertSize.WasherOD;
                            WasherThickness = toCurrentDesignUnit is 3 or 38 ? selectedAnchorId.SelectedInsertSize.WasherThickness : ScaleFactor * selectedAnchorId.SelectedInsertSize.WasherThickness;
                        }

                        if (selectedAnchorId.SelectedInsertSize != null && selectedAnchorId.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors != null && selectedAnchorId.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors.Count > 0)
                        {
                            // The adhesive entry only wins when its NutHeight is positive. In that
                            // case all four dimensions come from it, even zero ones.
                            if (selectedAnchorId.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].NutHeight > 0)
                            {
                                // Here scaling also depends on
                                // Globals.Default.ToCurrentDesignUnit: only unit 2 multiplies by
                                // ScaleFactor, and any other unit keeps the raw value.
                                NutHeight = toCurrentDesignUnit is 3 or 38 ? selectedAnchorId.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].NutHeight : Globals.Default.ToCurrentDesignUnit == 2 ? ScaleFactor * selectedAnchorId.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].NutHeight : selectedAnchorId.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].NutHeight;

                                WidthAcrossCorners = toCurrentDesignUnit is 3 or 38 ? selectedAnchorId.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].WidthAcrossCorners : Globals.Default.ToCurrentDesignUnit == 2 ? ScaleFactor * selectedAnchorId.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].WidthAcrossCorners : selectedAnchorId.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].WidthAcrossCorners;

                                WasherOD = toCurrentDesignUnit is 3 or 38 ? selectedAnchorId.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].WasherOD : Globals.Default.ToCurrentDesignUnit == 2 ? ScaleFactor * selectedAnchorId.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].WasherOD : selectedAnchorId.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].WasherOD;

                                WasherThickness = toCurrentDesignUnit is 3 or 38 ? selectedAnchorId.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].WasherThickness : Globals.Default.ToCurrentDesignUnit == 2 ? ScaleFactor * selectedAnchorId.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].WasherThickness : selectedAnchorId.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].WasherThickness;
                            }
                        }

                        // AnchorDiameter is never scaled. A zero or missing NominalDiameter keeps
                        // the previous value.
                        if (selectedAnchorId.SelectedInsertSize != null && selectedAnchorId.SelectedInsertSize.NominalDiameter > 0)
                            AnchorDiameter = selectedAnchorId.SelectedInsertSize.NominalDiameter;
                    }
                    else if (selectedAnchorId.SelectedAnchor.AnchorGroupId == 1)
                    {
                        // Group 1 takes every value from the anchor size, and a non-positive input
                        // becomes 0 instead of being scaled. A null anchor size leaves every field
                        // as it was.
                        if (selectedAnchorId.SelectedAnchorSize != null)
                        {
                            if (selectedAnchorId.SelectedAnchorSize.NutHeight > 0)
                            {
                                NutHeight = toCurrentDesignUnit is 3 or 38 ? selectedAnchorId.SelectedAnchorSize.NutHeight : ScaleFactor * selectedAnchorId.SelectedAnchorSize.NutHeight;
                            }
                            else
                            {
                                NutHeight = 0;
                            }

                            if (selectedAnchorId.SelectedAnchorSize.WidthAcrossCorners > 0)
                            {
                                WidthAcrossCorners = toCurrentDesignUnit is 3 or 38 ? selectedAnchorId.SelectedAnchorSize.WidthAcrossCorners : ScaleFactor * selectedAnchorId.SelectedAnchorSize.WidthAcrossCorners;
                            }
                            else
                            {
                                WidthAcrossCorners = 0;
                            }

                            if (selectedAnchorId.SelectedAnchorSize.WasherOD > 0)
                            {
                                WasherOD = toCurrentDesignUnit is 3 or 38 ? selectedAnchorId.SelectedAnchorSize.WasherOD : ScaleFactor * selectedAnchorId.SelectedAnchorSize.WasherOD;
                            }
                            else
                            {
                                WasherOD = 0;
                            }

                            if (selectedAnchorId.SelectedAnchorSize.WasherThickness > 0)
                            {
                                WasherThickness = toCurrentDesignUnit is 3 or 38 ? selectedAnchorId.SelectedAnchorSize.WasherThickness : ScaleFactor * selectedAnchorId.SelectedAnchorSize.WasherThickness;
                            }
                            else
                            {
                                WasherThickness = 0;
                            }

                            // As in group 2, a non-positive AnchorDiameter keeps the previous
                            // value.
                            if (selectedAnchorId.SelectedAnchorSize.AnchorDiameter > 0)
                                AnchorDiameter = selectedAnchorId.SelectedAnchorSize.AnchorDiameter;
                        }
                    }

                    //Changing UOM
                    var NutHFS = NutHeight;
                    // Snapshots are taken before conversion, so each field converts from the value
                    // set above.
                    var widCEWall = WidthAcrossCorners;
                    var WODWall = WasherOD;
                    var WTWall = WasherThickness;

                    // Conversion applies only to the raw, unscaled values from design methods 3
                    // and 38, and only when ToCurrentDesignUnit is 1.
                    if (toCurrentDesignUnit == 3 || toCurrentDesignUnit == 38)
                    {
                        if (Globals.Default.ToCurrentDesignUnit == 1)
                        {
                            NutHeight = Convert.ToDouble(uc.Conversion3D(NutHFS.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Force));

                            WidthAcrossCorners = Convert.ToDouble(uc.Conversion3D(widCEWall.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Force));

                            WasherOD = Convert.ToDouble(uc.Conversion3D(WODWall.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Force));

                            WasherThickness = Convert.ToDouble(uc.Conversion3D(WTWall.ToString(), BusinessObjects.QuantityAttribute.QuantityType.Force));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and shown to the user in a message box. Fields assigned before
                // the failure keep their new values.
                applicationLogger.ErrorAsync("Masonry - Error in function SetAnchorDiameter(): ", ex);
                WPFMessageBox.Show(LocalizedText.ZalleVo, ex.Message, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }
        #endregion
    }
}
