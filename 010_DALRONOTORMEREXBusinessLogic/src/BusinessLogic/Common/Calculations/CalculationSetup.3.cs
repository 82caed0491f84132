using BusinessObjects.Properties;
using devDept.Geometry;
using MoreLinq;
using Newtonsoft.Json.Linq;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.CBPDesigns;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.SACSInput;
using DALRONO.TORMEREX.BusinessLogic.DataAccess;
using DALRONO.TORMEREX.BusinessLogic.Port.PDFReportLogic;
using DALRONO.TORMEREX.BusinessLogic.SACSFileLogic;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.ProjectHelper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using static BusinessObjects.BeamDlConcrete;
using static BusinessObjects.BeamDlSteel;
using static BusinessObjects.BeamPlConcrete;
using static BusinessObjects.BeamPlSteel;
using static BusinessObjects.BetonITigLængdeDesign;
using static BusinessObjects.BetonITigTværsnitDesign;
using static BusinessObjects.BetonPl;
using static BusinessObjects.BetonTiltpunkterPlDesign;
using static BusinessObjects.BoltedBeamConnection;
using static BusinessObjects.BoltedBeamConnectionDesign;
using static BusinessObjects.BoltedConnectionsSDM;
using static BusinessObjects.Geometry;
using static BusinessObjects.HeadedStud;
using static BusinessObjects.IBeamBuildUpSDM;
using static BusinessObjects.IBeamDlConcrete;
using static BusinessObjects.IBeamDlDesign;
using static BusinessObjects.IBeamSteel;
using static BusinessObjects.Masonry;
using static BusinessObjects.MasonryBlockGroutedCoreWidthDesign;
using static BusinessObjects.MasonryBlockGroutedLengthDesign;
using static BusinessObjects.MasonryBlockGroutedStrengthDesign;
using static BusinessObjects.MasonryBlockGroutedThicknessDesign;
using static BusinessObjects.MasonryBlockGroutedWindPressureDesign;
using static BusinessObjects.MasonryBlockUngroutedCoreWidthDesign;
using static BusinessObjects.MasonryBlockUngroutedLengthDesign;
using static BusinessObjects.MasonryBlockUngroutedThicknessDesign;
using static BusinessObjects.MasonryBlockUngroutedWindPressureDesign;
using static BusinessObjects.MasonryVeneerAnchorConnectionDesign;
using static BusinessObjects.MoreLinqHelpers;
using static BusinessObjects.Timber;
using static BusinessObjects.TimberBeamDesign;
using static BusinessObjects.Validations;
using static DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.SkewDirectionalShear;
using static DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects.ShearLugDesign;
using static DALRONO.TORMEREX.Shared.DataLogicUtilities;
using static SuspendedBoltDesign;
using static SuspendedBoltDesign.ConeBoltData;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations
{
    public partial class CalculationSetup
    {
        #region setPlateCoordinates
        /// <summary>
        /// Sets design.Fixture.Coordinates to the closed plate outline. For the soffit-of-deck
        /// object only the custom-plate radius decides on a circle; the shape selection and the
        /// mesh check are skipped.
        /// </summary>
        private void SetPlateCoordinates(Design design, string objName = "")
        {
            try
            {
                List<Point3D> platecoordinates;
                List<Point3D> sortedcoordinates;
                if (objName != "SoffitOfDeckMemberBusinessObject")
                {
                    // A circle is used only when a base plate mesh exists and one of these holds:
                    // custom plate with radius above zero, shape value 2 at any radius, or shape
                    // value 8 with radius above zero. Because && binds tighter than ||, each pair
                    // is grouped on its own and the mesh check covers all three.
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
                    platecoordinates = this.BusinessObject.PlateAndAnchorData.CustomStandardAnchorPlate
                        && this.BusinessObject.PlateAndAnchorData.Radius > 0
                        ? GenerateCirclePoints(this.BusinessObject.PlateAndAnchorData.Radius)
                        : Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes;
                }
                sortedcoordinates = new List<Point3D>();
                // A single point cannot form an outline, so null or one-point input leaves the
                // coordinates empty.
                if (platecoordinates != null && platecoordinates.Count > 1)
                {
                    // Removing duplicate points
                    sortedcoordinates = new List<Point3D>();
                    // Points count as duplicates when X and Y match, whatever their Z, and the
                    // first of each pair is kept.
                    sortedcoordinates = platecoordinates.DistinctBy(p => new { p.X, p.Y }).ToList();
                    // Sorting runs after de-duplication so that repeated corners cannot appear
                    // twice in the ordering.
                    sortedcoordinates.Sort(SortNodesAntiClockwise);
                    // Repeats the first point at the end to close the polygon, so a square comes
                    // out as five points.
                    sortedcoordinates.Add(sortedcoordinates[0]);
                }

                // Z is dropped here, since the fixture outline is only two-dimensional.
                design.Fixture.Coordinates = sortedcoordinates.Select(points => new PointXY()
                { X = points.X, Y = points.Y }).ToList();
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so on failure the fixture keeps whatever
                // coordinates it had before.
                applicationLogger.ErrorAsync($"Error Occoured in SetPlateCoordinates() in CalculationSetup: ", ex);
            }
        }
        #endregion
    }
}
