using System.Collections.Generic;
using devDept.Geometry;

namespace DALRONO.TORMEREX.Shared
{
    /// <summary>
    /// The plate and anchor hole layout drawn in the 2D editor, kept in
    /// Globals.PlateAndAnchorData and in each design's business object.
    /// </summary>
    [System.Serializable]
    public class _2DLayoutData
    {
        public _2DLayoutData()
        {
            plateData = new PlateLayoutData();
            holeData = new AnchorHoleLayoutData();
        }

        public _2DLayoutData(PlateLayoutData plateDataIn, AnchorHoleLayoutData holeDataIn)
        {
            plateData = plateDataIn;
            holeData = holeDataIn;
        }

        public PlateLayoutData plateData;
        public AnchorHoleLayoutData holeData;

        /// <summary>
        /// 25.4 (mm in an inch) for a metric design on one of the inch-based American presets,
        /// otherwise 1; read once, when the layout is made.
        /// </summary>
        public double scalingFactor { get; set; } = GridSizeForDesign();

        /// <summary>
        /// Radius of the steel shape.
        /// </summary>
        public double Radius { get; set; }

        public bool CustomStandardAnchorPlate { get; set; }

        public bool CustomStandardAnchorLayout { get; set; }

        internal static double GridSizeForDesign()
        {
            return Globals.Default.ToCurrentDesignUnit == (int)UnitSystem.Metric &&
                   (Globals.Default.SelectedDesignPreset == DesignPresets.AmericanPresetFiveSigFigsINCH ||
                    Globals.Default.SelectedDesignPreset == DesignPresets.AmericanPresetSevenSigFigsINCH) ? 25.4 : 1;
        }
    }

    /// <summary>
    /// The plate outline of the layout; for a square plate the corners (and those of the base
    /// material) run top left, top right, bottom right, bottom left.
    /// </summary>
    [System.Serializable]
    public class PlateLayoutData
    {
        public stBeamProfileTransData beamProfileData;

        public List<Point3D> listPlateCoordiantes { get; set; }

        public List<Point3D> listBaseMtlCoordiantes { get; set; }

        public Point3D ptBasePlateCG { get; set; }

        public double bSideLength { get; set; }

        public int bSideCount { get; set; }

        public bool bShowGrid { get; set; } = true;

        public bool bSnapToGrid { get; set; } = true;

        public double bGridSize { get; set; } = _2DLayoutData.GridSizeForDesign();

        public eNodeDrawMode eNodeDrawMode { get; set; }

        public void SetPlateCoordinates(List<Point3D> listInputPoints)
        {
            listPlateCoordiantes = new List<Point3D>(listInputPoints);
        }

        /// <summary>
        /// The concrete under the plate is the base material of the layout.
        /// </summary>
        public void SetConcreteCoordinates(List<Point3D> listInputPoints)
        {
            SetBaseMaterialCoordinates(listInputPoints);
        }

        public void SetBaseMaterialCoordinates(List<Point3D> listInputPoints)
        {
            listBaseMtlCoordiantes = new List<Point3D>(listInputPoints);
        }
    }

    /// <summary>
    /// The anchor holes of the layout: the pattern (count, rows, columns, spacing or radius), the
    /// points, and their eccentricity from the plate's centre.
    /// </summary>
    [System.Serializable]
    public class AnchorHoleLayoutData
    {
        public int anchorCount { get; set; }

        public double nRadius { get; set; }

        public int nNumOfCols { get; set; }

        public int nNumOfRows { get; set; }

        public double nYSpacing { get; set; }

        public double nXSpacing { get; set; }

        public bool IsExcludeCorners { get; set; }

        public bool IsShellPattern { get; set; }

        public List<AnchorPoint> listAnchorPoints { get; set; }

        public List<AnchorPoint> listCustomAnchorPoints { get; set; }

        public double dEccentricInX { get; set; }

        public double dCustomEccentricInX { get; set; }

        public double dEccentricInY { get; set; }

        public double dCustomEccentricInY { get; set; }

        public Point3D ptAnchorCG { get; set; }

        public Point3D ptCustomAnchorCG { get; set; }

        public bool bShowGrid { get; set; } = true;

        public bool bSnapToGrid { get; set; } = true;

        public double bGridSize { get; set; } = _2DLayoutData.GridSizeForDesign();

        public eSlotDirection slotDir { get; set; }
    }

    /// <summary>
    /// The offset and rotation that place a beam profile, with the profile points they apply to.
    /// </summary>
    [System.Serializable]
    public struct stBeamProfileTransData
    {
        public double dXTranslation;
        public double dYTranslation;
        public double dRotnAngle;
        public Point3D[] beamProfilePoints;
    }
}
