/*
 * Draws the dimension annotations for the BP: it clears any earlier ones, then, when a BP mesh
 * exists, builds three Eyeshot LinearDim entities (BPHorizontalDim, BPVerticalDim and
 * BPHeightDim), each with its own bold TextOnly viewport label. The selected fixture location
 * picks the drawing plane and base points. Masonry structure, layout pattern, edge distances,
 * anchor spacing and custom anchor columns decide how far each dimension is shifted away from the
 * plate. BPMinXPoint, BPMaxXPoint, BPMinYPoint, BPMaxYPoint, BPThickness and wallRef must already
 * describe the plate when this runs. The first two dimensions are also published to
 * Globals.Default, and any exception clears is3DRendered, is logged and raises an alert box.
 */
using DevExpress.Xpf.Core;
using devDept.CommandParameters.Countable;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using DALRONO.TORMEREX.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Services;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.Json;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Linq;
using Constants = DALRONO.TORMEREX.Shared.Constants;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    using AnchorLayout = CMUWallLookupTableColumns.InstallationLayout;
	public partial class CMUWall_Layout : System.Windows.Controls.UserControl
	{
		private void DrawBPDimensions()
		{
			// Every step runs inside one try block, so a throw at any point stops the drawing.
			// Entities and labels already added before the throw stay in the viewport.
			try
			{
				// The old dimension entities are removed before new ones are built, so calling
				// this repeatedly does not stack duplicate dimensions.
				if(BPHorizontalDim != null || BPVerticalDim != null || BPHeightDim != null)
				{
					RemoveEntityFromViewport(BPHorizontalDim);
					RemoveEntityFromViewport(BPVerticalDim);
					RemoveEntityFromViewport(BPHeightDim);
				}
				// The labels are separate viewport objects found by these constant ids, the same
				// ids given to each new label's Uid below. They are removed on every call,
				// including calls where no dimension entity exists yet.
				RemoveLabelFromViewport(Constants.Const_BPHorizontalDim);
				RemoveLabelFromViewport(Constants.Const_BPVerticalDim);
				RemoveLabelFromViewport(Constants.Const_BpHeightDim);
				// These locals are defaults. Each fixture-location case overwrites the ones it
				// needs. A location value that matches no case keeps the XY/YX planes and origin
				// points.
				Point3D tempPoint = new Point3D();
				Point3D tempPoint2 = new Point3D();
				Point3D tempPoint3 = new Point3D();
				Plane plane = Plane.ZX;
				Point3D horizontalExtLine1 = new Point3D();
				Point3D horizontalExtLine2 = new Point3D();
				Point3D horizontalExtLine3 = new Point3D();
				Point3D horizontalExtLine4 = new Point3D();
				Point3D horizontalDimlnePosition = new Point3D();
				Point3D verticalExtLine3 = new Point3D();
				Plane horizontalPlane = Plane.XY;
				Plane verticalPlane = Plane.YX;
				// zValue stays 0, so for Top and Side zValueforVerticalDim becomes simply
				// -BPXMaxDistance. For example, BPXMaxDistance 3 gives -3.
				double zValue = 0;
				double zValueforVerticalDim = 0;
				// Twice DimensionCorrectionFactor2 is the offset that pushes dimension lines clear
				// of the plate. For example, a factor of 0.5 gives 1.0.
				double BPExtLineSpace = DimensionCorrectionFactor2 * 2;
				// With NoBP set or no BPMesh, nothing is rebuilt, so the removals above leave the
				// view without BP dimensions.
				if(!NoBP && BPMesh != null)
				{
					// The fixture location decides which world plane the dimensions lie in and
					// which coordinate of the extreme points supplies the depth axis.
					switch(_valuesTo3D.SelectedFixtureLocation.Value)
					{
						// For Top, the points lie at Y = 0 in the XZ plane. The horizontal
						// extension points sit DimensionCorrectionFactor below BPMinYPoint.Z, and
						// its dimension line sits 2 × DimensionCorrectionFactor2 below.
						case (int)Constants.FixtureLoaction.Top:
							zValueforVerticalDim = zValue - BPXMaxDistance;
							horizontalPlane = Plane.XZ;
							verticalPlane = Plane.ZX;
							horizontalExtLine1 = new Point3D(BPMaxXPoint.X, 0, BPMinYPoint.Z - DimensionCorrectionFactor);
							horizontalExtLine2 = new Point3D(BPMinXPoint.X, 0, BPMinYPoint.Z - DimensionCorrectionFactor);
							horizontalExtLine3 = new Point3D(BPMaxXPoint.X - DimensionCorrectionFactor, 0, BPMaxYPoint.Z);
							horizontalExtLine4 = new Point3D(BPMaxXPoint.X - DimensionCorrectionFactor, 0, BPMinYPoint.Z);
							horizontalDimlnePosition = new Point3D(BPMinXPoint.X, BPMinXPoint.Y, BPMinYPoint.Z - (2 * DimensionCorrectionFactor2));
							verticalExtLine3 = new Point3D(BPMaxXPoint.X + (2 * DimensionCorrectionFactor2), BPMaxXPoint.Y, BPMaxYPoint.Z - DimensionCorrectionFactor2);
							break;
						case (int)Constants.FixtureLoaction.CenterInBlock:
							// For CenterInBlock, every point shares one Z level: the top of
							// wallRef plus BPThickness, or 0.2 when there is no wallRef. For
							// example, a wall top of 10 and a thickness of 0.5 put all points at Z
							// 10.5.
							zValueforVerticalDim = wallRef != null ? wallRef.BoxMax.Z + BPThickness : 0.2;
							horizontalPlane = Plane.XY;
							verticalPlane = Plane.YX;
							// The Veneer and SingleStack branches place identical points. The
							// final branch differs only in setting horizontalExtLine3
							// DimensionCorrectionFactor left of BPMaxXPoint.X instead of right of
							// it.
							if(_valuesTo3D.SelectedMasonryStructure.Value == (int)Constants.MasonryStructure.Veneer)
							{
								horizontalExtLine1 = new Point3D(BPMaxXPoint.X, BPMinYPoint.Y + DimensionCorrectionFactor, zValueforVerticalDim);
								horizontalExtLine2 = new Point3D(BPMinXPoint.X, BPMinYPoint.Y + DimensionCorrectionFactor, zValueforVerticalDim);
								horizontalExtLine3 = new Point3D(BPMaxXPoint.X + DimensionCorrectionFactor, BPMaxYPoint.Y, zValueforVerticalDim);
								horizontalExtLine4 = new Point3D(BPMaxXPoint.X - DimensionCorrectionFactor, BPMinYPoint.Y, zValueforVerticalDim);
								// The horizontal dimension line is centred between the two X
								// extension points and drops BPExtLineSpace below the minimum Y
								// edge.
								horizontalDimlnePosition = new Point3D((horizontalExtLine1.X + horizontalExtLine2.X) / 2, BPMinYPoint.Y - BPExtLineSpace, zValueforVerticalDim);
								verticalExtLine3 = new Point3D(BPMaxXPoint.X + BPExtLineSpace, BPMaxYPoint.Y - BPExtLineSpace, zValueforVerticalDim);
							}
							else if(_valuesTo3D.SelectedMasonryStructure.Value == (int)Constants.MasonryStructure.SingleStack)
							{
								horizontalExtLine1 = new Point3D(BPMaxXPoint.X, BPMinYPoint.Y + DimensionCorrectionFactor, zValueforVerticalDim);
								horizontalExtLine2 = new Point3D(BPMinXPoint.X, BPMinYPoint.Y + DimensionCorrectionFactor, zValueforVerticalDim);
								horizontalExtLine3 = new Point3D(BPMaxXPoint.X + DimensionCorrectionFactor, BPMaxYPoint.Y, zValueforVerticalDim);
								horizontalExtLine4 = new Point3D(BPMaxXPoint.X - DimensionCorrectionFactor, BPMinYPoint.Y, zValueforVerticalDim);
								horizontalDimlnePosition = new Point3D((horizontalExtLine1.X + horizontalExtLine2.X) / 2, BPMinYPoint.Y - BPExtLineSpace, zValueforVerticalDim);
								verticalExtLine3 = new Point3D(BPMaxXPoint.X + BPExtLineSpace, BPMaxYPoint.Y - BPExtLineSpace, zValueforVerticalDim);
							}
							else
							{
								horizontalExtLine1 = new Point3D(BPMaxXPoint.X, BPMinYPoint.Y + DimensionCorrectionFactor, zValueforVerticalDim);
								horizontalExtLine2 = new Point3D(BPMinXPoint.X, BPMinYPoint.Y + DimensionCorrectionFactor, zValueforVerticalDim);
								horizontalExtLine3 = new Point3D(BPMaxXPoint.X - DimensionCorrectionFactor, BPMaxYPoint.Y, zValueforVerticalDim);
								horizontalExtLine4 = new Point3D(BPMaxXPoint.X - DimensionCorrectionFactor, BPMinYPoint.Y, zValueforVerticalDim);
								horizontalDimlnePosition = new Point3D((horizontalExtLine1.X + horizontalExtLine2.X) / 2, BPMinYPoint.Y - BPExtLineSpace, zValueforVerticalDim);
								verticalExtLine3 = new Point3D(BPMaxXPoint.X + BPExtLineSpace, BPMaxYPoint.Y - BPExtLineSpace, zValueforVerticalDim);
							}
							break;
						case (int)Constants.FixtureLoaction.Side:
							// For Side, every point is pinned to X = wallRef.BoxMax.X +
							// BasePlateTop and the dimensions lie in the YZ plane. The Y
							// coordinates come from the extreme points' Y values, and the Z
							// coordinates from their Z values.
							zValueforVerticalDim = zValue - BPXMaxDistance;
							horizontalPlane = Plane.YZ;
							verticalPlane = Plane.ZY;
							horizontalExtLine1 = new Point3D(wallRef.BoxMax.X + BasePlateTop, BPMaxXPoint.Y, BPMinYPoint.Z - DimensionCorrectionFactor);
							horizontalExtLine2 = new Point3D(wallRef.BoxMax.X + BasePlateTop, BPMinXPoint.Y, BPMinYPoint.Z - DimensionCorrectionFactor);
							horizontalExtLine3 = new Point3D(wallRef.BoxMax.X + BasePlateTop, BPMaxXPoint.Y - DimensionCorrectionFactor, BPMaxYPoint.Z);
							horizontalExtLine4 = new Point3D(wallRef.BoxMax.X + BasePlateTop, BPMaxXPoint.Y - DimensionCorrectionFactor, BPMinYPoint.Z);
							horizontalDimlnePosition = new Point3D(wallRef.BoxMax.X + BasePlateTop, BPMinXPoint.Y, BPMinYPoint.Z - BPExtLineSpace);
							verticalExtLine3 = new Point3D(wallRef.BoxMax.X + BasePlateTop, BPMaxXPoint.Y + BPExtLineSpace, BPMaxYPoint.Z - BPExtLineSpace);
							break;
					}

					// The entities are built only when BPPointsList holds exactly five points and
					// all four extreme points are set. Otherwise only the height dimension further
					// down is attempted.
					if(BPPointsList != null && BPPointsList.Count == 5 && BPMinXPoint != null && BPMinYPoint != null && BPMaxXPoint != null && BPMaxYPoint != null)
					{
						// Built from horizontalExtLine1 and horizontalExtLine2 with the line at
						// horizontalDimlnePosition, this dimension measures the X extent between
						// BPMaxXPoint and BPMinXPoint. The negative TextGap applies only to this
						// horizontal dimension.
						BPHorizontalDim = new LinearDim(horizontalPlane, horizontalExtLine1, horizontalExtLine2, horizontalDimlnePosition, DimensionFontSize);
						BPHorizontalDim.LineTypeName = Constants.Const_BPHorizontalDim;
						BPHorizontalDim.TextGap = -DefaultDimTextGap;
						BPHorizontalDim.Billboard = true;
						BPHorizontalDim.LeftArrowhead = arrowheadType.Simple;
						BPHorizontalDim.RightArrowhead = arrowheadType.Simple;
						BPHorizontalDim.Selectable = true;
						BPHorizontalDim.LineWeightMethod = colorMethodType.byEntity;
						BPHorizontalDim.LineWeight = DimensionlineThickness;
						BPHorizontalDim.ArrowheadSize = arrowHeadSize;
						// The default Y shift is half the block width. The fixture-location blocks
						// below replace it only when the plate has been moved or the edges differ.
						double horizontalEdgeCyMinus = BlockW / 2;
						double additionalXSpacing = 0;
						double tempAdditionalXSpacing = 0;

						// For a custom anchor layout, the column count sets the extra X offset.
						// With nXSpacing 6, four or more columns give 3 + 6 = 9, three give 6, two
						// give 3, and one or none give 0.
						if(IsCustomAnchorLayout)
						{
							if(MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols > 3)
							{
								tempAdditionalXSpacing = (MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing / 2) + MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing;
							}
							else if(MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols > 2)
							{
								tempAdditionalXSpacing = MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing;
							}
							else if(MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols > 1)
							{
								tempAdditionalXSpacing = MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing / 2;
							}
							else
							{
								tempAdditionalXSpacing = 0;
							}
						}
						double anchorSpacingVertical = GetAnchorSpacing();
						if(_valuesTo3D.SelectedFixtureLocation.Value == (int)Constants.FixtureLoaction.CenterInBlock)
						{
							// Because && binds tighter than ||, the shift is recomputed when the
							// plate was moved, when the plus edge is selected, or when the minus
							// and plus edges differ. It stays BlockW / 2 only for an unmoved,
							// symmetric, minus-edge plate.
							if(IsBasePlateMove || !Isedgecyplus && EdgeCyPlusValue != EdgeCyMinusValue || Isedgecyplus)
							{
								// Single-point offsets apply to PerimeterEnds, Spaced, Veneer or a
								// one-row two-column custom layout, but only for anchor rotations
								// of 0, 180 or 360. Every other combination also adds the vertical
								// anchor spacing.
								if(_valuesTo3D.SelectedLayoutPattern.Value == (int)AnchorLayout.PerimeterEnds ||
									(MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.Value == (int)AnchorLayout.Spaced ||
									MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.Value == (int)AnchorLayout.Veneer ||
									(IsCustomAnchorLayout &&
									MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfRows == 1 &&
									MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols == 2))
									&& (_valuesTo3D.AnchorRotation == 0 || _valuesTo3D.AnchorRotation == 180
							   || _valuesTo3D.AnchorRotation == 360))
								{
									// This measures from the chosen edge: the plus edge counts
									// back from the far side of the block. For example, BlockW 8
									// and EdgeCyPlusValue 2 give 6, while on the minus side the
									// result is just EdgeCyMinusValue.
									horizontalEdgeCyMinus = Isedgecyplus ? BlockW - EdgeCyPlusValue : EdgeCyMinusValue;
								}
								else
								{
									// With the anchor spacing included, BlockW 8, spacing 3 and
									// EdgeCyPlusValue 2 give 8 − (3 + 2) = 3. On the minus side,
									// the same spacing with EdgeCyMinusValue 2 gives 5.
									horizontalEdgeCyMinus = Isedgecyplus ? BlockW - (anchorSpacingVertical + EdgeCyPlusValue) : anchorSpacingVertical + EdgeCyMinusValue;
								}
							}
						}
						if(_valuesTo3D.SelectedFixtureLocation.Value == (int)Constants.FixtureLoaction.Side)
						{
							// For Side, the same rule is applied, but with the Cx edge values and
							// only PerimeterEnds taking the single-edge offset.
							if(IsBasePlateMove || !Isedgecyplus && EdgeCxPlusValue != EdgeCxMinusValue || Isedgecyplus)
							{
								if(_valuesTo3D.SelectedLayoutPattern.Value == (int)AnchorLayout.PerimeterEnds)
								{
									horizontalEdgeCyMinus = Isedgecyplus ? BlockW - EdgeCxPlusValue : EdgeCxMinusValue;
								}
								else
								{
									horizontalEdgeCyMinus = Isedgecyplus ? BlockW - (anchorSpacingVertical + EdgeCxPlusValue) : anchorSpacingVertical + EdgeCxMinusValue;
								}
							}
						}

						if(_valuesTo3D.SelectedMasonryStructure.Value == (int)Constants.MasonryStructure.Veneer && _valuesTo3D.SelectedFixtureLocation.Value != (int)Constants.FixtureLoaction.Side)
						{
							// For Veneer, the X shift is half the anchor X spacing plus the
							// minus-side edge distance, with 8 × ScaleFactor standing in for an
							// infinite edge. For example, AnchorXSpacing 6 and EdgeCxMinusValue 4
							// give 7. PerimeterEnds then drops the half spacing, leaving 4.
							additionalXSpacing = IsEdgeCxMinusInfinity ? (8 * ScaleFactor) + AnchorXSpacing / 2 : (AnchorXSpacing / 2) + EdgeCxMinusValue;
							additionalXSpacing = _valuesTo3D.SelectedLayoutPattern.Value == (int)AnchorLayout.PerimeterEnds ? IsEdgeCxMinusInfinity ? 8 * ScaleFactor : EdgeCxMinusValue : additionalXSpacing;

							if(IsCustomAnchorLayout && _valuesTo3D.SelectedFixtureType.Value == (int)Constants.FixtureType.Anchor)
							{
								// For custom anchor layouts, the column-based offset replaces the
								// half anchor spacing.
								additionalXSpacing = IsEdgeCxMinusInfinity ? tempAdditionalXSpacing + (8 * ScaleFactor) : tempAdditionalXSpacing + EdgeCxMinusValue;
							}
						}
						if(_valuesTo3D.SelectedMasonryStructure.Value == (int)Constants.MasonryStructure.SingleStack && _valuesTo3D.SelectedFixtureLocation.Value != (int)Constants.FixtureLoaction.Side)
						{
							// For SingleStack, the rule mirrors Veneer but uses the plus-side edge
							// and negates the result, so the dimension shifts toward −X. The same
							// numbers give −7, or −4 for PerimeterEnds.
							additionalXSpacing = IsEdgeCxPlusInfinity ? -(8 * ScaleFactor) - (AnchorXSpacing / 2) : -EdgeCxPlusValue - (AnchorXSpacing / 2);
							additionalXSpacing = _valuesTo3D.SelectedLayoutPattern.Value == (int)AnchorLayout.PerimeterEnds ? IsEdgeCxPlusInfinity ? -(8 * ScaleFactor) : -EdgeCxPlusValue : additionalXSpacing;

							if(IsCustomAnchorLayout && _valuesTo3D.SelectedFixtureType.Value == (int)Constants.FixtureType.Anchor)
							{
								additionalXSpacing = IsEdgeCxPlusInfinity ? -(8 * ScaleFactor) - tempAdditionalXSpacing : -EdgeCxPlusValue - tempAdditionalXSpacing;
							}
						}

						// CenterInBlock and Side shift sideways by the computed edge offset. Top
						// and any other location instead drop by BPThickness.
						if(_valuesTo3D.SelectedFixtureLocation.Value == (int)Constants.FixtureLoaction.CenterInBlock || _valuesTo3D.SelectedFixtureLocation.Value == (int)Constants.FixtureLoaction.Side)
						{
							BPHorizontalDim.Translate(additionalXSpacing, horizontalEdgeCyMinus, 0);
						}
						else
						{
							BPHorizontalDim.Translate(additionalXSpacing, -BPThickness, 0);
						}
						ViewportLayout_CMUWall.Entities.Add(BPHorizontalDim);

						// The label position defaults to just below the dimension line at the
						// shared Z level. Top and Side move it into their own planes, offset by
						// DefaultDimTextGap.
						Point3D horizontalTextPoint = new Point3D((BPHorizontalDim.ExtLine1.X + BPHorizontalDim.ExtLine2.X) / 2, BPHorizontalDim.DimLinePosition.Y - (1 * ScaleFactor), zValueforVerticalDim);
						if(_valuesTo3D.SelectedFixtureLocation.Value == (int)Constants.FixtureLoaction.Top)
						{
							horizontalTextPoint = new Point3D((BPHorizontalDim.ExtLine1.X + BPHorizontalDim.ExtLine2.X) / 2, 0, BPHorizontalDim.DimLinePosition.Z - DefaultDimTextGap);

						}
						else if(_valuesTo3D.SelectedFixtureLocation.Value == (int)Constants.FixtureLoaction.Side)
						{
							horizontalTextPoint = new Point3D(BPHorizontalDim.DimLinePosition.X, (BPHorizontalDim.ExtLine1.Y + BPHorizontalDim.ExtLine2.Y) / 2, BPHorizontalDim.DimLinePosition.Z - DefaultDimTextGap);
						}
						BPHorizontalDim.TextOverride = string.Empty;
						// The label text is the dimension's own TextString. Its colour follows the
						// dimension, and its Uid matches the id removed at the start of the
						// method.
						TextOnly horizontalDimlabel = new TextOnly(horizontalTextPoint, BPHorizontalDim.TextString, new Font("Tahoma", 8.6f, System.Drawing.FontStyle.Bold), BPHorizontalDim.Color);
						horizontalDimlabel.Uid = Constants.Const_BPHorizontalDim;
						horizontalDimlabel.Selectable = true;
						horizontalDimlabel.Alignment = ContentAlignment.MiddleCenter;
						horizontalDimlabel.AutoHide = true;
						ViewportLayout_CMUWall.ActiveViewport.Labels.Add(horizontalDimlabel);

						// The second dimension spans the other plate axis, between
						// horizontalExtLine3 and horizontalExtLine4, with its line at
						// verticalExtLine3. It is shifted exactly like the horizontal one so both
						// stay aligned with the plate.
						BPVerticalDim = new LinearDim(verticalPlane, horizontalExtLine3, horizontalExtLine4, verticalExtLine3, DimensionFontSize);
						BPVerticalDim.LineTypeName = Constants.Const_BPVerticalDim;
						BPVerticalDim.TextGap = DefaultDimTextGap - 0.5 * ScaleFactor;
						BPVerticalDim.Billboard = true;
						BPVerticalDim.LeftArrowhead = arrowheadType.Simple;
						BPVerticalDim.RightArrowhead = arrowheadType.Simple;
						BPVerticalDim.Selectable = true;
						BPVerticalDim.LineWeightMethod = colorMethodType.byEntity;
						BPVerticalDim.LineWeight = DimensionlineThickness;
						BPVerticalDim.ArrowheadSize = arrowHeadSize;
						if(_valuesTo3D.SelectedFixtureLocation.Value == (int)Constants.FixtureLoaction.CenterInBlock || _valuesTo3D.SelectedFixtureLocation.Value == (int)Constants.FixtureLoaction.Side)
						{
							BPVerticalDim.Translate(additionalXSpacing, horizontalEdgeCyMinus, 0);
						}
						else
						{
							BPVerticalDim.Translate(additionalXSpacing, -BPThickness, 0);
						}
						ViewportLayout_CMUWall.Entities.Add(BPVerticalDim);
						// Unlike the horizontal label, this one sits one ScaleFactor to the right
						// of the dimension line. For Top, it is centred on the plate's Z midpoint.
						Point3D verticalTextPoint = new Point3D(BPVerticalDim.DimLinePosition.X + (1 * ScaleFactor), (BPVerticalDim.ExtLine1.Y + BPVerticalDim.ExtLine2.Y) / 2, zValueforVerticalDim);
						if(_valuesTo3D.SelectedFixtureLocation.Value == (int)Constants.FixtureLoaction.Top)
						{
							double z = (this.BPMaxYPoint.Z + this.BPMinYPoint.Z) / 2;
							verticalTextPoint = new Point3D(BPVerticalDim.DimLinePosition.X + DefaultDimTextGap, 0, z);
						}
						else if(_valuesTo3D.SelectedFixtureLocation.Value == (int)Constants.FixtureLoaction.Side)
						{
							verticalTextPoint = new Point3D(BPVerticalDim.DimLinePosition.X, BPVerticalDim.DimLinePosition.Y + DefaultDimTextGap, (BPVerticalDim.ExtLine1.Z + BPVerticalDim.ExtLine2.Z) / 2);
						}
						BPVerticalDim.TextOverride = string.Empty;
						TextOnly verticalDimlabel = new TextOnly(verticalTextPoint, BPVerticalDim.TextString, new Font("Tahoma", 8.6f, System.Drawing.FontStyle.Bold), BPVerticalDim.Color);
						verticalDimlabel.Uid = Constants.Const_BPVerticalDim;
						verticalDimlabel.Selectable = true;
						verticalDimlabel.Alignment = ContentAlignment.MiddleCenter;
						verticalDimlabel.AutoHide = true;
						ViewportLayout_CMUWall.ActiveViewport.Labels.Add(verticalDimlabel);

						// These three points seed the thickness dimension from the BPMaxXPoint
						// corner. tempPoint2 starts BPThickness below tempPoint, and tempPoint3,
						// the dimension-line position, keeps Z 0 from construction.
						tempPoint.X = BPMaxXPoint.X;
						tempPoint.Y = BPMaxXPoint.Y;
						tempPoint.Z = 0;

						tempPoint2.X = BPMaxXPoint.X - DimensionCorrectionFactor;
						tempPoint2.Y = BPMaxXPoint.Y;
						tempPoint2.Z = -BPThickness;

						tempPoint3.X = BPMaxXPoint.X + DimensionCorrectionFactor2;
						tempPoint3.Y = BPMaxXPoint.Y + DimensionCorrectionFactor2;
						plane = Plane.ZX;

						// The references are stored in Globals.Default so code outside this
						// control can reach the current dimensions.
						Globals.Default.BPHorizontalDim = BPHorizontalDim;
						Globals.Default.BPVerticalDim = BPVerticalDim;
					}
				}

				if(!NoBP && BPMesh != null)
				{
					// tempPoint2.Z is nudged by a fixed 0.019 here. The CenterInBlock branch and
					// the Top anchor branch below then overwrite it.
					tempPoint2.Z = tempPoint2.Z + 0.019d;
					// For CenterInBlock, the thickness runs from zValueforVerticalDim −
					// BPThickness up to zValueforVerticalDim. With 10.5 and 0.5 this spans 10 to
					// 10.5 and puts the dimension line at Z 10.25, all pulled back in Y by
					// DimensionCorrectionFactor2.
					if(_valuesTo3D.SelectedFixtureLocation.Value == (int)Constants.FixtureLoaction.CenterInBlock)
					{
						plane = Plane.ZX;
						tempPoint2.Z = zValueforVerticalDim;
						tempPoint.Z = zValueforVerticalDim - BPThickness;
						tempPoint3.Z = (tempPoint.Z + tempPoint2.Z) / 2;
						tempPoint3.X = tempPoint3.X + DimensionCorrectionFactor2;
						tempPoint.Y -= DimensionCorrectionFactor2;
						tempPoint2.Y -= DimensionCorrectionFactor2;
						tempPoint3.Y = tempPoint3.Y - DimensionCorrectionFactor2;
					}
					else if(_valuesTo3D.SelectedFixtureLocation.Value == (int)Constants.FixtureLoaction.Side)
					{
						// For Side, the thickness is measured along X, from the wall's maximum X
						// outward by BPThickness, and the dimension line sits at the midpoint. All
						// three points take the Y of horizontalExtLine1, with the line pushed
						// further by 4 × ScaleFactor plus DimensionCorrectionFactor2.
						plane = Plane.XY;
						tempPoint.X = wallRef.BoxMax.X;
						tempPoint2.X = wallRef.BoxMax.X + BPThickness;
						tempPoint3.X = (tempPoint.X + tempPoint2.X) / 2;

						tempPoint.Y = horizontalExtLine1.Y;
						tempPoint2.Y = horizontalExtLine1.Y;
						tempPoint3.Y = horizontalExtLine1.Y + (4 * ScaleFactor) + DimensionCorrectionFactor2;
						tempPoint.Z -= DimensionCorrectionFactor2;
						tempPoint2.Z -= DimensionCorrectionFactor2;
						tempPoint3.Z -= DimensionCorrectionFactor2;

						if(_valuesTo3D.SelectedFixtureType?.Value == (int)Constants.FixtureType.Anchor)
						{
							// Without wallRef, the wall bottom is taken as −(EdgeYLevy + BlockH /
							// 2).
							double wallBoxMinZ = wallRef?.BoxMin.Z ?? -(EdgeYLevy + BlockH / 2d);
							// Anchors lift the thickness dimension to the anchor pattern's height,
							// and an infinite minus edge adds no lift. For example, a wall bottom
							// of −4, EdgeCyMinusValue 3, half pattern height 1 and bed-joint
							// offset 0.5 give −0.5.
							double anchorSideVerticalOffset = IsEdgeCyMinusInfinity
								? 0
								: wallBoxMinZ + EdgeCyMinusValue
									+ this.GetAnchorPatternHalfHeightZ(this.SelectedAnchorPatternName)
									- this.GetBedJointVerticalOffset();
							tempPoint.Z += anchorSideVerticalOffset;
							tempPoint2.Z += anchorSideVerticalOffset;
							tempPoint3.Z += anchorSideVerticalOffset;
						}
					}
					else
					{
						// Top and any unmatched location measure in the YX plane. tempPoint is
						// placed at Y = 0 and the points are lowered by
						// DimensionCorrectionFactor2.
						plane = Plane.YX;
						tempPoint.Z -= DimensionCorrectionFactor2;
						tempPoint2.Z -= DimensionCorrectionFactor2;
						tempPoint3.Z -= DimensionCorrectionFactor2;
						tempPoint3.X += DimensionCorrectionFactor2;
						tempPoint.Y = 0;

						if(_valuesTo3D.SelectedFixtureType?.Value == (int)Constants.FixtureType.Anchor)
						{
							double wallBoxMinZ = wallRef?.BoxMin.Z ?? -(EdgeYLevy + BlockH / 2d);
							double anchorSideVerticalOffset = IsEdgeCyMinusInfinity
								? 0
								: wallBoxMinZ + EdgeCyMinusValue
									+ this.GetAnchorPatternHalfHeightZ(this.SelectedAnchorPatternName)
									- this.GetBedJointVerticalOffset();
							tempPoint.Z += anchorSideVerticalOffset;
							tempPoint2.Z += anchorSideVerticalOffset;
							tempPoint3.Z += anchorSideVerticalOffset;

							// For an anchor on Top, tempPoint2 is collapsed onto tempPoint except
							// for Y = BPThickness. The dimension therefore spans Y from 0 to
							// BPThickness, with its line at the Y midpoint.
							if(_valuesTo3D.SelectedFixtureLocation.Value == (int)Constants.FixtureLoaction.Top)
							{
								tempPoint2.Y = BPThickness;
								tempPoint2.X = tempPoint.X;
								tempPoint2.Z = tempPoint.Z;
								tempPoint3.Y = tempPoint2.Y / 2;
							}
						}
					}

					// The plain LinearDim is used only for non-anchor fixtures away from Top.
					// Anchors, or the Top location, get Helper.LinearDimOnTop built from the same
					// arguments.
					if(_valuesTo3D.SelectedFixtureType.Value != (int)Constants.FixtureType.Anchor && _valuesTo3D.SelectedFixtureLocation.Value != (int)Constants.FixtureLoaction.Top)
					{
						BPHeightDim = new LinearDim(plane, tempPoint, tempPoint2, tempPoint3, DimensionFontSize);
					}
					else
					{
						BPHeightDim = new Helper.LinearDimOnTop(plane, tempPoint, tempPoint2, tempPoint3, DimensionFontSize);
					}
					BPHeightDim.LineTypeName = Constants.Const_BpHeightDim;
					BPHeightDim.TextGap = DefaultDimTextGap - 0.5 * ScaleFactor;
					double translateValue = 0;
					// The column-based offset is recomputed here because the earlier variable was
					// scoped to the five-point block, which may have been skipped.
					double tempAdditionalXSpacing = 0;
					if(IsCustomAnchorLayout)
					{
						if(MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols > 3)
						{
							tempAdditionalXSpacing = (MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing / 2) + MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing;
						}
						else if(MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols > 2)
						{
							tempAdditionalXSpacing = MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing;
						}
						else if(MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols > 1)
						{
							tempAdditionalXSpacing = MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing / 2;
						}
						else
						{
							tempAdditionalXSpacing = 0;
						}
					}

					// translateValue follows the same Veneer and SingleStack rules as
					// additionalXSpacing above, so the thickness dimension lines up with the other
					// two.
					if(_valuesTo3D.SelectedMasonryStructure.Value == (int)Constants.MasonryStructure.Veneer && _valuesTo3D.SelectedFixtureLocation.Value != (int)Constants.FixtureLoaction.Side)
					{
						translateValue = IsEdgeCxMinusInfinity ? AnchorXSpacing / 2 + 8 * ScaleFactor : AnchorXSpacing / 2 + EdgeCxMinusValue;
						translateValue = _valuesTo3D.SelectedLayoutPattern.Value == (int)AnchorLayout.PerimeterEnds ? IsEdgeCxMinusInfinity ? 8 * ScaleFactor : EdgeCxMinusValue : translateValue;

						if(IsCustomAnchorLayout && _valuesTo3D.SelectedFixtureType.Value == (int)Constants.FixtureType.Anchor)
						{
							translateValue = IsEdgeCxMinusInfinity ? tempAdditionalXSpacing + 8 * ScaleFactor : tempAdditionalXSpacing + EdgeCxMinusValue;
						}
					}
					if(_valuesTo3D.SelectedMasonryStructure.Value == (int)Constants.MasonryStructure.SingleStack && _valuesTo3D.SelectedFixtureLocation.Value != (int)Constants.FixtureLoaction.Side)
					{
						translateValue = IsEdgeCxPlusInfinity ? -(8 * ScaleFactor) - AnchorXSpacing / 2 : -EdgeCxPlusValue - AnchorXSpacing / 2;
						translateValue = _valuesTo3D.SelectedLayoutPattern.Value == (int)AnchorLayout.PerimeterEnds ? IsEdgeCxPlusInfinity ? -(8 * ScaleFactor) : -EdgeCxPlusValue : translateValue;

						if(IsCustomAnchorLayout && _valuesTo3D.SelectedFixtureType.Value == (int)Constants.FixtureType.Anchor)
						{
							translateValue = IsEdgeCxPlusInfinity ? -(8 * ScaleFactor) - tempAdditionalXSpacing : -EdgeCxPlusValue - tempAdditionalXSpacing;
						}
					}
					// CenterInBlock and Top are shifted by translateValue and dropped by
					// BPThickness. Side instead gets its dimension line placed directly, just
					// above the plate thickness. Any other location is left where it was built.
					if(_valuesTo3D.SelectedFixtureLocation.Value == (int)Constants.FixtureLoaction.CenterInBlock || _valuesTo3D.SelectedFixtureLocation.Value == (int)Constants.FixtureLoaction.Top)
					{
						BPHeightDim.Translate(translateValue, -BPThickness, 0);
					}
					if(_valuesTo3D.SelectedFixtureLocation.Value == (int)Constants.FixtureLoaction.Side)
					{
						BPHeightDim.DimLinePosition = new Point3D(tempPoint3.X + DimensionCorrectionFactor2, tempPoint3.Y, BPThickness + 0.8 * ScaleFactor);
					}
					BPHeightDim.Billboard = true;
					BPHeightDim.ArrowheadSize = arrowHeadSize;
					BPHeightDim.LeftArrowhead = arrowheadType.Simple;
					BPHeightDim.RightArrowhead = arrowheadType.Simple;
					BPHeightDim.Selectable = true;
					BPHeightDim.TextLocation = elementPositionType.Centered;
					BPHeightDim.LineWeightMethod = colorMethodType.byEntity;
					BPHeightDim.LineWeight = DimensionlineThickness;

					// For CenterInBlock, the thickness dimension also receives the same sideways
					// edge shift as the other two dimensions, using the same rotation and layout
					// rules.
					if(_valuesTo3D.SelectedFixtureLocation.Value == (int)Constants.FixtureLoaction.CenterInBlock)
					{
						double anchorSpacing = GetAnchorSpacing();
						double horizontalEdgeCyMinus = BlockW / 2;
						if(_valuesTo3D.SelectedFixtureLocation.Value == (int)Constants.FixtureLoaction.CenterInBlock)
						{
							if(IsBasePlateMove || !Isedgecyplus && EdgeCyPlusValue != EdgeCyMinusValue || Isedgecyplus)
							{
								if(_valuesTo3D.SelectedLayoutPattern.Value == (int)AnchorLayout.PerimeterEnds ||
									(MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.Value == (int)AnchorLayout.Spaced ||
									MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern.Value == (int)AnchorLayout.Veneer ||
									(IsCustomAnchorLayout &&
									MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfRows == 1 &&
									MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols == 2))
									&& (_valuesTo3D.AnchorRotation == 0 || _valuesTo3D.AnchorRotation == 180
							   || _valuesTo3D.AnchorRotation == 360))
								{
									horizontalEdgeCyMinus = Isedgecyplus ? BlockW - EdgeCyPlusValue : EdgeCyMinusValue;
								}
								else
								{
									horizontalEdgeCyMinus = Isedgecyplus ? BlockW - (anchorSpacing + EdgeCyPlusValue) : anchorSpacing + EdgeCyMinusValue;
								}
							}
						}
						BPHeightDim.Translate(0, horizontalEdgeCyMinus, 0);
					}
					else
					{
						BPHeightDim.Translate(0, 0, 0);
					}

					// The label defaults to one ScaleFactor below the dimension line. Top moves it
					// to half the plate thickness in Y, and Side moves it below the line's
					// midpoint in Z.
					Point3D verticalTextPoint = new Point3D(BPHeightDim.DimLinePosition.X, BPHeightDim.DimLinePosition.Y - (1 * ScaleFactor), zValueforVerticalDim);
					if(_valuesTo3D.SelectedFixtureLocation.Value == (int)Constants.FixtureLoaction.Top)
					{
						verticalTextPoint = new Point3D(BPHeightDim.DimLinePosition.X + DefaultDimTextGap, -BPThickness / 2, BPHeightDim.DimLinePosition.Z);

					}
					else if(_valuesTo3D.SelectedFixtureLocation.Value == (int)Constants.FixtureLoaction.Side)
					{
						verticalTextPoint = new Point3D(BPHeightDim.DimLinePosition.X, BPHeightDim.DimLinePosition.Y, tempPoint3.Z - DefaultDimTextGap);
					}
					BPHeightDim.TextOverride = string.Empty;
					// The label shows BPThicknessDisplayValue rather than the measured length and
					// takes its colour from BPHorizontalDim, or from BPHeightDim when that dimension
					// was never created.
					TextOnly verticalDimlabel = new TextOnly(verticalTextPoint, BPThicknessDisplayValue.ToString(), new Font("Tahoma", 8.6f, System.Drawing.FontStyle.Bold), (BPHorizontalDim ?? BPHeightDim).Color);
					verticalDimlabel.Uid = Constants.Const_BpHeightDim;
					verticalDimlabel.Selectable = true;
					verticalDimlabel.Alignment = ContentAlignment.MiddleCenter;
					verticalDimlabel.AutoHide = true;
					ViewportLayout_CMUWall.ActiveViewport.Labels.Add(verticalDimlabel);

					// The entity is added after its label. Both are registered under
					// Const_BpHeightDim, which the removal steps at the top of the method rely on.
					ViewportLayout_CMUWall.Entities.Add(BPHeightDim);
				}
			}
			catch(EyeshotException ex)
			{
				// The Eyeshot handler must come before the general Exception handler to be
				// reachable. Both handlers clear is3DRendered, log with a message naming the
				// source, and show the same localized alert.
				is3DRendered = false;
				applicationLogger.ErrorAsync("Eyeshot : Error in function DrawBPDimensions() : ", ex);
				WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
			}
			catch(Exception ex)
			{
				is3DRendered = false;
				applicationLogger.ErrorAsync("Masonry - Error in function DrawBPDimensions(): ", ex);
				WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
			}
		}
	}
}
