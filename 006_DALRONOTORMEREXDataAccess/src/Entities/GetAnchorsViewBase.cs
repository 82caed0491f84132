/*
 * Abstract base for the adhesive and mechanical masonry anchor list views. It holds the ductility
 * and bending flags, approval report number, title and revision date, organization abbreviation
 * and status name that both views return.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
   
    public abstract class GetAnchorsViewBase
    {
        public bool IsDuctile { get; set; }


        public bool IsBendingAllowed { get; set; }

        public string ApprovalReportNumber { get; set; }

        public string ApprovalReportTitle { get; set; }

        public DateTime? ApprovalDateRevision { get; set; }

        public string OrganizationAbbreviation { get; set; }

        public string AnchorStatusName { get; set; }
    }
}
