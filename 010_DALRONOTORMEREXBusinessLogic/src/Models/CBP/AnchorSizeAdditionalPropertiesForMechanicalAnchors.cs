/*
 * Holds the catalogue data for one mechanical anchor size as a single bindable record. The data
 * covers identifiers, geometry, design factors, steel and concrete values, approval details, and
 * nut and washer dimensions. Most values sit in private fields behind setters that store the value
 * and then call RaisePropertyChanged with the property's own name. The auto-properties and FutaV
 * notify nobody. The copy constructor rebuilds an instance by running the source's values through
 * those setters. It gives the copy its own AnchorSize but shares the image byte array. The four Km
 * properties are aliases over the Kuncr, Kcr, KuncrMetric and KcrMetric storage, so each pair
 * always reads the same value.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.CustomAttributes;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace DALRONO.TORMEREX.BusinessLogic.Models.CBP
{
    /// <summary>
    /// Carries both [Serializable] and public read/write properties with a public parameterless
    /// constructor, so the type fits binary formatters as well as XmlSerializer. Members marked
    /// XmlIgnore are left out of XML only.
    /// </summary>
    [Serializable]
    public class AnchorSizeAdditionalPropertiesForMechanicalAnchors : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields for the notifying properties. Until a setter runs they hold the language
        /// defaults: 0 for numbers and IDs, false for flags, null for strings and the image, and
        /// DateTime.MinValue for the approval dates.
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
        private double _anchorDiameter;
        private double _anchorDiameterInsert;
        private double _anchorDiameterFixture;
        private int _connectionStyleID;
        private String _anchorDisplaySize;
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
        private double _kuncr;
        private double _kcr;
        private double _kuncrMetric;
        private double _kcrMetric;
        private int _kCP;
        private double _futaN;
        private double _nsa;
        private double _nExp;
        private double _nExpUc;
        private double _nExpCr;
        private double _nExpEq;

        /// <summary>
        /// Installation, partial-factor, concrete-edge, strength and displacement values. The
        /// setters store them exactly as given, apart from _cac, which its setter rounds.
        /// </summary>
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

        /// <summary>
        /// Drill bit, setting accessory and material identifiers, plus the ductility flag.
        /// IsBrittle at the end of the class is a separate auto-property, so nothing here keeps the
        /// two flags opposite.
        /// </summary>
        private int _drillBitID;
        private int _settingaccessoryID;
        private int _materialID;
        private int _materialSteelID;
        private bool _isDuctile;

        /// <summary>
        /// Steel areas, psi factors, bearing area, the seismic shear factor, image data and
        /// approval dates.
        /// </summary>
        private double _aseN;
        private double _aseV;
        private double _psiCN;
        private double _psiCNM;
        private double _psiCP;
        private double _abrg;
        private double _alphaSeismicV;
        private byte[] _anchorImage;
        private int _imageId;
        private DateTime _approvalStartDate;
        private DateTime _approvalEndDate;

        /// <summary>
        /// Approval text, organisation and material names, then nut and washer geometry.
        /// _organizationAbbreviation and _organizationAbbr are independent fields with no code
        /// linking them.
        /// </summary>
        private DateTime _approvalDateRevision;
        private String _approval;
        private String _organizationAbbreviation;
        private String _materialType;
        private String _materialClassName;
        private String _specificationName;
        private String _organizationAbbr;
        private int _nutGeometryID;
        private int _nutFamilyID;
        private double _widthAcrossFlats;
        private double _widthAcrossCorners;
        private double _nutHeight;
        private int _washerGeometryID;
        private int _washerFamilyID;
        private double _washerOD;
        private double _washerThickness;

        /// <summary>
        /// Field-like event that stays null until a listener subscribes, so RaisePropertyChanged
        /// does nothing for an instance nobody observes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Public parameterless constructor. XmlSerializer needs it to create instances while
        /// reading, and it leaves every value at its default.
        /// </summary>
        public AnchorSizeAdditionalPropertiesForMechanicalAnchors() { }

        /// <summary>
        /// Copy constructor: copies each listed property of source by going through this instance's
        /// setters, so setter logic such as Cac rounding runs again on the copy.
        /// </summary>
        public AnchorSizeAdditionalPropertiesForMechanicalAnchors(AnchorSizeAdditionalPropertiesForMechanicalAnchors source)
        {
            // Rejects a null source up front. Without this, the first property read would fail
            // with a NullReferenceException instead of naming the argument.
            if (source == null) { throw new ArgumentNullException("source"); }

            // No listener can subscribe before the constructor returns, so the notifications these
            // setter calls raise go nowhere. The order of the assignments has no effect except
            // within the Km alias pairs.
            Abrg = source.Abrg;
            WidthAcrossFlats = source.WidthAcrossFlats;
            WidthAcrossCorners = source.WidthAcrossCorners;
            WasherThickness = source.WasherThickness;
            WasherOD = source.WasherOD;
            WasherGeometryID = source.WasherGeometryID;
            WasherFamilyID = source.WasherFamilyID;
            ACIMechanicalEmbedmentID = source.ACIMechanicalEmbedmentID;
            ACIMechanicalID = source.ACIMechanicalID;
            ACIMechanicalMaterialID = source.ACIMechanicalMaterialID;
            // Builds a new AnchorSize from the source's one through the AnchorSize constructor, so
            // the copy does not hold the same AnchorSize object. A null ActiveAnchor stays null.
            ActiveAnchor = source.ActiveAnchor != null ? new BusinessObjects.AnchorTree.AnchorSize(source.ActiveAnchor) : null;
            AlphaGap = source.AlphaGap;
            AlphaSeismicV = source.AlphaSeismicV;
            AnchorBrandId = source.AnchorBrandId;
            AnchorDiameter = source.AnchorDiameter;
            AnchorDiameterFixture = source.AnchorDiameterFixture;
            AnchorDiameterInsert = source.AnchorDiameterInsert;
            AnchorDisplaySize = source.AnchorDisplaySize;
            AnchorFamilyID = source.AnchorFamilyID;
            AnchorGroupID = source.AnchorGroupID;
            AnchorID = source.AnchorID;
            // Arrays are reference types, so this copies the reference only. Both instances then
            // point at one byte array, and changing its contents through either instance is
            // visible in the other.
            AnchorImage = source.AnchorImage;
            AnchorLength = source.AnchorLength;
            AnchorLengthEffective = source.AnchorLengthEffective;
            // Strings are immutable, so sharing the same string instances between source and copy
            // cannot leak later edits from one to the other.
            AnchorMaterialForReport = source.AnchorMaterialForReport;
            Approval = source.Approval;
            ApprovalDateRevision = source.ApprovalDateRevision;
            ApprovalEndDate = source.ApprovalEndDate;
            ApprovalReportNumber = source.ApprovalReportNumber;
            ApprovalReportTitle = source.ApprovalReportTitle;
            ApprovalStartDate = source.ApprovalStartDate;
            AseN = source.AseN;
            AseV = source.AseV;
            BaseMaterialID = source.BaseMaterialID;
            BearingArea = source.BearingArea;
            // The value passes through the Cac setter again. A source value that is already
            // rounded to three decimals comes through unchanged, for example 12.346 stays 12.346.
            Cac = source.Cac;
            Category = source.Category;
            CcrN = source.CcrN;
            CcrSP = source.CcrSP;
            Clearance = source.Clearance;
            Cmin = source.Cmin;
            CminS = source.CminS;
            // These four geometry limits are auto-properties, so the copy is a plain field store
            // with no notification.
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
            FyaN = source.FyaN;
            FutaN = source.FutaN;
            FutaV = source.FutaV;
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
            // Copied although it is XmlIgnore, so the flag survives copying in memory but not an
            // XML round trip.
            IsSetActiveFromAnchorTree = source.IsSetActiveFromAnchorTree;
            IsStandoffPermitted = source.IsStandoffPermitted;
            IsThroughFixtured = source.IsThroughFixtured;
            KCP = source.KCP;
            // Kcr, Kuncr and the two metric values are written here and then again through their
            // Km aliases. Because both names share one field, the second write finds an equal
            // value and only raises the alias's notification.
            Kcr = source.Kcr;
            Kuncr = source.Kuncr;
            KcrMetric = source.KcrMetric;
            KuncrMetric = source.KuncrMetric;
            // Each Km alias reads and writes the Kcr or Kuncr storage. Copying it after the K
            // value stores the same number a second time, and leaving these lines out would not
            // change the copy's values.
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
            // The lower-case nExp names are the real property names and must be used exactly as
            // written.
            nExp = source.nExp;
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
            // nExpCr and nExpEq are assigned last. Their setters are independent of the others, so
            // their position in the list does not matter.
            nExpCr = source.nExpCr;
            nExpEq = source.nExpEq;
        }

        /// <summary>
        /// Shows the setter pattern used across the class. The comparison only decides whether the
        /// field is written, and RaisePropertyChanged runs on every assignment. Setting AnchorID to
        /// 5 twice therefore raises two "AnchorID" notifications, although the field changes once.
        /// </summary>
        public int AnchorID
        {
            get { return _anchorID; }
            set
            {
                if (value != _anchorID)
                {
                    _anchorID = value;
                }
                RaisePropertyChanged("AnchorID");
            }
        }

        /// <summary>
        /// The property is spelled AnchorFamilyID but its field is _anchorFamilyId. The string
        /// passed to RaisePropertyChanged follows the property name, which is what bindings match
        /// on.
        /// </summary>
        public int AnchorFamilyID
        {
            get { return _anchorFamilyId; }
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
        /// AnchorGroupName, AnchorTypeName, AnchorTypeEnglishName, AnchorTypeID and
        /// AnchorFamilyName are auto-properties: they raise no notification and are not assigned by
        /// the copy constructor, so a copy starts with null or 0 for them.
        /// </summary>
        public String AnchorGroupName { get; set; }

        public String AnchorTypeName { get; set; }

        public String AnchorTypeEnglishName { get; set;}

        public int AnchorTypeID { get; set; }

        /// <summary>
        /// The field is _anchorGroupId while the property and the notification use AnchorGroupID. A
        /// rename has to keep the literal in step with the property, not with the field.
        /// </summary>
        public int AnchorGroupID
        {
            get { return _anchorGroupId; }
            set
            {
                if (value != _anchorGroupId)
                {
                    _anchorGroupId = value;
                }
                RaisePropertyChanged("AnchorGroupID");
            }
        }

        public String AnchorFamilyName { get; set; }

        /// <summary>
        /// The flag setters from here down follow the AnchorID pattern. Assigning false to a flag
        /// that is already false still notifies listeners.
        /// </summary>
        public bool IsPrePositioned
        {
            get { return _isPrePositioned; }
            set
            {
                if (value != _isPrePositioned)
                {
                    _isPrePositioned = value;
                }
                RaisePropertyChanged("IsPrePositioned");
            }
        }


        /// <summary>
        /// Plain stored flag with no link to IsSetActiveFromAnchorTree or ActiveAnchor. Setting it
        /// changes nothing else on the object.
        /// </summary>
        public bool IsAnchorActive
        {
            get { return _isAnchorActive; }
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
            get { return _isThroughFixtured; }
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
            get { return _isFlushMounted; }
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
            get { return _isStandoffPermitted; }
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
            get { return _isClampingRequired; }
            set
            {
                if (value != _isClampingRequired)
                {
                    _isClampingRequired = value;
                }
                RaisePropertyChanged("IsClampingRequired");
            }
        }

        public bool IsAnchorCrackApproved
        {
            get { return _isAnchorCrackApproved; }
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
        /// The Quantity attribute tags the value with a quantity kind and a second argument, here
        /// Length and -1, for code that reads the attribute. The getter and setter themselves apply
        /// no unit conversion.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double AnchorDiameter
        {
            get { return _anchorDiameter; }
            set
            {
                if (value != _anchorDiameter)
                {
                    _anchorDiameter = value;
                }
                RaisePropertyChanged("AnchorDiameter");
            }
        }

        /// <summary>
        /// Stored independently of AnchorDiameter and AnchorDiameterFixture. Nothing in this class
        /// derives one diameter from another.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double AnchorDiameterInsert
        {
            get { return _anchorDiameterInsert; }
            set
            {
                if (value != _anchorDiameterInsert)
                {
                    _anchorDiameterInsert = value;
                }
                RaisePropertyChanged("AnchorDiameterInsert");
            }
        }

        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double AnchorDiameterFixture
        {
            get { return _anchorDiameterFixture; }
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
            get { return _connectionStyleID; }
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
        /// For strings, != compares contents, so assigning an equal string leaves the stored
        /// instance in place. Null is accepted and stored like any other value.
        /// </summary>
        public String AnchorDisplaySize
        {
            get { return _anchorDisplaySize; }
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
        /// This setter writes without a comparison. The observable result matches the guarded
        /// setters, since storing an equal value changes nothing and the notification runs either
        /// way.
        /// </summary>
        public bool IsInteractionSP
        {
            get { return _isInteractionSP; }
            set
            {
                _isInteractionSP = value;
                RaisePropertyChanged("IsInteractionSP");
            }
        }

        /// <summary>
        /// The name InteractionExponet is the actual property name, and bindings or XML elements
        /// refer to it with this spelling.
        /// </summary>
        public double InteractionExponet
        {
            get { return _interactionExponet; }
            set
            {
                _interactionExponet = value;
                RaisePropertyChanged("InteractionExponet");
            }
        }

        /// <summary>
        /// The ACIMechanical identifiers are plain integers. The class does not check them against
        /// any table, and 0 remains the value when no identifier was set.
        /// </summary>
        public int ACIMechanicalEmbedmentID
        {
            get { return _aCIMechanicalEmbedmentID; }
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
            get { return _aCIMechanicalID; }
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
        /// Nominal and effective embedment are separate stored values. Nothing here computes one
        /// from the other or checks their order.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double EmbedmentNominal
        {
            get { return _embedmentNominal; }
            set
            {
                if (value != _embedmentNominal)
                {
                    _embedmentNominal = value;
                }
                RaisePropertyChanged("EmbedmentNominal");
            }
        }

        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double EmbedmentEffective
        {
            get { return _embedmentEffective; }
            set
            {
                if (value != _embedmentEffective)
                {
                    _embedmentEffective = value;
                }
                RaisePropertyChanged("EmbedmentEffective");
            }
        }

        /// <summary>
        /// HoleDepth carries no relation to the embedment values inside this class. Any check that
        /// the hole is deep enough has to happen elsewhere.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double HoleDepth
        {
            get { return _holeDepth; }
            set
            {
                if (value != _holeDepth)
                {
                    _holeDepth = value;
                }
                RaisePropertyChanged("HoleDepth");
            }
        }

        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double AnchorLength
        {
            get { return _anchorLength; }
            set
            {
                if (value != _anchorLength)
                {
                    _anchorLength = value;
                }
                RaisePropertyChanged("AnchorLength");
            }
        }

        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double AnchorLengthEffective
        {
            get { return _anchorLengthEffective; }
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
        /// Category is stored as an integer only. No range check is applied, so any int, including
        /// 0 or a negative value, is accepted.
        /// </summary>
        public int Category
        {
            get { return _category; }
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
        /// Kuncr holds the value that KmUncracked also exposes, so changing either one changes what
        /// both return.
        /// </summary>
        public double Kuncr
        {
            get { return _kuncr; }
            set
            {
                if (value != _kuncr)
                {
                    _kuncr = value;
                }
                RaisePropertyChanged("Kuncr");
            }
        }

        public double Kcr
        {
            get { return _kcr; }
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
        /// The metric K values are stored separately from Kuncr and Kcr. The class performs no
        /// conversion between them, so the two sets can disagree.
        /// </summary>
        public double KuncrMetric
        {
            get { return _kuncrMetric; }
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
            get { return _kcrMetric; }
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
        /// Alias over Kuncr. Example: with Kuncr at 17, setting KmUncracked to 24 runs the Kuncr
        /// setter, which stores 24 and raises "Kuncr", and then "KmUncracked" is raised. Setting 24
        /// again skips the inner call and raises only "KmUncracked".
        /// </summary>
        public double KmUncracked
        {
            get { return Kuncr; }
            set
            {
                if (value != Kuncr)
                {
                    Kuncr = value;
                }
                RaisePropertyChanged("KmUncracked");
            }
        }

        /// <summary>
        /// Alias over Kcr. Reads always match Kcr, and a change made here raises the "Kcr"
        /// notification before the "KmCracked" one.
        /// </summary>
        public double KmCracked
        {
            get { return Kcr; }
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
        /// Alias over KuncrMetric: the getter returns KuncrMetric, and a differing value is stored
        /// through the KuncrMetric setter.
        /// </summary>
        public double KmUncrackedMetric
        {
            get { return KuncrMetric; }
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
        /// Alias over KcrMetric. Listeners watching either name are told when the value changes
        /// through this property.
        /// </summary>
        public double KmCrackedMetric
        {
            get { return KcrMetric; }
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
        /// KCP is held as an int. A fractional value must be cast before assignment, and the cast
        /// drops the fraction.
        /// </summary>
        public int KCP
        {
            get { return _kCP; }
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
        /// Tagged as Pressure with 19 as the second attribute argument. The number is passed
        /// through to whatever reads the attribute and is not used inside this class.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Pressure, 19)]
        public double FutaN
        {
            get { return _futaN; }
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
        /// Nsa and the Np and Vsa values below are tagged LengthThin. The setters store the raw
        /// number, and any use of the tag happens outside this class.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.LengthThin, -1)]
        public double Nsa
        {
            get { return _nsa; }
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
        /// Plain stored exponent. The four nExp variants are separate values, and none of them
        /// falls back to another when left at 0.
        /// </summary>
        public double nExp
        {
            get { return _nExp; }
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
            get { return _nExpUc; }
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
            get { return _nExpCr; }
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
            get { return _nExpEq; }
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
        /// Stored as an int, so a torque that arrives as a double must be cast first, and the cast
        /// truncates it. For example, 40.9 becomes 40.
        /// </summary>
        public int InstallationTorque
        {
            get { return _installationTorque; }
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
            get { return _factorK7; }
            set
            {
                if (value != _factorK7)
                {
                    _factorK7 = value;
                }
                RaisePropertyChanged("FactorK7");
            }
        }


        public double FyaN
        {
            get { return _fyaN; }
            set
            {
                if (value != _fyaN)
                {
                    _fyaN = value;
                }
                RaisePropertyChanged("FyaN");
            }
        }

        /// <summary>
        /// M0Rks has no Quantity tag, so code that picks properties by that attribute will not find
        /// it.
        /// </summary>
        public double M0Rks
        {
            get { return _m0Rks; }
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
        /// The Gamma factors are stored as given. No check keeps them positive, so a 0 left over
        /// from defaults reaches any code that divides by them.
        /// </summary>
        public double GammaMsN
        {
            get { return _gammaMsN; }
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
            get { return _gammaMsV; }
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
        /// The six GammaInst values split by suffix into uncracked and cracked pairs. Each one is
        /// independent, and the class never copies an uncracked value into its cracked partner.
        /// </summary>
        public double GammaInstMcUncr
        {
            get { return _gammaInstMcUncr; }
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
            get { return _gammaInstMcCr; }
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
            get { return _gammaInstMpUncr; }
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
            get { return _gammaInstMpCr; }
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
            get { return _gammaInstMspUncr; }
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
            get { return _gammaInstMspCr; }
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
            get { return _gammaInstVconc; }
            set
            {
                if (value != _gammaInstVconc)
                {
                    _gammaInstVconc = value;
                }
                RaisePropertyChanged("GammaInstVconc");
            }
        }

        public int ACIMechanicalMaterialID
        {
            get { return _aCIMechanicalMaterialID; }
            set
            {
                if (value != _aCIMechanicalMaterialID)
                {
                    _aCIMechanicalMaterialID = value;
                }
                RaisePropertyChanged("ACIMechanicalMaterialID");
            }
        }

        /// <summary>
        /// BaseMaterialID is a plain stored identifier, separate from MaterialID, MaterialSteelID
        /// and ACIMechanicalMaterialID.
        /// </summary>
        public int BaseMaterialID
        {
            get { return _baseMaterialID; }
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
        /// Temperature range, concrete state and state code (Sts) a catalogue row is approved for;
        /// the comparison report prefers the row matching the design's. Lookups.db's rows carry
        /// none, so they stay unset.
        /// </summary>
        public string TempRange { get; set; }
        /// <summary>
        /// Like TempRange, this auto-property raises no notification and is not assigned by the
        /// copy constructor, so a copy starts with null here.
        /// </summary>
        public string ConcreteState { get; set; }
        /// <summary>
        /// Auto-property with no notification. The copy constructor does not assign it, so a copy
        /// starts at 0.
        /// </summary>
        public int Sts { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double Hmin
        {
            get { return _hmin; }
            set
            {
                if (value != _hmin)
                {
                    _hmin = value;
                }
                RaisePropertyChanged("Hmin");
            }
        }

        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double Cmin
        {
            get { return _cmin; }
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
        /// EdgeMinGR, SpacingMinGR, EdgeMinGRHJ and EndMinTOW are auto-properties: tagged as
        /// lengths, copied by the copy constructor, but silent to PropertyChanged listeners.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double EdgeMinGR { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double SpacingMinGR { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double EdgeMinGRHJ { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double EndMinTOW { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double SminC
        {
            get { return _sminC; }
            set
            {
                if (value != _sminC)
                {
                    _sminC = value;
                }
                RaisePropertyChanged("SminC");
            }
        }

        /// <summary>
        /// Smin and SminC, like Cmin and CminS, are stored side by side with no rule between them
        /// enforced here.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double Smin
        {
            get { return _smin; }
            set
            {
                if (value != _smin)
                {
                    _smin = value;
                }
                RaisePropertyChanged("Smin");
            }
        }

        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double CminS
        {
            get { return _cminS; }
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
        /// Setter rounds the incoming value to three decimals with Math.Round, so 5.43219 is stored
        /// as 5.432. The comparison uses the unrounded value, so assigning 5.4321 over a stored
        /// 5.432 rewrites the same 5.432 and notifies.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double Cac
        {
            get { return _cac; }
            set
            {
                if (value != _cac)
                {
                    // Whatever Globals.Default.ToCurrentDesignUnit returns, the stored value ends
                    // up rounded to three decimal places. Math.Round without a mode rounds exact
                    // midpoints to the even digit.
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        _cac = Math.Round(value, 3);
                    }

                    else
                    {
                        _cac = Math.Round(value, 3);
                    }
                }
                // Raised whether or not the value changed, matching the other guarded setters.
                RaisePropertyChanged("Cac");
            }
        }

        [Quantity(QuantityAttribute.QuantityType.LengthThin, -1)]
        public double NpUncr
        {
            get { return _npUncr; }
            set
            {
                if (value != _npUncr)
                {
                    _npUncr = value;
                }
                RaisePropertyChanged("NpUncr");
            }
        }

        [Quantity(QuantityAttribute.QuantityType.LengthThin, -1)]
        public double NpCr
        {
            get { return _npCr; }
            set
            {
                if (value != _npCr)
                {
                    _npCr = value;
                }
                RaisePropertyChanged("NpCr");
            }
        }

        [Quantity(QuantityAttribute.QuantityType.LengthThin, -1)]
        public double NpEq
        {
            get { return _npEq; }
            set
            {
                if (value != _npEq)
                {
                    _npEq = value;
                }
                RaisePropertyChanged("NpEq");
            }
        }

        [Quantity(QuantityAttribute.QuantityType.LengthThin, -1)]
        public double Vsa
        {
            get { return _vsa; }
            set
            {
                if (value != _vsa)
                {
                    _vsa = value;
                }
                RaisePropertyChanged("Vsa");
            }
        }

        [Quantity(QuantityAttribute.QuantityType.LengthThin, -1)]
        public double VsaEq
        {
            get { return _vsaEq; }
            set
            {
                if (value != _vsaEq)
                {
                    _vsaEq = value;
                }
                RaisePropertyChanged("VsaEq");
            }
        }

        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double Clearance
        {
            get { return _clearance; }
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
        /// FyaV is written unconditionally and then notified. Its steel values are independent of
        /// FyaN and FutaN.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Pressure, 19)]
        public double FyaV
        {
            get { return _fyaV; }
            set
            {
                _fyaV = value;
                RaisePropertyChanged("FyaV");
            }
        }

        /// <summary>
        /// This setter only stores the value and calls RaisePropertyChanged for nothing, so a bound
        /// view does not learn that FutaV changed.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Pressure, 19)]
        public double FutaV
        {
            get { return _futaV; }
            set
            {
                _futaV = value;
            }
        }

        /// <summary>
        /// The Quantity tag here passes 26 as its second argument, unlike the -1 or 19 used
        /// elsewhere. This class only carries the number and never reads it.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Pressure, 26)]
        public double TestStrength
        {
            get { return _testStrength; }
            set
            {
                _testStrength = value;
                RaisePropertyChanged("TestStrength");
            }
        }

        /// <summary>
        /// Plain integer identifier, stored without a comparison and then notified.
        /// </summary>
        public int HoleLocationID
        {
            get { return _holeLocationID; }
            set
            {
                _holeLocationID = value;
                RaisePropertyChanged("HoleLocationID");
            }
        }

        /// <summary>
        /// DeckSize is tagged as a length. The default 0 is indistinguishable from an explicit zero
        /// in this class.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DeckSize
        {
            get { return _deckSize; }
            set
            {
                _deckSize = value;
                RaisePropertyChanged("DeckSize");
            }
        }


        /// <summary>
        /// NpEqC2 and VsaEqC2 carry no Quantity tag, unlike NpEq and VsaEq, so attribute-driven
        /// code treats them differently.
        /// </summary>
        public double NpEqC2
        {
            get { return _npEqC2; }
            set
            {
                _npEqC2 = value;
                RaisePropertyChanged("NpEqC2");
            }
        }


        public double VsaEqC2
        {
            get { return _vsaEqC2; }
            set
            {
                _vsaEqC2 = value;
                RaisePropertyChanged("VsaEqC2");
            }
        }

        /// <summary>
        /// Stored and notified on every assignment. No range is enforced, so any double, including
        /// 0 or a negative value, is kept.
        /// </summary>
        public double AlphaGap
        {
            get { return _alphaGap; }
            set
            {
                _alphaGap = value;
                RaisePropertyChanged("AlphaGap");
            }
        }


        /// <summary>
        /// The critical spacing and edge values ScrN, CcrN, ScrSP and CcrSP are plain doubles
        /// without a Quantity tag.
        /// </summary>
        public double ScrN
        {
            get { return _scrN; }
            set
            {
                _scrN = value;
                RaisePropertyChanged("ScrN");
            }
        }

        public double CcrN
        {
            get { return _ccrN; }
            set
            {
                _ccrN = value;
                RaisePropertyChanged("CcrN");
            }
        }

        public double ScrSP
        {
            get { return _scrSP; }
            set
            {
                _scrSP = value;
                RaisePropertyChanged("ScrSP");
            }
        }


        public double CcrSP
        {
            get { return _ccrSP; }
            set
            {
                _ccrSP = value;
                RaisePropertyChanged("CcrSP");
            }
        }


        /// <summary>
        /// The four displacement values are stored independently and without a Quantity tag, so no
        /// attribute-driven handling applies to them.
        /// </summary>
        public double DispDlsN
        {
            get { return _dispDlsN; }
            set
            {
                _dispDlsN = value;
                RaisePropertyChanged("DispDlsN");
            }
        }

        public double DispUlsN
        {
            get { return _dispUlsN; }
            set
            {
                _dispUlsN = value;
                RaisePropertyChanged("DispUlsN");
            }
        }

        public double DispDlsV
        {
            get { return _dispDlsV; }
            set
            {
                _dispDlsV = value;
                RaisePropertyChanged("DispDlsV");
            }
        }

        public double DispUlsV
        {
            get { return _dispUlsV; }
            set
            {
                _dispUlsV = value;
                RaisePropertyChanged("DispUlsV");
            }
        }

        /// <summary>
        /// DrillBitID and SettingAccessoryID use the guarded pattern. Assigning the current value
        /// still raises their notification.
        /// </summary>
        public int DrillBitID
        {
            get { return _drillBitID; }
            set
            {
                if (value != _drillBitID)
                {
                    _drillBitID = value;
                }
                RaisePropertyChanged("DrillBitID");
            }
        }

        /// <summary>
        /// The field is spelled _settingaccessoryID while the property and its notification use
        /// SettingAccessoryID.
        /// </summary>
        public int SettingAccessoryID
        {
            get { return _settingaccessoryID; }
            set
            {
                if (value != _settingaccessoryID)
                {
                    _settingaccessoryID = value;
                }
                RaisePropertyChanged("SettingAccessoryID");
            }
        }

        public int MaterialID
        {
            get { return _materialID; }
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
            get { return _materialSteelID; }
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
        /// IsDuctile and IsBrittle are separate flags. The class lets both be true or both be
        /// false, and the copy constructor copies each as is.
        /// </summary>
        public bool IsDuctile
        {
            get { return _isDuctile; }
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
        /// AseN and AseV are separate area values tagged Area. Neither is derived from
        /// EffectiveSteelArea or from the other.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Area, -1)]
        public double AseN
        {
            get { return _aseN; }
            set
            {
                if (value != _aseN)
                {
                    _aseN = value;
                }
                RaisePropertyChanged("AseN");
            }
        }

        [Quantity(QuantityAttribute.QuantityType.Area, -1)]
        public double AseV
        {
            get { return _aseV; }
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
        /// The psi factors are stored as given. A default of 0 means unset to this class, which has
        /// no separate missing marker.
        /// </summary>
        public double PsiCN
        {
            get { return _psiCN; }
            set
            {
                if (value != _psiCN)
                {
                    _psiCN = value;
                }
                RaisePropertyChanged("PsiCN");
            }
        }


        public double PsiCNM
        {
            get { return _psiCNM; }
            set
            {
                if (value != _psiCNM)
                {
                    _psiCNM = value;
                }
                RaisePropertyChanged("PsiCNM");
            }
        }

        public double PsiCP
        {
            get { return _psiCP; }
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
        /// Abrg and BearingArea are both area-tagged but are stored in different places, the first
        /// with notification and the second as an auto-property. Nothing keeps them equal.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Area, -1)]
        public double Abrg
        {
            get { return _abrg; }
            set
            {
                if (value != _abrg)
                {
                    _abrg = value;
                }
                RaisePropertyChanged("Abrg");
            }
        }


        public double AlphaSeismicV
        {
            get { return _alphaSeismicV; }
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
        /// The material and insert identifiers and values from here through BearingArea are
        /// auto-properties. The copy constructor copies them, but listeners get no change
        /// notification.
        /// </summary>
        public int MaterialClassID { get; set; }
        public int SpecificationID { get; set; }
        public String MaterialGrade { get; set; }

        /// <summary>
        /// Pressure-tagged with -1 as the second argument, the same tag used by MaterialUltimate.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Pressure, -1)]
        public double MaterialYield { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Pressure, -1)]
        public double MaterialUltimate { get; set; }
        public bool IsBrittle { get; set; }
        public int InsertGeometryID { get; set; }
        public int InsertFamilyID { get; set; }
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double NominalDiameter { get; set; }

        /// <summary>
        /// A display string kept alongside the numeric NominalDiameter. The class does not format
        /// one from the other.
        /// </summary>
        public String DisplayNominalDiameter { get; set; }
        public double ThreadsPerInch { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Area, -1)]
        public double EffectiveSteelArea { get; set; }

        /// <summary>
        /// The Distance values come in base, Min and Max triples, and nothing here keeps the base
        /// value between its Min and Max.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceF { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceFMin { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceFMax { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceC { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceCMin { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceCMax { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceH { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceHMin { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceHMax { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceAH { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceAD { get; set; }

        [Quantity(QuantityAttribute.QuantityType.Area, -1)]
        public double BearingArea { get; set; }

        /// <summary>
        /// AnchorBrandId is copied by the copy constructor, but AnchorBrandName is not, so a copy
        /// has the ID with a null name.
        /// </summary>
        public int AnchorBrandId { get; set; }
        public String AnchorBrandName { get; set; }

        /// <summary>
        /// For arrays, != compares references, not contents. A new array holding the same bytes
        /// counts as different and replaces the stored one. XmlSerializer writes this array as
        /// base64 text.
        /// </summary>
        public byte[] AnchorImage
        {
            get { return _anchorImage; }
            set
            {
                if (value != _anchorImage)
                {
                    _anchorImage = value;
                }
                RaisePropertyChanged("AnchorImage");
            }
        }

        /// <summary>
        /// ImageId is stored next to AnchorImage, and the class does not require the two to match.
        /// </summary>
        public int ImageId
        {
            get { return _imageId; }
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
        /// DateTime equality compares ticks and ignores Kind, so a local and a UTC value with the
        /// same ticks are treated as equal. An unset date reads as DateTime.MinValue.
        /// </summary>
        public DateTime ApprovalStartDate
        {
            get { return _approvalStartDate; }
            set
            {
                if (value != _approvalStartDate)
                {
                    _approvalStartDate = value;
                }
                RaisePropertyChanged("ApprovalStartDate");
            }
        }

        /// <summary>
        /// No check orders ApprovalEndDate after ApprovalStartDate. Both default to
        /// DateTime.MinValue.
        /// </summary>
        public DateTime ApprovalEndDate
        {
            get { return _approvalEndDate; }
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
            get { return _approvalDateRevision; }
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
        /// Approval is the notifying text value. ApprovalReportNumber and ApprovalReportTitle below
        /// are auto-properties, copied by the copy constructor but never notified.
        /// </summary>
        public String Approval
        {
            get { return _approval; }
            set
            {
                if (value != _approval)
                {
                    _approval = value;
                }
                RaisePropertyChanged("Approval");
            }
        }

        public String ApprovalReportNumber { get; set; }
        public String ApprovalReportTitle { get; set; }

        /// <summary>
        /// OrganizationAbbreviation and OrganizationAbbr are two separate properties with separate
        /// fields. Setting one leaves the other as it was.
        /// </summary>
        public String OrganizationAbbreviation
        {
            get { return _organizationAbbreviation; }
            set
            {
                if (value != _organizationAbbreviation)
                {
                    _organizationAbbreviation = value;
                }
                RaisePropertyChanged("OrganizationAbbreviation");
            }
        }

        public String MaterialType
        {
            get { return _materialType; }
            set
            {
                if (value != _materialType)
                {
                    _materialType = value;
                }
                RaisePropertyChanged("MaterialType");
            }
        }

        public String MaterialClassName
        {
            get { return _materialClassName; }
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
        /// Stored without a comparison. For strings, the notification outcome is the same as in the
        /// guarded setters.
        /// </summary>
        public String SpecificationName
        {
            get { return _specificationName; }
            set
            {
                _specificationName = value;
                RaisePropertyChanged("SpecificationName");
            }
        }

        public String OrganizationAbbr
        {
            get { return _organizationAbbr; }
            set
            {
                _organizationAbbr = value;
                RaisePropertyChanged("OrganizationAbbr");
            }
        }

        /// <summary>
        /// Auto-property that the copy constructor copies by reference, which is harmless for an
        /// immutable string.
        /// </summary>
        public String AnchorMaterialForReport { get; set; }

        /// <summary>
        /// XmlIgnore keeps XmlSerializer from writing or reading this object, so after XML
        /// deserialization it is null until code assigns it again.
        /// </summary>
        [XmlIgnore]
        public BusinessObjects.AnchorTree.AnchorSize ActiveAnchor { get; set; }

        /// <summary>
        /// Excluded from XML like ActiveAnchor, so a deserialized instance starts with this flag
        /// false.
        /// </summary>
        [XmlIgnore]
        public bool IsSetActiveFromAnchorTree { get; set; }

        /// <summary>
        /// The nut and washer geometry values below use the guarded, always-notifying setter
        /// pattern and carry no Quantity tag.
        /// </summary>
        public int NutGeometryID
        {
            get { return _nutGeometryID; }
            set
            {
                if (value != _nutGeometryID)
                {
                    _nutGeometryID = value;
                }
                RaisePropertyChanged("NutGeometryID");
            }
        }

        public int NutFamilyID
        {
            get { return _nutFamilyID; }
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
        /// WidthAcrossFlats and WidthAcrossCorners are stored separately. Nothing derives one from
        /// the other or checks their relative size.
        /// </summary>
        public double WidthAcrossFlats
        {
            get { return _widthAcrossFlats; }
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
            get { return _widthAcrossCorners; }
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
            get { return _nutHeight; }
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
            get { return _washerGeometryID; }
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
            get { return _washerFamilyID; }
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
        /// WasherOD and WasherThickness are plain doubles. Zero is the unset value, and nothing
        /// checks it against the anchor diameter.
        /// </summary>
        public double WasherOD
        {
            get { return _washerOD; }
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
            get { return _washerThickness; }
            set
            {
                if (value != _washerThickness)
                {
                    _washerThickness = value;
                }
                RaisePropertyChanged("WasherThickness");
            }
        }

        /// <summary>
        /// Single point through which every notifying setter reports a change. The name passed in
        /// is sent to listeners as is, so a misspelt literal raises an event that bindings on the
        /// real name ignore.
        /// </summary>
        private void RaisePropertyChanged(String propertyName)
        {
            // The ?. operator reads the event once, so there is no separate null check that a
            // concurrent unsubscribe could outrun. With no subscribers nothing is invoked.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
