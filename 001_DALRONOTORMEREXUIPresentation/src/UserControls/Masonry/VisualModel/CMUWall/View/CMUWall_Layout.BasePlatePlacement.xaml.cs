/*
 * Places a base plate mesh in the CMU wall 3D view and keeps its centroid in step.
 * AttachBasePlateToBlock measures the mesh's extents and picks an X shift from the masonry
 * structure, layout pattern and edge distances. It moves the mesh through TranslateBasePlate, then
 * redraws the viewport. TranslateBasePlate moves _positionedBasePlateCentroid by the same amount,
 * so SetPositionedBasePlateCentroid must run before any translation for that point to follow the
 * plate. GetCentroidOfAnchorPlate computes the outline's area centroid and records how far it
 * moved since its previous call.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.Data.MasonryCalculations;
using DALRONO.TORMEREX.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
	public partial class CMUWall_Layout : UserControl
	{
		private void AttachBasePlateToBlock(Entity centerBlock, Mesh BPMesh, double BlockW, double plateThickness)
		{
			if (BPMesh == null)
			{
				return;
			}
			int mas = _valuesTo3D.SelectedMasonryStructure.Value;
			// Middle-block placement needs the block's bounding box, so without a block the plate
			// is left where it is.
			if (mas == (int)MasonryStructureEnum.MIDDLE_BLOCK && centerBlock == null)
				return;
			double xOffset = 0;
			double yOffset = 0;
			double zOffset = 0;
			if (mas == (int)MasonryStructureEnum.MIDDLE_BLOCK)
			{
				xOffset = (centerBlock.BoxMin.X + centerBlock.BoxMax.X) / 2d;
				yOffset = centerBlock.BoxMax.Y + (BPThickness / 2d);
				zOffset = (centerBlock.BoxMin.Z + centerBlock.BoxMax.Z) / 2d;
			}
			var ptMiddleBlock = new Point3D(xOffset, yOffset, zOffset);
			var pMin = BPMesh.Vertices.OrderBy(t => t.X).First();
			var pMax = BPMesh.Vertices.OrderBy(t => t.Y).First();

			var zmin = BPMesh.Vertices.OrderBy(t => t.Z).First();
			var pMin_X = BPMesh.Vertices.OrderBy(t => t.X).Last();
			var pMax_Y = BPMesh.Vertices.OrderBy(t => t.Y).Last();
			var zmax = BPMesh.Vertices.OrderBy(t => t.Z).Last();

			GetAnchorCountFromPatternName(_valuesTo3D.SelectedLayoutPattern.Name);
			// vX and vZ are the midpoints of the mesh's X and Z extents; subtracting them from a
			// target point centers the plate on that point.
			var vX = (pMin.X + pMin_X.X) / 2d;
			var vZ = (zmin.Z + zmax.Z) / 2d;

			double newXSpacing = AnchorXSpacing / 2d;

			// Custom layouts replace the default half spacing with an offset set by column count.
			// More than 3 columns gives 1.5 × nXSpacing, exactly 3 gives nXSpacing, 2 gives half
			// of it, and one or fewer gives 0; e.g. nXSpacing 8 with 4 columns gives 12.
			if (IsCustomAnchorLayout)
			{
				if (MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols > 3)
				{
					newXSpacing = (MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing / 2) + MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing;
				}
				else if (MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols > 2)
				{
					newXSpacing = MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing;
				}
				else if (MasonryCMUWall.Instance._CMUWallBusinessObject.nNumOfCols > 1)
				{
					newXSpacing = MasonryCMUWall.Instance._CMUWallBusinessObject.nXSpacing / 2;
				}
				else
				{
					newXSpacing = 0;
				}
			}

			switch (mas)
			{
				case (int)MasonryStructureEnum.MIDDLE_BLOCK:
					{
						// Moves the mesh's X/Z center onto the block's center; Y is shifted by
						// plateThickness.
						TranslateBasePlate(ptMiddleBlock.X - vX, plateThickness, ptMiddleBlock.Z - vZ);
						break;
					}
				case (int)MasonryStructureEnum.MIDDLE_JOINT:
					{
						if (IsCustomAnchorLayout)
						{
							// Shifts the plate toward +X by the spacing plus the CxMinus edge
							// distance, or by 8 × ScaleFactor when that edge is infinite. zOffset
							// is 0 here, so the Z shift is -vZ and the plate is centered on Z = 0.
							TranslateBasePlate((IsEdgeCxMinusInfinity ? newXSpacing + (8 * ScaleFactor) : (newXSpacing + EdgeCxMinusValue)), plateThickness, ptMiddleBlock.Z - vZ);
						}
						else
						{
							// Pattern value 1 places the plate at the edge distance alone, with no
							// half-spacing term.
							if (_valuesTo3D.SelectedLayoutPattern.Value == 1)
								TranslateBasePlate(IsEdgeCxMinusInfinity ? (8 * ScaleFactor) : EdgeCxMinusValue, plateThickness, ptMiddleBlock.Z - vZ);
							else
								TranslateBasePlate(IsEdgeCxMinusInfinity ? AnchorXSpacing / 2d + (8 * ScaleFactor) : AnchorXSpacing / 2d + EdgeCxMinusValue, plateThickness, ptMiddleBlock.Z - vZ);
						}

						break;
					}
				case (int)MasonryStructureEnum.END_JOINT:
					{
						if (IsCustomAnchorLayout)
						{
							// Mirrors the middle-joint case toward -X, using the CxPlus edge
							// distance.
							TranslateBasePlate((IsEdgeCxPlusInfinity ? -(newXSpacing + (8 * ScaleFactor)) : -(newXSpacing + EdgeCxPlusValue)), plateThickness, ptMiddleBlock.Z - vZ);
						}
						else
						{
							if (_valuesTo3D.SelectedLayoutPattern.Value == 1)
								TranslateBasePlate(IsEdgeCxPlusInfinity ? -(8 * ScaleFactor) : -EdgeCxPlusValue, plateThickness, ptMiddleBlock.Z - vZ);
							else
								TranslateBasePlate(IsEdgeCxPlusInfinity ? -(AnchorXSpacing / 2d + (8 * ScaleFactor)) : -(AnchorXSpacing / 2d + EdgeCxPlusValue), plateThickness, ptMiddleBlock.Z - vZ);
						}

						break;
					}
			}

			// Structure values other than the three cases leave the mesh unmoved but still redraw.
			ViewportLayout_CMUWall.Invalidate();
		}
		private void SetPositionedBasePlateCentroid()
		{
			// Stays null when the calculator yields no centroid, and TranslateBasePlate then
			// leaves it alone.
			_positionedBasePlateCentroid = MasonryCalculator.TryGetPlateAreaCentroid(BPPointsList, _valuesTo3D.SelectedFixtureLocation.Value, out var _ptCentroid) ? _ptCentroid : null;
		}
		private void TranslateBasePlate(double x, double y, double z)
		{
			BPMesh.Translate(x, y, z);
			// Keeps the centroid moving with the mesh so both stay aligned.
			if (_positionedBasePlateCentroid != null)
			{
				_positionedBasePlateCentroid = new Point3D(_positionedBasePlateCentroid.X + x, _positionedBasePlateCentroid.Y + y, _positionedBasePlateCentroid.Z + z);
			}
		}

		private Point3D GetCentroidOfAnchorPlate()
		{
			try
			{
				// Basic validation
				if (this.BPPointsList == null || this.BPPointsList.Count <= 3)
				{
					return new Point3D(0, 0); // Default value indicating invalid input
				}

				// Calculate the area and centroid
				List<double> BP_Area_Centroid = Calc_Area_Centroids(BPPointsList);

				// Assign current centroid and save the previous centroid
				ptPlateCentroid = new Point3D(BP_Area_Centroid[0], BP_Area_Centroid[1]);
				// On the first successful call there is no previous point, so the translation
				// keeps its earlier value.
				if (ptPlateCentroidPrev != null)
				{
					ptPlateCentroidTranslation = ptPlateCentroid - ptPlateCentroidPrev;
				}
				ptPlateCentroidPrev = ptPlateCentroid;

				// Return the new centroid
				return ptPlateCentroid;
			}
			catch (Exception ex)
			{
				// The error is logged without awaiting, and the origin is returned, as for too few
				// points.
				applicationLogger.ErrorAsync("BasePlate Editor : Exception in function GetCentroidOfAnchorPlate : ", ex);
				return new Point3D(0, 0); // Default value indicating an exception was caught
			}
		}
	}
}
