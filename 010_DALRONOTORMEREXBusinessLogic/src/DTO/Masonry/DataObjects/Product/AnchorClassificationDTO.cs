/*
 * Holds the ids, names and flags that classify an anchor by group, family, brand and type, with a
 * copy constructor that copies all 23 properties one by one. IsCastInPlaceBolts derives a yes or
 * no answer from AnchorFamilyId alone.
 */
namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.DataObjects.Product
{
	public class AnchorClassificationDTO
	{
		/// <summary>
		/// Leaves ids at 0, flags at false and names null.
		/// </summary>
		public AnchorClassificationDTO()
		{
		}

		/// <summary>
		/// Makes a copy of the passed in Parameters object.  Throws error if Parameter is null
		/// </summary>
		/// <param name="source"></param>
		public AnchorClassificationDTO(AnchorClassificationDTO source)
		{
			// A null source throws ArgumentNullException before any property is set; otherwise
			// every property is copied, so a property added later must also be copied here or
			// copies keep its default.
			if (source == null)
			{
				throw new System.ArgumentNullException("source");
			}
            AllowBending = source.AllowBending;
            AllowCracked = source.AllowCracked;
            AllowStandoff = source.AllowStandoff;
            AnchorBrandId = source.AnchorBrandId;
            AnchorBrandName = source.AnchorBrandName;
            AnchorFamilyId = source.AnchorFamilyId;
            AnchorFamilyName = source.AnchorFamilyName;
            AnchorGroupId = source.AnchorGroupId;
            AnchorGroupName = source.AnchorGroupName;
            AnchorStatus = source.AnchorStatus;
            AnchorTypeId = source.AnchorTypeId;
            AnchorTypeName = source.AnchorTypeName;
            ConnectionStyleId = source.ConnectionStyleId;
            Group = source.Group;
            InsertFamilyId = source.InsertFamilyId;
            IsActiveAnchor = source.IsActiveAnchor;
            IsActiveBrand = source.IsActiveBrand;
            IsActiveFamily = source.IsActiveFamily;
            IsAnchorShear = source.IsAnchorShear;
            IsAnchorTension = source.IsAnchorTension;
            IsDuctileAnchor = source.IsDuctileAnchor;
            IsMetricAnchor = source.IsMetricAnchor;
            IsSetActiveFromAnchorTree = source.IsSetActiveFromAnchorTree;
        }

        public int AnchorGroupId { get; set; }
        public string Group { get; set; }
        public int AnchorFamilyId { get; set; }
        public string AnchorFamilyName { get; set; }
        public int AnchorBrandId { get; set; }
        public string AnchorBrandName { get; set; }
        public string AnchorGroupName { get; set; }
        public int AnchorStatus { get; set; }

        public int AnchorTypeId { get; set; }
        public string AnchorTypeName { get; set; }
        public bool IsAnchorTension { get; set; }
        public bool IsAnchorShear { get; set; }
        public bool IsDuctileAnchor { get; set; }
        public bool AllowBending { get; set; }
        public bool AllowStandoff { get; set; }
        public bool AllowCracked { get; set; }
        public int InsertFamilyId { get; set; }
        public int ConnectionStyleId { get; set; }
        public bool IsActiveBrand { get; set; }
        public bool IsActiveFamily { get; set; }
        public bool IsActiveAnchor { get; set; }
        public bool IsMetricAnchor { get; set; }
        /// <summary>
        /// Starts false explicitly, matching the bool default; the copy constructor carries the
        /// source's value across.
        /// </summary>
        public bool IsSetActiveFromAnchorTree { get; set; } = false;

		/// <summary>
		/// Returns true only for AnchorFamilyId 20, 36, 37, 38 or 72; any other id, including the
		/// default 0, returns false. For example, family 37 gives true and family 39 gives false.
		/// </summary>
		public bool IsCastInPlaceBolts()
        {
			if (AnchorFamilyId == 20 || AnchorFamilyId == 36 || AnchorFamilyId == 37 || AnchorFamilyId == 38 || AnchorFamilyId == 72)
            {
                return true;
            }

            return false;
        }

        
    }
}
