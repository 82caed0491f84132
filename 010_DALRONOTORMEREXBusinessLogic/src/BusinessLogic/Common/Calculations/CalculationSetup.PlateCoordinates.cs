/*
 * Builds a plate's closed 2D outline and stores it on the design's fixture. The source is either
 * points generated on a circle from the plate radius or the stored plate coordinate list. The
 * points are de-duplicated, sorted with the anticlockwise node comparison, closed by repeating the
 * first point and copied as X/Y pairs. Exceptions are logged, not rethrown.
 */
using MoreLinq;
using Newtonsoft.Json.Linq;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using devDept.Geometry;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations
{
    public partial class CalculationSetup
    {
        #region setPlateCoordinates
        private void SetPlateCoordinates(Design design, string objName = "")
        {
            try
            {
                List<Point3D> platecoordinates;
                List<Point3D> sortedcoordinates;
                // The default empty objName takes this branch.
                if (objName != "SoffitOfDeckMemberBusinessObject")
                {
                    // && binds tighter than ||, so a circle needs a non-null BasePlateMesh plus
                    // one of three cases: a custom standard anchor plate with positive radius,
                    // shape value 2 (no radius check), or shape value 8 with positive radius.
                    platecoordinates = Globals.Default.BasePlateMesh != null
                        && (this.BusinessObject.PlateAndAnchorData.CustomStandardAnchorPlate
                        && this.BusinessObject.PlateAndAnchorData.Radius > 0
                        || this.BusinessObject.SelectedPlateShape != null
                        && this.BusinessObject.SelectedPlateShape.Value == 2
                        || this.BusinessObject.SelectedPlateShape != null
                        && this.BusinessObject.SelectedPlateShape.Value == 8
                        && this.BusinessObject.PlateAndAnchorData.Radius > 0)
                        ? GenerateCirclePoints(this.BusinessObject.PlateAndAnchorData.Radius)
                        : Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes;
                }
                else
                {
                    // The soffit case ignores the mesh and plate shape and checks only the custom
                    // plate and its radius.
                    platecoordinates = this.BusinessObject.PlateAndAnchorData.CustomStandardAnchorPlate
                        && this.BusinessObject.PlateAndAnchorData.Radius > 0
                        ? GenerateCirclePoints(this.BusinessObject.PlateAndAnchorData.Radius)
                        : Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes;
                }
                // Null or single-point input leaves this list empty, so the fixture gets no
                // coordinates.
                sortedcoordinates = new List<Point3D>();
                if (platecoordinates != null && platecoordinates.Count > 1)
                {
                    // Removing duplicate points
                    sortedcoordinates = new List<Point3D>();
                    // The first point of each X/Y pair is kept and Z is ignored.
                    sortedcoordinates = MoreEnumerable.DistinctBy(platecoordinates, p => new { p.X, p.Y }).ToList();
                    sortedcoordinates.Sort(SortNodesAntiClockwise);
                    // Closes the polygon, so four distinct corners become five points. This must
                    // follow the sort, or the repeated point would be sorted back into the middle.
                    sortedcoordinates.Add(sortedcoordinates[0]);
                }

                // Z is dropped here.
                design.Fixture.Coordinates = sortedcoordinates.Select(points => new PointXY()
                { X = points.X, Y = points.Y }).ToList();
            }
            catch (Exception ex)
            {
                // A failure before the assignment leaves Fixture.Coordinates at its previous
                // value.
                applicationLogger.ErrorAsync($"Error Occoured in SetPlateCoordinates() in CalculationSetup: ", ex);
            }
        }
        #endregion
    }
}
