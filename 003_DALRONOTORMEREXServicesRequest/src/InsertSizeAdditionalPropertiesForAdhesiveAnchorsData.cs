/*
 * Flat request model holding the data for one adhesive anchor insert size: installation flags,
 * bond and concrete factors, per-temperature-range values, seismic values, steel material, insert
 * geometry, image and approval text. Its explicit cast from
 * InsertSizeAdditionalPropertiesForAdhesiveAnchors serialises the source with Json.NET and reads
 * the text back into this type. Each property is therefore filled only from a source member with
 * the same JSON name. Source members without a counterpart are dropped, and unmatched properties
 * here keep zero, false or null.
 */
using Newtonsoft.Json;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;

namespace DALRONO.TORMEREX.Services.Request
{
    public class InsertSizeAdditionalPropertiesForAdhesiveAnchorsData
    {
        public bool IsStandoffPermitted { get; set;}
        public bool IsClampingRequired { get; set;}
        public bool IsAnchorCrackApproved { get; set;}
        public int ACIChemical { get; set; }
        public int AnchorID { get; set; }
        public int DrillBitID { get; set; }
        public int BaseMaterialID { get; set; }
        public double KcUncracked { get; set; }
        public double KcCracked { get; set; }
        public double SpacingMin { get; set; }
        public double EdgeMin { get; set; }
        public double EdgeMinReduced { get; set; }
        public double AlphaSeismic { get; set; }
        public double NExpUncr { get; set; }
        public double NExpCr { get; set; }
        /// <summary>
        /// Each numbered temperature slot from 1 to 4 is a separate group of properties rather than
        /// a collection, so adding a slot means adding properties here and in the source.
        /// </summary>
        public int TempRange1ID { get; set; }
        public double ShortTermLF1 { get; set; }
        public int TempRange2ID { get; set; }
        public double ShortTermLF2 { get; set; }
        /// <summary>
        /// The number comes after ID in this name, unlike slots 1, 2 and 4, and this exact spelling
        /// is the JSON key the cast matches.
        /// </summary>
        public int TempRangeID3 { get; set; }
        public int TempRange4ID { get; set; }
        public double FactorK7 { get; set; }
        public double DLSNT1 { get; set; }
        public double ULSNT1 { get; set; }
        public double DLSV { get; set; }
        public double ULSV { get; set; }
        public int ACIChemicalBondID { get; set; }
        public int ACIChemicalID { get; set; }
        public int HoleConditionID { get; set; }
        public double Phi { get; set; }
        public double HefMin { get; set; }
        public double HefMax { get; set; }
        public int Category { get; set; }
        /// <summary>
        /// Bond values come as one cracked and one uncracked property for each of the four
        /// temperature slots.
        /// </summary>
        public double TauUnCrackedT1 { get; set; }
        public double TauCrackedT1 { get; set; }
        public double TauUnCrackedT2 { get; set; }
        public double TauCrackedT2 { get; set; }
        public double TauUnCrackedT3 { get; set; }
        public double TauCrackedT3 { get; set; }
        public double TauUnCrackedT4 { get; set; }
        public double TauCrackedT4 { get; set; }
        /// <summary>
        /// Seismic values repeat the four slots twice, once with the suffix C1 and once with C2.
        /// </summary>
        public double TauSeisT1C1 { get; set; }
        public double TauSeisT2C1 { get; set; }
        public double TauSeisT3C1 { get; set; }
        public double TauSeisT4C1 { get; set; }
        public double TauSeisT1C2 { get; set; }
        public double TauSeisT2C2 { get; set; }
        public double TauSeisT3C2 { get; set; }
        public double TauSeisT4C2 { get; set; }
        public double GammaInstNuncr { get; set; }
        public double GammaInstNcr { get; set; }
        public double GammaInstVconc { get; set; }
        /// <summary>
        /// Long and short values for each of the four slots, held as whole numbers.
        /// </summary>
        public int A_TempLong1 { get; set; }
        public int A_TempShort1 { get; set; }
        public int A_TempLong2 { get; set; }
        public int A_TempShort2 { get; set; }
        public int A_TempLong3 { get; set; }
        public int A_TempShort3 { get; set; }
        public int A_TempLong4 { get; set; }
        public int A_TempShort4 { get; set; }
        public int MaterialSteelID { get; set; }
        public int MaterialClassID { get; set; }
        public int SpecificationID { get; set; }
        public string MaterialGrade { get; set; }
        public double MaterialYield { get; set; }
        public double MaterialUltimate { get; set; }
        public bool IsBrittle { get; set; }
        public int MaterialID { get; set; }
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
        public double Cac { get; set; }
        public double DrillBitNominalDiameter { get; set; }
        public int InsertId { get; set; }
        public double AlphaSeismicV { get; set; }
        public double AlphaSeismicVC2 { get; set; }
        /// <summary>
        /// Unlike the cast-in-place anchor model, this one carries the image bytes as well as
        /// ImageId. Json.NET moves the bytes as base64 text, which makes them about a third larger
        /// in the JSON.
        /// </summary>
        public byte[] AnchorImage { get; set; }
        public int ImageId { get; set; }
        public string MaterialType { get; set; }
        public string MaterialClassName { get; set; }
        public string SpecificationName { get; set; }
        /// <summary>
        /// OrganizationAbbr and OrganizationAbbreviation both exist, and each is filled only from a
        /// source member of its own name, so either may be null after the cast.
        /// </summary>
        public string OrganizationAbbr { get; set; }
        public string OrganizationAbbreviation { get; set; }
        public string Approval { get; set; }
        public string ApprovalReportNumber { get; set; }
        public string ApprovalReportTitle { get; set; }
        public double CcrSP { get; set; }
        public double ScrSP { get; set; }
        /// <summary>
        /// A null source serialises to the JSON literal null and comes back as a null result.
        /// </summary>
        public static explicit operator InsertSizeAdditionalPropertiesForAdhesiveAnchorsData(InsertSizeAdditionalPropertiesForAdhesiveAnchors v)
        {
            return JsonConvert.DeserializeObject<InsertSizeAdditionalPropertiesForAdhesiveAnchorsData>(JsonConvert.SerializeObject(v));
        }
    }
}
