/*
 * Joins one Approval to one specification id; only Approval has a navigation property.
 */
namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class ApprovalSpecificationLink
    {
        public int Id { get; set; }
        public int ApprovalID { get; set; }
        public int SpecificationID { get; set; }
        public virtual Approval Approval { get; set; }

    }
}
