/*
 * Places anchor holes and their number labels on the Eyeshot viewport, either as committed
 * entities or as preview entities. Committed entities are tracked in member lists, and preview
 * entities are removed and rebuilt on each call. Round holes come from a circle extruded into a
 * thin mesh, whose vertex ring is traced into a closed polyline region; slotted holes come from
 * CreateSlottedAnchor, and the preview version has a circle cut out of it. Plate checks test
 * anchor points against m_AnchorPlate, and AddAnchorpointToList applies the duplicate, count and
 * validity rules before StoreAnchorReferenceData runs. The clearing methods empty the shared point
 * lists and dimension dictionaries, and ClearAllGraphics also disposes outlines, clears entities,
 * redraws the grid and re-runs the layout update. Exceptions are logged, and the bool methods then
 * return false.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using devDept;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using DALRONO.TORMEREX.Shared;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;

namespace DALRONO.TORMEREX.UIPresentation.UserControls._2D_Modelling.Anchor_Hole_Layout.View
{
	///<Summary>
	///Description:This class is used to draw custom points,trace points,holes,lines,dimensions using custom logic
	///</Summary>
	public partial class AnchorLayoutViewport : devDept.Eyeshot.Control.Design
	{
		#region Public Methods

		/// <summary>
		/// This finction sets the values for all the private data members based on new anchor
		/// </summary>
		/// <param name="inputPoint">Pass the point</param>
		/// <param name="nIndex">Pass the no. of the hole</param>
		/// <param name="bValiateForOverlap">Pass the flag to check if we have to validate the overlap</param>
		/// <param name="bAddSlottedAnchorAlongX">Pass the flag to check the shlotted direction</param>
		/// <param name="bAddSlottedAnchorAlongY">Pass the flag to check the shlotted direction</param>
		/// <param name="bDynamicUpdate">Check if function is use for dynamic update</param>
		public bool PutSlottedHoleOnViewPort(AnchorPoint inputPoint, int nIndex, bool bValiateForOverlap = false, bool bAddSlottedAnchorAlongX = true, bool bAddSlottedAnchorAlongY = false, bool bDynamicUpdate = false)
		{
			// The slot flags are written onto the caller's AnchorPoint first, so they stay set
			// even if a later step throws or the plate check returns false.
			try
			{
				// PROJECT-23868.start
				inputPoint.m_bIsSlottAlongX = bAddSlottedAnchorAlongX;
				inputPoint.m_bIsSlottAlongY = bAddSlottedAnchorAlongY;
				// PROJECT-23868.end
				// PROJECT-21415.start
				var AnchorHoleDia = (this.nAnchorHoleSize * 2);
				// AnchorHoleDia is twice nAnchorHoleSize, and half of it (one hole size) is the
				// offset used below for both the cut circle and the number label; nAnchorHoleSize
				// 5 gives AnchorHoleDia 10 and an offset of 5 along the slot axis.
				devDept.Eyeshot.Entities.Region regNewSlottedAnchorHole = null;
				Region regIntersection = null;
				Region region = null;
				// PROJECT-20402.start
				var visibleSlottedHoleOrigin = new AnchorPoint(inputPoint.X, inputPoint.Y, 0, false, false);
				// PROJECT-20402.end
				if (bAddSlottedAnchorAlongX)// PROJECT-23868
				{
					// Only bAddSlottedAnchorAlongX chooses the branch: when it is false, the
					// second call is made whatever bAddSlottedAnchorAlongY holds.
					regNewSlottedAnchorHole = CreateSlottedAnchor(inputPoint, true);
				}
				else
				{
					// PROJECT-23868.start
					regNewSlottedAnchorHole = CreateSlottedAnchor(inputPoint, false);
					// PROJECT-23868.end
				}
				// dIN is the radius of the circle cut from the slot, the hole size minus the inner
				// diameter field; values 5 and 3 give a radius of 2.
				double dIN = (this.nAnchorHoleSize - this.nAnchorHoleInerDia);
				// From here inputPoint no longer refers to the caller's point. It holds the centre
				// of that cut circle, offset half the doubled hole size, that is one hole size,
				// along the slot axis, X or Y. The preview plate check further down tests this
				// shifted point, not the original origin.
				inputPoint = null;
				inputPoint = bAddSlottedAnchorAlongX
					? new AnchorPoint(visibleSlottedHoleOrigin.X + (AnchorHoleDia / 2), visibleSlottedHoleOrigin.Y, 0, false, false)
					: new AnchorPoint(visibleSlottedHoleOrigin.X, visibleSlottedHoleOrigin.Y + (AnchorHoleDia / 2), 0, false, false);
				var regCenter = new Circle(inputPoint, dIN);
				regIntersection = new Region(new List<ICurve> { regCenter });
				// Region.Difference returns an array and only its first piece is kept; this cut
				// region is used only by the preview branch, while the committed hole below uses
				// the uncut slot contours.
				region = Region.Difference(regNewSlottedAnchorHole, regIntersection)[0];
				//PROJECT-21415.end
				if (!bDynamicUpdate)
				{
					// The committed hole is appended to m_listAnchorHoles, the list HighlightHole
					// indexes into.
					var newAnchorHole = new AnchorHole(regNewSlottedAnchorHole.ContourList);
					newAnchorHole.IsSlotAlongX = bAddSlottedAnchorAlongX;
					newAnchorHole.IsSlotAlongY = bAddSlottedAnchorAlongY;
					newAnchorHole.DrawingSize = nHoleBordersize;
					newAnchorHole.EdgeColor = Constants.color_Hole;
					this.AddEntity(newAnchorHole, 0, Constants.color_Hole, 0.02);
					this.m_listAnchorHoles.Add(newAnchorHole);

					// PROJECT-20402.start
					//PROJECT-21415.start
					AnchorNumberText anchorNumberText;
					
					// The label sits at the same one-hole-size offset along the slot axis as the
					// cut circle, not at the slot origin; unlike the round-hole path, it is not
					// added to m_listAnchorNumbers.
					if (bAddSlottedAnchorAlongX)//PROJECT-23868
					{
						anchorNumberText = new AnchorNumberText(new AnchorPoint(visibleSlottedHoleOrigin.X + (AnchorHoleDia / 2), visibleSlottedHoleOrigin.Y, 0, false, false),
							nIndex.ToString(),
							nNodeTextSize);
					}
					else
					{
						
						anchorNumberText = new AnchorNumberText(new AnchorPoint(visibleSlottedHoleOrigin.X, visibleSlottedHoleOrigin.Y + (AnchorHoleDia / 2), 0, false, false),
							nIndex.ToString(),
							nNodeTextSize);
					}
					// PROJECT-20402.end
					//PROJECT-21415.end

                    anchorNumberText.Alignment = Text.alignmentType.MiddleCenter;
					anchorNumberText.Color = System.Drawing.Color.White;
					anchorNumberText.LineWeight = 2;
					anchorNumberText.StyleName = "customText";

					this.AddEntity(anchorNumberText, 0, Constants.color_NodeNumber, 0.02);


				}
				else
				{
					//PROJECT-5735
					if (this.m_AnchorPlate != null && this.m_AnchorPlate.IsPointInside(new Point3D(inputPoint.X, inputPoint.Y, 0.01 * ScaleFactor)) == false)
					{
						// At this point inputPoint is the offset point, so the preview is refused
						// when that point lies outside the plate; returning here leaves the
						// previous preview slot and text on screen, and with no plate the check is
						// skipped.
						return false;
					}
					// The previous preview slot and label are removed before new ones are built,
					// so repeated calls replace the preview rather than stacking copies.
					RemoveEntity(slottedHole);
					RemoveEntity(newText);
					// The preview is drawn from the cut region, so it shows the circle subtracted
					// from the slot.
					slottedHole = new AnchorHole(region.ContourList);
					slottedHole.DrawingSize = nHoleBordersize;
					slottedHole.EdgeColor = System.Drawing.Color.White;
					this.AddEntity(slottedHole, 0, System.Drawing.Color.White, 0.02);
					//PROJECT-21415.start
					if (bAddSlottedAnchorAlongX)
					{
						newText = new AnchorNumberText(new AnchorPoint(visibleSlottedHoleOrigin.X + (AnchorHoleDia / 2), visibleSlottedHoleOrigin.Y, 0, false, false),
							nIndex.ToString(),
							nNodeTextSize);
					}
					else
					{
						newText = new AnchorNumberText(new AnchorPoint(visibleSlottedHoleOrigin.X, visibleSlottedHoleOrigin.Y + (AnchorHoleDia / 2), 0, false, false),
							nIndex.ToString(),
							nNodeTextSize);
					}
					//PROJECT-21415.end
                    newText.Alignment = Text.alignmentType.MiddleCenter;
					newText.Color = System.Drawing.Color.White;
					newText.LineWeight = 2;
					this.AddEntity(newText, 0, System.Drawing.Color.White, 0.02);
					newText.StyleName = "customText";
				}
				// Both branches end with a redraw and return true; only the plate check or an
				// exception gives false.
				this.Invalidate();
				return true;
			}
			catch (devDept.EyeshotException Exp)
			{
				applicationLogger.ErrorAsync($"Anchor Editor : EyeshotException in method PutSlottedHoleOnViewPort() : ", Exp);
				return false;
			}
			catch (Exception e)
			{
				applicationLogger.ErrorAsync($"Exception in function PutSlottedHoleOnViewPort : ", e);
				return false;
			}
		}
		/// <summary>
		/// This finction sets the values for all the private data members based on new anchor
		/// </summary>
		/// <param name="inputPoint">Pass the point</param>
		/// <param name="nIndex">Pass the no. of the hole</param>
		/// <param name="bValiateForOverlap">Pass the flag to check if we have to validate the overlap</param>
		public bool PutHoleOnViewPort(AnchorPoint inputPoint, int nIndex, bool bValiateForOverlap = false)
		{
			try
			{
				bool bCanAddAnchor = false;
				// The circle of radius nAnchorHoleSize is extruded (thickness 0.01 * ScaleFactor,
				// tolerance 0.0001 * ScaleFactor) only to obtain a polygon approximation of its
				// outline.
				Mesh nborAnchorMesh = new Circle(inputPoint, nAnchorHoleSize).ExtrudeAsMesh(0.01 * ScaleFactor, 0.0001 * ScaleFactor, Mesh.natureType.ColorPlain);
				List<Point3D> list = new List<Point3D>();
				// Only the first half of the vertex array is read, using integer division, so for
				// 2n vertices i runs from 0 to n - 1; the points keep X and Y only.
				for (int i = 0; i < nborAnchorMesh.Vertices.Length / 2; i++)
				{
					list.Add(new Point3D(nborAnchorMesh.Vertices[i].X, nborAnchorMesh.Vertices[i].Y));
				}
				// Add first point again at end -required
				list.Add(new Point3D(nborAnchorMesh.Vertices[0].X, nborAnchorMesh.Vertices[0].Y));
				// The closed ring becomes a region whose first contour is the outline of the new
				// hole.
				Region regBackground = new Region(new LinearPath(list));

				var newAnchorHole = new AnchorHole(new List<ICurve> { regBackground.ContourList[0] });
				// Overlap is checked only when the caller asks for it and rotation is not active;
				// on rejection, inputPoint is taken back out of m_listAnchorPoints if it is there,
				// and nothing is drawn.
				if (bValiateForOverlap && this.IsHoleOverlapping(newAnchorHole) && this.isRotateClicked == false)
				{
					ShowError(LocalizedText.AddanchorHole);
					this.m_listAnchorPoints.Remove(inputPoint);
					return bCanAddAnchor;
				}
				else
				{
					// In every other case the hole is accepted, drawn and tracked.
					bCanAddAnchor = true;
				}

				newAnchorHole.EdgeColor = Constants.color_Hole;
				newAnchorHole.DrawingSize = nHoleBordersize;
				this.AddEntity(newAnchorHole, 0, Constants.color_Hole, 0.02);
				this.m_listAnchorHoles.Add(newAnchorHole);

				// The round-hole label is centred on the anchor point itself and recorded in
				// m_listAnchorNumbers.
				var anchorNumberText = new AnchorNumberText(inputPoint, nIndex.ToString(), nNodeTextSize);
				anchorNumberText.Alignment = Text.alignmentType.MiddleCenter;
				anchorNumberText.Color = System.Drawing.Color.White;
				anchorNumberText.StyleName = "customText";
				anchorNumberText.LineWeight = 5;
				this.AddEntity(anchorNumberText, 0, Constants.color_NodeNumber, 0.02);
				this.m_listAnchorNumbers.Add(anchorNumberText);

				this.Invalidate();

				return bCanAddAnchor;
			}
			catch (devDept.EyeshotException Exp)
			{
				applicationLogger.ErrorAsync($"Anchor Editor : EyeshotException in method PutHoleOnViewPort() : ", Exp);
				return false;
			}
			catch (Exception e)
			{
				applicationLogger.ErrorAsync($"Exception in function PutHoleOnViewPort : ", e);
				return false;
			}
		}

		/// <summary>
		/// This finction sets the values for all the private data members based on new anchor
		/// </summary>
		/// <param name="inputPoint">Pass the point</param>
		/// <param name="nIndex">Pass the no. of the hole</param>
		public bool PutDynamicHoleOnViewPort(AnchorPoint inputPoint, int nIndex)
		{
			try
			{
				bool bCanAddAnchor = false;

				// The outline is built the same way as in PutHoleOnViewPort, but no overlap or
				// plate check follows, so the method returns true unless an exception occurs.
				Mesh nborAnchorMesh = new Circle(inputPoint, nAnchorHoleSize).ExtrudeAsMesh(0.01 * ScaleFactor, 0.0001 * ScaleFactor, Mesh.natureType.ColorPlain);
				List<Point3D> list = new List<Point3D>();
				for (int i = 0; i < nborAnchorMesh.Vertices.Length / 2; i++)
				{
					list.Add(new Point3D(nborAnchorMesh.Vertices[i].X, nborAnchorMesh.Vertices[i].Y));
				}
				// Add first point again at end -required
				list.Add(new Point3D(nborAnchorMesh.Vertices[0].X, nborAnchorMesh.Vertices[0].Y));
				Region regBackground = new Region(new LinearPath(list));

				// Each call removes the previous preview hole and label held in the member fields
				// before adding new ones; nothing is added to the hole or number lists.
				RemoveEntity(m_regDynamicAnchor);
				m_regDynamicAnchor = new AnchorHole(new List<ICurve> { regBackground.ContourList[0] });
				bCanAddAnchor = true;
				m_regDynamicAnchor.EdgeColor = Constants.color_Hole;
				m_regDynamicAnchor.DrawingSize = nHoleBordersize;
				this.AddEntity(m_regDynamicAnchor, 0, Constants.color_Hole, 0.02);

				RemoveEntity(m_DynamicAnchorNumber);
				m_DynamicAnchorNumber = new AnchorNumberText(inputPoint, nIndex.ToString(), nNodeTextSize);
				m_DynamicAnchorNumber.Alignment = Text.alignmentType.MiddleCenter;
				m_DynamicAnchorNumber.Color = System.Drawing.Color.Black;
				m_DynamicAnchorNumber.LineWeight = 5;
				m_DynamicAnchorNumber.StyleName = "customText";
				this.AddEntity(m_DynamicAnchorNumber, 0, Constants.color_DynamicText, 0.02);

				//PROJECT-5735
				Point3D pointNumberTxt = new Point3D(inputPoint.X, inputPoint.Y, inputPoint.Z);
				// The coordinate label is shifted right and down by 2 * ScaleFactor truncated to
				// int; ScaleFactor 1.6 gives 3.2, which becomes 3.
				int tempExtForNumText = (int)(2 * ScaleFactor);
				pointNumberTxt.X += tempExtForNumText;
				pointNumberTxt.Y -= tempExtForNumText;
				// The coordinate text has a leading space and two decimals, for example "
				// (12.50,-3.00)", formatted with the current culture.
				RemoveEntity(tDynamicNodeText);
				//PROJECT-15695.start
				string TmpString = " (" + inputPoint.X.ToString("f2") + "," + inputPoint.Y.ToString("f2") + ")";
				//PROJECT-15695.end
				tDynamicNodeText = new NodeNumber(pointNumberTxt, TmpString, nNodeTextSize);
				tDynamicNodeText.Alignment = Text.alignmentType.MiddleCenter;
				tDynamicNodeText.Color = Constants.color_DynamicText;
				this.AddEntity(tDynamicNodeText, 0, Constants.color_DynamicText, 0.02);

				this.Invalidate();
				return bCanAddAnchor;

			}
			catch (devDept.EyeshotException Exp)
			{
				applicationLogger.ErrorAsync($"Anchor Editor : EyeshotException in method PutDynamicHoleOnViewPort() : ", Exp);
				return false;
			}
			catch (Exception e)
			{
				applicationLogger.ErrorAsync($"Exception in function PutDynamicHoleOnViewPort : ", e);
				return false;
			}
		}
		/// <summary>
		/// Validate anchor plate size with respect anchor location
		/// </summary>
		public bool IsValidAnchorPlateSize()
		{
			try
			{

				// The result is true for an empty list or when no plate is set; the loop stops at
				// the first point whose position, lifted to z 0.01 * ScaleFactor, falls outside
				// the plate.
				var bIsValid = true;
				for (int i = 0; i != m_listAnchorPoints.Count; i++)
				{
					AnchorPoint pointTemp = m_listAnchorPoints[i];
					if (this.m_AnchorPlate != null && this.m_AnchorPlate.IsPointInside(new Point3D(pointTemp.X, pointTemp.Y, 0.01 * ScaleFactor)) == false)
					{
						bIsValid = false;
						break;
					}
				}
				return bIsValid;
			}
			catch (Exception e)
			{
				applicationLogger.ErrorAsync($"Exception in function IsValidAnchorPlateSize : ", e);
				return false;
			}
		}
		/// <summary>
		/// Validate anchor plate size with respect anchor location
		/// </summary>
		public bool IsAnchorOutsideAnchorPlate(List<AnchorPoint> listAnhorPts)
		{
			try
			{

				// Returns true when every point passes IsValidAnchor and false at the first one
				// that fails; an empty list gives true, and a null list throws and is logged,
				// giving false.
				var bIsValid = true;
				for (int i = 0; i != listAnhorPts.Count; i++)
				{
					if (!IsValidAnchor(listAnhorPts[i]))
					{
						bIsValid = false;
						break;
					}
				}
				return bIsValid;
			}
			catch (Exception e)
			{
				applicationLogger.ErrorAsync($"Exception in function IsAnchorOutsideAnchorPlate : ", e);
				return false;
			}
		}

		/// <summary>
		/// Swapping 0 to 1 index of List - to start the count of anchors from 1 
		/// </summary>
		public void SwapListItems(ref List<AnchorPoint> lisIn, int n1, int n2)
		{
			try
			{
				// An out-of-range index throws before any element is written, so the list stays
				// unchanged and the error is only logged.
				var temp = lisIn[n1];
				lisIn[n1] = lisIn[n2];
				lisIn[n2] = temp;
			}
			catch (Exception e)
			{
				applicationLogger.ErrorAsync($"Exception in function SwapListItems : ", e);
				return;
			}
		}
		/// <summary>
		/// setting the command state
		/// </summary>

		public void SetCommandState(eCommandState inState)
		{
			m_cmdState = inState;
		}
		/// <summary>
		/// setting the design mode
		/// </summary>
		public void SetDesignMode(eDesignMode ineDesignMode)
		{
			m_eDesignMode = ineDesignMode;
		}
		/// <summary>
		/// remove all entities
		/// </summary>
		public void RemoveAllEntities()
		{
			// Nothing is cleared before the viewport is initialized, and the member lists are
			// never touched here.
			if (this.ActiveViewport.IsInitialized == true)
			{
				this.Entities?.Clear();
			}
		}
		/// <summary>
		/// This finction adds anchor psoint to list
		/// </summary>
		public bool AddAnchorpointToList(AnchorPoint ptAnchorLocation, List<AnchorPoint> listTemp = null, bool isNbyNPattern = false)
		{
			try
			{
				// A null listTemp makes the member m_listAnchorPoints the target list.
				List<AnchorPoint> utilizedList = null;
				if (listTemp == null)
				{
					utilizedList = this.m_listAnchorPoints;
				}
				else
				{
					utilizedList = listTemp;
				}
				// Duplicates are found with List.Contains, so AnchorPoint's equality decides what
				// counts as the same point.
				if (false == utilizedList.Contains(ptAnchorLocation))
				{
					// The limit is checked before adding: a list of 100 points still accepts one
					// more, reaching 101, and the next new point is refused.
					if (utilizedList.Count > 100)
					{

						ShowError(LocalizedText.AddanotherHole); //PROJECT-17850
						return false;
					}
					// N-by-N pattern points skip IsValidAnchor, and a duplicate in that mode is
					// silently skipped but still counts as success.
					if (isNbyNPattern == false)
					{
						if (!IsValidAnchor(ptAnchorLocation))
						{
							return false;
						}
					}
					utilizedList.Add(ptAnchorLocation);
				}
				else if (isNbyNPattern == false)
				{
					ShowError(LocalizedText.AddanchorHole);
					return false;
				}
				// StoreAnchorReferenceData runs on every successful path, including a skipped
				// pattern duplicate.
				StoreAnchorReferenceData();
				return true;
			}
			catch (Exception e)
			{
				applicationLogger.ErrorAsync($"Exception in function AddAnchorpointToList : ", e);
				return false;
			}
		}
		/// <summary>
		/// clear all the graphics
		/// </summary>
		public void ClearAllGraphics()
		{
			try
			{
				#region Clear Data Members
				// The data members are emptied and the outline paths disposed before the entities
				// are cleared, so no list keeps pointing at removed entities.
				if (m_listAnchorPoints != null)
				{
					m_listAnchorPoints.Clear();
				}
				if (m_listAnchorLines != null)
				{
					m_listAnchorLines.Clear();
				}
				if (m_listAnchorHoles != null)
				{
					m_listAnchorHoles.Clear();
				}

				if (dictHorMatrixDimToAnchors != null)
				{
					dictHorMatrixDimToAnchors.Clear();
				}
				if (m_listAnchorPointsBeforeTranslation != null)
				{
					m_listAnchorPointsBeforeTranslation.Clear();
				}
				if (dictVerMatrixDimToAnchors != null)
				{
					dictVerMatrixDimToAnchors.Clear();
				}
				if (m_listAnchorDimsAlongX != null)
				{
					m_listAnchorDimsAlongX.Clear();
				}
				if (m_listAnchorDimsAlongY != null)
				{
					m_listAnchorDimsAlongY.Clear();
				}

				//Dispose concrete block
				if (m_ConcreteBlockLinearPath != null)
				{
					m_ConcreteBlockLinearPath.Dispose();
					m_ConcreteBlockLinearPath = null;
				}
                if (m_basePlate != null)
                {
                    m_basePlate.Dispose();
                    m_basePlate = null;
                }

				#endregion

				if (this.Entities != null)
				{
					this.Entities.Clear();
				}
				// The grid is redrawn after Entities.Clear, using the current grid visibility and
				// spacing.
				UpdateBackgroundGrid(this.m_bShowGrid, this.nGridpointsDist);

				if (m_AppMainWnd != null)
				{
					m_AppMainWnd.ClearNodeGrid(); //clear grid
				}
				// The eccentricity flag is reset before UpdateAnchorLayout(true, false), so the
				// layout update does not see the flag's previous value.
				isEccentricitySetFromGrid = false;
				UpdateAnchorLayout(true,false); // PROJECT-14074
				this.Invalidate();
			}
			catch (EyeshotException Exp)
			{
				applicationLogger.ErrorAsync($"Eyeshot - Anchor Editor : Error in method ClearAllGraphics() : ", Exp);
			}
			catch (Exception e)
			{
				applicationLogger.ErrorAsync($"Exception in function ClearAllGraphics : ", e);
				return;
			}
		}
		/// <summary>
		/// clear all the anchor points
		/// </summary>
		public void ClearAnchorHoleList()
		{
			//PROJECT-8789
			if (m_listAnchorPoints != null)
			{
				// Only the points, the horizontal dimension dictionary and the pre-translation
				// list are cleared; entities, holes and the vertical dictionary are kept.
				m_listAnchorPoints.Clear();
			}
			if (dictHorMatrixDimToAnchors != null)
			{
				dictHorMatrixDimToAnchors.Clear();
			}
			if (m_listAnchorPointsBeforeTranslation != null)
			{
				m_listAnchorPointsBeforeTranslation.Clear();
			}
		}
		/// <summary>
		/// Updating the data in the dash
		/// </summary>
		public void UpdateNodeDataGrid(int nubm, double dX, double dY, bool bSlotted)
		{
			try
			{
				// Coordinates are rounded to nDecimalPlaces and then formatted. The slot flag is
				// forced to false only when a selected anchor exists with AnchorFamilyID 72;
				// otherwise bSlotted is passed through.
				m_NodeData = new NodeData()
				{
					nodeNum = nubm.ToString(),
					//PROJECT-15695.start
					nodeXCoord = Math.Round(dX, nDecimalPlaces).ToString(Constants.GeomEditorDecimalFormat),
					nodeYCoord = Math.Round(dY, nDecimalPlaces).ToString(Constants.GeomEditorDecimalFormat),
					//PROJECT-15695.end
					// PROJECT-23868.start
					nodeSlot = (BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject != null && BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor != null) ? (BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID != 72) ? bSlotted : false : bSlotted,
					// PROJECT-23868.end
				};
				// If m_AppMainWnd is null, the resulting NullReferenceException is caught and
				// logged, and no row is added.
				m_AppMainWnd.AddNodeToGrid(m_NodeData);
			}
			catch (Exception e)
			{
				applicationLogger.ErrorAsync($"Error in function UpdateNodeDataGrid : ", e);
				return;
			}
		}

		/// <summary>
		/// Highlighting the Anchor hole on the viewport
		/// </summary>
		public void HighlightHole(int nIndex)
		{
			try
			{
				// Index -1 and indices past the end are ignored; any other negative index throws
				// and is only logged.
				if (nIndex != -1 && nIndex < m_listAnchorHoles.Count)
				{
					// All holes are reset to the default colour first, so at most one hole is
					// shown in Aqua after this call.
					UpdateAnchorHoleWithDefaultColor();
					m_listAnchorHoles[nIndex].Color = System.Drawing.Color.Aqua;
					this.Invalidate();
				}
			}
			catch (EyeshotException Exp)
			{
				applicationLogger.ErrorAsync($"Anchor Editor : EyeshotException in method HighlightHole() : ", Exp);
			}
			catch (Exception e)
			{
				applicationLogger.ErrorAsync($"Exception in function HighlightHole : ", e);
				return;
			}
		}
		/// <summary>
		/// Deselects the data entities on key press
		/// </summary>
		public void OnKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
		{
			try
			{
				// Only Escape is handled: it deselects every entity and redraws, even when there
				// are no entities.
				switch (e.Key)
				{
					case Key.Escape:
						if (this.Entities?.Count > 0)
						{
							for (int i = 0; i < this.Entities.Count; ++i)
							{
								this.Entities[i].Selected = false;
							}
						}
						this.Invalidate();
						break;
				}
			}
			catch (EyeshotException Exp)
			{
				applicationLogger.ErrorAsync($"Anchor Editor : EyeshotException in method OnKeyDown() : ", Exp);
			}
			catch (Exception e1)
			{
				applicationLogger.ErrorAsync($"Exception in function OnKeyDown : ", e1);
				return;
			}
		}
		/// <summary>
		/// Makes the copy of the anchor points
		/// </summary>
		private void CopyAnchorPointData(List<AnchorPoint> listSource, ref List<AnchorPoint> listDestination)
		{
			try
			{
				// If either list is null, nothing changes; otherwise the destination is cleared
				// and refilled with AnchorPoint copies, so an empty source leaves it empty.
				if (listDestination == null || listSource == null)
				{
					return;
				}
				listDestination?.Clear();
				if (listSource?.Count > 0)
				{

					foreach (var point in listSource)
					{
						listDestination.Add(new AnchorPoint(point));
					}
				}
			}
			catch (Exception e)
			{
				applicationLogger.ErrorAsync($"Exception in function CopyAnchorPointData : ", e);
				return;
			}

		}

		#endregion
	}
}
