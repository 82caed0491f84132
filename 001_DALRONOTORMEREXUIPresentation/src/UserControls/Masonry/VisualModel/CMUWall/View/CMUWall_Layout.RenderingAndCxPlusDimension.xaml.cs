/*
 * Rebuilds the CMU wall scene in the Eyeshot viewport and draws the Cx+ edge dimension.
 * GraphicalObjectRenderer drives the work in a fixed order. It clears entities and every label
 * except the six axis-arrow labels, then recomputes base plate points, centroids, wall size and
 * anchor extents. It builds the wall and, by fixture type, creates or removes the base plate,
 * ledger and profile meshes. It then shows anchors, draws dimensions for the fixture type and
 * location, and finishes with axis labels, globals, regen and invalidate. DimensionForCxPlus swaps
 * the previous Cx+ LinearDim for a new one plus a separate text label, and EnsureCMUWallCalculated
 * runs the wall calculation only once while its flag stays set.
 */
using DevExpress.Mvvm.Native;
using DevExpress.XtraPrinting;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using DALRONO.TORMEREX.AutoUpdate;
using DALRONO.TORMEREX.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.DataAccess;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.ViewModel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Color = System.Drawing.Color;
using ContentAlignment = System.Drawing.ContentAlignment;
using DateTime = System.DateTime;
using Line = devDept.Eyeshot.Entities.Line;
using Math = System.Math;

using MasonryStructure = DALRONO.TORMEREX.BusinessLogic.Models.LookupTableColumns.CMUWallLookupTableColumns.MasonryStructure;
namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View;

/// <summary>
/// Interaction logic for CMU Wall Layout user control.
/// </summary>
public partial class CMUWall_Layout : UserControl
{
	/// <summary>
	/// Runs CalculateCMUWall at most once while _calculateCMUWallAlreadyCalled is true. The flag is
	/// set only after the call returns, so if the calculation throws, the next call tries again.
	/// </summary>
	private void EnsureCMUWallCalculated()
	{
		if (_calculateCMUWallAlreadyCalled)
		{
			return;
		}

		MasonryCMUWall.Instance.CalculateCMUWall();
		_calculateCMUWallAlreadyCalled = true;
	}

