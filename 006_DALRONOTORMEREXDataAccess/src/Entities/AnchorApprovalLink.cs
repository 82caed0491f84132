/*
 * Links one anchor to one approval, with both IDs required. DesignTypeID is optional, so one pair
 * can exist with or without a design type.
 */
using System;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class AnchorApprovalLink
    {
        public int Id { get; set; }
        public int AnchorID { get; set; }
        public int ApprovalID { get; set; }
        public Nullable<int> DesignTypeID { get; set; }

        public virtual Anchor Anchor { get; set; }
        public virtual Approval Approval { get; set; }
    }
}
