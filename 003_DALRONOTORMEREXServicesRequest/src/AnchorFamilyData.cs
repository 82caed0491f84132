/*
 * Flat request model describing an anchor family with its type, group, approval report and brand.
 * It is filled from the business AnchorFamily by a Newtonsoft.Json round trip rather than by
 * copying fields by hand.
 */
using Newtonsoft.Json;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;

namespace DALRONO.TORMEREX.Services.Request
{
    public class AnchorFamilyData
    {
        public int AnchorFamilyID { get; set; }
        public string AnchorFamilyName { get; set; }
        public int AnchorTypeID { get; set; }
        public string AnchorTypeName { get; set; }
        public int AnchorGroupId { get; set; }
        public string AnchorGroupName { get; set; }
        public bool IsDuctile { get; set; }
        public bool IsBending { get; set; }
        /// <summary>
        /// Json.NET writes the byte array as base64 text and reads it back, so the cast gives this
        /// object its own array.
        /// </summary>
        public byte[] Image { get; set; }
        public int ImageID { get; set; }
        public bool IsBendingAllowed { get; set; }
        public int ApprovalId { get; set; }
        public string ApprovalReportNumber { get; set; }
        public string ApprovalReportTitle { get; set; }
        public string OrganizationAbbreviation { get; set; }
        public int AnchorBrandId { get; set; }
        public string AnchorBrandName { get; set; }
        public bool IsSetActiveFromAnchorTree { get; set; }
        public static explicit operator AnchorFamilyData(AnchorFamily v)
        {
            return JsonConvert.DeserializeObject<AnchorFamilyData>(JsonConvert.SerializeObject(v));
        }
    }
}
