/*
 * Flat request model holding every property of one cast-in-place anchor size: identity and family
 * IDs, installation flags, geometry, embedment, strength and factor values, spacing and edge
 * limits, material data and approval text. The explicit cast from
 * AnchorSizeAdditionalPropertiesForCastInPlaceAnchors serialises the source with Json.NET and
 * deserialises the text into this type, so values move only through properties whose JSON names
 * match. A source member with no counterpart here is dropped. A property here with no counterpart
 * in the source keeps its default of zero, false or null.
 */
using BusinessObjects.BusinessObjects;
using Newtonsoft.Json;

namespace DALRONO.TORMEREX.Services.Request
{
    public class AnchorSizeAdditionalPropertiesForCastInPlaceAnchorsData
    {
        /// <summary>
        /// IDs are plain ints with no validation, so after the cast zero means either a real zero
        /// or a source member that did not match by name.
        /// </summary>
        public int AnchorID { get; set; }
        public int AnchorFamilyID { get; set; }
        public int AnchorGroupID { get; set; }
        public bool IsPrePositioned { get; set; }
        public bool IsThroughFixtured { get; set; }
        public bool IsFlushMounted { get; set; }
        public bool IsStandoffPermitted { get; set; }
        public bool IsClampingRequired { get; set; }
        public bool IsAnchorCrackApproved { get; set; }
        public double AnchorDiameter { get; set; }
        public double AnchorDiameterInsert { get; set; }
        public double AnchorDiameterFixture { get; set; }
        public int ConnectionStyleID { get; set; }
        public string AnchorDisplaySize { get; set; }
        public bool IsInteractionSP { get; set; }
        /// <summary>
        /// The name as spelled here is the JSON key the cast matches on, and renaming it would
        /// break the match and leave the value at zero.
        /// </summary>
        public double InteractionExponet { get; set; }
        public int ACIMechanicalEmbedmentID { get; set; }
        public int ACIMechanicalID { get; set; }
        public double EmbedmentNominal { get; set; }
        public double EmbedmentEffective { get; set; }
        public double HoleDepth { get; set; }
        public double AnchorLength { get; set; }
        public double AnchorLengthEffective { get; set; }
        public int Category { get; set; }
        public double Kuncr { get; set; }
        public double Kcr { get; set; }
        public int KCP { get; set; }
        public double FutaN { get; set; }
        public double Nsa { get; set; }
        public double NExp { get; set; }
        public int InstallationTorque { get; set; }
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
        public double Hmin { get; set; }
        public double Cmin { get; set; }
        public double SminC { get; set; }
        public double Smin { get; set; }
        public double CminS { get; set; }
        public double Cac { get; set; }
        public double NpUncr { get; set; }
        public double NpCr { get; set; }
        public double NpEq { get; set; }
        public double Vsa { get; set; }
        public double VsaEq { get; set; }
        public double Clearance { get; set; }
        public double CminF { get; set; }
        public int HoleLocationID { get; set; }
        public double FyaV { get; set; }
        public double FutaV { get; set; }
        public int TestStrength { get; set; }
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
        public int DrillBitID { get; set; }
        public int SettingAccessoryID { get; set; }
        public int MaterialID { get; set; }
        public int MaterialSteelID { get; set; }
        /// <summary>
        /// Held apart from IsBrittle below: the cast copies each flag from its own source member,
        /// and nothing here keeps the two consistent.
        /// </summary>
        public bool IsDuctile { get; set; }
        public double AseN { get; set; }
        public double AseV { get; set; }
        public double PsiCN { get; set; }
        public double PsiCP { get; set; }
        public double Abrg { get; set; }
        public double AlphaSeismicV { get; set; }
        public int MaterialClassID { get; set; }
        public int SpecificationID { get; set; }
        public string MaterialGrade { get; set; }
        public double MaterialYield { get; set; }
        public double MaterialUltimate { get; set; }
        public bool IsBrittle { get; set; }
        public int InsertGeometryID { get; set; }
        public int InsertFamilyID { get; set; }
        public double NominalDiameter { get; set; }
        /// <summary>
        /// This text form sits beside the numeric NominalDiameter, and the cast copies the two
        /// independently, so nothing keeps them in step.
        /// </summary>
        public string DisplayNominalDiameter { get; set; }
        public double ThreadsPerInch { get; set; }
        public double EffectiveSteelArea { get; set; }
        public double DistanceF { get; set; }
        public double DistanceFMin { get; set; }
        public double DistanceFMax { get; set; }
        public double DistanceC { get; set; }
        public double DistanceCMin { get; set; }
        public double DistanceCMax { get; set; }
        public double DistanceH { get; set; }
        public double DistanceHMin { get; set; }
        public double DistanceHMax { get; set; }
        public double DistanceAH { get; set; }
        public double DistanceAD { get; set; }
        public double BearingArea { get; set; }
        /// <summary>
        /// Only an image ID is carried here, with no image bytes, unlike the adhesive and bolt
        /// insert models in this namespace.
        /// </summary>
        public int ImageId { get; set; }
        /// <summary>
        /// Approval and the report number, title and organisation fields below are each filled only
        /// from a source member of the same name.
        /// </summary>
        public string Approval { get; set; }
        public string ApprovalReportNumber { get; set; }
        public string ApprovalReportTitle { get; set; }
        public string OrganizationAbbreviation { get; set; }
        public string MaterialType { get; set; }
        public string MaterialClassName { get; set; }
        public string SpecificationName { get; set; }
        /// <summary>
        /// A null source serialises to the JSON literal null and deserialises back to a null
        /// result. Each cast first builds the whole JSON string in memory, so its cost grows with
        /// the size of the source.
        /// </summary>
        public static explicit operator AnchorSizeAdditionalPropertiesForCastInPlaceAnchorsData(AnchorSizeAdditionalPropertiesForCastInPlaceAnchors v)
        {
            return JsonConvert.DeserializeObject<AnchorSizeAdditionalPropertiesForCastInPlaceAnchorsData>(JsonConvert.SerializeObject(v));
        }
    }
}
