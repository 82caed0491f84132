/*
 * Flat request model for one cast-in-place bolt insert size, covering installation flags,
 * embedment limits, steel material, insert geometry, image and approval text. The explicit cast
 * from InsertSizeAdditionalPropertiesForCastInPlaceBolt serialises the source with Json.NET and
 * deserialises that text into this type, matching by JSON property name. Unmatched source members
 * are dropped, and unmatched properties here stay at their defaults.
 */
using BusinessObjects.BusinessObjects;
using Newtonsoft.Json;

namespace DALRONO.TORMEREX.Services.Request
{
    public class InsertSizeAdditionalPropertiesForCastInPlaceBoltData
    {
        public bool IsStandoffPermitted { get; set; }
        public bool IsClampingRequired { get; set; }
        public bool IsAnchorCrackApproved { get; set; }

        public int AnchorID { get; set; }
        public int BaseMaterialID { get; set; }
        /// <summary>
        /// HefMax is declared before HefMin, but the order has no effect on the cast, which matches
        /// by name.
        /// </summary>
        public double HefMax { get; set; }
        public double HefMin { get; set; }
        public int InsertID { get; set; }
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
        /// <summary>
        /// Image bytes travel through the cast as base64 text, so the result holds its own array.
        /// </summary>
        public byte[] AnchorImage { get; set; }
        public int ImageId { get; set; }

        public string Approval { get; set; }
        public string ApprovalReportNumber { get; set; }
        public string ApprovalReportTitle { get; set; }
        public string OrganizationAbbreviation { get; set; }
        public string MaterialType { get; set; }
        public string MaterialClassName { get; set; }
        public string SpecificationName { get; set; }
        /// <summary>
        /// Declared beside OrganizationAbbreviation, and each is set only from a source member of
        /// the same name.
        /// </summary>
        public string OrganizationAbbr { get; set; }
        /// <summary>
        /// A null source yields a null result.
        /// </summary>
        public static explicit operator InsertSizeAdditionalPropertiesForCastInPlaceBoltData(InsertSizeAdditionalPropertiesForCastInPlaceBolt v)
        {
            return JsonConvert.DeserializeObject<InsertSizeAdditionalPropertiesForCastInPlaceBoltData>(JsonConvert.SerializeObject(v));
        }
    }
}
