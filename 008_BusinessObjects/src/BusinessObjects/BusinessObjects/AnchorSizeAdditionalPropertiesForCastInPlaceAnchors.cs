/*
 * Holds one cast-in-place anchor size's catalogue and design data as a flat, serializable set of
 * properties. The properties cover identifiers, geometry, strengths, factors, approval details and
 * nut/washer dimensions. No property computes or validates its value: callers set values and read
 * them back unchanged. Most members are auto-properties, and several wrap a private field whose
 * setter stores a new value only when it differs from the current one. The copy constructor builds
 * a second instance by assigning the source's properties one at a time. Every member is a number,
 * bool, string or DateTime, so the copy shares no mutable state with its source.
 */
using System;

namespace BusinessObjects.BusinessObjects
{
    /// <summary>
    /// [Serializable] lets runtime formatters that honour it write every field, including the
    /// backing fields of auto-properties. Every field here is a number, bool, string or DateTime,
    /// so no field blocks serialization, but renaming a property or field changes what those
    /// formatters write and read.
    /// </summary>
    [Serializable]
    public class AnchorSizeAdditionalPropertiesForCastInPlaceAnchors
    {
        #region properties
        /// <summary>
        /// Each ID-style int in this class defaults to 0, so an ID that was never assigned reads as
        /// 0 rather than as a missing value.
        /// </summary>
        public int AnchorID { get; set; }
        public int AnchorFamilyID { get; set; }
        public int AnchorGroupID { get; set; }
        /// <summary>
        /// The bool flags start false on a new instance, and nothing in the class checks them
        /// against one another or against the numeric data.
        /// </summary>
        public bool IsAnchorActive { get; set; }
        public bool IsPrePositioned { get; set; }
        public bool IsThroughFixtured { get; set; }
        public bool IsFlushMounted { get; set; }
        public bool IsStandoffPermitted { get; set; }
        public bool IsClampingRequired { get; set; }
        public bool IsAnchorCrackApproved { get; set; }
        /// <summary>
        /// AnchorDiameter in mm
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double AnchorDiameter { get; set; }
        /// <summary>
        /// AnchorDiameterInsert in mm
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double AnchorDiameterInsert { get; set; }
        /// <summary>
        /// AnchorDiameterFixture in mm
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double AnchorDiameterFixture { get; set; }
        public int ConnectionStyleID { get; set; }
        /// <summary>
        /// AnchorDisplaySize is kept apart from AnchorDiameter and nothing here derives one from
        /// the other, so the two can disagree if only one is set; it is null until assigned.
        /// </summary>
        public string AnchorDisplaySize { get; set; }
        /// <summary>
        /// _isInteractionSP and _interactionExponet back plain get/set pairs with no checks, so
        /// they behave like auto-properties; these named fields are what serialization writes for
        /// the two values.
        /// </summary>
        private bool _isInteractionSP;
        public bool IsInteractionSP
        {
            get { return _isInteractionSP; }
            set { _isInteractionSP = value; }
        }
        private double _interactionExponet;
        public double InteractionExponet
        {
            get { return _interactionExponet; }
            set { _interactionExponet = value; }
        }
        public int ACIMechanicalEmbedmentID { get; set; }
        public int ACIMechanicalID { get; set; }
        /// <summary>
        /// EmbedmentNominal in mm
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double EmbedmentNominal { get; set; }
        /// <summary>
        /// EmbedmentEffective in mm
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double EmbedmentEffective { get; set; }
        /// <summary>
        /// HoleDepth in mm
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double HoleDepth { get; set; }
        /// <summary>
        /// AnchorLength in mm
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double AnchorLength { get; set; }
        /// <summary>
        /// AnchorLengthEffective in mm
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double AnchorLengthEffective { get; set; }
        public int Category { get; set; }
        /// <summary>
        /// Kuncr and Kcr are doubles with no Quantity tag, and both default to 0.0.
        /// </summary>
        public double Kuncr { get; set; }
        public double Kcr { get; set; }
        /// <summary>
        /// KCP is an int, unlike its double neighbours, so it holds whole numbers only.
        /// </summary>
        public int KCP { get; set; }
        /// <summary>
        /// FutaN, FutaV, FyaV, MaterialYield and MaterialUltimate are tagged as Pressure with 19,
        /// TestStrength with 26, and the lengths, areas and forces with -1. The class does no unit
        /// conversion itself, whatever the tag.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Pressure, 19)]
        public double FutaN { get; set; }
        /// <summary>
        /// Nsa Anchor failure in N, CINS
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Force, -1)]
        public double Nsa { get; set; }
        /// <summary>
        /// nExp, nExpUc, nExpCr and nExpEq are separate values; the copy constructor carries all
        /// four.
        /// </summary>
        public double nExpUc { get; set; }
        public double nExp { get; set; }
        public double nExpCr { get; set; }
        public double nExpEq { get; set; }
        /// <summary>
        /// InstallationTorque
        /// </summary>
        public int InstallationTorque { get; set; }
        /// <summary>
        /// ACIMechanicalMaterial and ACIMechanicalMaterialID further down are two independent ints,
        /// so setting one leaves the other unchanged.
        /// </summary>
        public int ACIMechanicalMaterial { get; set; }
        /// <summary>
        /// The Gamma factors default to 0.0, not 1.0, so a reader that uses one that was never set
        /// gets 0 from a product, or an infinity or NaN from a division.
        /// </summary>
        public double GammaMsN { get; set; }
        public double GammaMsV { get; set; }
        public double GammaInstMcUncr { get; set; }
        public double GammaInstMcCr { get; set; }
        public double GammaInstMpUncr { get; set; }
        public double GammaInstMpCr { get; set; }
        public double GammaInstMspUncr { get; set; }
        public double GammaInstMspCr { get; set; }
        public double GammaInstVconc { get; set; }
        public int ACIMechanicalMaterialID { get; set; }
        public int BaseMaterialID { get; set; }
        /// <summary>
        /// Hmin in mm
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double Hmin { get; set; }
        /// <summary>
        /// Cmin in mm
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double Cmin { get; set; }
        /// <summary>
        /// SminC in mm
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double SminC { get; set; }
        /// <summary>
        /// Smin in mm
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double Smin { get; set; }
        /// <summary>
        /// CminS in mm
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double CminS { get; set; }
        /// <summary>
        /// Cac in mm
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double Cac { get; set; }
        /// <summary>
        /// NpUncr in N
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Force, -1)]
        public double NpUncr { get; set; }
        /// <summary>
        /// NpCr in N
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Force, -1)]
        public double NpCr { get; set; }
        /// <summary>
        /// NpEq in N
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Force, -1)]
        public double NpEq { get; set; }
        /// <summary>
        /// Vsa in N
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Force, -1)]
        public double Vsa { get; set; }
        /// <summary>
        /// VsaEq in N
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Force, -1)]
        public double VsaEq { get; set; }
        /// <summary>
        /// Clearance in mm
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double Clearance { get; set; }
        /// <summary>
        /// CminF in mm
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double CminF { get; set; }
        public int HoleLocationID { get; set; }
        [Quantity(QuantityAttribute.QuantityType.Pressure, 19)]
        public double FyaV { get; set; }
        [Quantity(QuantityAttribute.QuantityType.Pressure, 19)]
        public double FutaV { get; set; }
        /// <summary>
        /// TestStrength in psi
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Pressure, 26)]
        public double TestStrength { get; set; }
        /// <summary>
        /// NpEqC2 through DispUlsV carry no Quantity attribute, unlike the tagged forces and
        /// lengths above, and each starts at 0.0.
        /// </summary>
        public double NpEqC2 { get; set; }
        public double VsaEqC2 { get; set; }
        public double AlphaGap { get; set; }
        public double ScrN { get; set; }
        public double CcrN { get; set; }
        public double ScrSP { get; set; }
        public double CcrSP { get; set; }
        public double DispDlsN { get; set; }
        public double DispUlsN { get; set; }
        public double DispDlsV { get; set; }
        public double DispUlsV { get; set; }
        /// <summary>
        /// DeckSize in mm
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DeckSize { get; set; }
        public int DrillBitID { get; set; }
        public int SettingAccessoryID { get; set; }
        public int MaterialID { get; set; }
        public int MaterialSteelID { get; set; }
        /// <summary>
        /// IsDuctile True/False
        /// </summary>
        public bool IsDuctile { get; set; }
        /// <summary>
        /// AseN in mm2
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Area, -1)]
        public double AseN { get; set; }
        /// <summary>
        /// AseV in mm2
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Area, -1)]
        public double AseV { get; set; }
        public double PsiCN { get; set; }
        public double PsiCP { get; set; }
        /// <summary>
        /// Abrg in mm2
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Area, -1)]
        public double Abrg { get; set; }
        public double AlphaSeismicV { get; set; }
        public int MaterialClassID { get; set; }
        public int SpecificationID { get; set; }
        public string MaterialGrade { get; set; }
        /// <summary>
        /// MaterialYield Limit psi
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Pressure, 19)]
        public double MaterialYield { get; set; }
        /// <summary>
        /// MaterialUltimate Limit psi
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Pressure, 19)]
        public double MaterialUltimate { get; set; }
        /// <summary>
        /// IsBrittle and IsDuctile are separate flags with no link in this class, so both may be
        /// true, or both false, at the same time.
        /// </summary>
        public bool IsBrittle { get; set; }
        public int InsertGeometryID { get; set; }
        public int InsertFamilyID { get; set; }
        /// <summary>
        /// NominalDiameter in mm
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double NominalDiameter { get; set; }
        /// <summary>
        /// DisplayNominalDiameter is a separate string that is not derived from NominalDiameter, so
        /// it must be kept in step by whoever sets them.
        /// </summary>
        public string DisplayNominalDiameter { get; set; }
        public double ThreadsPerInch { get; set; }
        /// <summary>
        /// EffectiveSteelArea in mm2
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Area, -1)]
        public double EffectiveSteelArea { get; set; }
        /// <summary>
        /// DistanceF in mm
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceF { get; set; }
        /// <summary>
        /// DistanceFMin in mm
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceFMin { get; set; }
        /// <summary>
        /// DistanceFMax in mm
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceFMax { get; set; }
        /// <summary>
        /// DistanceC in mm
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceC { get; set; }
        /// <summary>
        /// DistanceCMin in mm
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceCMin { get; set; }
        /// <summary>
        /// DistanceCMax in mm
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceCMax { get; set; }
        /// <summary>
        /// DistanceH in mm
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceH { get; set; }
        /// <summary>
        /// DistanceHMin in mm
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceHMin { get; set; }
        /// <summary>
        /// DistanceHMax in mm
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceHMax { get; set; }
        /// <summary>
        /// DistanceAH in mm
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceAH { get; set; }
        /// <summary>
        /// DistanceAD in mm
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceAD { get; set; }
        /// <summary>
        /// BearingArea in mm2
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Area, -1)]
        public double BearingArea { get; set; }
        /// <summary>
        /// AnchorBrandId and AnchorBrandName are set independently, and nothing here derives the
        /// name from the id.
        /// </summary>
        public int AnchorBrandId { get; set; }
        public string AnchorBrandName { get; set; }
        public int ImageId { get; set; }
        /// <summary>
        /// DateTime is a value type, so IssuedDate, ApprovalEndDate and ApprovalDateRevision start
        /// at DateTime.MinValue with Kind Unspecified; there is no null to mark a missing date.
        /// </summary>
        public DateTime IssuedDate { get; set; }
        public DateTime ApprovalEndDate { get; set; }
        public string Approval { get; set; }
        public string ApprovalReportNumber { get; set; }
        public string ApprovalReportTitle { get; set; }
        private DateTime _approvalDateRevision;
        public DateTime ApprovalDateRevision
        {

            get { return _approvalDateRevision; }
            set
            {
                // DateTime inequality compares ticks only and ignores Kind. An assignment with the
                // same ticks but a different Kind is therefore skipped, and the stored Kind stays
                // as it was.
                if (value != _approvalDateRevision)
                {
                    _approvalDateRevision = value;
                }
            }
        }
        private string _organizationAbbreviation;
        public string OrganizationAbbreviation
        {
            get { return _organizationAbbreviation; }
            set
            {

                // String != compares contents, so an equal string held in another instance is not
                // stored again; null equals only null.
                if (value != _organizationAbbreviation)
                {
                    _organizationAbbreviation = value;
                }
            }
        }
        private string _materialType;
        public string MaterialType
        {
            get { return _materialType; }
            set
            {
                if (value != _materialType)
                {
                    _materialType = value;
                }
            }
        }
        /// <summary>
        /// MaterialClassName is held apart from MaterialClassID, and MaterialType apart from any
        /// ID; nothing here looks one up from another.
        /// </summary>
        private string _materialClassName;
        public string MaterialClassName
        {
            get { return _materialClassName; }
            set
            {
                if (value != _materialClassName)
                {
                    _materialClassName = value;
                }
            }
        }

        #region Nut/Washer Properties
        /// <summary>
        /// Each nut and washer property below stores a new value only when it differs from the
        /// current one. The check has no other effect, such as raising an event or setting a flag.
        /// </summary>
        private int _nutGeometryID;
        public int NutGeometryID
        {
            get { return _nutGeometryID; }
            set
            {
                if (value != _nutGeometryID)
                {
                    _nutGeometryID = value;
                }
            }
        }
        private int _nutFamilyID;
        public int NutFamilyID
        {
            get { return _nutFamilyID; }
            set
            {
                if (value != _nutFamilyID)
                {
                    _nutFamilyID = value;
                }
            }
        }
        private double _widthAcrossFlats;
        public double WidthAcrossFlats
        {
            get { return _widthAcrossFlats; }
            set
            {
                // For doubles, != is true for NaN against anything, so NaN is always stored.
                // Because -0.0 equals 0.0, assigning -0.0 over 0.0 is skipped and the field keeps
                // 0.0.
                if (value != _widthAcrossFlats)
                {
                    _widthAcrossFlats = value;
                }
            }
        }
        private double _widthAcrossCorners;
        public double WidthAcrossCorners
        {
            get { return _widthAcrossCorners; }
            set
            {
                if (value != _widthAcrossCorners)
                {
                    _widthAcrossCorners = value;
                }
            }
        }
        private double _nutHeight;
        public double NutHeight
        {
            get { return _nutHeight; }
            set
            {
                if (value != _nutHeight)
                {
                    _nutHeight = value;
                }
            }
        }
        private int _washerGeometryID;
        public int WasherGeometryID
        {
            get { return _washerGeometryID; }
            set
            {
                if (value != _washerGeometryID)
                {
                    _washerGeometryID = value;
                }
            }
        }
        private int _washerFamilyID;
        public int WasherFamilyID
        {
            get { return _washerFamilyID; }
            set
            {
                if (value != _washerFamilyID)
                {
                    _washerFamilyID = value;
                }
            }
        }
        private double _washerOD;
        public double WasherOD
        {
            get { return _washerOD; }
            set
            {
                if (value != _washerOD)
                {
                    _washerOD = value;
                }
            }
        }
        private double _washerThickness;
        public double WasherThickness
        {
            get { return _washerThickness; }
            set
            {
                if (value != _washerThickness)
                {
                    _washerThickness = value;
                }
            }
        }
        #endregion

        /// <summary>
        /// SpecificationName stores every assigned value directly, with no comparison.
        /// </summary>
        private string _specificationName;
        public string SpecificationName
        {
            get { return _specificationName; }
            set
            {
                _specificationName = value;
            }
        }
        #endregion

        /// <summary>
        /// Leaves every property at its type default: 0 for numbers, false for flags, null for
        /// strings and DateTime.MinValue for dates.
        /// </summary>
        public AnchorSizeAdditionalPropertiesForCastInPlaceAnchors()
        {
        }

        /// <summary>
        /// Fills a new instance from source one property at a time. Any property without an
        /// assignment below keeps its default in the copy, so a property added to the class must
        /// also be added here to travel with the copy.
        /// </summary>
        public AnchorSizeAdditionalPropertiesForCastInPlaceAnchors(AnchorSizeAdditionalPropertiesForCastInPlaceAnchors source)
        {
            // The null check runs before any assignment, so a null source throws
            // ArgumentNullException naming "source" and no instance is produced.
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            // Assignments go through the property setters. No setter reads another property, so
            // the order of these lines does not change the result.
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
            this.Approval = source.Approval;
            // This goes through the guarded setter, which compares against the new instance's
            // DateTime.MinValue. A source value with zero ticks but Kind Utc or Local is therefore
            // skipped, and the copy keeps Kind Unspecified.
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
            // The nut and washer setters compare against the new instance's zeros. A source value
            // of 0 is skipped, yet the copy still ends at 0, and a source of -0.0 ends as 0.0.
            this.NutFamilyID = source.NutFamilyID;
            this.NutGeometryID = source.NutGeometryID;
            this.NutHeight = source.NutHeight;
            // Strings are copied as references; .NET strings cannot be changed in place, so the
            // copy and the source stay independent.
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
            this.WidthAcrossFlats = source.WidthAcrossFlats;
        }
    }
}
