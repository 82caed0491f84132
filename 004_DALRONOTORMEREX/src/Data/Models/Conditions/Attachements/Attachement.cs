using DALRONO.TORMEREX.Data.Models.Conditions.Geometric;
using UnitsNet;

namespace DALRONO.TORMEREX.Data.Models.Conditions.Attachements
{
    /// <summary>
    /// Encapsulates an empty attachment.
    /// </summary>
    public class AttachmentNull : TAttachment
    {
        /// <summary>
        /// Builds an empty profile boundary as soon as the attachment is constructed.
        /// </summary>
        public AttachmentNull() : base()
        {
            this.ConstructBoundry();
        }

        /// <summary>
        /// An empty attachment uses a boundary with null outline and inline lists.
        /// </summary>
        protected override void ConstructBoundry()
        {
            this.Boundry = new ProfileBoundry();
        }
    }

    ///<summary>Concrete for a channel attachement.</summary>
    public partial class AttachmentProfileC : TAttachment
    {
        /// <summary>
        /// Builds the channel boundary in the constructor.
        /// </summary>
        public AttachmentProfileC() : base()
        {
            this.ConstructBoundry();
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
