/*
 * Wide row from vw_LoadAdditionalPropertiesForAdhesiveAnchorsCalculateAll_Masonry, keyed by
 * AnchorID. It holds identifiers and design values in cracked, uncracked and temperature-indexed
 * variants. It also holds steel and insert geometry, drilling and approval data, names in four
 * languages, and nut and washer geometry. Most IDs, DrillHoleSize, the approval start and end
 * dates and the boolean flags are non-nullable, so the view must supply them. Most design numbers
 * are Nullable and stay null when absent.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_LoadAdditionalPropertiesForAdhesiveAnchorsCalculateAll_Masonry")]
    public class LoadAdditionalPropertiesForAdhesiveAnchorsCalculateAllView_Masonry
    {
        public int ACIChemicalID { get; set; }

        /// <summary>
        /// AnchorID is the sole key, so each anchor is one entity. ACIChemicalID above and the
        /// other IDs are plain columns.
        /// </summary>
        [Key]
        public int AnchorID { get; set; }

        public int AnchorFamilyID { get; set; }
        public int AnchorGroupId { get; set; }
        public int MaterialID { get; set; }
        public string AnchorDisplaySize { get; set; }
        public int AnchorBrandID { get; set; }
        public int DrillBitID { get; set; }
        public int BaseMaterialID { get; set; }
        public double DrillHoleSize { get; set; }

        /// <summary>
        /// Km values come as both metric and unsuffixed columns, each split into uncracked and
        /// cracked, and all four may be null.
        /// </summary>
        public Nullable<double> KmUncrackedMetric { get; set; }
        public Nullable<double> KmCrackedMetric { get; set; }
        public Nullable<double> KmUncracked { get; set; }
        public Nullable<double> KmCracked { get; set; }
        public Nullable<double> SpacingMin { get; set; }
        public Nullable<double> EdgeMin { get; set; }
        public Nullable<double> EdgeMinTOWEnd { get; set; }
        public Nullable<double> AlphaSeismicN { get; set; }
        public Nullable<double> AlphaSeismicVUG { get; set; }
        /// <summary>
        /// Temperature ranges 1 and 2 use required int IDs, each followed by its ShortTermLF value.
        /// Ranges 3 and 4 use the nullable TempRangeID3 and TempRangeID4, and range 4 has no
        /// ShortTermLF column.
        /// </summary>
        public int TempRange1ID { get; set; }
        public Nullable<double> ShortTermLF1 { get; set; }
        public int TempRange2ID { get; set; }
        public Nullable<double> ShortTermLF2 { get; set; }
        public Nullable<int> TempRangeID3 { get; set; }
        public Nullable<double> ShortTermLF3 { get; set; }
        public Nullable<int> TempRangeID4 { get; set; }
        /// <summary>
        /// The DLS and ULS values are split into NT1 and V columns, all optional.
        /// </summary>
        public Nullable<double> DLSNT1 { get; set; }
        public Nullable<double> ULSNT1 { get; set; }
        public Nullable<double> DLSV { get; set; }
        public Nullable<double> ULSV { get; set; }
        /// <summary>
        /// ACIChemicalBondID, HoleConditionID and HoleLocationID are required. Phi through AlphaSat
        /// are optional numbers, and Category is an optional int.
        /// </summary>
        public int ACIChemicalBondID { get; set; }
        public int HoleConditionID { get; set; }
        public int HoleLocationID { get; set; }
        public Nullable<double> Phi { get; set; }
        public Nullable<double> HefMin { get; set; }
        public Nullable<double> HefMax { get; set; }
        public Nullable<int> Category { get; set; }
        public Nullable<double> AlphaSat { get; set; }
        /// <summary>
        /// Tau and Nk share one layout of eight columns. There are T1 and T2 variants, each
        /// uncracked and cracked, each with a plain and an ST column.
        /// </summary>
        public Nullable<double> TauUnCrackedT1 { get; set; }
        public Nullable<double> TauUnCrackedT1ST { get; set; }
        public Nullable<double> TauCrackedT1 { get; set; }
        public Nullable<double> TauCrackedT1ST { get; set; }
        public Nullable<double> TauUnCrackedT2 { get; set; }
        public Nullable<double> TauUnCrackedT2ST { get; set; }
        public Nullable<double> TauCrackedT2 { get; set; }
        public Nullable<double> TauCrackedT2ST { get; set; }
        public Nullable<double> NkUncrackedT1 { get; set; }
        public Nullable<double> NkUncrackedT1ST { get; set; }
        public Nullable<double> NkCrackedT1 { get; set; }
        public Nullable<double> NkCrackedT1ST { get; set; }
        public Nullable<double> NkUncrackedT2 { get; set; }
        public Nullable<double> NkUncrackedT2ST { get; set; }
        public Nullable<double> NkCrackedT2 { get; set; }
        public Nullable<double> NkCrackedT2ST { get; set; }
        /// <summary>
        /// Vk has only four columns, uncracked and cracked for T1 and T2, with no ST variants.
        /// </summary>
        public Nullable<double> VkUncrT1 { get; set; }
        public Nullable<double> VkCrT1 { get; set; }
        public Nullable<double> VkUncrT2 { get; set; }
        public Nullable<double> VkCrT2 { get; set; }
        /// <summary>
        /// Seismic Tau runs from T1 to T4, each with a C1 and a C2 column, eight columns in all.
        /// </summary>
        public Nullable<double> TauSeisT1C1 { get; set; }
        public Nullable<double> TauSeisT1C2 { get; set; }
        public Nullable<double> TauSeisT2C1 { get; set; }
        public Nullable<double> TauSeisT2C2 { get; set; }
        public Nullable<double> TauSeisT3C1 { get; set; }
        public Nullable<double> TauSeisT3C2 { get; set; }
        public Nullable<double> TauSeisT4C1 { get; set; }
        public Nullable<double> TauSeisT4C2 { get; set; }
        public Nullable<double> GammaInstNcr { get; set; }
        public Nullable<double> GammaInstNuncr { get; set; }
        public Nullable<double> GammaInstVconc { get; set; }
        public Nullable<double> CcrSP { get; set; }
        /// <summary>
        /// A_TempLong and A_TempShort come as four optional pairs, one for each index from 1 to 4.
        /// </summary>
        public Nullable<int> A_TempLong1 { get; set; }
        public Nullable<int> A_TempShort1 { get; set; }
        public Nullable<int> A_TempLong2 { get; set; }
        public Nullable<int> A_TempShort2 { get; set; }
        public Nullable<int> A_TempLong3 { get; set; }
        public Nullable<int> A_TempShort3 { get; set; }
        public Nullable<int> A_TempLong4 { get; set; }
        public Nullable<int> A_TempShort4 { get; set; }
        /// <summary>
        /// MaterialSteelID is required; the class, specification, yield, ultimate and brittleness
        /// values after it are optional.
        /// </summary>
        public int MaterialSteelID { get; set; }
        public Nullable<int> MaterialClassID { get; set; }
        public Nullable<int> SpecificationID { get; set; }
        public Nullable<double> MaterialYield { get; set; }
        public Nullable<double> MaterialUltimate { get; set; }
        public Nullable<bool> IsBrittle { get; set; }
        /// <summary>
        /// Insert and thread data, where the numeric NominalDiameter is paired with a text
        /// DisplayNominalDiameter column.
        /// </summary>
        public Nullable<int> InsertGeometryID { get; set; }
        public Nullable<int> InsertFamilyID { get; set; }
        public Nullable<double> NominalDiameter { get; set; }
        public string DisplayNominalDiameter { get; set; }
        public Nullable<double> ThreadsPerInch { get; set; }
        public Nullable<double> EffectiveSteelArea { get; set; }
        /// <summary>
        /// DistanceF, DistanceC and DistanceH each have Min and Max companions. DistanceAH,
        /// DistanceAD and BearingArea stand alone.
        /// </summary>
        public Nullable<double> DistanceF { get; set; }
        public Nullable<double> DistanceFMin { get; set; }
        public Nullable<double> DistanceFMax { get; set; }
        public Nullable<double> DistanceC { get; set; }
        public Nullable<double> DistanceCMin { get; set; }
        public Nullable<double> DistanceCMax { get; set; }
        public Nullable<double> DistanceH { get; set; }
        public Nullable<double> DistanceHMin { get; set; }
        public Nullable<double> DistanceHMax { get; set; }
        public Nullable<double> DistanceAH { get; set; }
        public Nullable<double> DistanceAD { get; set; }
        public Nullable<double> BearingArea { get; set; }
        public Nullable<double> DrillBitNominalDiameter { get; set; }
        /// <summary>
        /// DrillingMethodID is required here, unlike the nullable DrillingMethodID in the anchor
        /// list views.
        /// </summary>
        public int DrillingMethodID { get; set; }
        public string ApprovalReportNumber { get; set; }
        public string ApprovalReportTitle { get; set; }
        /// <summary>
        /// The approval start and end dates are non-nullable DateTime here, so a null in the view
        /// cannot be read. Only the revision date is optional.
        /// </summary>
        public DateTime ApprovalStartDate { get; set; }
        public DateTime ApprovalEndDate { get; set; }
        public Nullable<DateTime> ApprovalDateRevision { get; set; }
        public Nullable<int> ImageId { get; set; }
        public Nullable<int> ImageforTS { get; set; }
        /// <summary>
        /// Required flags for standoff, clamping and crack approval.
        /// </summary>
        public bool IsStandoffPermitted { get; set; }
        public bool IsClampingRequired { get; set; }
        public bool IsAnchorCrackApproved { get; set; }
        /// <summary>
        /// Specification, material grade, organization abbreviation, material type and material
        /// class names each come in English, French, Spanish and German columns.
        /// </summary>
        public string SpecificationNameEnglish { get; set; }
        public string SpecificationNameFrench { get; set; }
        public string SpecificationNameSpanish { get; set; }
        public string SpecificationNameGerman { get; set; }
        public string MaterialGradeEnglish { get; set; }
        public string MaterialGradeFrench { get; set; }
        public string MaterialGradeSpanish { get; set; }
        public string MaterialGradeGerman { get; set; }
        public Nullable<double> AlphaSeismicV { get; set; }
        public Nullable<int> CoatingID { get; set; }
        public Nullable<int> InsertID { get; set; }
        /// <summary>
        /// OrganizationID is required, while CoatingID and InsertID above are optional.
        /// </summary>
        public int OrganizationID { get; set; }
        public string Approval { get; set; }
        public string OrganizationAbbreviationEnglish { get; set; }
        public string OrganizationAbbreviationFrench { get; set; }
        public string OrganizationAbbreviationSpanish { get; set; }
        public string OrganizationAbbreviationGerman { get; set; }
        public string MaterialTypeEnglish { get; set; }
        public string MaterialTypeFrench { get; set; }
        public string MaterialTypeSpanish { get; set; }
        public string MaterialTypeGerman { get; set; }
        public string MaterialClassNameEnglish { get; set; }
        public string MaterialClassNameFrench { get; set; }
        public string MaterialClassNameSpanish { get; set; }
        public string MaterialClassNameGerman { get; set; }
        /// <summary>
        /// The nut and washer geometry uses the same names and nullable types as in the masonry
        /// tree view and the mechanical size view.
        /// </summary>
        public int? NutGeometryID { get; set; }
        public double? NutHeight { get; set; }
        public double? WidthAcrossFlats { get; set; }
        public double? WidthAcrossCorners { get; set; }
        public int? WasherGeometryID { get; set; }
        public double? WasherOD { get; set; }
        public double? WasherThickness { get; set; }
        public int? NutFamilyID { get; set; }
        public int? WasherFamilyID { get; set; }
    }
}