	/// <summary>
	/// The order of steps matters. Centroids and anchor extents are computed before the wall is
	/// built. wallLength and wallHeight are set before the fixture switch passes them to
	/// CreateLedgerAngleWithDims. Anchors are shown before any dimensions are drawn.
	/// </summary>
	private void GraphicalObjectRenderer(List<AnchorPoint> AnchorPointL)
	{
		// Skip re-entrant calls while a render is already in progress.
		if (_isGraphicalObjectRendererRunning)
		{
			applicationLogger.DebugAsync("GraphicalObjectRenderer: skipped re-entrant call.");
			return;
		}
		// The flag is set outside the try, and the finally always clears it, so an exception in
		// any step still lets a later call render again.
		_isGraphicalObjectRendererRunning = true;
		try
		{
			is3DRendered = true;
			ClearEntities();

			double _angle;
			int i;
			//Remove Added Labels from WallLayout
			if (ViewportLayout_CMUWall.ActiveViewport.Labels != null && ViewportLayout_CMUWall.ActiveViewport.Labels.Count > 0)
			{
				// The loop walks backward so that removing label i does not shift labels it has
				// not yet visited. A label is kept only when its Uid is "Label" plus one of the
				// six straight or twisted arrow constants; the Cx+ text label added by
				// DimensionForCxPlus is removed here on the next render.
				for (i = ViewportLayout_CMUWall.ActiveViewport.Labels.Count - 1; i >= 0; i--)
				{
					if (ViewportLayout_CMUWall.ActiveViewport.Labels[i].Uid != "Label" + Constants.XStraightArrow &&
					ViewportLayout_CMUWall.ActiveViewport.Labels[i].Uid != "Label" + Constants.YStraightArrow &&
					ViewportLayout_CMUWall.ActiveViewport.Labels[i].Uid != "Label" + Constants.XTwsitedArrow &&
					ViewportLayout_CMUWall.ActiveViewport.Labels[i].Uid != "Label" + Constants.YTwsitedArrow &&
					ViewportLayout_CMUWall.ActiveViewport.Labels[i].Uid != "Label" + Constants.ZTwsitedArrow &&
					ViewportLayout_CMUWall.ActiveViewport.Labels[i].Uid != "Label" + Constants.ZStraightArrow)
					{
						ViewportLayout_CMUWall.ActiveViewport.Labels.Remove(ViewportLayout_CMUWall.ActiveViewport.Labels[i]);
					}
				}
			}
			CalculateBPPoints(BPSize, baseplateshapedanchorcount, false);

			GetCentroidOfAnchorGroup();
			GetCentroidOfAnchorPlate();

			// Wall size is the sum of the max and min distances on each axis. For example,
			// BMYMaxDistance 10 and BMYMinDistance 6 give wallHeight 16.
			wallHeight = BMYMaxDistance + BMYMinDistance;
			wallLength = BMXMaxDistance + BMXMinDistance;

			// For a Foundation fixture at Side or End, a non-empty TempAnchorPointsList replaces
			// the contents of AnchorPointList. FindAnchorMinMaxPoints then measures those points.
			if (_valuesTo3D.SelectedFixtureType?.Value == (int)DALRONO.TORMEREX.BusinessLogic.Models.LookupTableColumns.CMUWallLookupTableColumns.FixtureType.Foundation)
			{
				// If anchor points are strictly and explicitly supplied post CalculateCMUWall, use those instead
				if ((_valuesTo3D.SelectedFixtureLocation?.Value == (int)DALRONO.TORMEREX.BusinessLogic.Models.LookupTableColumns.CMUWallLookupTableColumns.FixtureLocation.Side ||
					 _valuesTo3D.SelectedFixtureLocation?.Value == (int)DALRONO.TORMEREX.BusinessLogic.Models.LookupTableColumns.CMUWallLookupTableColumns.FixtureLocation.End) &&
					TempAnchorPointsList != null && TempAnchorPointsList.Count > 0)
				{
					AnchorPointList.Clear();
					AnchorPointList.AddRange(TempAnchorPointsList);
				}
			}

			FindAnchorMinMaxPoints();

			BuildCenteredMasonryWall();
			SetWallEntityVisibility();

			// A null fixture type matches no case, so no fixture mesh is created or removed.
			switch (_valuesTo3D.SelectedFixtureType?.Value)
			{
				case (int)DALRONO.TORMEREX.BusinessLogic.Models.LookupTableColumns.CMUWallLookupTableColumns.FixtureType.None:

					// The base plate, profile, arrow labels and ledger are removed only when a
					// base plate mesh exists. Pattern points are translated unless the layout is
					// custom.
					if (BPMesh != null)
					{
						RemoveEntityFromViewport(BPMesh);
						BPMesh = null;

						RemoveEntityFromViewport(ProfileMesh);
						RemoveArrowLabels();
						//Remove Ledger
						if (LedgerMesh != null)
						{
							RemoveEntityFromViewport(LedgerMesh);
							Globals.Default.LedgerMesh = null;
						}
					}

					if (!IsCustomAnchorLayout)
					{
						TranslatePoints(SelectedAnchorPatternName);
					}


					break;
				case (int)DALRONO.TORMEREX.BusinessLogic.Models.LookupTableColumns.CMUWallLookupTableColumns.FixtureType.Foundation:
					if (LedgerMesh != null)
					{
						RemoveEntityFromViewport(LedgerMesh);
						Globals.Default.LedgerMesh = null;
					}

					CreateBasePlate(4, BPSize, _valuesTo3D.SelectedFixtureLocation);
					break;

				// NoBP is set to true here, which later makes the profile block remove the profile
				// entity and clear PT and PM. Unlike the None case, BPMesh is not set to null.
				case (int)DALRONO.TORMEREX.BusinessLogic.Models.LookupTableColumns.CMUWallLookupTableColumns.FixtureType.Ledger:

					if (ProfileMesh != null)
					{
						RemoveEntityFromViewport(ProfileMesh);
					}
					if (BPMesh != null)
					{
						RemoveEntityFromViewport(BPMesh);
					}
					NoBP = true;
					RemoveAnchorEntities();

					CreateLedgerAngleWithDims(wallLength, wallHeight, _valuesTo3D.SelectedLedgerSize.Value,
						_valuesTo3D.SelectedLedgerOrientation.Name,
						_valuesTo3D.SelectedLedgerSize.Length,
						_valuesTo3D.SelectedLedgerSize.Height,
						_valuesTo3D.SelectedLedgerSize.Thickness, 8);

					RemoveLedgerLeaderText();

					TranslatePoints(MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLayoutPattern?.Name);
					break;
			}

			// Globals take the wall size from the bounding box of wallRef, which
			// BuildCenteredMasonryWall has just rebuilt, rather than from wallLength and
			// wallHeight.
			Globals.Default.WallHeight = wallRef.BoxMax.Z;
			Globals.Default.WallLength = wallRef.BoxMax.X;

			DrawAxisEntities();

			// Ledger anchors are shown on Plane.XY with a count of 0, and the viewport is
			// invalidated only when temporary points exist. Other fixture types take the count
			// from the pattern name and use BasePlane.
			if (_valuesTo3D.SelectedFixtureType?.Value == (int)DALRONO.TORMEREX.BusinessLogic.Models.LookupTableColumns.CMUWallLookupTableColumns.FixtureType.Ledger)
			{
				ShowLedgerAnchors(0, TempAnchorPointsList, Plane.XY);
				if (TempAnchorPointsList != null && TempAnchorPointsList.Count > 0)
				{
					ViewportLayout_CMUWall.Invalidate();
				}
			}
			else
			{
				ShowAnchors(
					GetAnchorCountFromPatternName(SelectedAnchorPatternName),
					TempAnchorPointsList,
					BasePlane);
			}

			// Non-ledger dimension choice: Side draws Cy- and Cy+ and then Cx- and Cx+; Top draws
			// top edge dimensions and then Cx- and Cx+; End goes to the else branch. There, Ledger
			// is already excluded and the location is End, so Foundation reaches
			// DrawAnchorToWallEdgeDimensions_End and None reaches the None variant.
			if (_valuesTo3D.SelectedFixtureType.Value != (int)CMUWallLookupTableColumns.FixtureType.Ledger)
			{
				if (_valuesTo3D.SelectedFixtureLocation.Value != (int)DALRONO.TORMEREX.BusinessLogic.Models.LookupTableColumns.CMUWallLookupTableColumns.FixtureLocation.End)
				{
					GetDimensionPoints();

					if (_valuesTo3D.SelectedFixtureLocation.Value == (int)DALRONO.TORMEREX.BusinessLogic.Models.LookupTableColumns.CMUWallLookupTableColumns.FixtureLocation.Side)
					{
						DimensionForCyMinus();
						DimensionForCyPlus();
					}
					else if (_valuesTo3D.SelectedFixtureLocation.Value == (int)DALRONO.TORMEREX.BusinessLogic.Models.LookupTableColumns.CMUWallLookupTableColumns.FixtureLocation.Top)
					{
						DrawAnchorToWallEdgeDimensions_Top();
					}

					DimensionForCxMinus();
					DimensionForCxPlus();


				}
				else
				{
					if (_valuesTo3D.SelectedFixtureType.Value != (int)DALRONO.TORMEREX.BusinessLogic.Models.LookupTableColumns.CMUWallLookupTableColumns.FixtureType.None
						&& (_valuesTo3D.SelectedFixtureType.Value == (int)DALRONO.TORMEREX.BusinessLogic.Models.LookupTableColumns.CMUWallLookupTableColumns.FixtureType.Ledger
						|| _valuesTo3D.SelectedFixtureLocation.Value == (int)CMUWallLookupTableColumns.FixtureLocation.End))
					{
						DrawAnchorToWallEdgeDimensions_End();
					}
					else if (_valuesTo3D.SelectedFixtureType.Value == (int)CMUWallLookupTableColumns.FixtureType.None)
					{
						DrawAnchorToWallEdgeDimensionsForNoneFixtureType_End();
					}
				}
			}

			// Anchor-to-anchor and base plate dimensions are drawn for every fixture type except
			// None, including a null type. Plate-edge distances are drawn only for Foundation.
			if (_valuesTo3D.SelectedFixtureType?.Value != (int)DALRONO.TORMEREX.BusinessLogic.Models.LookupTableColumns.CMUWallLookupTableColumns.FixtureType.None)
			{
				A2ADimForXMinus(TempAnchorPointsList);
				A2ADimForYPlus(TempAnchorPointsList);

				if (_valuesTo3D.SelectedFixtureType?.Value == (int)DALRONO.TORMEREX.BusinessLogic.Models.LookupTableColumns.CMUWallLookupTableColumns.FixtureType.Foundation)
				{
					DrawAnchorToNearestPlateEdgeDimensions();
				}

				DrawBPDimensions();
			}

			// Degrees are rounded to three decimals and then converted to radians. For example,
			// 45.00049 becomes 45.0, which is about 0.7854.
			_angle = Math.Round(AngleOfRotationForProfile, 3) * Math.PI / 180;

			// The profile is drawn only when both PT and PM are set. When NoBP is true, both are
			// cleared, so later renders skip the profile until they are set again.
			if (PT != null && PM != null)
			{
				if (NoBP)
				{
					RemoveProfileEntity();
					PT = null;
					PM = null;
				}
				else
				{
					ShowProfile(PT, PM, ProfileEccentricity, _angle);
					UpdateAnchorOverlapColors(TempAnchorPointsList);
					Validate(Constants.Const_ValidateAnchorToProfile);
				}
			}

			SetAxisArrows();
			AssignValuesToGlobalVariables();

			// Regen rebuilds the entity geometry before Invalidate triggers the redraw.
			ViewportLayout_CMUWall.Entities.Regen();
			ViewportLayout_CMUWall.Invalidate();
			applicationLogger.DebugAsync("############ Performance - GraphicalObjectRenderer (End): " + DateTime.Now
				.ToString("MM/dd/yyyy hh:mm:ss.fff tt") + " ############");
		}
		finally
		{
			_isGraphicalObjectRendererRunning = false;
		}
	}

