/*
 * Holds an approval report with its number, title, validity dates, file and link details, and the
 * anchor and specification links tied to it.
 */
using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class Approval
    {
        /// <summary>
        /// Both link collections start as empty sets, so code can add links to a new Approval
        /// without a null check.
        /// </summary>
        public Approval()
        {
            AnchorApprovalLinks = new HashSet<AnchorApprovalLink>();
            ApprovalSpecificationLinks = new HashSet<ApprovalSpecificationLink>();
        }

        public int ID { get; set; }
        public string ApprovalReportNumber { get; set; }
        public string ApprovalReportTitle { get; set; }
        public DateTime? ApprovalStartDate { get; set; }
        public DateTime? ApprovalEndDate { get; set; }
        public string ApprovalFileName { get; set; }
        public string ApprovalWeblink { get; set; }
        public int? OrganizationID { get; set; }
        public DateTime? ApprovalDateRevision { get; set; }
        public int? BasematerialID { get; set; }

        public virtual ICollection<AnchorApprovalLink> AnchorApprovalLinks { get; set; }
        public virtual ICollection<ApprovalSpecificationLink> ApprovalSpecificationLinks { get; set; }
    }
}
