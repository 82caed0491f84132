using DALRONO.TORMEREX.Data.Models.Conditions.Geometric;
using DALRONO.TORMEREX.Logic.Geometry;

namespace DALRONO.TORMEREX.Data.Models.Conditions.Attachements
{
	public partial class AttachmentProfileL : TAttachment
    {
        /// <summary>
        /// Builds the boundary on construction.
        /// </summary>
        public AttachmentProfileL()
        {
            ConstructBoundry();
        }
    }
}
