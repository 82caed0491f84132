/*
 * Holds the geometry and settings that describe a two-dimensional base plate and anchor layout.
 * _2DLayoutDataDTO pairs a PlateLayoutDataDTO, which carries the plate and base-material corner
 * points, the plate centroid and grid options, with an AnchorHoleLayoutDataDTO, which carries the
 * anchor pattern counts and spacings, the anchor point lists, the eccentricities and its own grid
 * options. AnchorPointDTO extends the geometry library's Point3D with two slot flags, and point3D
 * is a plain X, Y, Z holder that converts into a Point3D. The scaling factor and both grid sizes
 * are picked from global design settings when each object is created and are not re-read later.
 */
using System.Collections.Generic;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.Shared;
using devDept.Geometry;
using devDept.Graphics;


namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    public class _2DLayoutDataDTO
    {
        /// <summary>
        /// The default constructor creates empty plate and hole objects, so both fields are
        /// non-null. The second constructor stores the references it is given as they are, so a
        /// caller passing null gets a null field.
        /// </summary>
        public _2DLayoutDataDTO()
        {
            plateData = new PlateLayoutDataDTO();
            holeData = new AnchorHoleLayoutDataDTO();
        }

        public _2DLayoutDataDTO(PlateLayoutDataDTO plateDataIn, AnchorHoleLayoutDataDTO holeDataIn)
        {
            plateData = plateDataIn;
            holeData = holeDataIn;
        }

        public PlateLayoutDataDTO plateData;
        public AnchorHoleLayoutDataDTO holeData;

        /// <summary>
        /// Evaluated once per instance from the global unit and preset. For example, a metric
        /// design unit with AmericanPresetFiveSigFigsINCH or AmericanPresetSevenSigFigsINCH gives
        /// 25.4, while a metric unit with any other preset, or any non-metric unit, gives 1.
        /// Changing Globals afterwards does not update an existing instance.
        /// </summary>
        public double scalingFactor { get; set; }=(Globals.Default.ToCurrentDesignUnit ==Units.Metric && ((Globals.Default.SelectedDesignPreset == DesignPresets.AmericanPresetFiveSigFigsINCH)|| (Globals.Default.SelectedDesignPreset == DesignPresets.AmericanPresetSevenSigFigsINCH)))?25.4:1;

        public double Radius { get; set; } //Radius of the steel shape

        public bool CustomStandardAnchorPlate { get; set; } //added field to store bool values

        public bool CustomStandardAnchorLayout { get; set; } //added field to store bool values
    }

    public class PlateLayoutDataDTO
    {
        public stBeamProfileTransDataDTO beamProfileData;

        //For a square plate: 0th index - topleft, 1st - topright, 2nd - bottomright, 3rd - bottomleft
        public List<Point3D> listPlateCoordiantes { get; set; }

        //For a square Basemtl: 0th index - topleft, 1st - topright, 2nd - bottomright, 3rd - bottomleft
        public List<Point3D> listBaseMtlCoordiantes { get; set; }

        public Point3D ptBasePlateCG { get; set; }
        public double bSideLength { get; set; }

        public int bSideCount { get; set; }

        /// <summary>
        /// Grid display and snapping start switched on for every new plate layout.
        /// </summary>
        public bool bShowGrid { get; set; } = true;
        public bool bSnapToGrid { get; set; } = true;
        /// <summary>
        /// Uses the same rule as scalingFactor, so the default grid step is 25.4 in the
        /// metric-with-American-inch-preset case and 1 otherwise.
        /// </summary>
        public double bGridSize { get; set; } = (Globals.Default.ToCurrentDesignUnit == Units.Metric && ((Globals.Default.SelectedDesignPreset == DesignPresets.AmericanPresetFiveSigFigsINCH) || (Globals.Default.SelectedDesignPreset == DesignPresets.AmericanPresetSevenSigFigsINCH))) ? 25.4 : 1;

        public eNodeDrawMode eNodeDrawMode { get; set; }
    }

    public class point3D
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        /// <summary>
        /// Builds a new Point3D from the current X, Y and Z on every call, so later edits to this
        /// holder do not reach points returned earlier.
        /// </summary>
        public Point3D ToPoint3D()
        {
            return new Point3D(X, Y, Z);
        }
    }

    public class AnchorHoleLayoutDataDTO
    {
        /// <summary>
        /// Each backing field in this class is paired with a property whose setter assigns only
        /// when the new value differs; no change notification is raised, so the comparison changes
        /// nothing a caller can observe.
        /// </summary>
        private int _anchorCount;

        public int anchorCount
        {  get { return _anchorCount; }
           set
            {
                if (value != _anchorCount)
                {
                    _anchorCount = value;
                }
            }        
        }

        private double _nRadius;

        public double nRadius
        {
            get { return _nRadius; }
            set { 
                if(value!= _nRadius)
                {
                    _nRadius = value;
                }
            }
        }

        private int _nNumOfCols;

        public int nNumOfCols
        {
            get { return _nNumOfCols; }
            set { if (_nNumOfCols != value)
                {
                    _nNumOfCols = value;
                }
            }
        }

        private int _nNumOfRows;

        public int nNumOfRows
        {
            get { return _nNumOfRows; }
            set { if (_nNumOfRows != value)
                {
                    _nNumOfRows = value;
                }
            }
        }

        private double _nYSpacing;

        public double nYSpacing
        {
            get { return _nYSpacing; }
            set { if (_nYSpacing != value)
                {
                    _nYSpacing = value;
                }
            }
        }

        private double _nXSpacing;

        public double nXSpacing
        {
            get
            {
                return _nXSpacing;
            }
            set
            {
                if (_nXSpacing != value)
                {
                    _nXSpacing = value;
                }
            }
        }

        private bool _isExcludeCorners;
        public bool IsExcludeCorners
        {
            get
            {
                return _isExcludeCorners;
            }
            set
            {
                if (_isExcludeCorners != value)
                {
                    _isExcludeCorners = value;
                }
            }
        }

        private bool _isShellPattern;

        public bool IsShellPattern
        {
            get { return _isShellPattern; }
            set { if (_isShellPattern != value)
                {
                    _isShellPattern = value;
                }
            }
        }


        /// <summary>
        /// Neither anchor list is created here, so both stay null until a caller assigns them.
        /// </summary>
        public List<AnchorPointDTO> listAnchorPoints { get; set; }
        public List<AnchorPointDTO> listCustomAnchorPoints { get; set; }

        public double dEccentricInX { get; set; }
        public double dCustomEccentricInX { get; set; }

        public double dEccentricInY { get; set; }
        public double dCustomEccentricInY { get; set; }

        public eSlotDirection slotDir { get; set; }

        public Point3D ptAnchorCG { get; set; }
        public Point3D ptCustomAnchorCG { get; set; }

        /// <summary>
        /// Grid defaults mirror PlateLayoutDataDTO: shown, snapping on, and a step of 25.4 or 1 by
        /// the same global-settings rule.
        /// </summary>
        public bool bShowGrid { get; set; } = true;
        public bool bSnapToGrid { get; set; } = true;
        public double bGridSize { get; set; } = (Globals.Default.ToCurrentDesignUnit == Units.Metric && ((Globals.Default.SelectedDesignPreset == DesignPresets.AmericanPresetFiveSigFigsINCH) || (Globals.Default.SelectedDesignPreset == DesignPresets.AmericanPresetSevenSigFigsINCH))) ? 25.4 : 1;
    }

    public class AnchorPointDTO : Point3D
    {
        /// <summary>
        /// Z defaults to 0 and both slot flags default to false, so new AnchorPointDTO(2, 3) is an
        /// unslotted point at (2, 3, 0).
        /// </summary>
        public AnchorPointDTO(double x, double y, double z = 0, bool bIsSlottAlongX = false, bool bIsSlottAlongY = false)
        {
			this.X = x;
			this.Y = y;
			this.Z = z;
			m_bIsSlottAlongX = bIsSlottAlongX;
			m_bIsSlottAlongY = bIsSlottAlongY;
		}

        public AnchorPointDTO(Point3D pInpoint) : base()
        {
        }

        /// <summary>
        /// Copies the coordinates and both slot flags into a new, independent point.
        /// </summary>
        public AnchorPointDTO(AnchorPointDTO pInpoint)
        {
            this.X = pInpoint.X;
            this.Y = pInpoint.Y;
            this.Z = pInpoint.Z;
            m_bIsSlottAlongX = pInpoint.m_bIsSlottAlongX;
            m_bIsSlottAlongY = pInpoint.m_bIsSlottAlongY;
        }

        public AnchorPointDTO():base()
        {
        }

		public bool m_bIsSlottAlongY { get; set; }
		public bool m_bIsSlottAlongX { get; set; }

		/// <summary>
		/// Returns true when either flag is set; nothing stops both flags being true together, and
		/// that case also counts as slotted.
		/// </summary>
		public bool IsSlotted()
		{
			return m_bIsSlottAlongX || m_bIsSlottAlongY;
		}
	}
}
