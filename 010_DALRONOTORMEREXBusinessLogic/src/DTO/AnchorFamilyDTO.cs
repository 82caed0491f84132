/*
 * Describes one anchor family for display and selection, together with its type, group, brand,
 * approval and localized name data. Properties with backing fields mostly raise PropertyChanged on
 * every set, while IsDuctile, IsBending and the many auto-properties raise nothing. The event
 * starts with an empty handler, so raising it always has a target.
 */
using System;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    public class AnchorFamilyDTO : INotifyPropertyChanged

    {
        #region Variables

        int _anchorFamilyID;
        string _anchorFamilyName;
        int _anchorTypeID;
        string _anchorTypeName;
        string _anchorTypeEnglishName;
        int _anchorGroupID;
        string _anchorGroupName;
        bool _isDuctile;
        /// <summary>
        /// Starts as true, so a new family counts as bending until told otherwise; IsBendingAllowed
        /// is a separate flag that starts false.
        /// </summary>
        bool _isBending = true;
        byte[] _image;
        int _imageID;
        bool _isBendingAllowed;
        int _anchorStatus;
        #endregion

        #region Properties

        public int AnchorFamilyID
        {
            get { return _anchorFamilyID; }
            set
            {
                _anchorFamilyID = value; RaisePropertyChanged("AnchorFamilyID");
            }
        }
        public string AnchorFamilyName
        {
            get { return _anchorFamilyName; }
            set
            {
                _anchorFamilyName = value;
                RaisePropertyChanged("AnchorFamilyName");
            }
        }
        public int AnchorTypeID
        {
            get { return _anchorTypeID; }
            set
            {
                _anchorTypeID = value;
                RaisePropertyChanged("AnchorTypeID");
            }
        }
        /// <summary>
        /// Localized family, type and brand names, plus display order and specification id, are
        /// plain auto-properties with no notification.
        /// </summary>
        public string AnchorFamilyNameEnglish { get; set; }
        public string AnchorFamilyNameFrench { get; set; }
        public string AnchorFamilyNameSpanish { get; set; }
        public string AnchorFamilyNameGerman { get; set; }
        public string AnchorTypeFrenchName { get; set; }
        public string AnchorTypeSpanishName { get; set; }
        public string AnchorTypeGermanName { get; set; }
        public byte[] ImageForTS { get; set; }
        public int DisplayOrder { get; set; }
        public int SpecificationID { get; set; }
        public string AnchorBrandNameEnglish { get; set; }
        public string AnchorBrandFrench { get; set; }
        public string AnchorBrandSpanish { get; set; }
        public string AnchorBrandGerman { get; set; }
        public string AnchorTypeName
        {
            get { return _anchorTypeName; }
            set
            {
                _anchorTypeName = value; RaisePropertyChanged("AnchorTypeName");
            }
        }
        public string AnchorTypeEnglishName
        {
            get { return _anchorTypeEnglishName; }
            set
            {
                _anchorTypeEnglishName = value; RaisePropertyChanged("AnchorTypeEnglishName");
            }
        }
        /// <summary>
        /// Same compare-then-always-notify pattern as elsewhere: the check skips an identical
        /// write, but PropertyChanged is raised on every set.
        /// </summary>
        public int AnchorGroupId
        {
            get
            {
                return _anchorGroupID;
            }
            set
            {
                if (value != _anchorGroupID)
                {
                    _anchorGroupID = value;
                }
                RaisePropertyChanged("AnchorGroupId");
            }
        }

        public string AnchorGroupName
        {
            get { return _anchorGroupName; }
            set
            {
                if (value != _anchorGroupName)
                {
                    _anchorGroupName = value;
                }
                RaisePropertyChanged("AnchorGroupName");
            }
        }

        /// <summary>
        /// The setter writes only a changed value and raises no PropertyChanged, so a listener is
        /// not told when ductility changes.
        /// </summary>
        public bool IsDuctile
        {
            get { return _isDuctile; }
            set
            {
                if (value != _isDuctile)
                {
                    _isDuctile = value;
                }
            }
        }

        public bool IsBending
        {
            // The getter returns the stored value, which defaults to true.
            get { return _isBending; }
            // Assigns directly and raises no notification.
            set
            {
                _isBending = value;
            }
        }

        public byte[] Image
        {
            get { return _image; }
            set
            {
                _image = value; RaisePropertyChanged("Image");
            }
        }

        /// <summary>
        /// Notifies on every set, even when the id is unchanged.
        /// </summary>
        public int ImageID
        {
            get { return _imageID; }
            set
            {
                if (value != _imageID)
                {
                    _imageID = value;
                }
                RaisePropertyChanged("ImageID");
            }
        }

        public bool IsBendingAllowed
        {
            get { return _isBendingAllowed; }
            set
            {
                _isBendingAllowed = value;
                RaisePropertyChanged("IsBendingAllowed");
            }
        }

        /// <summary>
        /// Approval details are plain auto-properties, left at their defaults until a caller fills
        /// them.
        /// </summary>
        public int ApprovalId { get; set; }
        public string ApprovalReportNumber { get; set; }
        public string ApprovalReportTitle { get; set; }
        public DateTime ApprovalStartDate { get; set; }
        public DateTime ApprovalEndDate { get; set; }
        public DateTime ApprovalDateRevision { get; set; }
        public string OrganizationAbbreviation { get; set; }

        public int AnchorBrandId { get; set; }
        public string AnchorBrandName { get; set; }

        public string AnchorStatusName { get; set; }

        public int AnchorStatus
        {
            get { return _anchorStatus; }
            set { _anchorStatus = value; RaisePropertyChanged("AnchorStatus"); }
        }

        /// <summary>
        /// ActiveAnchor and IsSetActiveFromAnchorTree are plain auto-properties with no
        /// notification.
        /// </summary>
        public AnchorTree.AnchorSizeDTO ActiveAnchor { get; set; }
        public bool IsSetActiveFromAnchorTree { get; set; }

        #endregion

        #region PropertyChanged

        /// <summary>
        /// field: applies NonSerialized to the delegate field behind the event, so subscribers are
        /// excluded if the object is serialized. The empty delegate means the event is never null
        /// after construction.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        /// <summary>
        /// The empty handler added at construction always receives the call, so the null check is
        /// only a guard.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }

}