	// Set axis labels based on Fixture Type and Location
	public void SetAxisArrows()
	{
		// Relabels the coordinate system icon axes from the current fixture settings and redraws
		// the viewport.
		var (xAxis, yAxis, zAxis) = GetAxisConfiguration();

		ViewportLayout_CMUWall.ActiveViewport.CoordinateSystemIcon.LabelAxisX = xAxis;
		ViewportLayout_CMUWall.ActiveViewport.CoordinateSystemIcon.LabelAxisY = yAxis;
		ViewportLayout_CMUWall.ActiveViewport.CoordinateSystemIcon.LabelAxisZ = zAxis;
		ViewportLayout_CMUWall.Invalidate();
	}

	/// <summary>
	/// Returns the axis label configuration (X, Y, Z) based on Fixture Type and Fixture Location.
	/// </summary>
	private (string xAxis, string yAxis, string zAxis) GetAxisConfiguration()
	{
		int fixtureType = _valuesTo3D.SelectedFixtureType.Value;
		int fixtureLocation = _valuesTo3D.SelectedFixtureLocation.Value;

		bool isFoundationOrNone = fixtureType == (int)CMUWallLookupTableColumns.FixtureType.Foundation
									 || fixtureType == (int)CMUWallLookupTableColumns.FixtureType.None;

		// Ledger and any type other than Foundation or None get X, Z, Y. For Foundation or None,
		// Top gets X, Y, Z, End gets Z, X, Y, and every other location gets X, Z, Y.
		if (!isFoundationOrNone)
		{
			// Default: Ledger or other types
			return ("X", "Z", "Y");
		}

		return fixtureLocation switch
		{
			(int)CMUWallLookupTableColumns.FixtureLocation.Top => ("X", "Y", "Z"),
			(int)CMUWallLookupTableColumns.FixtureLocation.End => ("Z", "X", "Y"),
			_ => ("X", "Z", "Y") // Side (default)
		};
	}

