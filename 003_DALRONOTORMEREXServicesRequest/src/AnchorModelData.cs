/*
 * Carries anchor family, type, brand, image, volume and approval report details, and is built from
 * a business-layer anchor model through the explicit cast below.
 */
using Newtonsoft.Json;
using BO = DALRONO.TORMEREX.BusinessLogic.Models;

namespace DALRONO.TORMEREX.Services.Request
{
    public class AnchorModelData
    {
        public int AnchorFamilyID { get; set; }
        public string AnchorFamilyName { get; set; }
        public int AnchorTypeID { get; set; }
        public string AnchorTypeName { get; set; }
        public string AnchorBrandName { get; set; }
        public byte[] Image { get; set; }
        public int ImageID { get; set; }
        public double Volume { get; set; }
        public string LabelVolume { get; set; }
        public string Approval { get; set; }
        public int ApprovalId { get; set; }
        public string ApprovalReportNumber { get; set; }
        public string ApprovalReportTitle { get; set; }
        public string OrganizationAbbreviation { get; set; }

        /// <summary>
        /// The cast round-trips through JSON, so values copy by matching property name, unmatched
        /// properties keep their defaults, and the image bytes pass through as base64 text.
        /// </summary>
        public static explicit operator AnchorModelData(BO.AnchorModel v) => JsonConvert.DeserializeObject<AnchorModelData>(JsonConvert.SerializeObject(v));
    }
}
