/*
 * Holds a large set of values for one anchor size as a bindable object: identifiers, lengths and
 * diameters, strength and factor values, approval details, image bytes, and nut and washer
 * dimensions. Most values live in private fields behind properties whose setters store the value
 * and then call RaisePropertyChanged with the property's name. A group of auto-properties stores
 * values with no notification at all. The four Km properties keep no data of their own; they read
 * and write through Kuncr, Kcr, KuncrMetric and KcrMetric. The copy constructor fills a fresh
 * instance from a non-null source through the public setters, and builds ActiveAnchor as a new
 * object when the source has one.
 */
using System;
using System.ComponentModel;
using DALRONO.TORMEREX.Shared.CustomAttributes;

namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    /// <summary>
    /// Implements INotifyPropertyChanged so a binding layer can listen for changes. Listeners
    /// receive only the property name, never the old or new value, so they must read the property
    /// again. Only properties with explicit setters report changes. Auto-properties change
    /// silently, so a listener bound to one of them is not told when it changes.
    /// </summary>
    public class AnchorSizeAdditionalPropertiesForMechanicalAnchorsDTO : INotifyPropertyChanged
    {
        #region ctors
        /// <summary>
        /// Leaves every field at its type default: numbers are 0, flags are false, and strings, the
        /// image array and ActiveAnchor are null. The approval dates start at DateTime.MinValue.
        /// Nothing is validated or computed here, so callers fill the object afterwards through the
        /// setters.
        /// </summary>
        public AnchorSizeAdditionalPropertiesForMechanicalAnchorsDTO() { }

        /// <summary>
        /// Builds a new instance from source by assigning each copied property through its public
        /// setter. Numbers, flags, strings and DateTime values end up equal to the source's, the
        /// image array is shared by reference, and ActiveAnchor is rebuilt as a new object. The new
        /// instance has no PropertyChanged subscribers yet, so the RaisePropertyChanged calls made
        /// by these setters find a null handler and do nothing. The Cac setter rounds the incoming
        /// value again; a value that already has three decimals comes out unchanged.
        /// </summary>
        public AnchorSizeAdditionalPropertiesForMechanicalAnchorsDTO(AnchorSizeAdditionalPropertiesForMechanicalAnchorsDTO source)
        {
            // The null check runs before any assignment, so a null source fails at once and no
            // half-filled instance is ever returned to the caller.
            if (source == null)
            {
                // The string passed is the parameter name, so the exception's ParamName reads
                // "source".
                throw new ArgumentNullException("source");
            }

            // Copy all the properties
            Abrg = source.Abrg;
            // No setter used here reads another property of this object except the four Km
            // setters. The order of these assignments therefore matters only for the Km group,
            // which runs after Kcr, Kuncr, KcrMetric and KuncrMetric have already been set.
            WidthAcrossFlats = source.WidthAcrossFlats;
            WidthAcrossCorners = source.WidthAcrossCorners;
            WasherThickness = source.WasherThickness;
            WasherOD = source.WasherOD;
            WasherGeometryID = source.WasherGeometryID;
            WasherFamilyID = source.WasherFamilyID;
            ACIMechanicalEmbedmentID = source.ACIMechanicalEmbedmentID;
            ACIMechanicalID = source.ACIMechanicalID;
            ACIMechanicalMaterialID = source.ACIMechanicalMaterialID;
            // A new AnchorSizeDTO is constructed from the source's ActiveAnchor instead of taking
            // the same reference, so source and copy hold two distinct AnchorSizeDTO objects. A
            // null ActiveAnchor on the source stays null on the copy.
            ActiveAnchor = source.ActiveAnchor != null ? new AnchorTree.AnchorSizeDTO(source.ActiveAnchor) : null;
            AlphaGap = source.AlphaGap;
            AlphaSeismicV = source.AlphaSeismicV;
            AnchorBrandId = source.AnchorBrandId;
            AnchorDiameter = source.AnchorDiameter;
            AnchorDiameterFixture = source.AnchorDiameterFixture;
            AnchorDiameterInsert = source.AnchorDiameterInsert;
            AnchorDisplaySize = source.AnchorDisplaySize;
            AnchorFamilyID = source.AnchorFamilyID;
            AnchorGroupID = source.AnchorGroupID;
            // AnchorID and the other ID properties are copied as plain ints. A source that was
            // never filled passes its zeros on unchanged.
            AnchorID = source.AnchorID;
            // Only the array reference is copied, so source and copy share one byte array. Writing
            // into its elements through either object changes the image seen by both; assigning a
            // new array to either property does not affect the other.
            AnchorImage = source.AnchorImage;
            AnchorLength = source.AnchorLength;
            AnchorLengthEffective = source.AnchorLengthEffective;
            AnchorMaterialForReport = source.AnchorMaterialForReport;
            Approval = source.Approval;
            // DateTime is a value type, so the three approval dates are copied outright, including
            // a DateTime.MinValue left by an unset source.
            ApprovalDateRevision = source.ApprovalDateRevision;
            ApprovalEndDate = source.ApprovalEndDate;
            ApprovalReportNumber = source.ApprovalReportNumber;
            ApprovalReportTitle = source.ApprovalReportTitle;
            ApprovalStartDate = source.ApprovalStartDate;
            AseN = source.AseN;
            AseV = source.AseV;
            BaseMaterialID = source.BaseMaterialID;
            BearingArea = source.BearingArea;
            Cac = source.Cac;
            Category = source.Category;
            CcrN = source.CcrN;
            CcrSP = source.CcrSP;
            Clearance = source.Clearance;
            Cmin = source.Cmin;
            CminS = source.CminS;
            EdgeMinGR = source.EdgeMinGR;
            SpacingMinGR = source.SpacingMinGR;
            EdgeMinGRHJ = source.EdgeMinGRHJ;
            EndMinTOW = source.EndMinTOW;
            ConnectionStyleID = source.ConnectionStyleID;
            DeckSize = source.DeckSize;
            DispDlsN = source.DispDlsN;
            DispDlsV = source.DispDlsV;
            DisplayNominalDiameter = source.DisplayNominalDiameter;
            DispUlsN = source.DispUlsN;
            DispUlsV = source.DispUlsV;
            DistanceAD = source.DistanceAD;
            DistanceAH = source.DistanceAH;
            DistanceC = source.DistanceC;
            DistanceCMax = source.DistanceCMax;
            DistanceCMin = source.DistanceCMin;
            DistanceF = source.DistanceF;
            DistanceFMax = source.DistanceFMax;
            DistanceFMin = source.DistanceFMin;
            DistanceH = source.DistanceH;
            DistanceHMax = source.DistanceHMax;
            DistanceHMin = source.DistanceHMin;
            DrillBitID = source.DrillBitID;
            EffectiveSteelArea = source.EffectiveSteelArea;
            EmbedmentEffective = source.EmbedmentEffective;
            EmbedmentNominal = source.EmbedmentNominal;
            FactorK7 = source.FactorK7;
            FutaN = source.FutaN;
            FutaV = source.FutaV;
            FyaN = source.FyaN;
            FyaV = source.FyaV;
            GammaInstMcCr = source.GammaInstMcCr;
            GammaInstMcUncr = source.GammaInstMcUncr;
            GammaInstMpCr = source.GammaInstMpCr;
            GammaInstMpUncr = source.GammaInstMpUncr;
            GammaInstMspCr = source.GammaInstMspCr;
            GammaInstMspUncr = source.GammaInstMspUncr;
            GammaInstVconc = source.GammaInstVconc;
            GammaMsN = source.GammaMsN;
            GammaMsV = source.GammaMsV;
            Hmin = source.Hmin;
            HoleDepth = source.HoleDepth;
            HoleLocationID = source.HoleLocationID;
            ImageId = source.ImageId;
            InsertFamilyID = source.InsertFamilyID;
            InsertGeometryID = source.InsertGeometryID;
            InstallationTorque = source.InstallationTorque;
            InteractionExponet = source.InteractionExponet;
            IsAnchorActive = source.IsAnchorActive;
            IsAnchorCrackApproved = source.IsAnchorCrackApproved;
            IsBrittle = source.IsBrittle;
            IsClampingRequired = source.IsClampingRequired;
            IsDuctile = source.IsDuctile;
            IsFlushMounted = source.IsFlushMounted;
            IsInteractionSP = source.IsInteractionSP;
            IsPrePositioned = source.IsPrePositioned;
            // IsSetActiveFromAnchorTree is copied as a plain flag. It is not derived from the
            // ActiveAnchor assignment above, and that assignment does not depend on it.
            IsSetActiveFromAnchorTree = source.IsSetActiveFromAnchorTree;
            IsStandoffPermitted = source.IsStandoffPermitted;
            IsThroughFixtured = source.IsThroughFixtured;
            KCP = source.KCP;
            Kcr = source.Kcr;
            Kuncr = source.Kuncr;
            KcrMetric = source.KcrMetric;
            KuncrMetric = source.KuncrMetric;
            // KmCracked returns Kcr, so this line reads source.Kcr and hands it to KmCracked's
            // setter, which compares it with the Kcr value already copied. The values match, so
            // Kcr's setter is not called again and only the KmCracked notification is attempted.
            // The next three lines behave the same way for KmUncracked, KmCrackedMetric and
            // KmUncrackedMetric.
            KmCracked = source.KmCracked;
            KmUncracked = source.KmUncracked;
            KmCrackedMetric = source.KmCrackedMetric;
            KmUncrackedMetric = source.KmUncrackedMetric;
            M0Rks = source.M0Rks;
            MaterialClassID = source.MaterialClassID;
            MaterialClassName = source.MaterialClassName;
            MaterialGrade = source.MaterialGrade;
            MaterialID = source.MaterialID;
            MaterialSteelID = source.MaterialSteelID;
            MaterialType = source.MaterialType;
            MaterialUltimate = source.MaterialUltimate;
            MaterialYield = source.MaterialYield;
            nExp = source.nExp;
            // The lower-case nExp group is copied here and its last two members at the end of the
            // constructor. The order does not matter, because these setters do not read one
            // another.
            nExpUc = source.nExpUc;
            NominalDiameter = source.NominalDiameter;
            NpCr = source.NpCr;
            NpEq = source.NpEq;
            NpEqC2 = source.NpEqC2;
            NpUncr = source.NpUncr;
            Nsa = source.Nsa;
            NutFamilyID = source.NutFamilyID;
            NutGeometryID = source.NutGeometryID;
            NutHeight = source.NutHeight;
            OrganizationAbbr = source.OrganizationAbbr;
            OrganizationAbbreviation = source.OrganizationAbbreviation;
            PsiCN = source.PsiCN;
            PsiCNM = source.PsiCNM;
            PsiCP = source.PsiCP;
            ScrN = source.ScrN;
            ScrSP = source.ScrSP;
            SettingAccessoryID = source.SettingAccessoryID;
            Smin = source.Smin;
            SminC = source.SminC;
            SpecificationID = source.SpecificationID;
            SpecificationName = source.SpecificationName;
            TestStrength = source.TestStrength;
            ThreadsPerInch = source.ThreadsPerInch;
            Vsa = source.Vsa;
            VsaEq = source.VsaEq;
            VsaEqC2 = source.VsaEqC2;
            nExpCr = source.nExpCr;
            nExpEq = source.nExpEq;
        }
        #endregion

        #region Fields
        /// <summary>
        /// Private storage for the notifying properties. Within this class these fields are touched
        /// only by their own property accessors, so any write from outside or from the copy
        /// constructor passes through a setter and its RaisePropertyChanged call.
        /// </summary>
        private int _anchorID;
        private int _anchorFamilyId;
        private int _anchorGroupId;
        private bool _isPrePositioned;
        private bool _isAnchorActive;
        private bool _isThroughFixtured;
        private bool _isFlushMounted;
        private bool _isStandoffPermitted;
        private bool _isClampingRequired;
        private bool _isAnchorCrackApproved;
        /// <summary>
        /// Diameters and lengths default to 0 until set. No setter rejects 0 or negative values.
        /// </summary>
        private double _anchorDiameter;
        private double _anchorDiameterInsert;
        private double _anchorDiameterFixture;
        private int _connectionStyleID;
        private string _anchorDisplaySize;
        private bool _isInteractionSP;
        private double _interactionExponet;
        private int _aCIMechanicalEmbedmentID;
        private int _aCIMechanicalID;
        private double _embedmentNominal;
        private double _embedmentEffective;
        private double _holeDepth;
        private double _anchorLength;
        private double _anchorLengthEffective;
        private int _category;
        /// <summary>
        /// _kuncr also backs KmUncracked, which has no field of its own. _kcr likewise backs
        /// KmCracked.
        /// </summary>
        private double _kuncr;
        private double _kcr;
        /// <summary>
        /// The metric pair is stored separately from _kuncr and _kcr, and setting one does not
        /// convert or update the other. KmUncrackedMetric and KmCrackedMetric read these two fields
        /// through their properties.
        /// </summary>
        private double _kuncrMetric;
        private double _kcrMetric;
        private int _kCP;
        private double _futaN;
        private double _nsa;
        private double _nExp;
        private double _nExpUc;
        private double _nExpCr;
        private double _nExpEq;
        private int _installationTorque;
        private double _factorK7;
        private double _fyaN;
        private double _m0Rks;
        private double _gammaMsN;
        private double _gammaMsV;
        private double _gammaInstMcUncr;
        private double _gammaInstMcCr;
        private double _gammaInstMpUncr;
        private double _gammaInstMpCr;
        private double _gammaInstMspUncr;
        private double _gammaInstMspCr;
        private double _gammaInstVconc;
        private int _aCIMechanicalMaterialID;
        private int _baseMaterialID;
        private double _hmin;
        private double _cmin;
        private double _sminC;
        private double _smin;
        private double _cminS;
        /// <summary>
        /// _cac receives only values that the Cac setter has rounded to three decimals, so it can
        /// differ from the number a caller passed in.
        /// </summary>
        private double _cac;
        private double _npUncr;
        private double _npCr;
        private double _npEq;
        private double _vsa;
        private double _vsaEq;
        private double _clearance;
        private double _fyaV;
        private double _futaV;
        private double _testStrength;
        private int _holeLocationID;
        private double _deckSize;
        private double _npEqC2;
        private double _vsaEqC2;
        private double _alphaGap;
        private double _scrN;
        private double _ccrN;
        private double _scrSP;
        private double _ccrSP;
        private double _dispDlsN;
        private double _dispUlsN;
        private double _dispDlsV;
        private double _dispUlsV;
        private int _drillBitID;
        /// <summary>
        /// Backs SettingAccessoryID. The field's lower-case spelling differs from the property
        /// name, so search by the property name when tracing writes.
        /// </summary>
        private int _settingaccessoryID;
        private int _materialID;
        private int _materialSteelID;
        private bool _isDuctile;
        private double _aseN;
        private double _aseV;
        private double _psiCN;
        private double _psiCNM;
        private double _psiCP;
        private double _abrg;
        private double _alphaSeismicV;
        /// <summary>
        /// Holds whatever array the caller supplies. The class never clones it, so the caller and
        /// this object share the same array.
        /// </summary>
        private byte[] _anchorImage;
        private int _imageId;
        /// <summary>
        /// DateTime fields default to DateTime.MinValue, which is what an approval date reads as
        /// before it is set.
        /// </summary>
        private DateTime _approvalStartDate;
        private DateTime _approvalEndDate;
        private DateTime _approvalDateRevision;
        /// <summary>
        /// String fields default to null. The string setters compare by value, so an equal string
        /// counts as unchanged for the store step.
        /// </summary>
        private string _approval;
        private string _organizationAbbreviation;
        private string _materialType;
        private string _materialClassName;
        private string _specificationName;
        private string _organizationAbbr;
        private int _nutGeometryID;
        private int _nutFamilyID;
        private double _widthAcrossFlats;
        private double _widthAcrossCorners;
        private double _nutHeight;
        private int _washerGeometryID;
        private int _washerFamilyID;
        private double _washerOD;
        private double _washerThickness;

        #endregion Fields

        #region Properties

        #region Interface Properties

        /// <summary>
        /// The setter stores the value only when it differs, but raises PropertyChanged on every
        /// call, including repeats. For example, with AnchorID at 7, setting 7 leaves the field as
        /// it is and still notifies "AnchorID"; setting 9 stores 9 and notifies once. The same
        /// store-then-notify shape recurs in the properties that follow, so listeners must tolerate
        /// notifications that carry no actual change.
        /// </summary>
        public int AnchorID
        {
            get
            {
                return _anchorID;
            }

            set
            {
                if (value != _anchorID)
                {
                    _anchorID = value;
                }
                // The name passed here must match the property name exactly, because listeners
                // match on this string. Renaming the property without updating the literal would
                // send notifications under the old name.
                RaisePropertyChanged("AnchorID");
            }
        }

        public int AnchorFamilyID
        {
            get
            {
                return _anchorFamilyId;
            }

            set
            {
                if (value != _anchorFamilyId)
                {
                    _anchorFamilyId = value;
                }
                RaisePropertyChanged("AnchorFamilyID");
            }
        }
        /// <summary>
        /// Plain auto-property that raises no notification. The copy constructor does not assign
        /// it, so a copy starts with null here whatever the source holds.
        /// </summary>
        public string AnchorGroupName { get; set; }

        /// <summary>
        /// Also an auto-property with no notification, and also not assigned by the copy
        /// constructor, so a copy reads null here.
        /// </summary>
        public string AnchorTypeName { get; set; }

        /// <summary>
        /// Same as AnchorTypeName: silent on change, and null on a copy.
        /// </summary>
        public string AnchorTypeEnglishName { get; set; }

        /// <summary>
        /// Auto-property that the copy constructor does not assign, so a copy reads 0 here even
        /// when the source holds another value.
        /// </summary>
        public int AnchorTypeID { get; set; }

        /// <summary>
        /// AnchorGroupID notifies while AnchorGroupName above does not. A listener therefore learns
        /// when the ID changes, but not when only the name changes.
        /// </summary>
        public int AnchorGroupID
        {
            get
            {
                return _anchorGroupId;
            }

            set
            {
                if (value != _anchorGroupId)
                {
                    _anchorGroupId = value;
                }
                RaisePropertyChanged("AnchorGroupID");
            }
        }
        /// <summary>
        /// Auto-property not assigned by the copy constructor, so a copy reads null here.
        /// </summary>
        public string AnchorFamilyName { get; set; }

        /// <summary>
        /// The flag properties compare the new bool with the stored one before storing. The
        /// notification follows regardless, so setting false on a fresh instance still raises
        /// "IsPrePositioned".
        /// </summary>
        public bool IsPrePositioned
        {
            get
            {
                return _isPrePositioned;
            }

            set
            {
                if (value != _isPrePositioned)
                {
                    _isPrePositioned = value;
                }
                RaisePropertyChanged("IsPrePositioned");
            }
        }

        public bool IsAnchorActive
        {
            get
            {
                return _isAnchorActive;
            }

            set
            {
                if (value != _isAnchorActive)
                {
                    _isAnchorActive = value;
                }
                RaisePropertyChanged("IsAnchorActive");
            }
        }

        public bool IsThroughFixtured
        {
            get
            {
                return _isThroughFixtured;
            }

            set
            {
                if (value != _isThroughFixtured)
                {
                    _isThroughFixtured = value;
                }
                RaisePropertyChanged("IsThroughFixtured");
            }
        }

        public bool IsFlushMounted
        {
            get
            {
                return _isFlushMounted;
            }

            set
            {
                if (value != _isFlushMounted)
                {
                    _isFlushMounted = value;
                }
                RaisePropertyChanged("IsFlushMounted");
            }
        }

        public bool IsStandoffPermitted
        {
            get
            {
                return _isStandoffPermitted;
            }

            set
            {
                if (value != _isStandoffPermitted)
                {
                    _isStandoffPermitted = value;
                }
                RaisePropertyChanged("IsStandoffPermitted");
            }
        }

        public bool IsClampingRequired
        {
            get
            {
                return _isClampingRequired;
            }

            set
            {
                if (value != _isClampingRequired)
                {
                    _isClampingRequired = value;
                }
                RaisePropertyChanged("IsClampingRequired");
            }
        }

        /// <summary>
        /// IsAnchorCrackApproved is stored on its own. Setting it does not change Kcr, KmCracked or
        /// any other property, and nothing here checks it against them.
        /// </summary>
        public bool IsAnchorCrackApproved
        {
            get
            {
                return _isAnchorCrackApproved;
            }

            set
            {
                if (value != _isAnchorCrackApproved)
                {
                    _isAnchorCrackApproved = value;
                }
                RaisePropertyChanged("IsAnchorCrackApproved");
            }
        }

        /// <summary>
        /// The quantity tag is metadata attached to the property. The setter itself stores the
        /// number exactly as passed, with no rounding or unit conversion, unlike Cac.
        /// </summary>
        [QuantityAttribute(QuantityAttribute.QuantityType.DiameterOrDistance)]
        public double AnchorDiameter
        {
            get
            {
                return _anchorDiameter;
            }

            set
            {
                if (value != _anchorDiameter)
                {
                    _anchorDiameter = value;
                }
                RaisePropertyChanged("AnchorDiameter");
            }
        }

        [QuantityAttribute(QuantityAttribute.QuantityType.DiameterOrDistance)]
        public double AnchorDiameterInsert
        {
            get
            {
                return _anchorDiameterInsert;
            }

            set
            {
                if (value != _anchorDiameterInsert)
                {
                    _anchorDiameterInsert = value;
                }
                RaisePropertyChanged("AnchorDiameterInsert");
            }
        }

        [QuantityAttribute(QuantityAttribute.QuantityType.DiameterOrDistance)]
        public double AnchorDiameterFixture
        {
            get
            {
                return _anchorDiameterFixture;
            }

            set
            {
                if (value != _anchorDiameterFixture)
                {
                    _anchorDiameterFixture = value;
                }
                RaisePropertyChanged("AnchorDiameterFixture");
            }
        }

        public int ConnectionStyleID
        {
            get
            {
                return _connectionStyleID;
            }

            set
            {
                if (value != _connectionStyleID)
                {
                    _connectionStyleID = value;
                }
                RaisePropertyChanged("ConnectionStyleID");
            }
        }

        /// <summary>
        /// String comparison with != is by value, so assigning a different string object with the
        /// same characters skips the store. A null compared with null also counts as equal. The
        /// notification is raised in both cases.
        /// </summary>
        public string AnchorDisplaySize
        {
            get
            {
                return _anchorDisplaySize;
            }

            set
            {
                if (value != _anchorDisplaySize)
                {
                    _anchorDisplaySize = value;
                }
                RaisePropertyChanged("AnchorDisplaySize");
            }
        }

        /// <summary>
        /// This setter stores the value without the inequality check used elsewhere. The observable
        /// result is the same: the field ends up holding the value and "IsInteractionSP" is raised
        /// either way.
        /// </summary>
        public bool IsInteractionSP
        {
            get
            {
                return _isInteractionSP;
            }

            set
            {
                _isInteractionSP = value;
                RaisePropertyChanged("IsInteractionSP");
            }
        }

        /// <summary>
        /// InteractionExponet is stored unconditionally. The property name and the notification
        /// string share this spelling and must stay in step.
        /// </summary>
        public double InteractionExponet
        {
            get
            {
                return _interactionExponet;
            }

            set
            {
                _interactionExponet = value;
                RaisePropertyChanged("InteractionExponet");
            }
        }

        public int ACIMechanicalEmbedmentID
        {
            get
            {
                return _aCIMechanicalEmbedmentID;
            }

            set
            {
                if (value != _aCIMechanicalEmbedmentID)
                {
                    _aCIMechanicalEmbedmentID = value;
                }
                RaisePropertyChanged("ACIMechanicalEmbedmentID");
            }
        }

        public int ACIMechanicalID
        {
            get
            {
                return _aCIMechanicalID;
            }

            set
            {
                if (value != _aCIMechanicalID)
                {
                    _aCIMechanicalID = value;
                }
                RaisePropertyChanged("ACIMechanicalID");
            }
        }

        /// <summary>
        /// EmbedmentNominal, EmbedmentEffective, HoleDepth, AnchorLength and AnchorLengthEffective
        /// are independent. No setter checks one against another, so any combination of values can
        /// be stored without error.
        /// </summary>
        [QuantityAttribute(QuantityAttribute.QuantityType.DiameterOrDistance)]
        public double EmbedmentNominal
        {
            get
            {
                return _embedmentNominal;
            }

            set
            {
                if (value != _embedmentNominal)
                {
                    _embedmentNominal = value;
                }
                RaisePropertyChanged("EmbedmentNominal");
            }
        }

        [QuantityAttribute(QuantityAttribute.QuantityType.DiameterOrDistance)]
        public double EmbedmentEffective
        {
            get
            {
                return _embedmentEffective;
            }

            set
            {
                if (value != _embedmentEffective)
                {
                    _embedmentEffective = value;
                }
                RaisePropertyChanged("EmbedmentEffective");
            }
        }

        [QuantityAttribute(QuantityAttribute.QuantityType.DiameterOrDistance)]
        public double HoleDepth
        {
            get
            {
                return _holeDepth;
            }

            set
            {
                if (value != _holeDepth)
                {
                    _holeDepth = value;
                }
                RaisePropertyChanged("HoleDepth");
            }
        }

        [QuantityAttribute(QuantityAttribute.QuantityType.DiameterOrDistance)]
        public double AnchorLength
        {
            get
            {
                return _anchorLength;
            }

            set
            {
                if (value != _anchorLength)
                {
                    _anchorLength = value;
                }
                RaisePropertyChanged("AnchorLength");
            }
        }

        [QuantityAttribute(QuantityAttribute.QuantityType.DiameterOrDistance)]
        public double AnchorLengthEffective
        {
            get
            {
                return _anchorLengthEffective;
            }

            set
            {
                if (value != _anchorLengthEffective)
                {
                    _anchorLengthEffective = value;
                }
                RaisePropertyChanged("AnchorLengthEffective");
            }
        }

        /// <summary>
        /// Category is an int that defaults to 0. The class attaches no meaning to particular
        /// values.
        /// </summary>
        public int Category
        {
            get
            {
                return _category;
            }

            set
            {
                if (value != _category)
                {
                    _category = value;
                }
                RaisePropertyChanged("Category");
            }
        }

        /// <summary>
        /// Kuncr's own setter raises only "Kuncr". A listener watching KmUncracked is therefore not
        /// told when Kuncr is set directly, even though KmUncracked then returns the new value.
        /// </summary>
        public double Kuncr
        {
            get
            {
                return _kuncr;
            }

            set
            {
                if (value != _kuncr)
                {
                    _kuncr = value;
                }
                RaisePropertyChanged("Kuncr");
            }
        }

        /// <summary>
        /// As with Kuncr, a direct set raises only "Kcr", although KmCracked reads this value.
        /// </summary>
        public double Kcr
        {
            get
            {
                return _kcr;
            }

            set
            {
                if (value != _kcr)
                {
                    _kcr = value;
                }
                RaisePropertyChanged("Kcr");
            }
        }
        /// <summary>
        /// KuncrMetric and Kuncr are separate numbers with no link kept between them. A caller who
        /// uses both must update each one itself.
        /// </summary>
        public double KuncrMetric
        {
            get
            {
                return _kuncrMetric;
            }

            set
            {
                if (value != _kuncrMetric)
                {
                    _kuncrMetric = value;
                }
                RaisePropertyChanged("KuncrMetric");
            }
        }

        public double KcrMetric
        {
            get
            {
                return _kcrMetric;
            }

            set
            {
                if (value != _kcrMetric)
                {
                    _kcrMetric = value;
                }
                RaisePropertyChanged("KcrMetric");
            }
        }

        /// <summary>
        /// Alias with no storage of its own: the getter returns Kuncr, and the setter writes
        /// through Kuncr's setter, so both names always read the same number.
        /// </summary>
        public double KmUncracked
        {
            get
            {
                return Kuncr;
            }
            set
            {
                // Trace: with Kuncr at 3.0, setting KmUncracked to 4.5 calls Kuncr's setter, which
                // stores 4.5 and raises "Kuncr", and then "KmUncracked" is raised. Setting 3.0
                // instead skips the inner setter, so only "KmUncracked" is raised.
                if (value != Kuncr)
                {
                    Kuncr = value;
                }
                RaisePropertyChanged("KmUncracked");
            }
        }

        /// <summary>
        /// Same alias shape over Kcr. A new value raises "Kcr" from the inner setter and then
        /// "KmCracked"; an equal value raises only "KmCracked".
        /// </summary>
        public double KmCracked
        {
            get
            {
                return Kcr;
            }
            set
            {
                if (value != Kcr)
                {
                    Kcr = value;
                }
                RaisePropertyChanged("KmCracked");
            }
        }

        /// <summary>
        /// Alias over KuncrMetric. The metric and non-metric aliases do not affect each other, so
        /// setting KmUncrackedMetric leaves Kuncr and KmUncracked unchanged.
        /// </summary>
        public double KmUncrackedMetric
        {
            get
            {
                return KuncrMetric;
            }
            set
            {
                if (value != KuncrMetric)
                {
                    KuncrMetric = value;
                }
                RaisePropertyChanged("KmUncrackedMetric");
            }
        }

        /// <summary>
        /// Alias over KcrMetric. A changed value raises "KcrMetric" and then "KmCrackedMetric".
        /// </summary>
        public double KmCrackedMetric
        {
            get
            {
                return KcrMetric;
            }
            set
            {
                if (value != KcrMetric)
                {
                    KcrMetric = value;
                }
                RaisePropertyChanged("KmCrackedMetric");
            }
        }

        /// <summary>
        /// KCP is an int, unlike the double K values near it. Assigning a double requires an
        /// explicit cast, which truncates toward zero, so 2.9 becomes 2.
        /// </summary>
        public int KCP
        {
            get
            {
                return _kCP;
            }

            set
            {
                if (value != _kCP)
                {
                    _kCP = value;
                }
                RaisePropertyChanged("KCP");
            }
        }

        /// <summary>
        /// FutaN is stored as given. It notifies, while MaterialUltimate further down is an
        /// auto-property, and the class does not link the two.
        /// </summary>
        [QuantityAttribute(QuantityAttribute.QuantityType.Steel, 19)]
        public double FutaN
        {
            get
            {
                return _futaN;
            }

            set
            {
                if (value != _futaN)
                {
                    _futaN = value;
                }
                RaisePropertyChanged("FutaN");
            }
        }

        /// <summary>
        /// Nsa is stored without conversion and is not derived from FutaN, AseN or any other
        /// property.
        /// </summary>
        [QuantityAttribute(QuantityAttribute.QuantityType.Force)]
        public double Nsa
        {
            get
            {
                return _nsa;
            }

            set
            {
                if (value != _nsa)
                {
                    _nsa = value;
                }
                RaisePropertyChanged("Nsa");
            }
        }

        /// <summary>
        /// The lower-case names nExp, nExpUc, nExpCr and nExpEq are used as they stand in the
        /// notification strings, so bindings must use the same casing.
        /// </summary>
        public double nExp
        {
            get
            {
                return _nExp;
            }

            set
            {
                if (value != _nExp)
                {
                    _nExp = value;
                }
                RaisePropertyChanged("nExp");
            }
        }

        public double nExpUc
        {
            get
            {
                return _nExpUc;
            }

            set
            {
                if (value != _nExpUc)
                {
                    _nExpUc = value;
                }
                RaisePropertyChanged("nExpUc");
            }
        }

        public double nExpCr
        {
            get
            {
                return _nExpCr;
            }

            set
            {
                if (value != _nExpCr)
                {
                    _nExpCr = value;
                }
                RaisePropertyChanged("nExpCr");
            }
        }

        public double nExpEq
        {
            get
            {
                return _nExpEq;
            }

            set
            {
                if (value != _nExpEq)
                {
                    _nExpEq = value;
                }
                RaisePropertyChanged("nExpEq");
            }
        }

        /// <summary>
        /// InstallationTorque is an int, so fractional values cannot be held. A double source must
        /// be cast, which truncates toward zero.
        /// </summary>
        public int InstallationTorque
        {
            get
            {
                return _installationTorque;
            }

            set
            {
                if (value != _installationTorque)
                {
                    _installationTorque = value;
                }
                RaisePropertyChanged("InstallationTorque");
            }
        }

        public double FactorK7
        {
            get
            {
                return _factorK7;
            }

            set
            {
                if (value != _factorK7)
                {
                    _factorK7 = value;
                }
                RaisePropertyChanged("FactorK7");
            }
        }

        /// <summary>
        /// This has a backing field and raises notification. It is assigned in the copy
        /// constructor, so a copy holds the source's value here.
        /// </summary>
        public double FyaN
        {
            get
            {
                return _fyaN;
            }

            set
            {
                if (value != _fyaN)
                {
                    _fyaN = value;
                }
                RaisePropertyChanged("FyaN");
            }
        }

        public double M0Rks
        {
            get
            {
                return _m0Rks;
            }

            set
            {
                if (value != _m0Rks)
                {
                    _m0Rks = value;
                }
                RaisePropertyChanged("M0Rks");
            }
        }

        /// <summary>
        /// GammaMsN and GammaMsV are stored separately. Neither setter reads or adjusts the other.
        /// </summary>
        public double GammaMsN
        {
            get
            {
                return _gammaMsN;
            }

            set
            {
                if (value != _gammaMsN)
                {
                    _gammaMsN = value;
                }
                RaisePropertyChanged("GammaMsN");
            }
        }

        public double GammaMsV
        {
            get
            {
                return _gammaMsV;
            }

            set
            {
                if (value != _gammaMsV)
                {
                    _gammaMsV = value;
                }
                RaisePropertyChanged("GammaMsV");
            }
        }
        /// <summary>
        /// The six GammaInst values are stored side by side, and no relation is enforced between
        /// the Cr and Uncr members of each pair.
        /// </summary>
        public double GammaInstMcUncr
        {
            get
            {
                return _gammaInstMcUncr;
            }

            set
            {
                if (value != _gammaInstMcUncr)
                {
                    _gammaInstMcUncr = value;
                }
                RaisePropertyChanged("GammaInstMcUncr");
            }
        }

        public double GammaInstMcCr
        {
            get
            {
                return _gammaInstMcCr;
            }

            set
            {
                if (value != _gammaInstMcCr)
                {
                    _gammaInstMcCr = value;
                }
                RaisePropertyChanged("GammaInstMcCr");
            }
        }

        public double GammaInstMpUncr
        {
            get
            {
                return _gammaInstMpUncr;
            }

            set
            {
                if (value != _gammaInstMpUncr)
                {
                    _gammaInstMpUncr = value;
                }
                RaisePropertyChanged("GammaInstMpUncr");
            }
        }

        public double GammaInstMpCr
        {
            get
            {
                return _gammaInstMpCr;
            }

            set
            {
                if (value != _gammaInstMpCr)
                {
                    _gammaInstMpCr = value;
                }
                RaisePropertyChanged("GammaInstMpCr");
            }
        }

        public double GammaInstMspUncr
        {
            get
            {
                return _gammaInstMspUncr;
            }

            set
            {
                if (value != _gammaInstMspUncr)
                {
                    _gammaInstMspUncr = value;
                }
                RaisePropertyChanged("GammaInstMspUncr");
            }
        }

        public double GammaInstMspCr
        {
            get
            {
                return _gammaInstMspCr;
            }

            set
            {
                if (value != _gammaInstMspCr)
                {
                    _gammaInstMspCr = value;
                }
                RaisePropertyChanged("GammaInstMspCr");
            }
        }

        public double GammaInstVconc
        {
            get
            {
                return _gammaInstVconc;
            }

            set
            {
                if (value != _gammaInstVconc)
                {
                    _gammaInstVconc = value;
                }
                RaisePropertyChanged("GammaInstVconc");
            }
        }

        /// <summary>
        /// ACIMechanicalMaterialID, BaseMaterialID and MaterialID are unrelated ints as far as this
        /// class goes. Setting one never changes another.
        /// </summary>
        public int ACIMechanicalMaterialID
        {
            get
            {
                return _aCIMechanicalMaterialID;
            }

            set
            {
                if (value != _aCIMechanicalMaterialID)
                {
                    _aCIMechanicalMaterialID = value;
                }
                RaisePropertyChanged("ACIMechanicalMaterialID");
            }
        }

        public int BaseMaterialID
        {
            get
            {
                return _baseMaterialID;
            }

            set
            {
                if (value != _baseMaterialID)
                {
                    _baseMaterialID = value;
                }
                RaisePropertyChanged("BaseMaterialID");
            }
        }

        /// <summary>
        /// Hmin, Cmin, SminC, Smin and CminS are independent stored numbers. No setter checks any
        /// of them against another value.
        /// </summary>
        [QuantityAttribute(QuantityAttribute.QuantityType.DiameterOrDistance)]
        public double Hmin
        {
            get
            {
                return _hmin;
            }

            set
            {
                if (value != _hmin)
                {
                    _hmin = value;
                }
                RaisePropertyChanged("Hmin");
            }
        }

        [QuantityAttribute(QuantityAttribute.QuantityType.DiameterOrDistance)]
        public double Cmin
        {
            get
            {
                return _cmin;
            }

            set
            {
                if (value != _cmin)
                {
                    _cmin = value;
                }
                RaisePropertyChanged("Cmin");
            }
        }

        /// <summary>
        /// EdgeMinGR, SpacingMinGR, EdgeMinGRHJ and EndMinTOW carry the same quantity tag as the
        /// notifying distances, but they are auto-properties, so changing them raises nothing.
        /// </summary>
        [QuantityAttribute(QuantityAttribute.QuantityType.DiameterOrDistance)]
        public double EdgeMinGR { get; set; }

        [QuantityAttribute(QuantityAttribute.QuantityType.DiameterOrDistance)]
        public double SpacingMinGR { get; set; }

        [QuantityAttribute(QuantityAttribute.QuantityType.DiameterOrDistance)]
        public double EdgeMinGRHJ { get; set; }

        [QuantityAttribute(QuantityAttribute.QuantityType.DiameterOrDistance)]
        public double EndMinTOW { get; set; }

        [QuantityAttribute(QuantityAttribute.QuantityType.DiameterOrDistance)]
        public double SminC
        {
            get
            {
                return _sminC;
            }

            set
            {
                if (value != _sminC)
                {
                    _sminC = value;
                }
                RaisePropertyChanged("SminC");
            }
        }

        [QuantityAttribute(QuantityAttribute.QuantityType.DiameterOrDistance)]
        public double Smin
        {
            get
            {
                return _smin;
            }

            set
            {
                if (value != _smin)
                {
                    _smin = value;
                }
                RaisePropertyChanged("Smin");
            }
        }

        [QuantityAttribute(QuantityAttribute.QuantityType.DiameterOrDistance)]
        public double CminS
        {
            get
            {
                return _cminS;
            }

            set
            {
                if (value != _cminS)
                {
                    _cminS = value;
                }
                RaisePropertyChanged("CminS");
            }
        }

        /// <summary>
        /// Cac is the only property in this class whose setter alters the value before storing it.
        /// The value is rounded to three decimal places with Math.Round, whose default rule sends
        /// exact midpoints to the even digit.
        /// </summary>
        [QuantityAttribute(QuantityAttribute.QuantityType.DiameterOrDistance)]
        public double Cac
        {
            get
            {
                return _cac;
            }

            set
            {
                // The change check compares the raw value with the stored, rounded one. With _cac
                // at 1.235, setting 1.2351 passes the check and stores Math.Round(1.2351, 3),
                // which is 1.235 again; setting 1.235 skips the store. In both cases "Cac" is
                // raised.
                if (value != _cac)
                {
                    // Both branches round to three decimals, so a value such as 4.12345 is stored
                    // as 4.123 whatever ToCurrentDesignUnit holds.
                    if (Shared.Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        _cac = Math.Round(value, 3);
                    }
                    else
                    {
                        _cac = Math.Round(value, 3);
                    }
                }
                RaisePropertyChanged("Cac");
            }
        }

        /// <summary>
        /// NpUncr, NpCr and NpEq are stored without conversion, and the class does not relate them
        /// to one another or to the cracked flag.
        /// </summary>
        [QuantityAttribute(QuantityAttribute.QuantityType.Force)]
        public double NpUncr
        {
            get
            {
                return _npUncr;
            }

            set
            {
                if (value != _npUncr)
                {
                    _npUncr = value;
                }
                RaisePropertyChanged("NpUncr");
            }
        }

        [QuantityAttribute(QuantityAttribute.QuantityType.Force)]
        public double NpCr
        {
            get
            {
                return _npCr;
            }

            set
            {
                if (value != _npCr)
                {
                    _npCr = value;
                }
                RaisePropertyChanged("NpCr");
            }
        }

        [QuantityAttribute(QuantityAttribute.QuantityType.Force)]
        public double NpEq
        {
            get
            {
                return _npEq;
            }

            set
            {
                if (value != _npEq)
                {
                    _npEq = value;
                }
                RaisePropertyChanged("NpEq");
            }
        }

        /// <summary>
        /// Vsa and VsaEq are independent stored values. Setting Vsa does not update VsaEq or
        /// VsaEqC2.
        /// </summary>
        [QuantityAttribute(QuantityAttribute.QuantityType.Force)]
        public double Vsa
        {
            get
            {
                return _vsa;
            }

            set
            {
                if (value != _vsa)
                {
                    _vsa = value;
                }
                RaisePropertyChanged("Vsa");
            }
        }

        [QuantityAttribute(QuantityAttribute.QuantityType.Force)]
        public double VsaEq
        {
            get
            {
                return _vsaEq;
            }

            set
            {
                if (value != _vsaEq)
                {
                    _vsaEq = value;
                }
                RaisePropertyChanged("VsaEq");
            }
        }

        [QuantityAttribute(QuantityAttribute.QuantityType.DiameterOrDistance)]
        public double Clearance
        {
            get
            {
                return _clearance;
            }

            set
            {
                if (value != _clearance)
                {
                    _clearance = value;
                }
                RaisePropertyChanged("Clearance");
            }
        }

        /// <summary>
        /// FyaV, FutaV, TestStrength, HoleLocationID, DeckSize and the properties down to DispUlsV
        /// store their value unconditionally. Their notification behaviour matches the guarded
        /// setters, since the event fires on every set either way.
        /// </summary>
        [QuantityAttribute(QuantityAttribute.QuantityType.Steel, 19)]
        public double FyaV
        {
            get
            {
                return _fyaV;
            }

            set
            {
                _fyaV = value;
                RaisePropertyChanged("FyaV");
            }
        }

        [QuantityAttribute(QuantityAttribute.QuantityType.Steel, 19)]
        public double FutaV
        {
            get
            {
                return _futaV;
            }

            set
            {
                _futaV = value;
                RaisePropertyChanged("FutaV");
            }
        }

        [QuantityAttribute(QuantityAttribute.QuantityType.Steel, 26)]
        public double TestStrength
        {
            get
            {
                return _testStrength;
            }

            set
            {
                _testStrength = value;
                RaisePropertyChanged("TestStrength");
            }
        }

        /// <summary>
        /// HoleLocationID is an int with 0 as its default. The class gives no meaning to particular
        /// values.
        /// </summary>
        public int HoleLocationID
        {
            get
            {
                return _holeLocationID;
            }

            set
            {
                _holeLocationID = value;
                RaisePropertyChanged("HoleLocationID");
            }
        }

        [QuantityAttribute(QuantityAttribute.QuantityType.DiameterOrDistance)]
        public double DeckSize
        {
            get
            {
                return _deckSize;
            }

            set
            {
                _deckSize = value;
                RaisePropertyChanged("DeckSize");
            }
        }

        /// <summary>
        /// NpEqC2 and VsaEqC2 carry no QuantityAttribute, unlike NpEq and VsaEq, so reflection over
        /// that attribute finds none on these two.
        /// </summary>
        public double NpEqC2
        {
            get
            {
                return _npEqC2;
            }

            set
            {
                _npEqC2 = value;
                RaisePropertyChanged("NpEqC2");
            }
        }

        public double VsaEqC2
        {
            get
            {
                return _vsaEqC2;
            }

            set
            {
                _vsaEqC2 = value;
                RaisePropertyChanged("VsaEqC2");
            }
        }

        public double AlphaGap
        {
            get
            {
                return _alphaGap;
            }

            set
            {
                _alphaGap = value;
                RaisePropertyChanged("AlphaGap");
            }
        }

        /// <summary>
        /// ScrN, CcrN, ScrSP and CcrSP are plain stored doubles. They have no quantity tag and no
        /// link to the Smin or Cmin values above.
        /// </summary>
        public double ScrN
        {
            get
            {
                return _scrN;
            }

            set
            {
                _scrN = value;
                RaisePropertyChanged("ScrN");
            }
        }

        public double CcrN
        {
            get
            {
                return _ccrN;
            }

            set
            {
                _ccrN = value;
                RaisePropertyChanged("CcrN");
            }
        }

        public double ScrSP
        {
            get
            {
                return _scrSP;
            }

            set
            {
                _scrSP = value;
                RaisePropertyChanged("ScrSP");
            }
        }

        public double CcrSP
        {
            get
            {
                return _ccrSP;
            }

            set
            {
                _ccrSP = value;
                RaisePropertyChanged("CcrSP");
            }
        }

        /// <summary>
        /// The four displacement values are stored as given, and none of them has a quantity tag.
        /// </summary>
        public double DispDlsN
        {
            get
            {
                return _dispDlsN;
            }

            set
            {
                _dispDlsN = value;
                RaisePropertyChanged("DispDlsN");
            }
        }

        public double DispUlsN
        {
            get
            {
                return _dispUlsN;
            }

            set
            {
                _dispUlsN = value;
                RaisePropertyChanged("DispUlsN");
            }
        }

        public double DispDlsV
        {
            get
            {
                return _dispDlsV;
            }

            set
            {
                _dispDlsV = value;
                RaisePropertyChanged("DispDlsV");
            }
        }

        public double DispUlsV
        {
            get
            {
                return _dispUlsV;
            }

            set
            {
                _dispUlsV = value;
                RaisePropertyChanged("DispUlsV");
            }
        }

        /// <summary>
        /// ID properties default to 0 on a new instance, and the class does not distinguish 0 from
        /// a real identifier.
        /// </summary>
        public int DrillBitID
        {
            get
            {
                return _drillBitID;
            }

            set
            {
                if (value != _drillBitID)
                {
                    _drillBitID = value;
                }
                RaisePropertyChanged("DrillBitID");
            }
        }

        public int SettingAccessoryID
        {
            get
            {
                return _settingaccessoryID;
            }

            set
            {
                if (value != _settingaccessoryID)
                {
                    _settingaccessoryID = value;
                }
                RaisePropertyChanged("SettingAccessoryID");
            }
        }

        /// <summary>
        /// MaterialID and MaterialSteelID are separate stored ints. Neither setter touches the
        /// other or the material name strings.
        /// </summary>
        public int MaterialID
        {
            get
            {
                return _materialID;
            }

            set
            {
                if (value != _materialID)
                {
                    _materialID = value;
                }
                RaisePropertyChanged("MaterialID");
            }
        }

        public int MaterialSteelID
        {
            get
            {
                return _materialSteelID;
            }

            set
            {
                if (value != _materialSteelID)
                {
                    _materialSteelID = value;
                }
                RaisePropertyChanged("MaterialSteelID");
            }
        }

        /// <summary>
        /// IsDuctile notifies and IsBrittle further down does not. The two flags are stored
        /// separately, so both may be true, or both false, at once.
        /// </summary>
        public bool IsDuctile
        {
            get
            {
                return _isDuctile;
            }

            set
            {
                if (value != _isDuctile)
                {
                    _isDuctile = value;
                }
                RaisePropertyChanged("IsDuctile");
            }
        }

        /// <summary>
        /// AseN and AseV are separate area values, and neither is derived from EffectiveSteelArea.
        /// </summary>
        [QuantityAttribute(QuantityAttribute.QuantityType.Area)]
        public double AseN
        {
            get
            {
                return _aseN;
            }

            set
            {
                if (value != _aseN)
                {
                    _aseN = value;
                }
                RaisePropertyChanged("AseN");
            }
        }

        [QuantityAttribute(QuantityAttribute.QuantityType.Area)]
        public double AseV
        {
            get
            {
                return _aseV;
            }

            set
            {
                if (value != _aseV)
                {
                    _aseV = value;
                }
                RaisePropertyChanged("AseV");
            }
        }

        /// <summary>
        /// PSIcn is The modification factor for the pullout strength of a single adhesive anchor in cracked concrete to account for the influence of sustained load already present in the case the anchor is installed in a cracked concrete member (type B).
        /// Values:1,0, 0.86, 0.72, and 0.57 correspond to the values of NcrC,sus/Na
        /// </summary>
        public double PsiCN
        {
            get
            {
                return _psiCN;
            }

            set
            {
                if (value != _psiCN)
                {
                    _psiCN = value;
                }
                RaisePropertyChanged("PsiCN");
            }
        }

        /// <summary>
        /// is the modification factor for the pullout strength of a single adhesive anchor in cracked concrete to account for the influence of sustained load already present in the case the anchor is installed in a uncracked (monolithic) concrete member (type A).
        /// Values: 1.4,1.2,1.0, 0.86, 0.72, 0.58,0.58 correspond to the values of NcrM,sus/Na
        /// </summary>
        public double PsiCNM
        {
            get
            {
                return _psiCNM;
            }

            set
            {
                if (value != _psiCNM)
                {
                    _psiCNM = value;
                }
                RaisePropertyChanged("PsiCNM");
            }
        }

        /// <summary>
        ///  ΨcP is the modification factor for the pullout strength of a single adhesive anchor in cracked concrete to account for the influence of sustained load already present in the case the anchor is installed in a cracked concrete member(type B)
        /// </summary>
        public double PsiCP
        {
            get
            {
                return _psiCP;
            }

            set
            {
                if (value != _psiCP)
                {
                    _psiCP = value;
                }
                RaisePropertyChanged("PsiCP");
            }
        }

        /// <summary>
        /// Abrg and BearingArea are separate properties with the same area tag. One notifies and
        /// the other does not, and neither is derived from the other.
        /// </summary>
        [QuantityAttribute(QuantityAttribute.QuantityType.Area)]
        public double Abrg
        {
            get
            {
                return _abrg;
            }

            set
            {
                if (value != _abrg)
                {
                    _abrg = value;
                }
                RaisePropertyChanged("Abrg");
            }
        }

        /// <summary>
        ///  is the adjustment factor of the nominal shear strength for the effect of concrete cracking on seismically loaded short bolts
        /// </summary>
        public double AlphaSeismicV
        {
            get
            {
                return _alphaSeismicV;
            }

            set
            {
                if (value != _alphaSeismicV)
                {
                    _alphaSeismicV = value;
                }
                RaisePropertyChanged("AlphaSeismicV");
            }
        }

        /// <summary>
        /// MaterialClassID through AnchorBrandName are auto-properties with no notification. The
        /// copy constructor assigns all of them except AnchorBrandName.
        /// </summary>
        public int MaterialClassID { get; set; }

        public int SpecificationID { get; set; }

        public string MaterialGrade { get; set; }

        /// <summary>
        /// MaterialYield and MaterialUltimate are stored apart from FyaN, FyaV, FutaN and FutaV.
        /// Setting one group does not update the other.
        /// </summary>
        [QuantityAttribute(QuantityAttribute.QuantityType.Steel)]
        public double MaterialYield { get; set; }

        [QuantityAttribute(QuantityAttribute.QuantityType.Steel)]
        public double MaterialUltimate { get; set; }

        public bool IsBrittle { get; set; }

        public int InsertGeometryID { get; set; }

        public int InsertFamilyID { get; set; }

        [QuantityAttribute(QuantityAttribute.QuantityType.DiameterOrDistance)]
        public double NominalDiameter { get; set; }

        /// <summary>
        /// DisplayNominalDiameter is stored as its own string. Setting NominalDiameter does not
        /// update it.
        /// </summary>
        public string DisplayNominalDiameter { get; set; }

        public double ThreadsPerInch { get; set; }

        [QuantityAttribute(QuantityAttribute.QuantityType.Area)]
        public double EffectiveSteelArea { get; set; }

        /// <summary>
        /// DistanceF, DistanceC and DistanceH each have Min and Max companions, but nothing keeps a
        /// value between its bounds; all three of each set are independent.
        /// </summary>
        [QuantityAttribute(QuantityAttribute.QuantityType.DiameterOrDistance)]
        public double DistanceF { get; set; }

        [QuantityAttribute(QuantityAttribute.QuantityType.DiameterOrDistance)]
        public double DistanceFMin { get; set; }

        [QuantityAttribute(QuantityAttribute.QuantityType.DiameterOrDistance)]
        public double DistanceFMax { get; set; }

        [QuantityAttribute(QuantityAttribute.QuantityType.DiameterOrDistance)]
        public double DistanceC { get; set; }

        [QuantityAttribute(QuantityAttribute.QuantityType.DiameterOrDistance)]
        public double DistanceCMin { get; set; }

        [QuantityAttribute(QuantityAttribute.QuantityType.DiameterOrDistance)]
        public double DistanceCMax { get; set; }

        [QuantityAttribute(QuantityAttribute.QuantityType.DiameterOrDistance)]
        public double DistanceH { get; set; }

        [QuantityAttribute(QuantityAttribute.QuantityType.DiameterOrDistance)]
        public double DistanceHMin { get; set; }

        [QuantityAttribute(QuantityAttribute.QuantityType.DiameterOrDistance)]
        public double DistanceHMax { get; set; }

        [QuantityAttribute(QuantityAttribute.QuantityType.DiameterOrDistance)]
        public double DistanceAH { get; set; }

        [QuantityAttribute(QuantityAttribute.QuantityType.DiameterOrDistance)]
        public double DistanceAD { get; set; }

        [QuantityAttribute(QuantityAttribute.QuantityType.Area)]
        public double BearingArea { get; set; }

        public int AnchorBrandId { get; set; }

        /// <summary>
        /// Auto-property not assigned by the copy constructor, so a copy reads null here even
        /// though AnchorBrandId is copied.
        /// </summary>
        public string AnchorBrandName { get; set; }

        /// <summary>
        /// AnchorImage holds a caller-supplied array. ImageId is a separate int, and setting one
        /// does not change the other.
        /// </summary>
        public byte[] AnchorImage
        {
            get
            {
                return _anchorImage;
            }

            set
            {
                // For a byte array, != compares references. A different array with identical bytes
                // therefore counts as a change and is stored, while refilling the same array in
                // place and assigning it back skips the store.
                if (value != _anchorImage)
                {
                    _anchorImage = value;
                }
                RaisePropertyChanged("AnchorImage");
            }
        }

        public int ImageId
        {
            get
            {
                return _imageId;
            }

            set
            {
                if (value != _imageId)
                {
                    _imageId = value;
                }
                RaisePropertyChanged("ImageId");
            }
        }

        /// <summary>
        /// No ordering is enforced between ApprovalStartDate, ApprovalEndDate and
        /// ApprovalDateRevision. Any combination of dates, including DateTime.MinValue, is stored
        /// as given.
        /// </summary>
        public DateTime ApprovalStartDate
        {
            get
            {
                return _approvalStartDate;
            }

            set
            {
                if (value != _approvalStartDate)
                {
                    _approvalStartDate = value;
                }
                RaisePropertyChanged("ApprovalStartDate");
            }
        }

        public DateTime ApprovalEndDate
        {
            get
            {
                return _approvalEndDate;
            }

            set
            {
                if (value != _approvalEndDate)
                {
                    _approvalEndDate = value;
                }
                RaisePropertyChanged("ApprovalEndDate");
            }
        }

        public DateTime ApprovalDateRevision
        {
            get
            {
                return _approvalDateRevision;
            }

            set
            {
                if (value != _approvalDateRevision)
                {
                    _approvalDateRevision = value;
                }
                RaisePropertyChanged("ApprovalDateRevision");
            }
        }

        /// <summary>
        /// Approval notifies, but ApprovalReportNumber and ApprovalReportTitle below do not, even
        /// though the copy constructor copies all three.
        /// </summary>
        public string Approval
        {
            get
            {
                return _approval;
            }

            set
            {
                if (value != _approval)
                {
                    _approval = value;
                }
                RaisePropertyChanged("Approval");
            }
        }

        public string ApprovalReportNumber { get; set; }

        public string ApprovalReportTitle { get; set; }

        public string OrganizationAbbreviation
        {
            get
            {
                return _organizationAbbreviation;
            }

            set
            {
                if (value != _organizationAbbreviation)
                {
                    _organizationAbbreviation = value;
                }
                RaisePropertyChanged("OrganizationAbbreviation");
            }
        }

        /// <summary>
        /// MaterialType and MaterialClassName are stored strings. Setting MaterialClassID does not
        /// update the name, and the reverse does not happen either.
        /// </summary>
        public string MaterialType
        {
            get
            {
                return _materialType;
            }

            set
            {
                if (value != _materialType)
                {
                    _materialType = value;
                }
                RaisePropertyChanged("MaterialType");
            }
        }

        public string MaterialClassName
        {
            get
            {
                return _materialClassName;
            }

            set
            {
                if (value != _materialClassName)
                {
                    _materialClassName = value;
                }
                RaisePropertyChanged("MaterialClassName");
            }
        }

        /// <summary>
        /// SpecificationName is stored unconditionally and is not kept in step with
        /// SpecificationID.
        /// </summary>
        public string SpecificationName
        {
            get
            {
                return _specificationName;
            }

            set
            {
                _specificationName = value;
                RaisePropertyChanged("SpecificationName");
            }
        }

        /// <summary>
        /// OrganizationAbbr and OrganizationAbbreviation are two independent strings. Both are
        /// copied, and neither setter writes the other.
        /// </summary>
        public string OrganizationAbbr
        {
            get
            {
                return _organizationAbbr;
            }

            set
            {
                _organizationAbbr = value;
                RaisePropertyChanged("OrganizationAbbr");
            }
        }

        /// <summary>
        /// For some reason, 'AnchorMaterial' is defined differently for the Report, so we use this new property.
        /// </summary>
        public string AnchorMaterialForReport { get; set; }


        /// <summary>
        /// ActiveAnchor is an auto-property, so replacing it raises no PropertyChanged. It is the
        /// one reference-type property that the copy constructor rebuilds rather than shares.
        /// </summary>
        public AnchorTree.AnchorSizeDTO ActiveAnchor { get; set; } = null;

        /// <summary>
        /// A plain flag. Setting it does not assign or clear ActiveAnchor.
        /// </summary>
        public bool IsSetActiveFromAnchorTree { get; set; } = false;

        public int NutGeometryID
        {
            get
            {
                return _nutGeometryID;
            }

            set
            {
                if (value != _nutGeometryID)
                {
                    _nutGeometryID = value;
                }
                RaisePropertyChanged("NutGeometryID");
            }
        }
        /// <summary>
        /// NutGeometryID and NutFamilyID are stored separately. Neither setter validates the pair
        /// or changes the nut dimensions below.
        /// </summary>
        public int NutFamilyID
        {
            get
            {
                return _nutFamilyID;
            }

            set
            {
                if (value != _nutFamilyID)
                {
                    _nutFamilyID = value;
                }
                RaisePropertyChanged("NutFamilyID");
            }
        }

        /// <summary>
        /// WidthAcrossFlats, WidthAcrossCorners and NutHeight have no quantity tag. No relation
        /// between flats and corners is checked.
        /// </summary>
        public double WidthAcrossFlats
        {
            get
            {
                return _widthAcrossFlats;
            }

            set
            {
                if (value != _widthAcrossFlats)
                {
                    _widthAcrossFlats = value;
                }
                RaisePropertyChanged("WidthAcrossFlats");
            }
        }

        public double WidthAcrossCorners
        {
            get
            {
                return _widthAcrossCorners;
            }

            set
            {
                if (value != _widthAcrossCorners)
                {
                    _widthAcrossCorners = value;
                }
                RaisePropertyChanged("WidthAcrossCorners");
            }
        }

        public double NutHeight
        {
            get
            {
                return _nutHeight;
            }

            set
            {
                if (value != _nutHeight)
                {
                    _nutHeight = value;
                }
                RaisePropertyChanged("NutHeight");
            }
        }

        public int WasherGeometryID
        {
            get
            {
                return _washerGeometryID;
            }

            set
            {
                if (value != _washerGeometryID)
                {
                    _washerGeometryID = value;
                }
                RaisePropertyChanged("WasherGeometryID");
            }
        }

        public int WasherFamilyID
        {
            get
            {
                return _washerFamilyID;
            }

            set
            {
                if (value != _washerFamilyID)
                {
                    _washerFamilyID = value;
                }
                RaisePropertyChanged("WasherFamilyID");
            }
        }

        /// <summary>
        /// WasherOD and WasherThickness have no quantity tag and are not derived from
        /// WasherGeometryID or WasherFamilyID.
        /// </summary>
        public double WasherOD
        {
            get
            {
                return _washerOD;
            }

            set
            {
                if (value != _washerOD)
                {
                    _washerOD = value;
                }
                RaisePropertyChanged("WasherOD");
            }
        }

        public double WasherThickness
        {
            get
            {
                return _washerThickness;
            }

            set
            {
                if (value != _washerThickness)
                {
                    _washerThickness = value;
                }
                RaisePropertyChanged("WasherThickness");
            }
        }

        #endregion Interface Properties

        #endregion

        #region Additional Methods

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Field-like event that is null until something subscribes, which is why
        /// RaisePropertyChanged uses the null-conditional call.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Central notifier for the notifying setters. It passes this object as sender and the name
        /// string unchanged, so a misspelt literal reaches listeners exactly as written.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            // The ?. operator reads PropertyChanged once, so an unsubscribe on another thread
            // between the check and the call cannot cause a NullReferenceException. Handlers run
            // synchronously on the setter's thread. The field is already written by then, so an
            // exception from a handler leaves the new value stored and propagates out of the
            // setter.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion INotifyPropertyChanged Members

        #endregion Additional Methods

    }
}