	/// <summary>
	/// Builds the Cx+ edge dimension. It picks a plane, extension points and a dimension line
	/// position from the fixture location, masonry structure and NoAnchorOnXPlus. It then adds the
	/// dimension with its arrowheads turned off, plus a bold TextOnly label that shows the edge
	/// value or the infinity symbol. Errors are logged and not rethrown, so GraphicalObjectRenderer
	/// goes on to later steps.
	/// </summary>
	private void DimensionForCxPlus()
	{
		try
		{
			// The previous dimension entity is removed first so the viewport holds at most one Cx+
			// dimension.
			if (CxPlusEdgeDim != null)
			{
				RemoveEntityFromViewport(CxPlusEdgeDim);
			}

			arrowHeadSize = (float)ScaleFactor * (float)0.8;

			var MaxX = BMXMaxDistance;
			var BPMaxY = BPYMaxDistance + DimensionCorrectionFactor2;
			// For example, BMXMaxDistance 40 and AnchorXMaxDistance 10 give wallHalfWidth 15,
			// which becomes the X of the offset point.
			var wallHalfWidth = (MaxX - AnchorXMaxDistance) / 2;

			var rightAnchorDimX = AnchorYMaxDistance;
			var bmXMax = CxPlusDimensionConnector.EndPoint.X + rightAnchorDimX;

			// For Side, the offset Y becomes -(BlockW + BPThickness). For example, BlockW 8 and
			// BPThickness 0.5 give -8.5.
			if (_valuesTo3D.SelectedFixtureLocation.Value == (int)CMUWallLookupTableColumns.FixtureLocation.Side)
			{
				BPMaxY = -((BlockW) + BPThickness);
			}

			// Without BMMaxYPoint, nothing is added, so the old dimension stays removed.
			if (BMMaxYPoint != null)
			{
				// z defaults to half the wall box height, or to (wallHeight + 8) / 2 when wallRef
				// is null.
				var z = wallRef != null ? wallRef.BoxMax.Z / 2 : ((wallHeight + 8) / 2);
				var basePlane = Plane.XY;
				double EdgeDist2 = AnchorXMaxDistance;
				switch (_valuesTo3D.SelectedFixtureLocation.Value)
				{
					// Side uses Plane.XZ at the anchor height. The assignment after the masonry
					// checks sets rightAnchorDimX to -BPThickness for every joint type.
					case (int)CMUWallLookupTableColumns.FixtureLocation.Side:
						basePlane = Plane.XZ;
						z = AnchorMaxYPoint.Z;
						if (_valuesTo3D.SelectedMasonryStructure.Value == (int)MasonryStructure.AlignedJoint)
						{
							EdgeDist2 = AnchorXMaxDistance;
							rightAnchorDimX = 0;
						}
						else if (_valuesTo3D.SelectedMasonryStructure.Value == (int)MasonryStructure.StackedJoint)
						{
							rightAnchorDimX = 0;
						}

						rightAnchorDimX = -BPThickness;
						bmXMax = wallRef.BoxMax.X;
						break;
					// Top sets z to the wall top plus plate thickness. Aligned or stacked joints
					// set rightAnchorDimX to 0; any other structure keeps AnchorYMaxDistance.
					case (int)CMUWallLookupTableColumns.FixtureLocation.Top:
						z = wallRef != null ? wallRef.BoxMax.Z + BPThickness : ((wallHeight + 8) / 2);

						if (_valuesTo3D.SelectedMasonryStructure.Value == (int)MasonryStructure.AlignedJoint)
						{
							EdgeDist2 = AnchorXMaxDistance;
							rightAnchorDimX = 0;
						}
						else if (_valuesTo3D.SelectedMasonryStructure.Value == (int)MasonryStructure.StackedJoint)
						{
							rightAnchorDimX = 0;
						}

						bmXMax = wallRef.BoxMax.X;
						break;

					case (int)CMUWallLookupTableColumns.FixtureLocation.End:
						basePlane = Plane.XY;
						bmXMax = wallRef.BoxMax.X;
						break;
				}

				Point3D offsetPt = new Point3D(wallHalfWidth, BPMaxY, z);

				// For Side, NoAnchorOnXPlus starts the first extension point at
				// -AnchorXMaxDistance and places the dimension line at wallHalfWidth. Otherwise it
				// starts at EdgeDist2 and places the line at bmXMax. Both cases raise the line by
				// DimensionCorrectionFactor2 above the wall top.
				if (_valuesTo3D.SelectedFixtureLocation.Value == (int)CMUWallLookupTableColumns.FixtureLocation.Side)
				{
					if (NoAnchorOnXPlus)
					{
						CxPlusEdgeDim = new LinearDim(
						basePlane,
						new Point3D(
							-AnchorXMaxDistance,
							rightAnchorDimX,
							z
						),
						new Point3D(
							bmXMax,
							CxPlusDimensionConnector.EndPoint.Y - DimensionCorrectionFactor,
							wallRef.BoxMax.Z
						),
						offsetPt,
						DimensionFontSize
						);
						CxPlusEdgeDim.DimLinePosition = new Point3D(wallHalfWidth, offsetPt.Y, wallRef.BoxMax.Z + DimensionCorrectionFactor2);
					}
					else
					{
						CxPlusEdgeDim = new LinearDim(
						basePlane,
						new Point3D(
							EdgeDist2,
							rightAnchorDimX,
							z
						),
						new Point3D(
							bmXMax,
							AnchorYMaxDistance,
							wallRef.BoxMax.Z
						),
						offsetPt,
						DimensionFontSize
						);
						CxPlusEdgeDim.DimLinePosition = new Point3D(bmXMax, offsetPt.Y, wallRef.BoxMax.Z + DimensionCorrectionFactor2);
					}
				}
				else
				{
					// Top and End place the offset in front of the wall. For example, BlockW 8,
					// DimensionCorrectionFactor2 2 and ScaleFactor 1 give Y = 11.
					offsetPt = new Point3D(BMMaxYPoint.X, BlockW + DimensionCorrectionFactor2 + 1 * ScaleFactor, wallRef.BoxMax.Z);
					if (NoAnchorOnXPlus)
					{
						CxPlusEdgeDim = new LinearDim(
							Plane.XY,
							new Point3D(
								-AnchorXMaxDistance,
								AnchorYMaxDistance + (BlockW / 2),
								z
							),
							new Point3D(
								bmXMax,
								BlockW,
								z
							),
							offsetPt,
							DimensionFontSize
						);

						CxPlusEdgeDim.DimLinePosition = new Point3D(wallHalfWidth, offsetPt.Y, wallRef.BoxMax.Z);
					}
					else
					{
						CxPlusEdgeDim = new LinearDim(
							Plane.XY,
							new Point3D(
								AnchorXMaxDistance,
								AnchorYMaxDistance + (BlockW / 2),
								z
							),
							new Point3D(
								bmXMax,
								BlockW,
								z
							),
							offsetPt,
							DimensionFontSize
						);
						CxPlusEdgeDim.DimLinePosition = new Point3D(bmXMax, offsetPt.Y, wallRef.BoxMax.Z);
					}
				}

				// Inside these two branches the fixture type is None, so each ternary always takes
				// its first arm. For an aligned joint, ExtLine1.X becomes 8 * ScaleFactor when Cx-
				// is infinite, or EdgeCxMinusValue otherwise. For a stacked joint it becomes -(8 *
				// ScaleFactor) or -EdgeCxPlusValue. With ScaleFactor 1.5 these give 12 and -12.
				if (_valuesTo3D.SelectedFixtureType.Value == (int)CMUWallLookupTableColumns.FixtureType.None && _valuesTo3D.SelectedMasonryStructure.Value == (int)MasonryStructure.AlignedJoint)
				{
					CxPlusEdgeDim.ExtLine1.X = _valuesTo3D.SelectedFixtureType.Value == (int)CMUWallLookupTableColumns.FixtureType.None
					? IsEdgeCxMinusInfinity ? 8 * ScaleFactor : EdgeCxMinusValue
					: (_valuesTo3D.SelectedFixtureLocation.Value == (int)CMUWallLookupTableColumns.FixtureLocation.Top
					   || (_valuesTo3D.EccentricityX != 0 && _valuesTo3D.EccentricityX < 0) ? CxPlusEdgeDim.ExtLine1.X : -CxPlusEdgeDim.ExtLine1.X) - BlockL / 2 + BPXMaxDistance;
				}
				else if (_valuesTo3D.SelectedFixtureType.Value == (int)CMUWallLookupTableColumns.FixtureType.None && _valuesTo3D.SelectedMasonryStructure.Value == (int)MasonryStructure.StackedJoint)
				{
					CxPlusEdgeDim.ExtLine1.X = _valuesTo3D.SelectedFixtureType.Value == (int)CMUWallLookupTableColumns.FixtureType.None
					? IsEdgeCxPlusInfinity ? -(8 * ScaleFactor) : -EdgeCxPlusValue
					: CxPlusEdgeDim.ExtLine1.X + BlockL / 2 - BPXMaxDistance;
				}

				// Centers the dimension line between the extension lines. For example, ExtLine1.X
				// 4 and ExtLine2.X 40 give X = 22.
				CxPlusEdgeDim.DimLinePosition.X = (CxPlusEdgeDim.ExtLine1.X + CxPlusEdgeDim.ExtLine2.X) / 2;
				CxPlusEdgeDim.LineTypeName = Constants.Const_EdgeCXPlus;
				CxPlusEdgeDim.TextGap = DefaultDimTextGap;
				CxPlusEdgeDim.Text.Billboard = true;

				// An infinite Cx+ edge distance is drawn in gray; a finite one uses the black
				// dimension color.
				if (IsEdgeCxPlusInfinity)
				{
					EdgeDimensionColor = Color.Gray;
				}
				else
				{
					EdgeDimensionColor = PelratecBlackColor;
				}

				CxPlusEdgeDim.LeftArrowhead = arrowheadType.None;
				CxPlusEdgeDim.RightArrowhead = arrowheadType.None;

				// Ledger dimensions and their labels are not selectable; every other fixture type
				// allows selection.
				CxPlusEdgeDim.Selectable = _valuesTo3D.SelectedFixtureType.Value != (int)CMUWallLookupTableColumns.FixtureType.Ledger;
				CxPlusEdgeDim.Color = EdgeDimensionColor;
				CxPlusEdgeDim.LineWeightMethod = colorMethodType.byLayer;
				CxPlusEdgeDim.LineWeight = DimensionlineThickness;
				CxPlusEdgeDim.ArrowheadSize = arrowHeadSize;
				// Only the Y and Z of dimpoint matter, because its X is reset to the
				// extension-line midpoint below. Non-Side places the text one ScaleFactor beyond
				// the offset. Side places it at Y 0, above the wall top by the correction factor
				// plus the text gap.
				Point3D dimpoint = new Point3D(_valuesTo3D.SelectedMasonryStructure.Value == (int)MasonryStructure.StackedJoint ? -CxPlusEdgeDim.Distance / (2) : (MaxX + AnchorXMaxDistance) / 2, offsetPt.Y + (1 * ScaleFactor), wallRef.BoxMax.Z);
				if (_valuesTo3D.SelectedFixtureLocation.Value == (int)DALRONO.TORMEREX.BusinessLogic.Models.LookupTableColumns.CMUWallLookupTableColumns.FixtureLocation.Side)
				{
					dimpoint = new Point3D(_valuesTo3D.SelectedMasonryStructure.Value == (int)MasonryStructure.StackedJoint ? -CxPlusEdgeDim.Distance / (2) : (MaxX + AnchorXMaxDistance) / 2, 0, wallRef.BoxMax.Z + DimensionCorrectionFactor2 + DefaultDimTextGap);
				}
				dimpoint.X = (CxPlusEdgeDim.ExtLine1.X + CxPlusEdgeDim.ExtLine2.X) / 2;
				CxPlusEdgeDim.TextOverride = string.Empty;
				// The shown value is EdgeCxPlusValue rounded to four places, for example 12.345678
				// becomes "12.3457", or the infinity symbol when the edge is infinite.
				var labelText = IsEdgeCxPlusInfinity ? Constants.Const_Infinity_Symbol : Math.Round(EdgeCxPlusValue, 4).ToString();
				TextOnly t = new TextOnly(dimpoint, labelText, new System.Drawing.Font("Tahoma", 8.6F, System.Drawing.FontStyle.Bold), CxPlusEdgeDim.Color);
				// This Uid is not one of the kept arrow Uids, so GraphicalObjectRenderer removes
				// the label on its next pass.
				t.Uid = Constants.Const_EdgeCXPlus;
				t.Selectable = _valuesTo3D.SelectedFixtureType.Value != (int)CMUWallLookupTableColumns.FixtureType.Ledger;
				t.Alignment = ContentAlignment.MiddleCenter;
				t.AutoHide = true;
				ViewportLayout_CMUWall.ActiveViewport.Labels.Add(t);

				ViewportLayout_CMUWall.Entities.Add(CxPlusEdgeDim);
			}
		}
		catch (devDept.EyeshotException ex)
		{
			applicationLogger.ErrorAsync("Eyeshot : CMUWall - Error in function DimensionForCxPlus(): ", ex);
		}
		catch (Exception ex)
		{
			applicationLogger.ErrorAsync("CMUWall - Error in function DimensionForCxPlus(): ", ex);
		}
	}
}
