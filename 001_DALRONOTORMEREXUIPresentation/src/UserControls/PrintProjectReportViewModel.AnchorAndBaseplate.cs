/*
 * Copies anchor points and the plate outline from a dynamic source into the shared Globals.Default
 * layout. Unless the design preset is Incremental, it then rebuilds the base plate mesh from that
 * global outline and sets the edge flags.
 */
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.Base;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    public partial class PrintProjectReportViewModel : LoggingViewModelBase
    {
        private void SetAnchorAndBaseplate(dynamic obj)
        {
            if (obj.PlateAndAnchorData != null && obj.PlateAndAnchorData.holeData != null && obj.PlateAndAnchorData.holeData.listAnchorPoints.Count > 0)
                {
                List<AnchorPoint> ListofAnchor = obj.PlateAndAnchorData.holeData.listAnchorPoints;
                List<Point3D> ListofPlateCoordinates = obj.PlateAndAnchorData.plateData.listPlateCoordiantes;
                if (Globals.Default.PlateAndAnchorData == null)
                    Globals.Default.PlateAndAnchorData = new _2DLayoutData();
                // Builds new AnchorPoint objects holding only X and Y, so the global list shares
                // no instances with the source.
                Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints =
                    ListofAnchor.Select(points => new AnchorPoint { X = points.X, Y = points.Y }).ToList();
                if (obj.SelectedDesignPreset != DesignPresets.Incremental)
                {
                    Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes = ListofPlateCoordinates
                        .Select(points => new Point3D { X = points.X, Y = points.Y }).ToList();

                }
            }

            if (obj.SelectedDesignPreset != DesignPresets.Incremental)
            {
                List<Point3D> p = new List<Point3D>();
                // Reads the global outline rather than the source, so an outline stored by an
                // earlier call is used when the block above was skipped.
                for (int i = 0; i < Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes.Count; i++)
                    if (Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes[i] != null)
                    {
                        p.Add(Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes[i]);
                        // Point3D is a class, so this also moves the stored global point. For
                        // example, a thickness of 20 sets Z = -20.
                        p[p.Count - 1].Z = -obj.BasePlateThickness;
                    }
                // A missing source layout gives radius 0, which selects the polygon path below.
                double radius = obj.PlateAndAnchorData != null ? obj.PlateAndAnchorData.Radius : 0;
                Mesh BasePlate = null;
                if (radius > 0)
                {
                    // The cylinder is built with 40 slices, then shifted down by the thickness, so
                    // a thickness of 20 spans Z -20 to 0.
                    BasePlate = Mesh.CreateCylinder(radius, obj.BasePlateThickness, 40, Mesh.natureType.Smooth);
                    BasePlate.Translate(0, 0, -obj.BasePlateThickness);
                }
                else if(p.Count>0)
                {
                    AnchorPlateRegion AnchorReg = new AnchorPlateRegion(new LinearPath(p));
                    BasePlate = (Mesh)AnchorReg.ExtrudeAsMesh(obj.BasePlateThickness, 0, Mesh.natureType.Plain);
                    // Anchor family 72 keeps the extrusion where it was made; any other family is
                    // raised by one thickness.
                    if (obj.SelectedAnchor.AnchorFamilyID == 72)
                    {
                        BasePlate.Translate(0, 0, 0);
                    }
                    else 
                        BasePlate.Translate(0, 0, obj.BasePlateThickness);
                }
                // Stays null when there is no radius and no non-null outline point.
                Globals.Default.BasePlateMesh = BasePlate;
            }

            if (obj.SelectedDesignPreset != DesignPresets.Incremental)
            {
                // Each flag is the inverse of its edge setting, so a cleared edge is treated as
                // infinite.
                Globals.Default.IsEdgeCxPlusInfinity = !obj.IsEdgeCxPlus;
                Globals.Default.IsEdgeCxMinusInfinity = !obj.IsEdgeCxMinus;
                Globals.Default.IsEdgeCyPlusInfinity = !obj.IsEdgeCyPlus;
                Globals.Default.IsEdgeCyMinusInfinity = !obj.IsEdgeCyMinus;
            }
        }    
    }
}
