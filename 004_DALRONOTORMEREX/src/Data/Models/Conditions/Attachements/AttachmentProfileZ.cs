using DALRONO.TORMEREX.Data.Models.Conditions.Geometric;

namespace DALRONO.TORMEREX.Data.Models.Conditions.Attachements
{
	public partial class AttachmentProfileZ : TAttachment
    {
        /// <summary>
        /// Builds the boundary on construction.
        /// </summary>
        public AttachmentProfileZ()
        {
            ConstructBoundry();
        }

        /// <summary>
        /// No dimensions are defined for this profile yet, so, as for AttachmentNull, the
        /// boundary has null outline and inline lists.
        /// </summary>
        protected override void ConstructBoundry()
        {
            Boundry = new ProfileBoundry();
        }
    }
}
