using DALRONO.TORMEREX.Data.Models.Conditions.Geometric;
using DALRONO.TORMEREX.Logic.Geometry;
using UnitsNet;

namespace DALRONO.TORMEREX.Data.Models.Conditions.Attachements
{
    /// <summary>
    /// Represents a round hollow attachment profile.
    /// </summary>
	public class AttachmentProfileRoundHollow : TAttachment
	{
        /// <summary>
        /// Gets or sets the diameter of the round hollow attachment.
        /// </summary>
        public Length Diameter { get; set; }

        /// <summary>
        /// Gets or sets the thickness of the round hollow attachment.
        /// </summary>
        public Length Thickness { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AttachmentProfileRoundHollow"/> class.
        /// </summary>
        /// <param name="diameter">The diameter of the round hollow attachment.</param>
        /// <param name="thickness">The thickness of the round hollow attachment.</param>
        public AttachmentProfileRoundHollow(Length diameter, Length thickness)
        {
            Diameter = diameter;
            Thickness = thickness;
            ConstructBoundry();
        }

        /// <summary>
        /// Constructs the boundary of the round hollow attachment.
        /// </summary>
        protected override void ConstructBoundry()
        {
            Boundry = new ProfileBoundry();
            Boundry.Outline = Shapes.DrawCircular(Diameter);
            // Inner loop passed to DrawCircular with Diameter minus twice the Thickness. If
            // DrawCircular takes a diameter, for example 100 with thickness 5, the inner value
            // passed is 90.
            Boundry.Inline = Shapes.DrawCircular(Diameter - 2 * Thickness);
        }
    }
}
