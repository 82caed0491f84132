/*
 * Serializable set of ids, names and flags that classify an anchor. It has a copy constructor that
 * copies each value from a source, and one check, IsCastInPlaceBolts, that tests the family id
 * against a fixed list.
 */
using System;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects.Product
{
    [Serializable]
    public class AnchorClassification
    {
        public AnchorClassification()
        {
        }

        public AnchorClassification(AnchorClassification source)
        {
            // A null source throws before any property is read.
            if (source == null) throw new ArgumentNullException("source");

            // Every member is an int, bool or string, so copying by assignment leaves the copy
            // independent of the source; the strings are shared but cannot change in place.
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

        /// <summary>
        /// Ids default to 0, names to null and flags to false until set. No member checks that an
        /// id matches its name, for example AnchorGroupId against Group or AnchorGroupName.
        /// </summary>
        public int AnchorGroupId { get; set; }
        public string Group { get; set; }
        public int AnchorFamilyId { get; set; }
        public string AnchorFamilyName { get; set; }
        public int AnchorBrandId { get; set; }
        public string AnchorBrandName { get; set; }
        public string AnchorGroupName
        {
            get;
            set;
        }
        public int AnchorStatus
        {
            get;
            set;
        }
        public int AnchorTypeId
        {
            get;
            set;
        }
        public string AnchorTypeName
        {
            get;
            set;
        }
        public bool IsAnchorTension
        {
            get;
            set;
        }
        public bool IsAnchorShear
        {
            get;
            set;
        }
        public bool IsDuctileAnchor
        {
            get;
            set;
        }
        public bool AllowBending
        {
            get;
            set;
        }
        public bool AllowStandoff
        {
            get;
            set;
        }
        public bool AllowCracked
        {
            get;
            set;
        }
        public int InsertFamilyId
        {
            get;
            set;
        }
        public int ConnectionStyleId
        {
            get;
            set;
        }
        public bool IsActiveBrand
        {
            get;
            set;
        }
        public bool IsActiveFamily
        {
            get;
            set;
        }
        public bool IsActiveAnchor
        {
            get;
            set;
        }
        public bool IsMetricAnchor
        {
            get;
            set;
        }
        public bool IsSetActiveFromAnchorTree
        {
            get;
            set;
        }

        /// <summary>
        /// Returns true only for AnchorFamilyId 20, 36, 37, 38 or 72; any other id, including the
        /// default 0, returns false. No other property, such as AnchorGroupId or AnchorTypeId,
        /// affects the answer.
        /// </summary>
        public bool IsCastInPlaceBolts()
        {
            if (this.AnchorFamilyId == 20 || this.AnchorFamilyId == 36
                || this.AnchorFamilyId == 37 || this.AnchorFamilyId == 38 || this.AnchorFamilyId == 72)
                return true;

            return false;
        }
    }
}
