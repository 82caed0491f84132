/*
 * Converts business-layer anchor size records into two flat request objects: a basic one with
 * family, group, type, diameters and image, and a wider one for mechanical anchors that adds
 * embedment, strength, material, insert geometry and approval values. Each class gets its values
 * through its explicit cast, which serializes the business object to JSON text with Json.NET and
 * deserializes that text into the request type. Values therefore move by property name rather than
 * by assignment. A source property with no same-named target is dropped, and a target property
 * with no same-named source keeps its default.
 */
using Newtonsoft.Json;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.Services.Request
{
    /// <summary>
    /// Target of the basic anchor size cast; a property gets a value only when the source has a
    /// property of the same name, and otherwise stays at 0, false or null.
    /// </summary>
    public class AnchorSizeData
    {
        public int AnchorFamilyId { get; set; }

        public string AnchorFamilyName { get; set; }

        public int AnchorBrandId { get; set; }

        public int AnchorGroupId { get; set; }

        public string AnchorGroupName { get; set; }

        public int AnchorTypeId { get; set; }

        public string AnchorTypeName { get; set; }

        /// <summary>
        /// Nullable, so a null insert diameter in the source converts as null; AnchorDiameter below
        /// is a plain double, and a null arriving for it makes the deserialization throw instead of
        /// giving 0.
        /// </summary>
        public double? AnchorDiameterInsert { get; set; }

        public double AnchorDiameter { get; set; }

        public double? AnchorDiameterFixture { get; set; }

        public int ConnectionStyleID { get; set; }

        public string AnchorDisplaySize { get; set; }

        /// <summary>
        /// Written as a base64 string during the cast and decoded into a new array, so the result
        /// does not share the array object with the source.
        /// </summary>
        public byte[] Image { get; set; }

        public int ImageID { get; set; }

        public bool IsInteractionSP { get; set; }
        /// <summary>
        /// Filled only by a name match during the cast, so renaming it here without the source side
        /// leaves it at 0 with no error.
        /// </summary>
        public double InteractionExponet { get; set; }

        /// <summary>
        /// Returns null when v is null, since Json.NET writes null as the JSON literal null and
        /// reads it back as a null reference; every call pays for a full serialize and parse.
        /// </summary>
        public static explicit operator AnchorSizeData(BusinessLogic.Models.CBP.AnchorSize v)
        {
            var jsonResult = JsonConvert.SerializeObject(v);
            var result = JsonConvert.DeserializeObject<AnchorSizeData>(jsonResult);
            return result;
        }
    }

    public class AnchorSizeAdditionalPropertiesForMechanicalAnchorsData
    {
        #region Other Anchors Properties
        public int AnchorID { get; set; }

        /// <summary>
        /// When there is no exact name match, Json.NET falls back to a case-insensitive match, so a
        /// source property spelled AnchorFamilyId still fills AnchorFamilyID; the same holds for
        /// ImageId below.
        /// </summary>
        public int AnchorFamilyID { get; set; }

        public int AnchorGroupID { get; set; }

        public bool IsPrePositioned { get; set; }

        public bool IsThroughFixtured { get; set; }

        public bool IsFlushMounted { get; set; }

        public bool IsStandoffPermitted { get; set; }

        public bool IsClampingRequired { get; set; }

        public bool IsAnchorCrackApproved { get; set; }

        public double AnchorDiameter { get; set; }

        /// <summary>
        /// Unlike the nullable insert diameter in AnchorSizeData, this is a plain double, so a null
        /// in the source makes this cast throw a serialization error rather than yield 0.
        /// </summary>
        public double AnchorDiameterInsert { get; set; }

        public double AnchorDiameterFixture { get; set; }

        public int ConnectionStyleID { get; set; }

        public string AnchorDisplaySize { get; set; }

        public bool IsInteractionSP { get; set; }

        public double InteractionExponet { get; set; }
        #endregion


        #region ACI 318 Designs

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
        public double FactorK7 { get; set; }

        public double M0Rks { get; set; }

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

        public double FyaV { get; set; }

        public double FutaV { get; set; }

        public int TestStrength { get; set; }
        #endregion


        public int HoleLocationID { get; set; }
        public double DeckSize { get; set; }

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

        #region ACI Fastening Insert Properties
        public int InsertGeometryID { get; set; }

        public int InsertFamilyID { get; set; }

        public double NominalDiameter { get; set; }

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
        #endregion
        public int AnchorBrandId { get; set; }

        /// <summary>
        /// Sent through the cast as base64 text and rebuilt as a separate array.
        /// </summary>
        public byte[] AnchorImage { get; set; }

        public int ImageId { get; set; }

        public string Approval { get; set; }

        public string ApprovalReportNumber { get; set; }

        public string ApprovalReportTitle { get; set; }

        /// <summary>
        /// Filled separately from OrganizationAbbr below; each takes only the source property whose
        /// name matches its own.
        /// </summary>
        public string OrganizationAbbreviation { get; set; }
        public string MaterialType { get; set; }

        public string MaterialClassName { get; set; }

        public string SpecificationName { get; set; }

        public string OrganizationAbbr { get; set; }

        public string AnchorMaterialForReport { get; set; }
        
        
        
        /// <summary>
        /// Uses the same JSON round trip as the basic cast: a null source gives null, and a source
        /// value that cannot convert to the target type, such as a non-numeric string for a double,
        /// throws during deserialization.
        /// </summary>
        public static explicit operator AnchorSizeAdditionalPropertiesForMechanicalAnchorsData(BusinessLogic.Models.CBP.AnchorSizeAdditionalPropertiesForMechanicalAnchors v)
        {
            var jsonResult = JsonConvert.SerializeObject(v);
            var result = JsonConvert.DeserializeObject<AnchorSizeAdditionalPropertiesForMechanicalAnchorsData>(jsonResult);
            return result;
        }
    }
}
