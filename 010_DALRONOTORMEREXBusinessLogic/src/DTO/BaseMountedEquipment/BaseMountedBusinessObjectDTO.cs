/*
 * Holds the inputs, selections and results of a base-mounted equipment anchor design, and turns
 * them into the texts a report prints. Most members are stored values whose setters assign only
 * when the new value differs and raise no event, so a read returns the last write. A second group
 * is computed on every read: approval text and dates come from SelectedAnchor, the material line
 * from the anchor and insert selections, and unit labels, code clause numbers and equation texts
 * from the process-wide Globals.Default settings. Two getters read through BaseMounted.Instance
 * instead of this instance. getBMEDataObject parses unit-suffixed text into a double.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;
using DALRONO.TORMEREX.BusinessLogic.DTO.CBP;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;
using System;
using System.Linq;
using System.Globalization;
using System.Text.RegularExpressions;
using ProfileType = DALRONO.TORMEREX.BusinessLogic.Codes.ProfileType;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.BaseMountedEquipment
{
	/// <summary>
	/// The constructor creates only BMELoadWizard, and CLOmega starts as "User Defined". Every
	/// other reference-typed member, strings included, starts null, so a computed getter that
	/// dereferences a selection needs that selection set first. IsTrilinearInteraction starts true;
	/// the other numbers and flags start at zero or false.
	/// </summary>
	public class BaseMountedBusinessObjectDTO
	{

		/// <summary>
		/// FileUniqueID, FileCreatedDate and FileUpdatedDate are plain stored values. No member of
		/// this class fills or reads them, so whatever creates the design has to set them.
		/// </summary>
		private string _fileUniqueID;
		public string FileUniqueID
		{
			get { return _fileUniqueID; }
			set { _fileUniqueID = value; }
		}

		private DateTime _fileCreatedDate;
		public DateTime FileCreatedDate
		{
			get { return _fileCreatedDate; }
			set { _fileCreatedDate = value; }
		}

		private DateTime _fileUpdatedDate;
		public DateTime FileUpdatedDate
		{
			get { return _fileUpdatedDate; }
			set { _fileUpdatedDate = value; }
		}


		/// <summary>
		/// BMELoadWizard is the only nested object the constructor creates. It is non-null on a new
		/// instance while every Selected… member is still null.
		/// </summary>
		public BMELoadWizardDTO BMELoadWizard { get; set; }

		/// <summary>
		/// SelectedAnchor drives several computed report members on each read. Approval and the
		/// three approval dates fall back to empty text or DateTime.MinValue while it is null, and
		/// AnchorMaterialforReport then returns whatever text it last stored.
		/// </summary>
		private AnchorFamilyDTO _selectedAnchor;
		public AnchorFamilyDTO SelectedAnchor
		{
			get { return _selectedAnchor; }
			set { _selectedAnchor = value; }
		}

		private InsertSizeDTO _selectedInsertSize;
		public InsertSizeDTO SelectedInsertSize
		{
			get { return _selectedInsertSize; }
			// The inequality test only skips a redundant write; no event, validation or other side
			// effect follows. This setter, like the many built the same way below, acts as a plain
			// assignment, so these members may be set in any order. The exception is
			// CombinationSet and CLOmega, because CLOmega's setter reads CombinationSet.
			set
			{
				if (_selectedInsertSize != value)
				{
					_selectedInsertSize = value;
				}
			}
		}

		/// <summary>
		/// SelectedAnchorMaterial and SelectedAnchorSize together supply the rod form of the report
		/// material line: the size followed by MaterialType, MaterialGrade and MaterialClassName.
		/// AnchorMaterialforReport uses that form only when the insert selections do not take
		/// precedence.
		/// </summary>
		private AnchorMaterialDTO _selectedAnchorMaterial;
		public AnchorMaterialDTO SelectedAnchorMaterial
		{
			get => _selectedAnchorMaterial;
			set
			{
				if (_selectedAnchorMaterial != value)
				{
					_selectedAnchorMaterial = value;

				}

			}
		}


		private AnchorSizeDTO _selectedAnchorSize;
		public AnchorSizeDTO SelectedAnchorSize
		{
			get => _selectedAnchorSize;
			set
			{
				if (_selectedAnchorSize != value)
				{
					_selectedAnchorSize = value;
				}

			}
		}

		/// <summary>
		/// SelectedInsertFamilyType, SelectedInsertMaterialType and SelectedInsertSize form the
		/// insert side of the material line. Most branches of AnchorMaterialforReport need all
		/// three non-null before printing the insert form; a missing one sends them to the rod form
		/// or to empty text.
		/// </summary>
		private InsertFamilyTypeDTO _selectedInsertFamilyType;
		public InsertFamilyTypeDTO SelectedInsertFamilyType
		{
			get { return _selectedInsertFamilyType; }
			set
			{
				if (_selectedInsertFamilyType != value)
				{
					_selectedInsertFamilyType = value;
				}
			}
		}

		private InsertMaterialTypeDTO _selectedInsertMaterialType;
		public InsertMaterialTypeDTO SelectedInsertMaterialType
		{
			get { return _selectedInsertMaterialType; }
			set
			{
				if (_selectedInsertMaterialType != value)
				{
					_selectedInsertMaterialType = value;
				}
			}
		}

		private AnchorToDTO _selectedAnchorTo;
		public AnchorToDTO SelectedAnchorTo
		{
			get => _selectedAnchorTo;
			set
			{
				if (_selectedAnchorTo != value)
				{
					_selectedAnchorTo = value;
				}
			}
		}

		/// <summary>
		/// BaseMaterialType maps a Value like this one to localized text, but it reads
		/// SelectedBaseMaterialType through BaseMounted.Instance. Setting this field therefore
		/// changes that text only when this object is the one reached there.
		/// </summary>
		private BaseMaterialTypeDTO _selectedBaseMaterialType;
		public BaseMaterialTypeDTO SelectedBaseMaterialType
		{
			get => _selectedBaseMaterialType;
			set
			{
				if (_selectedBaseMaterialType != value)
				{
					_selectedBaseMaterialType = value;
				}
			}
		}

		/// <summary>
		/// BaseMaterialStrength is a double, while Strength and GroutStrength further down are
		/// ints. None of them is range-checked or converted between units here, so zero or negative
		/// values are stored as given.
		/// </summary>
		private double _baseMaterialStrength;
		public double BaseMaterialStrength
		{
			get => _baseMaterialStrength;
			set
			{
				if (_baseMaterialStrength != value)
				{
					_baseMaterialStrength = value;
				}
			}
		}

		private StateDTO _selectedState;
		public StateDTO SelectedState
		{
			get => _selectedState;
			set
			{
				if (_selectedState != value)
				{
					_selectedState = value;
				}
			}
		}

		private bool _isSupplemental;
		public bool IsSupplemental
		{
			get => _isSupplemental;
			set
			{
				if (_isSupplemental != value)
				{
					_isSupplemental = value;
				}
			}
		}

		private EdgeDTO _selectedEdge;
		public EdgeDTO SelectedEdge
		{
			get { return _selectedEdge; }
			set
			{
				if (_selectedEdge != value)
				{
					_selectedEdge = value;

				}
			}
		}

		private SpacingTensionDTO _selectedSpacingTension;
		public SpacingTensionDTO SelectedSpacingTension
		{
			get { return _selectedSpacingTension; }
			set
			{
				if (_selectedSpacingTension != value)
				{
					_selectedSpacingTension = value;

				}
			}
		}

		private SpacingShearDTO _selectedSpacingShear;
		public SpacingShearDTO SelectedSpacingShear
		{
			get { return _selectedSpacingShear; }
			set
			{
				if (_selectedSpacingShear != value)
				{
					_selectedSpacingShear = value;

				}
			}
		}

		/// <summary>
		/// IsAnchorTension and IsAnchorShear are independent flags. Nothing here keeps them
		/// exclusive, so both may be true, or both false, at once.
		/// </summary>
		private bool _isAnchorTension;
		public bool IsAnchorTension
		{
			get { return _isAnchorTension; }
			set
			{
				if (_isAnchorTension != value)
				{
					_isAnchorTension = value;
				}
			}
		}

		private bool _isAnchorShear;
		public bool IsAnchorShear
		{
			get { return _isAnchorShear; }
			set
			{
				if (_isAnchorShear != value)
				{
					_isAnchorShear = value;
				}
			}
		}

		private TemperatureRangeDTO _selectedTemperatureRange;
		public TemperatureRangeDTO SelectedTemperatureRange
		{
			get { return _selectedTemperatureRange; }
			set
			{
				if (_selectedTemperatureRange != value)
				{
					_selectedTemperatureRange = value;
				}
			}
		}

		/// <summary>
		/// ShortTerm and LongTerm are kept as text, not numbers, and nothing in this class parses
		/// or converts them. The report captions ShortTermLabel and LongTermLabel are separate
		/// members that do not read these values.
		/// </summary>
		private string _shortTerm;
		public string ShortTerm
		{
			get { return _shortTerm; }
			set
			{
				if (_shortTerm != value)
				{
					_shortTerm = value;
				}
			}
		}


		private string _longTerm;
		public string LongTerm
		{
			get { return _longTerm; }
			set
			{
				if (_longTerm != value)
				{
					_longTerm = value;
				}
			}
		}

		private MethodDTO _selectedMethod;
		public MethodDTO SelectedMethod
		{
			get { return _selectedMethod; }
			set
			{
				if (_selectedMethod != value)
				{
					_selectedMethod = value;

				}
			}
		}

		private DirectionDTO _selectedDirection;
		public DirectionDTO SelectedDirection
		{
			get { return _selectedDirection; }
			set
			{
				if (_selectedDirection != value)
				{
					_selectedDirection = value;
				}
			}
		}

		/// <summary>
		/// SelectedLocation is plain text, while Is_EQ_Location_Rooftop is a separate flag; setting
		/// one does not update the other.
		/// </summary>
		private string _selectedLocation;
		public string SelectedLocation
		{
			get { return _selectedLocation; }
			set
			{
				if (_selectedLocation != value)
				{
					_selectedLocation = value;
				}
			}
		}

		private HoleConditionDTO _selectedHoleCondition;
		public HoleConditionDTO SelectedHoleCondition
		{
			get { return _selectedHoleCondition; }
			set
			{
				if (_selectedHoleCondition != value)
				{
					_selectedHoleCondition = value;
				}
			}
		}

		private bool _isCloslySpaced;
		public bool IsCloslySpaced
		{
			get { return _isCloslySpaced; }
			set
			{
				if (_isCloslySpaced != value)
				{
					_isCloslySpaced = value;
				}
			}
		}

		private bool _isReducedTorque;
		public bool IsReducedTorque
		{
			get { return _isReducedTorque; }
			set
			{
				if (_isReducedTorque != value)
				{
					_isReducedTorque = value;
				}
			}
		}

		private bool _is_EQ_Location_Rooftop;
		public bool Is_EQ_Location_Rooftop
		{
			get { return _is_EQ_Location_Rooftop; }
			set
			{
				if (_is_EQ_Location_Rooftop != value)
				{
					_is_EQ_Location_Rooftop = value;
				}
			}
		}

		/// <summary>
		/// Building, equipment and pad dimensions are plain doubles in whatever unit the caller
		/// uses. Switching units elsewhere changes only the label text printed next to them, never
		/// these stored numbers.
		/// </summary>
		private double _buildingLength;
		public double BuildingLength
		{
			get { return _buildingLength; }
			set
			{
				if (_buildingLength != value)
				{
					_buildingLength = value;
				}
			}
		}

		private double _buildingWidth;
		public double BuildingWidth
		{
			get { return _buildingWidth; }
			set
			{
				if (_buildingWidth != value)
				{
					_buildingWidth = value;
				}
			}
		}

		/// <summary>
		/// EquipmentNormalizedComponentHeight prints EquipmentElevation over this value as text and
		/// never divides. An elevation of 20 with a roof height of 0 yields "20/0" rather than an
		/// exception.
		/// </summary>
		private double _meanRoofHeight;
		public double MeanRoofHeight
		{
			get { return _meanRoofHeight; }
			set
			{
				if (_meanRoofHeight != value)
				{
					_meanRoofHeight = value;
				}
			}
		}

		private double _equipmentElevation;
		public double EquipmentElevation
		{
			get { return _equipmentElevation; }
			set
			{
				if (_equipmentElevation != value)
				{
					_equipmentElevation = value;
				}
			}
		}

		private double _baseMaterialThickness;
		public double BaseMaterialThickness
		{
			get { return _baseMaterialThickness; }
			set
			{
				if (_baseMaterialThickness != value)
				{
					_baseMaterialThickness = value;
				}
			}
		}

		/// <summary>
		/// SelectedType and SelectedBaseMaterialFormType further down share the BaseMaterialFormDTO
		/// type but are separate fields; setting one leaves the other unchanged.
		/// </summary>
		private BaseMaterialFormDTO _selectedType;
		public BaseMaterialFormDTO SelectedType
		{
			get { return _selectedType; }
			set
			{
				if (_selectedType != value)
				{
					_selectedType = value;
				}
			}
		}


		/// <summary>
		/// Each of the four edges Cx-, Cx+, Cy- and Cy+ has a text value here, three flags
		/// (IsEdge…, IsEdge…Chk, IsEdge…Txt) and a SlabEdge… text further down. No member links
		/// them, so keeping a flag in step with its text is left to the caller. getBMEDataObject at
		/// the end of the class turns unit-suffixed text, including "∞ in", into a number.
		/// </summary>
		private string _edgeCxMinus;
		public string EdgeCxMinus
		{
			get { return _edgeCxMinus; }
			set
			{
				if (_edgeCxMinus != value)
				{
					_edgeCxMinus = value;
				}
			}
		}


		private bool _isEdgeCxMinus;
		public bool IsEdgeCxMinus
		{
			get { return _isEdgeCxMinus; }
			set
			{
				if (_isEdgeCxMinus != value)
				{
					_isEdgeCxMinus = value;
				}
			}
		}

		private string _edgeCxPlus;
		public string EdgeCxPlus
		{
			get { return _edgeCxPlus; }
			set
			{
				if (_edgeCxPlus != value)
				{
					_edgeCxPlus = value;
				}
			}
		}

		private bool _isEdgeCxPlus;
		public bool IsEdgeCxPlus
		{
			get { return _isEdgeCxPlus; }
			set
			{
				if (_isEdgeCxPlus != value)
				{
					_isEdgeCxPlus = value;
				}
			}
		}



		private string _edgeCyMinus;
		public string EdgeCyMinus
		{
			get { return _edgeCyMinus; }
			set
			{
				if (_edgeCyMinus != value)
				{
					_edgeCyMinus = value;
				}
			}
		}

		private bool _isEdgeCyMinus;
		public bool IsEdgeCyMinus
		{
			get { return _isEdgeCyMinus; }
			set
			{
				if (_isEdgeCyMinus != value)
				{
					_isEdgeCyMinus = value;

				}
			}
		}

		private string _edgeCyPlus;
		public string EdgeCyPlus
		{
			get { return _edgeCyPlus; }
			set
			{
				if (_edgeCyPlus != value)
				{
					_edgeCyPlus = value;
				}
			}
		}

		private bool _isEdgeCyPlus;
		public bool IsEdgeCyPlus
		{
			get { return _isEdgeCyPlus; }
			set
			{
				if (_isEdgeCyPlus != value)
				{
					_isEdgeCyPlus = value;

				}
			}
		}

		private double _basePlateThickness;
		public double BasePlateThickness
		{
			get { return _basePlateThickness; }
			set
			{
				if (_basePlateThickness != value)
				{
					_basePlateThickness = value;
				}
			}
		}

		private PlateShapeDTO _selectedPlateShape;
		public PlateShapeDTO SelectedPlateShape
		{
			get { return _selectedPlateShape; }
			set
			{
				if (_selectedPlateShape != value)
				{
					_selectedPlateShape = value;
				}
			}
		}

		/// <summary>
		/// Strength is an int, so only whole values can be stored, unlike the double
		/// BaseMaterialStrength and PadStrength.
		/// </summary>
		private int _strength;
		public int Strength
		{
			get { return _strength; }
			set
			{
				if (_strength != value)
				{
					_strength = value;
				}
			}
		}

		private ProfileTypeDTO _selectedProfileType;
		public ProfileTypeDTO SelectedProfileType
		{
			get { return _selectedProfileType; }
			set
			{
				if (_selectedProfileType != value)
				{
					_selectedProfileType = value;
				}
			}
		}

		/// <summary>
		/// LocationX, LocationY and Rotation are stored as given. Rotation is not wrapped into any
		/// range, so 370 stays 370 and -90 stays -90.
		/// </summary>
		private double _locationX;
		public double LocationX
		{
			get { return _locationX; }
			set
			{
				if (_locationX != value)
				{
					_locationX = value;
				}
			}
		}

		private double _locationY;
		public double LocationY
		{
			get { return _locationY; }
			set
			{
				if (_locationY != value)
				{
					_locationY = value;
				}
			}
		}

		private double _rotation;
		public double Rotation
		{
			get { return _rotation; }
			set
			{
				if (_rotation != value)
				{
					_rotation = value;
				}
			}
		}

		private ProfileMemberDTO _selectedProfileMember;
		public ProfileMemberDTO SelectedProfileMember
		{
			get { return _selectedProfileMember; }
			set
			{
				if (_selectedProfileMember != value)
				{
					_selectedProfileMember = value;
				}
			}
		}

		private StandoffTypeDTO _selectedStandoffType;
		public StandoffTypeDTO SelectedStandoffType
		{
			get { return _selectedStandoffType; }
			set
			{
				if (_selectedStandoffType != value)
				{
					_selectedStandoffType = value;
				}
			}
		}

		private double _standoffDistance;
		public double StandoffDistance
		{
			get { return _standoffDistance; }
			set
			{
				if (_standoffDistance != value)
				{
					_standoffDistance = value;
				}
			}
		}


		private int _degofRestraint;
		public int DegofRestraint
		{
			get { return _degofRestraint; }
			set
			{
				if (_degofRestraint != value)
				{
					_degofRestraint = value;
				}
			}
		}

		/// <summary>
		/// SelectedPatternType and SelectedCustomPatternType share a type but are separate, and
		/// neither setter clears or copies the other. The same holds for SelectedEquipmentShape and
		/// SelectedCustomEquipmentShape below.
		/// </summary>
		private PatternTypeDTO _selectedPatternType;
		public PatternTypeDTO SelectedPatternType
		{
			get { return _selectedPatternType; }
			set
			{
				if (_selectedPatternType != value)
				{
					_selectedPatternType = value;
				}
			}

		}
		private PatternTypeDTO _selectedCustomPatternType;
		public PatternTypeDTO SelectedCustomPatternType
		{
			get { return _selectedCustomPatternType; }
			set
			{
				if (_selectedCustomPatternType != value)
				{
					_selectedCustomPatternType = value;
				}
			}
		}

		/// <summary>
		/// The field _numberOfSides backs SelectedBPNumberOfSides. The names differ, so search for
		/// both when tracing where the value is written.
		/// </summary>
		private int _numberOfSides;
		public int SelectedBPNumberOfSides
		{
			get { return _numberOfSides; }
			set
			{
				if (_numberOfSides != value)
				{
					_numberOfSides = value;
				}
			}
		}
		private int _count;
		public int Count
		{
			get { return _count; }
			set
			{
				if (_count != value)
				{
					_count = value;
				}
			}
		}

		/// <summary>
		/// GroutStrength is an auto-property without the guarded setter. That makes no difference,
		/// since the guarded setters have no side effect.
		/// </summary>
		public int GroutStrength { get; set; }

		private double _equipmentWeight;
		public double EquipmentWeight
		{
			get { return _equipmentWeight; }
			set
			{
				if (_equipmentWeight != value)
				{
					_equipmentWeight = value;
				}
			}
		}

		/// <summary>
		/// EquipmentDimentionsforReport reads the Value of SelectedEquipmentShape, not of
		/// SelectedCustomEquipmentShape. A Value of 1 prints length, width and height; 2 prints
		/// diameter and height.
		/// </summary>
		private EquipmentShapeDTO _selectedEquipmentShape;
		public EquipmentShapeDTO SelectedEquipmentShape
		{
			get { return _selectedEquipmentShape; }
			set
			{
				if (_selectedEquipmentShape != value)
				{
					_selectedEquipmentShape = value;

				}
			}
		}

		private EquipmentShapeDTO _selectedCustomEquipmentShape;
		public EquipmentShapeDTO SelectedCustomEquipmentShape
		{
			get { return _selectedCustomEquipmentShape; }
			set
			{
				if (_selectedCustomEquipmentShape != value)
				{
					_selectedCustomEquipmentShape = value;

				}
			}
		}

		private double _equipmentHeight;
		public double EquipmentHeight
		{
			get { return _equipmentHeight; }
			set
			{
				if (_equipmentHeight != value)
				{
					_equipmentHeight = value;
				}
			}
		}

		private double _equipmentLength;
		public double EquipmentLength
		{
			get { return _equipmentLength; }
			set
			{
				if (_equipmentLength != value)
				{
					_equipmentLength = value;
				}
			}
		}

		private double _equipmentWidth;
		public double EquipmentWidth
		{
			get { return _equipmentWidth; }
			set
			{
				if (_equipmentWidth != value)
				{
					_equipmentWidth = value;
				}
			}
		}

		private double _equipmentDiameter;
		public double EquipmentDiameter
		{
			get { return _equipmentDiameter; }
			set
			{
				if (_equipmentDiameter != value)
				{
					_equipmentDiameter = value;
				}
			}
		}

		/// <summary>
		/// CGx, CGy and CGz are printed by EquipmentCenterofGravityforReport as plain double text.
		/// The IsCGxInsideEquipment and IsCGyInsideEquipment flags are not consulted there.
		/// </summary>
		private double _cGx;
		public double CGx
		{
			get { return _cGx; }
			set
			{
				if (_cGx != value)
				{
					_cGx = value;
				}
			}
		}

		private double _cGy;
		public double CGy
		{
			get { return _cGy; }
			set
			{
				if (_cGy != value)
				{
					_cGy = value;
				}
			}
		}

		private double _cGz;
		public double CGz
		{
			get { return _cGz; }
			set
			{
				if (_cGz != value)
				{
					_cGz = value;
				}
			}
		}

		private bool _isCGxInsideEquipment;
		public bool IsCGxInsideEquipment
		{
			get { return _isCGxInsideEquipment; }
			set
			{
				if (_isCGxInsideEquipment != value)
				{
					_isCGxInsideEquipment = value;
				}
			}
		}

		private bool _isCGyInsideEquipment;
		public bool IsCGyInsideEquipment
		{
			get { return _isCGyInsideEquipment; }
			set
			{
				if (_isCGyInsideEquipment != value)
				{
					_isCGyInsideEquipment = value;
				}
			}
		}

		/// <summary>
		/// IsHouseKeepingPadChecked does not clear PadThickness or PadStrength when it turns false;
		/// the pad values keep their last numbers.
		/// </summary>
		private bool _isHouseKeepingPadChecked;
		public bool IsHouseKeepingPadChecked
		{
			get { return _isHouseKeepingPadChecked; }
			set
			{
				if (_isHouseKeepingPadChecked != value)
				{
					_isHouseKeepingPadChecked = value;
				}
			}
		}

		private double _padThickness;
		public double PadThickness
		{
			get { return _padThickness; }
			set
			{
				if (_padThickness != value)
				{
					_padThickness = value;
				}
			}
		}

		private double _padStrength;
		public double PadStrength
		{
			get { return _padStrength; }
			set
			{
				if (_padStrength != value)
				{
					_padStrength = value;
				}
			}
		}


		private bool _isEdgeCxMinusChk;
		public bool IsEdgeCxMinusChk
		{
			get { return _isEdgeCxMinusChk; }
			set
			{
				if (_isEdgeCxMinusChk != value)
				{
					_isEdgeCxMinusChk = value;
				}
			}
		}


		private bool _isEdgeCxPlusChk;
		public bool IsEdgeCxPlusChk
		{
			get { return _isEdgeCxPlusChk; }
			set
			{
				if (_isEdgeCxPlusChk != value)
				{
					_isEdgeCxPlusChk = value;

				}
			}
		}

		private bool _isEdgeCyMinusChk;
		public bool IsEdgeCyMinusChk
		{
			get { return _isEdgeCyMinusChk; }
			set
			{
				if (_isEdgeCyMinusChk != value)
				{
					_isEdgeCyMinusChk = value;
				}
			}
		}

		private bool _isEdgeCyPlusChk;
		public bool IsEdgeCyPlusChk
		{
			get { return _isEdgeCyPlusChk; }
			set
			{
				if (_isEdgeCyPlusChk != value)
				{
					_isEdgeCyPlusChk = value;
				}
			}
		}

		private bool _isEdgeCxMinusTxt;
		public bool IsEdgeCxMinusTxt
		{
			get { return _isEdgeCxMinusTxt; }
			set
			{
				if (_isEdgeCxMinusTxt != value)
				{
					_isEdgeCxMinusTxt = value;

				}
			}
		}

		private bool _isEdgeCxPlusTxt;
		public bool IsEdgeCxPlusTxt
		{
			get { return _isEdgeCxPlusTxt; }
			set
			{
				if (_isEdgeCxPlusTxt != value)
				{
					_isEdgeCxPlusTxt = value;

				}
			}
		}

		private bool _isEdgeCyMinusTxt;
		public bool IsEdgeCyMinusTxt
		{
			get { return _isEdgeCyMinusTxt; }
			set
			{
				if (_isEdgeCyMinusTxt != value)
				{
					_isEdgeCyMinusTxt = value;

				}
			}
		}

		private bool _isEdgeCyPlusTxt;
		public bool IsEdgeCyPlusTxt
		{
			get { return _isEdgeCyPlusTxt; }
			set
			{
				if (_isEdgeCyPlusTxt != value)
				{
					_isEdgeCyPlusTxt = value;

				}
			}
		}

		private string _slabEdgeCxPlus;
		public string SlabEdgeCxPlus
		{
			get { return _slabEdgeCxPlus; }
			set
			{
				if (_slabEdgeCxPlus != value)
				{
					_slabEdgeCxPlus = value;
				}
			}
		}


		private string _slabEdgeCxMinus;
		public string SlabEdgeCxMinus
		{
			get { return _slabEdgeCxMinus; }
			set
			{
				if (_slabEdgeCxMinus != value)
				{
					_slabEdgeCxMinus = value;
				}
			}
		}

		private string _slabEdgeCyPlus;
		public string SlabEdgeCyPlus
		{
			get { return _slabEdgeCyPlus; }
			set
			{
				if (_slabEdgeCyPlus != value)
				{
					_slabEdgeCyPlus = value;
				}
			}
		}

		private string _slabEdgeCyMinus;
		public string SlabEdgeCyMinus
		{
			get { return _slabEdgeCyMinus; }
			set
			{
				if (_slabEdgeCyMinus != value)
				{
					_slabEdgeCyMinus = value;
				}
			}
		}

		/// <summary>
		/// SelectedLoadcombination is separate from the CombinationSet text. Setting the selection
		/// does not update CombinationSet and so does not affect CLOmega.
		/// </summary>
		private LoadCombinationDTO _selectedLoadcombination;
		public LoadCombinationDTO SelectedLoadcombination
		{
			get { return _selectedLoadcombination; }
			set
			{
				if (_selectedLoadcombination != value)
				{
					_selectedLoadcombination = value;
				}
			}
		}

		private bool _isResultsinASD;
		public bool IsResultsinASD
		{
			get { return _isResultsinASD; }
			set
			{
				if (_isResultsinASD != value)
				{
					_isResultsinASD = value;
				}
			}
		}

		/// <summary>
		/// Forces and moments are stored per axis with no sign convention or unit conversion; zero,
		/// the default, is a valid value.
		/// </summary>
		private double _forceZAxis;
		public double ForceZAxis
		{
			get { return _forceZAxis; }
			set
			{
				if (_forceZAxis != value)
				{
					_forceZAxis = value;
				}
			}
		}

		private double _forceXAxis;
		public double ForceXAxis
		{
			get { return _forceXAxis; }
			set
			{
				if (_forceXAxis != value)
				{
					_forceXAxis = value;
				}
			}
		}

		private double _forceYAxis;
		public double ForceYAxis
		{
			get { return _forceYAxis; }
			set
			{
				if (_forceYAxis != value)
				{
					_forceYAxis = value;
				}
			}
		}

		private double _momentZAxis;
		public double MomentZAxis
		{
			get { return _momentZAxis; }
			set
			{
				if (_momentZAxis != value)
				{
					_momentZAxis = value;
				}
			}
		}

		private double _momentXAxis;
		public double MomentXAxis
		{
			get { return _momentXAxis; }
			set
			{
				if (_momentXAxis != value)
				{
					_momentXAxis = value;
				}
			}
		}

		private double _momentYAxis;
		public double MomentYAxis
		{
			get { return _momentYAxis; }
			set
			{
				if (_momentYAxis != value)
				{
					_momentYAxis = value;
				}
			}
		}

		/// <summary>
		/// CombinationSet also steers CLOmega, so set it before CLOmega when filling in a design.
		/// </summary>
		private string _combinationSet;
		public string CombinationSet
		{
			get => _combinationSet;
			set
			{
				if (_combinationSet != value)
				{
					_combinationSet = value;
				}
				// This runs on every write, even an unchanged one, and writes the CLOmega backing
				// field directly, bypassing the CLOmega setter. The string test is ordinal and
				// case-sensitive, so only the exact text "User Defined Loads" triggers it; "user
				// defined loads" or "User Defined Load" do not.
				if (value == "User Defined Loads")
				{
					_cLOmega = "User Defined";
				}
			}
		}

		private LoadStateDTO _selectedLoadState;
		public LoadStateDTO SelectedLoadState
		{
			get { return _selectedLoadState; }
			set
			{
				if (_selectedLoadState != value)
				{
					_selectedLoadState = value;
				}
			}
		}

		private SeismicConditionNDTO _selectedSeismicConditionN;
		public SeismicConditionNDTO SelectedSeismicConditionN
		{
			get { return _selectedSeismicConditionN; }
			set
			{
				if (_selectedSeismicConditionN != value)
				{
					_selectedSeismicConditionN = value;
				}
			}
		}

		private SeismicConditionVDTO _selectedSeismicConditionV;
		public SeismicConditionVDTO SelectedSeismicConditionV
		{
			get { return _selectedSeismicConditionV; }
			set
			{
				if (_selectedSeismicConditionV != value)
				{
					_selectedSeismicConditionV = value;
				}
			}
		}

		/// <summary>
		/// LoadReversalX, LoadReversalY and SustainedLoadN are plain doubles with no range check.
		/// Whatever scale the caller writes is stored unchanged.
		/// </summary>
		private double _loadReversalX;
		public double LoadReversalX
		{
			get { return _loadReversalX; }
			set
			{
				if (_loadReversalX != value)
				{
					_loadReversalX = value;
				}
			}
		}

		private double _loadReversalY;
		public double LoadReversalY
		{
			get { return _loadReversalY; }
			set
			{
				if (_loadReversalY != value)
				{
					_loadReversalY = value;
				}
			}
		}

		private double _sustainedLoadN;
		public double SustainedLoadN
		{
			get { return _sustainedLoadN; }
			set
			{
				if (_sustainedLoadN != value)
				{
					_sustainedLoadN = value;
				}
			}
		}

		private bool _isShorttermLoading;
		public bool IsShorttermLoading
		{
			get { return _isShorttermLoading; }
			set
			{
				if (_isShorttermLoading != value)
				{
					_isShorttermLoading = value;
				}
			}
		}

		private bool _isTorquedAnchor;
		public bool IsTorquedAnchor
		{
			get { return _isTorquedAnchor; }
			set
			{
				if (_isTorquedAnchor != value)
				{
					_isTorquedAnchor = value;
				}
			}
		}

		private BaseConditionDTO _selectedBaseCondition;
		public BaseConditionDTO SelectedBaseCondition
		{
			get { return _selectedBaseCondition; }
			set
			{
				if (_selectedBaseCondition != value)
				{
					_selectedBaseCondition = value;
				}
			}
		}

		private double _coverBase;
		public double CoverBase
		{
			get { return _coverBase; }
			set
			{
				if (_coverBase != value)
				{
					_coverBase = value;
				}
			}
		}

		private double _coverEdge;
		public double CoverEdge
		{
			get { return _coverEdge; }
			set
			{
				if (_coverEdge != value)
				{
					_coverEdge = value;
				}
			}
		}

		/// <summary>
		/// Starts as "User Defined". A write that differs from the current value is replaced by
		/// "User Defined" when CombinationSet is "User Defined Load" or "User Defined", and kept
		/// otherwise. With CombinationSet "User Defined", writing "2.5" leaves "User Defined"; with
		/// CombinationSet null or "User Defined Loads", writing "2.5" stores "2.5". The check reads
		/// CombinationSet at the moment of the write, so the order of the two writes matters.
		/// </summary>
		private string _cLOmega = "User Defined";
		public string CLOmega
		{
			get => _cLOmega;
			set
			{
				if (_cLOmega != value)
				{
					if (CombinationSet == "User Defined Load" || CombinationSet == "User Defined")
					{
						_cLOmega = "User Defined";
					}
					else
					{
						_cLOmega = value;
					}
				}
			}
		}

		/// <summary>
		/// CriticalLoading and CriticalAngle are stored results; nothing here computes them, and
		/// CriticalAngle is not wrapped into a range.
		/// </summary>
		private string _criticalLoading;
		public string CriticalLoading
		{
			get { return _criticalLoading; }
			set
			{
				if (_criticalLoading != value)
				{
					_criticalLoading = value;
				}
			}
		}

		private double _criticalAngle;
		public double CriticalAngle
		{
			get { return _criticalAngle; }
			set
			{
				if (_criticalAngle != value)
				{
					_criticalAngle = value;
				}
			}
		}

		/// <summary>
		/// SelectedHnom assigns without the inequality guard, with the same effect as the guarded
		/// setters.
		/// </summary>
		private HnomDTO _selectedHNOM;
		public HnomDTO SelectedHnom
		{
			get => _selectedHNOM;
			set
			{
				_selectedHNOM = value;
			}
		}

		public double Hef { get; set; }
		public double Hmin { get; set; }

		/// <summary>
		/// A_Cmin and A_Smin are nullable, so "not set" stays distinct from zero. The lifted !=
		/// treats null to null as no change and null to 0 as a change.
		/// </summary>
		private double? a_Cmin;
		public double? A_Cmin
		{
			get => a_Cmin;
			set
			{
				if (a_Cmin != value)
				{
					a_Cmin = value;
				}
			}
		}

		private double? a_Smin;
		public double? A_Smin
		{
			get => a_Smin;
			set
			{
				if (a_Smin != value)
				{
					a_Smin = value;
				}
			}
		}

		private double _initialEmbedment;
		public double InitialEmbedment
		{
			get { return _initialEmbedment; }
			set
			{
				if (_initialEmbedment != value)
				{
					_initialEmbedment = value;
				}
			}
		}

		/// <summary>
		/// SelectedDesignPreset is stored only. AdditionalComments tests
		/// Globals.Default.SelectedDesignPreset instead, so changing this property does not change
		/// that fallback.
		/// </summary>
		private DesignPresets _selectedDesignPreset;
		public DesignPresets SelectedDesignPreset
		{
			get { return _selectedDesignPreset; }
			set
			{
				if (_selectedDesignPreset != value)
				{
					_selectedDesignPreset = value;
				}
			}
		}

		/// <summary>
		/// The code-dependent report texts below read Globals.Default.SelectedDesignMethod, not
		/// this property. A report therefore reflects the global method even if this object stores
		/// a different one.
		/// </summary>
		private DesignMethodDTO _selectedDesignMethod;
		public DesignMethodDTO SelectedDesignMethod
		{
			get => _selectedDesignMethod;
			set
			{
				if (_selectedDesignMethod != value)
				{
					_selectedDesignMethod = value;
				}
			}
		}
		public string SpecText { get; set; }
		/// <summary>
		/// Recomputed from Globals.Default.ApplicationVersion on every read, and unaffected by the
		/// ApplicationVersion property of this class.
		/// </summary>
		public string ProductVersion
		{
			get
			{
				var versionNumber = "1.0.0.0";
				if (!string.IsNullOrWhiteSpace(Globals.Default.ApplicationVersion))
				{
					var strArr = Globals.Default.ApplicationVersion.Split('.');
					versionNumber = $"{strArr[0]}.{strArr[1]}.{strArr[2]}.{strArr[3]}";
				}
				return versionNumber;
			}
		}
		/// <summary>
		/// DesignName, DesignType and ApplicationVersion are plain stored text; nothing here
		/// validates or formats them.
		/// </summary>
		public string DesignName { get; set; }
		public string DesignType { get; set; }
		public string ApplicationVersion { get; set; }

		/// <summary>
		/// DesignDate holds text, not a DateTime. The value read back is the normalized short date,
		/// which can differ in form from the text written.
		/// </summary>
		private string _designDate;
		public string DesignDate
		{
			get { return _designDate; }
			set
			{
				// Tries the current culture, then every known culture until one parses the text,
				// and stores it as a short date in the current culture. Text that no culture can
				// parse leaves the old value in place.
				foreach (CultureInfo IndvCulture in
			CultureInfo.GetCultures(CultureTypes.AllCultures).Prepend(CultureInfo.CurrentCulture))
				{
					// TryParse never throws, so null or malformed text simply fails for each
					// culture, and the loop may walk the full culture list before giving up.
					if (DateTime.TryParse(value, IndvCulture, DateTimeStyles.None, out DateTime result))
					{
						_designDate = result.ToString("d", CultureInfo.CurrentCulture);
						// Stopping at the first success means the current culture's day and month
						// order wins whenever the text is ambiguous, because that culture is tried
						// before all others.
						break;
					}
				}
			}
		}
		public string ProjectName { get; set; }
		public string ProjectAddress { get; set; }
		public string DesignNotes { get; set; }

		/// <summary>
		/// CanCalculate and IsDataPopulationComplete are plain flags; no member of this class sets
		/// or reads them.
		/// </summary>
		public bool CanCalculate { get; set; }
		public bool IsDataPopulationComplete { get; set; }

		/// <summary>
		/// Company, ProjectEngineer, Address, Phone and Email use guarded plain setters with no
		/// format checks; null and empty text are stored as given.
		/// </summary>
		private string _company;
		public string Company
		{
			get => _company;
			set
			{
				if (_company != value)
				{
					_company = value;
				}
			}

		}


		private string _projectEngineer;
		public string ProjectEngineer
		{
			get => _projectEngineer;
			set
			{
				if (_projectEngineer != value)
				{
					_projectEngineer = value;
				}
			}
		}

		private string _address;
		public string Address
		{
			get => _address;
			set
			{
				if (_address != value)
				{
					_address = value;
				}
			}
		}

		private string _phone;
		public string Phone
		{
			get => _phone;
			set
			{
				if (_phone != value)
				{
					_phone = value;
				}
			}
		}

		private string _email;
		public string Email
		{
			get => _email;
			set
			{
				if (_email != value)
				{
					_email = value;
				}
			}
		}

		/// <summary>
		/// Returns the stored comments unless they are null, empty or whitespace. In that case, and
		/// only while Globals.Default.SelectedDesignPreset is BaseMounted, it falls back to design
		/// notes; under any other preset the blank stored value is returned as is.
		/// </summary>
		private string _additionalComments;
		public string AdditionalComments
		{
			get
			{
				if (string.IsNullOrWhiteSpace(_additionalComments))
				{
					if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMounted)
					{
						// The fallback reads DesignNotes from the object reached through
						// BaseMounted.Instance, not this instance's DesignNotes. It reflects
						// whatever object that static member holds at the time of the read.
						return BaseMounted.Instance._baseMountedBusinessObject.DesignNotes;
					}

				}
				return _additionalComments;
			}
			set
			{
				if (_additionalComments != value)
				{
					_additionalComments = value;
				}
			}
		}

		private string _approval;
		public string Approval
		{
			get
			{
				// Computed on every read from SelectedAnchor. Tabs are removed from
				// OrganizationAbbreviation and the report number follows after one space, so
				// "AB\tC" with number 123 gives "ABC 123". Without an anchor the text is empty.
				if (SelectedAnchor != null)
				{
					return $"{SelectedAnchor.OrganizationAbbreviation.Replace("\t", string.Empty)} {SelectedAnchor.ApprovalReportNumber}";
				}
				return string.Empty;
			}
			set
			{
				if (_approval != value)
				{
					_approval = value;
				}
			}
		}

		private DateTime _validFromDate;
		public DateTime ValidFromDate
		{
			// Read from SelectedAnchor.ApprovalStartDate each time. DateTime.MinValue is returned
			// when no anchor is selected, and ValidFromDateString tests for exactly that value.
			get
			{
				if (SelectedAnchor != null)
				{
					return SelectedAnchor.ApprovalStartDate;
				}
				return DateTime.MinValue;
			}
			set
			{
				if (_validFromDate != value)
				{
					_validFromDate = value;
				}
			}
		}

		private string _validFromDateString;
		public string ValidFromDateString
		{
			get
			{
				// "-" is printed for DateTime.MinValue, which covers both no anchor and an anchor
				// whose start date is itself DateTime.MinValue. Otherwise "MMM,yyyy" with the
				// current culture gives the abbreviated month name, a comma with no space, and the
				// four-digit year.
				if (ValidFromDate == DateTime.MinValue)
				{
					return "-";
				}
				else
				{
					return ValidFromDate.ToString("MMM,yyyy"); ;
				}
			}
			set
			{
				if (_validFromDateString != value)
				{
					_validFromDateString = value;
				}
			}
		}

		private DateTime _validToDate;
		public DateTime ValidToDate
		{
			get
			{
				// Same pattern as ValidFromDate, using SelectedAnchor.ApprovalEndDate.
				if (SelectedAnchor != null)
				{
					return SelectedAnchor.ApprovalEndDate;
				}
				return DateTime.MinValue;
			}
			set
			{
				if (_validToDate != value)
				{
					_validToDate = value;
				}
			}
		}

		private string _validToDateString;
		public string ValidToDateString
		{
			get
			{
				// Prints "-" for DateTime.MinValue, and otherwise the same month-comma-year form
				// as ValidFromDateString.
				if (ValidToDate == DateTime.MinValue)
				{
					return "-";
				}
				else
				{
					return ValidToDate.ToString("MMM,yyyy"); ;
				}
			}
			set
			{
				if (_validFromDateString != value)
				{
					_validFromDateString = value;
				}
			}
		}

		private DateTime _validRevisionDate;
		public DateTime ValidRevisionDate
		{
			get
			{
				// Uses SelectedAnchor.ApprovalDateRevision, with DateTime.MinValue when no anchor
				// is selected; ValidRevisionDateString formats it like the other two dates.
				if (SelectedAnchor != null)
				{
					return SelectedAnchor.ApprovalDateRevision;
				}
				return DateTime.MinValue;
			}
			set
			{
				if (_validRevisionDate != value)
				{
					_validRevisionDate = value;
				}
			}
		}

		private string _validRevisionDateString;
		public string ValidRevisionDateString
		{
			get
			{
				if (ValidRevisionDate == DateTime.MinValue)
				{
					return "-";
				}
				else
				{
					return ValidRevisionDate.ToString("MMM,yyyy"); ;
				}
			}
			set
			{
				if (_validRevisionDateString != value)
				{
					_validRevisionDateString = value;
				}
			}
		}

		private string _baseMaterialType;
		public string BaseMaterialType
		{
			get
			{
				// The selection is read through BaseMounted.Instance, not this instance's
				// SelectedBaseMaterialType. Its Value is matched against the
				// EnumCollections.BaseMaterialType codes to pick a localized concrete name.
				if (BaseMounted.Instance._baseMountedBusinessObject.SelectedBaseMaterialType != null)
				{
					switch (BaseMounted.Instance._baseMountedBusinessObject.SelectedBaseMaterialType.Value)
					{
						case (int)EnumCollections.BaseMaterialType.NormalWeightConcrete:
							return LocalizedText.NormalWeightConcrete;
						case (int)EnumCollections.BaseMaterialType.SandLightWeightConcrete:
							return LocalizedText.SandLightWeightConcrete;
						case (int)EnumCollections.BaseMaterialType.AllLightWeightConcrete:
							return LocalizedText.AllLightWeightConcrete;
						// Any Value outside the three listed cases prints as normal-weight
						// concrete.
						default:
							return LocalizedText.NormalWeightConcrete;
					}
				}
				// The stored text comes back only while that selection is null, so an assigned
				// value is hidden as soon as a base material type is selected there.
				return _baseMaterialType;
			}
			set
			{
				if (_baseMaterialType != value)
				{
					_baseMaterialType = value;
				}
			}
		}

		private string _anchorMaterialforReport;
		public string AnchorMaterialforReport
		{

			// The getter writes its result into _anchorMaterialforReport before returning it, so
			// reading has a side effect. With no anchor, or when no branch below assigns, it
			// returns whatever text the last read or write left there.
			get
			{
				if (SelectedAnchor != null)
				{
					// Each form reads "size Ø rest". In the insert form, DisplayNominalDiameter
					// "M12", InsertFamilyName "Sleeve" and ProductMaterial "Zinc" give "M12 Ø
					// Sleeve Zinc". The rod form is AnchorDisplaySize followed by MaterialType,
					// MaterialGrade and MaterialClassName, e.g. "M16 Ø Steel 8.8 Zinc".
					if (SelectedAnchor.AnchorGroupId == (int)ProfileType.PolyvaleAdhesive)
					{
						if (SelectedAnchorSize != null && SelectedAnchorMaterial != null)
						{
							// With rod and all insert selections present, the insert form wins
							// when DisplayNominalDiameter is set; otherwise the rod form is used
							// when AnchorDisplaySize is set. If both are null, nothing is assigned
							// and the previous text is returned.
							if (SelectedInsertSize != null && SelectedInsertFamilyType != null && SelectedInsertMaterialType != null)
							{
								var insSelectedInsertMaterialType = SelectedInsertMaterialType.ProductMaterial;
								if (SelectedInsertSize.DisplayNominalDiameter != null)
								{
									_anchorMaterialforReport = $"{SelectedInsertSize.DisplayNominalDiameter} Ø {SelectedInsertFamilyType.InsertFamilyName} {insSelectedInsertMaterialType}";
								}
								else if (SelectedAnchorSize.AnchorDisplaySize != null)
								{
									_anchorMaterialforReport = $"{SelectedAnchorSize.AnchorDisplaySize} Ø {SelectedAnchorMaterial.MaterialType} {SelectedAnchorMaterial.MaterialGrade} {SelectedAnchorMaterial.MaterialClassName}";
								}
							}
							else
							{
								// When insert selections are incomplete but rod selections are
								// present, the rod form is used even if AnchorDisplaySize is null;
								// a null size interpolates as empty text before the Ø.
								_anchorMaterialforReport = $"{SelectedAnchorSize.AnchorDisplaySize} Ø {SelectedAnchorMaterial.MaterialType} {SelectedAnchorMaterial.MaterialGrade} {SelectedAnchorMaterial.MaterialClassName}";
							}
						}
						else if (SelectedInsertSize != null && SelectedInsertFamilyType != null && SelectedInsertMaterialType != null)
						{
							// With no rod selections, the insert form is used when all three
							// insert selections exist. DisplayNominalDiameter is not tested on
							// this path, so a null diameter gives text starting " Ø".
							var insSelectedInsertMaterialType = SelectedInsertMaterialType.ProductMaterial;
							_anchorMaterialforReport = $"{SelectedInsertSize.DisplayNominalDiameter} Ø {SelectedInsertFamilyType.InsertFamilyName} {insSelectedInsertMaterialType}";
						}
						else
						{
							// When neither group is complete the result is empty text, not null.
							_anchorMaterialforReport = string.Empty;
						}
					}
					else if (SelectedAnchor.AnchorGroupId == (int)ProfileType.WoodConnectors)
					{
						// Wood connectors only ever show the insert form. Rod size and material
						// are ignored, and incomplete insert selections give empty text.
						if (SelectedInsertSize != null && SelectedInsertFamilyType != null && SelectedInsertMaterialType != null)
						{
							var insSelectedInsertMaterialType = SelectedInsertMaterialType.ProductMaterial;
							_anchorMaterialforReport = $"{SelectedInsertSize.DisplayNominalDiameter} Ø {SelectedInsertFamilyType.InsertFamilyName} {insSelectedInsertMaterialType}";
						}
						else
						{
							_anchorMaterialforReport = string.Empty;
						}
					}
					else
					{
						// Other anchor groups try a mixed form first: the rod's AnchorDisplaySize
						// with the insert family and material. It needs SelectedAnchorSize but
						// neither SelectedInsertSize nor SelectedAnchorMaterial.
						if (SelectedAnchorSize != null && SelectedInsertFamilyType != null && SelectedInsertMaterialType != null)
						{
							var insSelectedInsertMaterialType = SelectedInsertMaterialType.ProductMaterial;
							_anchorMaterialforReport = $"{SelectedAnchorSize.AnchorDisplaySize} Ø {SelectedInsertFamilyType.InsertFamilyName} {insSelectedInsertMaterialType}";
						}
						else if (SelectedInsertSize != null && SelectedInsertFamilyType != null && SelectedInsertMaterialType != null)
						{
							// Next come the pure insert form, then the rod form, then empty text.
							// This order decides which text shows when several selections are set
							// at once.
							var insSelectedInsertMaterialType = SelectedInsertMaterialType.ProductMaterial;
							_anchorMaterialforReport = $"{SelectedInsertSize.DisplayNominalDiameter} Ø {SelectedInsertFamilyType.InsertFamilyName} {insSelectedInsertMaterialType}";
						}
						else if (SelectedAnchorSize != null && SelectedAnchorMaterial != null)
						{
							_anchorMaterialforReport = $"{SelectedAnchorSize.AnchorDisplaySize} Ø {SelectedAnchorMaterial.MaterialType} {SelectedAnchorMaterial.MaterialGrade} {SelectedAnchorMaterial.MaterialClassName}";
						}
						else
						{
							_anchorMaterialforReport = string.Empty;
						}
					}
					return _anchorMaterialforReport;
				}
				return _anchorMaterialforReport;
			}
			set
			{
				if (_anchorMaterialforReport != value)
				{
					_anchorMaterialforReport = value;
				}
			}
		}

		/// <summary>
		/// Plain stored text; the AnchorMaterialforReport getter neither reads nor writes it.
		/// </summary>
		private string _anchorMaterialforReport1;
		public string AnchorMaterialforReport1
		{
			get
			{
				return _anchorMaterialforReport1;
			}
			set
			{
				if (_anchorMaterialforReport1 != value)
				{
					_anchorMaterialforReport1 = value;
				}
			}
		}


		/// <summary>
		/// Raw image bytes, null until assigned; this class never inspects their content.
		/// </summary>
		public byte[] VisualImage { get; set; }
		public byte[] SelectedAnchorImage { get; set; }

		public string DesignLanguage { get; set; }

		/// <summary>
		/// Separate from SelectedType despite sharing its type; setting one leaves the other
		/// unchanged.
		/// </summary>
		private BaseMaterialFormDTO _selectedBaseMaterialFormType;
		public BaseMaterialFormDTO SelectedBaseMaterialFormType
		{
			get { return _selectedBaseMaterialFormType; }
			set
			{
				if (_selectedBaseMaterialFormType != value)
				{
					_selectedBaseMaterialFormType = value;
				}
			}
		}

		/// <summary>
		/// Only BMELoadWizard is created here; PlateAndAnchorData and WarningsandRemarksforReport
		/// stay null until assigned.
		/// </summary>
		public BaseMountedBusinessObjectDTO()
		{
			BMELoadWizard = new BMELoadWizardDTO();
		}

		/// <summary>
		/// A public field rather than a property, starting null; nothing in this class creates or
		/// reads it.
		/// </summary>
		public _2DLayoutDataDTO PlateAndAnchorData;


		public System.Collections.Generic.List<WarningsforReportDTO> WarningsandRemarksforReport { get; set; }

		#region Reports Result Values

		/// <summary>
		/// Returns "psi" when Globals.Default.ToCurrentDesignUnit equals USCustomaryToSI and "Mpa"
		/// for any other value. It reads the global setting on each call, not SavedDesignUnitValue.
		/// </summary>
		public string LabelPSI
		{
			get
			{
				if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnitChange.USCustomaryToSI)
				{
					return "psi";
				}
				else
				{
					return "Mpa";
				}
			}
		}

		/// <summary>
		/// Uses the same test: "psf" for USCustomaryToSI, "lb" for any other value.
		/// </summary>
		public string LabelPSF
		{
			get
			{
				if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnitChange.USCustomaryToSI)
				{
					return "psf";
				}
				else
				{
					return "lb";
				}
			}
		}



		private string _labelInch;
		public string LabelInch
		{
			// The getter depends only on the global unit setting, giving "inches" for
			// USCustomaryToSI and "mm" otherwise.
			get
			{
				if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnitChange.USCustomaryToSI)
				{
					return "inches";
				}
				return "mm";
			}
			set
			{
				if (value != _labelInch)
				{
					_labelInch = value;
				}
			}
		}

		private string _shortInch;
		public string ShortInch
		{
			// Short unit form, "in" or "mm", chosen by the same test. EquipmentDimentionsforReport
			// and EquipmentCenterofGravityforReport append it after every number.
			get
			{
				if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnitChange.USCustomaryToSI)
				{
					return "in";
				}
				return "mm";
			}
			set
			{
				if (value != _shortInch)
				{
					_shortInch = value;
				}
			}
		}

		/// <summary>
		/// Defaults to true, unlike every other flag in this class, which defaults to false.
		/// </summary>
		private bool _isTrilinearInteraction = true;
		public bool IsTrilinearInteraction
		{
			get => _isTrilinearInteraction;
			set
			{
				if (value != _isTrilinearInteraction)
				{
					_isTrilinearInteraction = value;
				}
			}
		}

		public string EquipmentDimentionsforReport
		{
			// SelectedEquipmentShape must be set before this is read. Labels and numbers run
			// together, with five spaces before each unit. With localized labels "L=", "W=", "H=",
			// values 48, 36, 60 and unit "in", shape 1 gives "L=48     inW=36     inH=60     in".
			// Any Value other than 1 or 2 gives empty text.
			get
			{
				var report = string.Empty;
				if (SelectedEquipmentShape.Value == 1) //rectangular: length,width,height
				{
					report = $"{LocalizedText.Length}{EquipmentLength}     {ShortInch}{LocalizedText.Width}{EquipmentWidth}     {ShortInch}{LocalizedText.Height}{EquipmentHeight}     {ShortInch}";
				}
				else if (SelectedEquipmentShape.Value == 2)
				{
					report = $"{LocalizedText.Diameter}{EquipmentDiameter}     {ShortInch}{LocalizedText.Height}{EquipmentHeight}     {ShortInch}";
				}
				return report;
			}
		}

		public string EquipmentCenterofGravityforReport
		{
			get
			{
				// Numbers print with the current culture's default double formatting. CGx 12.5
				// with "in" gives "CGx     12.5     in     CGy ..." in a culture that uses a dot.
				return $"CGx     {CGx}     {ShortInch}     CGy     {CGy}     {ShortInch}     CGz     {CGz}     {ShortInch}";
			}
		}

		public string EdgeCxminusReportLabel
		{
			// The four edge label getters return localized edge names only; they do not depend on
			// any stored edge value or flag.
			get
			{
				return LocalizedText.EdgeCxMinus;
			}
		}

		public string EdgeCyminusReportLabel
		{
			get
			{
				return LocalizedText.EdgeCyMinus;
			}
		}

		public string EdgeCxplusReportLabel
		{
			get
			{
				return LocalizedText.EdgeCxPlus;
			}
		}

		public string EdgeCyplusReportLabel
		{
			get
			{
				return LocalizedText.EdgeCyPlus;
			}
		}

		public string EquipmentNormalizedComponentHeight
		{
			get
			{
				// Prints elevation over mean roof height without dividing, e.g. 20 and 40 give
				// "20/40". This is the z/h that appears in the first seismic equation text.
				return $"{EquipmentElevation}/{MeanRoofHeight}";
			}
		}

		public string Report_Seismic_EquationText1
		{
			get
			{
				// Equation texts use a small markup: ~{...} holds a subscript and ^{...} an
				// exponent, as in "h~{ef}^{1.5}". They are fixed strings; no number is computed or
				// inserted.
				var s1 = @"F~{p} = (0.4a~{p}S~{DS}W~{p}) / (R~{p} ⁄ I~{p}) · (1 + 2 (z / h)) · Ω~{0}";
				return s1;
			}
		}

		public string Report_Seismic_EquationText2
		{
			get
			{
				var s2 = @"F~{p,min} = 0.3S~{DS}I~{p}W~{p}";
				return s2;
			}
		}
		public string Report_hpadLabel
		{
			get
			{
				var s2 = @"h~{pad}";
				return s2;
			}
		}

		public string Report_hslabLabel
		{
			get
			{
				var s2 = @"h~{slab}";
				return s2;
			}
		}

		public string Report_Seismic_EquationText3
		{
			get
			{
				var s3 = @"F~{p,max} = 1.6S~{DS}I~{p}W~{p}";
				return s3;
			}
		}

		public string Report_Seismic_EquationText4
		{
			get
			{
				// Needs Globals.Default.SelectedDesignMethod to be non-null. Only ASCE16 gets the
				// 0.2 S_DS form; every other method value gets the form that subtracts from 0.9
				// W_p.
				if (Globals.Default.SelectedDesignMethod.Value == (int)SApplicableCode.ASCE16)
				{
					var s4 = @"F~{v} = (0.2S~{DS}W~{p})";
					return s4;
				}
				var s5 = @"F~{v} = 0.9W~{p} - (0.2S~{DS}W~{p})";
				return s5;
			}
		}

		public string Report_Calculations_EquationText1
		{
			get
			{
				var s5 = @"q~{z} = 0.00256 ∙ K~{z} ∙ K~{zt} ∙ K~{d} ∙ K~{e} ∙ V^{2}";
				return s5;
			}
		}

		public string Report_Calculations_EquationText2
		{
			get
			{
				// Text2 and Text3 differ only in the height term: z in the first, a fixed 15 in
				// the second.
				var s6 = @"K~{z} = 2.01 ∙ (z/z~{g})^{2/α}";
				return s6;
			}
		}

		public string Report_Calculations_EquationText3
		{
			get
			{
				var s7 = @"K~{z} = 2.01 ∙ (15/z~{g})^{2/α}";
				return s7;
			}
		}

		public string Report_Calculations_EquationText4
		{
			get
			{
				var s8 = @"K~{zt} = (1 + K~{1}K~{2}K~{3})^{2}";
				return s8;
			}
		}
		/// <summary>
		/// K~{1}, K~{2} and K~{3} are single symbols shown beside their values. EquationText5 and
		/// EquationText6 return K~{2} and K~{3} despite their names.
		/// </summary>
		public string Report_Calculations_EquationTextK1
		{
			get
			{
				var s8 = @"K~{1}";
				return s8;
			}
		}


		public string Report_Calculations_EquationText5
		{
			get
			{
				var s9 = @"K~{2}";
				return s9;
			}
		}

		public string Report_Calculations_EquationText6
		{
			get
			{
				var s10 = @"K~{3}";
				return s10;
			}
		}

		public string Report_Calculations_EquationText7
		{
			get
			{
				var s11 = @"F~{h} = q~{z} ∙ GC~{rH} ∙ A~{f}";
				return s11;
			}
		}

		public string Report_Calculations_EquationText8
		{
			get
			{
				var s12 = @"F~{v} = q~{z} ∙ GC~{rV} ∙ A~{r}";
				return s12;
			}
		}

		public string Report_AnchorDuctility_EquationText1
		{
			get
			{
				// The class offers both ductility texts and does not decide which condition holds.
				var s = @"N~{n} > 1.2 · N~{sa}";
				return s;
			}
		}

		public string Report_AnchorDuctility_EquationText2
		{
			get
			{
				var s = @"(N~{ua} / (1.2 · N~{sa}) ≥ (N~{ua} / N~{n})";
				return s;
			}
		}

		public string Report_Tension_ConcreteBreakout_EquationText1
		{
			get
			{
				// Text1 is the single-anchor form, and Text2 adds ψ~{ec,N} for a group; nothing
				// here picks between them.
				var s = @"N~{cb} = (A~{Nc} / A~{Nc0}) ∙ ψ~{ed,N} ∙ ψ~{c,N} ∙ ψ~{cp,N} ∙ N~{b}";
				return s;
			}
		}

		public string Report_Tension_ConcreteBreakout_EquationText2
		{
			get
			{
				var s = @"N~{cbg} = (A~{Nc} / A~{Nc0}) ∙ ψ~{ec,N} ∙ ψ~{ed,N} ∙ ψ~{c,N} ∙ ψ~{cp,N} ∙ N~{b}";
				return s;
			}
		}

		public string Report_Tension_ConcreteBreakout_EquationText3
		{
			get
			{
				var s = @"N~{b} = kc · λ~{a} · (f'~{c})^{0.5} · h~{ef}^{1.5}";
				return s;
			}
		}

		public string Report_Tension_PulloutStrength_EquationText1
		{
			get
			{
				// Text1 carries the (f'~{c}/2,500)^{n} factor and Text2 omits it; both are always
				// available.
				var s = @"N~{pn} = ψ~{c,P} ∙ N~{p} ∙ (f'~{c} / 2,500)^{n}";
				return s;
			}
		}

		public string Report_Tension_PulloutStrength_EquationText2
		{
			get
			{
				var s = @"N~{pn} = ψ~{c,P} ∙ N~{p}";
				return s;
			}
		}

		public string Report_Tension_PulloutStrength_EquationText3
		{
			get
			{
				var s = @"N~{p} = 8 ∙ A~{brg} ∙ f'~{c}";
				return s;
			}
		}

		public string Report_Tension_PulloutStrength_EquationText4
		{
			get
			{
				var s = @"N~{p} = 0.9 ∙ f'~{c} ∙ e~{h} ∙ d~{a}";
				return s;
			}
		}

		public string Report_Tension_BondStrength_EquationText1
		{
			get
			{
				var s = @"N~{a} = (A~{Na} / A~{Na0}) ∙ ψ~{ed,Na} ∙ ψ~{cp,Na} ∙ N~{ba}";
				return s;
			}
		}

		public string Report_Tension_BondStrength_EquationText2
		{
			get
			{
				var s = @"N~{ag} = (A~{Na} / A~{Na0}) ∙ ψ~{ec,Na} ∙ ψ~{ed,Na} ∙ ψ~{cp,Na} ∙ ψ~{ba}";
				return s;
			}
		}

		public string Report_Tension_BondStrength_EquationText3
		{
			get
			{
				// Text3 and Text4 differ only in τ~{k,cr} versus τ~{k,uncr}; no member here
				// selects one by crack state.
				var s = @"N~{ba} = λ~{a} ∙ τ~{k,cr} ∙ π ∙ d~{a} ∙ h~{ef}";
				return s;
			}
		}

		public string Report_Tension_BondStrength_EquationText4
		{
			get
			{
				var s = @"N~{ba} = λ~{a} ∙ τ~{k,uncr} ∙ π ∙ d~{a} ∙ h~{ef}";
				return s;
			}
		}

		public string Report_Tension_SustainedTensionLoad_EquationText1
		{
			get
			{
				// In these sustained-load texts, %~{sust} is a printed symbol, not a computed
				// percentage.
				var s = @"0.55 · φ · N~{ba} ≥ N~{ua,s}";
				return s;
			}
		}

		public string Report_Tension_SustainedTensionLoad_EquationText2
		{
			get
			{
				var s = @"N~{ua,s} = N~{ua} ∙ %~{sust}";
				return s;
			}
		}

		public string Report_Tension_SideFaceBlowing_EquationText1
		{
			get
			{
				// In the side-face blowout texts, Text2 adds the (1 + c~{a2}/c~{a1})/4 factor, and
				// Text3 scales N~{sb} for a group by spacing s.
				var s = @"N~{sb} = (160 ∙ c~{a1} ∙ A~{brg}^{0.5} ∙ λ~{a} ∙ f'~{c}^{0.5}";
				return s;
			}
		}

		public string Report_Tension_SideFaceBlowing_EquationText2
		{
			get
			{
				var s = @"N~{sb} = (160 ∙ c~{a1} ∙ A~{brg}^{0.5} ∙ λ~{a  ∙ f'~{c}^{0.5} ∙ (1 + (c~{a2} / c~{a1})) / 4";
				return s;
			}
		}

		public string Report_Tension_SideFaceBlowing_EquationText3
		{
			get
			{
				var s = @"N~{sbg} = (1 + s / (6 ∙ c~{a1})) ∙ N~{sb}";
				return s;
			}
		}

		public string Report_SteelStrengthLeverArm_EquationText1
		{
			get
			{
				// The lever-arm texts chain from V~{sa} through M~{s} and W~{el} down to l; each
				// step is a separate property.
				var s = @"V~{sa} = (α~{m} ∙ M~{s}) / l";
				return s;
			}
		}

		public string Report_SteelStrengthLeverArm_EquationText2
		{
			get
			{
				var s = @"M~{s} = M~{s}^0 ∙ (1 - (N~{ua} / ϕN~{sa}))";
				return s;
			}
		}

		public string Report_SteelStrengthLeverArm_EquationText3
		{
			get
			{
				var s = @"M~{s}^0 = 1.2 ∙ W~{el} ∙ f~{u,min}";
				return s;
			}
		}

		public string Report_SteelStrengthLeverArm_EquationText4
		{
			get
			{
				var s = @"W~{el} = ((π ∙ d^3) / 32)";
				return s;
			}
		}

		public string Report_SteelStrengthLeverArm_EquationText5
		{
			get
			{
				var s = @"l = a~{3} + e~{1}";
				return s;
			}
		}

		public string Report_Shear_ConcreteBreakout_EquationText1
		{
			get
			{
				// Shear breakout: Text1 is the single-anchor form and Text2 the group form with
				// ψ~{ec,V}. Text3, Text4 and Text5 are three separate V~{b} forms, with leading
				// factors 7, 9 and 8.
				var s = @"V~{cb} = (A~{Vc} / A~{Vc0}) ∙ ψ~{ed,V} ∙ ψ~{c,V} ∙ ψ~{h,V} ∙ V~{b}";
				return s;
			}
		}

		public string Report_Shear_ConcreteBreakout_EquationText2
		{
			get
			{
				var s = @"V~{cbg} = (A~{Vc} / A~{Vc0}) ∙ ψ~{ec,V} ∙ ψ~{ed,V} ∙ ψ~{c,V} ∙ ψ~{h,v} ∙ V~{b}";
				return s;
			}
		}

		public string Report_Shear_ConcreteBreakout_EquationText3
		{
			get
			{
				var s = @"V~{b} = (7 ∙ (l~{e} / d~{a})^{0.2} ∙ d~{a}^{0.5} ∙ λ~{a} ∙ (f'~{c})^{0.5} ∙ (c~{a1})^{1.5}";
				return s;
			}
		}

		public string Report_Shear_ConcreteBreakout_EquationText4
		{
			get
			{
				var s = @"V~{b} = 9 ∙ λ~{a} ∙ (f'~{c})^{0.5} ∙ (c~{a1})^{1.5}";
				return s;
			}
		}

		public string Report_Shear_ConcreteBreakout_EquationText5
		{
			get
			{
				var s = @"V~{b} = (8 ∙ (l~{e} / d~{a})^0.2 ∙ d~{a}^{0.5}) ∙ λ~{a} ∙ (f'~{c})^{0.5} ∙ (c~{a1})^{1.5}";
				return s;
			}
		}

		public string Report_Shear_PryoutStrength_EquationText1
		{
			get
			{
				// Among the pryout texts, Text1 and Text7 return identical text, as do Text3 and
				// Text9; each is still a separate property.
				var s = @"V~{cp} = k~{cp} ∙ N~{cp}";
				return s;
			}
		}

		public string Report_Shear_PryoutStrength_EquationText2
		{
			get
			{
				var s = @"N~{cb} = (A~{Nc} / A~{Nco0}) ∙ ψ~{ed,N} ∙ ψ~{c,N} ∙ ψ~{cp,N} ∙ N~{b}";
				return s;
			}
		}

		public string Report_Shear_PryoutStrength_EquationText3
		{
			get
			{
				var s = @"V~{cpg} = k~{cp} ∙ N~{cpg}";
				return s;
			}
		}

		public string Report_Shear_PryoutStrength_EquationText4
		{
			get
			{
				var s = @"N~{cbg} = (A~{Nc} / A~{Nc0}) ∙ ψ~{ec,N} ∙ ψ~{ed,N} ∙ ψ~{c,N} ∙ ψ~{cp,N} ∙ N~{b}";
				return s;
			}
		}

		public string Report_Shear_PryoutStrength_EquationText5
		{
			get
			{
				var s = @"N~{b} = kc · λ~{a} · (f'~{c})^{0.5} · h~{ef}^{1.5}";
				return s;
			}
		}

		public string Report_Shear_PryoutStrength_EquationText6
		{
			get
			{
				var s = @"N~{b} = 16 · λ~{a} · (f'~{c})^{0.5} · h~{ef}^{5/3}";
				return s;
			}
		}

		public string Report_Shear_PryoutStrength_EquationText7
		{
			get
			{
				var s = @"V~{cp} = k~{cp} ∙ N~{cp}";
				return s;
			}
		}

		public string Report_Shear_PryoutStrength_EquationText8
		{
			get
			{
				var s = @"N~{a} = (A~{Na} / A~{Na0} ∙ ψ~{ed,Na} ∙ ψ~{cp,Na} ∙ N~{ba}";
				return s;
			}
		}

		public string Report_Shear_PryoutStrength_EquationText9
		{
			get
			{
				var s = @"V~{cpg} = k~{cp} ∙ N~{cpg}";
				return s;
			}
		}

		public string Report_Shear_PryoutStrength_EquationText10
		{
			get
			{
				var s = @"N~{ag} = (A~{Na} / A~{Na0}) ∙ ψ~{ec,Na} ∙ ψ~{ed,Na} ∙ ψ~{cp,Na} ∙ N~{ba}";
				return s;
			}
		}

		public string Report_Shear_PryoutStrength_EquationText11
		{
			get
			{
				var s = @"N~{ba} = λ~{a} ∙ τ~{k,uncr} ∙ π ∙ d~{a} ∙ h~{ef}";
				return s;
			}
		}

		public string Report_Shear_PryoutStrength_EquationText12
		{
			get
			{
				var s = @"N~{ba} = λ~{a} ∙ τ~{k,cr} ∙ π ∙ d~{a} ∙ h~{ef}";
				return s;
			}
		}

		public string D17_Report_Shear_PryoutStrength_RefEq
        {
            get
            {
				var s11 = "Eqn. D-40";
				// Makes a three-way choice on Globals.Default.SelectedDesignMethod.Value. ACI11
				// gets the D- equation number and ACI14 the 17.5 clause; every other value, CSA
				// and ASCE codes included, falls through to the 17.7 clause.
				if(Globals.Default.SelectedDesignMethod.Value == (int)SApplicableCode.ACI11)
                {
					return s11;
                }

				var s14 = "Eqn. 17.5.3.1a";
				if (Globals.Default.SelectedDesignMethod.Value == (int)SApplicableCode.ACI14)
				{
					return s14;
				}

				var s19 = "Eqn. 17.7.3.1a";
				return s19;
			}
        }


		public string D28_Report_Shear_PryoutStrength_RefEq
		{
			get
			{
				var s11 = "Eqn. D-18";
				// Same three-way pattern as D17_Report_Shear_PryoutStrength_RefEq, with different
				// equation numbers.
				if (Globals.Default.SelectedDesignMethod.Value == (int)SApplicableCode.ACI11)
				{
					return s11;
				}

				var s14 = "Eqn. 17.4.5.1a";
				if (Globals.Default.SelectedDesignMethod.Value == (int)SApplicableCode.ACI14)
				{
					return s14;
				}

				var s19 = "Eqn. 17.7.3.1b";
				return s19;
			}
		}

		public string D39_Report_Shear_PryoutStrength_RefEq
		{
			get
			{
				var s11 = "Eqn. D-41";
				// Unlike the three-way members above, this one and the three below have only two
				// outcomes: ACI11, and every other method value.
				if (Globals.Default.SelectedDesignMethod.Value == (int)SApplicableCode.ACI11)
				{
					return s11;
				}

				var s14 = "Eqn. 17.5.3.1b";
				return s14;
			}
		}

		public string D410_Report_Shear_PryoutStrength_RefEq
		{
			get
			{
				var s11 = "Eqn. D-19";
				if (Globals.Default.SelectedDesignMethod.Value == (int)SApplicableCode.ACI11)
				{
					return s11;
				}

				var s14 = "Eqn. 17.4.5.1b";
				return s14;
			}
		}

		public string D511_Report_Shear_PryoutStrength_RefEq
		{
			get
			{
				var s11 = "Eqn. D-22";
				if (Globals.Default.SelectedDesignMethod.Value == (int)SApplicableCode.ACI11)
				{
					return s11;
				}

				var s14 = "Eqn. 17.4.5.2";
				return s14;
			}
		}

		public string D612_Report_Shear_PryoutStrength_RefEq
		{
			get
			{
				var s11 = "Eqn. D-22";
				// Returns the same two texts as D511_Report_Shear_PryoutStrength_RefEq.
				if (Globals.Default.SelectedDesignMethod.Value == (int)SApplicableCode.ACI11)
				{
					return s11;
				}

				var s14 = "Eqn. 17.4.5.2";
				return s14;
			}
		}

		public string D613_Report_Shear_PryoutStrength_RefEq
		{
			get
			{
				// Three-way again, giving the 17.6 clause for any method that is neither ACI11 nor
				// ACI14.
				var s11 = "Eqn. D-6";
				if (Globals.Default.SelectedDesignMethod.Value == (int)SApplicableCode.ACI11)
				{
					return s11;
				}

				var s14 = "Eqn. 17.4.2.2a";
				if (Globals.Default.SelectedDesignMethod.Value == (int)SApplicableCode.ACI14)
				{
					return s14;
				}

				var s19 = "Eqn. 17.6.2.2.1";
				return s19;
			}
		}

		public string DesignMethod_Report_Shear_PryoutStrength_Label
		{
			get
			{
				// The pryout section label follows the same three-way choice as the pryout
				// equation numbers, so label and numbers change together for ACI11 and ACI14.
				var s11 = "ACI 318-11 D.6.3";
				if (Globals.Default.SelectedDesignMethod.Value == (int)SApplicableCode.ACI11)
				{
					return s11;
				}

				var s14 = "ACI 318-14 17.5.3";
				if (Globals.Default.SelectedDesignMethod.Value == (int)SApplicableCode.ACI14)
				{
					return s14;
				}

				var s19 = "ACI 318-19 17.7.3";
				return s19;
			}
		}

		public string Report_Interaction_ACI_CSA_EquationText1
		{
			get
			{
				// CSA switches to the N~{f}/N~{r} notation, and every other method value prints
				// the φ-based form. Both use the 5/3 exponent.
				if (Globals.Default.SelectedDesignMethod.Value == (int)SApplicableCode.CSA)
				{
					var s = @"( N~{f} / N~{r} )^{5/3} + ( V~{f} / V~{r} )^{5/3} <= 1.0";
					return s;
				}
				else
				{
					var s1 = @"( N~{ua} / φ ∙ N~{n} )^{5/3} + ( V~{ua} / φ ∙ V~{n} )^{5/3} <= 1.0";
					return s1;
				}
			}
		}

		public string Report_Interaction_EquationText1
		{
			get
			{
				// This linear form is divided by 1.2, with the same CSA split as the 5/3
				// interaction text.
				if (Globals.Default.SelectedDesignMethod.Value == (int)SApplicableCode.CSA)
				{
					var s = @"( ( N~{f} / N~{r} ) + ( V~{f} / V~{r} ) ) / 1.2 <= 1.0";
					return s;
				}
				else
				{
					var s1 = @"( ( ( N~{ua} / φ . N~{n} ) + ( V~{ua} / φ . V~{n} ) ) / 1.2 ) <= 1.0";
					return s1;
				}
			}
		}


		public string Report_Seismic_Design
		{
			get
			{
				// Only ASCE16 prints "ASCE 7-16"; every other method value prints "ASCE 7-10",
				// including ACI and CSA codes.
				if (Globals.Default.SelectedDesignMethod.Value == (int)SApplicableCode.ASCE16)
				{
					return "ASCE 7-16";
				}
				else
				{
					return "ASCE 7-10";
				}
			}
		}

		public string ReportGustEffective_Table1
		{
			get
			{
				// The table number and the exposure letter below follow the same ASCE16-or-not
				// test, so all three texts switch together.
				if (Globals.Default.SelectedDesignMethod.Value == (int)SApplicableCode.ASCE16)
				{
					return "26.11 - 1";
				}
				else
				{
					return "26.9 - 1";
				}
			}
		}

		public string ReportBMELoadWizardExpose
		{
			get
			{
				if (Globals.Default.SelectedDesignMethod.Value == (int)SApplicableCode.ASCE16)
				{
					return "C";
				}
				else
				{
					return "B";
				}
			}
		}

		public string Report_CalcualtionVaraible
		{
			get
			{
				// These four forward localized texts unchanged.
				return LocalizedText.Report_CalcualtionVaraible;
			}
		}

		public string Report_VelocityVaraible
		{
			get
			{
				return LocalizedText.Report_VelocityVaraible;
			}
		}

		public string Report_BMEGustFactor
		{
			get
			{
				return LocalizedText.Report_BMEGustFactor;
			}
		}

		public string Report_Force_EquationText
		{
			get
			{
				return LocalizedText.Report_Force_EquationText;
			}
		}

		public string Report_PressureCoeefient_EquationText
		{
			get
			{
				return LocalizedText.Report_PressureCoeefient_EquationText;
			}
		}

		#endregion Reports Result Values

		#region Variable in String Format

		public string AncLabel
		{
			get
			{
				// Symbol labels for report tables, in the same subscript markup. Many identifiers
				// contain Greek letters (Ψ, φ, Φ, λ, τ, α, Ω) or ℓ, which C# allows, so search by
				// the exact character when looking for a member.
				return @"A~{Nc}";
			}
		}

		public string Anc0Label
		{
			get
			{
				return @"A~{Nc0}";
			}
		}

		public string AbrgLabel
		{
			get
			{
				return @"A~{brg}";
			}
		}

		public string ANaLabel
		{
			get
			{
				return @"A~{Na}";
			}
		}

		public string ANa0Label
		{
			get
			{
				return @"A~{Na0}";
			}
		}

		public string AVcLabel
		{
			get
			{
				return @"A~{Vc}";
			}
		}

		public string AVc0Label
		{
			get
			{
				return @"A~{Vc0}";
			}
		}

		public string A3Label
		{
			get
			{
				return @"a~{3}";
			}
		}

		public string CminLabel
		{
			get
			{
				return @"c~{min}";
			}
		}

		public string CaminLabel
		{
			get
			{
				return @"C~{amin}";
			}
		}

		public string CacLabel
		{
			get
			{
				return @"c~{ac}";
			}
		}

		public string cNaLabel
		{
			get
			{
				return @"φc~{Na}";
			}
		}

		public string caminLabel
		{
			get
			{
				return @"c~{a,min}";
			}
		}

		public string ca1Label
		{
			get
			{
				return @"c~{a1}";
			}
		}

		public string ca2Label
		{
			get
			{
				return @"c~{a2}";
			}
		}

		public string ca1NewLabel
		{
			get
			{
				return @"c'~{a1}";
			}
		}

		public string daLabel
		{
			get
			{
				return @"d~{a}";
			}
		}

		public string ehLabel
		{
			get
			{
				return @"e~{h}";
			}
		}

		public string e1Label
		{
			get
			{
				return @"e~{1}";
			}
		}

		public string fcLabel
		{
			get
			{
				return @"f'~{c}";
			}
		}

		public string fuminLabel
		{
			get
			{
				return @"f~{u,min}";
			}
		}

		public string hef2Label
		{
			get
			{
				return @"h’~{ef}";
			}
		}

		public string HefLabel
		{
			get
			{
				return @"h~{ef}";
			}
		}

		public string HnomLabel
		{
			get
			{
				return @"h~{nom}";
			}
		}

		public string HminLabel
		{
			get
			{
				return @"h~{min}";
			}
		}

		public string kcLabel
		{
			get
			{
				return @"k~{c}";
			}
		}

		public string kcpLabel
		{
			get
			{
				return @"k~{cp}";
			}
		}

		public string leLabel
		{
			get
			{
				return @"l~{e}";
			}
		}
		public string MsLabel
		{
			get
			{
				return @"M~{s}";
			}
		}

		public string NbLabel
		{
			get
			{
				return @"N~{b}";
			}
		}

		public string NbaLabel
		{
			get
			{
				return @"N~{ba}";
			}
		}

		public string NnLabel
		{
			get
			{
				return @"N~{n}";
			}
		}


		public string NsLabel
		{
			get
			{
				// Prints one half of N~{sa}, "1/2N~{sa}", not a separate N~{s} symbol.
				return @"1/2N~{sa}";
			}
		}

		public string NsaLabel
		{
			get
			{
				return @"N~{sa}";
			}
		}

		public string NuaLabel
		{
			get
			{
				return @"N~{ua}";
			}
		}

		public string NcbgLabel
		{
			get
			{
				return @"N~{cbg}";
			}
		}
		public string NpuncrLabel
		{
			get
			{
				// The printed text carries a leading φ that the identifier lacks; NpcrLabel and
				// NpeqLabel below print no φ.
				return @"φN~{p,uncr}";
			}
		}

		public string NpcrLabel
		{
			get
			{
				return @"N~{p,cr}";
			}
		}

		public string NpeqLabel
		{
			get
			{
				return @"N~{p,eq}";
			}
		}


		public string NpnLabel
		{
			get
			{
				return @"N~{pn}";
			}
		}


		public string NcbLabel
		{
			get
			{
				return @"N~{cb}";
			}
		}

		public string NaLabel
		{
			get
			{
				return @"N~{a}";
			}
		}

		public string NagLabel
		{
			get
			{
				return @"N~{ag}";
			}
		}



		public string NuasLabel
		{
			get
			{
				return @"N~{ua,s}";
			}
		}

		public string NsbLabel
		{
			get
			{
				return @"N~{sb}";
			}
		}

		public string NsbgLabel
		{
			get
			{
				return @"N~{sbg}";
			}
		}

		public string NcpLabel
		{
			get
			{
				return @"N~{cp}";
			}
		}

		public string NcpgLabel
		{
			get
			{
				return @"N~{cpg}";
			}
		}
		public string PercentsustLabel
		{
			get
			{
				return @"%~{sust}";
			}
		}

		public string SminLabel
		{
			get
			{
				return @"s~{min}";
			}
		}

		public string VbLabel
		{
			get
			{
				return @"V~{b}";
			}
		}
		public string vuaLabel
		{
			get
			{
				return @"V~{ua}";
			}
		}

		public string VsaLabel
		{
			get
			{
				return @"V~{sa}";
			}
		}

		public string VsaeqLabel
		{
			get
			{
				return @"V~{sa,eq}";
			}
		}

		public string VcbLabel
		{
			get
			{
				return @"V~{cb}";
			}
		}

		public string VcbgLabel
		{
			get
			{
				return @"V~{cbg}";
			}
		}

		public string VcpLabel
		{
			get
			{
				return @"V~{cp}";
			}
		}

		public string VcpgLabel
		{
			get
			{
				return @"V~{cpg}";
			}
		}

		public string ΨecNLabel
		{
			get
			{
				return @"Ψ~{ec,N}";
			}
		}

		public string ΨedNLabel
		{
			get
			{
				return @"Ψ~{ed,N}";
			}
		}

		public string ΨcNLabel
		{
			get
			{
				return @"Ψ~{c,N}";
			}
		}

		public string ΨcpNLabel
		{
			get
			{
				return @"Ψ~{cp,N}";
			}
		}

		public string ΨecNaLabel
		{
			get
			{
				return @"Ψ~{ec,Na}";
			}
		}

		public string ΨedNaLabel
		{
			get
			{
				return @"Ψ~{ed,Na}";
			}
		}

		public string ΨcpNaLabel
		{
			get
			{
				return @"Ψ~{cp,Na}";
			}
		}

		public string ΨgNaLabel
		{
			get
			{
				return @"Ψ~{g,Na}";
			}
		}

		public string ΨcPLabel
		{
			get
			{
				return @"Ψ~{c,P}";
			}
		}

		public string ΨecVLabel
		{
			get
			{
				return @"Ψ~{ec,V}";
			}
		}

		public string ΨedVLabel
		{
			get
			{
				return @"Ψ~{ed,V}";
			}
		}

		public string ΨcVLabel
		{
			get
			{
				return @"Ψ~{c,V}";
			}
		}

		public string ΨhVLabel
		{
			get
			{
				return @"Ψ~{h,V}";
			}
		}

		public string ΨαVLabel
		{
			get
			{
				return @"Ψ~{α,V}";
			}
		}

		public string λaLabel
		{
			get
			{
				return @"λ~{a}";
			}
		}
		/// <summary>
		/// This identifier starts with a capital Φ, unlike the lowercase φ members that follow,
		/// though the printed text uses lowercase φ.
		/// </summary>
		public string ΦNcbLabel
		{
			get
			{
				return @"φN~{cb}";
			}
		}

		public string φNcbgLabel
		{
			get
			{
				return @"φN~{cbg}";
			}
		}

		public string φNpnLabel
		{
			get
			{
				return @"φN~{pn}";
			}
		}

		public string φNaLabel
		{
			get
			{
				return @"φN~{a}";
			}
		}

		public string φNagLabel
		{
			get
			{
				return @"φN~{ag}";
			}
		}

		public string φNsbLabel
		{
			get
			{
				return @"φN~{sb}";
			}
		}

		public string φNsbgLabel
		{
			get
			{
				return @"φN~{sbg}";
			}
		}

		public string φvsaLabel
		{
			get
			{
				// Prints a lowercase v, "φv~{sa}", unlike the capital V in VsaLabel.
				return @"φv~{sa}";
			}
		}

		public string φvsaeqLabel
		{
			get
			{
				return @"φv~{sa,eq}";
			}
		}

		public string φVcbLabel
		{
			get
			{
				return @"φV~{cb}";
			}
		}

		public string φVcbgLabel
		{
			get
			{
				return @"φV~{cbg}";
			}
		}

		public string φVcpLabel
		{
			get
			{
				return @"φV~{cp}";
			}
		}
		public string φVcpgLabel
		{
			get
			{
				return @"φV~{cpg}";
			}
		}

		public string φNsaLabel
		{
			get
			{
				return @"φN~{sa}";
			}
		}

		public string φseisLabel
		{
			get
			{
				return @"φs~{eis}";
			}
		}

		public string φNbaLabel
		{
			get
			{
				return @"φN~{ba}";
			}
		}

		public string φgroutLabel
		{
			get
			{
				return @"φ~{grout}";
			}
		}

		public string τKLabel
		{
			get
			{
				return @"τ~{K}";
			}
		}

		public string τKuncrLabel
		{
			get
			{
				return @"τ~{K,uncr}";
			}
		}

		public string τKcrLabel
		{
			get
			{
				return @"τ~{K,cr}";
			}
		}

		public string ℓLabel
		{
			get
			{
				return @"ℓ";
			}
		}

		public string αMLabel
		{
			get
			{
				return @"α~{M}";
			}
		}

		public string NuaφNnLabel
		{
			get
			{
				return @"N~{ua} / (φ ∙ N~{n})";
			}
		}

		public string VuaφVnLabel
		{
			get
			{
				return @"V~{ua} / (φ ∙ V~{n})";
			}
		}

		public string EQ_SDS
        {
			get
            {
				// Seismic and wind symbols follow; EQ_SF_Fv and EQ_WF_Fv both print the same
				// "F~{v}".
				return "S~{DS}";
            }
        }

		public string EQ_Rp
		{
			get
			{
				return "R~{p}";
			}
		}

		public string EQ_Ap
		{
			get
			{
				return "a~{p}";
			}
		}

		public string EQ_Ip
		{
			get
			{
				return "I~{p}";
			}
		}

		public string EQ_Ω0
		{
			get
			{
				return "Ω~{0}";
			}
		}

		public string EQ_Fp
		{
			get
			{
				return "F~{p}";
			}
		}

		public string EQ_FpWp
        {
			get
            {
				return "F~{p}/W~{p}";
            }
        }

		public string EQ_SF_Fv
		{
			get
			{
				return "F~{v}";
			}
		}

		public string EQ_FvWp
		{
			get
			{
				return "F~{v}/W~{p}";
			}
		}

		public string EQ_Kzt
		{
			get
			{
				return "K~{zt}";
			}
		}

		public string EQ_Kd
		{
			get
			{
				return "K~{d}";
			}
		}

		public string EQ_Lh
		{
			get
			{
				return "L~{h}";
			}
		}

		public string EQ_Fh
		{
			get
			{
				return "F~{h}";
			}
		}

		public string EQ_Ph
		{
			get
			{
				return "P~{h}";
			}
		}

		public string EQ_WF_Fv
		{
			get
			{
				return "F~{v}";
			}
		}

		public string EQ_Pv
		{
			get
			{
				return "P~{v}";
			}
		}

		public string EQ_Kz
		{
			get
			{
				return "K~{z}";
			}
		}

		public string EQ_qz
		{
			get
			{
				return "q~{z}";
			}
		}

		public string EQ_Cf
		{
			get
			{
				return "C~{f}";
			}
		}

		public string EQ_GCrh
		{
			get
			{
				return "GC~{rh}";
			}
		}

		public string EQ_GCrv
		{
			get
			{
				return "GC~{rv}";
			}
		}

		public string AnchorDuctilityEqu1
		{
			get
			{
				// Ratio labels for the ductility table; plain text with no computation.
				return "N~{ua}/1.2N~{sa}";
			}
		}

		public string AnchorDuctilityEqu2
		{
			get
			{
				return "N~{ua}/N~{sa}";
			}
		}
		#endregion Variable in String Format

		public string InchMetric
		{
			get
			{
				// Unit texts from LocalizedText. Unlike LabelInch and ShortInch, these do not test
				// ToCurrentDesignUnit, so any unit switch here has to come from the localized text
				// itself.
				return LocalizedText.ShortInchMeasurement;
			}
		}

		public string InchMetricInBrace
		{
			get
			{
				return LocalizedText.ShortInchMeasurementinBrace;
			}
		}

		public string InchSquareMetric
		{
			get
			{
				return LocalizedText.InchSquareMesurement;
			}
		}

		public string InchSquareMetricInBrace
		{
			get
			{
				return LocalizedText.InchSquareMesurementInBrace;
			}
		}

		public string PsiMetric
		{
			get
			{
				return LocalizedText.PSI;
			}
		}

		public string PsiMetricInBrace
		{
			get
			{
				return LocalizedText.PSIInBrace;
			}
		}

		public string PsiNMetric
		{
			get
			{
				return LocalizedText.UnitPSI;
			}
		}

		public string PsiNMetricInBrace
		{
			get
			{
				return LocalizedText.UnitPSIInBrace;
			}
		}

		public string LbMetric
		{
			get
			{
				return LocalizedText.Unitlb;
			}
		}

		public string Lbs
		{
			get
			{
				// Lbs reads UnitlbsImp while LbMetric reads Unitlb; the two are separate localized
				// entries.
				return LocalizedText.UnitlbsImp;
			}
		}

		public string LbMetricInBrace
		{
			get
			{
				return LocalizedText.UnitlbInBrace;
			}
		}

		public string InlbMetric
		{
			get
			{
				return LocalizedText.Unitftlb;
			}
		}

		public string InlbMetricInBrace
		{
			get
			{
				return LocalizedText.UnitftlbInBrace;
			}
		}

		public string Farenheit
		{
			get
			{
				return LocalizedText.Farenheit;
			}
		}

		private string _mphUnit;
		public string mphUnit
		{
			get
			{
				// mphUnit, ftUnit and psfUnit follow the LabelInch pattern: US customary text when
				// ToCurrentDesignUnit equals USCustomaryToSI, metric text otherwise.
				if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnitChange.USCustomaryToSI)
				{
					return "mph";
				}
				return "m/s";
			}
			set
			{
				if (value != _mphUnit)
				{
					_mphUnit = value;
				}
			}
		}

		private string _ftUnit;
		public string ftUnit
		{
			get
			{
				if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnitChange.USCustomaryToSI)
				{
					return "ft";
				}
				return "m";
			}
			set
			{
				if (value != _ftUnit)
				{
					_ftUnit = value;
				}
			}
		}
		private string _psfUnit;
		public string psfUnit
		{
			get
			{
				if (Globals.Default.ToCurrentDesignUnit == (int)DesignUnitChange.USCustomaryToSI)
				{
					return "psf";
				}
				// "kN/m²" contains a superscript-two character, not the ^{...} markup used by the
				// equation texts.
				return "kN/m²";
			}
			set
			{
				if (value != _psfUnit)
				{
					_psfUnit = value;
				}
			}
		}

		public string BraterioDesignAssist
		{
			get
			{
				// From here on, most members forward a LocalizedText entry through a one-value
				// interpolation. That returns the same text, and a null entry becomes empty text
				// rather than null. Some members append a colon and some do not, so check the
				// member itself, not its name, before reusing one.
				return LocalizedText.BraterioDesignAssist;
			}
		}

		public string ProjectNumberReport
		{
			get
			{
				return LocalizedText.ProjectNumberReport;
			}
		}

		public string Message1Reports
		{
			get
			{
				return LocalizedText.Message1Reports;
			}
		}

		public string MessageReports
		{
			get
			{
				return LocalizedText.MessageReports;
			}
		}

		public string PostInstalledReinforcementBar
		{
			get
			{
				return LocalizedText.PostInstalledReinforcementBar;
			}
		}

		public string PEngineerLabel
		{
			get
			{
				// The designer labels append ":" to the localized text. CoverProjectAddressLabel,
				// CoverProjectPhoneLabel and CoverProjectEmailLabel below produce the same texts
				// as DesignerAddressLabel, DesignerPhoneLabel and DesignerEmailLabel.
				return $"{LocalizedText.PEngineer}:";
			}
		}

		public string DesignerAddressLabel
		{
			get
			{
				return $"{LocalizedText.DesignerAddress}:";
			}
		}

		public string DesignerPhoneLabel
		{
			get
			{
				return $"{LocalizedText.DesignerPhone}:";
			}
		}

		public string DesignerEmailLabel
		{
			get
			{
				return $"{LocalizedText.DesignerEmail}:";
			}
		}

		public string ProjectNameLabel
		{
			get
			{
				return $"{LocalizedText.ProjectName}:";
			}
		}

		public string ProjectAddressReportLabel
		{
			get
			{
				return $"{LocalizedText.ProjectAddressReport}:";
			}
		}

		public string AdditionalNotesLabel
		{
			get
			{
				return $"{LocalizedText.AdditionalNotes}:";
			}
		}

		public string SelectedAnchorReportsLabel
		{
			get
			{
				return $"{LocalizedText.SelectedAnchorReports}:";
			}
		}

		public string ProjectAddressLabel
		{
			get
			{
				return $"{LocalizedText.ProjectAddress}:";
			}
		}

		public string CoverProjectCompanyLabel
		{
			get
			{
				return $"{LocalizedText.CompanyCoverReport}:";
			}
		}

		public string ProjectCommentsLabel
		{
			get
			{
				return $"{LocalizedText.ProjectComments}:";
			}
		}

		public string CoverProjectAddressLabel
		{
			get
			{
				return $"{LocalizedText.DesignerAddress}:";
			}
		}

		public string CoverProjectPhoneLabel
		{
			get
			{
				return $"{LocalizedText.DesignerPhone}:";
			}
		}

		public string CoverProjectNameLabel
		{
			get
			{
				return $"{LocalizedText.DesignerName}:";
			}
		}

		public string CoverProjectEmailLabel
		{
			get
			{
				return $"{LocalizedText.DesignerEmail}:";
			}
		}

		public string CoverProjectRefLabel
		{
			get
			{
				return $"{LocalizedText.DesignerRefNumber}:";
			}
		}

		public string LocationAddress
		{
			get
			{
				return $"{LocalizedText.LocationAddressReport}:";
			}
		}

		public string BrandHeaderLabel
		{
			get
			{
				return $"{LocalizedText.BrandHeader}:";
			}
		}

		public string MaterialLabel
		{
			get
			{
				return $"{LocalizedText.Material}:";
			}
		}

		public string EmbedmentHeaderLabel
		{
			get
			{
				return $"{LocalizedText.EmbedmentHeader}:";
			}
		}

		public string ApprovalLabel
		{
			get
			{
				return $"{LocalizedText.Approval}:";
			}
		}

		public string IssuedRevisionLabel
		{
			get
			{
				return $"{LocalizedText.IssuedRevision}:";
			}
		}

		public string DrillMethodReportsLabel
		{
			get
			{
				return $"{LocalizedText.DrillMethodReports}:";
			}
		}

		public string DesignMethodReportsLabel
		{
			get
			{
				return $"{LocalizedText.DesignMethodReports}:";
			}
		}

		public string LoadCombinationsReportsLabel
		{
			get
			{
				return $"{LocalizedText.LoadCombinationsReports}:";
			}
		}

		public string ShearLabelLabel
		{
			get
			{
				return $"{LocalizedText.ShearLabel}:";
			}
		}

		public string TensionLabelLabel
		{
			get
			{
				return $"{LocalizedText.TensionLabel}:";
			}
		}

		public string SeismicLoadingReportsLabel
		{
			get
			{
				return $"{LocalizedText.SeismicLoadingReports}:";
			}
		}

		public string EdgeReinforcementReports
		{
			get
			{
				return $"{LocalizedText.EdgeReinforcementReports}";
			}
		}

		public string Edge
		{
			get
			{
				return $"{LocalizedText.Edge}";
			}
		}

		public string ReinforcementReportsLabel
		{
			get
			{
				return $"{LocalizedText.ReinforcementReports}:";
			}
		}

		public string TypeLabel
		{
			get
			{
				return $"{LocalizedText.Type}:";
			}
		}

		public string Spacing
		{
			get
			{
				return $"{LocalizedText.Spacing}";
			}
		}

		public string ShearLabel
		{
			get
			{
				return $"{LocalizedText.ShearLabel}";
			}
		}

		public string TensionLabel
		{
			get
			{
				return $"{LocalizedText.TensionLabel}";
			}
		}

		public string SpectralAccelerationReports
		{
			get
			{
				return $"{LocalizedText.SpectralAccelerationReports}";
			}
		}

		public string ResponseModificationFactor
		{
			get
			{
				return $"{LocalizedText.ResponseModificationFactor}";
			}
		}

		public string ComponentAmplificationFactor
		{
			get
			{
				return $"{LocalizedText.ComponentAmplificationFactor}";
			}
		}

		public string NormalizedComponentHeight
		{
			get
			{
				return $"{LocalizedText.NormalizedComponentHeight}";
			}
		}

		public string ComponentImportanceFactor
		{
			get
			{
				return $"{LocalizedText.ComponentImportanceFactor}";
			}
		}

		public string OverstrengthFactorReports
		{
			get
			{
				return $"{LocalizedText.OverstrengthFactorReports}";
			}
		}

		public string HorizontalSeismicDesignForce
		{
			get
			{
				return $"{LocalizedText.HorizontalSeismicDesignForce}";
			}
		}

		public string HorizontalSeismicDesignAcceleration
		{
			get
			{
				return $"{LocalizedText.HorizontalSeismicDesignAcceleration}";
			}
		}

		public string VerticalSeismicDesignForce
		{
			get
			{
				return $"{LocalizedText.VerticalSeismicDesignForce}";
			}
		}

		public string VerticalSeismicDesignAcceleration
		{
			get
			{
				return $"{LocalizedText.VerticalSeismicDesignAcceleration}";
			}
		}
		public string WindForceParameters
		{
			get
			{
				return $"{LocalizedText.WindForceParameters}";
			}
		}

		public string WindDirectionalityFactor
		{
			get
			{
				return $"{LocalizedText.WindDirectionalityFactor}";
			}
		}

		public string Exposure
		{
			get
			{
				return $"{LocalizedText.Exposure}";
			}
		}

		public string BasisWindSpeed
		{
			get
			{
				return $"{LocalizedText.BasisWindSpeed}";
			}
		}

		public string HeightofTopographical
		{
			get
			{
				return $"{LocalizedText.HeightofTopographical}";
			}
		}

		public string VelocityPressureExposure
		{
			get
			{
				return $"{LocalizedText.VelocityPressureExposure}";
			}
		}

		public string VelocityPressure
		{
			get
			{
				return $"{LocalizedText.VelocityPressure}";
			}
		}

		public string NetForceCoefficient
		{
			get
			{
				return $"{LocalizedText.NetForceCoefficient}";
			}
		}

		public string HorizontalWindDesignForce
		{
			get
			{
				return $"{LocalizedText.HorizontalWindDesignForce}";
			}
		}

		public string HorizontalWindDesignPressure
		{
			get
			{
				return $"{LocalizedText.HorizontalWindDesignPressure}";
			}
		}

		public string g
		{
			get
			{
				return $"{LocalizedText.G}";
			}
		}

		public string VerticalWindDesignForce
		{
			get
			{
				return $"{LocalizedText.VerticalWindDesignForce}";
			}
		}

		public string VerticalWindDesignPressure
		{
			get
			{
				return $"{LocalizedText.VerticalWindDesignPressure}";
			}
		}

		public string SeismicForceParameters
		{
			get
			{
				return $"{LocalizedText.SeismicForceParameters}";
			}
		}

		public string DimensionsLabel
		{
			get
			{
				return $"{LocalizedText.Dimensions}:";
			}
		}

		public string SurfaceLabel
		{
			get
			{
				return $"{LocalizedText.Surface}:";
			}
		}

		public string EquipmentLoadingReports
		{
			get
			{
				// Section numbers are hard-coded prefixes with no space after the dot, so "10." is
				// joined straight to the heading text. Numbers 1 through 13 appear in this class,
				// and renumbering the report means editing each prefix.
				return $"10.{LocalizedText.EquipmentLoadingReports}";
			}
		}

		public string CenterofGravityLabel
		{
			get
			{
				return $"{LocalizedText.CenterofGravity}:";
			}
		}

		public string EquipmentInformation
		{
			get
			{
				return $"5.{LocalizedText.EquipmentInformation}";
			}
		}

		public string ConcreteCoversReports
		{
			get
			{
				return $"{LocalizedText.ConcreteCoversReports}:";
			}
		}

		public string ControlsBreakoutReports
		{
			get
			{
				return $"{LocalizedText.ControlsBreakoutReports}";
			}
		}

		public string BasePlateReportsLabel
		{
			get
			{
				return $"{LocalizedText.BasePlateReports}:";
			}
		}

		public string SizingReports
		{
			get
			{
				return $"{LocalizedText.SizingReports}";
			}
		}

		public string Thickness
		{
			get
			{
				return $"{LocalizedText.Thickness}";
			}
		}

		public string Length
		{
			get
			{
				return $"{LocalizedText.Length}";
			}
		}

		public string Width
		{
			get
			{
				return $"{LocalizedText.Width}";
			}
		}

		public string StandoffReports
		{
			get
			{
				return $"{LocalizedText.StandoffReports}";
			}
		}

		public string Height
		{
			get
			{
				return $"{LocalizedText.Height}";
			}
		}

		public string StrengthL
		{
			get
			{
				return $"{LocalizedText.Strength}";
			}
		}

		public string ProfileReportsLabel
		{
			get
			{
				return $"{LocalizedText.ProfileReports}:";
			}
		}

		public string StrengthLabel
		{
			get
			{
				return $"{LocalizedText.Strength}:";
			}
		}

		public string ConcreteReportsLabel
		{
			get
			{
				return $"{LocalizedText.ConcreteReports}:";
			}
		}

		public string TorquedAnchorBoltReportsLabel
		{
			get
			{
				return $"{LocalizedText.TorquedAnchorBoltReports}:";
			}
		}

		public string EndCoverReportsLabel
		{
			get
			{
				return $"{LocalizedText.EndCoverReports}:";
			}
		}

		public string BaseCoverReportsLabel
		{
			get
			{
				return $"{LocalizedText.BaseCoverReports}:";
			}
		}

		public string HoleConditionLabel
		{
			get
			{
				return $"{LocalizedText.HoleCondition}:";
			}
		}

		public string MaxServiceTemperatureReportsLabel
		{
			get
			{
				return $"{LocalizedText.MaxServiceTemperatureReports}:";
			}
		}

		public string LongTermLabel
		{
			get
			{
				return $"{LocalizedText.LongTerm}:";
			}
		}

		public string ShortTermLabel
		{
			get
			{
				return $"{LocalizedText.ShortTerm}:";
			}
		}

		public string Supplemental
		{
			get
			{
				return $"{LocalizedText.Supplemental}";
			}
		}

		public string ControlsReports
		{
			get
			{
				return $"{LocalizedText.ControlsReports}";
			}
		}

		public string NotokReports
		{
			get
			{
				return $"{LocalizedText.NotokReports}";
			}
		}

		public string TensionLoadingReports
		{
			get
			{
				return $"{LocalizedText.TensionLoadingReports}";
			}
		}

		public string DesignProof
		{
			get
			{
				return $"{LocalizedText.DesignProof}";
			}
		}

		public string Demand
		{
			get
			{
				// The unit suffix comes from LocalizedText.UnitlbImpInBrace on every read; unlike
				// LabelInch, it does not test ToCurrentDesignUnit.
				return $"{LocalizedText.Demand}{LocalizedText.UnitlbImpInBrace}";
			}
		}

		public string Capacity
		{
			get
			{
				return $"{LocalizedText.Capacity}{LocalizedText.UnitlbImpInBrace}";
			}
		}

		public string Utilization
		{
			get
			{
				return $"{LocalizedText.Utilization}";
			}
		}

		public string StatusReports
		{
			get
			{
				return $"{LocalizedText.StatusReports}";
			}
		}

		public string CriticalReports
		{
			get
			{
				return $"{LocalizedText.CriticalReports}";
			}
		}

		public string ShortInchMeasurementImp
		{
			get
			{
				return $"{LocalizedText.ShortInchMeasurementImp}";
			}
		}

		public string SelectedAnchorApprovalLabel
		{
			get
			{
				return $"{LocalizedText.SelectedAnchorApproval}:";
			}
		}

		public string ApprovalReportLabel
		{
			get
			{
				return $"{LocalizedText.ApprovalReport}:";
			}
		}

		public string BtnOk
		{
			get
			{
				return $"{LocalizedText.BtnOk}";
			}
		}

		public string SteelStrength
		{
			get
			{
				return $"{LocalizedText.SteelStrength}";
			}
		}

		public string SteelVerification
		{
			get
			{
				return $"{LocalizedText.SteelVerification}";
			}
		}

		public string VerificationOfModes
		{
			get
			{
				return $"{LocalizedText.VerificationOfModes}";
			}
		}

		public string ConcreteBreakoutStrength
		{
			get
			{
				return $"{LocalizedText.ConcreteBreakoutStrength}";
			}
		}

		public string SteelDuctilityRequirementReports
		{
			get
			{
				return $"{LocalizedText.SteelDuctilityRequirementReports}";
			}
		}

		public string PulloutStrength
		{
			get
			{
				return $"{LocalizedText.PulloutStrength}";
			}
		}

		public string ShearLoadingReports
		{
			get
			{
				return $"{LocalizedText.ShearLoadingReports}";
			}
		}

		public string SteelStrengthLeverReports
		{
			get
			{
				return $"{LocalizedText.SteelStrengthLeverReports}";
			}
		}

		public string PryoutStrength
		{
			get
			{
				return $"{LocalizedText.PryoutStrength}";
			}
		}

		public string ShearLoadReports
		{
			get
			{
				return $"{LocalizedText.ShearLoadReports}";
			}
		}

		public string Y
		{
			get
			{
				// Returns LocalizedText.Y unchanged; XReports further down returns the same entry
				// as X.
				return $"{LocalizedText.Y}";
			}
		}

		public string ShearYReports
		{
			get
			{
				return $"{LocalizedText.ShearYReports}";
			}
		}

		public string ShearXReports
		{
			get
			{
				return $"{LocalizedText.ShearXReports}";
			}
		}

		public string ResultingAnchorReports
		{
			get
			{
				return $"{LocalizedText.ResultingAnchorReports}";
			}
		}

		public string AnchorCoordinates
		{
			get
			{
				return $"{LocalizedText.AnchorCoordinates}";
			}
		}

		public string ComponentShearReports
		{
			get
			{
				return $"{LocalizedText.ComponentShearReports}";
			}
		}

		public string TensionLoadReports
		{
			get
			{
				return $"{LocalizedText.TensionLoadReports}";
			}
		}

		public string X
		{
			get
			{
				return $"{LocalizedText.X}";
			}
		}

		public string AnchorDuctilityRequirementsReports
		{
			get
			{
				// Appends a colon. The satisfied and not-satisfied texts that follow are bare, and
				// this class does not decide which one applies.
				return $"{LocalizedText.AnchorDuctilityRequirementsReports}:";
			}
		}

		public string DuctilityCheckSatisfiedReports
		{
			get
			{
				return $"{LocalizedText.DuctilityCheckSatisfiedReports}";
			}
		}

		public string DuctilityCheckNotSatisfiedReports
		{
			get
			{
				return $"{LocalizedText.DuctilityCheckNotSatisfiedReports}";
			}
		}

		public string AnchorReports
		{
			get
			{
				return $"{LocalizedText.AnchorReports}";
			}
		}

		public string ResultsReport
		{
			get
			{
				return $"{LocalizedText.ResultsReport}";
			}
		}

		public string EquationsReports
		{
			get
			{
				return $"{LocalizedText.EquationsReports}";
			}
		}

		public string R
		{
			get
			{
				return $"{LocalizedText.R}";
			}
		}

		public string CombinedPullOutConcreteStrengthReports
		{
			get
			{
				return $"{LocalizedText.CombinedPullOutConcreteStrengthReports}";
			}
		}

		public string SplittingReports
		{
			get
			{
				return $"{LocalizedText.SplittingReports}";
			}
		}
		public string SustainedLoadingReportsLabel
		{
			get
			{
				return $"{LocalizedText.SustainedLoadingReports}:";
			}
		}

		public string SeismicDesignCategoryReportsLabel
		{
			get
			{
				return $"{LocalizedText.SeismicDesignCategoryReports}:";
			}
		}

		public string SeismicDesignTypeReportsLabel
		{
			get
			{
				return $"{LocalizedText.SeismicDesignTypeReports}:";
			}
		}

		public string VariablesReports
		{
			get
			{
				return $"{LocalizedText.VariablesReports}";
			}
		}
		public string SteelStrengthLabel
		{
			get
			{
				return $"{LocalizedText.SteelStrength}:";
			}
		}

		public string PulloutStrengthLabel
		{
			get
			{
				return $"{LocalizedText.PulloutStrength}:";
			}
		}

		public string BondStrengthLabel
		{
			get
			{
				return $"{LocalizedText.BondStrength}:";
			}
		}

		public string BondStrength
		{
			get
			{
				return $"{LocalizedText.BondStrength}";
			}
		}

		public string SustainedTensionLoadReportsLabel
		{
			get
			{
				return $"{LocalizedText.SustainedTensionLoadReports}:";
			}
		}

		public string DReports
		{
			get
			{
				// DReports through EyReports forward localized cell texts unchanged, with no colon
				// added.
				return $"{LocalizedText.DReports}";
			}
		}

		public string NuReports
		{
			get
			{
				return $"{LocalizedText.NuReports}";
			}
		}

		public string ExReports
		{
			get
			{
				return $"{LocalizedText.ExReports}";
			}
		}

		public string EyReports
		{
			get
			{
				return $"{LocalizedText.EyReports}";
			}
		}

		public string SideFaceBlowoutReports
		{
			get
			{
				return $"{LocalizedText.SideFaceBlowoutReports}";
			}
		}

		public string WelReports
		{
			get
			{
				return $"{LocalizedText.WelReports}";
			}
		}

		public string SteelStrengthLeverArmReports
		{
			get
			{
				return $"{LocalizedText.SteelStrengthLeverArmReports}";
			}
		}

		public string ConcreteBreakoutStrengthLabel
		{
			get
			{
				return $"{LocalizedText.ConcreteBreakoutStrength}:";
			}
		}

		public string SplitCEN
		{
			get
			{
				return $"{LocalizedText.SplitCEN}";
			}
		}

		public string Direction
		{
			get
			{
				return $"{LocalizedText.Direction}";
			}
		}

		public string PryoutStrengthLabel
		{
			get
			{
				return $"{LocalizedText.PryoutStrength}:";
			}
		}

		public string NotRecommendedReports
		{
			get
			{
				return $"{LocalizedText.NotRecommendedReports}";
			}
		}

		public string XxReports
		{
			get
			{
				return $"{LocalizedText.XxReports}";
			}
		}

		public string AnchorDesignCriteriaReports
		{
			get
			{
				return $"{LocalizedText.AnchorDesignCriteriaReports}";
			}
		}

		public string AnchorDesignReports
		{
			get
			{
				return $"{LocalizedText.AnchorDesignReports}";
			}
		}

		public string OnlyShortTermReportsLabel
		{
			get
			{
				return $"{LocalizedText.OnlyShortTermReports}:";
			}
		}

		public string OnlyFrontRowReports
		{
			get
			{
				return $"{LocalizedText.OnlyFrontRowReports}";
			}
		}

		public string Yreports
		{
			get
			{
				return $"{LocalizedText.Yreports}";
			}
		}

		public string XDirectionReports
		{
			get
			{
				return $"{LocalizedText.XDirectionReports}";
			}
		}

		public string ConsiderLoadReversalReports
		{
			get
			{
				return $"{LocalizedText.ConsiderLoadReversalReports}";
			}
		}

		public string DesignLoadsReports
		{
			get
			{
				return $"{LocalizedText.DesignLoadsReports}";
			}
		}

		public string LoadReversal
		{
			get
			{
				return $"{LocalizedText.LoadReversal}";
			}
		}

		public string ControllingReports
		{
			get
			{
				return $"{LocalizedText.ControllingReports}";
			}
		}

		public string ConsiderSustainedLoadingReports
		{
			get
			{
				return $"{LocalizedText.ConsiderSustainedLoadingReports}";
			}
		}

		public string MaxconcretestressReportsLabel
		{
			get
			{
				return $"{LocalizedText.MaxconcretestressReports}:";
			}
		}

		public string AnchorEccentricityReports
		{
			get
			{
				return $"{LocalizedText.AnchorEccentricityReports}";
			}
		}

		public string MaxConcreteReportsLabel
		{
			get
			{
				return $"{LocalizedText.MaxConcreteReports}:";
			}
		}

		public string ResultingTensionReports
		{
			get
			{
				// ResultingTensionReports appends a colon although its name does not end in Label;
				// ResultingCompressionReportsLabel does both.
				return $"{LocalizedText.ResultingTensionReports}:";
			}
		}

		public string ProfileEccentricityReports
		{
			get
			{
				return $"{LocalizedText.ProfileEccentricityReports}";
			}
		}

		public string ResultingCompressionReportsLabel
		{
			get
			{
				return $"{LocalizedText.ResultingCompressionReports}:";
			}
		}

		public string CriticalLoadingReports
		{
			get
			{
				// CriticalLoadingReports and CriticalAngleReports return localized captions only;
				// the stored values are CriticalLoading and CriticalAngle.
				return $"{LocalizedText.CriticalLoading}";
			}
		}

		public string CriticalAngleReports
		{
			get
			{
				return $"{LocalizedText.CriticalAngle}";
			}
		}

		public string InteractionofTensionReports
		{
			get
			{
				// Section prefixes run from 13 down to 1 in the members that follow;
				// EquipmentLoadingReports ("10.") and EquipmentInformation ("5.") sit earlier in
				// the class.
				return $"13.{LocalizedText.InteractionofTensionReports}";
			}
		}

		public string DesignProofShearLoadingReports
		{
			get
			{
				return $"12.{LocalizedText.DesignProofShearLoadingReports}";
			}
		}

		public string DesignProofTensionLoadingReports
		{
			get
			{
				return $"11.{LocalizedText.DesignProofTensionLoadingReports}";
			}
		}

		public string LoadDistributionReports
		{
			get
			{
				return $"9.{LocalizedText.LoadDistributionReports}";
			}
		}

		public string LoadCondition
		{
			get
			{
				return $"8.{LocalizedText.LoadCondition}";
			}
		}

		public string WarningsandRemarksReports
		{
			get
			{
				return $"7.{LocalizedText.WarningsandRemarksReports}";
			}
		}

		public string SummaryResultsReports
		{
			get
			{
				return $"6.{LocalizedText.SummaryResultsReports}";
			}
		}

		public string GeometricConditionsReports
		{
			get
			{
				return $"5.{LocalizedText.GeometricConditionsReports}";
			}
		}

		public string BaseMaterialInfoReports
		{
			get
			{
				return $"4.{LocalizedText.BaseMaterialInfoReports}";
			}
		}

		public string DesignPrinciplesReports
		{
			get
			{
				return $"3.{LocalizedText.DesignPrinciplesReports}";
			}
		}

		public string SelectedAnchorInformation
		{
			get
			{
				return $"2.{LocalizedText.SelectedAnchorInformation}";
			}
		}

		public string ProjectInformationReport
		{
			get
			{
				return $"1.{LocalizedText.ProjectInformationReport}";
			}
		}

		public string DCompanyLabel
		{
			get
			{
				return $"{LocalizedText.DCompany}:";
			}
		}

		public string CompanyLabel
		{
			get
			{
				return $"{LocalizedText.Company}:";
			}
		}

		public string MsReports
		{
			get
			{
				return $"{LocalizedText.MsReports}";
			}
		}

		public string Vheader
		{
			get
			{
				return $"{LocalizedText.Vheader}";
			}
		}

		public string HReports
		{
			get
			{
				// HReports returns LocalizedText.H, and XReports returns LocalizedText.X, the same
				// entry as X.
				return $"{LocalizedText.H}";
			}
		}

		public string XReports
		{
			get
			{
				return $"{LocalizedText.X}";
			}
		}

		public string InServiceTemperatureReports
		{
			get
			{
				return $"{LocalizedText.InServiceTemperatureReports}:";
			}
		}

		public string ShorttermLoadingonlyReports
		{
			get
			{
				return $"{LocalizedText.ShorttermLoadingonlyReports}:";
			}
		}

		public string CloselySpacedAdhesiveAnchorsReports
		{
			get
			{
				return $"{LocalizedText.CloselySpacedAdhesiveAnchorsReports}:";
			}
		}

		public string WeightWpReports
		{
			get
			{
				return $"{LocalizedText.WeightWpReports}";
			}
		}

		public string SustainedLoadBondStrengthReports
		{
			get
			{
				return $"{LocalizedText.SustainedLoadBondStrengthReports}";
			}
		}

		public string IntervalsReports
		{
			get
			{
				return $"{LocalizedText.IntervalsReports}";
			}
		}

		public string VariablesOrCoefficientsReports
		{
			get
			{
				return $"{LocalizedText.VariablesOrCoefficientsReports}";
			}
		}

		public string ZbyHReports
		{
			get
			{
				return $"{LocalizedText.ZbyHReports}";
			}
		}

		public string GHeaderReports
		{
			get
			{
				return $"{LocalizedText.GHeaderReports}";
			}
		}

		public string TopograhicFactorReports
		{
			get
			{
				return $"{LocalizedText.TopograhicFactorReports}";
			}
		}

		public string GustEffectFactorReports
		{
			get
			{
				return $"{LocalizedText.GustEffectFactorReports}";
			}
		}

		public string DistanceUpwindofCrestatHalfHeightofHillorescarpmentReports
		{
			get
			{
				// These long wind-topography captions forward localized text unchanged; each name
				// matches the LocalizedText entry it reads.
				return $"{LocalizedText.DistanceUpwindofCrestatHalfHeightofHillorescarpmentReports}";
			}
		}
		public string HorizontalDistancefromtheSitetotheTopoftheCrestReports
		{
			get
			{
				return $"{LocalizedText.HorizontalDistancefromtheSitetotheTopoftheCrestReports}";
			}
		}
		public string TopographyTypeReports
		{
			get
			{
				return $"{LocalizedText.TopographyTypeReports}";
			}
		}

		public string GustEffectFactorExtPressureCoefficientHorizReports
		{
			get
			{
				return $"{LocalizedText.GustEffectFactorExtPressureCoefficientHorizReports}";
			}
		}
		public string GustEffectFactorExtPressureCoefficientVertReports
		{
			get
			{
				return $"{LocalizedText.GustEffectFactorExtPressureCoefficientVertReports}";
			}
		}

		public string ComponentOperatingWeightReports
		{
			get
			{
				// These captions read LocalizedText entries that are shorter than their own names;
				// ComponentOperatingWeightReports, for example, reads
				// LocalizedText.ComponentOperatingWeight.
				return $"{LocalizedText.ComponentOperatingWeight}";
			}
		}

		public string ComponentHeightinStructureReports
		{
			get
			{
				return $"{LocalizedText.ComponentHeightinStructure}";
			}
		}

		public string MeanRoofHeightReports
		{
			get
			{
				return $"{LocalizedText.MeanRoofHeight}";
			}
		}

		public string GroundElevationFactorReports
		{
			get
			{
				return $"{LocalizedText.GroundElevationFactor}";
			}
		}

		public string HeightAboveGroundSurfaceAtTheSiteofTheBuildingReports
		{
			get
			{
				return $"{LocalizedText.HeightAboveGroundSurfaceAtTheSiteofTheBuilding}";
			}
		}

		public string BuildingDimensionsReports
		{
			get
			{
				return $"{LocalizedText.BuildingDimensions}";
			}
		}

		/// <summary>
		/// SavedDesignUnitValue is stored only; the unit getters above read
		/// Globals.Default.ToCurrentDesignUnit, not this value.
		/// </summary>
		public int SavedDesignUnitValue { get; set; }

		/// <summary>
		/// Turns report text with a unit suffix into a double. No unit conversion happens; the
		/// suffix is just stripped, so "12.5 in" and "12.5 mm" both give 12.5.
		/// </summary>
		public double getBMEDataObject(string value)
		{
			double retvalueatGetDataObject = 0.0;

			if (value != "∞ in" && value != "∞ mm")
			{
				retvalueatGetDataObject = string.IsNullOrEmpty(value) ? 0.00 : Convert.ToDouble(Regex.Replace(value, "[^0-9.]", string.Empty).TrimStart('.'));
			}
			else
			{
				retvalueatGetDataObject = double.PositiveInfinity;
			}
			return retvalueatGetDataObject;
		}
	}
}
