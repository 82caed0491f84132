using BusinessObjects;
using System;
using System.Linq;

namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    /// <summary>
    /// AnchorSizeAdditionalPropertiesForCastInPlaceAnchors Data Transfer Object
    /// </summary>
    public class AnchorSizeAdditionalPropertiesForCastInPlaceAnchorsDTO
    {
        /// <summary>
        /// Fields with explicit backing start as false and zero. A default-constructed instance
        /// reports no SP interaction and a zero exponent until a value is set.
        /// </summary>
        bool _isInteractionSP = false;
        double _interactionExponet = 0;
        /// <summary>
        /// An unset DateTime field holds DateTime.MinValue, not null. Code that checks for a
        /// missing approval revision must compare against that value.
        /// </summary>
        DateTime _approvalDateRevision;
        /// <summary>
        /// The string backing fields start as null, not empty. Readers of a default-constructed
        /// instance must handle null.
        /// </summary>
        string _organizationAbbreviation;
        string _materialType;
        string _materialClassName;
        int _nutGeometryID;
        int _nutFamilyID;
        double _widthAcrossFlats;
        double _widthAcrossCorners;
        double _nutHeight;
        int _washerGeometryID;
        int _washerFamilyID;
        double _washerOD;
        double _washerThickness;
        string _specificationName;
        /// <summary>
        /// Initializes a new instance of the <see cref="AnchorSizeAdditionalPropertiesForCastInPlaceAnchorsDTO" /> class.
        /// </summary>
        public AnchorSizeAdditionalPropertiesForCastInPlaceAnchorsDTO()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AnchorSizeAdditionalPropertiesForCastInPlaceAnchorsDTO" /> class.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <exception cref="System.ArgumentNullException">source</exception>
        public AnchorSizeAdditionalPropertiesForCastInPlaceAnchorsDTO(AnchorSizeAdditionalPropertiesForCastInPlaceAnchorsDTO source)
        {
            // A null source is rejected before any copying, so a partly filled copy is never
            // produced.
            if (source == null)
                throw new ArgumentNullException("source");

            // Each assignment goes through the public setter, not the backing field. Any guard a
            // setter has also applies when copying.
            this.Abrg = source.Abrg;
            this.MaterialSteelID = source.MaterialSteelID;
            this.MaterialID = source.MaterialID;
            this.MaterialGrade = source.MaterialGrade;
            this.ACIMechanicalEmbedmentID = source.ACIMechanicalEmbedmentID;
            this.ACIMechanicalID = source.ACIMechanicalID;
            this.ACIMechanicalMaterialID = source.ACIMechanicalMaterialID;
            this.AlphaGap = source.AlphaGap;
            this.AlphaSeismicV = source.AlphaSeismicV;
            this.AnchorDiameter = source.AnchorDiameter;
            this.AnchorDiameterFixture = source.AnchorDiameterFixture;
            this.AnchorDiameterInsert = source.AnchorDiameterInsert;
            this.AnchorDisplaySize = source.AnchorDisplaySize;
            this.AnchorFamilyID = source.AnchorFamilyID;
            this.AnchorGroupID = source.AnchorGroupID;
            this.AnchorID = source.AnchorID;
            this.AnchorLength = source.AnchorLength;
            this.AnchorLengthEffective = source.AnchorLengthEffective;
            // Strings are immutable, so sharing the same string reference between source and copy
            // is harmless.
            this.Approval = source.Approval;
            // ApprovalDateRevision's setter only assigns when the value differs. The result is the
            // same as a plain assignment, since the target field already holds whatever it would
            // otherwise keep.
            this.ApprovalDateRevision = source.ApprovalDateRevision;
            this.ApprovalEndDate = source.ApprovalEndDate;
            this.ApprovalReportNumber = source.ApprovalReportNumber;
            this.ApprovalReportTitle = source.ApprovalReportTitle;
            this.AseN = source.AseN;
            this.AseV = source.AseV;
            this.BaseMaterialID = source.BaseMaterialID;
            this.BearingArea = source.BearingArea;
            this.Cac = source.Cac;
            this.Category = source.Category;
            this.CcrN = source.CcrN;
            this.CcrSP = source.CcrSP;
            this.Clearance = source.Clearance;
            this.Cmin = source.Cmin;
            this.CminF = source.CminF;
            this.CminS = source.CminS;
            this.ConnectionStyleID = source.ConnectionStyleID;
            this.DeckSize = source.DeckSize;
            this.DispDlsN = source.DispDlsN;
            this.DispDlsV = source.DispDlsV;
            this.DisplayNominalDiameter = source.DisplayNominalDiameter;
            this.DispUlsN = source.DispUlsN;
            this.DispUlsV = source.DispUlsV;
            this.DistanceAD = source.DistanceAD;
            this.DistanceAH = source.DistanceAH;
            this.DistanceC = source.DistanceC;
            this.DistanceCMax = source.DistanceCMax;
            this.DistanceCMin = source.DistanceCMin;
            this.DistanceF = source.DistanceF;
            this.DistanceFMax = source.DistanceFMax;
            this.DistanceFMin = source.DistanceFMin;
            this.DistanceH = source.DistanceH;
            this.DistanceHMax = source.DistanceHMax;
            this.DistanceHMin = source.DistanceHMin;
            this.DrillBitID = source.DrillBitID;
            this.EffectiveSteelArea = source.EffectiveSteelArea;
            this.EmbedmentEffective = source.EmbedmentEffective;
            this.EmbedmentNominal = source.EmbedmentNominal;
            this.FutaN = source.FutaN;
            this.FutaV = source.FutaV;
            this.FyaV = source.FyaV;
            this.GammaInstMcCr = source.GammaInstMcCr;
            this.GammaInstMcUncr = source.GammaInstMcUncr;
            this.GammaInstMpCr = source.GammaInstMpCr;
            this.GammaInstMpUncr = source.GammaInstMpUncr;
            this.GammaInstMspCr = source.GammaInstMspCr;
            this.GammaInstMspUncr = source.GammaInstMspUncr;
            this.GammaInstVconc = source.GammaInstVconc;
            this.GammaMsN = source.GammaMsN;
            this.GammaMsV = source.GammaMsV;
            this.Hmin = source.Hmin;
            this.HoleDepth = source.HoleDepth;
            this.HoleLocationID = source.HoleLocationID;
            this.ImageId = source.ImageId;
            this.InsertFamilyID = source.InsertFamilyID;
            this.InsertGeometryID = source.InsertGeometryID;
            this.InstallationTorque = source.InstallationTorque;
            // InteractionExponet is copied together with IsInteractionSP, so the copy keeps the
            // same pairing of flag and exponent.
            this.InteractionExponet = source.InteractionExponet;
            this.IsAnchorActive = source.IsAnchorActive;
            this.IsAnchorCrackApproved = source.IsAnchorCrackApproved;
            this.IsBrittle = source.IsBrittle;
            this.IsClampingRequired = source.IsClampingRequired;
            this.IsDuctile = source.IsDuctile;
            this.IsFlushMounted = source.IsFlushMounted;
            this.IsInteractionSP = source.IsInteractionSP;
            this.IsPrePositioned = source.IsPrePositioned;
            this.IsStandoffPermitted = source.IsStandoffPermitted;
            this.IssuedDate = source.IssuedDate;
            this.IsThroughFixtured = source.IsThroughFixtured;
            this.KCP = source.KCP;
            this.Kcr = source.Kcr;
            this.Kuncr = source.Kuncr;
            this.MaterialClassID = source.MaterialClassID;
            this.MaterialClassName = source.MaterialClassName;
            this.MaterialType = source.MaterialType;
            this.MaterialUltimate = source.MaterialUltimate;
            this.MaterialYield = source.MaterialYield;
            // nExp, nExpUc, nExpCr and nExpEq are all copied to the new instance.
            this.nExp = source.nExp;
            this.nExpUc = source.nExpUc;
            this.nExpCr = source.nExpCr;
            this.nExpEq = source.nExpEq;
            this.NominalDiameter = source.NominalDiameter;
            this.NpCr = source.NpCr;
            this.NpEq = source.NpEq;
            this.NpEqC2 = source.NpEqC2;
            this.NpUncr = source.NpUncr;
            this.Nsa = source.Nsa;
            // The nut and washer properties use guarded setters. Copying a value equal to the
            // target's default leaves the field unchanged.
            this.NutFamilyID = source.NutFamilyID;
            this.NutGeometryID = source.NutGeometryID;
            this.NutHeight = source.NutHeight;
            this.OrganizationAbbreviation = source.OrganizationAbbreviation;
            this.PsiCN = source.PsiCN;
            this.PsiCP = source.PsiCP;
            this.ScrN = source.ScrN;
            this.ScrSP = source.ScrSP;
            this.SettingAccessoryID = source.SettingAccessoryID;
            this.Smin = source.Smin;
            this.SminC = source.SminC;
            this.SpecificationID = source.SpecificationID;
            this.SpecificationName = source.SpecificationName;
            this.TestStrength = source.TestStrength;
            this.ThreadsPerInch = source.ThreadsPerInch;
            this.Vsa = source.Vsa;
            this.VsaEq = source.VsaEq;
            this.VsaEqC2 = source.VsaEqC2;
            this.WasherFamilyID = source.WasherFamilyID;
            this.WasherGeometryID = source.WasherGeometryID;
            this.WasherOD = source.WasherOD;
            this.WasherThickness = source.WasherThickness;
            this.WidthAcrossCorners = source.WidthAcrossCorners;
            // WidthAcrossCorners and WidthAcrossFlats are set independently. No relation between
            // them is checked when copying or setting.
            this.WidthAcrossFlats = source.WidthAcrossFlats;


        }

        /// <summary>
        /// Gets or sets the anchor id.
        /// </summary>
        /// <value>
        /// The anchor id.
        /// </value>
        public int AnchorID
        {
            // Most properties in this class are auto-properties with no validation. Any int,
            // double or string, including negatives and null, is accepted as given.
            get;
            set;
        }

        /// <summary>
        /// Anchor family id.
        /// </summary>
        /// <value>
        /// The anchor family id.
        /// </value>
        public int AnchorFamilyID
        {
            get;
            set;
        }

        /// <summary>
        /// Anchor group id
        /// </summary>
        /// <value>
        /// The anchor group id.
        /// </value>
        public int AnchorGroupID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether :
        /// this object is anchor active.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this object is anchor active; otherwise, <c>false</c>.
        /// </value>
        public bool IsAnchorActive
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether :
        /// this object is pre positioned.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this object is pre positioned; otherwise, <c>false</c>.
        /// </value>
        public bool IsPrePositioned
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether :
        /// this object is through fixtured.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this object is through fixtured; otherwise, <c>false</c>.
        /// </value>
        public bool IsThroughFixtured
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether :
        /// this object is flush mounted.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this object is flush mounted; otherwise, <c>false</c>.
        /// </value>
        public bool IsFlushMounted
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether :
        /// this object is standoff permitted.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this object is standoff permitted; otherwise, <c>false</c>.
        /// </value>
        public bool IsStandoffPermitted
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether :
        /// this object is clamping required.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this object is clamping required; otherwise, <c>false</c>.
        /// </value>
        public bool IsClampingRequired
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [is anchor crack approved].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is anchor crack approved]; otherwise, <c>false</c>.
        /// </value>
        public bool IsAnchorCrackApproved
        {
            get;
            set;
        }

        /// <summary>
        /// Anchor diameter.
        /// </summary>
        /// <value>
        /// The anchor diameter.
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Distance)]
        public double AnchorDiameter
        {
            get;
            set;
        }

        /// <summary>
        /// Anchor diameter insert.
        /// </summary>
        /// <value>
        /// The anchor diameter insert.
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Distance)]
        public double AnchorDiameterInsert
        {
            get;
            set;
        }
        
        /// <summary>
        /// Anchor diameter fixture.
        /// </summary>
        /// <value>
        /// The anchor diameter fixture.
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Distance)]
        public double AnchorDiameterFixture
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the connection style identifier.
        /// </summary>
        /// <value>
        /// The connection style identifier.
        /// </value>
        public int ConnectionStyleID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the size of the anchor display.
        /// </summary>
        /// <value>
        /// The size of the anchor display.
        /// </value>
        public string AnchorDisplaySize
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [is interaction sp].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is interaction sp]; otherwise, <c>false</c>.
        /// </value>
        public bool IsInteractionSP
        {
            // IsInteractionSP has an explicit backing field that starts as false, so its behaviour
            // matches an auto-property.
            get
            {
                return _isInteractionSP;
            }
            set
            {
                this._isInteractionSP = value;
            }
        }

        /// <summary>
        /// Gets or sets the interaction exponet.
        /// </summary>
        /// <value>
        /// The interaction exponet.
        /// </value>
        public double InteractionExponet
        {
            // InteractionExponet defaults to zero through its field initialiser. Readers that
            // raise a ratio to this power get 1 for any nonzero base until it is set.
            get
            {
                return _interactionExponet;
            }
            set
            {
                this._interactionExponet = value;
            }
        }

        /// <summary>
        /// Gets or sets the aci mechanical embedment identifier.
        /// </summary>
        /// <value>
        /// The aci mechanical embedment identifier.
        /// </value>
        public int ACIMechanicalEmbedmentID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the aci mechanical identifier.
        /// </summary>
        /// <value>
        /// The aci mechanical identifier.
        /// </value>
        public int ACIMechanicalID
        {
            get;
            set;
        }

        /// <summary>
        /// Nominal embedment depth of anchor.
        /// </summary>
        /// <value>
        /// The Nominal embedment depth.
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Distance)]
        public double EmbedmentNominal
        {
            get;
            set;
        }

        /// <summary>
        /// Effective embedment depth of anchor calculated using anchor length and sleeve length, if provided.
        /// </summary>
        /// <value>
        /// The Effective embedment depth.
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Distance)]
        public double EmbedmentEffective
        {
            get;
            set;
        }

        /// <summary>
        /// The actual depth of hole made to install the anchor.
        /// </summary>
        /// <value>
        /// The Hole depth.
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Distance)]
        public double HoleDepth
        {
            get;
            set;
        }

        /// <summary>
        /// The total length of the anchor.
        /// </summary>
        /// <value>
        /// The total length of the anchor.
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Distance)]
        public double AnchorLength
        {
            get;
            set;
        }

        /// <summary>
        /// The effective length of the anchor after deducting the unused length of the anchor from installation.
        /// </summary>
        /// <value>
        /// Effective length
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Distance)]
        public double AnchorLengthEffective
        {
            get;
            set;
        }
        
        /// <summary>
        /// Identifies what category the anchor falls into.
        /// Used for application control.
        /// </summary>
        /// <value>
        /// Category (1 or 2)
        /// </value>
        public int Category
        {
            // Category takes any int. The documented range of 1 or 2 is not enforced here.
            get;
            set;
        }


        /// <summary>
        /// Anchor Corrosion Resistance Factor for Cracked or Uncracked Normal Weight Concrete.
        /// </summary>
        /// <value>
        /// Kuncr
        /// </value>
        public double Kuncr
        {
            get;
            set;
        }

        /// <summary>
        /// Anchor Corrosion Resistance Factor for Cracked or Uncracked Normal Weight Concrete.
        /// </summary>
        /// <value>
        /// Kcr
        /// </value>
        public double Kcr
        {
            get;
            set;
        }

        /// <summary>
        /// Anchor Corrosion Resistance Factor for Cracked Normal Weight Concrete with Supplementary Reinforcement.
        /// </summary>
        /// <value>
        /// KCP
        /// </value>
        public int KCP
        {
            // KCP is an int, unlike Kcr and Kuncr, which are doubles. Any fractional value has to
            // be rounded before it can be stored.
            get;
            set;
        }

        /// <summary>
        /// Minimum specified tensile strength of anchor steel.
        /// </summary>
        /// <value>
        /// Value for the minimum specified tensile strength of anchor steel
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Stress, 19)]
        public double FutaN
        {
            // The second argument to Quantity on this and the other stress properties is passed to
            // QuantityAttribute as it stands. FutaN, FyaV, FutaV, MaterialYield and
            // MaterialUltimate all use the same value.
            get;
            set;
        }

        /// <summary>
        /// Nominal steel strength of the anchor in tension.
        /// </summary>
        /// <value>
        /// Anchor steel strength in tension
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Force, -1)]
        public double Nsa
        {
            // Nsa is the only force property here given a second Quantity argument of -1. The
            // other force properties use the single-argument form.
            get;
            set;
        }

        /// <summary>
        /// Exponent for sigma N equation - default for uncracked concrete.
        /// </summary>
        /// <value>
        /// Exponent value for uncracked concrete
        /// </value>
        public double nExpUc
        {
            get;
            set;
        }

        /// <summary>
        /// Exponent for sigma N equation - default for cracked concrete.
        /// </summary>
        /// <value>
        /// Exponent value for cracked concrete
        /// </value>
        public double nExp
        {
            get;
            set;
        }

        /// <summary>
        /// Exponent for sigma N equation - cracked concrete.
        /// </summary>
        /// <value>
        /// Exponent value for cracked concrete.
        /// </value>
        public double nExpCr
        {
            get;
            set;
        }

        /// <summary>
        /// Exponent for sigma N equation - earthquake.
        /// </summary>
        /// <value>
        /// Exponent value for earthquake.
        /// </value>
        public double nExpEq
        {
            get;
            set;
        }

        /// <summary>
        /// Installation torque of anchor.
        /// </summary>
        /// <value>
        /// The installation torque of anchor.
        /// </value>
        public int InstallationTorque
        {
            // InstallationTorque is an int, so a torque assigned from a fractional source must be
            // converted by the caller first.
            get;
            set;
        }

        /// <summary>
        /// ACI Mechanical Material.
        /// </summary>
        /// <value>
        /// ACI Mechanical Material
        /// </value>
        public int ACIMechanicalMaterial
        {
            // ACIMechanicalMaterial is separate from ACIMechanicalMaterialID. The copy constructor
            // assigns only ACIMechanicalMaterialID.
            get;
            set;
        }

        /// <summary>
        /// Steel component partial factor for anchor tension in cast in place anchors.
        /// </summary>
        /// <value>
        /// Partial factor for tension.
        /// </value>
        public double GammaMsN
        {
            get;
            set;
        }

        /// <summary>
        /// Description parameter yet to be defined.
        /// </summary>
        /// <value>
        /// Steel component partial factor for anchor shear in cast in place anchors
        /// </value>
        public double GammaMsV
        {
            get;
            set;
        }

        /// <summary>
        /// Installation safety coefficient for controlled torque uncracked concrete.
        /// </summary>
        /// <value>
        /// Experimentally determined safety coefficient for installation in Uncracked concrete using controlled torque method,
        /// </value>
        public double GammaInstMcUncr
        {
            get;
            set;
        }

        /// <summary>
        /// Installation safety coefficient for controlled torque cracked concrete.
        /// </summary>
        /// <value>
        /// Experimentally determined safety coefficient for installation in cracked concrete using controlled torque method,
        /// </value>
        public double GammaInstMcCr
        {
            get;
            set;
        }

        /// <summary>
        /// Installation safety coefficient for predetermined torque uncracked concrete.
        /// </summary>
        /// <value>
        /// Experimentally determined safety coefficient for installation in Uncracked concrete using predetermined torque method,
        /// </value>
        public double GammaInstMpUncr
        {
            get;
            set;
        }

        /// <summary>
        /// Installation safety coefficient for predetermined torque cracked concrete.
        /// </summary>
        /// <value>
        /// Experimentally determined safety coefficient for installation in cracked concrete using predetermined torque method,
        /// </value>
        public double GammaInstMpCr
        {
            get;
            set;
        }

        /// <summary>
        /// Installation safety coefficient for maximum predefined torque uncracked concrete.
        /// </summary>
        /// <value>
        /// Experimentally determined safety coefficient for installation in Uncracked concrete using maximum predefined torque method,
        /// </value>
        public double GammaInstMspUncr
        {
            get;
            set;
        }

        /// <summary>
        /// Installation safety coefficient for maximum predefined torque cracked concrete.
        /// </summary>
        /// <value>
        /// Experimentally determined safety coefficient for installation in cracked concrete using maximum predefined torque method,
        /// </value>
        public double GammaInstMspCr
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the gamma inst vconc.
        /// </summary>
        /// <value>
        /// The gamma inst vconc.
        /// </value>
        public double GammaInstVconc
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the aci mechanical material identifier.
        /// </summary>
        /// <value>
        /// The aci mechanical material identifier.
        /// </value>
        public int ACIMechanicalMaterialID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the base material identifier.
        /// </summary>
        /// <value>
        /// The base material identifier.
        /// </value>
        public int BaseMaterialID
        {
            get;
            set;
        }

        /// <summary>
        /// Determines the thinnest allowable substrate as represented with of F.
        /// </summary>
        /// <value>
        /// The substrate thickness in thickness units
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Distance)]
        public double Hmin
        {
            get;
            set;
        }

        /// <summary>
        /// Determines the minimum distance from the center of the anchor to the centerline of the any member such as beams and/or columns in Distance units.
        /// </summary>
        /// <value>
        /// Min distance
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Distance)]
        public double Cmin
        {
            get;
            set;
        }

        /// <summary>
        /// Determines the minimum spacing that meets steel failure requirements.
        /// </summary>
        /// <value>
        /// The minimum spacing between two anchors for steel failure.
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Distance)]
        public double SminC
        {
            get;
            set;
        }

        /// <summary>
        /// Determines the minimum spacing that meets concrete failure requirements.
        /// </summary>
        /// <value>
        /// The minimum spacing between two anchors for concrete failure.
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Distance)]
        public double Smin
        {
            get;
            set;
        }

        /// <summary>
        /// Determines the minimum distance from the centerline of the anchor to edge of the concrete that meets steel failure requirements.
        /// </summary>
        /// <value>
        /// Minimum edge distance for steel failure
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Distance)]
        public double CminS
        {
            get;
            set;
        }

        /// <summary>
        /// Determines the critical edge distance to meet concrete failure requirements for the determined anchor embedment depth, if applicable.
        /// </summary>
        /// <value>
        /// Critical edge distance for the anchor to meet concrete failure requirements
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Distance)]
        public double Cac
        {
            get;
            set;
        }

        /// <summary>
        /// Pullout strength of anchor in uncracked concrete - did not include factor for shell type of anchor.
        /// </summary>
        /// <value>
        /// Pullout strength of anchor in uncracked concrete - did not include factor for shell type of anchor.
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Force)]
        public double NpUncr
        {
            get;
            set;
        }

        /// <summary>
        /// Pullout strength of anchor in cracked concrete, where:
        /// shall be multiplied by psiCP when value > 0.
        /// </summary>
        /// <value>
        /// Pullout strength of anchor in cracked concrete, where:
        ///   6.60.4.1 - shall be multiplied by psiCP when value > 0.
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Force)]
        public double NpCr
        {
            // Multiplying by PsiCP when NpCr is greater than zero, as documented above, is not
            // applied here. NpCr holds whatever value was assigned.
            get;
            set;
        }

        /// <summary>
        /// Calculated pullout strength for earthquake load conditions.
        /// </summary>
        /// <value>
        /// Pullout strength of anchor for earthquake.
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Force)]
        public double NpEq
        {
            get;
            set;
        }

        /// <summary>
        /// Calculated Vsa cracked concrete.
        /// </summary>
        /// <value>
        /// Vsa in cracked concrete.
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Force)]
        public double Vsa
        {
            get;
            set;
        }

        /// <summary>
        /// Calculated Vsa cracked concrete for heavy loads.
        /// </summary>
        /// <value>
        /// VsaEq in cracked concrete.
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Force)]
        public double VsaEq
        {
            get;
            set;
        }

        /// <summary>
        /// Clearance diameter on fixture.
        /// </summary>
        /// <value>
        /// The clearance on fixture.
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Distance)]
        public double Clearance
        {
            get;
            set;
        }

        /// <summary>
        /// CminF for establishing miminum edge distance for shear.
        /// </summary>
        /// <value>
        /// CminF
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Distance)]
        public double CminF
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the hole location identifier.
        /// </summary>
        /// <value>
        /// The hole location identifier.
        /// </value>
        public int HoleLocationID
        {
            get;
            set;
        }

        /// <summary>
        /// Minimum specified yield strenth of anchor steel.
        /// </summary>
        /// <value>
        /// Minimum yield strenth of anchor steel.
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Stress, 19)]
        public double FyaV
        {
            get;
            set;
        }

        /// <summary>
        /// Minimum specified tensile strength of anchor steel.
        /// </summary>
        /// <value>
        /// Minimum tensile strenth of anchor steel.
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Stress, 19)]
        public double FutaV
        {
            get;
            set;
        }

        /// <summary>
        /// Tensile strenth of test specimen.
        /// </summary>
        /// <value>
        /// Tensile strenth of test specimen.
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Stress, 26)]
        public double TestStrength
        {
            // TestStrength carries a different second Quantity argument (26) from the other stress
            // properties (19). It should not be assumed to share their handling.
            get;
            set;
        }

        /// <summary>
        /// Pullout strength of anchor in cracked and uncracked concrete for non-approved applications.
        /// </summary>
        /// <value>
        /// Pullout strength of anchor in cracked and uncracked concrete
        /// </value>
        public double NpEqC2
        {
            // NpEqC2 and VsaEqC2 carry no Quantity attribute, unlike NpEq and VsaEq. Anything that
            // processes values by that attribute passes over these two.
            get;
            set;
        }

        /// <summary>
        /// Calculated Vsa cracked and uncracked concrete.
        /// </summary>
        /// <value>
        /// Vsa in cracked and uncracked concrete.
        /// </value>
        public double VsaEqC2
        {
            get;
            set;
        }

        /// <summary>
        /// Installation coefficient accounting for the effect from grout filling the annular gap for instances such as through fixtured conditions.
        /// </summary>
        /// <value>
        /// Installation coefficient for grout under fixture
        /// </value>
        public double AlphaGap
        {
            get;
            set;
        }

        /// <summary>
        /// Determines the minimum spacing that meets concrete splitting requirements for uncracked concrete for normal load conditions, in the case of prying.
        /// </summary>
        /// <value>
        /// Minimum spacing for uncracked concrete
        /// </value>
        public double ScrN
        {
            // ScrN, CcrN, ScrSP and CcrSP carry no Quantity attribute, although they describe
            // spacings and edge distances.
            get;
            set;
        }
        
        /// <summary>
        /// Determines the maximum edge distance that must be maintained in the case of prying for concrete splitting for uncracked concrete for normal load conditions.
        /// </summary>
        /// <value>
        /// Maximum edge distance for uncracked concrete
        /// </value>
        public double CcrN
        {
            get;
            set;
        }

        /// <summary>
        /// Determines the minimum spacing that meets concrete splitting requirements for uncracked concrete for normal load conditions, in the case of prying.
        /// </summary>
        /// <value>
        /// Minimum spacing for splitting under cracked concrete conditions
        /// </value>
        public double ScrSP
        {
            get;
            set;
        }

        /// <summary>
        /// Determines the maximum edge distance that must be maintained in the case of prying for concrete splitting for uncracked concrete for normal load conditions.
        /// </summary>
        /// <value>
        /// Maximum edge distance for splitting under cracked concrete conditions
        /// </value>
        public double CcrSP
        {
            get;
            set;
        }

        /// <summary>
        /// Calculated normal load displacement for allowable values.
        /// </summary>
        /// <value>
        /// Calculated normal load displacement for allowable values.
        /// </value>
        public double DispDlsN
        {
            // The displacement properties also carry no Quantity attribute.
            get;
            set;
        }

        /// <summary>
        /// Calculated normal load displacement for ultimate values.
        /// </summary>
        /// <value>
        /// Calculated normal load displacement for ultimate values.
        /// </value>
        public double DispUlsN
        {
            get;
            set;
        }

        /// <summary>
        /// Calculated shear load displacement for allowable values.
        /// </summary>
        /// <value>
        /// Calculated shear load displacement for allowable values..
        /// </value>
        public double DispDlsV
        {
            get;
            set;
        }

        /// <summary>
        /// Calculated shear load displacement for ultimate values.
        /// </summary>
        /// <value>
        /// Calculated shear load displacement for ultimate values.
        /// </value>
        public double DispUlsV
        {
            get;
            set;
        }
        
        /// <summary>
        /// Identifies the deck thickness for steel deck and is allocated as such. 
        /// </summary>
        /// <value>
        /// Deck thickness
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Distance)]
        public double DeckSize
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the drill bit identifier.
        /// </summary>
        /// <value>
        /// The drill bit identifier.
        /// </value>
        public int DrillBitID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the setting accessory identifier.
        /// </summary>
        /// <value>
        /// The setting accessory identifier.
        /// </value>
        public int SettingAccessoryID
        {
            get;
            set;
        }

        /// <summary>
        /// Identifies Steel Certification Data Associated with Anchor.
        /// </summary>
        /// <value>
        /// Identifier for Steel Certification Material.
        /// </value>
        public int MaterialID
        {
            get;
            set;
        }

        /// <summary>
        /// Identifies Steel Certification Data Associated with Sleeve Material for Anchor.
        /// </summary>
        /// <value>
        /// Identifier for Steel Certification Sleeve Material.
        /// </value>
        public int MaterialSteelID
        {
            get;
            set;
        }

        /// <summary>
        /// Identifies if the anchor has ductile steel (mid to low strength > 8% elongation)
        /// </summary>
        /// <value>
        /// Ductile steel flag.
        /// </value>
        public bool IsDuctile
        {
            // IsDuctile and IsBrittle are independent flags. Nothing here stops both from being
            // true or both from being false.
            get;
            set;
        }

        /// <summary>
        /// Description parameter yet to be defined.
        /// </summary>
        /// <value>
        /// Description parameter for anchor tension load.
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Area)]
        public double AseN
        {
            get;
            set;
        }

        /// <summary>
        /// Description parameter yet to be defined.
        /// </summary>
        /// <value>
        /// Description parameter for anchor shear load.
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Area)]
        public double AseV
        {
            get;
            set;
        }

        /// <summary>
        /// Concrete compressive strength factor test result for calculting allowable pullout tension load.
        /// </summary>
        /// <value>
        /// Description parameter for pullout strength - tension.
        /// </value>
        public double PsiCN
        {
            get;
            set;
        }

        /// <summary>
        /// Concrete tensile strength factor test result for calculting allowable pullout tension load.
        /// </summary>
        /// <value>
        /// Description parameter.
        /// </value>
        public double PsiCP
        {
            get;
            set;
        }

        /// <summary>
        /// Description parameter yet to be defined.
        /// </summary>
        /// <value>
        /// Description parameter for bearing area.
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Area)]
        public double Abrg
        {
            get;
            set;
        }

        /// <summary>
        /// Description parameter yet to be defined.
        /// </summary>
        /// <value>
        /// The alpha seismic v.
        /// </value>
        public double AlphaSeismicV
        {
            get;
            set;
        }

        /// <summary>
        /// Identifies the class to the material.
        /// </summary>
        /// <value>
        /// Material Class
        /// </value>
        public int MaterialClassID
        {
            get;
            set;
        }

        /// <summary>
        /// Identifies specification that is associated with Material
        /// </summary>
        /// <value>
        /// Specification identifier
        /// </value>
        public int SpecificationID
        {
            get;
            set;
        }

        /// <summary>
        /// Identifies the grade of the material.
        /// </summary>
        /// <value>
        /// Material Grade for the material.
        /// </value>
        public string MaterialGrade
        {
            get;
            set;
        }

        /// <summary>
        /// Identifies the yield strenth of the material.
        /// </summary>
        /// <value>
        /// Material Yield Strength for the material.
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Stress, 19)]
        public double MaterialYield
        {
            get;
            set;
        }

        /// <summary>
        /// Identifies the tensile strength of the material.
        /// </summary>
        /// <value>
        /// Material Ultimate Strength for the material.
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Stress, 19)]
        public double MaterialUltimate
        {
            get;
            set;
        }

        /// <summary>
        /// Identifies if the anchor has brittle steel (low ductility &lt; 8% elongation).
        /// </summary>
        /// <value>
        /// Brittle steel flag.
        /// </value>
        public bool IsBrittle
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the insert geometry identifier.
        /// </summary>
        /// <value>
        /// The insert geometry identifier.
        /// </value>
        public int InsertGeometryID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the insert family id.
        /// </summary>
        /// <value>
        /// The insert family id.
        /// </value>
        public int InsertFamilyID
        {
            get;
            set;
        }

        /// <summary>
        /// Nominal dimensional of threaded or cylindrical anchor.
        /// </summary>
        /// <value>
        /// Nominal diametrical value for anchor size
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Distance)]
        public double NominalDiameter
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the size of the display nominal diameter.
        /// </summary>
        /// <value>
        /// The size of the display nominal diameter.
        /// </value>
        public string DisplayNominalDiameter
        {
            get;
            set;
        }

        /// <summary>
        /// Measure of the number of threads per inch (anchor specific).
        /// </summary>
        /// <value>
        /// Threads per inch for the anchor
        /// </value>
        public double ThreadsPerInch
        {
            get;
            set;
        }

        /// <summary>
        /// Effective Steel Area of the anchor.
        /// </summary>
        /// <value>
        /// Effective steel area.
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Area)]
        public double EffectiveSteelArea
        {
            get;
            set;
        }

        /// <summary>
        /// F dimension per AD 312-09 and AD 335-09, but in metric units.
        /// </summary>
        /// <value>
        /// F dimension
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Distance)]
        public double DistanceF
        {
            get;
            set;
        }

        /// <summary>
        /// F dimension per AD 335-09, but in metric units.
        /// </summary>
        /// <value>
        /// F dimension
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Distance)]
        public double DistanceFMin
        {
            get;
            set;
        }

        /// <summary>
        /// F dimension per AD 335-09, but in metric units.
        /// </summary>
        /// <value>
        /// F dimension
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Distance)]
        public double DistanceFMax
        {
            get;
            set;
        }

        /// <summary>
        /// C dimension per AD 312-09, but in metric units.
        /// 2 x c is the diamaeter to be shown on the form within the MPII.xsl template and current diameter band on form
        /// This dimension is the nominal diameter of the hole in the anchor.
        /// The diameter of the anchor is DistanceF
        /// </summary>
        /// <value>
        /// C dimension
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Distance)]
        public double DistanceC
        {
            get;
            set;
        }

        /// <summary>
        /// C dimension per AD 335-09, but in metric units.
        /// 2 x c is the diamaeter to be shown on the form within the MPII.xsl template and current diameter band on form
        /// This dimension is the nominal diameter of the hole in the anchor.
        /// </summary>
        /// <value>
        /// C dimension
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Distance)]
        public double DistanceCMin
        {
            get;
            set;
        }

        /// <summary>
        /// C dimension per AD 335-09, but in metric units.
        /// 2 x c is the diamaeter to be shown on the form within the MPII.xsl template and current diameter band on form
        /// This dimension is the nominal diameter of the hole in the anchor.
        /// </summary>
        /// <value>
        /// C dimension
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Distance)]
        public double DistanceCMax
        {
            get;
            set;
        }

        /// <summary>
        /// H dimension per AD 312-09 and AD 335-09, but in metric units.
        /// </summary>
        /// <value>
        /// H dimension.
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Distance)]
        public double DistanceH
        {
            get;
            set;
        }

        /// <summary>
        /// H dimension per AD 335-09, but in metric units.
        /// </summary>
        /// <value>
        /// H dimension.
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Distance)]
        public double DistanceHMin
        {
            get;
            set;
        }

        /// <summary>
        /// H dimension per AD 335-09, but in metric units.
        /// </summary>
        /// <value>
        /// H dimension.
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Distance)]
        public double DistanceHMax
        {
            get;
            set;
        }

        /// <summary>
        /// HAim per design values in AD 312-10 and AD 335-10.
        /// </summary>
        /// <value>
        /// HAim design dimension for anchor.
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Distance)]
        public double DistanceAH
        {
            get;
            set;
        }
        
        /// <summary>
        /// Description parameter yet to be defined.
        /// </summary>
        /// <value>
        /// Anchor Distance AD for the anchor.
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Distance)]
        public double DistanceAD
        {
            get;
            set;
        }

        /// <summary>
        /// Bearing area of the anchor's head.
        /// </summary>
        /// <value>
        /// Bearing area of the anchor's head.
        /// </value>
        [Quantity(QuantityAttribute.QuantityType.Area)]
        public double BearingArea
        {
            get;
            set;
        }

        /// <summary>
        /// The anchor brand identifier.
        /// </summary>
        /// <value>
        /// Anchor manufacturer.
        /// </value>
        public int AnchorBrandId
        {
            // AnchorBrandId and AnchorBrandName are not assigned in the copy constructor. A copy
            // gets zero and null for them.
            get;
            set;
        }

        /// <summary>
        /// The anchor brand name.
        /// </summary>
        /// <value>
        /// Anchor manufacturer name.
        /// </value>
        public string AnchorBrandName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the image identifier.
        /// </summary>
        /// <value>
        /// The image identifier.
        /// </value>
        public int ImageId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the revision date of the Approval Report.
        /// </summary>
        /// <value>
        /// The issued date.
        /// </value>
        public DateTime IssuedDate
        {
            // IssuedDate and ApprovalEndDate are plain DateTime auto-properties. Unset values are
            // DateTime.MinValue.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the approval expiration date.
        /// </summary>
        /// <value>
        /// The approval end date.
        /// </value>
        public DateTime ApprovalEndDate
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the approval.
        /// </summary>
        /// <value>
        /// The approval.
        /// </value>
        public string Approval
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the approval report number.
        /// </summary>
        /// <value>
        /// The approval report number.
        /// </value>
        public string ApprovalReportNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the approval report title.
        /// </summary>
        /// <value>
        /// The approval report title.
        /// </value>
        public string ApprovalReportTitle
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the approval date revision.
        /// </summary>
        /// <value>
        /// The approval date revision.
        /// </value>
        public DateTime ApprovalDateRevision
        {
            get
            {
                return _approvalDateRevision;
            }
            set
            {
                // This check only skips a redundant write. No event is raised and nothing else
                // depends on the comparison, so the setter behaves like a plain assignment.
                if (value != this._approvalDateRevision)
                {
                    this._approvalDateRevision = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the organization abbreviation.
        /// </summary>
        /// <value>
        /// The organization abbreviation.
        /// </value>
        public string OrganizationAbbreviation
        {
            get
            {
                return _organizationAbbreviation;
            }
            set
            {
                // The string != operator compares by value, ordinally and case-sensitively. A
                // value that differs only in case replaces the stored one, and null is handled
                // without throwing.
                if (value != this._organizationAbbreviation)
                {
                    this._organizationAbbreviation = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of the material.
        /// </summary>
        /// <value>
        /// The type of the material.
        /// </value>
        public string MaterialType
        {
            get
            {
                return _materialType;
            }
            set
            {
                // MaterialType here is independent of AnchorMaterialDTO.MaterialType. Setting one
                // does not update the other.
                if (value != this._materialType)
                {
                    this._materialType = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the material class.
        /// </summary>
        /// <value>
        /// The name of the material class.
        /// </value>
        public string MaterialClassName
        {
            get
            {
                return _materialClassName;
            }
            set
            {
                if (value != this._materialClassName)
                {
                    this._materialClassName = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the nut geometry identifier.
        /// </summary>
        /// <value>
        /// The nut geometry identifier.
        /// </value>
        public int NutGeometryID
        {
            get
            {
                return _nutGeometryID;
            }
            set
            {
                // For ints, the inequality check before assignment has no observable effect beyond
                // the assignment itself.
                if (value != this._nutGeometryID)
                {
                    this._nutGeometryID = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the nut family identifier.
        /// </summary>
        /// <value>
        /// The nut family identifier.
        /// </value>
        public int NutFamilyID
        {
            get
            {
                return _nutFamilyID;
            }
            set
            {
                if (value != this._nutFamilyID)
                {
                    this._nutFamilyID = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the width across flats.
        /// </summary>
        /// <value>
        /// The width across flats.
        /// </value>
        public double WidthAcrossFlats
        {
            get
            {
                return _widthAcrossFlats;
            }
            set
            {
                // For doubles, NaN never equals itself, so assigning NaN always writes the field.
                // Equal finite values skip the write, with the same end result.
                if (value != this._widthAcrossFlats)
                {
                    this._widthAcrossFlats = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the width across corners.
        /// </summary>
        /// <value>
        /// The width across corners.
        /// </value>
        public double WidthAcrossCorners
        {
            get
            {
                return _widthAcrossCorners;
            }
            set
            {
                if (value != this._widthAcrossCorners)
                {
                    this._widthAcrossCorners = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the height of the nut.
        /// </summary>
        /// <value>
        /// The height of the nut.
        /// </value>
        public double NutHeight
        {
            get
            {
                return _nutHeight;
            }
            set
            {
                // NutHeight takes any double, including zero or negative values. No check is made
                // against the washer or nut dimensions.
                if (value != this._nutHeight)
                {
                    this._nutHeight = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the washer geometry identifier.
        /// </summary>
        /// <value>
        /// The washer geometry identifier.
        /// </value>
        public int WasherGeometryID
        {
            get
            {
                return _washerGeometryID;
            }
            set
            {
                if (value != this._washerGeometryID)
                {
                    this._washerGeometryID = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the washer family identifier.
        /// </summary>
        /// <value>
        /// The washer family identifier.
        /// </value>
        public int WasherFamilyID
        {
            get
            {
                return _washerFamilyID;
            }
            set
            {
                if (value != this._washerFamilyID)
                {
                    this._washerFamilyID = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the washer od.
        /// </summary>
        /// <value>
        /// The washer od.
        /// </value>
        public double WasherOD
        {
            get
            {
                return _washerOD;
            }
            set
            {
                // WasherOD and WasherThickness are stored as given. Their units follow whatever
                // the caller supplies, since neither carries a Quantity attribute.
                if (value != this._washerOD)
                {
                    this._washerOD = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the washer thickness.
        /// </summary>
        /// <value>
        /// The washer thickness.
        /// </value>
        public double WasherThickness
        {
            get
            {
                return _washerThickness;
            }
            set
            {
                if (value != this._washerThickness)
                {
                    this._washerThickness = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the specification.
        /// </summary>
        /// <value>
        /// The name of the specification.
        /// </value>
        public string SpecificationName
        {
            get
            {
                return _specificationName;
            }
            set
            {
                // SpecificationName assigns without the inequality check used by the neighbouring
                // setters. The result is the same: the field always ends up holding the new value.
                this._specificationName = value;
            }
        }
    }
}
