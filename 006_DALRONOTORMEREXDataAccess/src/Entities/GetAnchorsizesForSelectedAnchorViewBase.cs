/*
 * Abstract base holding the columns both masonry size views share. These are family, group and
 * type IDs and names, diameter, interaction values, display size and AnchorID.
 */
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public abstract class GetAnchorsizesForSelectedAnchorViewBase
    {
        /// <summary>
        /// The key is AnchorFamilyID, not AnchorID, for both derived views.
        /// </summary>
        [Key]
        public int AnchorFamilyID { get; set; }

        public string AnchorFamilyName { get; set; }
        public int AnchorGroupID { get; set; }
        public string AnchorGroupName { get; set; }
        public int AnchorTypeID { get; set; }
        public string AnchorTypeName { get; set; }


        public double? AnchorDiameter { get; set; }


        public double? InteractionExponet { get; set; }


        public bool IsInteractionSP { get; set; }


        public string AnchorDisplaySize { get; set; }


        public int AnchorID { get; set; }
    }
}
