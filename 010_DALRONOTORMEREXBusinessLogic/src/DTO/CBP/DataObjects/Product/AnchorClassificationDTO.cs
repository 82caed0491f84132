namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.DataObjects.Product
{
    using System;

    /// <summary>
    /// Data Transfer Object for AnchorClassification
    /// </summary>
    public class AnchorClassificationDTO
    {
        public AnchorClassificationDTO()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AnchorClassificationDTO"/> class.
        /// </summary>
        /// <param name="source">The source object.</param>
        public AnchorClassificationDTO(AnchorClassificationDTO source)
        {
            if (source is null)
            {
                throw new ArgumentNullException("source");
            }

            this.AllowBending = source.AllowBending;
            this.AllowCracked = source.AllowCracked;
            this.AllowStandoff = source.AllowStandoff;
            this.AnchorBrandId = source.AnchorBrandId;
            this.AnchorBrandName = source.AnchorBrandName;
            this.AnchorFamilyId = source.AnchorFamilyId;
            this.AnchorFamilyName = source.AnchorFamilyName;
            this.AnchorGroupId = source.AnchorGroupId;
            this.AnchorGroupName = source.AnchorGroupName;
            this.AnchorStatus = source.AnchorStatus;
            this.AnchorTypeId = source.AnchorTypeId;
            this.AnchorTypeName = source.AnchorTypeName;
            this.ConnectionStyleId = source.ConnectionStyleId;
            this.Group = source.Group;
            this.InsertFamilyId = source.InsertFamilyId;
            this.IsActiveAnchor = source.IsActiveAnchor;
            this.IsActiveBrand = source.IsActiveBrand;
            this.IsActiveFamily = source.IsActiveFamily;
            this.IsAnchorShear = source.IsAnchorShear;
            this.IsAnchorTension = source.IsAnchorTension;
            this.IsDuctileAnchor = source.IsDuctileAnchor;
            this.IsMetricAnchor = source.IsMetricAnchor;
            this.IsSetActiveFromAnchorTree = source.IsSetActiveFromAnchorTree;
        }

        /**
         * Gets or sets the anchor group ID.
         * Group One Adhesives:
         * Group Two Mechanical Torque
         * Group Three Post-Inst Mech.
         * Group Four Cast in Place
         */
        public int AnchorGroupId { get; set; }

        /**
         * Gets or sets the group 1, 2, 3, 4, and CIP.
         */
        public string Group { get; set; }

        /// <summary>
        /// Gets or sets the Anchor Family ID.
        /// </summary>
        public int AnchorFamilyId { get; set; }

        /// <summary>
        /// Gets or sets the Anchor Family Name.
        /// </summary>
        public string AnchorFamilyName { get; set; }

        /// <summary>
        /// Gets or sets the Anchor Brand ID.
        /// </summary>
        public int AnchorBrandId { get; set; }

        /// <summary>
        /// Gets or sets the Anchor Brand Name.
        /// </summary>
        public string AnchorBrandName { get; set; }

        /// <summary>
        /// Gets or sets the Anchor Group Name
        /// </summary>
        public string AnchorGroupName { get; set; }

        /// <summary>
        /// Gets or sets the Anchor Status.
        /// </summary>
        public int AnchorStatus { get; set; }

        /// <summary>
        /// Gets or sets the Anchor Type ID
        /// </summary>
        public int AnchorTypeId { get; set; }

        /// <summary>
        /// Gets or sets the Anchor Type Name
        /// </summary>
        public string AnchorTypeName { get; set; }

        /**
         * True if anchor is Tension
         */
        public bool IsAnchorTension { get; set; }

        /**
         * True if anchor is Shear.
         */
        public bool IsAnchorShear { get; set; }

        /**
         * True if anchor is ductile.
         */
        public bool IsDuctileAnchor { get; set; }

        /// <summary>
        /// Gets or sets if the anchor allows bending.
        /// </summary>
        public bool AllowBending { get; set; }

        /// <summary>
        /// Gets or sets if the anchor allows standoff.
        /// </summary>
        public bool AllowStandoff { get; set; }

        /// <summary>
        /// Gets or sets if the anchor allows cracks.
        /// </summary>
        public bool AllowCracked { get; set; }

        /// <summary>
        /// Gets or sets the insert family ID
        /// </summary>
        public int InsertFamilyId { get; set; }

        /// <summary>
        /// Gets or sets the connection style ID.
        /// </summary>
        public int ConnectionStyleId { get; set; }

        /**
          * Is the anchor brand active.
          */
        public bool IsActiveBrand { get; set; }

        /**
          * Is the anchor family active.
          */
        public bool IsActiveFamily { get; set; }

        /**
          * Is the anchor active.
          */
        public bool IsActiveAnchor { get; set; }

        /// <summary>Gets or sets if this is a metric anchor.</summary>
        public bool IsMetricAnchor { get; set; }

        /// <summary>Is the anchor active from the anchor tree.</summary>
        public bool IsSetActiveFromAnchorTree { get; set; }

        /// <summary>
        /// Recognizes cast-in-place bolts only by the fixed family ids 20, 36, 37, 38 and 72;
        /// AnchorGroupId is not checked. A new cast-in-place family needs its id added here.
        /// </summary>
        public bool IsCastInPlaceBolts()
        {
            if (this.AnchorFamilyId == 20 || this.AnchorFamilyId == 36
                || this.AnchorFamilyId == 37 || this.AnchorFamilyId == 38
                || this.AnchorFamilyId == 72)
            {
                return true;
            }

            return false;
        }
    }
}
