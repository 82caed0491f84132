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
    }
}
